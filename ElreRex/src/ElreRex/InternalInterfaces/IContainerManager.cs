using Microsoft.Extensions.Logging;
using SwsCommon.DataContracts;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElreRex.InternalInterfaces
{
    /// <summary> Interface to SwsContainerManager class </summary>
    public interface IContainerManager
    {
        /// <summary>
        /// notDeletedContainers lists locked ids that still had caches and were spared.
        /// </summary>
        List<Exception> DeleteAllContainers(ILogger Logger, ICollection<uint> lockedContainerIds, out List<uint> notDeletedContainers);

        List<Exception> DeleteContainer(uint ContainerId, ILogger Logger);

        Tuple<IList<uint>, IList<Exception>> GetAllContainers(ILogger Logger);

        void SaveContainer(ILogger Logger, SwsSession session);

        SwsSession ReadContainer(ILogger Logger, uint containerID);
    }

    /// <summary> Interface to SwsFileCacheManager class </summary>
    public interface IFileCacheManager
    {
        /// <summary> Deletes a file or directory in file system. </summary>
        /// <param name="path">Path to file or directory</param>
        /// <param name="Logger">The logger.</param>
        /// <param name="listExceptions">The list exceptions.</param>
        void DeleteFileCache(string path, ILogger Logger, List<Exception> listExceptions = null);

        /// <summary> Gets sandbox container ids from file system. </summary>
        /// <param name="cacheDirectory">The cache directory.</param>
        /// <param name="Logger">The logger.</param>
        /// <param name="listErrors">The list errors.</param>
        /// <returns>Dictionary of Sandbox container ids.</returns>
        IDictionary<string, List<string>> GetContainersNumberInFileSystem(string cacheDirectory, ILogger Logger, List<Exception> listErrors = null);
    }
}
