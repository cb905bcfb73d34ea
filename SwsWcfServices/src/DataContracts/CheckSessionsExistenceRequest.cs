/*
 * WCF request listing the session ids to check, together with an unsigned logon id.
 */
using System.Runtime.Serialization;
using SwsCommon.DataContracts;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class CheckSessionsExistenceRequest
    {
        [DataMember]
        public uint[] SessionIds { get; set; }

        [DataMember]
        public uint LogonId { get; set; }
    }
}
