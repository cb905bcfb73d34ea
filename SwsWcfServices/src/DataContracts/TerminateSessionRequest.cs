/*
 * Request that names the session to terminate by its unsigned id, together with a logon
 * identifier.
 */
using System.Runtime.Serialization;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class TerminateSessionRequest
    {
        [DataMember] public uint SessionId { get; set; }

        [DataMember] public uint LogonId { get; set; }
    }
}
