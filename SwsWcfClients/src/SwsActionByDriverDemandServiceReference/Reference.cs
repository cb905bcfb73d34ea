namespace SwsWcfClients.SwsActionByDriverDemandServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SwsActionByDriverDemandServiceClient : System.ServiceModel.ClientBase<ISwsActionByDriverDemandService>, ISwsActionByDriverDemandService {
        
        public SwsActionByDriverDemandServiceClient() {
        }

        public SwsActionByDriverDemandServiceClient(string endpointConfigurationName) :
                base(endpointConfigurationName) {
        }

        public SwsActionByDriverDemandServiceClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress) {
        }

        public SwsActionByDriverDemandServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress) {
        }

        public SwsActionByDriverDemandServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }

        public SendNeededActionByDriverDemandResponse SendNeededActionByDriverDemand(SendNeededActionByDriverDemandRequest sendNeededActionByDriverDemandRequest) {
            return base.Channel.SendNeededActionByDriverDemand(sendNeededActionByDriverDemandRequest);
        }

        public System.Threading.Tasks.Task<SendNeededActionByDriverDemandResponse> SendNeededActionByDriverDemandAsync(SendNeededActionByDriverDemandRequest sendNeededActionByDriverDemandRequest) {
            return base.Channel.SendNeededActionByDriverDemandAsync(sendNeededActionByDriverDemandRequest);
        }

        public SubscribeForSwsDriverDemandsResponse SubscribeForSwsDriverDemands(SubscribeForSwsDriverDemandsRequest subscribeForSwsDriverDemandsRequest) {
            return base.Channel.SubscribeForSwsDriverDemands(subscribeForSwsDriverDemandsRequest);
        }

        public System.Threading.Tasks.Task<SubscribeForSwsDriverDemandsResponse> SubscribeForSwsDriverDemandsAsync(SubscribeForSwsDriverDemandsRequest subscribeForSwsDriverDemandsRequest) {
            return base.Channel.SubscribeForSwsDriverDemandsAsync(subscribeForSwsDriverDemandsRequest);
        }

        public CheckSubscriptionForSwsDriverDemandsResponse CheckSubscriptionForSwsDriverDemands(CheckSubscriptionForSwsDriverDemandsRequest checkSubscriptionForSwsDriverDemandsRequest) {
            return base.Channel.CheckSubscriptionForSwsDriverDemands(checkSubscriptionForSwsDriverDemandsRequest);
        }

        public System.Threading.Tasks.Task<CheckSubscriptionForSwsDriverDemandsResponse> CheckSubscriptionForSwsDriverDemandsAsync(CheckSubscriptionForSwsDriverDemandsRequest checkSubscriptionForSwsDriverDemandsRequest) {
            return base.Channel.CheckSubscriptionForSwsDriverDemandsAsync(checkSubscriptionForSwsDriverDemandsRequest);
        }

        public UnSubscribeForSwsDriverDemandsResponse UnSubscribeForSwsDriverDemands(UnSubscribeForSwsDriverDemandsRequest unSubscribeForSwsDriverDemandsRequest) {
            return base.Channel.UnSubscribeForSwsDriverDemands(unSubscribeForSwsDriverDemandsRequest);
        }

        public System.Threading.Tasks.Task<UnSubscribeForSwsDriverDemandsResponse> UnSubscribeForSwsDriverDemandsAsync(UnSubscribeForSwsDriverDemandsRequest unSubscribeForSwsDriverDemandsRequest) {
            return base.Channel.UnSubscribeForSwsDriverDemandsAsync(unSubscribeForSwsDriverDemandsRequest);
        }
    }
}

