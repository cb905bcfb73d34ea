/*
 * WCF request that carries the name of a file to analyze.
 */
using System.Runtime.Serialization;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class AnalyzeFileRequest
    {
        [DataMember]
        public string FileName { get; set; }
    }
}
