using System.Globalization;

namespace SwsCommon.Interfaces
{
    /// <summary>
    /// Read-only settings view for the UI. It declares no setters, so the UI cannot change service
    /// state through it.
    /// </summary>
    public interface IUiRegistryManager
    {
        #region Language
        /// <summary>
        /// Checks if SNS is in use by main SWS archive (subkey "subsystems").
        /// </summary>
        /// <returns>
        /// True if SNS is enabled and false if not.
        /// Return false if SNS registry key didn't exist.
        /// </returns>
        bool IsUseSns();

        /// <summary>
        /// Getting current language from registry.
        /// </summary>
        /// <remarks>
        /// Method checks the registry key of the service.
        /// If SNS is not using or key is not exist, method returns English.
        /// If SNS is using and registry key exists - method returns the corresponding language.
        /// </remarks>
        /// <returns>Return the current language or English language if SNS is not using</returns>
        CultureInfo GetLanguage();
        #endregion

        /// <summary>
        /// Reports whether SWS is enabled, the same flag the service-side contract reads.
        /// </summary>
        bool CheckIfEnabled();
    }
}
