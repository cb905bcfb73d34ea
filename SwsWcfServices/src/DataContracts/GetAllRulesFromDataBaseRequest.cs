/*
 * Empty request body, because fetching all stored rules takes no parameters.
 */
using System.Runtime.Serialization;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class GetAllRulesFromDataBaseRequest
    {
    }
}
