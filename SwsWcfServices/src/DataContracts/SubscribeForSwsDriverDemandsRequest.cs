/*
 * Empty request body, because subscribing to driver demands takes no parameters.
 */
using System.Runtime.Serialization;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class SubscribeForSwsDriverDemandsRequest
    {
    }
}
