using System;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using SwsCommon.DataContracts;
using SwsCommon.Extensions;
using SwsConstantsCLI;
using SwsWcfServices.Contracts;
using SwsWcfServices.Converters;
using SwsWcfServices.DataContracts;
using SwsWcfServices.DBModels;
using SwsWcfServices.InternalInterfaces;

namespace SwsWcfServices.Services
{
    /// <summary>
    /// The events and the events of sessions in the database. While the service lives, it reads the
    /// new events of sessions from the driver, stores them and hands them to the sessions for
    /// behaviour analysis.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class SwsLogsService : SwsServiceBase, ISwsLogsService, IDisposable
    {
        /// <summary>
        /// A test event of a session may be added once in this period.
        /// </summary>
        private static readonly TimeSpan TestEventPeriod = TimeSpan.FromMilliseconds(SwsConstants.AverageDelayTimeout);

        private readonly ISwsDbLogs _swsDbLogs;
        private readonly IDriverLogsManager _driverLogsManager;
        private readonly IDriverSessionManager _driverSessionManager;
        private readonly CancellationTokenSource _tokenSource = new CancellationTokenSource();
        private readonly Task _taskReadDriverLogs;
        private readonly object _testEventLocker = new object();
        private DateTime _dateTimePermitNextAddRecordUtc = DateTime.MinValue;

        public SwsLogsService(ISwsDbLogs swsDbLogs, IDriverLogsManager driverLogsManager, IDriverSessionManager driverSessionManager,
                              ILoggerFactory loggerFactory) : base(loggerFactory)
        {
            _swsDbLogs = swsDbLogs;
            _driverLogsManager = driverLogsManager;
            _driverSessionManager = driverSessionManager;
            _taskReadDriverLogs = Task.Run(DoReadDriverLogs);
        }

        private async Task DoReadDriverLogs()
        {
            while (!_tokenSource.IsCancellationRequested)
            {
                try
                {
                    var newLogs = _driverLogsManager.ReadNewLogs();
                    if (newLogs.Any())
                    {
                        _swsDbLogs.AddDbEventsOfSessions(newLogs.Select(x => x.ToDbEventOfSession()).ToArray());
                        _driverSessionManager.ProcessNewEventsInSessions(newLogs, Logger);
                    }
                    Logger.SuccessOperation(nameof(DoReadDriverLogs));
                }
                catch (Exception ex)
                {
                    Logger.WriteOnlyOneError(ex);
                }

                try
                {
                    await Task.Delay(SwsConstants.LogReaderTimeoutMs, _tokenSource.Token);
                }
                catch (TaskCanceledException)
                {
                }
            }
        }

        public GetSwsEventsPartResponse GetSwsEventsPart(GetSwsEventsPartRequest getSwsEventsPartRequest)
        {
            return WcfExceptionsHandler.WcfHandleExceptionsAndLogError(() =>
            {
                var dbEvents = _swsDbLogs.GetDbEventsRange(out var totalCount,
                    Mappers.WcfToDbModelMapper.Map<DbEventFilter>(getSwsEventsPartRequest.SwsEventFilter),
                    getSwsEventsPartRequest.StartIndex, getSwsEventsPartRequest.Count);
                return new GetSwsEventsPartResponse
                {
                    SwsEvents = dbEvents.Select(x => Mappers.DbModelToWcfMapper.Map<SwsEvent>(x)).ToArray(),
                    TotalCount = totalCount
                };
            }, Logger);
        }

        public GetEventsOfSessionsPartResponse GetEventsOfSessionsPart(GetEventsOfSessionsPartRequest getEventsOfSessionsPartRequest)
        {
            return WcfExceptionsHandler.WcfHandleExceptionsAndLogError(() =>
            {
                var dbEventsOfSessions = _swsDbLogs.GetDbEventsOfSessionsRange(out var totalCount,
                    Mappers.WcfToDbModelMapper.Map<DbEventsOfSessionsFilter>(getEventsOfSessionsPartRequest.EventsOfSessionsFilter),
                    getEventsOfSessionsPartRequest.StartIndex, getEventsOfSessionsPartRequest.Count);
                return new GetEventsOfSessionsPartResponse
                {
                    SwsEventsOfSessions = dbEventsOfSessions.Select(x => x.ToDataContract()).ToArray(),
                    TotalCount = totalCount
                };
            }, Logger);
        }

        public RemoveEventsOfSessionsByFilterFromDataBaseResponse RemoveEventsOfSessionsByFilterFromDataBase(
            RemoveEventsOfSessionsByFilterFromDataBaseRequest removeEventsOfSessionsByFilterFromDataBaseRequest)
        {
            return WcfExceptionsHandler.WcfHandleExceptionsAndLogError(() => new RemoveEventsOfSessionsByFilterFromDataBaseResponse
            {
                DeletedRowsCount = _swsDbLogs.DeleteDbEventsOfSessions(
                    Mappers.WcfToDbModelMapper.Map<DbEventsOfSessionsFilter>(removeEventsOfSessionsByFilterFromDataBaseRequest.EventsOfSessionsFilterForDelete))
            }, Logger);
        }

        public RemoveEventOfSessionFromDataBaseResponse RemoveEventOfSessionFromDataBase(RemoveEventOfSessionFromDataBaseRequest removeEventOfSessionFromDataBaseRequest)
        {
            return WcfExceptionsHandler.WcfHandleExceptionsAndLogError(() => new RemoveEventOfSessionFromDataBaseResponse
            {
                DeletedRowsCount = _swsDbLogs.DeleteDbEventOfSession(removeEventOfSessionFromDataBaseRequest.RecordId)
            }, Logger);
        }

        /// <summary>
        /// Refused (SwsForbiddenException) until the time that the previous answer named.
        /// </summary>
        public AddEventOfSessionTestResponse AddEventOfSessionTest(AddEventOfSessionTestRequest addEventOfSessionTestRequest)
        {
            return WcfExceptionsHandler.WcfHandleExceptionsAndLogError(() =>
            {
                var swsEventOfSession = addEventOfSessionTestRequest.SwsEventOfSession ?? throw new SwsInvalidArgumentException("SwsEventOfSession");
                lock (_testEventLocker)
                {
                    if (DateTime.UtcNow < _dateTimePermitNextAddRecordUtc)
                        throw new SwsForbiddenException();

                    var recordId = _swsDbLogs.AddDbEventOfSession(swsEventOfSession.ToDbEventOfSession());
                    _dateTimePermitNextAddRecordUtc = DateTime.UtcNow + TestEventPeriod;
                    return new AddEventOfSessionTestResponse
                    {
                        RecordId = (int)recordId,
                        DateTimePermitNextAddRecordUtc = _dateTimePermitNextAddRecordUtc
                    };
                }
            }, Logger);
        }

        public ClearEventLogsResponse ClearLogs(ClearEventLogsRequest clearEventLogsRequest)
        {
            return WcfExceptionsHandler.WcfHandleExceptionsAndLogError(() => new ClearEventLogsResponse
            {
                Status = _swsDbLogs.ClearLogs()
            }, Logger);
        }

        public void Dispose()
        {
            _tokenSource.Cancel();
            _taskReadDriverLogs.Wait();
        }
    }
}
