/*
 * Reads the SID of the current Windows identity from its token and keeps the native memory that
 * holds it. GetUserSidMarshalled asks GetTokenInformation for the needed size, allocates an
 * unmanaged buffer, fills it with a TOKEN_USER record and returns both the SID pointer and the
 * buffer. UserSidContainer stores that pair on construction and frees the buffer in Dispose, so
 * UserSid may only be used before Dispose runs.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace EventSnsWrapper.Utils
{
    /// <summary>
    /// Вспомогательный класс для получения идентификатора безопасности (SID) текущего пользователя.
    /// </summary>
    internal class UserSidUtil
    {
        [DllImport("kernel32.dll")]
        private static extern nint LocalFree(nint hMem);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool GetTokenInformation(
            nint tokenHandle,
            TOKEN_INFORMATION_CLASS tokenInformationClass,
            nint tokenInformation,
            int tokenInformationLength,
            out int returnLength);

        /// <summary>
        /// Sequential layout mirrors the native struct, so PtrToStructure reads the SID pointer
        /// followed by the attribute flags.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SID_AND_ATTRIBUTES
        {
            public nint Sid;
            public uint Attributes;
        }

        /// <summary>
        /// Values must match the native enumeration: TokenUser is 1 and each later member counts up
        /// by one.
        /// </summary>
        private enum TOKEN_INFORMATION_CLASS
        {
            TokenUser = 1,
            TokenGroups,
            TokenPrivileges,
            TokenOwner,
            TokenPrimaryGroup,
            TokenDefaultDacl,
            TokenSource,
            TokenType,
            TokenImpersonationLevel,
            TokenStatistics,
            TokenRestrictedSids,
            TokenSessionId,
            TokenGroupsAndPrivileges,
            TokenSessionReference,
            TokenSandBoxInert,
            TokenAuditPolicy,
            TokenOrigin
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct TOKEN_USER
        {
            public SID_AND_ATTRIBUTES User;
        }

        public static (nint, nint) GetUserSidMarshalled()
        {
            int returnLength = 0;
            using var identity = WindowsIdentity.GetCurrent();
            // Size probe: with a null buffer and zero length, the call reports the required byte
            // count in returnLength; its success value is overwritten below.
            bool success = GetTokenInformation(
                identity.Token,
                TOKEN_INFORMATION_CLASS.TokenUser,
                IntPtr.Zero,
                returnLength,
                out returnLength);

            // The buffer is allocated whatever the probe returned and is always handed back to the
            // caller, who owns it and must free it.
            nint tokenBuffer = Marshal.AllocHGlobal(returnLength);
            success = GetTokenInformation(
            identity.Token,
            TOKEN_INFORMATION_CLASS.TokenUser,
            tokenBuffer,
            returnLength,
            out returnLength);

            nint userSid = IntPtr.Zero;
            // If the second call fails, userSid stays zero, yet the allocated buffer is still
            // returned for freeing.
            if (success)
            {
                // The SID pointer refers to memory inside tokenBuffer, which is why the buffer is
                // returned and must stay allocated while UserSid is in use.
                TOKEN_USER tokenUser = (TOKEN_USER)Marshal.PtrToStructure(tokenBuffer, typeof(TOKEN_USER))!;
                userSid = tokenUser.User.Sid;

            }

            return (userSid, tokenBuffer);
        }
    }

    /// <summary>
    /// Класс для хранения ИБ (SID) пользователя.
    /// </summary>
    public class UserSidContainer : IDisposable
    {
        /// <summary>
        /// ИБ (SID) пользователя.
        /// </summary>
        public nint UserSid = IntPtr.Zero;
        /// <summary>
        /// Буфер данных под SID пользователя.
        /// </summary>
        private nint TokenBuffer = IntPtr.Zero;

        /// <summary>
        /// Конструктор класса.
        /// </summary>
        public UserSidContainer()
        {
            (UserSid, TokenBuffer) = UserSidUtil.GetUserSidMarshalled();
        }

        /// <summary>
        /// Освобождение ресурсов.
        /// </summary>
        public void Dispose()
        {
            // TokenBuffer is cleared once freed, so a second call frees nothing.
            if (TokenBuffer != IntPtr.Zero)
                Marshal.FreeHGlobal(TokenBuffer);
            TokenBuffer = IntPtr.Zero;

        }
    }
}
