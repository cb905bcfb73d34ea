/*
 * WCF response, not derived from the common response, that returns a verification-or-update state
 * and a release date as text.
 */
using System.Runtime.Serialization;
using VerificationWrapper.Models;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class ComponentUpdateResponse
    {
        [DataMember]
        public VerificationOrUpdateState VerificationOrUpdateState { get; set; }

        [DataMember]
        public string ReleaseDate { get; set; }
    }
}
