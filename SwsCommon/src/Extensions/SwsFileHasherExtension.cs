/*
 * Hashes a file with the given hasher and formats the hash bytes as lowercase hex without dashes,
 * so bytes AB 01 give "ab01".
 */
using System;

namespace SwsCommon.Extensions
{
    public static class SwsFileHasherExtension
    {
        public static string GetStringHash(this Interfaces.ISwsFileHasher fileHasher, String filePath)
        {
            return BitConverter.ToString(fileHasher.CalculateHashForFile(filePath).HashValue).Replace("-", String.Empty).ToLower();
        }
    }
}
