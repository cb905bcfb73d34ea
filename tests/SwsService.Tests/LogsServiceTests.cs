using System.Linq;
using SwsCommon.DataContracts;
using SwsTests;
using SwsWcfServices.Contracts;
using SwsWcfServices.DataContracts;
using Xunit;

namespace SwsService.Tests
{
    [Collection("Service")]
    public class LogsServiceTests
    {
        private ISwsLogsService Logs => ServiceFixture.Client<ISwsLogsService>();
        private ISwsSessionsService Sessions => ServiceFixture.Client<ISwsSessionsService>();

        [SkippableFact]
        public void EventsAndEventsOfSessionsAreReadPagedRemovedAndCleared()
        {
            TestDatabase.Create();
            var sessionId = Sessions.RunExecutableInNewSession(new RunExecutableInNewSessionRequest { ExecutablePath = System.IO.Path.GetTempFileName() }).SessionId;

            var added = Logs.AddEventOfSessionTest(new AddEventOfSessionTestRequest
            {
                SwsEventOfSession = new SwsEventOfSession { dwSessionId = sessionId, qwSysTime = 10, wszObjectName = "a", wszProcessName = "tool.exe" }
            });
            Assert.Equal(0, added.ErrorCode);
            // A second test event is refused until the time that the answer named.
            var refused = Logs.AddEventOfSessionTest(new AddEventOfSessionTestRequest { SwsEventOfSession = new SwsEventOfSession { dwSessionId = sessionId } });
            Assert.Equal(-403, refused.ErrorCode);
            while (System.DateTime.UtcNow < added.DateTimePermitNextAddRecordUtc.ToUniversalTime())
                System.Threading.Thread.Sleep(100);
            Assert.Equal(0, Logs.AddEventOfSessionTest(new AddEventOfSessionTestRequest
            {
                SwsEventOfSession = new SwsEventOfSession { dwSessionId = sessionId, qwSysTime = 20, wszObjectName = "b", wszProcessName = "tool.exe" }
            }).ErrorCode);

            var page = Logs.GetEventsOfSessionsPart(new GetEventsOfSessionsPartRequest
            {
                StartIndex = 1, Count = 5, EventsOfSessionsFilter = new EventsOfSessionsFilter { FilterSessionId = sessionId }
            });
            Assert.Equal((2, "b"), (page.TotalCount, page.SwsEventsOfSessions.Single().wszObjectName));
            var events = Logs.GetSwsEventsPart(new GetSwsEventsPartRequest { StartIndex = 0, Count = 10 });
            Assert.True(events.TotalCount >= 2);
            Assert.Contains(events.SwsEvents, e => e.EventType == SwsCommon.SwsEventTypes.SessionStarted);

            Assert.Equal(1, Logs.RemoveEventsOfSessionsByFilterFromDataBase(new RemoveEventsOfSessionsByFilterFromDataBaseRequest
            {
                EventsOfSessionsFilterForDelete = new EventsOfSessionsFilter { FilterObject = "b" }
            }).DeletedRowsCount);
            Assert.Equal(1, Logs.RemoveEventOfSessionFromDataBase(new RemoveEventOfSessionFromDataBaseRequest { RecordId = added.RecordId }).DeletedRowsCount);
            Assert.Equal(0, Logs.RemoveEventOfSessionFromDataBase(new RemoveEventOfSessionFromDataBaseRequest { RecordId = added.RecordId }).DeletedRowsCount);

            Assert.True(Logs.ClearLogs(new ClearEventLogsRequest()).Status);
            Assert.Equal(0, Logs.GetSwsEventsPart(new GetSwsEventsPartRequest { Count = 10 }).TotalCount);
        }

        [Fact]
        public void ATestEventWithoutItsEventIsRefused()
        {
            Assert.Equal(-400, Logs.AddEventOfSessionTest(new AddEventOfSessionTestRequest()).ErrorCode);
        }
    }
}
