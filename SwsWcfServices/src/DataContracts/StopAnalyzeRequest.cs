/*
 * Request that names, by file name, the analysis to stop.
 */
using System.Runtime.Serialization;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class StopAnalyzeRequest
    {
        [DataMember] public string FileName { get; set; }
    }
}
