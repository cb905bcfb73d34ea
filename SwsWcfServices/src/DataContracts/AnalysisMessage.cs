/*
 * WCF data contract made of public fields: an analysis message type, current and maximum weights,
 * a process name and a session id.
 */
using System.Runtime.Serialization;
using SwsCommon.Models;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class AnalysisMessage
    {
        [DataMember] public AnalysisMessageTypes Type;
        [DataMember]
        public ulong CurrentWeight;
        [DataMember]
        public ulong MaximumWeight;       
        [DataMember] 
        public string ProcessName;
        [DataMember]
        public uint SessionId;
    }
}
