/*
 * WCF request that carries a single path for a component update.
 */
using System.Runtime.Serialization;

namespace SwsWcfServices.DataContracts
{
    [DataContract]
    public class ComponentUpdateRequest
    {
        [DataMember]
        public string Path { get; set; }
    }
}
