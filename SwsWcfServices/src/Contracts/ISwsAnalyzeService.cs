using System.ServiceModel;
using SwsWcfServices.DataContracts;

namespace SwsWcfServices.Contracts
{
    /// <summary>
    /// Service contract for AnalyzeService (Static program analyzing)
    /// </summary>
    [ServiceContract]
    public interface ISwsAnalyzeService
    {
        #region Public methods

        /// <summary>
        /// Set key in registry for enabling/disabling static analyze
        /// </summary>
        /// <param name="setAnalyzeServiceRegistryKeyRequest">Request for set key in registry</param>
        /// <returns>Information about success</returns>
        [OperationContract]
        SetAnalyzeServiceRegistryKeyResponse SetAnalyzeServiceRegistryKey(SetAnalyzeServiceRegistryKeyRequest setAnalyzeServiceRegistryKeyRequest);

        /// <summary>
        /// Get state of static analyze from registry
        /// </summary>
        /// <param name="getAnalyzeServiceRegistryKeyRequest">Request for get state of static analyze</param>
        /// <returns>Information about state of static analyze</returns>
        [OperationContract]
        GetAnalyzeServiceRegistryKeyResponse GetAnalyzeServiceRegistryKey(GetAnalyzeServiceRegistryKeyRequest getAnalyzeServiceRegistryKeyRequest);

        /// <summary>
        /// Opens file for analyzing
        /// </summary>
        /// <param name="openFileForAnalyzeRequest"> Request to opening file for programm analyzing</param>
        /// <returns>File descriptor</returns>
        [OperationContract]
        OpenFileForAnalyzeResponse OpenFileForAnalyze(OpenFileForAnalyzeRequest openFileForAnalyzeRequest);

        /// <summary>
        /// Change state of analyzer
        /// </summary>
        /// <param name="softModeState">Soft mode state</param>
        /// <returns>True or false flag</returns>
        [OperationContract]
        bool SwitchAnalyzeMode(bool softModeState);

        #endregion
    }
}
