/*
 * WCF request naming an executable, its command-line parameters and a session id; here
 * LogonSessionId is a signed int, while other contracts use uint. DriverSessionsManagerStub reads
 * only SessionId.
 */
using System.Runtime.Serialization;
using SwsCommon.Models;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class RunExecutableInExistingSessionRequest
    {
        [DataMember]
        public string ExecutablePath { get; set; }

        [DataMember]
        public string CmdParameters { get; set; }

        [DataMember]
        public uint SessionId { get; set; }

        [DataMember]
        public int LogonSessionId { get; set; }
    }
}
