namespace SwsWcfClients.SwsLogsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SwsLogsServiceClient : System.ServiceModel.ClientBase<ISwsLogsService>, ISwsLogsService {
        
        public SwsLogsServiceClient() {
        }

        public SwsLogsServiceClient(string endpointConfigurationName) :
                base(endpointConfigurationName) {
        }

        public SwsLogsServiceClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress) {
        }

        public SwsLogsServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress) {
        }

        public SwsLogsServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }

        public GetSwsEventsPartResponse GetSwsEventsPart(GetSwsEventsPartRequest getSwsEventsPartRequest) {
            return base.Channel.GetSwsEventsPart(getSwsEventsPartRequest);
        }

        public System.Threading.Tasks.Task<GetSwsEventsPartResponse> GetSwsEventsPartAsync(GetSwsEventsPartRequest getSwsEventsPartRequest) {
            return base.Channel.GetSwsEventsPartAsync(getSwsEventsPartRequest);
        }

        public GetEventsOfSessionsPartResponse GetEventsOfSessionsPart(GetEventsOfSessionsPartRequest getEventsOfSessionsPartRequest) {
            return base.Channel.GetEventsOfSessionsPart(getEventsOfSessionsPartRequest);
        }

        public System.Threading.Tasks.Task<GetEventsOfSessionsPartResponse> GetEventsOfSessionsPartAsync(GetEventsOfSessionsPartRequest getEventsOfSessionsPartRequest) {
            return base.Channel.GetEventsOfSessionsPartAsync(getEventsOfSessionsPartRequest);
        }

        public RemoveEventsOfSessionsByFilterFromDataBaseResponse RemoveEventsOfSessionsByFilterFromDataBase(RemoveEventsOfSessionsByFilterFromDataBaseRequest removeEventsOfSessionsByFilterFromDataBaseRequest) {
            return base.Channel.RemoveEventsOfSessionsByFilterFromDataBase(removeEventsOfSessionsByFilterFromDataBaseRequest);
        }

        public System.Threading.Tasks.Task<RemoveEventsOfSessionsByFilterFromDataBaseResponse> RemoveEventsOfSessionsByFilterFromDataBaseAsync(RemoveEventsOfSessionsByFilterFromDataBaseRequest removeEventsOfSessionsByFilterFromDataBaseRequest) {
            return base.Channel.RemoveEventsOfSessionsByFilterFromDataBaseAsync(removeEventsOfSessionsByFilterFromDataBaseRequest);
        }

        public RemoveEventOfSessionFromDataBaseResponse RemoveEventOfSessionFromDataBase(RemoveEventOfSessionFromDataBaseRequest removeEventOfSessionFromDataBaseRequest) {
            return base.Channel.RemoveEventOfSessionFromDataBase(removeEventOfSessionFromDataBaseRequest);
        }

        public System.Threading.Tasks.Task<RemoveEventOfSessionFromDataBaseResponse> RemoveEventOfSessionFromDataBaseAsync(RemoveEventOfSessionFromDataBaseRequest removeEventOfSessionFromDataBaseRequest) {
            return base.Channel.RemoveEventOfSessionFromDataBaseAsync(removeEventOfSessionFromDataBaseRequest);
        }

        public AddEventOfSessionTestResponse AddEventOfSessionTest(AddEventOfSessionTestRequest addEventOfSessionTestRequest) {
            return base.Channel.AddEventOfSessionTest(addEventOfSessionTestRequest);
        }

        public System.Threading.Tasks.Task<AddEventOfSessionTestResponse> AddEventOfSessionTestAsync(AddEventOfSessionTestRequest addEventOfSessionTestRequest) {
            return base.Channel.AddEventOfSessionTestAsync(addEventOfSessionTestRequest);
        }

        public ClearEventLogsResponse ClearLogs(ClearEventLogsRequest clearEventLogsRequest) {
            return base.Channel.ClearLogs(clearEventLogsRequest);
        }

        public System.Threading.Tasks.Task<ClearEventLogsResponse> ClearLogsAsync(ClearEventLogsRequest clearEventLogsRequest) {
            return base.Channel.ClearLogsAsync(clearEventLogsRequest);
        }
    }
}

