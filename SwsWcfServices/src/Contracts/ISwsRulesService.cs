/*
 * Declares a WCF contract for managing rules and rule groups kept in a database, and for updating
 * rules in the driver. Each operation exchanges one request object and one response object.
 */
using SwsWcfServices.DataContracts;
using System.ServiceModel;

namespace SwsWcfServices.Contracts
{
    [ServiceContract]
    public interface ISwsRulesService
    {
        /// <summary>
        /// This is the only operation here that names the driver; the others read, add or remove
        /// database rows for rules or rule groups.
        /// </summary>
        [OperationContract]
        UpdateRulesInDriverResponse UpdateRulesInDriver(UpdateRulesInDriverRequest updateRulesInDriverRequest);

        [OperationContract]
        RemoveRuleFromDataBaseResponse RemoveRuleFromDataBase(RemoveRuleFromDataBaseRequest removeRuleFromDataBaseRequest);

        [OperationContract]
        GetRulesByFilterFromDataBaseResponse GetRulesByFilterFromDataBase(GetRulesByFilterFromDataBaseRequest getRulesByFilterFromDataBaseRequest);

        [OperationContract]
        AddRulesInGroupInDataBaseResponse AddRulesInGroupInDataBase(AddRulesInGroupInDataBaseRequest addRulesInGroupInDataBaseRequest);

        [OperationContract]
        GetAllRuleGroupsResponse GetAllRuleGroups(GetAllRuleGroupsRequest getAllRuleGroupsRequest);

        [OperationContract]
        AddRuleGroupInDataBaseResponse AddRuleGroupInDataBase(AddRuleGroupInDataBaseRequest addRuleGroupInDataBaseRequest);

        [OperationContract]
        RemoveRuleGroupFromDataBaseResponse RemoveRuleGroupFromDataBase(RemoveRuleGroupFromDataBaseRequest removeRuleGroupFromDataBaseRequest);
    }   
}
