/*
 * Keeps per-container marker files and saved-session records in a cache directory, naming each
 * file by its kind, a dot and the container number, e.g. "FileCachedMetaData.7". Listing methods
 * recover the numbers from the file extensions, delete methods remove the files for one number,
 * and the session methods write and read an SwsSession as JSON using Newtonsoft.Json. File-cache
 * and registry-cache markers each come in a cached and a deleted form, and both forms count toward
 * the same id. Each method catches its own exceptions and adds them to an optional caller list.
 */
using Microsoft.Extensions.Logging;
using SwsCommon.DataContracts;
using SwsCommon.Extensions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ElreRex
{
    /// <summary> Metadata manager, used for managing cache generic information </summary>
    internal class SwsMetadataManager : InternalInterfaces.IMetadataManager
    {
        /// <summary>Gets the metadata ids for all file caches.</summary>
        /// <param name="cacheDirectory">The cache directory.</param>
        /// <param name="listExceptions">The list exceptions.</param>
        /// <returns>List of all Windows Sandbox container ids.</returns>
        public List<uint> GetMetadataIdsForFileCache(string cacheDirectory, ILogger logger, List<Exception> listExceptions = null)
        {
            // Using a set means an id with both a cached and a deleted marker is listed once:
            // FileCachedMetaData.7 and FileDeletedMetaData.7 give a single 7.
            var cachedMetadataIds = new HashSet<uint>();

            try
            {
                // Create list of all files in the directory
                var cachedMetadata = Directory.GetFiles(cacheDirectory, "FileCachedMetaData.*");

                foreach (var fileMetadata in cachedMetadata)
                {
                    // GetExtension takes the text after the last dot. "FileCachedMetaData.42"
                    // yields "42" and is kept, while "FileCachedMetaData.42.bak" yields "bak" and
                    // is skipped silently, as is a number beyond the uint range.
                    if (uint.TryParse(System.IO.Path.GetExtension(fileMetadata).Trim(new char[] { '.' }), out uint containerId))
                    {
                        cachedMetadataIds.Add(containerId);
                    }
                }

                // Create list of all files in the directory
                var deletedMetadata = Directory.GetFiles(cacheDirectory, "FileDeletedMetaData.*");

                foreach (var fileMetadata in deletedMetadata)
                {
                    if (uint.TryParse(System.IO.Path.GetExtension(fileMetadata).Trim(new char[] { '.' }), out uint containerId))
                    {
                        cachedMetadataIds.Add(containerId);
                    }
                }

                logger.SuccessOperation(nameof(GetMetadataIdsForFileCache));
            }
            catch (Exception ex)
            {
                if (listExceptions != null)
                {
                    listExceptions.Add(ex);
                }

                logger.WriteOnlyOneError(ex);
            }

            // Ids come out in hash-set order, not in id order. If the listing fails part-way, the
            // ids already found are still returned.
            return cachedMetadataIds.ToList();
        }

        /// <summary>Gets the metadata ids for all cached registries.</summary>
        /// <param name="cacheDirectory">The cache directory.</param>
        /// <param name="listExceptions">The list exceptions.</param>
        /// <returns>List of all Windows Sandbox container ids.</returns>
        public List<uint> GetMetadataIdsForRegistryCache(string cacheDirectory, ILogger logger, List<Exception> listExceptions = null)
        {
            // Uses the same scheme as the file-cache listing, but for the RegCachedMetaData and
            // RegDeletedMetaData markers.
            var cachedMetadataIds = new HashSet<uint>();

            try
            {
                // Create list of all files in the directory
                var cachedMetadata = Directory.GetFiles(cacheDirectory, "RegCachedMetaData.*");

                foreach (var fileMetadata in cachedMetadata)
                {
                    if (uint.TryParse(System.IO.Path.GetExtension(fileMetadata).Trim(new char[] { '.' }), out uint containerId))
                    {
                        cachedMetadataIds.Add(containerId);
                    }
                }

                // Create list of all files in the directory
                var deletedMetadata = Directory.GetFiles(cacheDirectory, "RegDeletedMetaData.*");

                foreach (var fileMetadata in deletedMetadata)
                {
                    if (uint.TryParse(System.IO.Path.GetExtension(fileMetadata).Trim(new char[] { '.' }), out uint containerId))
                    {
                        cachedMetadataIds.Add(containerId);
                    }
                }

                logger.SuccessOperation(nameof(GetMetadataIdsForRegistryCache));
            }
            catch (Exception ex)
            {
                if (listExceptions != null)
                {
                    listExceptions.Add(ex);
                }

                logger.WriteOnlyOneError(ex);
            }

            return cachedMetadataIds.ToList();
        }

        /// <summary>Deletes the metadata for file cache.</summary>
        /// <param name="cacheDirectory">The cache directory.</param>
        /// <param name="containerId">The container id.</param>
        /// <param name="listExceptions">The list exceptions.</param>
        public void DeleteMetadataForFileCache(string cacheDirectory, uint containerId, ILogger logger, List<Exception> listExceptions = null)
        {
            try
            {
                // Both names are built from the same directory and id, e.g. "C:\SandboxCache" and
                // 7 give "C:\SandboxCache\FileCachedMetaData.7" and
                // "C:\SandboxCache\FileDeletedMetaData.7".
                var metadataPathNewMachine = string.Format("{0}\\{1}.{2}", cacheDirectory, "FileCachedMetaData", containerId);
                var metadataPathDelete = string.Format("{0}\\{1}.{2}", cacheDirectory, "FileDeletedMetaData", containerId);

                // Missing files are skipped, so deleting an id that has no markers is not an
                // error. If the first delete throws, the second is not attempted.
                if (File.Exists(metadataPathNewMachine))
                {
                    File.Delete(metadataPathNewMachine);
                }

                if (File.Exists(metadataPathDelete))
                {
                    File.Delete(metadataPathDelete);
                }

                logger.SuccessOperation(nameof(DeleteMetadataForFileCache));
            }
            catch (Exception ex)
            {
                if (listExceptions != null)
                {
                    listExceptions.Add(ex);
                }

                logger.WriteOnlyOneError(ex);
            }
        }

        /// <summary>Deletes the metadata for registry cache.</summary>
        /// <param name="cacheDirectory">The cache directory.</param>
        /// <param name="containerId">The container id.</param>
        /// <param name="listExceptions">The list exceptions.</param>
        public void DeleteMetadataForRegistryCache(string cacheDirectory, uint containerId, ILogger logger, List<Exception> listExceptions = null)
        {
            try
            {
                // Registry markers follow the same two-form naming and delete rules as the
                // file-cache markers.
                var metadataPathNewMachine = string.Format("{0}\\{1}.{2}", cacheDirectory, "RegCachedMetaData", containerId);
                var metadataPathDelete = string.Format("{0}\\{1}.{2}", cacheDirectory, "RegDeletedMetaData", containerId);

                if (File.Exists(metadataPathNewMachine))
                {
                    File.Delete(metadataPathNewMachine);
                }

                if (File.Exists(metadataPathDelete))
                {
                    File.Delete(metadataPathDelete);
                }

                logger.SuccessOperation(nameof(DeleteMetadataForRegistryCache));
            }
            catch (Exception ex)
            {
                if (listExceptions != null)
                {
                    listExceptions.Add(ex);
                }

                logger.WriteOnlyOneError(ex);
            }
        }

        /// <summary>Saves the metadata for container.</summary>
        /// <param name="cacheDirectory">The cache directory.</param>
        /// <param name="containerId">The container id.</param>
        /// <param name="session">The session.</param>
        /// <param name="listExceptions">The list exceptions.</param>
        public void SaveMetadataForContainer(string cacheDirectory, uint containerId, SwsSession session, ILogger Logger, List<Exception> listExceptions = null)
        {
            try
            {
                // There is one record per container id, and File.CreateText overwrites an existing
                // file, so a later save for the same id replaces the earlier record.
                var metadataPath = string.Format("{0}\\{1}.{2}", cacheDirectory, "ContainerSavedMetaData", containerId);
                // The using block flushes and closes the writer. If the directory does not exist,
                // CreateText throws and the failure is handled by the catch.
                using (StreamWriter file = File.CreateText(metadataPath))
                {
                    var serializer = new Newtonsoft.Json.JsonSerializer();
                    serializer.Serialize(file, session);
                }
            }
            catch (Exception ex)
            {
                if (listExceptions != null)
                {
                    listExceptions.Add(ex);
                }

                Logger.LogError(ex, ex.Message);
            }
        }

        /// <summary>Read generic metadata for container.</summary>
        /// <param name="cacheDirectory">The cache directory.</param>
        /// <param name="containerId">The container id.</param>
        /// <param name="Logger">The logger.</param>
        /// <param name="listExceptions">The list exceptions.</param>
        public SwsSession ReadMetadataForContainer(string cacheDirectory, uint containerId, ILogger Logger, List<Exception> listExceptions = null)
        {
            try
            {
                // Reads the record that SaveMetadataForContainer wrote for the same directory and
                // id.
                var containerSavedPath = string.Format("{0}\\{1}.{2}", cacheDirectory, "ContainerSavedMetaData", containerId);

                // This initial object is replaced by the deserialized value, or dropped if an
                // exception is thrown.
                SwsSession item = new SwsSession();
                using (StreamReader file = File.OpenText(containerSavedPath))
                {
                    item = (SwsSession)new Newtonsoft.Json.JsonSerializer().Deserialize(file, typeof(SwsSession));
                }

                return item;
            }
            catch (Exception ex)
            {
                if (listExceptions != null)
                {
                    listExceptions.Add(ex);
                }

                Logger.LogError(ex, ex.Message);

                // A missing or unreadable record gives null, so callers must handle a null
                // session.
                return null;
            }
        }

        /// <summary>Gets all container metadata ids.</summary>
        /// <param name="cacheDirectory">The cache directory.</param>
        /// <param name="listExceptions">The list exceptions.</param>
        /// <returns>List of all container metadata ids.</returns>
        public List<uint> GetContainerMetadataIds(string cacheDirectory, ILogger logger, List<Exception> listExceptions = null)
        {
            // Lists only saved-session records. Marker files are listed by the two methods above.
            var cachedMetadataIds = new HashSet<uint>();

            try
            {
                // Create list of all files in the directory
                var cachedMetadata = Directory.GetFiles(cacheDirectory, "ContainerSavedMetaData.*");

                foreach (var fileMetadata in cachedMetadata)
                {
                    if (uint.TryParse(System.IO.Path.GetExtension(fileMetadata).Trim(new char[] { '.' }), out uint containerId))
                    {
                        cachedMetadataIds.Add(containerId);
                    }
                }

                logger.SuccessOperation(nameof(GetMetadataIdsForFileCache));
            }
            catch (Exception ex)
            {
                if (listExceptions != null)
                {
                    listExceptions.Add(ex);
                }

                logger.WriteOnlyOneError(ex);
            }

            return cachedMetadataIds.ToList();
        }

        /// <summary>Deletes the generic metadata for container.</summary>
        /// <param name="cacheDirectory">The cache directory.</param>
        /// <param name="containerId">The container id.</param>
        /// <param name="listExceptions">The list exceptions.</param>
        public void DeleteGenericMetadataForContainer(string cacheDirectory, uint containerId, ILogger logger, List<Exception> listExceptions = null)
        {
            try
            {
                // Only the saved-session record is removed here. Cache markers are handled by the
                // file and registry marker delete methods.
                var metadataPath = string.Format("{0}\\{1}.{2}", cacheDirectory, "ContainerSavedMetaData", containerId);

                if (File.Exists(metadataPath))
                {
                    File.Delete(metadataPath);
                }

                logger.SuccessOperation(nameof(DeleteGenericMetadataForContainer));
            }
            catch (Exception ex)
            {
                if (listExceptions != null)
                {
                    listExceptions.Add(ex);
                }

                logger.WriteOnlyOneError(ex);
            }
        }
    }
}
