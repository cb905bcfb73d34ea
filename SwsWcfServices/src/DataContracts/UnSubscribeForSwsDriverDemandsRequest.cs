/*
 * Empty request body, because cancelling the driver demand subscription takes no parameters.
 */
using System.Runtime.Serialization;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class UnSubscribeForSwsDriverDemandsRequest
    {
    }
}
