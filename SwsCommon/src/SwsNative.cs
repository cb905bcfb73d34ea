/*
 * Wraps Win32 and Vanara P/Invoke calls behind static methods that check each native result and
 * throw on failure; most throws are SwsNativeException with the Win32 code and the calling
 * member's name. The helpers cover events, threads, processes (started plainly or under a session
 * user's token), driver handles with synchronous and overlapped IOCTLs, Authenticode and catalog
 * signature checks, registry symbolic-link keys, and interactive logon sessions. For overlapped
 * IOCTLs the calls go in order: OpenDriver, then DeviceIoOverlapped.ClearAndSetEvent, then
 * DeviceIoControlWithOverlapped with its GlobalOverlapped pointer, then GetOverlappedResult or
 * CancelIoEx. Handles created inside a method are closed there, and only ids or results are
 * returned.
 */
using Microsoft.Win32.SafeHandles;
using System;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.ComponentModel;
using SwsCommon.DataContracts;
using SwsConstantsCLI;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Security.AccessControl;
using Vanara.PInvoke;
using Vanara.InteropServices;

namespace SwsCommon
{
    /// <summary>
    /// Each method checks its native call's result straight away, because Marshal.GetLastWin32Error
    /// only holds the right code until the next native call.
    /// </summary>
    public static class SwsNative
    {
        /// <summary>
        /// Name of the registry value that holds a registry symbolic link's target; both registry
        /// link helpers read or delete this value.
        /// </summary>
        private const string SymbolicLinkValue = "SymbolicLinkValue";

        public static IntPtr CreateEvent(bool manualReset, bool initialState, string eventName = null)
        {
            // No security attributes are passed, and a null name creates an unnamed event that
            // other processes can't open by name.
            IntPtr handle = NativeMethods.CreateEvent(IntPtr.Zero, manualReset, initialState, eventName);
            if (handle == IntPtr.Zero)
            {
                throw new Exception(string.Format("CreateEvent failed, GetLastError={0}", Marshal.GetLastWin32Error()));
            }
            return handle;
        }

        public static IntPtr OpenEvent(string eventName)
        {
            // Only SYNCHRONIZE access is requested, which is enough to wait on the handle with
            // WaitForSingleObject below.
            IntPtr handle = NativeMethods.OpenEvent(NativeMethods.SyncObjectAccess.SYNCHRONIZE, false, eventName);
            if (handle == IntPtr.Zero)
            {
                throw new Exception(string.Format("OpenEvent failed, GetLastError={0}", Marshal.GetLastWin32Error()));
            }
            return handle;
        }

        public static uint ResumeThread(IntPtr handle, [CallerMemberName] string callingMethod = "")
        {
            var dwReturnValue = NativeMethods.ResumeThread(handle);
            // ResumeThread returns the previous suspend count, and only (uint)-1 signals failure.
            // Example: a thread created suspended has count 1, so this returns 1 and the thread
            // starts running.
            if (dwReturnValue == unchecked((uint)(-1)))
            {
                var exWinIo = new Win32Exception(Marshal.GetLastWin32Error());
                throw new SwsNativeException(exWinIo.NativeErrorCode,
                    $"Call 'NativeMethods.ResumeThread' (from {callingMethod}) with error: {exWinIo.Message}");
            }

            return dwReturnValue;
        }

        public static (int dwProcessId, int dwThreadId) CreateProcess(
            string path,
            string cmdArgs,
            string processDirectory,
            uint flags = 1024u,
            [CallerMemberName] string callingMethod = "")
        {
            var pSec = new NativeMethods.SECURITY_ATTRIBUTES();
            var tSec = new NativeMethods.SECURITY_ATTRIBUTES();

            var sInfo = new NativeMethods.STARTUPINFO();
            NativeMethods.PROCESS_INFORMATION pInfo;

            // Both security attribute structs are left at their defaults, handles are not
            // inherited, and a zero environment pointer gives the child a copy of this process's
            // environment.
            if (!NativeMethods.CreateProcess(path, cmdArgs, ref pSec, ref tSec, false, flags, IntPtr.Zero, processDirectory, ref sInfo, out pInfo))
            {
                var exWinIo = new Win32Exception(Marshal.GetLastWin32Error());
                throw new SwsNativeException(exWinIo.NativeErrorCode,
                    $"Call 'NativeMethods.CreateProcess' (from {callingMethod}) with error: {exWinIo.Message}");
            }

            // Only the ids go back, so both handles are closed here.
            CloseHandle(pInfo.hThread, callingMethod);
            CloseHandle(pInfo.hProcess, callingMethod);
            return (pInfo.dwProcessId, pInfo.dwThreadId);
        }


