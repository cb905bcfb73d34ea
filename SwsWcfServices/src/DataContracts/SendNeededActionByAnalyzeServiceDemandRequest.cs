/*
 * Reply to an analyze service demand: its message id and a flag for killing in the real machine.
 */
using System.Runtime.Serialization;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class SendNeededActionByAnalyzeServiceDemandRequest
    {
        [DataMember] public uint dwMessageId { get; set; }

        [DataMember] public bool IsNeededKillInRealMachine { get; set; }
    }
}
