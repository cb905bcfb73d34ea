/*
 * WCF request that names an executable by path and by hash for the white list.
 */
using System.Runtime.Serialization;
using SwsCommon.DataContracts;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class AddProgramInWhiteListRequest
    {
        [DataMember]
        public string ExecutablePath { get; set; }

        [DataMember]
        public SwsHash ExecutableHash { get; set; }
    }
}
