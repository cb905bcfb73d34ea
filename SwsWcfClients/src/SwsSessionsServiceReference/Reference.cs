namespace SwsWcfClients.SwsSessionsServiceReference {
    using System.Threading.Tasks;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="SwsSessionsServiceReference.ISwsSessionsService")]
    public interface ISwsSessionsService {

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsSessionsService/RunExecutableInNewSession", ReplyAction="http://tempuri.org/ISwsSessionsService/RunExecutableInNewSessionResponse")]
        RunExecutableInNewSessionResponse RunExecutableInNewSession(RunExecutableInNewSessionRequest runExecutableInNewSessionRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsSessionsService/RunExecutableInNewSession", ReplyAction="http://tempuri.org/ISwsSessionsService/RunExecutableInNewSessionResponse")]
        Task<RunExecutableInNewSessionResponse> RunExecutableInNewSessionAsync(RunExecutableInNewSessionRequest runExecutableInNewSessionRequest);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsSessionsService/RunExecutableInExistingSession", ReplyAction="http://tempuri.org/ISwsSessionsService/RunExecutableInExistingSessionResponse")]
        RunExecutableInExistingSessionResponse RunExecutableInExistingSession(RunExecutableInExistingSessionRequest runExecutableInExistingSessionRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsSessionsService/RunExecutableInExistingSession", ReplyAction="http://tempuri.org/ISwsSessionsService/RunExecutableInExistingSessionResponse")]
        Task<RunExecutableInExistingSessionResponse> RunExecutableInExistingSessionAsync(RunExecutableInExistingSessionRequest runExecutableInExistingSessionRequest);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsSessionsService/CheckSessionsExistence", ReplyAction="http://tempuri.org/ISwsSessionsService/CheckSessionsExistenceResponse")]
        CheckSessionsExistenceResponse CheckSessionsExistence(CheckSessionsExistenceRequest checkSessionsExistenceRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsSessionsService/CheckSessionsExistence", ReplyAction="http://tempuri.org/ISwsSessionsService/CheckSessionsExistenceResponse")]
        Task<CheckSessionsExistenceResponse> CheckSessionsExistenceAsync(CheckSessionsExistenceRequest checkSessionsExistenceRequest);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsSessionsService/TerminateSession", ReplyAction="http://tempuri.org/ISwsSessionsService/TerminateSessionResponse")]
        TerminateSessionResponse TerminateSession(TerminateSessionRequest terminateSessionRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsSessionsService/TerminateSession", ReplyAction="http://tempuri.org/ISwsSessionsService/TerminateSessionResponse")]
        Task<TerminateSessionResponse> TerminateSessionAsync(TerminateSessionRequest terminateSessionRequest);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsSessionsService/GetActiveSessionsList", ReplyAction="http://tempuri.org/ISwsSessionsService/GetActiveSessionsListResponse")]
        GetActiveSessionsListResponse GetActiveSessionsList(GetActiveSessionsListRequest getActiveSessionsListRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsSessionsService/GetActiveSessionsList", ReplyAction="http://tempuri.org/ISwsSessionsService/GetActiveSessionsListResponse")]
        Task<GetActiveSessionsListResponse> GetActiveSessionsListAsync(GetActiveSessionsListRequest getActiveSessionsListRequest);
    }
}

namespace SwsWcfClients.SwsSessionsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SwsSessionsServiceClient : System.ServiceModel.ClientBase<ISwsSessionsService>, ISwsSessionsService {
        
        public SwsSessionsServiceClient() {
        }

        public SwsSessionsServiceClient(string endpointConfigurationName) :
                base(endpointConfigurationName) {
        }

        public SwsSessionsServiceClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress) {
        }

        public SwsSessionsServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress) {
        }

        public SwsSessionsServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }

        public RunExecutableInNewSessionResponse RunExecutableInNewSession(RunExecutableInNewSessionRequest runExecutableInNewSessionRequest) {
            return base.Channel.RunExecutableInNewSession(runExecutableInNewSessionRequest);
        }

        public System.Threading.Tasks.Task<RunExecutableInNewSessionResponse> RunExecutableInNewSessionAsync(RunExecutableInNewSessionRequest runExecutableInNewSessionRequest) {
            return base.Channel.RunExecutableInNewSessionAsync(runExecutableInNewSessionRequest);
        }

        public RunExecutableInExistingSessionResponse RunExecutableInExistingSession(RunExecutableInExistingSessionRequest runExecutableInExistingSessionRequest) {
            return base.Channel.RunExecutableInExistingSession(runExecutableInExistingSessionRequest);
        }

        public System.Threading.Tasks.Task<RunExecutableInExistingSessionResponse> RunExecutableInExistingSessionAsync(RunExecutableInExistingSessionRequest runExecutableInExistingSessionRequest) {
            return base.Channel.RunExecutableInExistingSessionAsync(runExecutableInExistingSessionRequest);
        }

        public CheckSessionsExistenceResponse CheckSessionsExistence(CheckSessionsExistenceRequest checkSessionsExistenceRequest) {
            return base.Channel.CheckSessionsExistence(checkSessionsExistenceRequest);
        }

        public System.Threading.Tasks.Task<CheckSessionsExistenceResponse> CheckSessionsExistenceAsync(CheckSessionsExistenceRequest checkSessionsExistenceRequest) {
            return base.Channel.CheckSessionsExistenceAsync(checkSessionsExistenceRequest);
        }

        public TerminateSessionResponse TerminateSession(TerminateSessionRequest terminateSessionRequest) {
            return base.Channel.TerminateSession(terminateSessionRequest);
        }

        public System.Threading.Tasks.Task<TerminateSessionResponse> TerminateSessionAsync(TerminateSessionRequest terminateSessionRequest) {
            return base.Channel.TerminateSessionAsync(terminateSessionRequest);
        }

        public GetActiveSessionsListResponse GetActiveSessionsList(GetActiveSessionsListRequest getActiveSessionsListRequest) {
            return base.Channel.GetActiveSessionsList(getActiveSessionsListRequest);
        }

        public System.Threading.Tasks.Task<GetActiveSessionsListResponse> GetActiveSessionsListAsync(GetActiveSessionsListRequest getActiveSessionsListRequest) {
            return base.Channel.GetActiveSessionsListAsync(getActiveSessionsListRequest);
        }
    }
}

