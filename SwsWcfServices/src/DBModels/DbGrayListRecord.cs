/*
 * Entity row for the GrayList table, holding the same path, hash bytes and hash type as the other
 * list rows, plus a container id.
 */
using SwsCommon.Interfaces;

namespace SwsWcfServices.DBModels
{
    public class DbGrayListRecord
    {
        public const string TableName = "GrayList";

        public string ExecutablePath { get; set; }
        public byte[] ExecutableHashValue { get; set; }
        public SwsSupportedHashTypes ExecutableHashType { get; set; }
        public long ContainerId { get; set; }
    }
}
