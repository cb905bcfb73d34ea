/*
 * Declares the contract for metadata kept per container under a cache directory, with containers
 * identified by a uint ID. It covers listing IDs, deleting entries for the file cache, the
 * registry cache or generic container metadata, and saving or reading an SwsSession. Every member
 * takes a logger and an optional exception list that defaults to null.
 */
using Microsoft.Extensions.Logging;
using SwsCommon.DataContracts;
using System;
using System.Collections.Generic;

namespace ElreRex.InternalInterfaces
{
    public interface IMetadataManager
    {
        List<uint> GetMetadataIdsForFileCache(string cacheDirectory, ILogger logger, List<Exception> listExceptions = null);

        List<uint> GetMetadataIdsForRegistryCache(string cacheDirectory, ILogger logger, List<Exception> listExceptions = null);

        void DeleteMetadataForFileCache(string cacheDirectory, uint containerId, ILogger logger, List<Exception> listExceptions = null);

        void DeleteMetadataForRegistryCache(string cacheDirectory, uint containerId, ILogger logger, List<Exception> listExceptions = null);

        void DeleteGenericMetadataForContainer(string cacheDirectory, uint containerId, ILogger logger, List<Exception> listExceptions = null);

        void SaveMetadataForContainer(string CacheDirectory, uint ContainerId,
            SwsSession session,
            ILogger Logger, List<Exception> listExceptions = null);

        /// <summary>
        /// Counterpart of SaveMetadataForContainer: it takes the same cache directory and container
        /// ID and returns an SwsSession.
        /// </summary>
        SwsSession ReadMetadataForContainer(string CacheDirectory, uint ContainerId,
            ILogger Logger, List<Exception> listExceptions = null);

        List<uint> GetContainerMetadataIds(string cacheDirectory, ILogger logger, List<Exception> listExceptions = null);
    }
}
