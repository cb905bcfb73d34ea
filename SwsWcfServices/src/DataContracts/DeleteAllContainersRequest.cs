/*
 * WCF request contract with no members; the call itself is the request.
 */
using System.Runtime.Serialization;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class DeleteAllContainersRequest
    {
    }
}
