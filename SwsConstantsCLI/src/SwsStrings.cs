/*
 * Holds the names and paths the sandbox components agree on: the driver's device names, helper
 * executable names, named-event prefixes, service names, and registry keys and value names for
 * configuration and caches. They are string constants only, acting as shared spellings with no
 * state.
 */
using System;

namespace SwsConstantsCLI
{
	public class SwsStrings
	{
        //Driver naming
        public const string DriverName = @"\\.\SwsExchangeBuffer";
        /// <summary>
        /// The three forms name one device: the Win32 path opened from user mode (\\.\ prefix), the
        /// NT device object path, and the \DosDevices symbolic link that makes the \\.\ form
        /// resolve. All three must keep the same final name.
        /// </summary>
        public const string DriverNtName = @"\Device\SwsExchangeBuffer";
        public const string DriverSymbolicName = @"\DosDevices\SwsExchangeBuffer";

        public const string SwsProxyName = "SwsSessionProxy.exe";
        public const string SwsServicesStarterName = "SwsServicesStarter.exe";
        public const string SwsDublicatedServices = "rpcss";

        /// <summary>
        /// The Global\ prefix puts the event in the global kernel object namespace, so it is
        /// visible across logon sessions. The name ends in an underscore before any appended part.
        /// </summary>
        public const string SwsSessionEndedEventTemplate = @"Global\SwsSessionEnded_";

        public const string SwsServicesStartedEventTemplate = @"Global\SwsServicesStarted_";

        public const string SwsAutoTrustCheckEnabledValue = "EnableAnalyzeFeature";

        public const string SwsService = "SwsService";
        public const string SwsExchangeBuffer = "SwsExchangeBuffer";
        public const string SwsFileMonitor = "SwsFileMonitor";
        public const string SwsRegistryMonitor = "SwsRegistryMonitor";
        public const string SwsNetworkMonitor = "SwsNetworkMonitor";

        public const string MachineRoot = "HKEY_LOCAL_MACHINE";

        /// <summary>
        /// These subkeys begin with a backslash so that MachineRoot + FileMonitorParamsSubkey
        /// yields HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Services\SwsFileMonitor\Parameters\.
        /// That is the full-path form Registry.GetValue accepts.
        /// </summary>
        public const string FileMonitorParamsSubkey = @"\SYSTEM\CurrentControlSet\Services\SwsFileMonitor\Parameters\";
        public const string CachePathParam = "CachePath";

        public const string RegistryMonitorParamsSubkey = @"\SYSTEM\CurrentControlSet\Services\SwsRegistryMonitor\Parameters\";

        public const string DefaultCacheDirectory = @"\SandboxCache";
        /// <summary>
        /// This key has no leading backslash, unlike the Parameters subkeys, so it is a path
        /// relative to a root key. It is not meant to be appended to MachineRoot.
        /// </summary>
        public const string DefaultRegistryCacheKey = @"SYSTEM\SWS_CACHE\";

        public const string CachedKeysMetadataTemplate = "RegCachedMetaData";
        public const string DeletedKeysMetadataTemplate = "RegDeletedMetaData";

        public const string CachedFilesMetadataTemplate = "FileCachedMetaData";
        public const string DeletedFilesMetadataTemplate = "FileDeletedMetaData";

        public const string SaveContainerMetadataTemplate = "ContainerSavedMetaData";

        // New registry params names
        public const string SwsAllParamatersHklmKey = "SOFTWARE\\Calnolia\\Sandbox";

        /// <summary>
        /// These keys are relative HKLM paths written with escaped backslashes. Several of them,
        /// including this one, lie under SwsSnsParametersRootKey.
        /// </summary>
        public const string SwsSnsAllParamatersHklmKey = "SOFTWARE\\Security Code\\Secret Net Studio\\Client\\Sandbox";

        public const string SwsSnsParametersRootKey = "SOFTWARE\\Security Code\\Secret Net Studio";

        public const string SwsCheckIfEnabledValueName = "IsEnabled";

        public const string SnsUpdateComponentHklmKey = "SOFTWARE\\Security Code\\Secret Net Studio\\Client\\Update Client\\Agent Proxy";
        public const string SnsProxyRegistrationHklmKey = "SOFTWARE\\Security Code\\Secret Net Studio\\Client\\Local Protection\\Agent Proxy";
        public const string SnsReleaseDateHklmKey = "SOFTWARE\\Security Code\\Secret Net Studio\\Client\\Sandbox\\ReleaseDate\\";
        public const string SnsVersionHklmKey = "SOFTWARE\\Security Code\\Secret Net Studio\\Client\\Sandbox\\Version\\";

        public const string DefaultRuleName = "Default";

        public const string SwsVersion = "8.8.0.0";

        public const string SwsSnsShortName = "SAND";

        public const string RunOnlyTrayUi = "RunOnlyTray";
    }
}
