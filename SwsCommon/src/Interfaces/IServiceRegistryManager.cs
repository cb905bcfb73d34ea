using System.Globalization;

namespace SwsCommon.Interfaces
{
    /// <summary>
    /// Settings contract for the service side, read from and written to the registry; the UI sees a
    /// narrower view through IUiRegistryManager.
    /// </summary>
    public interface IServiceRegistryManager
    {
        #region Language

        /// <summary>
        /// Checks if SNS is in use.
        /// </summary>
        /// <returns>flag value from registry as a bool or false if failed.</returns>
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
        System.Globalization.CultureInfo GetLanguage();

        #endregion

        /// <summary>
        /// Returns whether SWS is enabled; SetIsEnabledState writes the same state.
        /// </summary>
        bool CheckIfEnabled();

        /// <summary>
        /// Reads the auto trust check flag that SetAutoTrustCheckState writes.
        /// </summary>
        bool GetAutoTrustCheckState();

        /// <summary>
        /// Returns true only if the new auto trust check state was stored.
        /// </summary>
        bool SetAutoTrustCheckState(bool autoTrustState);

        /// <summary>
        /// Method for setting SWS state (enabled/disabled).
        /// </summary>
        /// <remarks>
        /// Cannot be used with analysis service enable parameter
        /// </remarks>
        /// <param name="isEnabled">
        /// State to set SWS.
        /// <see langword="true"/> - for enabling SWS; <see langword="false"/> - for disabling SWS
        /// </param>
        /// <returns><see langword="true"/>, if successfully otherwise - <see langword="false"/></returns>
        bool SetIsEnabledState(bool isEnabled);
        /// <summary>
        /// Method for checking the state of analyze soft mode
        /// </summary>
        /// <returns>State of analyze soft mode</returns>
        bool GetAnalyzeSoftModeState();

        /// <summary>
        /// Pairs with GetAnalyzeSoftModeState; returns true only if the new state was stored.
        /// </summary>
        bool SetAnalyzeSoftModeState(bool softModeState);

        /// <summary>
        /// Method for checking the state of analyze service.
        /// </summary>
        /// <returns>Returns registry key value or <see langword="false"/> if failed.</returns>
        bool GetAnalyzeServiceRegistryKey();

        /// <summary>
        /// Returns the logger flag; this contract declares no setter for it.
        /// </summary>
        bool GetLoggerState();

        #region Paths

        /// <summary>
        /// Retrieving AppLauncher path from registry. If failed - will retrieve the default one.
        /// </summary>
        /// <returns>Path to AppLauncher executable.</returns>
        string GetAppLauncherPath();

        /// <summary>
        /// Retrieving SandboxUI path from registry. If failed - will retrieve the default one.
        /// </summary>
        /// <returns>Path to SandboxUI executable.</returns>
        string GetSandboxUiPath();

        #endregion

        /// <summary>
        /// Adds a context option under targetSubKey, built from a title, a command line and an icon
        /// path; DeleteContextOption removes it by the same subkey.
        /// </summary>
        bool WriteContextOption(string titleOption, string targetSubKey, string command, string iconPath);

        /// <summary>
        /// Removes deletedSubKey from under targetSubKey, the subkey WriteContextOption used.
        /// </summary>
        bool DeleteContextOption(string targetSubKey, string deletedSubKey);

        /// <summary>
        /// Gets last engines version of selected component via given key.
        /// </summary>
        /// <param name="key">Unique key to receive last version of engine.</param>
        /// <returns>Number of version or 0, if failed.</returns>
        int GetLastVersion(string key);

        /// <summary>
        /// Writes new version of selected component via given key.
        /// </summary>
        /// <param name="key">Unique key to write a new version of engine.</param>
        /// <param name="value">Number of the new version.</param>
        /// <returns><see langword="true"/>, if successful; otherwise - <see langword="false"/>.</returns>
        bool WriteNewVersion(string key, int value);

        /// <summary>
        /// Gets last release date of selected component via given key.
        /// </summary>
        /// <param name="key">Unique key to receive last release date of engine.</param>
        /// <returns>Date of build or null, if failed.</returns>
        string GetLastReleaseDate(string key);

        /// <summary>
        /// Writes new release date of selected component via given key.
        /// </summary>
        /// <param name="key">Unique key to write a new release date of engine.</param>
        /// <param name="value">Date of the new build.</param>
        /// <returns><see langword="true"/>, if successful; otherwise - <see langword="false"/>.</returns>
        bool WriteNewReleaseDate(string key, string value);

        /// <summary>
        /// Method for setting analyze service state (enabled/disabled).
        /// </summary>
        /// <remarks>
        /// <para><c>Should not be used in session!</c></para>
        /// <para>Be careful when using this method! </para>
        /// <para>
        /// Enabling analyze service will set AWS state to disabled and <c>WILL</c> require a system reboot.
        /// </para>
        /// <para>
        /// Disabling analyze service does <c>NOT</c> affect anything or require a system reboot.
        /// </para>
        /// <para>
        /// <c>Cannot</c> be used with SWS enabled state parameter.
        /// </para>
        /// </remarks>
        /// <param name="newState">
        /// State to set analyze service.
        /// <see langword="true"/> - enabling analyze service
        /// (AWS will be disabled and a system reboot will be required)
        /// <see langword="false"/> - disabling analyze service
        /// </param>
        /// <returns><see langword="true"/>, if successfully otherwise - <see langword="false"/></returns>
        bool SetAnalyzeServiceRegistryKeyInner(bool newState);

        /// <summary>
        /// Registers the update component; returns false on failure.
        /// </summary>
        bool RegisterUpdateComponent();

        /// <summary>
        /// Reverses RegisterUpdateComponent; returns false on failure.
        /// </summary>
        bool UnregisterUpdateComponent();
    }
}
