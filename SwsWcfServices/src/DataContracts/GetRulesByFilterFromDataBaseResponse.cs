/*
 * Response carrying the collection of rules that matched the filter, together with the members
 * inherited from the common response base type.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SwsCommon.DataContracts;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class GetRulesByFilterFromDataBaseResponse : WcfCommonResponse
    {
        #region Fields

        /// <summary>
        /// List of rules matching the filter
        /// </summary>
        [DataMember] public ICollection<SwsRule> Rules { get; set; }

        #endregion
    }
}
