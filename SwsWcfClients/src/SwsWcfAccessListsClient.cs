/*
 * Forwards access-list requests (black, white and gray list additions, existence checks, deletion
 * and paged record reads) to the access-lists WCF service. Each method opens a fresh proxy, passes
 * the request through, returns the service response without changes and closes the proxy when it
 * returns. The class holds no state, so one instance can serve any number of calls. Exceptions
 * from the proxy reach the caller directly. Records in the responses are proxy types;
 * Mappers.WcfToModelMapper and WcfToModelHashMapper convert them to model types.
 */
using SwsWcfClients.SwsAccessListsServiceReference;

namespace SwsWcfClients;

public class SwsWcfAccessListsClient
{
    public AddProgramInBlackListResponse AddProgramInBlackList(
        AddProgramInBlackListRequest addProgramInBlackListRequest)
    {
        // The proxy exists only for this call; the using declaration closes it after the response
        // has been read.
        using var client = new SwsAccessListsServiceClient();
        var response = client.AddProgramInBlackList(addProgramInBlackListRequest);
        return response;
    }

    public AddProgramInWhiteListResponse AddProgramInWhiteList(
        AddProgramInWhiteListRequest addProgramInWhiteListRequest)
    {
        using var client = new SwsAccessListsServiceClient();
        var response = client.AddProgramInWhiteList(addProgramInWhiteListRequest);
        return response;
    }

    public AddProgramInGrayListResponse AddProgramInGrayList(AddProgramInGrayListRequest addProgramInGrayListRequest)
    {
        using var client = new SwsAccessListsServiceClient();
        var response = client.AddProgramInGrayList(addProgramInGrayListRequest);
        return response;
    }

    /// <summary>
    /// Only wraps the service answer; whatever the check decides happens on the service side.
    /// </summary>
    public CheckExistenceOfProgramInListResponse CheckExistenceOfProgramInList(
        CheckExistenceOfProgramInListRequest checkExistenceOfProgramInListRequest)
    {
        using var client = new SwsAccessListsServiceClient();
        var response = client.CheckExistenceOfProgramInList(checkExistenceOfProgramInListRequest);
        return response;
    }

    public DeleteProgramFromListResponse DeleteProgramFromList(
        DeleteProgramFromListRequest deleteProgramFromListRequest)
    {
        using var client = new SwsAccessListsServiceClient();
        var response = client.DeleteProgramFromList(deleteProgramFromListRequest);
        return response;
    }
    
    /// <summary>
    /// Which slice of records comes back is set entirely by the request; nothing here pages or
    /// validates it.
    /// </summary>
    public GetBlackListRecordsRangeResponse GetBlackListRecordsRange(GetBlackListRecordsRangeRequest getBlackListRecordsRangeRequest)
    {
        using var client = new SwsAccessListsServiceClient();
        var response = client.GetBlackListRecordsRange(getBlackListRecordsRangeRequest);
        return response;
    }

    public GetWhiteListRecordsRangeResponse GetWhiteListRecordsRange(GetWhiteListRecordsRangeRequest getWhiteListRecordsRangeRequest)
    {
        using var client = new SwsAccessListsServiceClient();
        var response = client.GetWhiteListRecordsRange(getWhiteListRecordsRangeRequest);
        return response;
    }
}
