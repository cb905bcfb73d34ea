namespace SwsWcfClients.SwsNotificationServiceReference {
    using System.Threading.Tasks;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="SwsNotificationServiceReference.ISwsNotificationService", CallbackContract=typeof(ISwsNotificationServiceCallback))]
    public interface ISwsNotificationService {

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsNotificationService/RegistrationLogonId", ReplyAction="http://tempuri.org/ISwsNotificationService/RegistrationLogonIdResponse")]
        bool RegistrationLogonId(uint logonId, System.Globalization.CultureInfo culture);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsNotificationService/RegistrationLogonId", ReplyAction="http://tempuri.org/ISwsNotificationService/RegistrationLogonIdResponse")]
        Task<bool> RegistrationLogonIdAsync(uint logonId, System.Globalization.CultureInfo culture);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsNotificationService/CheckChannelState", ReplyAction="http://tempuri.org/ISwsNotificationService/CheckChannelStateResponse")]
        void CheckChannelState();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsNotificationService/CheckChannelState", ReplyAction="http://tempuri.org/ISwsNotificationService/CheckChannelStateResponse")]
        Task CheckChannelStateAsync();
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface ISwsNotificationServiceCallback {

        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ISwsNotificationService/ShowAlertNotification")]
        void ShowAlertNotification(AlertMessage alertMessage);

        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ISwsNotificationService/ShowTextNotification")]
        void ShowTextNotification(string message);

        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ISwsNotificationService/ShowAnalysisNotification")]
        void ShowAnalysisNotification(AnalysisMessage analysisMessage);

        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ISwsNotificationService/Disconnected")]
        void Disconnected();
    }
}

namespace SwsWcfClients.SwsNotificationServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SwsNotificationServiceClient : System.ServiceModel.DuplexClientBase<ISwsNotificationService>, ISwsNotificationService {
        
        public SwsNotificationServiceClient(System.ServiceModel.InstanceContext callbackInstance) :
                base(callbackInstance) {
        }

        public SwsNotificationServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName) :
                base(callbackInstance, endpointConfigurationName) {
        }

        public SwsNotificationServiceClient(System.ServiceModel.InstanceContext callbackInstance, System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(callbackInstance, binding, remoteAddress) {
        }

        public bool RegistrationLogonId(uint logonId, System.Globalization.CultureInfo culture) {
            return base.Channel.RegistrationLogonId(logonId, culture);
        }

        public System.Threading.Tasks.Task<bool> RegistrationLogonIdAsync(uint logonId, System.Globalization.CultureInfo culture) {
            return base.Channel.RegistrationLogonIdAsync(logonId, culture);
        }

        public void CheckChannelState() {
            base.Channel.CheckChannelState();
        }

        public System.Threading.Tasks.Task CheckChannelStateAsync() {
            return base.Channel.CheckChannelStateAsync();
        }
    }
}

namespace SwsWcfClients.SwsNotificationServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AlertMessage", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class AlertMessage : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte ActionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ObjectNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProcessNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint RuleTypeIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint SessionIdField;
        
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
        public byte Action {
            get {
                return this.ActionField;
            }
            set {
                if ((this.ActionField.Equals(value) != true)) {
                    this.ActionField = value;
                    this.RaisePropertyChanged("Action");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ObjectName {
            get {
                return this.ObjectNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ObjectNameField, value) != true)) {
                    this.ObjectNameField = value;
                    this.RaisePropertyChanged("ObjectName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProcessName {
            get {
                return this.ProcessNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ProcessNameField, value) != true)) {
                    this.ProcessNameField = value;
                    this.RaisePropertyChanged("ProcessName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint RuleTypeId {
            get {
                return this.RuleTypeIdField;
            }
            set {
                if ((this.RuleTypeIdField.Equals(value) != true)) {
                    this.RuleTypeIdField = value;
                    this.RaisePropertyChanged("RuleTypeId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint SessionId {
            get {
                return this.SessionIdField;
            }
            set {
                if ((this.SessionIdField.Equals(value) != true)) {
                    this.SessionIdField = value;
                    this.RaisePropertyChanged("SessionId");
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

namespace SwsWcfClients.SwsNotificationServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AnalysisMessage", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class AnalysisMessage : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ulong CurrentWeightField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ulong MaximumWeightField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProcessNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint SessionIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private AnalysisMessageTypes TypeField;
        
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
        public ulong CurrentWeight {
            get {
                return this.CurrentWeightField;
            }
            set {
                if ((this.CurrentWeightField.Equals(value) != true)) {
                    this.CurrentWeightField = value;
                    this.RaisePropertyChanged("CurrentWeight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ulong MaximumWeight {
            get {
                return this.MaximumWeightField;
            }
            set {
                if ((this.MaximumWeightField.Equals(value) != true)) {
                    this.MaximumWeightField = value;
                    this.RaisePropertyChanged("MaximumWeight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProcessName {
            get {
                return this.ProcessNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ProcessNameField, value) != true)) {
                    this.ProcessNameField = value;
                    this.RaisePropertyChanged("ProcessName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint SessionId {
            get {
                return this.SessionIdField;
            }
            set {
                if ((this.SessionIdField.Equals(value) != true)) {
                    this.SessionIdField = value;
                    this.RaisePropertyChanged("SessionId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AnalysisMessageTypes Type {
            get {
                return this.TypeField;
            }
            set {
                if ((this.TypeField.Equals(value) != true)) {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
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

namespace SwsWcfClients.SwsNotificationServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AnalysisMessageTypes", Namespace="http://schemas.datacontract.org/2004/07/SwsCommon.Models")]
    public enum AnalysisMessageTypes : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SessionTerminatedByWeight = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MessageBlocked = 0,
    }
}