        public static bool SetEvent(IntPtr handle)
        {
            bool res = NativeMethods.SetEvent(handle);
            if (!res)
            {
                throw new Exception(string.Format("SetEvent failed, GetLastError={0}", Marshal.GetLastWin32Error()));
            }
            return res;
        }

        public static (int dwProcessId, int dwThreadId) CreateProcessInSession(
            string path,
            string cmdArgs,
            string processDirectory = null,
            int sessionId = 0,
            bool elevated = false,
            uint flags = 1024u)
        {
            var activeSessionTokenRaw = IntPtr.Zero;
            var userToken = IntPtr.Zero;

            // The call's return value is not checked; a token still at IntPtr.Zero afterwards is
            // what marks failure.
            NativeMethods.WTSQueryUserToken(sessionId, ref activeSessionTokenRaw);

            if (activeSessionTokenRaw == IntPtr.Zero)
            {
                var msg = new Win32Exception(Marshal.GetLastWin32Error()).Message;
                throw new Exception($"Can not query token: Message: {msg}");
            }

            // For an elevated start, the session token is swapped for its linked token, which is
            // then duplicated below instead of the session token.
            if (elevated) 
            {
                var dwLength = 0u;
                // This first call passes no buffer and only fetches the required size into
                // dwLength; its failure is expected and ignored.
                NativeMethods.GetTokenInformation(activeSessionTokenRaw, NativeMethods.TOKEN_INFORMATION_CLASS.TokenLinkedToken, IntPtr.Zero, dwLength, out dwLength);

                IntPtr linkedToken = Marshal.AllocHGlobal((int)dwLength);

                if (!NativeMethods.GetTokenInformation(activeSessionTokenRaw, NativeMethods.TOKEN_INFORMATION_CLASS.TokenLinkedToken, linkedToken, dwLength, out dwLength))
                {
                    var msg = new Win32Exception(Marshal.GetLastWin32Error()).Message;
                    CloseHandle(activeSessionTokenRaw, nameof(CreateProcessInSession));
                    throw new Exception($"Can get linked token: Message: {msg}");
                }

                // The buffer holds a linked-token structure whose first field is the token handle,
                // so reading one pointer from its start gives that handle.
                activeSessionTokenRaw = Marshal.ReadIntPtr(linkedToken);

                Marshal.FreeHGlobal(linkedToken);
            }

            // DuplicateTokenEx turns the session token into a primary token, and
            // CreateProcessAsUser needs a primary token.
            if (!NativeMethods.DuplicateTokenEx(activeSessionTokenRaw, 0, IntPtr.Zero,
                    3,
                    (int)NativeMethods.TOKEN_TYPE.TokenPrimary, ref userToken))
            {
                var msg = new Win32Exception(Marshal.GetLastWin32Error()).Message;
                CloseHandle(activeSessionTokenRaw, nameof(CreateProcessInSession));
                throw new Exception($"Can not dublicate token: Message: {msg}");
            }

            var env = IntPtr.Zero;

            // The environment block is built from the user's own profile, and false means none of
            // this process's variables are inherited.
            if (!NativeMethods.CreateEnvironmentBlock(ref env, userToken, false))
            {
                var msg = new Win32Exception(Marshal.GetLastWin32Error()).Message;
                CloseHandle(userToken, nameof(CreateProcessInSession));
                CloseHandle(activeSessionTokenRaw, nameof(CreateProcessInSession));
                throw new Exception($"StartProcessAsCurrentUser: CreateEnvironmentBlock failed. Message: {msg}");
            }

            var sInfo = new NativeMethods.STARTUPINFO();
            NativeMethods.PROCESS_INFORMATION pInfo;

            // The same creation flags pass through as in CreateProcess, and the per-user env block
            // is handed in.
            if (!NativeMethods.CreateProcessAsUser(userToken, path, cmdArgs, IntPtr.Zero, IntPtr.Zero, false,
                    flags, env, processDirectory, ref sInfo, out pInfo))
            {
                var msg = new Win32Exception(Marshal.GetLastWin32Error()).Message;
                if (env != IntPtr.Zero)
                {
                    NativeMethods.DestroyEnvironmentBlock(env);
                }
                CloseHandle(userToken, nameof(CreateProcessInSession));
                CloseHandle(activeSessionTokenRaw, nameof(CreateProcessInSession));
                throw new Exception($"StartProcessAsCurrentUser: CreateProcessAsUser failed.  Message: {msg}; Path: {path}, Args: {cmdArgs}");
            }

            // Cleanup runs in the same order as on the failure paths: env block, duplicated token,
            // source token, then both handles of the new process, so only the ids leave the
            // method.
            if (env != IntPtr.Zero)
            {
                NativeMethods.DestroyEnvironmentBlock(env);
            }
            CloseHandle(userToken, nameof(CreateProcessInSession));
            CloseHandle(activeSessionTokenRaw, nameof(CreateProcessInSession));
            CloseHandle(pInfo.hThread, nameof(CreateProcessInSession));
            CloseHandle(pInfo.hProcess, nameof(CreateProcessInSession));

            return (pInfo.dwProcessId, pInfo.dwThreadId);
        }

