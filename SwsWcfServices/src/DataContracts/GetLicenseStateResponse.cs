/*
 * WCF response that carries a license state value beside the common response fields.
 */
using System.Runtime.Serialization;
using SwsCommon.DataContracts;
using SwsCommon.Interfaces;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class GetLicenseStateResponse : WcfCommonResponse
    {
        [DataMember]
        public LicenseState State { get; set; }
    }
}
