/*
 * Exposes container queries and deletion by passing each call unchanged to the injected containers
 * manager. It keeps no state of its own beyond that reference, so paging, filtering, counting and
 * null handling all come from the manager.
 */
using System.Collections.Generic;
using SwsCommon;
using SwsCommon.DataContracts;
using SwsWcfServices.DataContracts;
using SwsWcfServices.InternalInterfaces;
using SwsWcfServices.MainInterfaces;
using MainStatistics = SwsWcfServices.MainInterfaces.MainStatistics;

namespace SwsWcfServices
{
    public class ElreRex : IElreRex
    {
        protected readonly ISwsDbContainersManager SwsDbContainersManager;

        public ElreRex(ISwsDbContainersManager swsDbContainersManager)
        {
            SwsDbContainersManager = swsDbContainersManager;
        }

        /// <summary>
        /// A null filter, the default, is handed on as it is; what it selects is decided by the
        /// manager.
        /// </summary>
        public IEnumerable<SwsContainerInfo> GetSwsContainerInfo(SwsContainerInfoFilter swsContainerInfoFilter = null)
        {
            return SwsDbContainersManager.GetSwsContainerInfo(swsContainerInfoFilter);
        }

        public IEnumerable<SwsContainer> GetContainers(ContainerRequestPaging requestPage)
        {
            return SwsDbContainersManager.GetContainers(requestPage);
        }

        /// <summary>
        /// The nullable count is returned as the manager gives it, with no substitution for null.
        /// </summary>
        public int? GetContainersCount()
        {
            return SwsDbContainersManager.GetContainersCount();
        }

        public void DeleteContainers(IEnumerable<uint> containerIds)
        {
            SwsDbContainersManager.DeleteContainers(containerIds);
        }

        public SwsContainer GetContainerById(uint containerId)
        {
            return SwsDbContainersManager.GetContainerById(containerId);
        }
    }
}
