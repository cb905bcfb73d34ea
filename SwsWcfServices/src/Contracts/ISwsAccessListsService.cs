using System.ServiceModel;
using SwsWcfServices.DataContracts;

namespace SwsWcfServices.Contracts
{
    /// <summary>
    /// Service contract for access lists controller service
    /// </summary>
    [ServiceContract]
    public interface ISwsAccessListsService
    {
        #region Public methods

        /// <summary>
        /// Adds program in white list
        /// </summary>
        /// <param name="addProgramInWhiteListRequest">Request to add program in white list</param>
        /// <returns>addProgramInWhiteListResponse</returns>
        [OperationContract]
        AddProgramInWhiteListResponse AddProgramInWhiteList(AddProgramInWhiteListRequest addProgramInWhiteListRequest);

        /// <summary>
        /// Adds program in black list
        /// </summary>
        /// <param name="addProgramInBlackListRequest">Request to add program in black list</param>
        /// <returns>AddProgramInBlackListResponse</returns>
        [OperationContract]
        AddProgramInBlackListResponse AddProgramInBlackList(AddProgramInBlackListRequest addProgramInBlackListRequest);

        /// <summary>
        /// Adds program in gray list
        /// </summary>
        [OperationContract]
        AddProgramInGrayListResponse AddProgramInGrayList(AddProgramInGrayListRequest addProgramInGrayListRequest);

        /// <summary>
        /// Check existance of program in white or black list
        /// </summary>
        [OperationContract]
        CheckExistenceOfProgramInListResponse CheckExistenceOfProgramInList(
            CheckExistenceOfProgramInListRequest checkExistenceOfProgramInListRequest);

        /// <summary>
        /// Delete program from list
        /// </summary>
        [OperationContract]
        DeleteProgramFromListResponse DeleteProgramFromList(DeleteProgramFromListRequest deleteProgramFromListRequest);

        /// <summary>
        /// Gets black list records range
        /// </summary>
        [OperationContract]
        GetBlackListRecordsRangeResponse GetBlackListRecordsRange(
            GetBlackListRecordsRangeRequest getBlackListRecordsRangeRequest);
            
        /// <summary>
        /// Gets white list records range
        /// </summary>
        [OperationContract]
        GetWhiteListRecordsRangeResponse GetWhiteListRecordsRange(
            GetWhiteListRecordsRangeRequest getWhiteListRecordsRangeRequest);

        #endregion
    }
}
