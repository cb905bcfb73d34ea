/*
 * Reads and writes sandbox flags, paths, version numbers and release dates in the Windows
 * registry. The work is exposed through explicit implementations of a UI-facing and a
 * service-facing interface, which share a few private helpers. Boolean flags are stored as
 * integers 1 or 0, and a read returns true only for an int equal to 1, so a missing key, a missing
 * value or another value type all read as false. Most members catch exceptions and return false,
 * null, 0 or an empty string. GetCurrentLanguage, the analyze-key pair and the update-component
 * pair let exceptions reach the caller. Setters report true whenever no exception was thrown.
 */
using System;
using System.Globalization;
using System.ServiceProcess;
using Microsoft.Win32;
using SwsCommon;
using SwsCommon.Interfaces;

namespace SwsCommon.Utils
{
  /// <summary>
  /// Reads and writes sandbox settings under HKLM. Most accessors try the "Secret Net
  /// Studio\Client\Sandbox" key first and fall back to "Calnolia\Sandbox" only when the first key
  /// is absent.
  /// </summary>
  public class RegistryManager : IUiRegistryManager, IServiceRegistryManager
  {
    /// <summary>
    /// Reads the "UseSns" flag. Exceptions such as a security exception on key access are swallowed
    /// and give false, so callers cannot tell a denied read from an unset flag.
    /// </summary>
    private protected bool GetSnsEnvironmentState()
    {
      try
      {
        var rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Security Code\Secret Net Studio\Client\Sandbox") ?? Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Calnolia\Sandbox");
        var res = rk?.GetValue("UseSns");
        rk?.Close();
        return (res is int iRes) && (iRes == 1);
      }
      catch
      {
        return false;
      }
    }
    
    /// <summary>
    /// For the UI, "ProductLocale" is read from HKCU first and from HKLM only when HKCU has no
    /// value; the service reads HKLM alone. A missing or empty value throws, an unknown culture
    /// name makes the CultureInfo constructor throw, and the catch rethrows, so callers must handle
    /// failures. A stored "en-US" gives that culture.
    /// </summary>
    private protected CultureInfo GetCurrentLanguage(bool langForUi)
    {
      try
      {
        var rk = langForUi
          ? Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Security Code\Secret Net Studio") 
          : Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Security Code\Secret Net Studio");
        var res = rk?.GetValue("ProductLocale");
        if (langForUi && res == null)
        {
          // The HKCU handle is closed before the variable is reused for HKLM, so the first handle
          // is released.
          rk?.Close();
          rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Security Code\Secret Net Studio");
          res = rk?.GetValue("ProductLocale");
        }
        rk?.Close();
        if (string.IsNullOrEmpty(res?.ToString()))
          throw new Exception("Language key null or empty");
        return new CultureInfo(res.ToString());
      }
      catch (Exception e)
      {
        throw e;
      }
    }
    /// <summary>
    /// Both interface methods share one implementation and differ only in whether HKCU is
    /// consulted.
    /// </summary>
    CultureInfo IUiRegistryManager.GetLanguage() => GetCurrentLanguage(true);
    CultureInfo IServiceRegistryManager.GetLanguage() => GetCurrentLanguage(false);

