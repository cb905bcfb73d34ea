/*
 * Forwards rule and rule-group operations to the rules WCF service: pushing rules to the driver,
 * reading rules by filter, adding and removing rules and groups, and listing all groups. Each
 * method opens its own proxy, sends one request and returns the response without changes, so any
 * exception from the call reaches the caller. The class does no mapping itself; callers use
 * Mappers.ModelToWcfMapper to build the SwsRulesServiceReference.SwsRule values they send and
 * WcfToModelMapper to turn the returned rules and groups into model types.
 */
using SwsWcfClients.SwsRulesServiceReference;

namespace SwsWcfClients;

public class SwsWcfRulesClient
{
    /// <summary>
    /// A separate call from the database operations below; nothing here links storing rules with
    /// updating them in the driver.
    /// </summary>
    public UpdateRulesInDriverResponse UpdateRulesInDriver(UpdateRulesInDriverRequest updateRulesInDriverRequest)
    {
        using var client = new SwsRulesServiceClient();
        var response = client.UpdateRulesInDriver(updateRulesInDriverRequest);
        return response;
    }

    /// <summary>
    /// The filter travels in the request as is; no defaults are added.
    /// </summary>
    public GetRulesByFilterFromDataBaseResponse GetRulesByFilterFromDataBase(
        GetRulesByFilterFromDataBaseRequest getRulesByFilterFromDataBaseRequest)
    {
        using var client = new SwsRulesServiceClient();
        var response = client.GetRulesByFilterFromDataBase(getRulesByFilterFromDataBaseRequest);

        return response;
    }

    public RemoveRuleFromDataBaseResponse RemoveRuleFromDataBase(
        RemoveRuleFromDataBaseRequest removeRuleFromDataBaseRequest)
    {
        using var client = new SwsRulesServiceClient();
        var response = client.RemoveRuleFromDataBase(removeRuleFromDataBaseRequest);

        return response;
    }

    /// <summary>
    /// The target group and the rules to add both come from the request; this method checks
    /// neither.
    /// </summary>
    public AddRulesInGroupInDataBaseResponse AddRulesInGroupInDataBase(
        AddRulesInGroupInDataBaseRequest addRulesInGroupInDataBaseRequest)
    {
        using var client = new SwsRulesServiceClient();
        var response = client.AddRulesInGroupInDataBase(addRulesInGroupInDataBaseRequest);

        return response;
    }

    public GetAllRuleGroupsResponse GetAllRuleGroups(GetAllRuleGroupsRequest getAllRuleGroupsRequest)
    {
        using var client = new SwsRulesServiceClient();
        var response = client.GetAllRuleGroups(getAllRuleGroupsRequest);

        return response;
    }


    public AddRuleGroupInDataBaseResponse AddRuleGroupInDataBase(
        AddRuleGroupInDataBaseRequest addRuleGroupInDataBaseRequest)
    {
        using var client = new SwsRulesServiceClient();
        var response = client.AddRuleGroupInDataBase(addRuleGroupInDataBaseRequest);

        return response;
    }

    /// <summary>
    /// Whatever happens to a group's rules when it is removed is decided by the service, not here.
    /// </summary>
    public RemoveRuleGroupFromDataBaseResponse RemoveRuleGroupFromDataBase(
        RemoveRuleGroupFromDataBaseRequest removeRuleGroupFromDataBaseRequest)
    {
        using var client = new SwsRulesServiceClient();
        var response = client.RemoveRuleGroupFromDataBase(removeRuleGroupFromDataBaseRequest);

        return response;
    }
}
