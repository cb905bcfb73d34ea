/*
 * Deletes container cache directories on disk and finds them across all fixed drives. Deletion
 * first makes the current Windows account the owner of each directory and file and grants it full
 * control. It then clears attributes and removes contents depth-first, so items whose permissions
 * or read-only flag would block deletion can still be removed. Discovery lists the top-level
 * folders of the cache root on each fixed drive and groups the all-digit names by that name. Both
 * methods report failures by logging them and adding them to an optional caller list.
 */
using Microsoft.Extensions.Logging;
using SwsCommon.DataContracts;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text.RegularExpressions;

namespace ElreRex
{
    /// <summary> Cache manager to process all file caches. </summary>
    internal class SwsFileCacheManager : InternalInterfaces.IFileCacheManager
    {
        /// <summary>
        /// Matches names made only of ASCII digits, e.g. "12", but not "12a" or an empty name.
        /// </summary>
        private readonly Regex _regexGetDigits = new Regex("^[0-9]+$");
        /// <summary> Deletes all caches for SWS container. </summary>
        /// <param name="path">Path.</param>
        /// <param name="Logger">The logger.</param>
        /// <param name="listExceptions">The list exceptions.</param>
        public void DeleteFileCache(string path, ILogger Logger, List<Exception> listExceptions = null)
        {
            try
            {
                // Ownership and access rules are written for the account running the process,
                // whose SID is translated to an account name.
                var userIdentity = System.Security.Principal.WindowsIdentity.GetCurrent().User;
                var ntAccount = userIdentity.Translate(typeof(System.Security.Principal.NTAccount));

                DirectorySecurity dirSecurity = new DirectorySecurity();
                FileSystemAccessRule rule = new FileSystemAccessRule(ntAccount, FileSystemRights.FullControl, AccessControlType.Allow);
                dirSecurity.SetOwner(ntAccount);

                // The owner is applied on its own first. Once the account owns the directory it
                // may rewrite the permissions, which the second call does with the full-control
                // rule added.
                Directory.SetAccessControl(path, dirSecurity);
                dirSecurity.AddAccessRule(rule);
                Directory.SetAccessControl(path, dirSecurity);
                // Clears read-only and other attributes on the directory so that the final delete
                // is not refused.
                File.SetAttributes(path, FileAttributes.Normal);

                // The directory is listed once, before any deletes, so entries added later are not
                // seen and will make the final directory delete fail.
                var innerFiles = Directory.GetFiles(path);
                var innerDirs = Directory.GetDirectories(path);

                foreach (var innerFile in innerFiles)
                {
                    try
                    {
                        // Ownership is taken using the file's current security first. A fresh
                        // descriptor holding only the owner and the full-control rule is then
                        // written.
                        var fileSecurity = File.GetAccessControl(innerFile);
                        fileSecurity.SetOwner(ntAccount);

                        File.SetAccessControl(innerFile, fileSecurity);

                        fileSecurity = new FileSecurity();
                        fileSecurity.SetOwner(ntAccount);
                        fileSecurity.AddAccessRule(rule);
                        File.SetAccessControl(innerFile, fileSecurity);
                    }
                    catch (Exception ex)
                    {
                        // Permission and attribute failures are only logged. The delete below is
                        // tried anyway, and only its failure goes to listExceptions.
                        Logger.LogError(ex, ex.Message);
                    }
                   
                    try
                    {
                        File.SetAttributes(innerFile, FileAttributes.Normal);
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError(ex, ex.Message);
                    }
                    
                    try
                    {
                        File.Delete(innerFile);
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

                foreach (var innerDir in innerDirs)
                {
                    // Links are removed without recursing, so their targets are left alone. Their
                    // ACL is not written, as that goes through to the target; the full control on
                    // the parent, granted above, lets the link be deleted.
                    if (SwsCommon.SwsNative.CheckFileOrDirIsSymbolicLink(innerDir))
                    {
                        File.SetAttributes(innerDir, FileAttributes.Normal);

                        // This non-recursive delete removes only the link. A failure here is
                        // caught by the outer handler, which ends the call and leaves the
                        // remaining entries and this directory in place.
                        Directory.Delete(innerDir, false);
                    }
                    else
                    {
                        // The recursive call handles the subdirectory's ownership, contents and
                        // removal, and records its failures in the same list.
                        DeleteFileCache(innerDir, Logger, listExceptions);
                    }
                }

                try
                {
                    // The delete is non-recursive, so it succeeds only if every child above was
                    // removed. Otherwise the failure is recorded so the caller sees it.
                    Directory.Delete(path, false);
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
            catch (Exception ex)
            {
                // Reached when the directory itself cannot be taken over, listed or cleared, in
                // which case none of the remaining contents are touched.
                if (listExceptions != null)
                {
                    listExceptions.Add(ex);
                }

                Logger.LogError(ex, ex.Message);
            }
        }

        /// <summary>Gets all containers number in file system.</summary>
        /// <param name="cacheDirectory">The cache directory.</param>
        /// <param name="Logger">The logger.</param>
        /// <param name="listErrors">The list errors.</param>
        /// <returns>All containers number in file system.</returns>
        public IDictionary<string, List<string>> GetContainersNumberInFileSystem(string cacheDirectory, ILogger Logger, List<Exception> listErrors = null)
        {
            // Maps each numeric folder name to every full path where that folder was found.
            var retCollection = new Dictionary<string, List<string>>();

            try
            {
                // There is one candidate root per fixed drive, e.g. "C:\SandboxCache". Drives that
                // are not of the fixed type are not scanned.
                var cacheDirs = DriveInfo.GetDrives()
                    .Where(drive => drive.DriveType == DriveType.Fixed)
                    .ToList()
                    .Select(drive => drive.Name)
                    .ToList()
                    .Select((drive) => System.IO.Path.GetFullPath(drive + cacheDirectory))
                    .ToList();

                var pathsToContainers = new List<string>();

                foreach (var cacheDir in cacheDirs)
                {
                    try
                    {
                        // Drives without the root are skipped. A drive that fails to list is
                        // logged but not added to listErrors, and the scan moves on to the next
                        // drive.
                        if (Directory.Exists(cacheDir))
                        {
                            pathsToContainers.AddRange(Directory.GetDirectories(cacheDir, "*", SearchOption.TopDirectoryOnly));
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError(ex, ex.Message);
                        continue;
                    }
                }

                foreach (var pathContainer in pathsToContainers)
                {
                    // The folder name is the last path segment. Removing empty entries means a
                    // trailing separator still leaves the name last.
                    var splittedPath = pathContainer.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);

                    if (splittedPath.Length == 0)
                    {
                        continue;
                    }

                    var containerName = splittedPath[splittedPath.Length - 1];

                    if (_regexGetDigits.IsMatch(containerName))
                    {
                        // The same number on several drives collects all its paths under one key:
                        // "C:\SandboxCache\12" and "D:\SandboxCache\12" both land under "12".
                        if (retCollection.ContainsKey(containerName))
                        {
                            retCollection[containerName].Add(pathContainer);
                        }
                        else
                        {
                            retCollection[containerName] = new List<string> { pathContainer };
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On an unexpected failure, the entries gathered so far are still returned.
                if (listErrors != null)
                {
                    listErrors.Add(ex);
                }

                Logger.LogError(ex, ex.Message);
            }

            return retCollection;
        }
    }
}
