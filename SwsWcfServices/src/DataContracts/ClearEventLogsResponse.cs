/*
 * Response extending the common response with one boolean Status member.
 */
using System.Runtime.Serialization;
using SwsCommon.DataContracts;

namespace SwsWcfServices.DataContracts
{
    public class ClearEventLogsResponse : WcfCommonResponse
    {
        [DataMember]
        public bool Status { get; set; }
    }
}
