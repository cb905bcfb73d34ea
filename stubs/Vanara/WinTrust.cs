// Stand-in for the catalog and trust calls of Vanara.PInvoke.WinTrust that SwsCommon makes; that
// package is not served here. Called members only, declared over wintrust.dll.
using System;
using System.Runtime.InteropServices;
using Vanara.InteropServices;

namespace Vanara.PInvoke
{
    public static class WinTrust
    {
        public enum WTD_UI : uint
        {
            WTD_UI_NONE = 2,
        }

        [Flags]
        public enum WTD_TRUST : uint
        {
            WTD_REVOCATION_CHECK_CHAIN = 0x00000040,
        }

        public enum WTD_STATEACTION : uint
        {
            WTD_STATEACTION_VERIFY = 1,
            WTD_STATEACTION_CLOSE = 2,
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct HCATINFO
        {
            private IntPtr handle;

            public HCATINFO(IntPtr preexistingHandle) => handle = preexistingHandle;
        }

        public class SafeHCATADMIN : SafeHANDLE
        {
            public SafeHCATADMIN() : base() { }

            public SafeHCATADMIN(IntPtr preexistingHandle, bool ownsHandle = true) : base(preexistingHandle, ownsHandle) { }

            public static implicit operator IntPtr(SafeHCATADMIN h) => h.handle;

            protected override bool InternalReleaseHandle() => CryptCATAdminReleaseContext(handle, 0);
        }

        public class SafeHCATINFO : SafeHANDLE
        {
            public SafeHCATINFO() : base() { }

            public static explicit operator HCATINFO(SafeHCATINFO h) => new HCATINFO(h.handle);

            // The catalog context belongs to the admin context, which releases it.
            protected override bool InternalReleaseHandle() => true;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct WINTRUST_CATALOG_INFO
        {
            public uint cbStruct;
            public uint dwCatalogVersion;
            public StrPtrUni pcwszCatalogFilePath;
            public StrPtrUni pcwszMemberTag;
            public StrPtrUni pcwszMemberFilePath;
            public IntPtr hMemberFile;
            public IntPtr pbCalculatedFileHash;
            public uint cbCalculatedFileHash;
            public IntPtr pcCatalogContext;
            public IntPtr hCatAdmin;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct WINTRUST_SIGNATURE_SETTINGS
        {
            public uint cbStruct;
            public uint dwIndex;
            public uint dwFlags;
            public uint cSecondarySigs;
            public uint dwVerifiedSigIndex;
            public IntPtr pCryptoPolicy;
        }

        [StructLayout(LayoutKind.Sequential)]
        public class WINTRUST_DATA
        {
            private uint cbStruct = (uint)Marshal.SizeOf(typeof(WINTRUST_DATA));
            private IntPtr pPolicyCallbackData;
            private IntPtr pSIPClientData;
            public WTD_UI dwUIChoice;
            public uint fdwRevocationChecks;
            private uint dwUnionChoice;
            private IntPtr pUnion;
            public WTD_STATEACTION dwStateAction;
            private IntPtr hWVTStateData;
            private IntPtr pwszURLReference;
            public WTD_TRUST dwProvFlags;
            private uint dwUIContext;
            private IntPtr pSignature;

            /// <summary>Verifies a catalog member (WTD_CHOICE_CATALOG).</summary>
            public WINTRUST_CATALOG_INFO pCatalog
            {
                set
                {
                    value.cbStruct = (uint)Marshal.SizeOf(typeof(WINTRUST_CATALOG_INFO));
                    dwUnionChoice = 2;
                    pUnion = ToUnmanaged(value);
                }
            }

            public WINTRUST_SIGNATURE_SETTINGS pSignatureSettings
            {
                set
                {
                    value.cbStruct = (uint)Marshal.SizeOf(typeof(WINTRUST_SIGNATURE_SETTINGS));
                    pSignature = ToUnmanaged(value);
                }
            }

            private static IntPtr ToUnmanaged<T>(T value) where T : struct
            {
                var ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(T)));
                Marshal.StructureToPtr(value, ptr, false);
                return ptr;
            }

            ~WINTRUST_DATA()
            {
                Marshal.FreeHGlobal(pUnion);
                Marshal.FreeHGlobal(pSignature);
            }
        }

        [DllImport("wintrust.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern bool CryptCATAdminAcquireContext2(out SafeHCATADMIN phCatAdmin, IntPtr pgSubsystem,
            string pwszHashAlgorithm, IntPtr pStrongHashPolicy, uint dwFlags);

        [DllImport("wintrust.dll", SetLastError = true)]
        public static extern bool CryptCATAdminCalcHashFromFileHandle2(SafeHCATADMIN hCatAdmin, HFILE hFile,
            ref uint pcbHash, IntPtr pbHash, uint dwFlags);

        [DllImport("wintrust.dll", SetLastError = true)]
        public static extern SafeHCATINFO CryptCATAdminEnumCatalogFromHash(SafeHCATADMIN hCatAdmin, IntPtr pbHash,
            uint cbHash, uint dwFlags, ref HCATINFO phPrevCatInfo);

        [DllImport("wintrust.dll", SetLastError = true)]
        private static extern bool CryptCATAdminReleaseContext(IntPtr hCatAdmin, uint dwFlags);

        [DllImport("wintrust.dll")]
        public static extern HRESULT WinVerifyTrustEx(IntPtr hwnd, ref Guid pgActionID, WINTRUST_DATA pWinTrustData);
    }
}
