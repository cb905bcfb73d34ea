/*
 * Plain request class with no members and no data contract attributes.
 */
namespace SwsWcfServices.DataContracts
{
    public class ClearEventLogsRequest
    {

    }
}
