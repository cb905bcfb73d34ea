using System.IO;
using System.Linq;
using SwsCommon.DataContracts;
using SwsCommon.Models;
using SwsTests;
using SwsWcfServices.Contracts;
using SwsWcfServices.DataContracts;
using Xunit;

namespace SwsService.Tests
{
    [Collection("Service")]
    public class SessionsServiceTests
    {
        private const uint LogonId = 7;
        private ISwsSessionsService Sessions => ServiceFixture.Client<ISwsSessionsService>();

        private RunExecutableInNewSessionResponse Run(string path) =>
            Sessions.RunExecutableInNewSession(new RunExecutableInNewSessionRequest { ExecutablePath = path, LogonSessionId = LogonId, MaxWeight = 100 });

        [SkippableFact]
        public void ProgramsRunInSessionsThatAreListedAndTerminated()
        {
            TestDatabase.Create();
            var first = Run(Path.GetTempFileName());
            var second = Run(Path.GetTempFileName());
            Assert.Equal((0, 0), (first.ErrorCode, second.ErrorCode));

            var listed = Sessions.GetActiveSessionsList(new GetActiveSessionsListRequest { LogonId = LogonId }).Sessions;
            Assert.Equal(new[] { first.SessionId, second.SessionId }, listed.Where(s => s.State != SwsSessionsStates.Stopped).Select(s => s.Id));
            Assert.Equal(new[] { true, false }, Sessions.CheckSessionsExistence(
                new CheckSessionsExistenceRequest { LogonId = LogonId, SessionIds = new[] { first.SessionId, 9999u } }).IsExist);
            Assert.Equal(first.SessionId, Sessions.RunExecutableInExistingSession(new RunExecutableInExistingSessionRequest
            {
                SessionId = first.SessionId, ExecutablePath = "notepad.exe", LogonSessionId = (int)LogonId
            }).SessionId);

            Assert.Equal(0, Sessions.TerminateSession(new TerminateSessionRequest { SessionId = first.SessionId, LogonId = LogonId }).ErrorCode);

            var after = Sessions.GetActiveSessionsList(new GetActiveSessionsListRequest { LogonId = LogonId }).Sessions;
            Assert.Equal(SwsSessionsStates.Stopped, after.Single(s => s.Id == first.SessionId).State);
            Assert.NotEqual(SwsSessionsStates.Stopped, after.Single(s => s.Id == second.SessionId).State);
        }

        [Fact]
        public void AnEmptyPathOrAnUnknownSessionIsRefused()
        {
            Assert.Equal(-400, Sessions.RunExecutableInNewSession(new RunExecutableInNewSessionRequest { ExecutablePath = "" }).ErrorCode);
            Assert.Equal(-400, Sessions.TerminateSession(new TerminateSessionRequest { SessionId = 9999, LogonId = LogonId }).ErrorCode);
        }
    }
}
