/*
 * WCF request contract that carries a single session event for the test add operation.
 */
using SwsCommon;
using SwsCommon.DataContracts;
using System.Runtime.Serialization;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class AddEventOfSessionTestRequest
    {
        [DataMember]
        public SwsEventOfSession SwsEventOfSession { get; set; }
    }
}