    /// <summary>
    /// Reads the "IsEnabled" flag, which SetIsEnabledState writes together with the service start
    /// mode.
    /// </summary>
    private protected bool GetSubsystemState()
    {
      try
      {
        var rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Security Code\Secret Net Studio\Client\Sandbox") ?? Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Calnolia\Sandbox");
        var res = rk?.GetValue("IsEnabled");
        rk?.Close();
        return (res is int iRes) && (iRes == 1);
      }
      catch
      {
        return false;
      }
    }


    bool IUiRegistryManager.IsUseSns() => GetSnsEnvironmentState();
    bool IServiceRegistryManager.IsUseSns() => GetSnsEnvironmentState();
    
    bool IServiceRegistryManager.CheckIfEnabled() => GetSubsystemState(); 
    
    bool IUiRegistryManager.CheckIfEnabled() => GetSubsystemState();

    /// <summary>
    /// Reads the same "EnableAnalyzeFeature" value as GetAnalyzeServiceRegistryKey, but returns
    /// false on error instead of throwing.
    /// </summary>
    bool IServiceRegistryManager.GetAutoTrustCheckState()
    {
      try
      {
        var rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Security Code\Secret Net Studio\Client\Sandbox") ?? Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Calnolia\Sandbox");
        var res = rk?.GetValue("EnableAnalyzeFeature");
        rk?.Close();
        return (res is int iRes) && (iRes == 1);
      }
      catch
      {
        return false;
      }
    }

    bool IServiceRegistryManager.SetAutoTrustCheckState(bool autoTrustState)
    {
      try
      {
        var newState = autoTrustState ? 1 : 0;
        // Passing true opens the key writable; a read-only handle would make SetValue throw, which
        // the catch turns into false. The int argument is stored as a DWORD, which is the type the
        // readers' int check expects.
        var rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Security Code\Secret Net Studio\Client\Sandbox", true) ??
                 Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Calnolia\Sandbox", true);
        rk?.SetValue("EnableAnalyzeFeature", newState);
        rk?.Close();
        return true;
      }
      catch
      {
        return false;
      }
    }
    
    /// <summary>
    /// Usual use - only for SwsService
    /// </summary>
    bool IServiceRegistryManager.SetIsEnabledState(bool isEnabled)
    {
      try
      {
        var newState = isEnabled ? 1 : 0;
        var rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Security Code\Secret Net Studio\Client\Sandbox", true) ??
                 Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Calnolia\Sandbox", true);
        rk?.SetValue("IsEnabled", newState);
        rk?.Close();
        // The flag is written before the "SwsService" start mode is switched to Automatic or
        // Disabled. If the service change throws, the flag stays written but the method returns
        // false.
        using (var serviceController = new ServiceController("SwsService"))
        {
          ServiceHelper.ChangeStartMode(serviceController, isEnabled?ServiceStartMode.Automatic:ServiceStartMode.Disabled);
        }
        return true;
      }
      catch
      {
        return false;
      }
    }

    /// <summary>
    /// The soft-mode flag is stored as 1 or 0 under "AnalyzeSoftMode" and read with the same
    /// fallback as the other flags.
    /// </summary>
    bool IServiceRegistryManager.GetAnalyzeSoftModeState()
    {
      try
      {
        var rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Security Code\Secret Net Studio\Client\Sandbox") ?? Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Calnolia\Sandbox");
        var res = rk?.GetValue("AnalyzeSoftMode");
        rk?.Close();
        return (res is int iRes) && (iRes == 1);
      }
      catch
      {
        return false;
      }
    }

    bool IServiceRegistryManager.SetAnalyzeSoftModeState(bool softModeState)
    {
      try
      {
        var newSoftMode = softModeState ? 1 : 0;
        var rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Security Code\Secret Net Studio\Client\Sandbox", true) ??
                 Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Calnolia\Sandbox", true);
        rk?.SetValue("AnalyzeSoftMode", newSoftMode);
        rk?.Close();
        return true;
      }
      catch
      {
        return false;
      }
    }

    string IServiceRegistryManager.GetAppLauncherPath()
    {
      try
      {
        // The key is opened with write access even though it is only read here, so this read needs
        // the same rights as the setters; any failure yields null.
        var rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Security Code\Secret Net Studio\Client\Sandbox", true) ??
                 Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Calnolia\Sandbox", true);
        var res = rk?.GetValue("Launcher");
        rk?.Close();
        return res?.ToString();
      }
      catch
      {
        return null;
      }
    }
    
    string IServiceRegistryManager.GetSandboxUiPath()
    {
      try
      {
        // Also opened writable. It returns the "UiPath" value as text, or null when the value is
        // absent or opening fails.
        var rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Security Code\Secret Net Studio\Client\Sandbox", true) ??
                 Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Calnolia\Sandbox", true);
        var res = rk?.GetValue("UiPath");
        rk?.Close();
        return res?.ToString();
      }
      catch
      {
        return null;
      }
    }

    /// <summary>
    /// Under HKCR, this creates or opens targetSubKey and sets its default value to the menu title
    /// and its "icon" value to iconPath. It then sets the default value of targetSubKey\command to
    /// the command line. CreateSubKey opens keys that already exist, so repeating the call
    /// overwrites the values and creates no duplicates.
    /// </summary>
    bool IServiceRegistryManager.WriteContextOption(string titleOption, string targetSubKey, string command, string iconPath)
    {
      try
      {
        var parentTitle = Registry.ClassesRoot.CreateSubKey(targetSubKey);
        parentTitle?.SetValue(string.Empty, titleOption);
        parentTitle?.SetValue("icon", iconPath);
        var subTitle = Registry.ClassesRoot.CreateSubKey(targetSubKey + @"\command");
        subTitle?.SetValue(string.Empty, command);
        parentTitle?.Close();
        subTitle?.Close();
        return true;
      }
      catch
      {
        return false;
      }
    }
    
    bool IServiceRegistryManager.DeleteContextOption(string targetSubKey, string deletedSubKey)
    {
      try
      {
        // If targetSubKey is missing, parentkey is null and the method still returns true.
        // DeleteSubKeyTree throws when deletedSubKey is absent, and that case becomes false.
        var parentkey = Registry.ClassesRoot.OpenSubKey(targetSubKey, true);
        parentkey?.DeleteSubKeyTree(deletedSubKey);
        parentkey?.Close();
        return true;
      }
      catch
      {
        return false;
      }
    }

    /// <summary>
    /// Reads only the primary Version subkey, with no fallback. It returns the stored int, or 0
    /// when the value is missing, is not an int, or the read fails.
    /// </summary>
    int IServiceRegistryManager.GetLastVersion(string key)
    {
      try
      {
        var lastVersion = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Security Code\Secret Net Studio\Client\Sandbox\Version\");
        var res = lastVersion?.GetValue(key);
        lastVersion?.Close();
        return (res is int iRes) ? iRes : 0;
      }
      catch
      {
        return 0;
      }
    }
    
    bool IServiceRegistryManager.WriteNewVersion(string key, int value)
    {
      try
      {
        // OpenSubKey does not create the Version subkey, so the write is skipped when the subkey
        // is absent.
        var rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Security Code\Secret Net Studio\Client\Sandbox\Version\", true);
        rk?.SetValue(key, value);
        rk?.Close();
        return true;
      }
      catch
      {
        return false;
      }
    }
    
    string IServiceRegistryManager.GetLastReleaseDate(string key)
    {
      try
      {
        var lastReleaseDate = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Security Code\Secret Net Studio\Client\Sandbox\ReleaseDate\");
        var res = lastReleaseDate?.GetValue(key);
        lastReleaseDate?.Close();
        // A non-string value and a missing value both come back as an empty string.
        return res as string ?? string.Empty;
      }
      catch
      {
        return string.Empty;
      }
    }

    bool IServiceRegistryManager.WriteNewReleaseDate(string key, string value)
    {
      try
      {
        var rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Security Code\Secret Net Studio\Client\Sandbox\ReleaseDate\", true);
        rk?.SetValue(key, value);
        rk?.Close();
        return true;
      }
      catch
      {
        return false;
      }
    }

    /// <summary>
    /// Writes "EnableAnalyzeFeature" and then reads it back. The result reflects the stored value,
    /// not whether the write succeeded: newState false writes 0 and returns false. Exceptions are
    /// rethrown.
    /// </summary>
    bool IServiceRegistryManager.SetAnalyzeServiceRegistryKeyInner(bool newState)
    {
      try
      {
        var newAnalyze = newState ? 1 : 0;
        var rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Security Code\Secret Net Studio\Client\Sandbox", true) ??Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Calnolia\Sandbox", true);
        rk?.SetValue("EnableAnalyzeFeature", newAnalyze);
        var resVal = rk?.GetValue("EnableAnalyzeFeature");
        rk?.Close();
        return (resVal is int iRes) && (iRes == 1);
      }
      catch (Exception e)
      {
        throw e;
      }
    }
    
    bool IServiceRegistryManager.GetAnalyzeServiceRegistryKey()
    {
      try
      {
        // Same read as GetAutoTrustCheckState, but failures propagate to the caller instead of
        // becoming false.
        var rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Security Code\Secret Net Studio\Client\Sandbox") ?? Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Calnolia\Sandbox");
        var res = rk?.GetValue("EnableAnalyzeFeature");
        rk?.Close();
        return (res is int iRes) && (iRes == 1);
      }
      catch (Exception e)
      {
        throw e;
      }
    }

    bool IServiceRegistryManager.GetLoggerState()
    {
      try
      {
        // Uses the same primary-then-fallback choice as the other readers, written as an explicit
        // branch: the fallback key is read only when the primary key is missing.
        var rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Security Code\Secret Net Studio\Client\Sandbox");
        if (rk != null)
        {
          var res1 = rk?.GetValue("LoggerState");
          rk?.Close();
          return (res1 is int iRes1) && (iRes1 == 1);
        }
        
        var rk2 = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Calnolia\Sandbox");
        var res2 = rk2?.GetValue("LoggerState");
        rk2?.Close();
        return (res2 is int iRes2) && (iRes2 == 1);
      }
      catch
      {
        return false;
      }
    }

    /// <summary>
    /// Copies the SAND path from the Local Protection proxy key into the Update Client proxy key.
    /// No try/catch here, so registry errors propagate; each opened key is closed once read.
    /// </summary>
    bool IServiceRegistryManager.RegisterUpdateComponent()
    {
      var rk1 = Registry.LocalMachine
        .OpenSubKey(@"SOFTWARE\Security Code\Secret Net Studio\Client\Local Protection\Agent Proxy");
      
      var sandUpdaterConfigPath = rk1?.GetValue("SAND") as string;
      rk1?.Close();
      if (sandUpdaterConfigPath == null)
        return false;
      
      var rk2 = Registry.LocalMachine
        .OpenSubKey(@"SOFTWARE\Security Code\Secret Net Studio\Client\Update Client\Agent Proxy", true);
      
      rk2?.SetValue("SAND", sandUpdaterConfigPath);
      // The read-back confirms the copy. If the Update Client key is missing, rk2 is null,
      // GetValue yields null, and the result is false.
      var res = (rk2?.GetValue("SAND") is string newRes) && newRes == sandUpdaterConfigPath;
      rk2?.Close();
      return res;
    }

    bool IServiceRegistryManager.UnregisterUpdateComponent()
    {
      // There is no try/catch, so registry errors propagate. DeleteValue with false does not throw
      // when "SAND" is already absent. A missing key also gives null == null, which is true.
      var rk = Registry.LocalMachine
        .OpenSubKey(@"SOFTWARE\Security Code\Secret Net Studio\Client\Update Client\Agent Proxy", true);
      rk?.DeleteValue("SAND", false);
      var res = rk?.GetValue("SAND") == null;
      rk?.Close();
      return res;
    }
  }
}
