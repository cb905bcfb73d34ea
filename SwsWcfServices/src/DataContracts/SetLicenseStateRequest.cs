/*
 * WCF request that carries the license state to be set.
 */
using System.Runtime.Serialization;
using SwsCommon.Interfaces;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class SetLicenseStateRequest
    {
        [DataMember]
        public LicenseState State { get; set; }
    }
}
