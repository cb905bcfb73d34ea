using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DalviMex;
using ElreRex;
using Microsoft.Extensions.Logging.Abstractions;
using SwsCommon;
using SwsCommon.DataContracts;
using SwsCommon.Models;
using SwsCommon.Utils;
using SwsTests;
using SwsWcfServices.DataContracts;
using SwsWcfServices.DriverLayerClients;
using Xunit;

namespace SwsWcfServices.Tests
{
    public class StubSessionTests
    {
        private const uint LogonId = 5;

        private readonly SwsDbLogsWrapper _logs = new SwsDbLogsWrapper();
        private readonly SwsFileHasherSHA256 _hasher = new SwsFileHasherSHA256();
        private SwsAccessListsManager _accessLists;
        private DriverSessionsManagerStub _sessions;

        private RunExecutableInNewSessionResponse StartSession(string program)
        {
            TestDatabase.Create();
            TestRegistry.Reset();
            _accessLists = new SwsAccessListsManager(new SwsDbAccessListsWrapper(_logs), _hasher);
            _sessions = new DriverSessionsManagerStub(new SwsContainerManager(), _logs, new SimpleBehaviourEngine(),
                _accessLists, _hasher, null, new RegistryManager());
            return _sessions.RunExecutableInNewSession(
                new RunExecutableInNewSessionRequest { ExecutablePath = program, LogonSessionId = LogonId, MaxWeight = 100 }, NullLogger.Instance);
        }

        private SwsSession[] SessionsOfLogon(uint logonId) =>
            _sessions.GetActiveSessionsList(new GetActiveSessionsListRequest { LogonId = logonId }).Sessions.ToArray();

        [SkippableFact]
        public void AStubSessionStartsIsListedAndEndsWhenTerminated()
        {
            var program = Path.GetTempFileName();
            var started = StartSession(program);

            Assert.Equal(started.SessionId, Assert.Single(SessionsOfLogon(LogonId)).Id);
            Assert.Empty(SessionsOfLogon(LogonId + 1));
            var existence = _sessions.CheckSessionsExistence(new CheckSessionsExistenceRequest { LogonId = LogonId, SessionIds = new[] { started.SessionId, 999u } });
            Assert.Equal(new[] { true, false }, existence.IsExist);

            var terminate = Task.Run(() => _sessions.TerminateSession(new TerminateSessionRequest { SessionId = started.SessionId, LogonId = LogonId }));
            Assert.True(terminate.Wait(TimeSpan.FromSeconds(30)), "TerminateSession did not return");
            Assert.Equal(0, terminate.Result.ErrorCode);
            Assert.Throws<SwsInvalidArgumentException>(() => _sessions.TerminateSession(new TerminateSessionRequest { SessionId = started.SessionId, LogonId = LogonId }));

            Assert.Equal(SwsSessionsStates.Stopped, Assert.Single(SessionsOfLogon(LogonId)).State);
            Assert.NotNull(_logs.GetDbSessionDetails(started.SessionId).DateTimeEndUTC);
            // A short session that stayed under its weight is put on the gray list for learning.
            Assert.Equal(SwsAccessListTypes.Gray, _accessLists.CheckExistProgramInAccessList(_hasher.CalculateHashForFile(program).HashValue));
        }

        [SkippableFact]
        public void ASessionOverItsWeightIsEndedAndItsProgramBlocked()
        {
            var program = Path.GetTempFileName();
            var started = StartSession(program);

            _sessions.ProcessNewEventsInSessions(new[]
            {
                new SwsEventOfSession { dwSessionId = started.SessionId + 1, Weight = 500 },
                new SwsEventOfSession { dwSessionId = started.SessionId, Weight = 60 },
                new SwsEventOfSession { dwSessionId = started.SessionId, Weight = 60 },
            }, NullLogger.Instance);

            var deadline = DateTime.UtcNow.AddSeconds(30);
            while (SessionsOfLogon(LogonId)[0].State != SwsSessionsStates.Stopped && DateTime.UtcNow < deadline)
                Thread.Sleep(100);
            var session = SessionsOfLogon(LogonId)[0];
            Assert.Equal(SwsSessionsStates.Stopped, session.State);
            Assert.Equal(120ul, session.BehaviourState.CurrentWeight);
            Assert.Equal(SwsAccessListTypes.Black, _accessLists.CheckExistProgramInAccessList(_hasher.CalculateHashForFile(program).HashValue));
        }

        [SkippableFact]
        public void OnlyTheLogonThatStartedASessionMayTerminateIt()
        {
            var started = StartSession(Path.GetTempFileName());

            Assert.Throws<SwsInvalidArgumentException>(() => _sessions.TerminateSession(new TerminateSessionRequest { SessionId = started.SessionId, LogonId = LogonId + 1 }));
            Assert.Equal(SwsSessionsStates.Started, Assert.Single(SessionsOfLogon(LogonId)).State);
            Assert.Throws<SwsInvalidArgumentException>(() => _sessions.RunExecutableInNewSession(new RunExecutableInNewSessionRequest { ExecutablePath = "" }, NullLogger.Instance));
            Assert.Null(_logs.GetDbSessionDetails(started.SessionId).DateTimeEndUTC);
        }

        [SkippableFact]
        public void AnAlertOfAnUnknownSessionIsStoredWithTheRestOfItsBatch()
        {
            var started = StartSession(Path.GetTempFileName());

            _sessions.ProcessNewEventsInSessions(new[]
            {
                new SwsEventOfSession { dwSessionId = started.SessionId + 1, bAction = 3 },
                new SwsEventOfSession { dwSessionId = started.SessionId, bAction = 2 },
            }, NullLogger.Instance);

            var events = _logs.GetDbEventsRange(out _, null, 0, 10).Select(e => (SwsEventTypes)e.EventType).ToArray();
            Assert.Contains(SwsEventTypes.EvAlerted, events);
            Assert.Contains(SwsEventTypes.EvBlocked, events);
        }
    }
}
