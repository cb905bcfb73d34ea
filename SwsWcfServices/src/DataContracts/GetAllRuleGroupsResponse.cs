/*
 * Response returning every rule group as an array, plus the members inherited from the shared
 * common response type.
 */
using System.Runtime.Serialization;
using SwsCommon.DataContracts;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class GetAllRuleGroupsResponse : WcfCommonResponse
    {
        #region Fields

        /// <summary>
        /// List of rule groups
        /// </summary>
        [DataMember] public SwsRuleGroup[] GroupsList { get; set; }

        #endregion
    }
}
