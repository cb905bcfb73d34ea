/*
 * Response reporting the number of rows removed by the filtered delete, plus the common response
 * members.
 */
using System.Runtime.Serialization;
using SwsCommon.DataContracts;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class RemoveEventsOfSessionsByFilterFromDataBaseResponse : WcfCommonResponse
    {
        [DataMember]
        public int DeletedRowsCount { get; set; }
    }
}
