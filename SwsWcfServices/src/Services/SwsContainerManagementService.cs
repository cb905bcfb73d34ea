using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using ElreRex.InternalInterfaces;
using Microsoft.Extensions.Logging;
using SwsWcfServices.Contracts;
using SwsWcfServices.DataContracts;
using SwsWcfServices.InternalInterfaces;

namespace SwsWcfServices.Services
{
    /// <summary>
    /// The sandbox containers (their file and registry caches). A container that a running session
    /// uses is busy and is not deleted.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class SwsContainerManagementService : SwsServiceBase, ISwsContainerManagementService
    {
        private readonly IContainerManager _containerManager;
        private readonly IDriverSessionManager _driverSessionManager;

        public SwsContainerManagementService(IContainerManager containerManager, IDriverSessionManager driverSessionManager,
                                             ILoggerFactory loggerFactory) : base(loggerFactory)
        {
            _containerManager = containerManager;
            _driverSessionManager = driverSessionManager;
        }

        private void LogCacheErrors(IEnumerable<Exception> errors)
        {
            foreach (var error in errors)
            {
                Logger.LogWarning(error, "Cache of a container is not deleted");
            }
        }

        public GetAllContainersResponse GetAllContainers(GetAllContainersRequest getAllContainersRequest)
        {
            return WcfExceptionsHandler.WcfHandleExceptionsAndLogError(() =>
            {
                var (containerIds, errors) = _containerManager.GetAllContainers(Logger);
                foreach (var error in errors)
                {
                    Logger.LogWarning(error, "Cache of containers is not read");
                }

                return new GetAllContainersResponse { ContainerIds = containerIds.ToList() };
            }, Logger);
        }

        public DeleteContainerResponse DeleteContainer(DeleteContainerRequest deleteContainerRequest)
        {
            return WcfExceptionsHandler.WcfHandleExceptionsAndLogError(() =>
            {
                if (_driverSessionManager.GetBusyContainerIds().Contains(deleteContainerRequest.ContainerId))
                {
                    return new DeleteContainerResponse { IsBusyAndNotDeleted = true };
                }

                LogCacheErrors(_containerManager.DeleteContainer(deleteContainerRequest.ContainerId, Logger));
                return new DeleteContainerResponse();
            }, Logger);
        }

        public DeleteAllContainersResponse DeleteAllContainers(DeleteAllContainersRequest deleteAllContainersRequest)
        {
            return WcfExceptionsHandler.WcfHandleExceptionsAndLogError(() =>
            {
                LogCacheErrors(_containerManager.DeleteAllContainers(Logger, _driverSessionManager.GetBusyContainerIds(), out var notDeleted));
                return new DeleteAllContainersResponse { BusyAndNotDeletedContainerIds = notDeleted };
            }, Logger);
        }
    }
}
