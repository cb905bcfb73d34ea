namespace SwsWcfClients.SwsAnalyzeServiceReference {
    using System.Threading.Tasks;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="SwsAnalyzeServiceReference.ISwsAnalyzeService")]
    public interface ISwsAnalyzeService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsAnalyzeService/SetAnalyzeServiceRegistryKey", ReplyAction="http://tempuri.org/ISwsAnalyzeService/SetAnalyzeServiceRegistryKeyResponse")]
        SetAnalyzeServiceRegistryKeyResponse SetAnalyzeServiceRegistryKey(SetAnalyzeServiceRegistryKeyRequest setAnalyzeServiceRegistryKeyRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsAnalyzeService/SetAnalyzeServiceRegistryKey", ReplyAction="http://tempuri.org/ISwsAnalyzeService/SetAnalyzeServiceRegistryKeyResponse")]
        Task<SetAnalyzeServiceRegistryKeyResponse> SetAnalyzeServiceRegistryKeyAsync(SetAnalyzeServiceRegistryKeyRequest setAnalyzeServiceRegistryKeyRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsAnalyzeService/GetAnalyzeServiceRegistryKey", ReplyAction="http://tempuri.org/ISwsAnalyzeService/GetAnalyzeServiceRegistryKeyResponse")]
        GetAnalyzeServiceRegistryKeyResponse GetAnalyzeServiceRegistryKey(GetAnalyzeServiceRegistryKeyRequest getAnalyzeServiceRegistryKeyRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsAnalyzeService/GetAnalyzeServiceRegistryKey", ReplyAction="http://tempuri.org/ISwsAnalyzeService/GetAnalyzeServiceRegistryKeyResponse")]
        Task<GetAnalyzeServiceRegistryKeyResponse> GetAnalyzeServiceRegistryKeyAsync(GetAnalyzeServiceRegistryKeyRequest getAnalyzeServiceRegistryKeyRequest);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsAnalyzeService/OpenFileForAnalyze", ReplyAction="http://tempuri.org/ISwsAnalyzeService/OpenFileForAnalyzeResponse")]
        OpenFileForAnalyzeResponse OpenFileForAnalyze(OpenFileForAnalyzeRequest openFileForAnalyzeRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsAnalyzeService/OpenFileForAnalyze", ReplyAction="http://tempuri.org/ISwsAnalyzeService/OpenFileForAnalyzeResponse")]
        Task<OpenFileForAnalyzeResponse> OpenFileForAnalyzeAsync(OpenFileForAnalyzeRequest openFileForAnalyzeRequest);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsAnalyzeService/SwitchAnalyzeMode", ReplyAction="http://tempuri.org/ISwsAnalyzeService/SwitchAnalyzeModeResponse")]
        bool SwitchAnalyzeMode(bool softModeState);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsAnalyzeService/SwitchAnalyzeMode", ReplyAction="http://tempuri.org/ISwsAnalyzeService/SwitchAnalyzeModeResponse")]
        Task<bool> SwitchAnalyzeModeAsync(bool softModeState);
    }
}
