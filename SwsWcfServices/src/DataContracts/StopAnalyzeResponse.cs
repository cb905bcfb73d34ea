/*
 * Response carrying a string result for the stopped analysis, plus the common response members.
 */
using System.Runtime.Serialization;
using SwsCommon.DataContracts;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class StopAnalyzeResponse : WcfCommonResponse
    {
        #region Fields

        [DataMember] public string Result { get; set; }

        #endregion
    }
}
