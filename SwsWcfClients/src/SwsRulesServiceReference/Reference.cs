namespace SwsWcfClients.SwsRulesServiceReference {
    using System.Threading.Tasks;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="SwsRulesServiceReference.ISwsRulesService")]
    public interface ISwsRulesService {

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsRulesService/UpdateRulesInDriver", ReplyAction="http://tempuri.org/ISwsRulesService/UpdateRulesInDriverResponse")]
        UpdateRulesInDriverResponse UpdateRulesInDriver(UpdateRulesInDriverRequest updateRulesInDriverRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsRulesService/UpdateRulesInDriver", ReplyAction="http://tempuri.org/ISwsRulesService/UpdateRulesInDriverResponse")]
        Task<UpdateRulesInDriverResponse> UpdateRulesInDriverAsync(UpdateRulesInDriverRequest updateRulesInDriverRequest);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsRulesService/RemoveRuleFromDataBase", ReplyAction="http://tempuri.org/ISwsRulesService/RemoveRuleFromDataBaseResponse")]
        RemoveRuleFromDataBaseResponse RemoveRuleFromDataBase(RemoveRuleFromDataBaseRequest removeRuleFromDataBaseRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsRulesService/RemoveRuleFromDataBase", ReplyAction="http://tempuri.org/ISwsRulesService/RemoveRuleFromDataBaseResponse")]
        Task<RemoveRuleFromDataBaseResponse> RemoveRuleFromDataBaseAsync(RemoveRuleFromDataBaseRequest removeRuleFromDataBaseRequest);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsRulesService/GetRulesByFilterFromDataBase", ReplyAction="http://tempuri.org/ISwsRulesService/GetRulesByFilterFromDataBaseResponse")]
        GetRulesByFilterFromDataBaseResponse GetRulesByFilterFromDataBase(GetRulesByFilterFromDataBaseRequest getRulesByFilterFromDataBaseRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsRulesService/GetRulesByFilterFromDataBase", ReplyAction="http://tempuri.org/ISwsRulesService/GetRulesByFilterFromDataBaseResponse")]
        Task<GetRulesByFilterFromDataBaseResponse> GetRulesByFilterFromDataBaseAsync(GetRulesByFilterFromDataBaseRequest getRulesByFilterFromDataBaseRequest);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsRulesService/AddRulesInGroupInDataBase", ReplyAction="http://tempuri.org/ISwsRulesService/AddRulesInGroupInDataBaseResponse")]
        AddRulesInGroupInDataBaseResponse AddRulesInGroupInDataBase(AddRulesInGroupInDataBaseRequest addRulesInGroupInDataBaseRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsRulesService/AddRulesInGroupInDataBase", ReplyAction="http://tempuri.org/ISwsRulesService/AddRulesInGroupInDataBaseResponse")]
        Task<AddRulesInGroupInDataBaseResponse> AddRulesInGroupInDataBaseAsync(AddRulesInGroupInDataBaseRequest addRulesInGroupInDataBaseRequest);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsRulesService/GetAllRuleGroups", ReplyAction="http://tempuri.org/ISwsRulesService/GetAllRuleGroupsResponse")]
        GetAllRuleGroupsResponse GetAllRuleGroups(GetAllRuleGroupsRequest getAllRuleGroupsRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsRulesService/GetAllRuleGroups", ReplyAction="http://tempuri.org/ISwsRulesService/GetAllRuleGroupsResponse")]
        Task<GetAllRuleGroupsResponse> GetAllRuleGroupsAsync(GetAllRuleGroupsRequest getAllRuleGroupsRequest);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsRulesService/AddRuleGroupInDataBase", ReplyAction="http://tempuri.org/ISwsRulesService/AddRuleGroupInDataBaseResponse")]
        AddRuleGroupInDataBaseResponse AddRuleGroupInDataBase(AddRuleGroupInDataBaseRequest addRuleGroupInDataBaseRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsRulesService/AddRuleGroupInDataBase", ReplyAction="http://tempuri.org/ISwsRulesService/AddRuleGroupInDataBaseResponse")]
        Task<AddRuleGroupInDataBaseResponse> AddRuleGroupInDataBaseAsync(AddRuleGroupInDataBaseRequest addRuleGroupInDataBaseRequest);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsRulesService/RemoveRuleGroupFromDataBase", ReplyAction="http://tempuri.org/ISwsRulesService/RemoveRuleGroupFromDataBaseResponse")]
        RemoveRuleGroupFromDataBaseResponse RemoveRuleGroupFromDataBase(RemoveRuleGroupFromDataBaseRequest removeRuleGroupFromDataBaseRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsRulesService/RemoveRuleGroupFromDataBase", ReplyAction="http://tempuri.org/ISwsRulesService/RemoveRuleGroupFromDataBaseResponse")]
        Task<RemoveRuleGroupFromDataBaseResponse> RemoveRuleGroupFromDataBaseAsync(RemoveRuleGroupFromDataBaseRequest removeRuleGroupFromDataBaseRequest);
    }
}

namespace SwsWcfClients.SwsRulesServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SwsRulesServiceClient : System.ServiceModel.ClientBase<ISwsRulesService>, ISwsRulesService {
        
        public SwsRulesServiceClient() {
        }

        public SwsRulesServiceClient(string endpointConfigurationName) :
                base(endpointConfigurationName) {
        }

        public SwsRulesServiceClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress) {
        }

        public SwsRulesServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress) {
        }

        public SwsRulesServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }

        public UpdateRulesInDriverResponse UpdateRulesInDriver(UpdateRulesInDriverRequest updateRulesInDriverRequest) {
            return base.Channel.UpdateRulesInDriver(updateRulesInDriverRequest);
        }

        public System.Threading.Tasks.Task<UpdateRulesInDriverResponse> UpdateRulesInDriverAsync(UpdateRulesInDriverRequest updateRulesInDriverRequest) {
            return base.Channel.UpdateRulesInDriverAsync(updateRulesInDriverRequest);
        }

        public RemoveRuleFromDataBaseResponse RemoveRuleFromDataBase(RemoveRuleFromDataBaseRequest removeRuleFromDataBaseRequest) {
            return base.Channel.RemoveRuleFromDataBase(removeRuleFromDataBaseRequest);
        }

        public System.Threading.Tasks.Task<RemoveRuleFromDataBaseResponse> RemoveRuleFromDataBaseAsync(RemoveRuleFromDataBaseRequest removeRuleFromDataBaseRequest) {
            return base.Channel.RemoveRuleFromDataBaseAsync(removeRuleFromDataBaseRequest);
        }

        public GetRulesByFilterFromDataBaseResponse GetRulesByFilterFromDataBase(GetRulesByFilterFromDataBaseRequest getRulesByFilterFromDataBaseRequest) {
            return base.Channel.GetRulesByFilterFromDataBase(getRulesByFilterFromDataBaseRequest);
        }

        public System.Threading.Tasks.Task<GetRulesByFilterFromDataBaseResponse> GetRulesByFilterFromDataBaseAsync(GetRulesByFilterFromDataBaseRequest getRulesByFilterFromDataBaseRequest) {
            return base.Channel.GetRulesByFilterFromDataBaseAsync(getRulesByFilterFromDataBaseRequest);
        }

        public AddRulesInGroupInDataBaseResponse AddRulesInGroupInDataBase(AddRulesInGroupInDataBaseRequest addRulesInGroupInDataBaseRequest) {
            return base.Channel.AddRulesInGroupInDataBase(addRulesInGroupInDataBaseRequest);
        }

        public System.Threading.Tasks.Task<AddRulesInGroupInDataBaseResponse> AddRulesInGroupInDataBaseAsync(AddRulesInGroupInDataBaseRequest addRulesInGroupInDataBaseRequest) {
            return base.Channel.AddRulesInGroupInDataBaseAsync(addRulesInGroupInDataBaseRequest);
        }

        public GetAllRuleGroupsResponse GetAllRuleGroups(GetAllRuleGroupsRequest getAllRuleGroupsRequest) {
            return base.Channel.GetAllRuleGroups(getAllRuleGroupsRequest);
        }

        public System.Threading.Tasks.Task<GetAllRuleGroupsResponse> GetAllRuleGroupsAsync(GetAllRuleGroupsRequest getAllRuleGroupsRequest) {
            return base.Channel.GetAllRuleGroupsAsync(getAllRuleGroupsRequest);
        }

        public AddRuleGroupInDataBaseResponse AddRuleGroupInDataBase(AddRuleGroupInDataBaseRequest addRuleGroupInDataBaseRequest) {
            return base.Channel.AddRuleGroupInDataBase(addRuleGroupInDataBaseRequest);
        }

        public System.Threading.Tasks.Task<AddRuleGroupInDataBaseResponse> AddRuleGroupInDataBaseAsync(AddRuleGroupInDataBaseRequest addRuleGroupInDataBaseRequest) {
            return base.Channel.AddRuleGroupInDataBaseAsync(addRuleGroupInDataBaseRequest);
        }

        public RemoveRuleGroupFromDataBaseResponse RemoveRuleGroupFromDataBase(RemoveRuleGroupFromDataBaseRequest removeRuleGroupFromDataBaseRequest) {
            return base.Channel.RemoveRuleGroupFromDataBase(removeRuleGroupFromDataBaseRequest);
        }

        public System.Threading.Tasks.Task<RemoveRuleGroupFromDataBaseResponse> RemoveRuleGroupFromDataBaseAsync(RemoveRuleGroupFromDataBaseRequest removeRuleGroupFromDataBaseRequest) {
            return base.Channel.RemoveRuleGroupFromDataBaseAsync(removeRuleGroupFromDataBaseRequest);
        }
    }
}

namespace SwsWcfClients.SwsRulesServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateRulesInDriverRequest", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class UpdateRulesInDriverRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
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

namespace SwsWcfClients.SwsRulesServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UpdateRulesInDriverResponse", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class UpdateRulesInDriverResponse : WcfCommonResponse {
    }
}