        public static uint WaitForSingleObject(IntPtr handle, uint timeout_ms = NativeMethods.INFINITE)
        {
            uint res = NativeMethods.WaitForSingleObject(handle, timeout_ms);
            // Any result but WAIT_OBJECT_0 throws, including a timeout, so with a finite
            // timeout_ms an expired wait shows up as an exception, not a return code. When the
            // method returns, the value is always WAIT_OBJECT_0.
            if (res != NativeMethods.WAIT_OBJECT_0)
            {
                throw new Exception(string.Format("WaitForSingleObject failed, GetLastError={0}, returnCode = {1}", Marshal.GetLastWin32Error(), res));
            }

            return res;
        }

        public static void CloseHandle(IntPtr handle, [CallerMemberName] string callingMethod = "")
        {
            // A failed close throws rather than returning false, so callers that close several
            // handles stop at the first failure.
            if (!NativeMethods.CloseHandle(handle))
            {
                var exWinIo = new Win32Exception(Marshal.GetLastWin32Error());
                throw new SwsNativeException(exWinIo.NativeErrorCode,
                    $"Call 'NativeMethods.CloseHandle' (from {callingMethod}) with error: {exWinIo.Message}");
            }
        }

        public static SafeFileHandle OpenDriver(
            string driverName,
            NativeMethods.EFileAttributes flags,
            [CallerMemberName] string callingMethod = "")
        {
            // The device must already exist (OpenExisting). The flags pass straight to CreateFile,
            // and a handle meant for DeviceIoControlWithOverlapped must be opened with the
            // overlapped flag there. The caller owns and disposes the returned SafeFileHandle.
            var handle = NativeMethods.CreateFile(
                driverName,
                NativeMethods.EFileAccess.FILE_READ_DATA |
                NativeMethods.EFileAccess.FILE_WRITE_DATA,
                NativeMethods.EFileShare.Read | NativeMethods.EFileShare.Write,
                IntPtr.Zero,
                NativeMethods.ECreationDisposition.OpenExisting,
                flags, 
                IntPtr.Zero);

            if (handle.IsInvalid)
            {
                var exWinIo = new Win32Exception(Marshal.GetLastWin32Error());
                throw new SwsNativeException(exWinIo.NativeErrorCode,
                    $"Call 'NativeMethods.CreateFile' (from {callingMethod}) with error: {exWinIo.Message}");
            }

            return handle;
        }

        public static int DeviceIoControl(
            SafeFileHandle handle,
            uint ioctl,
            byte[] dataIn,
            ref byte[] dataOut,
            [CallerMemberName] string callingMethod = "")
        {
            int returned;
            // Both arrays must be non-null because their lengths are read. The method returns the
            // number of bytes the driver wrote into dataOut, which can be fewer than
            // dataOut.Length.
            var success = NativeMethods.DeviceIoControl(handle,
                ioctl,
                dataIn,
                dataIn.Length,
                dataOut,
                dataOut.Length,
                out returned,
                IntPtr.Zero);

            if (!success)
            {
                var exWinIo = new Win32Exception(Marshal.GetLastWin32Error());
                throw new SwsNativeException(exWinIo.NativeErrorCode,
                    $"Call 'NativeMethods.DeviceIoControl' (from {callingMethod}) with error: {exWinIo.Message}");
            }
            return returned;
        }

        public static int DeviceIoControlWithOverlapped(
            SafeFileHandle handle,
            uint ioctl,
            byte[] dataIn,
            IntPtr dataOut,
            int OutLength,
            IntPtr pOverlapped,
            [CallerMemberName] string callingMethod = "")
        {
            int returned;
            // dataOut is an unmanaged buffer, and it and the OVERLAPPED block behind pOverlapped
            // must stay allocated until the request completes or is cancelled.
            var success = NativeMethods.DeviceIoControl(handle,
                ioctl,
                dataIn,
                dataIn.Length,
                dataOut,
                OutLength,
                out returned,
                pOverlapped);
            
            // A pending request is treated as success. In that case returned is not the final byte
            // count, which must then be read with GetOverlappedResult.
            if (!success && Marshal.GetLastWin32Error() != 997L/*ERROR_IO_PENDING*/)
            {
                var exWinIo = new Win32Exception(Marshal.GetLastWin32Error());
                throw new SwsNativeException(exWinIo.NativeErrorCode,
                    $"Call 'NativeMethods.DeviceIoControl' (from {callingMethod}) with error: {exWinIo.Message}");
            }
            // For a request that completed at once this is the output byte count; for a pending
            // one the caller should use GetOverlappedResult instead.
            return returned;
        }

