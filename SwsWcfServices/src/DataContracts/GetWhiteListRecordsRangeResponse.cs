/*
 * WCF response that returns a collection of white list records beside the common fields; the
 * collection has no default value.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SwsCommon.DataContracts;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class GetWhiteListRecordsRangeResponse : WcfCommonResponse
    {
        [DataMember]
        public ICollection<SwsWhiteListRecord> WhiteListRecords { get; set; }
    }
}
