/*
 * WCF response that adds nothing beyond the common response fields.
 */
using SwsCommon.DataContracts;
using System.Runtime.Serialization;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class AddRulesInGroupInDataBaseResponse: WcfCommonResponse
    {
    }
}
