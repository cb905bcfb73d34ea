using System;
using System.Runtime.InteropServices;
using SwsCommon.DataContracts;

namespace SwsWcfServices.Converters
{
    /// <summary>
    /// Converts trust level records to and from the driver's binary layout, using native byte
    /// order.
    /// </summary>
    internal static class SwsExeTrustLevelExtensions
    {
        /// <summary>
        /// Converts SwsExeTrustLevelItem to byte array
        /// </summary>
        /// <param name="trustLevel">Trust level item</param>
        /// <returns>Created byte array</returns>
        public static byte[] ToByteArray(this SwsExeTrustLevelItem trustLevel)
        {
            // Kept outside the try block so that the finally block frees the buffer only if it was
            // allocated.
            var pointer = IntPtr.Zero;

            try
            {
                // 4 bytes message id + 4 bytes trust level
                var size = 8;

                // create byte array
                var arr = new byte[size];

                // clear array
                Array.Clear(arr, 0, arr.Length);

                // allocate unmanaged memory
                pointer = Marshal.AllocHGlobal(size);

                // write message id to unmanaged memory
                var bytes = BitConverter.GetBytes(trustLevel.dwMessageId);
                // Bytes 0 to 3 hold the message id; with id 7 they read 07 00 00 00 on a
                // little-endian host.
                Marshal.Copy(bytes, 0, pointer, bytes.Length);

                // write trust level right after the message id
                var trustLevelBytes = BitConverter.GetBytes((uint)trustLevel.TrustLevel);
                // Bytes 4 to 7 hold the trust level, widened to four bytes so the record is always
                // exactly 8 bytes long.
                Marshal.Copy(trustLevelBytes, 0, pointer + bytes.Length, trustLevelBytes.Length);

                // "memcpy" to created byte array
                Marshal.Copy(pointer, arr, 0, size);

                return arr;
            }
            finally
            {
                // free unmanaged memory
                if (pointer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pointer);
                }
            }
        }

        /// <summary>
        /// Extension method for converting raw byte ararys to SwsExeTrustLevelItem
        /// </summary>
        /// <param name="arr"> Bye array </param>
        /// <returns>exe info</returns>
        public static SwsExeTrustLevelItem ToDataContractSwsExeTrustLevelItem(this byte[] arr)
        {
            // Incoming layout: message id (4 bytes), logon session id (4 bytes), then two
            // null-terminated UTF-16 strings, the path and then the parameters.
            var pointer = IntPtr.Zero;
            try
            {
                var exeInfo = new SwsExeTrustLevelItem();

                pointer = Marshal.AllocHGlobal(arr.Length);

                Marshal.Copy(arr, 0, pointer, arr.Length);

                var messageId = new byte[4];
                Marshal.Copy(pointer, messageId, 0, 4);
                exeInfo.dwMessageId = BitConverter.ToUInt32(messageId, 0);

                var logonSessionId = new byte[4];
                Marshal.Copy(pointer + 4, logonSessionId, 0, 4);
                exeInfo.LogonSessionId = BitConverter.ToUInt32(logonSessionId, 0);
                // The path starts at offset 8 and is read up to its first null character.
                exeInfo.wszExecutablePath = Marshal.PtrToStringUni(pointer + 4 + 4);

                // A message id of zero or an empty path marks a record that cannot be used, so
                // null is returned instead.
                if ((exeInfo.dwMessageId == 0) || string.IsNullOrEmpty(exeInfo.wszExecutablePath))
                    return null;

                // Skips the path and its 2-byte null terminator; a 5-character path puts the
                // parameters at offset 8 + 10 + 2 = 20.
                exeInfo.wszCmdParameters = Marshal.PtrToStringUni(pointer + 4 + 4 + exeInfo.wszExecutablePath.Length * 2 + 2);

                return exeInfo;
            }
            finally
            {
                if (pointer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pointer);
                }
            }
        }
    }
}