namespace SwsWcfClients.SwsRulesServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RemoveRuleFromDataBaseRequest", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class RemoveRuleFromDataBaseRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int RecordIdField;
        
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
        public int RecordId {
            get {
                return this.RecordIdField;
            }
            set {
                if ((this.RecordIdField.Equals(value) != true)) {
                    this.RecordIdField = value;
                    this.RaisePropertyChanged("RecordId");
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

namespace SwsWcfClients.SwsRulesServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RemoveRuleFromDataBaseResponse", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class RemoveRuleFromDataBaseResponse : WcfCommonResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DeletedRowsCountField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DeletedRowsCount {
            get {
                return this.DeletedRowsCountField;
            }
            set {
                if ((this.DeletedRowsCountField.Equals(value) != true)) {
                    this.DeletedRowsCountField = value;
                    this.RaisePropertyChanged("DeletedRowsCount");
                }
            }
        }
    }
}

namespace SwsWcfClients.SwsRulesServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetRulesByFilterFromDataBaseRequest", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class GetRulesByFilterFromDataBaseRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RuleDbFilter RuleFilterField;
        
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
        public RuleDbFilter RuleFilter {
            get {
                return this.RuleFilterField;
            }
            set {
                if ((object.ReferenceEquals(this.RuleFilterField, value) != true)) {
                    this.RuleFilterField = value;
                    this.RaisePropertyChanged("RuleFilter");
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

namespace SwsWcfClients.SwsRulesServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetRulesByFilterFromDataBaseResponse", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class GetRulesByFilterFromDataBaseResponse : WcfCommonResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SwsRule[] RulesField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SwsRule[] Rules {
            get {
                return this.RulesField;
            }
            set {
                if ((object.ReferenceEquals(this.RulesField, value) != true)) {
                    this.RulesField = value;
                    this.RaisePropertyChanged("Rules");
                }
            }
        }
    }
}

