namespace SwsWcfClients.SwsAccessListsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetWhiteListRecordsRangeRequest", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    public class GetWhiteListRecordsRangeRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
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

namespace SwsWcfClients.SwsAccessListsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SwsAccessListsServiceClient : System.ServiceModel.ClientBase<ISwsAccessListsService>, ISwsAccessListsService {
        
        public SwsAccessListsServiceClient() {
        }

        public SwsAccessListsServiceClient(string endpointConfigurationName) :
                base(endpointConfigurationName) {
        }

        public SwsAccessListsServiceClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress) {
        }

        public SwsAccessListsServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress) {
        }

        public SwsAccessListsServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }

        public AddProgramInWhiteListResponse AddProgramInWhiteList(AddProgramInWhiteListRequest addProgramInWhiteListRequest) {
            return base.Channel.AddProgramInWhiteList(addProgramInWhiteListRequest);
        }

        public System.Threading.Tasks.Task<AddProgramInWhiteListResponse> AddProgramInWhiteListAsync(AddProgramInWhiteListRequest addProgramInWhiteListRequest) {
            return base.Channel.AddProgramInWhiteListAsync(addProgramInWhiteListRequest);
        }

        public AddProgramInBlackListResponse AddProgramInBlackList(AddProgramInBlackListRequest addProgramInBlackListRequest) {
            return base.Channel.AddProgramInBlackList(addProgramInBlackListRequest);
        }

        public System.Threading.Tasks.Task<AddProgramInBlackListResponse> AddProgramInBlackListAsync(AddProgramInBlackListRequest addProgramInBlackListRequest) {
            return base.Channel.AddProgramInBlackListAsync(addProgramInBlackListRequest);
        }

        public AddProgramInGrayListResponse AddProgramInGrayList(AddProgramInGrayListRequest addProgramInGrayListRequest) {
            return base.Channel.AddProgramInGrayList(addProgramInGrayListRequest);
        }

        public System.Threading.Tasks.Task<AddProgramInGrayListResponse> AddProgramInGrayListAsync(AddProgramInGrayListRequest addProgramInGrayListRequest) {
            return base.Channel.AddProgramInGrayListAsync(addProgramInGrayListRequest);
        }

        public CheckExistenceOfProgramInListResponse CheckExistenceOfProgramInList(CheckExistenceOfProgramInListRequest checkExistenceOfProgramInListRequest) {
            return base.Channel.CheckExistenceOfProgramInList(checkExistenceOfProgramInListRequest);
        }

        public System.Threading.Tasks.Task<CheckExistenceOfProgramInListResponse> CheckExistenceOfProgramInListAsync(CheckExistenceOfProgramInListRequest checkExistenceOfProgramInListRequest) {
            return base.Channel.CheckExistenceOfProgramInListAsync(checkExistenceOfProgramInListRequest);
        }

        public DeleteProgramFromListResponse DeleteProgramFromList(DeleteProgramFromListRequest deleteProgramFromListRequest) {
            return base.Channel.DeleteProgramFromList(deleteProgramFromListRequest);
        }

        public System.Threading.Tasks.Task<DeleteProgramFromListResponse> DeleteProgramFromListAsync(DeleteProgramFromListRequest deleteProgramFromListRequest) {
            return base.Channel.DeleteProgramFromListAsync(deleteProgramFromListRequest);
        }

        public GetBlackListRecordsRangeResponse GetBlackListRecordsRange(GetBlackListRecordsRangeRequest getBlackListRecordsRangeRequest) {
            return base.Channel.GetBlackListRecordsRange(getBlackListRecordsRangeRequest);
        }

        public System.Threading.Tasks.Task<GetBlackListRecordsRangeResponse> GetBlackListRecordsRangeAsync(GetBlackListRecordsRangeRequest getBlackListRecordsRangeRequest) {
            return base.Channel.GetBlackListRecordsRangeAsync(getBlackListRecordsRangeRequest);
        }

        public GetWhiteListRecordsRangeResponse GetWhiteListRecordsRange(GetWhiteListRecordsRangeRequest getWhiteListRecordsRangeRequest) {
            return base.Channel.GetWhiteListRecordsRange(getWhiteListRecordsRangeRequest);
        }

        public System.Threading.Tasks.Task<GetWhiteListRecordsRangeResponse> GetWhiteListRecordsRangeAsync(GetWhiteListRecordsRangeRequest getWhiteListRecordsRangeRequest) {
            return base.Channel.GetWhiteListRecordsRangeAsync(getWhiteListRecordsRangeRequest);
        }
    }
}

