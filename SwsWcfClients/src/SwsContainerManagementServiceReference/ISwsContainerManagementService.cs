namespace SwsWcfClients.SwsContainerManagementServiceReference {
    using System.Threading.Tasks;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="SwsContainerManagementServiceReference.ISwsContainerManagementService")]
    public interface ISwsContainerManagementService {

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsContainerManagementService/GetAllContainers", ReplyAction="http://tempuri.org/ISwsContainerManagementService/GetAllContainersResponse")]
        GetAllContainersResponse GetAllContainers(GetAllContainersRequest getAllContainersRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsContainerManagementService/GetAllContainers", ReplyAction="http://tempuri.org/ISwsContainerManagementService/GetAllContainersResponse")]
        Task<GetAllContainersResponse> GetAllContainersAsync(GetAllContainersRequest getAllContainersRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsContainerManagementService/DeleteContainer", ReplyAction="http://tempuri.org/ISwsContainerManagementService/DeleteContainerResponse")]
        DeleteContainerResponse DeleteContainer(DeleteContainerRequest deleteContainerRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsContainerManagementService/DeleteContainer", ReplyAction="http://tempuri.org/ISwsContainerManagementService/DeleteContainerResponse")]
        Task<DeleteContainerResponse> DeleteContainerAsync(DeleteContainerRequest deleteContainerRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsContainerManagementService/DeleteAllContainers", ReplyAction="http://tempuri.org/ISwsContainerManagementService/DeleteAllContainersResponse")]
        DeleteAllContainersResponse DeleteAllContainers(DeleteAllContainersRequest deleteAllContainersRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISwsContainerManagementService/DeleteAllContainers", ReplyAction="http://tempuri.org/ISwsContainerManagementService/DeleteAllContainersResponse")]
        Task<DeleteAllContainersResponse> DeleteAllContainersAsync(DeleteAllContainersRequest deleteAllContainersRequest);
    }
}
