/*
 * Finds and deletes per-container registry caches under one branch of HKEY_LOCAL_MACHINE. Each
 * all-digit subkey of the branch is one container. Listing returns those numbers together with the
 * branch they came from, and the delete method takes the branch back as its parent path and the
 * number as its subkey. Before removal, the current Windows account is made owner of each key and
 * granted full control. Deletion walks the subtree depth-first and removes registry symbolic links
 * through native calls instead of following them.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text.RegularExpressions;

namespace ElreRex
{
    /// <summary> Cache manager to process all registry caches. </summary>
    internal class SwsRegistryCacheManager : InternalInterfaces.IRegistryCacheManager
    {
        /// <summary>
        /// Matches subkey names made only of ASCII digits, e.g. "7" but not "7a".
        /// </summary>
        private readonly Regex _regexGetDigits = new Regex("^[0-9]+$");

        /// <summary> Sets the owner and access rule for registry by key.</summary>
        /// <param name="keySetupAccess">The key.</param>
        /// <param name="Logger">The logger.</param>
        /// <param name="listExceptions">The list exceptions.</param>
        private void SetOwnerAndAccessRuleForKeyRegistry(string keySetupAccess, ILogger Logger, List<Exception> listExceptions = null)
        {
            try
            {
                var userIdentity = System.Security.Principal.WindowsIdentity.GetCurrent().User;
                var ntAccount = userIdentity.Translate(typeof(System.Security.Principal.NTAccount));

                // Make the current user the owner of the key.
                using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(keySetupAccess, Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree, RegistryRights.TakeOwnership))
                {
                    // A missing key is skipped without an error. The next step opens the key again
                    // and skips it in the same way.
                    if (key != null)
                    {
                        var rSecurity = new RegistrySecurity();
                        rSecurity.SetOwner(ntAccount);
                        key.SetAccessControl(rSecurity);
                    }
                }

                // Grant full control of the key to the current user.
                using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(keySetupAccess, Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree, RegistryRights.ChangePermissions | RegistryRights.TakeOwnership))
                {
                    // The key is reopened with ChangePermissions added, which writing the access
                    // rule requires on top of the ownership right used above. The owner is written
                    // again together with the rule.
                    if (key != null)
                    {
                        RegistryAccessRule rule = new RegistryAccessRule(ntAccount, RegistryRights.FullControl, AccessControlType.Allow);

                        var rSecurity = new RegistrySecurity();
                        rSecurity.SetOwner(ntAccount);
                        rSecurity.AddAccessRule(rule);
                        key.SetAccessControl(rSecurity);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are recorded but not rethrown, so the caller still goes on to attempt
                // the delete.
                if(listExceptions != null)
                {
                    listExceptions.Add(ex);
                }
                 
                Logger.LogError(ex, ex.Message);
            }
        }

        /// <summary> Deletes all caches for SWS container. </summary>
        /// <param name="path">Path.</param>
        /// <param name="Logger">The logger.</param>
        /// <param name="subkey">The subkey key.</param>
        /// <param name="listExceptions">List exceptions</param>
        public void DeleteRegistryCache(string path, ILogger Logger, string subkey, List<Exception> listExceptions = null)
        {
            try
            {
                // Joins parent and child with exactly one backslash: both "SYSTEM\SWS_CACHE\" +
                // "7" and "SYSTEM\SWS_CACHE" + "7" give "SYSTEM\SWS_CACHE\7".
                var keySetupAccess = path.EndsWith("\\") ? path + subkey : path + "\\" + subkey;

                // A link is removed itself rather than recursed into, so the key it points to is
                // left in place.
                if (SwsCommon.SwsNative.CheckKeyRegistryIsSymbolicLink(keySetupAccess))
                {
                    SetOwnerAndAccessRuleForKeyRegistry(keySetupAccess, Logger, listExceptions);
                    SwsCommon.SwsNative.DeleteSymbolicLinkInRegistry(keySetupAccess);
                    return;
                }

                // Remove all existing caches.
                using (var key = Microsoft.Win32.Registry.LocalMachine)
                {
                    // The parent is opened writable so the child can be deleted from it. If the
                    // parent is missing, nothing happens and nothing is recorded.
                    using (var registryOpenResult = key.OpenSubKey(path, true))
                    {
                        if (registryOpenResult != null)
                        {
                            // Access is taken on the child before its children are listed, so keys
                            // that deny listing can still be walked.
                            SetOwnerAndAccessRuleForKeyRegistry(keySetupAccess, Logger, listExceptions);

                            var subKeySws = registryOpenResult.OpenSubKey(subkey, true);

                            if (subKeySws != null)
                            {
                                using (subKeySws)
                                {
                                    var names = subKeySws.GetSubKeyNames();
                                    foreach (var name in names)
                                    {
                                        // Each child goes through this same method with the
                                        // current key as its parent, so nested links are deleted
                                        // natively and every nested key gets the same ownership
                                        // change. A child's failure is recorded inside its own
                                        // call, and the loop continues.
                                        DeleteRegistryCache(keySetupAccess, Logger, name, listExceptions);
                                    }
                                }
                            }

                            // Passing false means no exception is thrown if the subkey is absent.
                            // Any children the loop could not remove go with the tree here.
                            registryOpenResult.DeleteSubKeyTree(subkey, false);
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if(listExceptions != null)
                {
                    listExceptions.Add(ex);
                }

                Logger.LogError(ex, ex.Message);
            }
        }

        /// <summary>Gets the containers number in registry.</summary>
        /// <param name="Logger">The logger.</param>
        /// <param name="cacheRegDirectory">The cache reg directory.</param>
        /// <param name="listErrors">The list errors.</param>
        /// <returns>All containers number in registry.</returns>
        public IDictionary<string, List<string>> GetContainersNumberInRegistry(string cacheRegDirectory, ILogger Logger, List<Exception> listErrors = null)
        {
            var retCollection = new Dictionary<string, List<string>>();

            try
            {
                using (var registeryRoot = Microsoft.Win32.Registry.LocalMachine)
                {
                    // The branch is opened read-only. A missing branch leaves the result empty
                    // without recording an error.
                    using (var registerySubKey = registeryRoot.OpenSubKey(cacheRegDirectory))
                    {
                        if (registerySubKey != null)
                        {
                            foreach (var name in registerySubKey.GetSubKeyNames())
                            {
                                if (_regexGetDigits.IsMatch(name))
                                {
                                    // Each container maps to a one-item list holding the branch,
                                    // which callers pass back to DeleteRegistryCache as the parent
                                    // path, with the number as the subkey.
                                    retCollection[name] = new List<string> { cacheRegDirectory ?? "" };
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if(listErrors != null)
                {
                    listErrors.Add(ex);
                }

                Logger.LogError(ex, ex.Message);
            }

            return retCollection;
        }
    }
}