namespace SwsWcfClients.SwsActionByDriverDemandServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SendNeededActionByDriverDemandRequest", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class SendNeededActionByDriverDemandRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte ActionByUserDecigionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint DriverDemandIdField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte ActionByUserDecigion {
            get {
                return this.ActionByUserDecigionField;
            }
            set {
                if ((this.ActionByUserDecigionField.Equals(value) != true)) {
                    this.ActionByUserDecigionField = value;
                    this.RaisePropertyChanged("ActionByUserDecigion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint DriverDemandId {
            get {
                return this.DriverDemandIdField;
            }
            set {
                if ((this.DriverDemandIdField.Equals(value) != true)) {
                    this.DriverDemandIdField = value;
                    this.RaisePropertyChanged("DriverDemandId");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

namespace SwsWcfClients.SwsActionByDriverDemandServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SendNeededActionByDriverDemandResponse", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class SendNeededActionByDriverDemandResponse : WcfCommonResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte ActionByUserDecigionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint DriverDemandIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte ActionByUserDecigion {
            get {
                return this.ActionByUserDecigionField;
            }
            set {
                if ((this.ActionByUserDecigionField.Equals(value) != true)) {
                    this.ActionByUserDecigionField = value;
                    this.RaisePropertyChanged("ActionByUserDecigion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint DriverDemandId {
            get {
                return this.DriverDemandIdField;
            }
            set {
                if ((this.DriverDemandIdField.Equals(value) != true)) {
                    this.DriverDemandIdField = value;
                    this.RaisePropertyChanged("DriverDemandId");
                }
            }
        }
    }
}

namespace SwsWcfClients.SwsActionByDriverDemandServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SubscribeForSwsDriverDemandsRequest", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class SubscribeForSwsDriverDemandsRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

namespace SwsWcfClients.SwsActionByDriverDemandServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SubscribeForSwsDriverDemandsResponse", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class SubscribeForSwsDriverDemandsResponse : WcfCommonResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MaxTimeoutBadFeedbackMsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MaxTimeoutSubscriptionMsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MinDemandTimeoutMsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MinTimeoutBadFeedbackMsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MaxTimeoutBadFeedbackMs {
            get {
                return this.MaxTimeoutBadFeedbackMsField;
            }
            set {
                if ((this.MaxTimeoutBadFeedbackMsField.Equals(value) != true)) {
                    this.MaxTimeoutBadFeedbackMsField = value;
                    this.RaisePropertyChanged("MaxTimeoutBadFeedbackMs");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MaxTimeoutSubscriptionMs {
            get {
                return this.MaxTimeoutSubscriptionMsField;
            }
            set {
                if ((this.MaxTimeoutSubscriptionMsField.Equals(value) != true)) {
                    this.MaxTimeoutSubscriptionMsField = value;
                    this.RaisePropertyChanged("MaxTimeoutSubscriptionMs");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MinDemandTimeoutMs {
            get {
                return this.MinDemandTimeoutMsField;
            }
            set {
                if ((this.MinDemandTimeoutMsField.Equals(value) != true)) {
                    this.MinDemandTimeoutMsField = value;
                    this.RaisePropertyChanged("MinDemandTimeoutMs");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MinTimeoutBadFeedbackMs {
            get {
                return this.MinTimeoutBadFeedbackMsField;
            }
            set {
                if ((this.MinTimeoutBadFeedbackMsField.Equals(value) != true)) {
                    this.MinTimeoutBadFeedbackMsField = value;
                    this.RaisePropertyChanged("MinTimeoutBadFeedbackMs");
                }
            }
        }
    }
}

namespace SwsWcfClients.SwsActionByDriverDemandServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CheckSubscriptionForSwsDriverDemandsRequest", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class CheckSubscriptionForSwsDriverDemandsRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

namespace SwsWcfClients.SwsActionByDriverDemandServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CheckSubscriptionForSwsDriverDemandsResponse", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class CheckSubscriptionForSwsDriverDemandsResponse : WcfCommonResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsAliveField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsAlive {
            get {
                return this.IsAliveField;
            }
            set {
                if ((this.IsAliveField.Equals(value) != true)) {
                    this.IsAliveField = value;
                    this.RaisePropertyChanged("IsAlive");
                }
            }
        }
    }
}

namespace SwsWcfClients.SwsActionByDriverDemandServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UnSubscribeForSwsDriverDemandsRequest", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class UnSubscribeForSwsDriverDemandsRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

namespace SwsWcfClients.SwsActionByDriverDemandServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UnSubscribeForSwsDriverDemandsResponse", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class UnSubscribeForSwsDriverDemandsResponse : WcfCommonResponse {
    }
}

namespace SwsWcfClients.SwsActionByDriverDemandServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WcfCommonResponse", Namespace="http://schemas.datacontract.org/2004/07/SwsCommon.DataContracts")]
    [System.SerializableAttribute()]
    public partial class WcfCommonResponse : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ErrorCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ErrorDescriptionField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ErrorCode {
            get {
                return this.ErrorCodeField;
            }
            set {
                if ((this.ErrorCodeField.Equals(value) != true)) {
                    this.ErrorCodeField = value;
                    this.RaisePropertyChanged("ErrorCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorDescription {
            get {
                return this.ErrorDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.ErrorDescriptionField, value) != true)) {
                    this.ErrorDescriptionField = value;
                    this.RaisePropertyChanged("ErrorDescription");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
