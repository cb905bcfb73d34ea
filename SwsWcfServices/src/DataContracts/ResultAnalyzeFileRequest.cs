/*
 * Request asking for the analysis result of a file identified by its name.
 */
using System.Runtime.Serialization;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class ResultAnalyzeFileRequest
    {
        [DataMember] public string FileName { get; set; }
    }
}
