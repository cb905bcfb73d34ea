/*
 * WCF response that extends the common response with the new record id and a UTC time at which the
 * next add is permitted.
 */
using SwsCommon.DataContracts;
using System;
using System.Runtime.Serialization;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class AddEventOfSessionTestResponse : WcfCommonResponse
    {
        [DataMember]
        public DateTime DateTimePermitNextAddRecordUtc { get; set; }

        [DataMember]
        public int RecordId { get; set; }
    }
}
