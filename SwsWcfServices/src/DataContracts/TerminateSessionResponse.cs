/*
 * Response returning a session identifier as an unsigned integer, alongside the common response
 * members.
 */
using System.Runtime.Serialization;
using SwsCommon.DataContracts;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class TerminateSessionResponse : WcfCommonResponse
    {
        #region Properties

        [DataMember] public uint SessionId { get; set; }

        #endregion
    }
}