        public static uint GetOverlappedResult(
            SafeFileHandle handle,
            IntPtr pOverlapped,
            bool bWait,
            [CallerMemberName] string callingMethod = "")
        {
            uint transferred;
            // With bWait true this blocks until the request finishes. With bWait false and the
            // request still pending, the native call fails and this method throws.
            var success = NativeMethods.GetOverlappedResult(handle,
                pOverlapped,
                out transferred,
                bWait);
            if (!success)
            {
                var exWinIo = new Win32Exception(Marshal.GetLastWin32Error());
                throw new SwsNativeException(exWinIo.NativeErrorCode,
                    $"Call 'NativeMethods.GetOverlappedResult' (from {callingMethod}) with error: {exWinIo.Message}");
            }
            return transferred;
        }

        /// <summary>
        /// Unlike the other wrappers, this returns the raw result without throwing. A zero
        /// pOverlapped cancels all of this process's pending I/O on the handle.
        /// </summary>
        public static bool CancelIoEx(
            SafeFileHandle handle,
            IntPtr pOverlapped) => NativeMethods.CancelIoEx(handle, pOverlapped);

        public static IntPtr OpenThread(uint threadId, [CallerMemberName] string callingMethod = "")
        {
            // Only suspend/resume rights are requested, which is what ResumeThread needs; the
            // caller closes the returned handle with CloseHandle.
            var hThread = NativeMethods.OpenThread(NativeMethods.ThreadAccess.SUSPEND_RESUME, false, threadId);
            if (hThread == IntPtr.Zero)
            {
                // Fill original exception with extra information
                var exWinIo = new Win32Exception(Marshal.GetLastWin32Error());
                throw new SwsNativeException(exWinIo.NativeErrorCode,
                    $"Call 'NativeMethods.OpenThread' (from {callingMethod}) with error: {exWinIo.Message}");
            }

            return hThread;
        }

        public static IntPtr OpenProcess(uint processId, [CallerMemberName] string callingMethod = "")
        {
            // Full process access is requested, so this fails for processes where the caller lacks
            // that right, for example when TerminateProcess is to follow.
            var hProcess = NativeMethods.OpenProcess(NativeMethods.ProcessAccessFlags.All, false, processId);
            if (hProcess == IntPtr.Zero)
            {
                // Fill original exception with extra information
                var exWinIo = new Win32Exception(Marshal.GetLastWin32Error());
                throw new SwsNativeException(exWinIo.NativeErrorCode,
                    $"Call 'NativeMethods.OpenProcess' (from {callingMethod}) with error: {exWinIo.Message}");
            }

            return hProcess;
        }

        public static bool TerminateProcess(IntPtr hProcess, uint exitCode, [CallerMemberName] string callingMethod = "")
        {
            var bRet = NativeMethods.TerminateProcess(hProcess, exitCode);
            if (!bRet)
            {
                // Fill original exception with extra information
                var exWinIo = new Win32Exception(Marshal.GetLastWin32Error());
                throw new SwsNativeException(exWinIo.NativeErrorCode,
                    $"Call 'NativeMethods.TerminateProcess' (from {callingMethod}) with error: {exWinIo.Message}");
            }

            return bRet;
        }

        public static void WinVerifyTrustWrapper(SwsExeTrustLevelItem swsExeTrustLevelItem)
        {
            // A window handle of -1 is passed as WinVerifyTrust's first argument here and again in
            // CheckTrustInSecureCatalog.
            IntPtr p_WinTrust_Verify_Ignore = new IntPtr(-1);

            var verifyGuidV2 = new Guid(NativeMethods.WINTRUST_ACTION_GENERIC_VERIFY_V2);
            NativeMethods.WinTrustData wtd = null;
            NativeMethods.WinTrustFileInfo wtfi = null;
            try
            {
                wtfi = new NativeMethods.WinTrustFileInfo(swsExeTrustLevelItem.wszExecutablePath);
                wtd = new NativeMethods.WinTrustData(wtfi);
                // This runs the verify action and keeps the provider state in wtd, so the close
                // action below must follow on the same wtd before trustPolicyResult is used.
                var trustPolicyResult = NativeMethods.WinVerifyTrust(p_WinTrust_Verify_Ignore, verifyGuidV2, wtd);

                wtd.SetActionClose();
                NativeMethods.WinVerifyTrust(p_WinTrust_Verify_Ignore, verifyGuidV2, wtd);

                // An unsigned file is not rejected here; the catalog check then sets TrustLevel
                // itself, to Trusted or Untrusted.
                if (trustPolicyResult == NativeMethods.WinVerifyTrustResult.FileNotSigned)
                {
                    CheckTrustInSecureCatalog(swsExeTrustLevelItem);
                    return;
                }
                else
                {
                    // A file with an embedded signature ends up Trusted on a zero result and
                    // Denied on any other, unlike the catalog path, which yields Untrusted.
                    swsExeTrustLevelItem.TrustLevel = (uint)trustPolicyResult == NativeMethods.ERROR_SUCCESS ? SwsTrustLevels.Trusted : SwsTrustLevels.Denied;
                }

            }
            finally
            {
                // Only the file info is disposed here; wtd is not, and it is null if the
                // constructor above threw.
                wtfi?.Dispose();
            }
        }

