/*
 * Response carrying container identifiers as unsigned integers, alongside the members inherited
 * from the common response base type.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SwsCommon.DataContracts;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class GetAllContainersResponse : WcfCommonResponse
    {
        #region Fields

        /// <summary>
        /// Containers ids
        /// </summary>
        [DataMember]
        public ICollection<uint> ContainerIds { get; set; }

        #endregion
    }
}
