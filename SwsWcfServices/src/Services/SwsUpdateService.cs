using System;
using System.Linq;
using System.ServiceModel;
using Microsoft.Extensions.Logging;
using SwsCommon.DataContracts;
using SwsCommon.Interfaces;
using SwsWcfServices.Contracts;
using SwsWcfServices.Converters;
using SwsWcfServices.DataContracts;
using SwsWcfServices.InternalInterfaces;
using VerificationWrapper.Abstractions;
using VerificationWrapper.Models;
using VerificationWrapper.Models.Rules;

namespace SwsWcfServices.Services
{
    /// <summary>
    /// Applies a rules update file: its groups and rules go to the database, and its version and
    /// release date to the registry.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class SwsUpdateService : SwsServiceBase, ISwsUpdateService
    {
        /// <summary>
        /// Name of the rules component under the Version and ReleaseDate registry keys.
        /// </summary>
        private const string RulesComponent = "Rules";

        /// <summary>
        /// Number of actions and weights that a stored rule holds.
        /// </summary>
        private const int RuleActionsCount = 64;

        private readonly IRulesValidator _rulesValidator;
        private readonly ISwsDbRules _swsDbRules;
        private readonly IServiceRegistryManager _registryManager;

        public SwsUpdateService(IRulesValidator rulesValidator, ISwsDbRules swsDbRules, IServiceRegistryManager registryManager,
                                ILoggerFactory loggerFactory) : base(loggerFactory)
        {
            _rulesValidator = rulesValidator;
            _swsDbRules = swsDbRules;
            _registryManager = registryManager;
        }

        public ComponentUpdateResponse UpdateRules(ComponentUpdateRequest componentUpdateRequest)
        {
            var state = _rulesValidator.ValidateRules(componentUpdateRequest?.Path, out var rulesForUpdate);
            if (state != VerificationOrUpdateState.Valid)
            {
                Logger.LogWarning($"Rules update '{componentUpdateRequest?.Path}' is refused: {state}");
                return new ComponentUpdateResponse { VerificationOrUpdateState = state };
            }

            try
            {
                var ruleGroups = _swsDbRules.GetAllRuleGroups();
                foreach (var group in rulesForUpdate.Groups)
                {
                    var ruleGroupId = ruleGroups.FirstOrDefault(x => x.GroupName == group.Name)?.Id ?? _swsDbRules.AddRuleGroup(group.Name);
                    _swsDbRules.SaveRulesByRuleGroup(ruleGroupId, group.Rules.Select(x => ToSwsRule(x).ToDbRule()).ToList(), group.MaxWeight);
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, $"Rules update '{componentUpdateRequest.Path}' is not written");
                return new ComponentUpdateResponse { VerificationOrUpdateState = VerificationOrUpdateState.WriteDbError };
            }

            _registryManager.WriteNewVersion(RulesComponent, rulesForUpdate.Version);
            _registryManager.WriteNewReleaseDate(RulesComponent, rulesForUpdate.ReleaseDate);
            Logger.LogInformation($"Rules are updated to version {rulesForUpdate.Version}");

            return new ComponentUpdateResponse
            {
                VerificationOrUpdateState = VerificationOrUpdateState.Succsess,
                ReleaseDate = rulesForUpdate.ReleaseDate
            };
        }

        /// <summary>
        /// Actions and weights that the file leaves out are 0.
        /// </summary>
        private static SwsRule ToSwsRule(Rule rule)
        {
            var actions = rule.Actions ?? new byte[0];
            var weights = rule.Weights ?? new ushort[0];
            Array.Resize(ref actions, RuleActionsCount);
            Array.Resize(ref weights, RuleActionsCount);
            return new SwsRule
            {
                dwRuleTypeId = rule.RuleTypeId,
                abActions = actions,
                Weights = weights,
                wszObjectName = rule.ObjectName
            };
        }
    }
}
