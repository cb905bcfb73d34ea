namespace SwsWcfFeedbackClients.GarsaLiaReference {
    
    
    /// <summary>
    /// Client side of the feedback service (013 GarsaLia) that a subscriber to driver demands
    /// hosts; SwsDriverDemand is its AltalixDriverDemand.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AltalixDriverDemand", Namespace="http://schemas.datacontract.org/2004/07/GarsaLia.DataContract")]
    public partial class SwsDriverDemand : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool MessageGot { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint MessageId { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ulong MessagePid { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ulong MessageSessionId { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MessageProcess { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Message { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTimeOffset DateTimeExpireUtc { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SendAltalixDriverDemandsRequest", Namespace="http://schemas.datacontract.org/2004/07/GarsaLia.DataContract")]
    public partial class SendAltalixDriverDemandsRequest : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsTestRequest { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SwsDriverDemand[] AltalixDriverDemands { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SendAltalixDriverDemandsResponse", Namespace="http://schemas.datacontract.org/2004/07/GarsaLia.DataContract")]
    public partial class SendAltalixDriverDemandsResponse : SwsCommon.DataContracts.WcfCommonResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="GarsaLiaReference.IAltalixWcfFeedbackService")]
    public interface IAltalixWcfFeedbackService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAltalixWcfFeedbackService/SendAltalixDriverDemands", ReplyAction="http://tempuri.org/IAltalixWcfFeedbackService/SendAltalixDriverDemandsResponse")]
        SendAltalixDriverDemandsResponse SendAltalixDriverDemands(SendAltalixDriverDemandsRequest sendAltalixDriverDemandsRequest);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class AltalixWcfFeedbackServiceClient : System.ServiceModel.ClientBase<IAltalixWcfFeedbackService>, IAltalixWcfFeedbackService {
        
        public AltalixWcfFeedbackServiceClient() {
        }
        
        public SendAltalixDriverDemandsResponse SendAltalixDriverDemands(SendAltalixDriverDemandsRequest sendAltalixDriverDemandsRequest) {
            return base.Channel.SendAltalixDriverDemands(sendAltalixDriverDemandsRequest);
        }
    }
}