        public static bool CheckKeyRegistryIsSymbolicLink(string linkRegistry)
        {
            Microsoft.Win32.SafeHandles.SafeRegistryHandle keyHandle = null;
            // The value is read into a 10000-byte unmanaged buffer. A larger value makes
            // RegGetValue return ERROR_MORE_DATA, which counts as not a link below.
            uint bufferLength = 0x2710;

            IntPtr bufferPointer = Marshal.AllocHGlobal((int)bufferLength);
            try
            {
                using (Microsoft.Win32.RegistryKey hklm = Microsoft.Win32.Registry.LocalMachine)
                {
                    // REG_OPTION_OPEN_LINK opens the link key itself rather than the key it points
                    // to. A failure to open, whether the key is missing or KEY_ALL_ACCESS is
                    // denied, returns false.
                    if (Vanara.PInvoke.AdvApi32.RegOpenKeyEx(new Vanara.PInvoke.HKEY(hklm.Handle.DangerousGetHandle()),
                            linkRegistry, Vanara.PInvoke.AdvApi32.RegOpenOptions.REG_OPTION_OPEN_LINK,
                            Vanara.PInvoke.AdvApi32.REGSAM.KEY_ALL_ACCESS, out keyHandle) == NativeMethods.ERROR_SUCCESS)
                    {
                        // Only whether SymbolicLinkValue can be read matters; its type and the
                        // buffer contents are never examined.
                        var result = Vanara.PInvoke.AdvApi32.RegGetValue(
                            (Vanara.PInvoke.HKEY) keyHandle, 
                            null,
                            SymbolicLinkValue,
                            Vanara.PInvoke.AdvApi32.RRF.RRF_RT_ANY, 
                            out var type, 
                            bufferPointer, 
                            ref bufferLength);

                        if (result != NativeMethods.ERROR_SUCCESS)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }

                // This is reached only when both the key opened and its SymbolicLinkValue was
                // read.
                return true;
            }
            finally
            {
                // The finally frees the key handle and the buffer on every return path, including
                // the early false returns.
                keyHandle?.Dispose();
                Marshal.FreeHGlobal(bufferPointer);
            }
            
        }

        public static bool CheckFileOrDirIsSymbolicLink(string path)
        {
            // A path that does not exist returns false without querying attributes.
            if (File.Exists(path) || Directory.Exists(path))
            {
                var attributes = Vanara.PInvoke.Kernel32.GetFileAttributes(path);
                // Any reparse point counts, so directory junctions and other reparse tags return
                // true as well as symbolic links.
                if (((int)attributes & (int)FileAttributes.ReparsePoint) != 0)
                {
                    return true;
                }
            }
            return false;
        }

        public static void DeleteSymbolicLinkInRegistry(string linkRegistry)
        {
            Microsoft.Win32.SafeHandles.SafeRegistryHandle keyHandle;
            using (Microsoft.Win32.RegistryKey hklm = Microsoft.Win32.Registry.LocalMachine)
            {
                // The key is opened as a link, so the deletes below act on the link key and not on
                // its target.
                if (Vanara.PInvoke.AdvApi32.RegOpenKeyEx(new Vanara.PInvoke.HKEY(hklm.Handle.DangerousGetHandle()),
                        linkRegistry, Vanara.PInvoke.AdvApi32.RegOpenOptions.REG_OPTION_OPEN_LINK,
                        Vanara.PInvoke.AdvApi32.REGSAM.KEY_ALL_ACCESS, out keyHandle) == NativeMethods.ERROR_SUCCESS)
                {
                    // Ties the handle to a using so it is disposed when this block ends, including
                    // when one of the throws below fires.
                    using var openedKey = keyHandle;
                    // The link value is deleted first, and the key itself only if that succeeded.
                    var result = Vanara.PInvoke.AdvApi32.RegDeleteValue((Vanara.PInvoke.HKEY)keyHandle, SymbolicLinkValue);
                    if (result == NativeMethods.ERROR_SUCCESS)
                    {
                        // ZwDeleteKey returns an NTSTATUS, not a Win32 code, so a failure is
                        // converted with RtlNtStatusToDosError before it is thrown.
                        result = NativeMethods.ZwDeleteKey(keyHandle.DangerousGetHandle());
                        if (result != NativeMethods.ERROR_SUCCESS)
                        {
                            throw new Win32Exception((int)NTStatus.RtlNtStatusToDosError((int)(uint)result));
                        }
                    }
                    else
                    {
                        // RegDeleteValue returns a Win32 error code directly, so it is thrown as
                        // is.
                        throw new Win32Exception((int)(uint)result);
                    }

                }
                else
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }
            }
        }
        
