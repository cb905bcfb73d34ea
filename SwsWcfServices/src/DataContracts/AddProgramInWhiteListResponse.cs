/*
 * WCF response that adds nothing beyond the common response fields.
 */
using System.Runtime.Serialization;
using SwsCommon.DataContracts;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class AddProgramInWhiteListResponse : WcfCommonResponse
    {
    }
}
