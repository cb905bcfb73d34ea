/*
 * WCF response that returns a file path and a logon session id beside the common response fields.
 */
using System.Runtime.Serialization;
using SwsCommon.DataContracts;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class OpenFileForAnalyzeResponse : WcfCommonResponse
    {
        [DataMember]
        public string FilePath { get; set; }
        [DataMember]
        public uint LogonSessionId { get; set; }
    }
}