namespace SwsWcfClients.SwsSessionsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RunExecutableInNewSessionRequest", Namespace="http://schemas.datacontract.org/2004/07/SwsCommon.DataContracts")]
    [System.SerializableAttribute()]
    public partial class RunExecutableInNewSessionRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CmdParametersField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint? ContainerIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SwsRule[] CustomRulesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ElevatedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExecutablePathField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint LogonSessionIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ulong MaxWeightField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long? TrackIdField;
        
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
        public string CmdParameters {
            get {
                return this.CmdParametersField;
            }
            set {
                if ((object.ReferenceEquals(this.CmdParametersField, value) != true)) {
                    this.CmdParametersField = value;
                    this.RaisePropertyChanged("CmdParameters");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint? ContainerId {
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
        public SwsRule[] CustomRules {
            get {
                return this.CustomRulesField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomRulesField, value) != true)) {
                    this.CustomRulesField = value;
                    this.RaisePropertyChanged("CustomRules");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Elevated {
            get {
                return this.ElevatedField;
            }
            set {
                if ((this.ElevatedField.Equals(value) != true)) {
                    this.ElevatedField = value;
                    this.RaisePropertyChanged("Elevated");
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
        public long? TrackId {
            get {
                return this.TrackIdField;
            }
            set {
                if ((this.TrackIdField.Equals(value) != true)) {
                    this.TrackIdField = value;
                    this.RaisePropertyChanged("TrackId");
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

namespace SwsWcfClients.SwsSessionsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RunExecutableInNewSessionResponse", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class RunExecutableInNewSessionResponse : WcfCommonResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExecutablePathField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint SessionIdField;
        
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
    }
}

namespace SwsWcfClients.SwsSessionsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RunExecutableInExistingSessionRequest", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class RunExecutableInExistingSessionRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CmdParametersField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExecutablePathField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int LogonSessionIdField;
        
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
        public string CmdParameters {
            get {
                return this.CmdParametersField;
            }
            set {
                if ((object.ReferenceEquals(this.CmdParametersField, value) != true)) {
                    this.CmdParametersField = value;
                    this.RaisePropertyChanged("CmdParameters");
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LogonSessionId {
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

namespace SwsWcfClients.SwsSessionsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RunExecutableInExistingSessionResponse", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class RunExecutableInExistingSessionResponse : WcfCommonResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExecutablePathField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint SessionIdField;
        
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
    }
}

namespace SwsWcfClients.SwsSessionsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CheckSessionsExistenceRequest", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class CheckSessionsExistenceRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint LogonIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint[] SessionIdsField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint[] SessionIds {
            get {
                return this.SessionIdsField;
            }
            set {
                if ((object.ReferenceEquals(this.SessionIdsField, value) != true)) {
                    this.SessionIdsField = value;
                    this.RaisePropertyChanged("SessionIds");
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

namespace SwsWcfClients.SwsSessionsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CheckSessionsExistenceResponse", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class CheckSessionsExistenceResponse : WcfCommonResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool[] IsExistField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint[] SessionIdsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool[] IsExist {
            get {
                return this.IsExistField;
            }
            set {
                if ((object.ReferenceEquals(this.IsExistField, value) != true)) {
                    this.IsExistField = value;
                    this.RaisePropertyChanged("IsExist");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint[] SessionIds {
            get {
                return this.SessionIdsField;
            }
            set {
                if ((object.ReferenceEquals(this.SessionIdsField, value) != true)) {
                    this.SessionIdsField = value;
                    this.RaisePropertyChanged("SessionIds");
                }
            }
        }
    }
}

namespace SwsWcfClients.SwsSessionsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TerminateSessionRequest", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class TerminateSessionRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint LogonIdField;
        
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

namespace SwsWcfClients.SwsSessionsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TerminateSessionResponse", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class TerminateSessionResponse : WcfCommonResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint SessionIdField;
        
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
    }
}

namespace SwsWcfClients.SwsSessionsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetActiveSessionsListRequest", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class GetActiveSessionsListRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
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

namespace SwsWcfClients.SwsSessionsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetActiveSessionsListResponse", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class GetActiveSessionsListResponse : WcfCommonResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SwsSession[] SessionsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SwsSession[] Sessions {
            get {
                return this.SessionsField;
            }
            set {
                if ((object.ReferenceEquals(this.SessionsField, value) != true)) {
                    this.SessionsField = value;
                    this.RaisePropertyChanged("Sessions");
                }
            }
        }
    }
}

namespace SwsWcfClients.SwsSessionsServiceReference {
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

namespace SwsWcfClients.SwsSessionsServiceReference {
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

namespace SwsWcfClients.SwsSessionsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SwsSession", Namespace="http://schemas.datacontract.org/2004/07/SwsCommon.DataContracts")]
    [System.SerializableAttribute()]
    public partial class SwsSession : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private BehaviourStateBase BehaviourStateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CmdParametersField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint? ContainerIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CreationReasonField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTimeOffset DateTimeBeginUTCField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTimeOffset? DateTimeEndUTCField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTimeOffset? DateTimeStartUTCField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SwsHash ExecutableHashField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExecutablePathField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SwsSessionExtendedProperties ExtendedPropertiesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint LogonIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SwsSessionsStates StateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long TrackIdField;
        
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
        public BehaviourStateBase BehaviourState {
            get {
                return this.BehaviourStateField;
            }
            set {
                if ((object.ReferenceEquals(this.BehaviourStateField, value) != true)) {
                    this.BehaviourStateField = value;
                    this.RaisePropertyChanged("BehaviourState");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CmdParameters {
            get {
                return this.CmdParametersField;
            }
            set {
                if ((object.ReferenceEquals(this.CmdParametersField, value) != true)) {
                    this.CmdParametersField = value;
                    this.RaisePropertyChanged("CmdParameters");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint? ContainerID {
            get {
                return this.ContainerIDField;
            }
            set {
                if ((this.ContainerIDField.Equals(value) != true)) {
                    this.ContainerIDField = value;
                    this.RaisePropertyChanged("ContainerID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CreationReason {
            get {
                return this.CreationReasonField;
            }
            set {
                if ((this.CreationReasonField.Equals(value) != true)) {
                    this.CreationReasonField = value;
                    this.RaisePropertyChanged("CreationReason");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTimeOffset DateTimeBeginUTC {
            get {
                return this.DateTimeBeginUTCField;
            }
            set {
                if ((this.DateTimeBeginUTCField.Equals(value) != true)) {
                    this.DateTimeBeginUTCField = value;
                    this.RaisePropertyChanged("DateTimeBeginUTC");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTimeOffset? DateTimeEndUTC {
            get {
                return this.DateTimeEndUTCField;
            }
            set {
                if ((this.DateTimeEndUTCField.Equals(value) != true)) {
                    this.DateTimeEndUTCField = value;
                    this.RaisePropertyChanged("DateTimeEndUTC");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTimeOffset? DateTimeStartUTC {
            get {
                return this.DateTimeStartUTCField;
            }
            set {
                if ((this.DateTimeStartUTCField.Equals(value) != true)) {
                    this.DateTimeStartUTCField = value;
                    this.RaisePropertyChanged("DateTimeStartUTC");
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SwsSessionExtendedProperties ExtendedProperties {
            get {
                return this.ExtendedPropertiesField;
            }
            set {
                if ((object.ReferenceEquals(this.ExtendedPropertiesField, value) != true)) {
                    this.ExtendedPropertiesField = value;
                    this.RaisePropertyChanged("ExtendedProperties");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint Id {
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SwsSessionsStates State {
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long TrackId {
            get {
                return this.TrackIdField;
            }
            set {
                if ((this.TrackIdField.Equals(value) != true)) {
                    this.TrackIdField = value;
                    this.RaisePropertyChanged("TrackId");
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

namespace SwsWcfClients.SwsSessionsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="BehaviourStateBase", Namespace="http://schemas.datacontract.org/2004/07/SwsCommon.DataContracts")]
    [System.SerializableAttribute()]
    public partial class BehaviourStateBase : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ulong CurrentWeightField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ulong MaxWeightField;
        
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

namespace SwsWcfClients.SwsSessionsServiceReference {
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

namespace SwsWcfClients.SwsSessionsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SwsSessionExtendedProperties", Namespace="http://schemas.datacontract.org/2004/07/SwsCommon.DataContracts")]
    [System.SerializableAttribute()]
    public partial class SwsSessionExtendedProperties : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SwsRule[] CustomRulesField;
        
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
        public SwsRule[] CustomRules {
            get {
                return this.CustomRulesField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomRulesField, value) != true)) {
                    this.CustomRulesField = value;
                    this.RaisePropertyChanged("CustomRules");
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

namespace SwsWcfClients.SwsSessionsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SwsSessionsStates", Namespace="http://schemas.datacontract.org/2004/07/SwsCommon.Models")]
    public enum SwsSessionsStates : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Starting = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Running = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Stopping = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Stopped = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Initial = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Started = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Working = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Terminating = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Terminated = 3,
    }
}

namespace SwsWcfClients.SwsSessionsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SwsSupportedHashTypes", Namespace="http://schemas.datacontract.org/2004/07/SwsCommon.Interfaces")]
    public enum SwsSupportedHashTypes : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SHA256 = 0,
    }
}
