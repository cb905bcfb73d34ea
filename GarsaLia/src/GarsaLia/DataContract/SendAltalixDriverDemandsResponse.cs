/*
 * Reply of SendAltalixDriverDemands, adding nothing to the inherited error code and description.
 */
using System.Runtime.Serialization;
using SwsCommon.DataContracts;

namespace GarsaLia.DataContract
{
    [DataContract]
    public class SendAltalixDriverDemandsResponse : WcfCommonResponse
    {
      
    }


}
