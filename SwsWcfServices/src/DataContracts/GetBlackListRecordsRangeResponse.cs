/*
 * WCF response that returns a collection of black list records beside the common fields; the
 * collection has no default value.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SwsCommon.DataContracts;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class GetBlackListRecordsRangeResponse : WcfCommonResponse
    {
        [DataMember]
        public ICollection<SwsBlackListRecord> BlackListRecords { get; set; }
    }
}
