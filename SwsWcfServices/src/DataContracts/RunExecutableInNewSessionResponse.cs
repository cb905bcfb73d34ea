/*
 * WCF response that returns an executable path and a session id; DriverSessionsManagerStub fills
 * in only the session id.
 */
using System.Runtime.Serialization;
using SwsCommon.DataContracts;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class RunExecutableInNewSessionResponse : WcfCommonResponse
    {
        [DataMember] 
        public string ExecutablePath { get; set; }

        [DataMember] 
        public uint SessionId { get; set; }
    }
}
