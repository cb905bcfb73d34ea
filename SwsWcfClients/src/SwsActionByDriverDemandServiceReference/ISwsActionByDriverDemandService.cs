namespace SwsWcfClients.SwsActionByDriverDemandServiceReference {
    using System.Threading.Tasks;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="SwsActionByDriverDemandServiceReference.ISwsActionByDriverDemandService")]
    public interface ISwsActionByDriverDemandService {

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsActionByDriverDemandService/SendNeededActionByDriverDemand", ReplyAction="http://tempuri.org/ISwsActionByDriverDemandService/SendNeededActionByDriverDemandRe" +
            "sponse")]
        SendNeededActionByDriverDemandResponse SendNeededActionByDriverDemand(SendNeededActionByDriverDemandRequest sendNeededActionByDriverDemandRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsActionByDriverDemandService/SendNeededActionByDriverDemand", ReplyAction="http://tempuri.org/ISwsActionByDriverDemandService/SendNeededActionByDriverDemandRe" +
            "sponse")]
        Task<SendNeededActionByDriverDemandResponse> SendNeededActionByDriverDemandAsync(SendNeededActionByDriverDemandRequest sendNeededActionByDriverDemandRequest);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsActionByDriverDemandService/SubscribeForSwsDriverDemands", ReplyAction="http://tempuri.org/ISwsActionByDriverDemandService/SubscribeForSwsDriverDemandsResp" +
            "onse")]
        SubscribeForSwsDriverDemandsResponse SubscribeForSwsDriverDemands(SubscribeForSwsDriverDemandsRequest subscribeForSwsDriverDemandsRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsActionByDriverDemandService/SubscribeForSwsDriverDemands", ReplyAction="http://tempuri.org/ISwsActionByDriverDemandService/SubscribeForSwsDriverDemandsResp" +
            "onse")]
        Task<SubscribeForSwsDriverDemandsResponse> SubscribeForSwsDriverDemandsAsync(SubscribeForSwsDriverDemandsRequest subscribeForSwsDriverDemandsRequest);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsActionByDriverDemandService/CheckSubscriptionForSwsDriverDem" +
            "ands", ReplyAction="http://tempuri.org/ISwsActionByDriverDemandService/CheckSubscriptionForSwsDriverDem" +
            "andsResponse")]
        CheckSubscriptionForSwsDriverDemandsResponse CheckSubscriptionForSwsDriverDemands(CheckSubscriptionForSwsDriverDemandsRequest checkSubscriptionForSwsDriverDemandsRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsActionByDriverDemandService/CheckSubscriptionForSwsDriverDem" +
            "ands", ReplyAction="http://tempuri.org/ISwsActionByDriverDemandService/CheckSubscriptionForSwsDriverDem" +
            "andsResponse")]
        Task<CheckSubscriptionForSwsDriverDemandsResponse> CheckSubscriptionForSwsDriverDemandsAsync(CheckSubscriptionForSwsDriverDemandsRequest checkSubscriptionForSwsDriverDemandsRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsActionByDriverDemandService/UnSubscribeForSwsDriverDemands", ReplyAction="http://tempuri.org/ISwsActionByDriverDemandService/UnSubscribeForSwsDriverDemandsRes" +
            "ponse")]
        UnSubscribeForSwsDriverDemandsResponse UnSubscribeForSwsDriverDemands(UnSubscribeForSwsDriverDemandsRequest unSubscribeForSwsDriverDemandsRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsActionByDriverDemandService/UnSubscribeForSwsDriverDemands", ReplyAction="http://tempuri.org/ISwsActionByDriverDemandService/UnSubscribeForSwsDriverDemandsRes" +
            "ponse")]
        Task<UnSubscribeForSwsDriverDemandsResponse> UnSubscribeForSwsDriverDemandsAsync(UnSubscribeForSwsDriverDemandsRequest unSubscribeForSwsDriverDemandsRequest);
    }
}
