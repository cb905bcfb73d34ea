/*
 * WCF data contract made of public fields describing an alert: action byte, rule type, process and
 * object names, and session id.
 */
using System.Runtime.Serialization;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class AlertMessage
    {
        [DataMember]
        public byte Action;
        [DataMember]
        public uint RuleTypeId;
        [DataMember]
        public string ProcessName;
        [DataMember]
        public string ObjectName;
        [DataMember]
        public uint SessionId;
    }
}
