/*
 * Response reporting the analyze service registry flag as a boolean, alongside the common response
 * members.
 */
using System.Runtime.Serialization;
using SwsCommon.DataContracts;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class GetAnalyzeServiceRegistryKeyResponse : WcfCommonResponse
    {
        #region Fields

        [DataMember] public bool AnalyzeServiceRegistryKey { get; set; }

        #endregion
    }
}
