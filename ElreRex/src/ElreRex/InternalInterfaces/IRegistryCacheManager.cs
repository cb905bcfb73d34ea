using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;

namespace ElreRex.InternalInterfaces
{
    /// <summary>
    /// Lists and clears registry cache entries; failures are logged and optionally collected.
    /// </summary>
    public interface IRegistryCacheManager
    {
        /// <summary>
        /// Löscht alle Inhalte in einem Registry Part 
        /// </summary>
        void DeleteRegistryCache(string path, ILogger Logger, string subkey, List<Exception> listExceptions = null);
       
        /// <summary>
        /// Ermittelt alle Container in registry
        /// </summary>
        IDictionary<string, List<string>> GetContainersNumberInRegistry(string cacheRegDirectory, ILogger Logger, List<Exception> listErrors = null);
    }
}
