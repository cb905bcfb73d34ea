/*
 * Entity row for the WhiteList table, pairing an executable path with its hash bytes and hash
 * type.
 */
using SwsCommon.Interfaces;

namespace SwsWcfServices.DBModels
{
    public class DbWhiteListRecord
    {
        public const string TableName = "WhiteList";

        public string ExecutablePath { get; set; }
        public byte[] ExecutableHashValue { get; set; }
        public SwsSupportedHashTypes ExecutableHashType { get; set; }
    }
}
