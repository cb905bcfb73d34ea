/*
 * Response carrying the file analysis result as a plain string, alongside the common response
 * members.
 */
using System.Runtime.Serialization;
using SwsCommon.DataContracts;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class ResultAnalyzeFileResponse : WcfCommonResponse
    {
        #region Fields

        [DataMember] public string Result { get; set; }

        #endregion
    }
}
