using System.Linq;
using System.ServiceModel;
using Microsoft.Extensions.Logging;
using SwsCommon.DataContracts;
using SwsWcfServices.Contracts;
using SwsWcfServices.DataContracts;
using SwsWcfServices.InternalInterfaces;

namespace SwsWcfServices.Services
{
    /// <summary>
    /// The white, black and gray lists of programs, keyed by the hash of the executable.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class SwsAccessListsService : SwsServiceBase, ISwsAccessListsService
    {
        private readonly ISwsAccessListsManager _swsAccessListsManager;
        private readonly ISwsDbAccessLists _swsDbAccessLists;

        public SwsAccessListsService(ISwsAccessListsManager swsAccessListsManager, ISwsDbAccessLists swsDbAccessLists,
                                     ILoggerFactory loggerFactory) : base(loggerFactory)
        {
            _swsAccessListsManager = swsAccessListsManager;
            _swsDbAccessLists = swsDbAccessLists;
        }

        private static SwsHash CheckedHash(SwsHash executableHash) =>
            executableHash?.HashValue != null ? executableHash : throw new SwsInvalidArgumentException("ExecutableHash");

        private static string CheckedPath(string executablePath) =>
            !string.IsNullOrEmpty(executablePath) ? executablePath : throw new SwsInvalidArgumentException("ExecutablePath");

        public AddProgramInWhiteListResponse AddProgramInWhiteList(AddProgramInWhiteListRequest addProgramInWhiteListRequest)
        {
            return WcfExceptionsHandler.WcfHandleExceptionsAndLogError(() =>
            {
                var hash = CheckedHash(addProgramInWhiteListRequest.ExecutableHash);
                _swsAccessListsManager.AddProgramInWhiteAccessList(CheckedPath(addProgramInWhiteListRequest.ExecutablePath), hash.HashValue, hash.Type);
                return new AddProgramInWhiteListResponse();
            }, Logger);
        }

        public AddProgramInBlackListResponse AddProgramInBlackList(AddProgramInBlackListRequest addProgramInBlackListRequest)
        {
            return WcfExceptionsHandler.WcfHandleExceptionsAndLogError(() =>
            {
                var hash = CheckedHash(addProgramInBlackListRequest.ExecutableHash);
                _swsAccessListsManager.AddProgramInBlackAccessList(CheckedPath(addProgramInBlackListRequest.ExecutablePath), hash.HashValue, hash.Type, false);
                return new AddProgramInBlackListResponse();
            }, Logger);
        }

        public AddProgramInGrayListResponse AddProgramInGrayList(AddProgramInGrayListRequest addProgramInGrayListRequest)
        {
            return WcfExceptionsHandler.WcfHandleExceptionsAndLogError(() =>
            {
                var hash = CheckedHash(addProgramInGrayListRequest.ExecutableHash);
                _swsAccessListsManager.AddProgramInGrayAccessList(CheckedPath(addProgramInGrayListRequest.ExecutablePath), hash.HashValue, hash.Type,
                    addProgramInGrayListRequest.ContainerId);
                return new AddProgramInGrayListResponse();
            }, Logger);
        }

        public CheckExistenceOfProgramInListResponse CheckExistenceOfProgramInList(CheckExistenceOfProgramInListRequest checkExistenceOfProgramInListRequest)
        {
            return WcfExceptionsHandler.WcfHandleExceptionsAndLogError(() => new CheckExistenceOfProgramInListResponse
            {
                SwsAccessListType = _swsAccessListsManager.CheckExistProgramInAccessList(CheckedHash(checkExistenceOfProgramInListRequest.ExecutableHash).HashValue)
            }, Logger);
        }

        public DeleteProgramFromListResponse DeleteProgramFromList(DeleteProgramFromListRequest deleteProgramFromListRequest)
        {
            return WcfExceptionsHandler.WcfHandleExceptionsAndLogError(() =>
            {
                _swsAccessListsManager.DeleteProgramFromAccessList(CheckedHash(deleteProgramFromListRequest.ExecutableHash).HashValue,
                    deleteProgramFromListRequest.SwsAccessListType);
                return new DeleteProgramFromListResponse();
            }, Logger);
        }

        public GetBlackListRecordsRangeResponse GetBlackListRecordsRange(GetBlackListRecordsRangeRequest getBlackListRecordsRangeRequest)
        {
            return WcfExceptionsHandler.WcfHandleExceptionsAndLogError(() => new GetBlackListRecordsRangeResponse
            {
                BlackListRecords = _swsDbAccessLists.GetDbBlackListRecordsRange(out _).Select(x => Mappers.DbModelToWcfMapper.Map<SwsBlackListRecord>(x)).ToList()
            }, Logger);
        }

        public GetWhiteListRecordsRangeResponse GetWhiteListRecordsRange(GetWhiteListRecordsRangeRequest getWhiteListRecordsRangeRequest)
        {
            return WcfExceptionsHandler.WcfHandleExceptionsAndLogError(() => new GetWhiteListRecordsRangeResponse
            {
                WhiteListRecords = _swsDbAccessLists.GetDbWhiteListRecordsRange(out _).Select(x => Mappers.DbModelToWcfMapper.Map<SwsWhiteListRecord>(x)).ToList()
            }, Logger);
        }
    }
}
