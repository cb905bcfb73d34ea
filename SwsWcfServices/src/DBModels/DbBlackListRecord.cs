/*
 * Entity row for the BlackList table, pairing an executable path with its hash bytes and the hash
 * algorithm type.
 */
using SwsCommon.Interfaces;

namespace SwsWcfServices.DBModels
{
    public class DbBlackListRecord
    {
        public const string TableName = "BlackList";

        public string ExecutablePath { get; set; }
        public byte[] ExecutableHashValue { get; set; }
        public SwsSupportedHashTypes ExecutableHashType { get; set; }
    }
}
