namespace SwsWcfClients.SwsLogsServiceReference {
    using System.Threading.Tasks;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="SwsLogsServiceReference.ISwsLogsService")]
    public interface ISwsLogsService {

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsLogsService/GetSwsEventsPart", ReplyAction="http://tempuri.org/ISwsLogsService/GetSwsEventsPartResponse")]
        GetSwsEventsPartResponse GetSwsEventsPart(GetSwsEventsPartRequest getSwsEventsPartRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsLogsService/GetSwsEventsPart", ReplyAction="http://tempuri.org/ISwsLogsService/GetSwsEventsPartResponse")]
        Task<GetSwsEventsPartResponse> GetSwsEventsPartAsync(GetSwsEventsPartRequest getSwsEventsPartRequest);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsLogsService/GetEventsOfSessionsPart", ReplyAction="http://tempuri.org/ISwsLogsService/GetEventsOfSessionsPartResponse")]
        GetEventsOfSessionsPartResponse GetEventsOfSessionsPart(GetEventsOfSessionsPartRequest getEventsOfSessionsPartRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsLogsService/GetEventsOfSessionsPart", ReplyAction="http://tempuri.org/ISwsLogsService/GetEventsOfSessionsPartResponse")]
        Task<GetEventsOfSessionsPartResponse> GetEventsOfSessionsPartAsync(GetEventsOfSessionsPartRequest getEventsOfSessionsPartRequest);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsLogsService/RemoveEventsOfSessionsByFilterFromDataBase", ReplyAction="http://tempuri.org/ISwsLogsService/RemoveEventsOfSessionsByFilterFromDataBaseResp" +
            "onse")]
        RemoveEventsOfSessionsByFilterFromDataBaseResponse RemoveEventsOfSessionsByFilterFromDataBase(RemoveEventsOfSessionsByFilterFromDataBaseRequest removeEventsOfSessionsByFilterFromDataBaseRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsLogsService/RemoveEventsOfSessionsByFilterFromDataBase", ReplyAction="http://tempuri.org/ISwsLogsService/RemoveEventsOfSessionsByFilterFromDataBaseResp" +
            "onse")]
        Task<RemoveEventsOfSessionsByFilterFromDataBaseResponse> RemoveEventsOfSessionsByFilterFromDataBaseAsync(RemoveEventsOfSessionsByFilterFromDataBaseRequest removeEventsOfSessionsByFilterFromDataBaseRequest);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsLogsService/RemoveEventOfSessionFromDataBase", ReplyAction="http://tempuri.org/ISwsLogsService/RemoveEventOfSessionFromDataBaseResponse")]
        RemoveEventOfSessionFromDataBaseResponse RemoveEventOfSessionFromDataBase(RemoveEventOfSessionFromDataBaseRequest removeEventOfSessionFromDataBaseRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsLogsService/RemoveEventOfSessionFromDataBase", ReplyAction="http://tempuri.org/ISwsLogsService/RemoveEventOfSessionFromDataBaseResponse")]
        Task<RemoveEventOfSessionFromDataBaseResponse> RemoveEventOfSessionFromDataBaseAsync(RemoveEventOfSessionFromDataBaseRequest removeEventOfSessionFromDataBaseRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsLogsService/AddEventOfSessionTest", ReplyAction="http://tempuri.org/ISwsLogsService/AddEventOfSessionTestResponse")]
        AddEventOfSessionTestResponse AddEventOfSessionTest(AddEventOfSessionTestRequest addEventOfSessionTestRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsLogsService/AddEventOfSessionTest", ReplyAction="http://tempuri.org/ISwsLogsService/AddEventOfSessionTestResponse")]
        Task<AddEventOfSessionTestResponse> AddEventOfSessionTestAsync(AddEventOfSessionTestRequest addEventOfSessionTestRequest);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsLogsService/ClearLogs", ReplyAction="http://tempuri.org/ISwsLogsService/ClearLogsResponse")]
        ClearEventLogsResponse ClearLogs(ClearEventLogsRequest clearEventLogsRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsLogsService/ClearLogs", ReplyAction="http://tempuri.org/ISwsLogsService/ClearLogsResponse")]
        Task<ClearEventLogsResponse> ClearLogsAsync(ClearEventLogsRequest clearEventLogsRequest);
    }
}
