/*
 * WCF request that identifies a program only by its hash when asking about the access lists.
 */
using System.Runtime.Serialization;
using SwsCommon;
using SwsCommon.DataContracts;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class CheckExistenceOfProgramInListRequest
    {
        [DataMember]
        public SwsHash ExecutableHash { get; set; }
    }
}