namespace SwsWcfClients.SwsRulesServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddRulesInGroupInDataBaseRequest", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class AddRulesInGroupInDataBaseRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ulong MaxWeightField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int RuleGroupIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SwsRule[] RulesField;
        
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
        public ulong MaxWeight {
            get {
                return this.MaxWeightField;
            }
            set {
                if ((this.MaxWeightField.Equals(value) != true)) {
                    this.MaxWeightField = value;
                    this.RaisePropertyChanged("MaxWeight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RuleGroupId {
            get {
                return this.RuleGroupIdField;
            }
            set {
                if ((this.RuleGroupIdField.Equals(value) != true)) {
                    this.RuleGroupIdField = value;
                    this.RaisePropertyChanged("RuleGroupId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SwsRule[] Rules {
            get {
                return this.RulesField;
            }
            set {
                if ((object.ReferenceEquals(this.RulesField, value) != true)) {
                    this.RulesField = value;
                    this.RaisePropertyChanged("Rules");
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

namespace SwsWcfClients.SwsRulesServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddRulesInGroupInDataBaseResponse", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class AddRulesInGroupInDataBaseResponse : WcfCommonResponse {
    }
}

namespace SwsWcfClients.SwsRulesServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetAllRuleGroupsRequest", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class GetAllRuleGroupsRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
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

namespace SwsWcfClients.SwsRulesServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetAllRuleGroupsResponse", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class GetAllRuleGroupsResponse : WcfCommonResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SwsRuleGroup[] GroupsListField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SwsRuleGroup[] GroupsList {
            get {
                return this.GroupsListField;
            }
            set {
                if ((object.ReferenceEquals(this.GroupsListField, value) != true)) {
                    this.GroupsListField = value;
                    this.RaisePropertyChanged("GroupsList");
                }
            }
        }
    }
}

namespace SwsWcfClients.SwsRulesServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddRuleGroupInDataBaseRequest", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class AddRuleGroupInDataBaseRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RuleGroupNameField;
        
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
        public string RuleGroupName {
            get {
                return this.RuleGroupNameField;
            }
            set {
                if ((object.ReferenceEquals(this.RuleGroupNameField, value) != true)) {
                    this.RuleGroupNameField = value;
                    this.RaisePropertyChanged("RuleGroupName");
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

namespace SwsWcfClients.SwsRulesServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddRuleGroupInDataBaseResponse", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class AddRuleGroupInDataBaseResponse : WcfCommonResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int RuleGroupIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RuleGroupNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RuleGroupId {
            get {
                return this.RuleGroupIdField;
            }
            set {
                if ((this.RuleGroupIdField.Equals(value) != true)) {
                    this.RuleGroupIdField = value;
                    this.RaisePropertyChanged("RuleGroupId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RuleGroupName {
            get {
                return this.RuleGroupNameField;
            }
            set {
                if ((object.ReferenceEquals(this.RuleGroupNameField, value) != true)) {
                    this.RuleGroupNameField = value;
                    this.RaisePropertyChanged("RuleGroupName");
                }
            }
        }
    }
}

namespace SwsWcfClients.SwsRulesServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RemoveRuleGroupFromDataBaseRequest", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class RemoveRuleGroupFromDataBaseRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int RuleGroupIdField;
        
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
        public int RuleGroupId {
            get {
                return this.RuleGroupIdField;
            }
            set {
                if ((this.RuleGroupIdField.Equals(value) != true)) {
                    this.RuleGroupIdField = value;
                    this.RaisePropertyChanged("RuleGroupId");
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

namespace SwsWcfClients.SwsRulesServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RemoveRuleGroupFromDataBaseResponse", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class RemoveRuleGroupFromDataBaseResponse : WcfCommonResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DeletedRowsCountField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DeletedRowsCount {
            get {
                return this.DeletedRowsCountField;
            }
            set {
                if ((this.DeletedRowsCountField.Equals(value) != true)) {
                    this.DeletedRowsCountField = value;
                    this.RaisePropertyChanged("DeletedRowsCount");
                }
            }
        }
    }
}

namespace SwsWcfClients.SwsRulesServiceReference {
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

namespace SwsWcfClients.SwsRulesServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RuleDbFilter", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DBModels")]
    [System.SerializableAttribute()]
    public partial class RuleDbFilter : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int? DbRuleGroupIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DbRuleGroupNameField;
        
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
        public int? DbRuleGroupId {
            get {
                return this.DbRuleGroupIdField;
            }
            set {
                if ((this.DbRuleGroupIdField.Equals(value) != true)) {
                    this.DbRuleGroupIdField = value;
                    this.RaisePropertyChanged("DbRuleGroupId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DbRuleGroupName {
            get {
                return this.DbRuleGroupNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DbRuleGroupNameField, value) != true)) {
                    this.DbRuleGroupNameField = value;
                    this.RaisePropertyChanged("DbRuleGroupName");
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

namespace SwsWcfClients.SwsRulesServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SwsRule", Namespace="http://schemas.datacontract.org/2004/07/SwsCommon.DataContracts")]
    [System.SerializableAttribute()]
    public partial class SwsRule : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int RecordIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int RuleGroupIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ushort[] WeightsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte[] abActionsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint dwRuleTypeIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint dwSessionIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string wszObjectNameField;
        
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
        public int RecordId {
            get {
                return this.RecordIdField;
            }
            set {
                if ((this.RecordIdField.Equals(value) != true)) {
                    this.RecordIdField = value;
                    this.RaisePropertyChanged("RecordId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RuleGroupId {
            get {
                return this.RuleGroupIdField;
            }
            set {
                if ((this.RuleGroupIdField.Equals(value) != true)) {
                    this.RuleGroupIdField = value;
                    this.RaisePropertyChanged("RuleGroupId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ushort[] Weights {
            get {
                return this.WeightsField;
            }
            set {
                if ((object.ReferenceEquals(this.WeightsField, value) != true)) {
                    this.WeightsField = value;
                    this.RaisePropertyChanged("Weights");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] abActions {
            get {
                return this.abActionsField;
            }
            set {
                if ((object.ReferenceEquals(this.abActionsField, value) != true)) {
                    this.abActionsField = value;
                    this.RaisePropertyChanged("abActions");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint dwRuleTypeId {
            get {
                return this.dwRuleTypeIdField;
            }
            set {
                if ((this.dwRuleTypeIdField.Equals(value) != true)) {
                    this.dwRuleTypeIdField = value;
                    this.RaisePropertyChanged("dwRuleTypeId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint dwSessionId {
            get {
                return this.dwSessionIdField;
            }
            set {
                if ((this.dwSessionIdField.Equals(value) != true)) {
                    this.dwSessionIdField = value;
                    this.RaisePropertyChanged("dwSessionId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string wszObjectName {
            get {
                return this.wszObjectNameField;
            }
            set {
                if ((object.ReferenceEquals(this.wszObjectNameField, value) != true)) {
                    this.wszObjectNameField = value;
                    this.RaisePropertyChanged("wszObjectName");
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

namespace SwsWcfClients.SwsRulesServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SwsRuleGroup", Namespace="http://schemas.datacontract.org/2004/07/SwsCommon.DataContracts")]
    [System.SerializableAttribute()]
    public partial class SwsRuleGroup : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GroupNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ulong MaxWeightField;
        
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
        public string GroupName {
            get {
                return this.GroupNameField;
            }
            set {
                if ((object.ReferenceEquals(this.GroupNameField, value) != true)) {
                    this.GroupNameField = value;
                    this.RaisePropertyChanged("GroupName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ulong MaxWeight {
            get {
                return this.MaxWeightField;
            }
            set {
                if ((this.MaxWeightField.Equals(value) != true)) {
                    this.MaxWeightField = value;
                    this.RaisePropertyChanged("MaxWeight");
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
