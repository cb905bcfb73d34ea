/*
 * Response carrying the collection of rules read from the database, together with the members
 * inherited from the common response base type.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SwsCommon.DataContracts;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class GetAllRulesFromDataBaseResponse : WcfCommonResponse
    {
        #region Fields

        /// <summary>
        /// List of rules from the database
        /// </summary>
        [DataMember] public ICollection<SwsRule> Rules { get; set; }

        #endregion
    }
}
