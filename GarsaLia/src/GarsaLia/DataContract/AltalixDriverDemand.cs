using System;
using System.Linq;
using System.Runtime.Serialization;

namespace GarsaLia.DataContract
{
    /// <summary>
    /// One demand in a batch; members serialize by DataMember name.
    /// </summary>
    [DataContract]
    public class AltalixDriverDemand
    {
        [DataMember]
        public bool MessageGot {get; set;}
        [DataMember]
        public uint MessageId {get; set;} // MessageType
        /// <summary>
        /// Unsigned 64-bit, so the client must send non-negative values.
        /// </summary>
        [DataMember]
        public UInt64 MessagePid { get; set; }

        /// <summary>
        /// For TS call from this to this
        /// Actual SessionId 0xFFFFFFFF
        /// </summary>
        [DataMember]
        public UInt64 MessageSessionId { get; set; }

        /// <summary>
        /// Process name as sent; the service never validates it.
        /// </summary>
        [DataMember]
        public String MessageProcess        { get; set; }

        /// <summary>
        /// Client message that is sent via RDP.
        /// </summary>
        [DataMember]
        public String Message { get; set; }

        /// <summary>
        /// Time on server when the command was executed.
        /// </summary>
        [DataMember]
        public DateTimeOffset DateTimeExpireUtc { get; set; }
    }
}
