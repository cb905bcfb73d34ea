/*
 * WCF response holding an array of session ids and an array of existence flags beside the common
 * fields.
 */
using System.Runtime.Serialization;
using SwsCommon.DataContracts;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class CheckSessionsExistenceResponse : WcfCommonResponse
    {
        [DataMember]
        public uint[] SessionIds { get; set; }

        [DataMember]
        public bool[] IsExist { get; set; }
    }
}
