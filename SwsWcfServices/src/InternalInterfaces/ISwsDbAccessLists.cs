/*
 * Internal database contract for white, black and gray program lists keyed by executable hash.
 * Only gray-list entries take a container id, and only black-list entries record whether auto
 * analysis added them.
 */
using SwsCommon;
using SwsCommon.Interfaces;
using SwsWcfServices.DBModels;

namespace SwsWcfServices.InternalInterfaces
{
    public interface ISwsDbAccessLists
    {
        void AddProgramInWhiteList(string executablePath, byte[] executableHashValue,
            SwsSupportedHashTypes executableHashType);
        void AddProgramInBlackList(string executablePath, byte[] executableHashValue, SwsSupportedHashTypes executableHashType, bool byAutoAnalyze);
        void AddProgramInGrayList(string executablePath, byte[] executableHashValue,
            SwsSupportedHashTypes executableHashType, uint ContainerId);

        SwsAccessListTypes? CheckExistenceOfProgramInList(byte[] executableHashValue);

        void DeleteProgramFromList(byte[] executableHashValue, SwsAccessListTypes swsAccessListType);

        uint? GetRecordContainerIdFromGrayList(byte[] executableHashValue);

        /// <summary>
        /// Writes the total record count to the out parameter; unlike the log range reads, it takes
        /// no filter or paging arguments.
        /// </summary>
        DbBlackListRecord[] GetDbBlackListRecordsRange(out int totalCount);

        DbWhiteListRecord[] GetDbWhiteListRecordsRange(out int totalCount);
    }
}
