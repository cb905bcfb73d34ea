/*
 * Response with no members of its own beyond the common response type.
 */
using System.Runtime.Serialization;
using SwsCommon.DataContracts;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class UnSubscribeForSwsDriverDemandsResponse : WcfCommonResponse
    {
    }
}
