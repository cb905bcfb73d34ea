namespace SwsWcfFeedbackClients.GarsaLiaReference {
    
    
    /// <summary>
    /// Client-side copy of the feedback service's driver demand (GarsaLia.DataContract.AltalixDriverDemand).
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
}
