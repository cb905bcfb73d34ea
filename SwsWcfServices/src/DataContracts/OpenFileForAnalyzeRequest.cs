/*
 * WCF request that carries a file path and an unsigned logon session id.
 */
using System.Runtime.Serialization;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class OpenFileForAnalyzeRequest
    {
        [DataMember] public string FilePath { get; set; }
        [DataMember] public uint LogonSessionId { get; set; }
    }
}
