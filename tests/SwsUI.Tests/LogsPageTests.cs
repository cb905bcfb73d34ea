using System.IO;
using System.Linq;
using SwsCommon;
using SwsEventsUI.Tools;
using SwsEventsUI.ViewModels;
using SwsTests;
using SwsWcfClients;
using SwsWcfServices;
using SwsWcfServices.DBModels;
using SwsWcfClients.SwsSessionsServiceReference;
using Xunit;

namespace SwsUI.Tests
{
    /// <summary>
    /// The logs page on the running service, through the logs proxy.
    /// </summary>
    [Collection("Service")]
    public class LogsPageTests
    {
        [SkippableFact]
        public void TheEventsOfASessionAreReadPagedAndDeleted()
        {
            TestDatabase.Create();
            ClientContracts.Find();
            var sessionId = new SwsWcfSessionsClient().RunExecutableInNewSession(new RunExecutableInNewSessionRequest { ExecutablePath = Path.GetTempFileName() }).SessionId;
            // Stored as the service stores what the driver reports (its test call takes one event a second).
            new SwsDbLogsWrapper().AddDbEventsOfSessions(Enumerable.Range(1, 51)
                .Select(i => new DbEventOfSession { SessionId = sessionId, SysTime = i, ObjectName = "object" + i }).ToArray());
            var page = new SwsLogsViewModel(new Notifier());
            page.SelectedSwsEvent = page.ReadOnlySwsEventList.First(e => e.EventType == SwsEventTypes.SessionStarted);

            page.ShowEventsOfSessionCommand.Execute(null);
            var events = page.SwsEventsOfSessionVm;
            Assert.Equal((SwsLogsSwitcherUi.SwsEventsOfSession, 50, 2), (page.SwsLogsSwitcher, events.ReadOnlySwsEventOfSessionVmList.Count, events.PaginationVm.PagesCount));
            events.PaginationVm.NextPageCommand.Execute(null);
            Assert.Equal("object51", Assert.Single(events.ReadOnlySwsEventOfSessionVmList).ObjectName);
            events.PaginationVm.PreviousPageCommand.Execute(null);
            events.SelectedSwsEventOfSession = events.ReadOnlySwsEventOfSessionVmList[0];
            events.DeleteLog.Execute(null);

            Assert.Equal((1, 50, "object2"), (events.PaginationVm.PagesCount, events.ReadOnlySwsEventOfSessionVmList.Count, events.ReadOnlySwsEventOfSessionVmList[0].ObjectName));
            events.BackToSwsEventsCommand.Execute(null);
            Assert.Equal(SwsLogsSwitcherUi.SwsEvents, page.SwsLogsSwitcher);
        }

        [SkippableFact]
        public void DeletingAllTheEventsOfASessionLeavesThoseOfTheOtherSessions()
        {
            TestDatabase.Create();
            ClientContracts.Find();
            var sessionIds = Enumerable.Range(1, 2).Select(_ => new SwsWcfSessionsClient().RunExecutableInNewSession(new RunExecutableInNewSessionRequest { ExecutablePath = Path.GetTempFileName() }).SessionId).ToArray();
            new SwsDbLogsWrapper().AddDbEventsOfSessions(sessionIds.Select(id => new DbEventOfSession { SessionId = id, ObjectName = "object" + id }).ToArray());
            var events = new SwsLogsViewModel(new Notifier()).SwsEventsOfSessionVm;

            events.UpdateSessionId(sessionIds[0], SwsLogsSwitcherUi.SwsEvents);
            events.DeleteAllLogs.Execute(null);
            events.UpdateSessionId(sessionIds[1], SwsLogsSwitcherUi.SwsEvents);

            Assert.Equal("object" + sessionIds[1], Assert.Single(events.ReadOnlySwsEventOfSessionVmList).ObjectName);
        }
    }
}