        public static void CheckTrustInSecureCatalog(SwsExeTrustLevelItem swsExeTrustLevelItem)
        {
            // Both start as zero handles; the catalog admin handle is set by
            // CryptCATAdminAcquireContext2 below.
            IntPtr catAdminHandle = new IntPtr(0);
            IntPtr hashedFileStorage = new IntPtr(0);
            var catGuid = new Guid(NativeMethods.DriverActionVerify);
            IntPtr p_WinTrust_Verify_Ignore = new IntPtr(-1);
            
            Vanara.PInvoke.WinTrust.SafeHCATADMIN catAdmin =
                new Vanara.PInvoke.WinTrust.SafeHCATADMIN(catAdminHandle, true);

            //Create pinned pointer for GUID
            IntPtr pinnedGuidAddr = Marshal.AllocHGlobal(Marshal.SizeOf(catGuid));
            // The catalog API takes the policy GUID by pointer, so the GUID is copied into
            // unmanaged memory first.
            Marshal.StructureToPtr(catGuid, pinnedGuidAddr, false);

            // The context is made for the DriverActionVerify policy with SHA256 hashing; the
            // result here and for the hash below is not checked.
            var result = Vanara.PInvoke.WinTrust.CryptCATAdminAcquireContext2(out catAdmin, 
                pinnedGuidAddr, "SHA256", hashedFileStorage, 0);

            // The FileStream keeps the file open for hashing; its handle is handed to the catalog
            // API as an HFILE.
            using (var fs = new FileStream(swsExeTrustLevelItem.wszExecutablePath, FileMode.Open, FileAccess.Read))
            {
                Vanara.PInvoke.HFILE aFile = new Vanara.PInvoke.HFILE(fs.Handle);

                // lenHash goes in as the 100-byte capacity of hashDataPtr and comes back as the
                // actual hash length used by the lookup and the verify call below.
                uint lenHash = 100;
                IntPtr hashDataPtr = Marshal.AllocHGlobal(100);

                result = Vanara.PInvoke.WinTrust.CryptCATAdminCalcHashFromFileHandle2(catAdmin, aFile, ref lenHash, hashDataPtr, 0);
        
                
                Vanara.PInvoke.WinTrust.HCATINFO aCat = new Vanara.PInvoke.WinTrust.HCATINFO();
                // Looks up a system catalog that lists this hash; an invalid or null result means
                // no catalog contains the file.
                var catInfo = Vanara.PInvoke.WinTrust.CryptCATAdminEnumCatalogFromHash(catAdmin, hashDataPtr, lenHash, 0, ref aCat);

                string catFilePath;
                if (catInfo.IsInvalid || catInfo.IsNull)
                {
                    // Falls back to a package catalog beside the executable. For dir\a.exe this is
                    // dir\AppxMetadata\CodeIntegrity.cat; if that file is missing, the result is
                    // Untrusted without any signature check.
                    catFilePath = Path.GetDirectoryName(swsExeTrustLevelItem.wszExecutablePath) + $"\\AppxMetadata\\CodeIntegrity.cat";
                    if(!File.Exists(catFilePath))
                    {
                        swsExeTrustLevelItem.TrustLevel = SwsTrustLevels.Untrusted;
                        return;
                    }
                }
                else
                {
                    var catDesc = new NativeMethods.CATALOG_INFO();
                    // Copies the found catalog's details into catDesc, whose wszCatalogFile is the
                    // catalog file path.
                    NativeMethods.CryptCATCatalogInfoFromContext((Vanara.PInvoke.WinTrust.HCATINFO)catInfo, ref catDesc, 0);
                    catFilePath = catDesc.wszCatalogFile;
                }

                var verifyGuidV2 = new Guid(NativeMethods.WINTRUST_ACTION_GENERIC_VERIFY_V2);
                Vanara.PInvoke.WinTrust.WINTRUST_DATA wtd = new Vanara.PInvoke.WinTrust.WINTRUST_DATA();

                // The catalog info links the catalog path, the admin context, the hash just
                // computed and the member file, so WinVerifyTrustEx checks the file against that
                // catalog entry.
                Vanara.PInvoke.WinTrust.WINTRUST_CATALOG_INFO wtc = new Vanara.PInvoke.WinTrust.WINTRUST_CATALOG_INFO();
                wtc.dwCatalogVersion = 0;
                wtc.pcwszCatalogFilePath = new Vanara.InteropServices.StrPtrUni(catFilePath);
                wtc.hCatAdmin = catAdmin;
                wtc.pbCalculatedFileHash = hashDataPtr;
                wtc.cbCalculatedFileHash = lenHash;
                wtc.pcwszMemberFilePath = new Vanara.InteropServices.StrPtrUni(swsExeTrustLevelItem.wszExecutablePath);
                
                // Verification runs without UI and checks revocation across the whole certificate
                // chain.
                wtd.dwUIChoice = Vanara.PInvoke.WinTrust.WTD_UI.WTD_UI_NONE;
                wtd.pCatalog = wtc;
                wtd.dwProvFlags = Vanara.PInvoke.WinTrust.WTD_TRUST.WTD_REVOCATION_CHECK_CHAIN;
                wtd.dwStateAction = Vanara.PInvoke.WinTrust.WTD_STATEACTION.WTD_STATEACTION_VERIFY;
                wtd.pSignatureSettings = new Vanara.PInvoke.WinTrust.WINTRUST_SIGNATURE_SETTINGS();
                
                // The verify action leaves provider state in wtd, which the close action on the
                // same wtd below releases.
                var trustPolicyResult = Vanara.PInvoke.WinTrust.WinVerifyTrustEx(p_WinTrust_Verify_Ignore, ref verifyGuidV2, wtd);

                wtd.dwStateAction = Vanara.PInvoke.WinTrust.WTD_STATEACTION.WTD_STATEACTION_CLOSE;
                Vanara.PInvoke.WinTrust.WinVerifyTrustEx(p_WinTrust_Verify_Ignore, ref verifyGuidV2, wtd);

                // Only a zero code is Trusted; any failure, including revocation or a hash missing
                // from the fallback catalog, is Untrusted.
                swsExeTrustLevelItem.TrustLevel = trustPolicyResult.Code == 0
                    ? SwsTrustLevels.Trusted
                    : SwsTrustLevels.Untrusted;
            }
        }

