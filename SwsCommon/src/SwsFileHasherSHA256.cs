using System.IO;
using System.Linq;
using System.Security.Cryptography;
using SwsCommon.DataContracts;
using SwsCommon.Interfaces;

namespace SwsCommon
{
    /// <summary>
    /// SHA256 of the file contents. The service and the UI use it alike, so both compute the same
    /// hash for one file.
    /// </summary>
    public class SwsFileHasherSHA256 : ISwsFileHasher
    {
        public SwsSupportedHashTypes HashType => SwsSupportedHashTypes.SHA256;

        public SwsHash CalculateHashForFile(string path)
        {
            using (var sha256 = SHA256.Create())
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                return new SwsHash { HashValue = sha256.ComputeHash(stream), Type = HashType };
            }
        }

        public bool CheckHashForFile(SwsHash hash, string path)
        {
            return hash?.HashValue != null && hash.Type == HashType &&
                   CalculateHashForFile(path).HashValue.SequenceEqual(hash.HashValue);
        }
    }
}