namespace SwsWcfClients.SwsAccessListsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddProgramInWhiteListRequest", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class AddProgramInWhiteListRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SwsHash ExecutableHashField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExecutablePathField;
        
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
        public SwsHash ExecutableHash {
            get {
                return this.ExecutableHashField;
            }
            set {
                if ((object.ReferenceEquals(this.ExecutableHashField, value) != true)) {
                    this.ExecutableHashField = value;
                    this.RaisePropertyChanged("ExecutableHash");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExecutablePath {
            get {
                return this.ExecutablePathField;
            }
            set {
                if ((object.ReferenceEquals(this.ExecutablePathField, value) != true)) {
                    this.ExecutablePathField = value;
                    this.RaisePropertyChanged("ExecutablePath");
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

namespace SwsWcfClients.SwsAccessListsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddProgramInWhiteListResponse", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class AddProgramInWhiteListResponse : WcfCommonResponse {
    }
}

namespace SwsWcfClients.SwsAccessListsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddProgramInBlackListRequest", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class AddProgramInBlackListRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SwsHash ExecutableHashField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExecutablePathField;
        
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
        public SwsHash ExecutableHash {
            get {
                return this.ExecutableHashField;
            }
            set {
                if ((object.ReferenceEquals(this.ExecutableHashField, value) != true)) {
                    this.ExecutableHashField = value;
                    this.RaisePropertyChanged("ExecutableHash");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExecutablePath {
            get {
                return this.ExecutablePathField;
            }
            set {
                if ((object.ReferenceEquals(this.ExecutablePathField, value) != true)) {
                    this.ExecutablePathField = value;
                    this.RaisePropertyChanged("ExecutablePath");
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

namespace SwsWcfClients.SwsAccessListsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddProgramInBlackListResponse", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class AddProgramInBlackListResponse : WcfCommonResponse {
    }
}

namespace SwsWcfClients.SwsAccessListsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddProgramInGrayListRequest", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class AddProgramInGrayListRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint ContainerIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SwsHash ExecutableHashField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExecutablePathField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SwsHash ExecutableHash {
            get {
                return this.ExecutableHashField;
            }
            set {
                if ((object.ReferenceEquals(this.ExecutableHashField, value) != true)) {
                    this.ExecutableHashField = value;
                    this.RaisePropertyChanged("ExecutableHash");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExecutablePath {
            get {
                return this.ExecutablePathField;
            }
            set {
                if ((object.ReferenceEquals(this.ExecutablePathField, value) != true)) {
                    this.ExecutablePathField = value;
                    this.RaisePropertyChanged("ExecutablePath");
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

namespace SwsWcfClients.SwsAccessListsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddProgramInGrayListResponse", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class AddProgramInGrayListResponse : WcfCommonResponse {
    }
}

namespace SwsWcfClients.SwsAccessListsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CheckExistenceOfProgramInListRequest", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class CheckExistenceOfProgramInListRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SwsHash ExecutableHashField;
        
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
        public SwsHash ExecutableHash {
            get {
                return this.ExecutableHashField;
            }
            set {
                if ((object.ReferenceEquals(this.ExecutableHashField, value) != true)) {
                    this.ExecutableHashField = value;
                    this.RaisePropertyChanged("ExecutableHash");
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

namespace SwsWcfClients.SwsAccessListsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CheckExistenceOfProgramInListResponse", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class CheckExistenceOfProgramInListResponse : WcfCommonResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SwsAccessListTypes? SwsAccessListTypeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SwsAccessListTypes? SwsAccessListType {
            get {
                return this.SwsAccessListTypeField;
            }
            set {
                if ((this.SwsAccessListTypeField.Equals(value) != true)) {
                    this.SwsAccessListTypeField = value;
                    this.RaisePropertyChanged("SwsAccessListType");
                }
            }
        }
    }
}

namespace SwsWcfClients.SwsAccessListsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeleteProgramFromListRequest", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class DeleteProgramFromListRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SwsHash ExecutableHashField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SwsAccessListTypes SwsAccessListTypeField;
        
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
        public SwsHash ExecutableHash {
            get {
                return this.ExecutableHashField;
            }
            set {
                if ((object.ReferenceEquals(this.ExecutableHashField, value) != true)) {
                    this.ExecutableHashField = value;
                    this.RaisePropertyChanged("ExecutableHash");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SwsAccessListTypes SwsAccessListType {
            get {
                return this.SwsAccessListTypeField;
            }
            set {
                if ((this.SwsAccessListTypeField.Equals(value) != true)) {
                    this.SwsAccessListTypeField = value;
                    this.RaisePropertyChanged("SwsAccessListType");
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

namespace SwsWcfClients.SwsAccessListsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeleteProgramFromListResponse", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class DeleteProgramFromListResponse : WcfCommonResponse {
    }
}

namespace SwsWcfClients.SwsAccessListsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetBlackListRecordsRangeRequest", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class GetBlackListRecordsRangeRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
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

namespace SwsWcfClients.SwsAccessListsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetBlackListRecordsRangeResponse", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class GetBlackListRecordsRangeResponse : WcfCommonResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SwsBlackListRecord[] BlackListRecordsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SwsBlackListRecord[] BlackListRecords {
            get {
                return this.BlackListRecordsField;
            }
            set {
                if ((object.ReferenceEquals(this.BlackListRecordsField, value) != true)) {
                    this.BlackListRecordsField = value;
                    this.RaisePropertyChanged("BlackListRecords");
                }
            }
        }
    }
}

namespace SwsWcfClients.SwsAccessListsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetWhiteListRecordsRangeResponse", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class GetWhiteListRecordsRangeResponse : WcfCommonResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SwsWhiteListRecord[] WhiteListRecordsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SwsWhiteListRecord[] WhiteListRecords {
            get {
                return this.WhiteListRecordsField;
            }
            set {
                if ((object.ReferenceEquals(this.WhiteListRecordsField, value) != true)) {
                    this.WhiteListRecordsField = value;
                    this.RaisePropertyChanged("WhiteListRecords");
                }
            }
        }
    }
}

namespace SwsWcfClients.SwsAccessListsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SwsHash", Namespace="http://schemas.datacontract.org/2004/07/SwsCommon.DataContracts")]
    [System.SerializableAttribute()]
    public partial class SwsHash : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte[] HashValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SwsSupportedHashTypes TypeField;
        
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
        public byte[] HashValue {
            get {
                return this.HashValueField;
            }
            set {
                if ((object.ReferenceEquals(this.HashValueField, value) != true)) {
                    this.HashValueField = value;
                    this.RaisePropertyChanged("HashValue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SwsSupportedHashTypes Type {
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

namespace SwsWcfClients.SwsAccessListsServiceReference {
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

namespace SwsWcfClients.SwsAccessListsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SwsBlackListRecord", Namespace="http://schemas.datacontract.org/2004/07/SwsCommon.DataContracts")]
    [System.SerializableAttribute()]
    public partial class SwsBlackListRecord : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SwsSupportedHashTypes ExecutableHashTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte[] ExecutableHashValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExecutablePathField;
        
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
        public SwsSupportedHashTypes ExecutableHashType {
            get {
                return this.ExecutableHashTypeField;
            }
            set {
                if ((this.ExecutableHashTypeField.Equals(value) != true)) {
                    this.ExecutableHashTypeField = value;
                    this.RaisePropertyChanged("ExecutableHashType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] ExecutableHashValue {
            get {
                return this.ExecutableHashValueField;
            }
            set {
                if ((object.ReferenceEquals(this.ExecutableHashValueField, value) != true)) {
                    this.ExecutableHashValueField = value;
                    this.RaisePropertyChanged("ExecutableHashValue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExecutablePath {
            get {
                return this.ExecutablePathField;
            }
            set {
                if ((object.ReferenceEquals(this.ExecutablePathField, value) != true)) {
                    this.ExecutablePathField = value;
                    this.RaisePropertyChanged("ExecutablePath");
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

namespace SwsWcfClients.SwsAccessListsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SwsWhiteListRecord", Namespace="http://schemas.datacontract.org/2004/07/SwsCommon.DataContracts")]
    [System.SerializableAttribute()]
    public partial class SwsWhiteListRecord : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SwsSupportedHashTypes ExecutableHashTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte[] ExecutableHashValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExecutablePathField;
        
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
        public SwsSupportedHashTypes ExecutableHashType {
            get {
                return this.ExecutableHashTypeField;
            }
            set {
                if ((this.ExecutableHashTypeField.Equals(value) != true)) {
                    this.ExecutableHashTypeField = value;
                    this.RaisePropertyChanged("ExecutableHashType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] ExecutableHashValue {
            get {
                return this.ExecutableHashValueField;
            }
            set {
                if ((object.ReferenceEquals(this.ExecutableHashValueField, value) != true)) {
                    this.ExecutableHashValueField = value;
                    this.RaisePropertyChanged("ExecutableHashValue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExecutablePath {
            get {
                return this.ExecutablePathField;
            }
            set {
                if ((object.ReferenceEquals(this.ExecutablePathField, value) != true)) {
                    this.ExecutablePathField = value;
                    this.RaisePropertyChanged("ExecutablePath");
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
