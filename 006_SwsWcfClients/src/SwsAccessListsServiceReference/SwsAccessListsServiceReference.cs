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
