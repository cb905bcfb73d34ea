namespace SwsWcfClients.SwsAccessListsServiceReference {
    using System.Threading.Tasks;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="SwsAccessListsServiceReference.ISwsAccessListsService")]
    public interface ISwsAccessListsService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsAccessListsService/AddProgramInWhiteList", ReplyAction="http://tempuri.org/ISwsAccessListsService/AddProgramInWhiteListResponse")]
        AddProgramInWhiteListResponse AddProgramInWhiteList(AddProgramInWhiteListRequest addProgramInWhiteListRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsAccessListsService/AddProgramInWhiteList", ReplyAction="http://tempuri.org/ISwsAccessListsService/AddProgramInWhiteListResponse")]
        Task<AddProgramInWhiteListResponse> AddProgramInWhiteListAsync(AddProgramInWhiteListRequest addProgramInWhiteListRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsAccessListsService/AddProgramInBlackList", ReplyAction="http://tempuri.org/ISwsAccessListsService/AddProgramInBlackListResponse")]
        AddProgramInBlackListResponse AddProgramInBlackList(AddProgramInBlackListRequest addProgramInBlackListRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsAccessListsService/AddProgramInBlackList", ReplyAction="http://tempuri.org/ISwsAccessListsService/AddProgramInBlackListResponse")]
        Task<AddProgramInBlackListResponse> AddProgramInBlackListAsync(AddProgramInBlackListRequest addProgramInBlackListRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsAccessListsService/AddProgramInGrayList", ReplyAction="http://tempuri.org/ISwsAccessListsService/AddProgramInGrayListResponse")]
        AddProgramInGrayListResponse AddProgramInGrayList(AddProgramInGrayListRequest addProgramInGrayListRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsAccessListsService/AddProgramInGrayList", ReplyAction="http://tempuri.org/ISwsAccessListsService/AddProgramInGrayListResponse")]
        Task<AddProgramInGrayListResponse> AddProgramInGrayListAsync(AddProgramInGrayListRequest addProgramInGrayListRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsAccessListsService/CheckExistenceOfProgramInList", ReplyAction="http://tempuri.org/ISwsAccessListsService/CheckExistenceOfProgramInListResponse")]
        CheckExistenceOfProgramInListResponse CheckExistenceOfProgramInList(CheckExistenceOfProgramInListRequest checkExistenceOfProgramInListRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsAccessListsService/CheckExistenceOfProgramInList", ReplyAction="http://tempuri.org/ISwsAccessListsService/CheckExistenceOfProgramInListResponse")]
        Task<CheckExistenceOfProgramInListResponse> CheckExistenceOfProgramInListAsync(CheckExistenceOfProgramInListRequest checkExistenceOfProgramInListRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsAccessListsService/DeleteProgramFromList", ReplyAction="http://tempuri.org/ISwsAccessListsService/DeleteProgramFromListResponse")]
        DeleteProgramFromListResponse DeleteProgramFromList(DeleteProgramFromListRequest deleteProgramFromListRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsAccessListsService/DeleteProgramFromList", ReplyAction="http://tempuri.org/ISwsAccessListsService/DeleteProgramFromListResponse")]
        Task<DeleteProgramFromListResponse> DeleteProgramFromListAsync(DeleteProgramFromListRequest deleteProgramFromListRequest);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsAccessListsService/GetBlackListRecordsRange", ReplyAction="http://tempuri.org/ISwsAccessListsService/GetBlackListRecordsRangeResponse")]
        GetBlackListRecordsRangeResponse GetBlackListRecordsRange(GetBlackListRecordsRangeRequest getBlackListRecordsRangeRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsAccessListsService/GetBlackListRecordsRange", ReplyAction="http://tempuri.org/ISwsAccessListsService/GetBlackListRecordsRangeResponse")]
        Task<GetBlackListRecordsRangeResponse> GetBlackListRecordsRangeAsync(GetBlackListRecordsRangeRequest getBlackListRecordsRangeRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsAccessListsService/GetWhiteListRecordsRange", ReplyAction="http://tempuri.org/ISwsAccessListsService/GetWhiteListRecordsRangeResponse")]
        GetWhiteListRecordsRangeResponse GetWhiteListRecordsRange(GetWhiteListRecordsRangeRequest getWhiteListRecordsRangeRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsAccessListsService/GetWhiteListRecordsRange", ReplyAction="http://tempuri.org/ISwsAccessListsService/GetWhiteListRecordsRangeResponse")]
        Task<GetWhiteListRecordsRangeResponse> GetWhiteListRecordsRangeAsync(GetWhiteListRecordsRangeRequest getWhiteListRecordsRangeRequest);
    }
}

namespace SwsWcfClients.SwsAccessListsServiceReference {

    /// <summary>
    /// Тип списка.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SwsAccessListTypes", Namespace="http://schemas.datacontract.org/2004/07/SwsCommon")]
    public enum SwsAccessListTypes : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        White = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Black = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Gray = 2,
    }
    
    /// <summary>
    /// Типы поддерживаемых хэшей.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SwsSupportedHashTypes", Namespace="http://schemas.datacontract.org/2004/07/SwsCommon.Interfaces")]
    public enum SwsSupportedHashTypes : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SHA256 = 0,
    }
}
