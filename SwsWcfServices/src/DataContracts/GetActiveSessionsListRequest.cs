/*
 * Request for the active sessions list, carrying one unsigned logon identifier as its only field.
 */
using System.Runtime.Serialization;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class GetActiveSessionsListRequest
    {
        #region Fields

        [DataMember] public uint LogonId { get; set; }

        #endregion
    }
}
