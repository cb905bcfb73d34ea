/*
 * Response reporting how many rows the single-event delete removed, alongside the common response
 * members.
 */
using System.Runtime.Serialization;
using SwsCommon.DataContracts;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class RemoveEventOfSessionFromDataBaseResponse : WcfCommonResponse
    {
        [DataMember] public int DeletedRowsCount { get; set; }
    }
}
