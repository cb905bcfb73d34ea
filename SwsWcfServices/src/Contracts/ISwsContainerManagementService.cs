using System.ServiceModel;
using SwsWcfServices.DataContracts;

namespace SwsWcfServices.Contracts
{
    /// <summary>
    /// Service contract for container management
    /// </summary>
    [ServiceContract]
    public interface ISwsContainerManagementService
    {
        #region Public methods

        /// <summary>
        /// Gets all containers
        /// </summary>
        /// <param name="getAllContainersRequest"> Request for getting all containers</param>
        /// <returns>Respond with containers IDs</returns>
        [OperationContract]
        GetAllContainersResponse GetAllContainers(GetAllContainersRequest getAllContainersRequest);

        /// <summary>
        /// Deletes container by id
        /// </summary>
        /// <param name="deleteContainerRequest">Request for deleting container</param>
        [OperationContract]
        DeleteContainerResponse DeleteContainer(DeleteContainerRequest deleteContainerRequest);

        /// <summary>
        /// Deletes all containers
        /// </summary>
        [OperationContract]
        DeleteAllContainersResponse DeleteAllContainers(DeleteAllContainersRequest deleteAllContainersRequest);

        #endregion
    }
}
