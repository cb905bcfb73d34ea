/*
 * WCF response that returns the analysis result as text beside the common response fields.
 */
using System.Runtime.Serialization;
using SwsCommon.DataContracts;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class AnalyzeFileResponse : WcfCommonResponse
    {
        [DataMember]
        public string Result { get; set; }
    }
}
