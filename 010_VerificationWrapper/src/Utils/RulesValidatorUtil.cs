using System;
using System.Linq;
using System.IO;
using AltalixCommon.Utils;
using AltalixCommon.Interfaces;
using VerificationWrapper.Models;
using VerificationWrapper.Models.Rules;
using VerificationWrapper.Abstractions;

namespace VerificationWrapper.Utils
{
    /// <summary>
    /// Checks an update file before it is applied, and reports the first failing check as a state.
    /// </summary>
    public class RulesValidatorUtil : IRulesValidator
    {
     
        private readonly IServiceRegistryManager _registryManager;

        public RulesValidatorUtil(IServiceRegistryManager registryManager)
        {
            _registryManager = registryManager;
        }

        public VerificationOrUpdateState ValidateRules(string path, out RulesForUpdate rules)
        {
            // Out parameters must be set on every path, so the file-not-found return hands back an
            // empty instance.
            rules = new RulesForUpdate();
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return VerificationOrUpdateState.FileNotFoundError;
            }
            try
            {
                var rulesJson = File.ReadAllText(path);
                rules = JsonWrapper.DeserializeObject<RulesForUpdate>(rulesJson);
            }
            catch (Exception ex)
            {
                // Any read or parse failure becomes WrongFileError, kept apart from a missing
                // file.
                return VerificationOrUpdateState.WrongFileError;
            }
            // Only a strictly older version is rejected; a file equal to the recorded version
            // passes.
            if (!rules.Groups.Any() || _registryManager.GetLastVersion("Rules") > rules.Version)
            {
                return VerificationOrUpdateState.ValidationError;
            }

            var uniqueGroupsCount = rules.Groups.Distinct().Count();
            var unique = uniqueGroupsCount == rules.Groups.Count;

            // The first pass tests the group-level result; each later pass tests the flag set by
            // the previous group.
            foreach (var group in rules.Groups)
            {
                if (!unique)
                {
                    return VerificationOrUpdateState.ValidationError;
                }
                var uniqueRulesCount = group.Rules.Distinct().Count();
                unique = uniqueRulesCount == group.Rules.Count;
            }

            return VerificationOrUpdateState.Valid;
        }
    }
}
