/*
 * Request for every container identifier, carrying a single unsigned logon identifier as its only
 * field.
 */
using System.Runtime.Serialization;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class GetAllContainersRequest
    {
        #region Fields

        [DataMember] public uint LogonId { get; set; }

        #endregion
    }
}