        /// <summary>
        /// Collects the distinct non-zero session ids that have an interactive logon, for example
        /// as input to CreateProcessInSession.
        /// </summary>
        public static ulong[] GetInteractiveLogonSessionIds()
        {
            // A HashSet drops duplicates, since one session can hold several logon sessions.
            // Example: two interactive logons in session 1 give the single id 1.
            var logonsIds = new HashSet<ulong>();

            // Returns the count and an LSA-allocated array of logon ids; the array is freed at the
            // end.
            NativeMethods.LsaEnumerateLogonSessions(out var count, out var logonSessionListPtr);

            var iter = logonSessionListPtr;

            for (ulong i = 0; i < count; i++)
            {
                // A logon id whose data can't be read is skipped, and the pointer still moves on
                // to the next id.
                if (NativeMethods.LsaGetLogonSessionData(iter, out var logonSessionDataPtr) == NativeMethods.ERROR_SUCCESS)
                {
                    var data = (NativeMethods.SECURITY_LOGON_SESSION_DATA)Marshal.PtrToStructure(logonSessionDataPtr,
                        typeof(NativeMethods.SECURITY_LOGON_SESSION_DATA));
                    // Session 0 is left out, and so are all non-interactive logon types.
                    if (data.Session != 0 && data.LogonType == (uint)NativeMethods.LogonType.Interactive)
                    {
                        logonsIds.Add(data.Session);
                    }

                    // Each logon session data buffer is freed right after its fields are copied
                    // out.
                    NativeMethods.LsaFreeReturnBuffer(logonSessionDataPtr);
                }

                // Moves to the next element of the array by the size of one LUID.
                iter += Marshal.SizeOf(typeof(NativeMethods.LUID));
            }

            NativeMethods.LsaFreeReturnBuffer(logonSessionListPtr);

            return logonsIds.ToArray();
        }

