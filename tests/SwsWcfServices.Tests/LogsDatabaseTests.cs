using System;
using System.Linq;
using SwsCommon;
using SwsWcfServices.DBModels;
using SwsTests;
using Xunit;

namespace SwsWcfServices.Tests
{
    public class LogsDatabaseTests
    {
        private readonly SwsDbLogsWrapper _logs = new SwsDbLogsWrapper();

        private long AddSession()
        {
            var now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            var trackId = _logs.AddDbTrack(new DbTrack { DateTimeBeginUTC = now });
            _logs.AddDbEvent(new DbEvent { TrackId = trackId, EventType = (int)SwsEventTypes.SessionCreated, DateTimeUTC = now });
            return _logs.AddDbSession(new DbSession { TrackId = trackId, ExecutablePath = "tool.exe", DateTimeBeginUTC = now });
        }

        private static DbEventOfSession EventOf(long sessionId, long sysTime, string objectName) =>
            new DbEventOfSession { SessionId = sessionId, SysTime = sysTime, ObjectName = objectName, ProcessName = "tool.exe", Weight = 1 };

        [SkippableFact]
        public void EventsOfSessionsAreWrittenPagedFilteredAndRemoved()
        {
            TestDatabase.Create();
            var first = AddSession();
            var second = AddSession();
            Assert.Equal(5, _logs.AddDbEventsOfSessions(new[]
            {
                EventOf(first, 10, "a"), EventOf(first, 20, "b"), EventOf(first, 30, "a"), EventOf(first, 40, "c"), EventOf(second, 15, "a")
            }));

            var page = _logs.GetDbEventsOfSessionsRange(out var total, new DbEventsOfSessionsFilter { FilterSessionId = first }, 1, 2);
            Assert.Equal(4, total);
            Assert.Equal(new long[] { 20, 30 }, page.Select(e => e.SysTime));

            var interval = new DbEventsOfSessionsFilter { SysTimeDbIntervalFilter = new SysTimeDbIntervalFilter { SysTimeBegin = 10, SysTimeAfterEnd = 30 } };
            Assert.Equal(new long[] { 15, 20, 30 }, _logs.GetDbEventsOfSessionsRange(out _, interval, 0, 10).Select(e => e.SysTime));

            Assert.Equal(2, _logs.DeleteDbEventsOfSessions(new DbEventsOfSessionsFilter { FilterSessionId = first, FilterObject = "a" }));
            var left = _logs.GetDbEventsOfSessionsRange(out total, new DbEventsOfSessionsFilter { FilterSessionId = first }, 0, 10);
            Assert.Equal(new[] { "b", "c" }, left.Select(e => e.ObjectName));

            Assert.Equal(1, _logs.DeleteDbEventOfSession(left[0].Id));
            Assert.Equal(0, _logs.DeleteDbEventOfSession(left[0].Id));

            Assert.True(_logs.ClearLogs());
            _logs.GetDbEventsOfSessionsRange(out total, null, 0, 10);
            Assert.Equal(0, total);
            _logs.GetDbEventsRange(out total, null, 0, 10);
            Assert.Equal(0, total);
        }

        [SkippableFact]
        public void SessionsAreMarkedStartedAndStopped()
        {
            TestDatabase.Create();
            var sessionId = AddSession();

            _logs.SetDbSessionAsStarted(sessionId, 1000);
            _logs.SetDbSessionAsStopped(sessionId, 2000);

            var session = _logs.GetDbSessionDetails(sessionId);
            Assert.Equal(1000, session.DateTimeStartUTC);
            Assert.Equal(2000, session.DateTimeEndUTC);
            Assert.Empty(_logs.GetDbSessionsRange(out _, new DbSessionFilter { IsIncludeStopped = false }, 0, 10));
        }
    }
}