namespace SwsWcfClients.SwsLogsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetSwsEventsPartRequest", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class GetSwsEventsPartRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int StartIndexField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SwsEventFilter SwsEventFilterField;
        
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
        public int Count {
            get {
                return this.CountField;
            }
            set {
                if ((this.CountField.Equals(value) != true)) {
                    this.CountField = value;
                    this.RaisePropertyChanged("Count");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int StartIndex {
            get {
                return this.StartIndexField;
            }
            set {
                if ((this.StartIndexField.Equals(value) != true)) {
                    this.StartIndexField = value;
                    this.RaisePropertyChanged("StartIndex");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SwsEventFilter SwsEventFilter {
            get {
                return this.SwsEventFilterField;
            }
            set {
                if ((object.ReferenceEquals(this.SwsEventFilterField, value) != true)) {
                    this.SwsEventFilterField = value;
                    this.RaisePropertyChanged("SwsEventFilter");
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

namespace SwsWcfClients.SwsLogsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetSwsEventsPartResponse", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class GetSwsEventsPartResponse : WcfCommonResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SwsEvent[] SwsEventsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TotalCountField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SwsEvent[] SwsEvents {
            get {
                return this.SwsEventsField;
            }
            set {
                if ((object.ReferenceEquals(this.SwsEventsField, value) != true)) {
                    this.SwsEventsField = value;
                    this.RaisePropertyChanged("SwsEvents");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TotalCount {
            get {
                return this.TotalCountField;
            }
            set {
                if ((this.TotalCountField.Equals(value) != true)) {
                    this.TotalCountField = value;
                    this.RaisePropertyChanged("TotalCount");
                }
            }
        }
    }
}

namespace SwsWcfClients.SwsLogsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetEventsOfSessionsPartRequest", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class GetEventsOfSessionsPartRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EventsOfSessionsFilter EventsOfSessionsFilterField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int StartIndexField;
        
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
        public int Count {
            get {
                return this.CountField;
            }
            set {
                if ((this.CountField.Equals(value) != true)) {
                    this.CountField = value;
                    this.RaisePropertyChanged("Count");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public EventsOfSessionsFilter EventsOfSessionsFilter {
            get {
                return this.EventsOfSessionsFilterField;
            }
            set {
                if ((object.ReferenceEquals(this.EventsOfSessionsFilterField, value) != true)) {
                    this.EventsOfSessionsFilterField = value;
                    this.RaisePropertyChanged("EventsOfSessionsFilter");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int StartIndex {
            get {
                return this.StartIndexField;
            }
            set {
                if ((this.StartIndexField.Equals(value) != true)) {
                    this.StartIndexField = value;
                    this.RaisePropertyChanged("StartIndex");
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

namespace SwsWcfClients.SwsLogsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetEventsOfSessionsPartResponse", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class GetEventsOfSessionsPartResponse : WcfCommonResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SwsEventOfSession[] SwsEventsOfSessionsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TotalCountField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SwsEventOfSession[] SwsEventsOfSessions {
            get {
                return this.SwsEventsOfSessionsField;
            }
            set {
                if ((object.ReferenceEquals(this.SwsEventsOfSessionsField, value) != true)) {
                    this.SwsEventsOfSessionsField = value;
                    this.RaisePropertyChanged("SwsEventsOfSessions");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TotalCount {
            get {
                return this.TotalCountField;
            }
            set {
                if ((this.TotalCountField.Equals(value) != true)) {
                    this.TotalCountField = value;
                    this.RaisePropertyChanged("TotalCount");
                }
            }
        }
    }
}

namespace SwsWcfClients.SwsLogsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RemoveEventsOfSessionsByFilterFromDataBaseRequest", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class RemoveEventsOfSessionsByFilterFromDataBaseRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EventsOfSessionsFilter EventsOfSessionsFilterForDeleteField;
        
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
        public EventsOfSessionsFilter EventsOfSessionsFilterForDelete {
            get {
                return this.EventsOfSessionsFilterForDeleteField;
            }
            set {
                if ((object.ReferenceEquals(this.EventsOfSessionsFilterForDeleteField, value) != true)) {
                    this.EventsOfSessionsFilterForDeleteField = value;
                    this.RaisePropertyChanged("EventsOfSessionsFilterForDelete");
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

namespace SwsWcfClients.SwsLogsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RemoveEventsOfSessionsByFilterFromDataBaseResponse", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class RemoveEventsOfSessionsByFilterFromDataBaseResponse : WcfCommonResponse {
        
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

namespace SwsWcfClients.SwsLogsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RemoveEventOfSessionFromDataBaseRequest", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class RemoveEventOfSessionFromDataBaseRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long RecordIdField;
        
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
        public long RecordId {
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

namespace SwsWcfClients.SwsLogsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RemoveEventOfSessionFromDataBaseResponse", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class RemoveEventOfSessionFromDataBaseResponse : WcfCommonResponse {
        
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

namespace SwsWcfClients.SwsLogsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddEventOfSessionTestRequest", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class AddEventOfSessionTestRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SwsEventOfSession SwsEventOfSessionField;
        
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
        public SwsEventOfSession SwsEventOfSession {
            get {
                return this.SwsEventOfSessionField;
            }
            set {
                if ((object.ReferenceEquals(this.SwsEventOfSessionField, value) != true)) {
                    this.SwsEventOfSessionField = value;
                    this.RaisePropertyChanged("SwsEventOfSession");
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

namespace SwsWcfClients.SwsLogsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddEventOfSessionTestResponse", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class AddEventOfSessionTestResponse : WcfCommonResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime DateTimePermitNextAddRecordUtcField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int RecordIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DateTimePermitNextAddRecordUtc {
            get {
                return this.DateTimePermitNextAddRecordUtcField;
            }
            set {
                if ((this.DateTimePermitNextAddRecordUtcField.Equals(value) != true)) {
                    this.DateTimePermitNextAddRecordUtcField = value;
                    this.RaisePropertyChanged("DateTimePermitNextAddRecordUtc");
                }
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
    }
}

namespace SwsWcfClients.SwsLogsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClearEventLogsRequest", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class ClearEventLogsRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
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

namespace SwsWcfClients.SwsLogsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ClearEventLogsResponse", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class ClearEventLogsResponse : WcfCommonResponse {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool StatusField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Status {
            get {
                return this.StatusField;
            }
            set {
                if ((this.StatusField.Equals(value) != true)) {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }
    }
}

namespace SwsWcfClients.SwsLogsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SwsEventFilter", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class SwsEventFilter : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SwsTrackInEventsFilter SwsTrackInEventsFilterField;
        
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
        public SwsTrackInEventsFilter SwsTrackInEventsFilter {
            get {
                return this.SwsTrackInEventsFilterField;
            }
            set {
                if ((object.ReferenceEquals(this.SwsTrackInEventsFilterField, value) != true)) {
                    this.SwsTrackInEventsFilterField = value;
                    this.RaisePropertyChanged("SwsTrackInEventsFilter");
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

namespace SwsWcfClients.SwsLogsServiceReference {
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

namespace SwsWcfClients.SwsLogsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SwsEvent", Namespace="http://schemas.datacontract.org/2004/07/SwsCommon.DataContracts")]
    [System.SerializableAttribute()]
    public partial class SwsEvent : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTimeOffset DateTimeUTCField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SwsEventTypes EventTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MessageParametersField;
        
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
        public System.DateTimeOffset DateTimeUTC {
            get {
                return this.DateTimeUTCField;
            }
            set {
                if ((this.DateTimeUTCField.Equals(value) != true)) {
                    this.DateTimeUTCField = value;
                    this.RaisePropertyChanged("DateTimeUTC");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SwsEventTypes EventType {
            get {
                return this.EventTypeField;
            }
            set {
                if ((this.EventTypeField.Equals(value) != true)) {
                    this.EventTypeField = value;
                    this.RaisePropertyChanged("EventType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id {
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
        public string MessageParameters {
            get {
                return this.MessageParametersField;
            }
            set {
                if ((object.ReferenceEquals(this.MessageParametersField, value) != true)) {
                    this.MessageParametersField = value;
                    this.RaisePropertyChanged("MessageParameters");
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

namespace SwsWcfClients.SwsLogsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="EventsOfSessionsFilter", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class EventsOfSessionsFilter : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FilterObjectField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint? FilterSessionIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SysTimeIntervalFilter SysTimeIntervalFilterField;
        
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
        public string FilterObject {
            get {
                return this.FilterObjectField;
            }
            set {
                if ((object.ReferenceEquals(this.FilterObjectField, value) != true)) {
                    this.FilterObjectField = value;
                    this.RaisePropertyChanged("FilterObject");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint? FilterSessionId {
            get {
                return this.FilterSessionIdField;
            }
            set {
                if ((this.FilterSessionIdField.Equals(value) != true)) {
                    this.FilterSessionIdField = value;
                    this.RaisePropertyChanged("FilterSessionId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SysTimeIntervalFilter SysTimeIntervalFilter {
            get {
                return this.SysTimeIntervalFilterField;
            }
            set {
                if ((object.ReferenceEquals(this.SysTimeIntervalFilterField, value) != true)) {
                    this.SysTimeIntervalFilterField = value;
                    this.RaisePropertyChanged("SysTimeIntervalFilter");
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

namespace SwsWcfClients.SwsLogsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SwsEventOfSession", Namespace="http://schemas.datacontract.org/2004/07/SwsCommon.DataContracts")]
    [System.SerializableAttribute()]
    public partial class SwsEventOfSession : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint WeightField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte bActionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint dwRuleTypeIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint dwSessionIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ulong qwAccessField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ulong qwPIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ulong qwStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long qwSysTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string wszObjectNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string wszProcessNameField;
        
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
        public long Id {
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
        public uint Weight {
            get {
                return this.WeightField;
            }
            set {
                if ((this.WeightField.Equals(value) != true)) {
                    this.WeightField = value;
                    this.RaisePropertyChanged("Weight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte bAction {
            get {
                return this.bActionField;
            }
            set {
                if ((this.bActionField.Equals(value) != true)) {
                    this.bActionField = value;
                    this.RaisePropertyChanged("bAction");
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
        public ulong qwAccess {
            get {
                return this.qwAccessField;
            }
            set {
                if ((this.qwAccessField.Equals(value) != true)) {
                    this.qwAccessField = value;
                    this.RaisePropertyChanged("qwAccess");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ulong qwPID {
            get {
                return this.qwPIDField;
            }
            set {
                if ((this.qwPIDField.Equals(value) != true)) {
                    this.qwPIDField = value;
                    this.RaisePropertyChanged("qwPID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ulong qwStatus {
            get {
                return this.qwStatusField;
            }
            set {
                if ((this.qwStatusField.Equals(value) != true)) {
                    this.qwStatusField = value;
                    this.RaisePropertyChanged("qwStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long qwSysTime {
            get {
                return this.qwSysTimeField;
            }
            set {
                if ((this.qwSysTimeField.Equals(value) != true)) {
                    this.qwSysTimeField = value;
                    this.RaisePropertyChanged("qwSysTime");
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string wszProcessName {
            get {
                return this.wszProcessNameField;
            }
            set {
                if ((object.ReferenceEquals(this.wszProcessNameField, value) != true)) {
                    this.wszProcessNameField = value;
                    this.RaisePropertyChanged("wszProcessName");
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

namespace SwsWcfClients.SwsLogsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SwsTrackInEventsFilter", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class SwsTrackInEventsFilter : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long? FilterTrackIdField;
        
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
        public long? FilterTrackId {
            get {
                return this.FilterTrackIdField;
            }
            set {
                if ((this.FilterTrackIdField.Equals(value) != true)) {
                    this.FilterTrackIdField = value;
                    this.RaisePropertyChanged("FilterTrackId");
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

namespace SwsWcfClients.SwsLogsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SwsEventTypes", Namespace="http://schemas.datacontract.org/2004/07/SwsCommon")]
    public enum SwsEventTypes : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SessionCreated = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SessionStarted = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SessionAbnormallyClosed = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EvSessionStopped = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EvAlerted = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EvBlocked = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RunExeInSandbox = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RunExecInExistSession = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CreateProcessInExistingSessionError = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SessionStartingMessageFormat = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InSessionIsAlreadyRunningMessageFormat = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TerminationMessageFormat = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SessionNotTerminatedMessageFormat = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorCheckSessionExistenceMessageFormat = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GetVerificationRequestFromDriver = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FinishVerificationRequestFromDriver = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FinishVerificationErrorSendToDriver = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FinishVerificationTrustByAccessList = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FinishVerificationTrustByAutoTrustCheck = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FinishVerificationUnknownToLogon = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FinishVerificationUntrustedInIsolateProcessDetection = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AddedToBlackListAutomatic = 22,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AddedToBlackListManual = 23,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AddedToWhiteListManual = 24,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SwsPathEvt = 29,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SwsPathEvtWithBlockInternet = 30,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RunInBlackList = 31,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RunByDefault = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DenyAccessToFile = 34,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StopApplicationRunUnderRule = 35,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SWS_NM_WEB_RULE_CHANGED = 36,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SWS_SPEC_LIMIT_EVENT = 37,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AddingToWhiteListRequest = 24,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AddingToBlackListRequestCore = 23,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AddingToBlackListRequest = 22,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RunApplication = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ApplyPoliceChanges = 36,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SBORKA_AUTOANALYZE_REQUEST_RESULT_WAS_TRUSTED = 2101,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SBORKA_AUTOANALYZE_REQUEST_STOPED_WITH_INNER_ERROR = 2102,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SBORKA_AUTOANALYZE_REQUEST_WITH_TRUSTED_RESULT_STOPED = 2103,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SBORKA_AUTOANALYZE_REQUEST_RESULT_WAS_TRUSTED_BUT_CANNO_RUN = 2104,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SBORKA_AUTOANALYZE_REQUEST_RESULT_WAS_DENIED = 2105,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SBORKA_AUTOANALYZE_REQUEST_RESULT_WAS_DENIED_BUT_CANNO_RUN = 2106,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SBORKA_AUTOANALYZE_REQUEST_RESULT_WAS_DENIED_CONTINUE_RUN_IN_SANBBOX = 2107,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SBORKA_AUTOANALYZE_REQUEST_RESULT_WAS_DENIED_ABORT_RUN_IN_SANBBOX = 2108,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SBORKA_MODULE_START_REQUEST_START_MODULE_IN_SANDBOX = 2201,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SBORKA_MODULE_START_REQUEST_START_MODULE_IN_SANDBOX_ABORTED_CANNOT_RUN = 2202,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SBORKA_MODULE_STOP_REQUEST_STOP_MODULE_IN_SANDBOX = 2203,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SBORKA_MODULE_STOP_REQUEST_STOP_MODULE_IN_SANDBOX_ABORTED_CANNOT_STOP = 2204,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SBORKA_MODULE_START_RUN_IN_EXIST_SESSION_CMD_REQUEST_START_IN_EXIST_SESSION = 2205,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SBORKA_MODULE_START_RUN_IN_EXIST_SESSION_CMD_REQUEST_START_IN_EXIST_SESSION_ABORTED_CANNOT_RUN = 2206,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SBORKA_MODULE_STOP_REQUEST_STOP_MODULE_IN_SANDBOX_ABORTED_TOS = 2207,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SBORKA_START_SESS_SBOX_XML_RULES_APPLIED = 2301,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SBORKA_SESS_SBOX_STOPPED = 2302,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SBORKA_APO_PROCESS_BEGIN = 2401,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SBORKA_APO_PROCESS_BEGIN_ABORTED_CANNOT_START = 2402,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SBORKA_APO_PROCESS_END = 2403,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SBORKA_APO_PROCESS_END_ABORTED_CANNOT_STOP = 2404,
    }
}

namespace SwsWcfClients.SwsLogsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SysTimeIntervalFilter", Namespace="http://schemas.datacontract.org/2004/07/SwsWcfServices.DataContracts")]
    [System.SerializableAttribute()]
    public partial class SysTimeIntervalFilter : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long? SysTimeAfterEndField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long? SysTimeBeginField;
        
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
        public long? SysTimeAfterEnd {
            get {
                return this.SysTimeAfterEndField;
            }
            set {
                if ((this.SysTimeAfterEndField.Equals(value) != true)) {
                    this.SysTimeAfterEndField = value;
                    this.RaisePropertyChanged("SysTimeAfterEnd");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? SysTimeBegin {
            get {
                return this.SysTimeBeginField;
            }
            set {
                if ((this.SysTimeBeginField.Equals(value) != true)) {
                    this.SysTimeBeginField = value;
                    this.RaisePropertyChanged("SysTimeBegin");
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
