/*
 * Request that names, as a string, the service to stop.
 */
using System.Runtime.Serialization;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class StopServiceRequest
    {
        #region Fields

        [DataMember] public string ServiceName { get; set; }

        #endregion
    }
}
