/*
 * Response adding no members beyond those of the common response type.
 */
using System.Runtime.Serialization;
using SwsCommon.DataContracts;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class SendNeededActionByAnalyzeServiceDemandResponse : WcfCommonResponse
    {
    }
}
