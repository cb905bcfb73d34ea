namespace SwsWcfClients.SwsContainerManagementServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SwsContainerManagementServiceClient : System.ServiceModel.ClientBase<ISwsContainerManagementService>, ISwsContainerManagementService {
        
        public SwsContainerManagementServiceClient() {
        }

        public SwsContainerManagementServiceClient(string endpointConfigurationName) :
                base(endpointConfigurationName) {
        }

        public SwsContainerManagementServiceClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress) {
        }

        public SwsContainerManagementServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress) {
        }

        public SwsContainerManagementServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }

        public GetAllContainersResponse GetAllContainers(GetAllContainersRequest getAllContainersRequest) {
            return base.Channel.GetAllContainers(getAllContainersRequest);
        }

        public System.Threading.Tasks.Task<GetAllContainersResponse> GetAllContainersAsync(GetAllContainersRequest getAllContainersRequest) {
            return base.Channel.GetAllContainersAsync(getAllContainersRequest);
        }

        public DeleteContainerResponse DeleteContainer(DeleteContainerRequest deleteContainerRequest) {
            return base.Channel.DeleteContainer(deleteContainerRequest);
        }

        public System.Threading.Tasks.Task<DeleteContainerResponse> DeleteContainerAsync(DeleteContainerRequest deleteContainerRequest) {
            return base.Channel.DeleteContainerAsync(deleteContainerRequest);
        }

        public DeleteAllContainersResponse DeleteAllContainers(DeleteAllContainersRequest deleteAllContainersRequest) {
            return base.Channel.DeleteAllContainers(deleteAllContainersRequest);
        }

        public System.Threading.Tasks.Task<DeleteAllContainersResponse> DeleteAllContainersAsync(DeleteAllContainersRequest deleteAllContainersRequest) {
            return base.Channel.DeleteAllContainersAsync(deleteAllContainersRequest);
        }
    }
}

namespace SwsWcfClients.SwsContainerManagementServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetAllContainersRequest", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class GetAllContainersRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint LogonIdField;
        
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
        public uint LogonId {
            get {
                return this.LogonIdField;
            }
            set {
                if ((this.LogonIdField.Equals(value) != true)) {
                    this.LogonIdField = value;
                    this.RaisePropertyChanged("LogonId");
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

namespace SwsWcfClients.SwsContainerManagementServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetAllContainersResponse", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class GetAllContainersResponse : WcfCommonResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint[] ContainerIdsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint[] ContainerIds {
            get {
                return this.ContainerIdsField;
            }
            set {
                if ((object.ReferenceEquals(this.ContainerIdsField, value) != true)) {
                    this.ContainerIdsField = value;
                    this.RaisePropertyChanged("ContainerIds");
                }
            }
        }
    }
}

namespace SwsWcfClients.SwsContainerManagementServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeleteContainerRequest", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class DeleteContainerRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint ContainerIdField;
        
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
        public uint ContainerId {
            get {
                return this.ContainerIdField;
            }
            set {
                if ((this.ContainerIdField.Equals(value) != true)) {
                    this.ContainerIdField = value;
                    this.RaisePropertyChanged("ContainerId");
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

namespace SwsWcfClients.SwsContainerManagementServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeleteContainerResponse", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class DeleteContainerResponse : WcfCommonResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsBusyAndNotDeletedField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsBusyAndNotDeleted {
            get {
                return this.IsBusyAndNotDeletedField;
            }
            set {
                if ((this.IsBusyAndNotDeletedField.Equals(value) != true)) {
                    this.IsBusyAndNotDeletedField = value;
                    this.RaisePropertyChanged("IsBusyAndNotDeleted");
                }
            }
        }
    }
}

namespace SwsWcfClients.SwsContainerManagementServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeleteAllContainersRequest", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class DeleteAllContainersRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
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

namespace SwsWcfClients.SwsContainerManagementServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeleteAllContainersResponse", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class DeleteAllContainersResponse : WcfCommonResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint[] BusyAndNotDeletedContainerIdsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint[] BusyAndNotDeletedContainerIds {
            get {
                return this.BusyAndNotDeletedContainerIdsField;
            }
            set {
                if ((object.ReferenceEquals(this.BusyAndNotDeletedContainerIdsField, value) != true)) {
                    this.BusyAndNotDeletedContainerIdsField = value;
                    this.RaisePropertyChanged("BusyAndNotDeletedContainerIds");
                }
            }
        }
    }
}

namespace SwsWcfClients.SwsContainerManagementServiceReference {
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
