/*
 * WCF request naming a program by hash and choosing which access list it is deleted from; the list
 * type here is required, not nullable.
 */
using System.Runtime.Serialization;
using SwsCommon;
using SwsCommon.DataContracts;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class DeleteProgramFromListRequest
    {
        [DataMember]
        public SwsHash ExecutableHash { get; set; }

        [DataMember]
        public SwsAccessListTypes SwsAccessListType { get; set; }
    }
}
