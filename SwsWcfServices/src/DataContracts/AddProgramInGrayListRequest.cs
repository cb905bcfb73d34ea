/*
 * WCF request with an executable's path and hash plus an unsigned container id; the gray list
 * entity keeps that id as a signed long.
 */
using System.Runtime.Serialization;
using SwsCommon.DataContracts;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class AddProgramInGrayListRequest
    {
        [DataMember]
        public string ExecutablePath { get; set; }

        [DataMember]
        public SwsHash ExecutableHash { get; set; }

        [DataMember]
        public uint ContainerId { get; set; }
    }
}
