using System.Runtime.Serialization;
using SwsCommon.DataContracts;

namespace SwsCommon.Interfaces
{
    /// <summary>
    /// DataContract and EnumMember let the hash kind cross serialization boundaries. Only members
    /// marked EnumMember are serialized.
    /// </summary>
    [DataContract]
    public enum SwsSupportedHashTypes
    {
        /// <summary>
        /// The only supported hash kind. Every ISwsFileHasher reports a value from this enum
        /// through HashType.
        /// </summary>
        [EnumMember] SHA256
    }

    /// <summary>
    /// Sws hasher interface.
    /// Calculating and hash checking for files.
    /// </summary>
    public interface ISwsFileHasher
    {
        /// <summary>
        /// Hasher hash type
        /// </summary>
        SwsSupportedHashTypes HashType { get; }

        /// <summary>
        /// Calculating hash for file
        /// </summary>
        /// <param name="path">File path</param>
        /// <returns>Calculated hash</returns>
        SwsHash CalculateHashForFile(string path);

        /// <summary>
        /// Checking hash for file
        /// </summary>
        /// <param name="hash">Hash to compare</param>
        /// <param name="path">Path to file</param>
        /// <returns>
        /// <see langword="true"/> if hashes match, otherwise - <see langword="false"/>
        /// </returns>
        bool CheckHashForFile(SwsHash hash, string path);
    }
}
