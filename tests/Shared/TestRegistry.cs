using System;
using System.IO;
using Microsoft.Win32;
using Xunit;

// The tests share Mono's emulated registry and the current directory, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SwsTests
{
    /// <summary>
    /// Points Mono's emulated HKLM at a fresh temporary folder (MONO_REGISTRY_PATH is read on the
    /// first registry access) and clears the sandbox keys between tests.
    /// </summary>
    internal static class TestRegistry
    {
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "sws-registry-" + Guid.NewGuid().ToString("N"));

        public static void Reset()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Folder);
            Registry.LocalMachine.DeleteSubKeyTree("SOFTWARE", false);
            Registry.LocalMachine.DeleteSubKeyTree("SYSTEM", false);
        }

        public static RegistryKey Create(string subKey) => Registry.LocalMachine.CreateSubKey(subKey);
    }
}
