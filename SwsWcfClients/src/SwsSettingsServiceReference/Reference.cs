namespace SwsWcfClients.SwsSettingsServiceReference {
    using System.Threading.Tasks;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="SwsSettingsServiceReference.ISwsSettingsService")]
    public interface ISwsSettingsService {

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsSettingsService/StartService", ReplyAction="http://tempuri.org/ISwsSettingsService/StartServiceResponse")]
        StartServiceResponse StartService(StartServiceRequest startServiceRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsSettingsService/StartService", ReplyAction="http://tempuri.org/ISwsSettingsService/StartServiceResponse")]
        Task<StartServiceResponse> StartServiceAsync(StartServiceRequest startServiceRequest);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsSettingsService/StopService", ReplyAction="http://tempuri.org/ISwsSettingsService/StopServiceResponse")]
        StopServiceResponse StopService(StopServiceRequest stopServiceRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsSettingsService/StopService", ReplyAction="http://tempuri.org/ISwsSettingsService/StopServiceResponse")]
        Task<StopServiceResponse> StopServiceAsync(StopServiceRequest stopServiceRequest);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsSettingsService/SetLicenseState", ReplyAction="http://tempuri.org/ISwsSettingsService/SetLicenseStateResponse")]
        SetLicenseStateResponse SetLicenseState(SetLicenseStateRequest setLicenseStateRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsSettingsService/SetLicenseState", ReplyAction="http://tempuri.org/ISwsSettingsService/SetLicenseStateResponse")]
        Task<SetLicenseStateResponse> SetLicenseStateAsync(SetLicenseStateRequest setLicenseStateRequest);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsSettingsService/GetLicenseState", ReplyAction="http://tempuri.org/ISwsSettingsService/GetLicenseStateResponse")]
        GetLicenseStateResponse GetLicenseState(GetLicenseStateRequest getLicenseStateRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsSettingsService/GetLicenseState", ReplyAction="http://tempuri.org/ISwsSettingsService/GetLicenseStateResponse")]
        Task<GetLicenseStateResponse> GetLicenseStateAsync(GetLicenseStateRequest getLicenseStateRequest);
    }
}

namespace SwsWcfClients.SwsSettingsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SwsSettingsServiceClient : System.ServiceModel.ClientBase<ISwsSettingsService>, ISwsSettingsService {
        
        public SwsSettingsServiceClient() {
        }

        public SwsSettingsServiceClient(string endpointConfigurationName) :
                base(endpointConfigurationName) {
        }

        public SwsSettingsServiceClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress) {
        }

        public SwsSettingsServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress) {
        }

        public SwsSettingsServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }

        public StartServiceResponse StartService(StartServiceRequest startServiceRequest) {
            return base.Channel.StartService(startServiceRequest);
        }

        public System.Threading.Tasks.Task<StartServiceResponse> StartServiceAsync(StartServiceRequest startServiceRequest) {
            return base.Channel.StartServiceAsync(startServiceRequest);
        }

        public StopServiceResponse StopService(StopServiceRequest stopServiceRequest) {
            return base.Channel.StopService(stopServiceRequest);
        }

        public System.Threading.Tasks.Task<StopServiceResponse> StopServiceAsync(StopServiceRequest stopServiceRequest) {
            return base.Channel.StopServiceAsync(stopServiceRequest);
        }

        public SetLicenseStateResponse SetLicenseState(SetLicenseStateRequest setLicenseStateRequest) {
            return base.Channel.SetLicenseState(setLicenseStateRequest);
        }

        public System.Threading.Tasks.Task<SetLicenseStateResponse> SetLicenseStateAsync(SetLicenseStateRequest setLicenseStateRequest) {
            return base.Channel.SetLicenseStateAsync(setLicenseStateRequest);
        }

        public GetLicenseStateResponse GetLicenseState(GetLicenseStateRequest getLicenseStateRequest) {
            return base.Channel.GetLicenseState(getLicenseStateRequest);
        }

        public System.Threading.Tasks.Task<GetLicenseStateResponse> GetLicenseStateAsync(GetLicenseStateRequest getLicenseStateRequest) {
            return base.Channel.GetLicenseStateAsync(getLicenseStateRequest);
        }
    }
}

namespace SwsWcfClients.SwsSettingsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StartServiceRequest", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class StartServiceRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ServiceNameField;
        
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
        public string ServiceName {
            get {
                return this.ServiceNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ServiceNameField, value) != true)) {
                    this.ServiceNameField = value;
                    this.RaisePropertyChanged("ServiceName");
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

namespace SwsWcfClients.SwsSettingsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StartServiceResponse", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class StartServiceResponse : WcfCommonResponse {
    }
}

namespace SwsWcfClients.SwsSettingsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StopServiceRequest", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class StopServiceRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ServiceNameField;
        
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
        public string ServiceName {
            get {
                return this.ServiceNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ServiceNameField, value) != true)) {
                    this.ServiceNameField = value;
                    this.RaisePropertyChanged("ServiceName");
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

namespace SwsWcfClients.SwsSettingsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="StopServiceResponse", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class StopServiceResponse : WcfCommonResponse {
    }
}

namespace SwsWcfClients.SwsSettingsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetLicenseStateRequest", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class SetLicenseStateRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LicenseState StateField;
        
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
        public LicenseState State {
            get {
                return this.StateField;
            }
            set {
                if ((this.StateField.Equals(value) != true)) {
                    this.StateField = value;
                    this.RaisePropertyChanged("State");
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

namespace SwsWcfClients.SwsSettingsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetLicenseStateResponse", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class SetLicenseStateResponse : WcfCommonResponse {
    }
}

namespace SwsWcfClients.SwsSettingsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetLicenseStateRequest", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class GetLicenseStateRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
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

namespace SwsWcfClients.SwsSettingsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetLicenseStateResponse", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class GetLicenseStateResponse : WcfCommonResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LicenseState StateField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LicenseState State {
            get {
                return this.StateField;
            }
            set {
                if ((this.StateField.Equals(value) != true)) {
                    this.StateField = value;
                    this.RaisePropertyChanged("State");
                }
            }
        }
    }
}

namespace SwsWcfClients.SwsSettingsServiceReference {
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

namespace SwsWcfClients.SwsSettingsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LicenseState", Namespace="http://schemas.datacontract.org/2004/07/SwsCommon.Interfaces")]
    public enum LicenseState : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Inactive = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Active = 1,
    }
}
