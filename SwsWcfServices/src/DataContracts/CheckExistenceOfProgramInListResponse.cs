/*
 * WCF response whose access-list type is nullable, so a reply can come back with no list type set
 * at all.
 */
using System.Runtime.Serialization;
using SwsCommon;
using SwsCommon.DataContracts;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class CheckExistenceOfProgramInListResponse : WcfCommonResponse
    {
        [DataMember]
        public SwsAccessListTypes? SwsAccessListType { get; set; }
    }
}
