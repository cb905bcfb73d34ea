// Stand-in for the registry calls of Vanara.PInvoke.Security (AdvApi32) that SwsCommon makes;
// that package is not served here. Called members only, declared over advapi32.dll.
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace Vanara.PInvoke
{
    public static class AdvApi32
    {
        [Flags]
        public enum RegOpenOptions : uint
        {
            REG_OPTION_OPEN_LINK = 0x00000008,
        }

        [Flags]
        public enum REGSAM : uint
        {
            KEY_ALL_ACCESS = 0x000F003F,
        }

        [Flags]
        public enum RRF : uint
        {
            RRF_RT_ANY = 0x0000FFFF,
        }

        [DllImport("advapi32.dll", EntryPoint = "RegOpenKeyExW", CharSet = CharSet.Unicode)]
        public static extern Win32Error RegOpenKeyEx(HKEY hKey, string lpSubKey, RegOpenOptions ulOptions,
            REGSAM samDesired, out SafeRegistryHandle phkResult);

        [DllImport("advapi32.dll", EntryPoint = "RegGetValueW", CharSet = CharSet.Unicode)]
        public static extern Win32Error RegGetValue(HKEY hkey, string lpSubKey, string lpValue, RRF dwFlags,
            out uint pdwType, IntPtr pvData, ref uint pcbData);

        [DllImport("advapi32.dll", EntryPoint = "RegDeleteValueW", CharSet = CharSet.Unicode)]
        public static extern Win32Error RegDeleteValue(HKEY hKey, string lpValueName);
    }
}
