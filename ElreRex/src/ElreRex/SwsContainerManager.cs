/*
 * Removes and lists container caches by coordinating three helpers: a file cache manager for
 * numbered directories on every fixed drive, a registry cache manager for numbered keys under one
 * HKEY_LOCAL_MACHINE branch, and a metadata manager for the marker and saved-session files kept in
 * the cache directory on drive C. Cache locations come from the monitor services' CachePath
 * registry values, with built-in fallbacks when those are unset. The listing and deleting methods
 * gather the failures reported by the helpers into a list that they return. Three of them run
 * under one lock shared by all instances, so a scan and the deletes built from it are not
 * interleaved with another manager's.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Win32;
using SwsCommon.DataContracts;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ElreRex
{
    /// <summary> SwsContainerManager class, used for using cache managers </summary>
    public class SwsContainerManager : InternalInterfaces.IContainerManager
    {
        /// <summary>
        /// Each instance builds its own concrete helpers, and the readonly interface-typed fields
        /// keep them fixed for the instance's lifetime.
        /// </summary>
        public SwsContainerManager()
        {
            _fileCacheManager = new SwsFileCacheManager();
            _registryCacheManager = new SwsRegistryCacheManager();
            _metadataManager = new SwsMetadataManager();
        }

        /// <summary> Deletes all containers. </summary>
        /// <param name="Logger">The logger.</param>
        public List<Exception> DeleteAllContainers(ILogger Logger, ICollection<uint> lockedContainerIds, out List<uint> notDeletedContainers)
        {
            var listExceptions = new List<Exception>();
            // Collects the locked ids that were found in at least one source, so a locked id that
            // turns up in several sources is reported only once.
            var notDeletedContainersHash = new HashSet<uint>();

            // The five scan-then-delete passes below run inside one lock, so another manager in
            // this process cannot list or delete between a scan and the deletes taken from it.
            lock (_cacheLocker)
            {
                // Get all containers in file system
                var containersInFileSystem = _fileCacheManager.GetContainersNumberInFileSystem(GetCacheDirectory(), Logger, listExceptions);

                // Remove all locked containers
                foreach (var lockedId in lockedContainerIds)
                {
                    // Directory names are digit strings, so the locked uint is converted to text
                    // to match the key, and a locked id with no directory is not recorded.
                    // Example: with locked {7} and directories "7" and "9" found, "7" is dropped
                    // from the map and recorded, and only "9" is deleted.
                    if (containersInFileSystem.Remove(lockedId.ToString()))
                    {
                        notDeletedContainersHash.Add(lockedId);
                    }
                }

                // Remove all file caches from file system
                foreach (var keyValue in containersInFileSystem)
                {
                    foreach (var pathToCache in keyValue.Value)
                    {
                        // A key may hold one path per fixed drive, so every listed directory of an
                        // unlocked container is removed. The helper appends any failures to
                        // listExceptions.
                        _fileCacheManager.DeleteFileCache(pathToCache, Logger, listExceptions);
                    }
                }

                // Remove all information in file caches in metadata manager
                var cachedMetadataIds = _metadataManager.GetMetadataIdsForFileCache($"C:{GetCacheDirectory()}", Logger, listExceptions);

                // Remove all locked containers
                foreach (var lockedId in lockedContainerIds)
                {
                    // Metadata ids come back as uints, so they are matched against the locked ids
                    // directly, with no string conversion.
                    if (cachedMetadataIds.Remove(lockedId))
                    {
                        notDeletedContainersHash.Add(lockedId);
                    }
                }

                foreach (var cachedId in cachedMetadataIds)
                {
                    // The "C:" prefix turns the configured rooted path into a drive-C path, e.g.
                    // "\SandboxCache" becomes "C:\SandboxCache". Both the cached and the deleted
                    // marker for the id are removed if present, and a missing file is not an
                    // error.
                    _metadataManager.DeleteMetadataForFileCache($"C:{GetCacheDirectory()}", cachedId, Logger, listExceptions);
                }

                // Get all containers in registry
                var containersInRegistry = _registryCacheManager.GetContainersNumberInRegistry(GetCacheRegistryBranch(), Logger, listExceptions);

                // Remove all locked containers
                foreach (var lockedId in lockedContainerIds)
                {
                    // Registry subkey names are digit strings too, so matching again goes through
                    // ToString.
                    if (containersInRegistry.Remove(lockedId.ToString()))
                    {
                        notDeletedContainersHash.Add(lockedId);
                    }
                }

                // Delete all caches in registry
                foreach (var item in containersInRegistry)
                {
                    if (item.Value.Count > 0)
                    {
                        // The value list holds the branch the key was found under, and the guard
                        // above skips an entry with no branch. The branch becomes the parent path
                        // and the number the subkey, so branch "SYSTEM\SWS_CACHE\" with key "7"
                        // removes SYSTEM\SWS_CACHE\7 and its subtree.
                        _registryCacheManager.DeleteRegistryCache(item.Value[0], Logger, item.Key, listExceptions);
                    }
                }

                // Remove all information in registry caches in metadata manager
                var cachedMetadataIdsRegistry = _metadataManager.GetMetadataIdsForRegistryCache($"C:{GetCacheDirectory()}", Logger, listExceptions);

                // Remove all locked containers
                foreach (var lockedId in lockedContainerIds)
                {
                    if (cachedMetadataIdsRegistry.Remove(lockedId))
                    {
                        notDeletedContainersHash.Add(lockedId);
                    }
                }

                foreach (var cachedId in cachedMetadataIdsRegistry)
                {
                    // Clears the registry markers (RegCachedMetaData and RegDeletedMetaData) of
                    // every unlocked id, using the same rules as the file-cache markers.
                    _metadataManager.DeleteMetadataForRegistryCache($"C:{GetCacheDirectory()}", cachedId, Logger, listExceptions);
                }

                // Remove generic metadata information
                var containerMetadataIds = _metadataManager.GetContainerMetadataIds($"C:{GetCacheDirectory()}", Logger, listExceptions);

                // Remove all locked containers
                foreach (var lockedId in lockedContainerIds)
                {
                    // The saved-session records get their own locked-id filter, so a locked id
                    // that has only a saved record still appears in notDeletedContainers.
                    if (containerMetadataIds.Remove(lockedId))
                    {
                        notDeletedContainersHash.Add(lockedId);
                    }
                }

                foreach (var item in containerMetadataIds)
                {
                    // Saved-session records are cleared last, after the caches and their markers.
                    _metadataManager.DeleteGenericMetadataForContainer($"C:{GetCacheDirectory()}", item, Logger, listExceptions);
                }
            }

            // Only locked ids that had something to keep are reported, in hash-set order rather
            // than in id order.
            notDeletedContainers = notDeletedContainersHash.ToList();

            // An empty list means that no helper reported a failure. It does not show that
            // anything existed to delete.
            return listExceptions;
        }

        /// <summary> Deletes the container. </summary>
        /// <param name="ContainerId">The sws container identifier.</param>
        /// <param name="Logger">The logger.</param>
        public List<Exception> DeleteContainer(uint ContainerId, ILogger Logger)
        {
            var listExceptions = new List<Exception>();

            // Unlike DeleteAllContainers, this method has no locked-id check: the container is
            // removed from every source unconditionally.
            lock (_cacheLocker)
            {
                // Get all containers in file system
                var containersInFileSystem = _fileCacheManager.GetContainersNumberInFileSystem(GetCacheDirectory(), Logger, listExceptions);

                // Remove file caches from file system
                if (containersInFileSystem.ContainsKey(ContainerId.ToString()))
                {
                    // Removes the container's directory on each fixed drive where the scan found
                    // it. An id with no directory skips this step.
                    foreach (var pathToCache in containersInFileSystem[ContainerId.ToString()])
                    {
                        _fileCacheManager.DeleteFileCache(pathToCache, Logger, listExceptions);
                    }
                }

                // Get all containers in registry
                var containersInRegistry = _registryCacheManager.GetContainersNumberInRegistry(GetCacheRegistryBranch(), Logger, listExceptions);

                // Remove registry caches
                if (containersInRegistry.ContainsKey(ContainerId.ToString()) && containersInRegistry[ContainerId.ToString()].Count > 0)
                {
                    // Only the first branch is used; the registry scan stores exactly one branch
                    // per key.
                    _registryCacheManager.DeleteRegistryCache(containersInRegistry[ContainerId.ToString()][0], Logger, ContainerId.ToString(), listExceptions);
                }

                // Remove all information in metadata manager for file
                _metadataManager.DeleteMetadataForFileCache($"C:{GetCacheDirectory()}", ContainerId, Logger, listExceptions);

                // Remove all information in metadata manager for registry
                _metadataManager.DeleteMetadataForRegistryCache($"C:{GetCacheDirectory()}", ContainerId, Logger, listExceptions);

                // Remove generic metadata information
                _metadataManager.DeleteGenericMetadataForContainer($"C:{GetCacheDirectory()}", ContainerId, Logger, listExceptions);
            }

            // The three metadata deletes above run whether or not a cache was found, and missing
            // marker or record files are not treated as errors, so an id that is unknown
            // everywhere returns an empty list.
            return listExceptions;
        }

        /// <summary> Gets all containers. </summary>
        /// <param name="Logger">The logger.</param>
        /// <returns>List of All SandBoxContainerIDs </returns>
        public Tuple<IList<uint>, IList<Exception>> GetAllContainers(ILogger Logger)
        {
            var listExceptions = new List<Exception>();

            // The same lock as the deletes is held, so the union below is not taken while another
            // manager is part-way through a deletion.
            lock (_cacheLocker)
            {
                // Get all containers in registry
                var containersInRegistry = _registryCacheManager.GetContainersNumberInRegistry(GetCacheRegistryBranch(), Logger, listExceptions);

                // Get all containers from file system
                var containersInFileSystem = _fileCacheManager.GetContainersNumberInFileSystem(GetCacheDirectory(), Logger, listExceptions);

                // Marker files are read from drive C only, while cache directories are scanned on
                // every fixed drive.
                var containersFromMetadataFileSystem = _metadataManager.GetMetadataIdsForFileCache($"C:{GetCacheDirectory()}", Logger, listExceptions);

                var containersFromMetadataRegistry = _metadataManager.GetMetadataIdsForRegistryCache($"C:{GetCacheDirectory()}", Logger, listExceptions);

                // Ids are merged as strings, so a number seen in several sources collapses to one
                // entry. Saved-session records alone never make an id appear, because
                // GetContainerMetadataIds is not consulted here.
                var allContainerIds = new HashSet<string>(containersInFileSystem.Keys);

                foreach (var registryKey in containersInRegistry.Keys)
                {
                    allContainerIds.Add(registryKey);
                }

                foreach (var id in containersFromMetadataFileSystem)
                {
                    allContainerIds.Add(id.ToString());
                }

                foreach (var id in containersFromMetadataRegistry)
                {
                    allContainerIds.Add(id.ToString());
                }

                // Parsing before sorting gives numeric order: "10" and "9" come out as 9, 10
                // rather than in text order 10, 9.
                var containers = allContainerIds.Select(x => uint.Parse(x)).OrderBy(c => c).ToList();

                // The exceptions are returned next to the ids rather than thrown, so a partial
                // listing is still usable.
                return new Tuple<IList<uint>, IList<Exception>>(containers, listExceptions);
            }
        }

        /// <summary> Save generic information about container for accessing caches later. </summary>
        /// <param name="Logger">The logger.</param>
        /// <param name="session">The SwsSession.</param>
        public void SaveContainer(ILogger Logger, SwsSession session)
        {
            // Saves information about sandbox container
            var listExceptions = new List<Exception>();

            // The session's own ContainerID takes priority. When it is null, the session Id is
            // used as the container number, which becomes the record's file extension.
            var containerId = session.ContainerID ?? session.Id;

            // Unlike the deletes, this call passes the configured path without the "C:" prefix and
            // does not take _cacheLocker. ReadContainer does the same. Failures collected in
            // listExceptions are not returned to the caller.
            _metadataManager.SaveMetadataForContainer(GetCacheDirectory(), containerId, session, Logger, listExceptions);
        }

        /// <summary> Read generic information about container, for accessing caches later. </summary>
        /// <param name="Logger">The logger.</param>
        /// <param name="containerID">The container identifier.</param>
        public SwsSession ReadContainer(ILogger Logger, uint containerID)
        {
            // Reads information about sandbox container
            var listExceptions = new List<Exception>();

            // In this case containerID goes like file name (second part)
            return _metadataManager.ReadMetadataForContainer(GetCacheDirectory(), containerID, Logger, listExceptions);
        }

        private string GetCacheDirectory()
        {
            // Registry.GetValue returns null when the key is absent and the supplied empty default
            // when only the value is missing. The check below turns both cases into the fallback.
            var dirCache = (string)Registry.GetValue(@"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Services\SwsFileMonitor\Parameters\", "CachePath", string.Empty);

            if (string.IsNullOrEmpty(dirCache))
            {
                // The fallback is rooted but carries no drive letter, so callers put a drive in
                // front of it, either "C:" or a drive root.
                dirCache = @"\SandboxCache";
            }

            return dirCache;
        }

        private string GetCacheRegistryBranch()
        {
            var dirCache = (string)Registry.GetValue(@"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Services\SwsRegistryMonitor\Parameters\", "CachePath", string.Empty);

            if (string.IsNullOrEmpty(dirCache))
            {
                // The default branch ends in a backslash. DeleteRegistryCache accepts a parent
                // path with or without a trailing backslash.
                dirCache = @"SYSTEM\SWS_CACHE\";
            }

            // A single leading backslash is dropped so the value can be used as a path under
            // LocalMachine: "\SYSTEM\X" becomes "SYSTEM\X".
            return dirCache[0] == '\\' ? dirCache.Substring(1) : dirCache;
        }

        /// <summary>Cleans all sws records exists in cahces using SWS driver.</summary>
        /// <param name="Logger">The logger.</param>
        public List<Exception> CleanAll(ILogger logger)
        {
            // Removes whole cache roots rather than numbered children, so locked containers are
            // not spared, and this method does not take _cacheLocker.
            List<Exception> exceptions = new List<Exception>();
            try
            {
                // Builds the cache root on each fixed drive. Drive name "D:\" plus "\SandboxCache"
                // gives "D:\\SandboxCache", which GetFullPath normalizes to "D:\SandboxCache".
                var cacheDirs = DriveInfo.GetDrives()
                    .Where(drive => drive.DriveType == DriveType.Fixed)
                    .ToList()
                    .Select(drive => drive.Name)
                    .ToList()
                    .Select((drive) => Path.GetFullPath(drive + GetCacheDirectory()))
                    .ToList();

                // Drives without a cache root are dropped, so no not-found error is recorded for
                // them.
                cacheDirs.RemoveAll(dir => !Directory.Exists(dir));

                foreach (var cacheDir in cacheDirs)
                {
                    // Passing the root itself deletes the directory along with its contents,
                    // including the marker and saved-session files kept in the drive-C root.
                    _fileCacheManager.DeleteFileCache(cacheDir, logger, exceptions);
                }

                // An empty subkey makes the combined key the branch itself, so the whole registry
                // branch is the target.
                _registryCacheManager.DeleteRegistryCache(GetCacheRegistryBranch(), logger, "", exceptions);
            }
            catch (Exception ex)
            {
                // Catches failures outside the helpers, such as drive enumeration. Every step
                // after the failing one is skipped.
                exceptions.Add(ex);
            }

            return exceptions;
        }

        /// <summary>
        /// This field is static, so every SwsContainerManager in the process shares one lock and
        /// two managers cannot interleave their scans and deletes.
        /// </summary>
        private static object _cacheLocker = new object();
        private readonly InternalInterfaces.IFileCacheManager _fileCacheManager;
        private readonly InternalInterfaces.IRegistryCacheManager _registryCacheManager;
        private readonly InternalInterfaces.IMetadataManager _metadataManager;
    }
}
