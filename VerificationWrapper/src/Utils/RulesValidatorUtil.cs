/*
 * Reads a JSON rules file into RulesForUpdate and checks it step by step, returning at the first
 * failure: missing file, unparsable content, then content checks that all yield ValidationError.
 * The registry manager supplies the last installed "Rules" version for comparison.
 */
using System;
using System.Linq;
using System.IO;
using SwsCommon.Utils;
using SwsCommon.Interfaces;
using VerificationWrapper.Models;
using VerificationWrapper.Models.Rules;
using VerificationWrapper.Abstractions;

namespace VerificationWrapper.Utils
{
    public class RulesValidatorUtil : IRulesValidator
    {
     
        private readonly IServiceRegistryManager _registryManager;

        public RulesValidatorUtil(IServiceRegistryManager registryManager)
        {
            _registryManager = registryManager;
        }

        public VerificationOrUpdateState ValidateRules(string path, out RulesForUpdate rules)
        {
            // Set first so the out parameter is assigned on every return; a missing file yields
            // this empty instance.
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
            catch (Exception)
            {
                return VerificationOrUpdateState.WrongFileError;
            }
            // Equal versions pass: with a stored version of 5, a file at version 4 fails, while 5
            // or 6 passes.
            if (!rules.Groups.Any() || _registryManager.GetLastVersion("Rules") > rules.Version)
            {
                return VerificationOrUpdateState.ValidationError;
            }

            // Groups are unique by name, and the rules of a group by their type and object.
            var uniqueGroupsCount = rules.Groups.Select(g => g.Name).Distinct().Count();
            if (uniqueGroupsCount != rules.Groups.Count)
            {
                return VerificationOrUpdateState.ValidationError;
            }

            foreach (var group in rules.Groups)
            {
                // Anonymous types compare by value, so two rules with the same type id and object
                // name collapse to one and make the count fall short.
                var uniqueRulesCount = group.Rules.Select(r => new { r.RuleTypeId, r.ObjectName }).Distinct().Count();
                if (uniqueRulesCount != group.Rules.Count)
                {
                    return VerificationOrUpdateState.ValidationError;
                }
            }

            return VerificationOrUpdateState.Valid;
        }
    }
}
