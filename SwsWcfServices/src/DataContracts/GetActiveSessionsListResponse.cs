/*
 * Response listing the active sessions. It extends the shared common response type, so besides
 * Sessions it also carries the members that base type defines.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SwsCommon.DataContracts;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class GetActiveSessionsListResponse : WcfCommonResponse
    {
        #region Fields

        /// <summary>
        /// Active sessions
        /// </summary>
        [DataMember]
        public ICollection<SwsSession> Sessions { get; set; }

        #endregion
    }
}
