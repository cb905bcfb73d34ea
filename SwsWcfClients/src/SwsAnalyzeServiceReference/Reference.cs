namespace SwsWcfClients.SwsAnalyzeServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SwsAnalyzeServiceClient : System.ServiceModel.ClientBase<ISwsAnalyzeService>, ISwsAnalyzeService {
        
        public SwsAnalyzeServiceClient() {
        }

        public SwsAnalyzeServiceClient(string endpointConfigurationName) :
                base(endpointConfigurationName) {
        }

        public SwsAnalyzeServiceClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress) {
        }

        public SwsAnalyzeServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress) {
        }

        public SwsAnalyzeServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }

        public SetAnalyzeServiceRegistryKeyResponse SetAnalyzeServiceRegistryKey(SetAnalyzeServiceRegistryKeyRequest setAnalyzeServiceRegistryKeyRequest) {
            return base.Channel.SetAnalyzeServiceRegistryKey(setAnalyzeServiceRegistryKeyRequest);
        }

        public System.Threading.Tasks.Task<SetAnalyzeServiceRegistryKeyResponse> SetAnalyzeServiceRegistryKeyAsync(SetAnalyzeServiceRegistryKeyRequest setAnalyzeServiceRegistryKeyRequest) {
            return base.Channel.SetAnalyzeServiceRegistryKeyAsync(setAnalyzeServiceRegistryKeyRequest);
        }

        public GetAnalyzeServiceRegistryKeyResponse GetAnalyzeServiceRegistryKey(GetAnalyzeServiceRegistryKeyRequest getAnalyzeServiceRegistryKeyRequest) {
            return base.Channel.GetAnalyzeServiceRegistryKey(getAnalyzeServiceRegistryKeyRequest);
        }

        public System.Threading.Tasks.Task<GetAnalyzeServiceRegistryKeyResponse> GetAnalyzeServiceRegistryKeyAsync(GetAnalyzeServiceRegistryKeyRequest getAnalyzeServiceRegistryKeyRequest) {
            return base.Channel.GetAnalyzeServiceRegistryKeyAsync(getAnalyzeServiceRegistryKeyRequest);
        }

        public OpenFileForAnalyzeResponse OpenFileForAnalyze(OpenFileForAnalyzeRequest openFileForAnalyzeRequest) {
            return base.Channel.OpenFileForAnalyze(openFileForAnalyzeRequest);
        }

        public System.Threading.Tasks.Task<OpenFileForAnalyzeResponse> OpenFileForAnalyzeAsync(OpenFileForAnalyzeRequest openFileForAnalyzeRequest) {
            return base.Channel.OpenFileForAnalyzeAsync(openFileForAnalyzeRequest);
        }

        public bool SwitchAnalyzeMode(bool softModeState) {
            return base.Channel.SwitchAnalyzeMode(softModeState);
        }

        public System.Threading.Tasks.Task<bool> SwitchAnalyzeModeAsync(bool softModeState) {
            return base.Channel.SwitchAnalyzeModeAsync(softModeState);
        }
    }
}

namespace SwsWcfClients.SwsAnalyzeServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetAnalyzeServiceRegistryKeyRequest", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class SetAnalyzeServiceRegistryKeyRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AnalyzeServiceRegistryKeyNewValueField;
        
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
        public bool AnalyzeServiceRegistryKeyNewValue {
            get {
                return this.AnalyzeServiceRegistryKeyNewValueField;
            }
            set {
                if ((this.AnalyzeServiceRegistryKeyNewValueField.Equals(value) != true)) {
                    this.AnalyzeServiceRegistryKeyNewValueField = value;
                    this.RaisePropertyChanged("AnalyzeServiceRegistryKeyNewValue");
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

namespace SwsWcfClients.SwsAnalyzeServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetAnalyzeServiceRegistryKeyResponse", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class SetAnalyzeServiceRegistryKeyResponse : WcfCommonResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AnalyzeServiceRegistryKeyNewValueField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AnalyzeServiceRegistryKeyNewValue {
            get {
                return this.AnalyzeServiceRegistryKeyNewValueField;
            }
            set {
                if ((this.AnalyzeServiceRegistryKeyNewValueField.Equals(value) != true)) {
                    this.AnalyzeServiceRegistryKeyNewValueField = value;
                    this.RaisePropertyChanged("AnalyzeServiceRegistryKeyNewValue");
                }
            }
        }
    }
}

namespace SwsWcfClients.SwsAnalyzeServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetAnalyzeServiceRegistryKeyRequest", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class GetAnalyzeServiceRegistryKeyRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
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

namespace SwsWcfClients.SwsAnalyzeServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetAnalyzeServiceRegistryKeyResponse", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class GetAnalyzeServiceRegistryKeyResponse : WcfCommonResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AnalyzeServiceRegistryKeyField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AnalyzeServiceRegistryKey {
            get {
                return this.AnalyzeServiceRegistryKeyField;
            }
            set {
                if ((this.AnalyzeServiceRegistryKeyField.Equals(value) != true)) {
                    this.AnalyzeServiceRegistryKeyField = value;
                    this.RaisePropertyChanged("AnalyzeServiceRegistryKey");
                }
            }
        }
    }
}

namespace SwsWcfClients.SwsAnalyzeServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OpenFileForAnalyzeRequest", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class OpenFileForAnalyzeRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FilePathField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint LogonSessionIdField;
        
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
        public string FilePath {
            get {
                return this.FilePathField;
            }
            set {
                if ((object.ReferenceEquals(this.FilePathField, value) != true)) {
                    this.FilePathField = value;
                    this.RaisePropertyChanged("FilePath");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint LogonSessionId {
            get {
                return this.LogonSessionIdField;
            }
            set {
                if ((this.LogonSessionIdField.Equals(value) != true)) {
                    this.LogonSessionIdField = value;
                    this.RaisePropertyChanged("LogonSessionId");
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

namespace SwsWcfClients.SwsAnalyzeServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OpenFileForAnalyzeResponse", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class OpenFileForAnalyzeResponse : WcfCommonResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FilePathField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint LogonSessionIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FilePath {
            get {
                return this.FilePathField;
            }
            set {
                if ((object.ReferenceEquals(this.FilePathField, value) != true)) {
                    this.FilePathField = value;
                    this.RaisePropertyChanged("FilePath");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint LogonSessionId {
            get {
                return this.LogonSessionIdField;
            }
            set {
                if ((this.LogonSessionIdField.Equals(value) != true)) {
                    this.LogonSessionIdField = value;
                    this.RaisePropertyChanged("LogonSessionId");
                }
            }
        }
    }
}

namespace SwsWcfClients.SwsAnalyzeServiceReference {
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
