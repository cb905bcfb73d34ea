using System.Linq;
using System.ServiceModel;
using Microsoft.Extensions.Logging;
using SwsCommon.DataContracts;
using SwsWcfServices.Contracts;
using SwsWcfServices.Converters;
using SwsWcfServices.DataContracts;
using SwsWcfServices.InternalInterfaces;

namespace SwsWcfServices.Services
{
    /// <summary>
    /// Rule groups and their rules in the database, and the rules of the driver.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class SwsRulesService : SwsServiceBase, ISwsRulesService
    {
        private readonly ISwsDbRules _swsDbRules;
        private readonly IDriverRulesManager _driverRulesManager;

        public SwsRulesService(ISwsDbRules swsDbRules, IDriverRulesManager driverRulesManager, ILoggerFactory loggerFactory) : base(loggerFactory)
        {
            _swsDbRules = swsDbRules;
            _driverRulesManager = driverRulesManager;
        }

        /// <summary>
        /// Replaces the rules of the driver with all rules stored in the database.
        /// </summary>
        public UpdateRulesInDriverResponse UpdateRulesInDriver(UpdateRulesInDriverRequest updateRulesInDriverRequest)
        {
            return WcfExceptionsHandler.WcfHandleExceptionsAndLogError(() =>
            {
                var rules = _swsDbRules.GetRulesByFilter(null).Select(x => x.ToDataContract()).ToArray();
                return new UpdateRulesInDriverResponse
                {
                    ErrorCode = _driverRulesManager.UpdateRules(rules)
                };
            }, Logger);
        }

        public RemoveRuleFromDataBaseResponse RemoveRuleFromDataBase(RemoveRuleFromDataBaseRequest removeRuleFromDataBaseRequest)
        {
            return WcfExceptionsHandler.WcfHandleExceptionsAndLogError(() => new RemoveRuleFromDataBaseResponse
            {
                DeletedRowsCount = _swsDbRules.RemoveRule(removeRuleFromDataBaseRequest.RecordId)
            }, Logger);
        }

        public GetRulesByFilterFromDataBaseResponse GetRulesByFilterFromDataBase(GetRulesByFilterFromDataBaseRequest getRulesByFilterFromDataBaseRequest)
        {
            return WcfExceptionsHandler.WcfHandleExceptionsAndLogError(() => new GetRulesByFilterFromDataBaseResponse
            {
                Rules = _swsDbRules.GetRulesByFilter(getRulesByFilterFromDataBaseRequest.RuleFilter).Select(x => x.ToDataContract()).ToList()
            }, Logger);
        }

        /// <summary>
        /// The rules replace those of the group, and the group takes the new maximum weight.
        /// </summary>
        public AddRulesInGroupInDataBaseResponse AddRulesInGroupInDataBase(AddRulesInGroupInDataBaseRequest addRulesInGroupInDataBaseRequest)
        {
            return WcfExceptionsHandler.WcfHandleExceptionsAndLogError(() =>
            {
                if (addRulesInGroupInDataBaseRequest.Rules == null)
                    throw new SwsInvalidArgumentException("Rules");

                _swsDbRules.SaveRulesByRuleGroup(addRulesInGroupInDataBaseRequest.RuleGroupId,
                    addRulesInGroupInDataBaseRequest.Rules.Select(x => x?.ToDbRule()).ToList(),
                    (long)addRulesInGroupInDataBaseRequest.MaxWeight);
                return new AddRulesInGroupInDataBaseResponse();
            }, Logger);
        }

        public GetAllRuleGroupsResponse GetAllRuleGroups(GetAllRuleGroupsRequest getAllRuleGroupsRequest)
        {
            return WcfExceptionsHandler.WcfHandleExceptionsAndLogError(() => new GetAllRuleGroupsResponse
            {
                GroupsList = _swsDbRules.GetAllRuleGroups().Select(x => Mappers.DbModelToWcfMapper.Map<SwsRuleGroup>(x)).ToArray()
            }, Logger);
        }

        public AddRuleGroupInDataBaseResponse AddRuleGroupInDataBase(AddRuleGroupInDataBaseRequest addRuleGroupInDataBaseRequest)
        {
            return WcfExceptionsHandler.WcfHandleExceptionsAndLogError(() =>
            {
                var ruleGroupName = addRuleGroupInDataBaseRequest.RuleGroupName;
                if (string.IsNullOrWhiteSpace(ruleGroupName))
                    throw new SwsInvalidArgumentException("RuleGroupName");

                return new AddRuleGroupInDataBaseResponse
                {
                    RuleGroupId = _swsDbRules.AddRuleGroup(ruleGroupName),
                    RuleGroupName = ruleGroupName
                };
            }, Logger);
        }

        public RemoveRuleGroupFromDataBaseResponse RemoveRuleGroupFromDataBase(RemoveRuleGroupFromDataBaseRequest removeRuleGroupFromDataBaseRequest)
        {
            return WcfExceptionsHandler.WcfHandleExceptionsAndLogError(() => new RemoveRuleGroupFromDataBaseResponse
            {
                DeletedRowsCount = _swsDbRules.RemoveRuleGroup(removeRuleGroupFromDataBaseRequest.RuleGroupId)
            }, Logger);
        }
    }
}