        /// <summary>
        /// Owns an unmanaged OVERLAPPED-sized block that keeps a fixed address, so its pointer can
        /// be handed to overlapped DeviceIoControl and GetOverlappedResult. The properties read and
        /// write fields at offsets taken from NativeOverlapped's layout.
        /// </summary>
        public class DeviceIoOverlapped
        {
            /// <summary>
            ///   <para>Reserved.</para>
            /// </summary>
            public IntPtr InternalLow
            {
                // AllocHGlobal does not zero memory, so these fields hold garbage until
                // ClearAndSetEvent or the setters write them.
                get { return Marshal.ReadIntPtr(mPtrOverlapped, mFieldOffset_InternalLow); }
                set { Marshal.WriteIntPtr(mPtrOverlapped, mFieldOffset_InternalLow, value); }
            }
            /// <summary>
            ///   <para>Reserved.</para>
            /// </summary>
            public IntPtr InternalHigh
            {
                get { return Marshal.ReadIntPtr(mPtrOverlapped, mFieldOffset_InternalHigh); }
                set { Marshal.WriteIntPtr(mPtrOverlapped, mFieldOffset_InternalHigh, value); }
            }
            /// <summary>
            ///   <para>The file position if not specified it must be 0.</para>
            /// </summary>
            public Int32 OffsetLow
            {
                get { return Marshal.ReadInt32(mPtrOverlapped, mFieldOffset_OffsetLow); }
                set { Marshal.WriteInt32(mPtrOverlapped, mFieldOffset_OffsetLow, value); }
            }
            /// <summary>
            ///   <para>The file position, if not specified it must be 0.</para>
            /// </summary>
            public Int32 OffsetHigh
            {
                get { return Marshal.ReadInt32(mPtrOverlapped, mFieldOffset_OffsetHigh); }
                set { Marshal.WriteInt32(mPtrOverlapped, mFieldOffset_OffsetHigh, value); }
            }
            /// <summary>
            /// The event is signalled when the overlapped request completes; the caller owns and
            /// closes it.
            /// </summary>
            public IntPtr EventHandle
            {
                get { return Marshal.ReadIntPtr(mPtrOverlapped, mFieldOffset_EventHandle); }
                set { Marshal.WriteIntPtr(mPtrOverlapped, mFieldOffset_EventHandle, value); }
            }
            /// <summary>
            /// This pointer is only valid while the instance is alive. Because the finalizer frees
            /// the block, the instance must stay reachable until the request has completed or been
            /// cancelled.
            /// </summary>
            public IntPtr GlobalOverlapped
            {
                get { return mPtrOverlapped; }
            }
            /// <summary>
            /// Call this before each request, because an OVERLAPPED block must be reset before it
            /// is reused; the offsets are zeroed, and the event is set for the request to signal.
            /// </summary>
            public void ClearAndSetEvent(IntPtr hEventOverlapped)
            {
                EventHandle = hEventOverlapped;
                InternalLow = IntPtr.Zero;
                InternalHigh = IntPtr.Zero;
                OffsetLow = 0;
                OffsetHigh = 0;
            }
            /// <summary>
            /// Constructor
            /// </summary>
            public DeviceIoOverlapped()
            {
                // The block is sized from NativeOverlapped so it matches the OVERLAPPED layout for
                // the current pointer width.
                mPtrOverlapped = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(System.Threading.NativeOverlapped)));
                // Field offsets are computed at run time, so they are correct on both 32-bit and
                // 64-bit processes.
                mFieldOffset_InternalLow = Marshal.OffsetOf(typeof(System.Threading.NativeOverlapped), "InternalLow").ToInt32();
                mFieldOffset_InternalHigh = Marshal.OffsetOf(typeof(System.Threading.NativeOverlapped), "InternalHigh").ToInt32();
                mFieldOffset_OffsetLow = Marshal.OffsetOf(typeof(System.Threading.NativeOverlapped), "OffsetLow").ToInt32();
                mFieldOffset_OffsetHigh = Marshal.OffsetOf(typeof(System.Threading.NativeOverlapped), "OffsetHigh").ToInt32();
                mFieldOffset_EventHandle = Marshal.OffsetOf(typeof(System.Threading.NativeOverlapped), "EventHandle").ToInt32();
            }
            /// <summary>
            /// The unmanaged block is freed only here, in the finalizer; there is no Dispose, so
            /// the memory stays until the garbage collector finalizes the instance.
            /// </summary>
            ~DeviceIoOverlapped()
            {
                if (mPtrOverlapped != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(mPtrOverlapped);
                    mPtrOverlapped = IntPtr.Zero;
                }
            }
            /// <summary>
            /// Byte offsets of each OVERLAPPED field within mPtrOverlapped, set once in the
            /// constructor.
            /// </summary>
            int mFieldOffset_InternalLow;
            int mFieldOffset_InternalHigh;
            int mFieldOffset_OffsetLow;
            int mFieldOffset_OffsetHigh;
            int mFieldOffset_EventHandle;
            IntPtr mPtrOverlapped = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Thrown by most SwsNative wrappers, carrying the native error code apart from the message
    /// text.
    /// </summary>
    public class SwsNativeException : Exception
    {
        /// <summary>
        /// The Win32 error code from Marshal.GetLastWin32Error at the failing call, so callers can
        /// branch on the code rather than parse the message.
        /// </summary>
        public int Win32CodeError { get; private set; }
        
        public SwsNativeException(int win32CodeError, string errorDescription) : base(errorDescription)
        {
            Win32CodeError = win32CodeError;
        }
    }
}
