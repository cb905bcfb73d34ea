using SwsCommon;
using SwsCommon.Interfaces;

namespace SwsWcfServices.InternalInterfaces
{
    /// <summary>
    /// Standard interface for implementing Database About any Lists
    /// </summary>
    public interface ISwsAccessListsManager
    {
        /// <summary>
        /// Add program In Black List
        /// </summary>
        /// <param name="executablePath"></param>
        /// <param name="executableHashValue"></param>
        /// <param name="executableHashType"></param>
        /// <param name="byAutoAnalyze"></param>
        void AddProgramInBlackAccessList(string executablePath, byte[] executableHashValue, SwsSupportedHashTypes executableHashType, bool byAutoAnalyze);

        /// <summary>
        /// Add program in White List
        /// </summary>
        /// <param name="executablePath"></param>
        /// <param name="executableHashValue"></param>
        /// <param name="executableHashType"></param>
        void AddProgramInWhiteAccessList(string executablePath, byte[] executableHashValue, SwsSupportedHashTypes executableHashType);

        /// <summary>
        /// Add program in Gray List
        /// </summary>
        /// <param name="executablePath"></param>
        /// <param name="executableHashValue"></param>
        /// <param name="executableHashType"></param>
        /// <param name="containerId"></param>
        void AddProgramInGrayAccessList(string executablePath, byte[] executableHashValue, SwsSupportedHashTypes executableHashType, uint containerId);

        /// <summary>
        /// Check in which access list the program exists
        /// </summary>
        /// <param name="executableHashValue"></param>
        SwsAccessListTypes? CheckExistProgramInAccessList(byte[] executableHashValue);

        /// <summary>
        /// Delete program from access list
        /// </summary>
        /// <param name="executableHashValue"></param>
        /// <param name="swsAccessListType"></param>
        void DeleteProgramFromAccessList(byte[] executableHashValue, SwsAccessListTypes swsAccessListType);

        /// <summary>
        /// check previous assigned Container
        /// </summary>
        /// <param name="executableHashValue"></param>
        /// <returns></returns>
        uint? GetRecordContainerIdFromGrayList(byte[] executableHashValue);
    }
}
