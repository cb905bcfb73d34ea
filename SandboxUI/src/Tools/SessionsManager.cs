/*
 * Launches executables in new sandbox sessions and terminates sessions through the WCF clients
 * given to the constructor. Starting optionally loads the rules of a named rule group from the
 * rules service and converts them into the sessions service's contract types. These rules are sent
 * with the path, arguments, weight limit and identifiers. Starting reports failure by throwing,
 * while stopping reports it by returning false and logging any exception.
 */
using Microsoft.Extensions.Logging;
using SwsModelsUI.Abstractions;
using SwsWcfClients;
using SwsWcfClients.SwsSessionsServiceReference;
using System;
using System.Threading.Tasks;

namespace SandboxUI.Tools
{
    class SessionsManager : ISessionsManager
    {
        private readonly ILogger _logger;
        private readonly SwsWcfSessionsClient _wcfSessionsClient;
        private readonly SwsWcfRulesClient _wcfRulesClient;

        public SessionsManager(ILogger logger, SwsWcfSessionsClient wcfSessionsClient, SwsWcfRulesClient wcfRulesClient)
        {
            _logger = logger;
            _wcfSessionsClient = wcfSessionsClient;
            _wcfRulesClient = wcfRulesClient;
        }

        public async Task<uint> StartSessionAsync(string fullPathExeFile,
                                        string cmdParameters,
                                        string ruleGroupName,
                                        ulong? maxWeightOfSession,
                                        uint? containerId = null, long? trackId = null, bool elevated = false)
        {
            // Stays empty when the group name is null or empty or the response carries no rules,
            // so the session then gets no custom rules.
            var rules = Array.Empty<SwsCommon.DataContracts.SwsRule>();

            // Used when the caller passes no limit, giving the session the largest ulong as its
            // weight ceiling.
            var maxWeight = ulong.MaxValue;

            // The rule lookup is a synchronous call made before the first await, so it blocks the
            // calling thread.
            if (!string.IsNullOrEmpty(ruleGroupName))
            {
                //Get rules by rule group name
                var rulesResp = _wcfRulesClient.GetRulesByFilterFromDataBase(new SwsWcfClients.SwsRulesServiceReference.GetRulesByFilterFromDataBaseRequest()
                {
                    RuleFilter = new SwsWcfClients.SwsRulesServiceReference.RuleDbFilter()
                    {
                        DbRuleGroupName = ruleGroupName
                    }
                });

                if (rulesResp?.Rules != null)
                    rules = Mappers.WcfToModelMapper.Map<SwsCommon.DataContracts.SwsRule[]>(rulesResp.Rules);
            }

            if (maxWeightOfSession != null)
                maxWeight = maxWeightOfSession.Value;

            // Rules go from the rules service contract to the shared model and then to the
            // sessions service contract, since each service reference has its own SwsRule type.
            var request = new RunExecutableInNewSessionRequest
            {
                LogonSessionId = (uint)SwsCommon.UserSessionManagement.LogonSessionId,
                ExecutablePath = fullPathExeFile,
                CmdParameters = cmdParameters,
                CustomRules = Mappers.ModelToWcfMapper.Map<SwsWcfClients.SwsSessionsServiceReference.SwsRule[]>(rules),
                TrackId = trackId,
                ContainerId = containerId,
                Elevated = elevated,
                MaxWeight = maxWeight
            };

            var response = await _wcfSessionsClient.RunExecutableInNewSessionAsync(request);
            // Both a null response and a non-blank error description throw a plain Exception, so
            // callers must catch to handle a failed start.
            if (response == null)
            {
                throw new Exception($"Function {nameof(_wcfSessionsClient.RunExecutableInNewSessionAsync)} returned null-value");
            }
            if (!string.IsNullOrWhiteSpace(response.ErrorDescription))
            {
                throw new Exception($"Failed add process to Sandbox. Error: {response.ErrorDescription}");
            }

            // The service's session id is returned only after both checks pass.
            return response.SessionId;            
        }

        public async Task<bool> StopSessionAsync(uint id)
        {
            try
            {
                // The current logon session id is sent along with the session id.
                var response = await _wcfSessionsClient.TerminateSessionAsync(new TerminateSessionRequest() { SessionId = id, LogonId = (uint)SwsCommon.UserSessionManagement.LogonSessionId });
                // True requires a non-null response with a blank error description; anything else
                // is false.
                if (response != null && string.IsNullOrWhiteSpace(response.ErrorDescription))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged as message then stack trace and swallowed, so callers see
                // only false.
                _logger.LogError(ex.Message);
                _logger.LogError(ex.StackTrace);
                return false;
            }
        }
    }
}
