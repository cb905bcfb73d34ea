using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Linq;
using System.ServiceModel;
using SwsCommon;
using SwsCommon.DataContracts;
using SwsConstantsCLI;
using SwsTests;
using SwsWcfClients.SwsAccessListsServiceReference;
using SwsWcfClients.SwsActionByDriverDemandServiceReference;
using SwsWcfClients.SwsAnalyzeServiceReference;
using SwsWcfClients.SwsContainerManagementServiceReference;
using SwsWcfClients.SwsLogsServiceReference;
using SwsWcfClients.SwsNotificationServiceReference;
using SwsWcfClients.SwsRulesServiceReference;
using SwsWcfClients.SwsSettingsServiceReference;
using Xunit;

namespace SwsWcfClients.Tests
{
    /// <summary>
    /// Each service reference through the wrapper and the Mappers that the UI uses.
    /// </summary>
    [Collection("Service")]
    public class ProxiesTests
    {
        [SkippableFact]
        public void RulesTravelToTheServiceAndBack()
        {
            TestDatabase.Create();
            var rules = new SwsWcfRulesClient();
            var rule = new SwsCommon.DataContracts.SwsRule
            {
                dwRuleTypeId = 0x20000, wszObjectName = "0600500000000000000000FFFFFFFF",
                abActions = Enumerable.Repeat((byte)2, 64).ToArray(), Weights = Enumerable.Range(1, 64).Select(w => (ushort)w).ToArray()
            };

            var group = rules.AddRuleGroupInDataBase(new AddRuleGroupInDataBaseRequest { RuleGroupName = "Network" });
            rules.AddRulesInGroupInDataBase(new AddRulesInGroupInDataBaseRequest
            {
                RuleGroupId = group.RuleGroupId, MaxWeight = 30, Rules = new[] { Mappers.ModelToWcfMapper.Map<SwsWcfClients.SwsRulesServiceReference.SwsRule>(rule) }
            });

            var saved = Mappers.WcfToModelMapper.Map<SwsCommon.DataContracts.SwsRule>(rules.GetRulesByFilterFromDataBase(new GetRulesByFilterFromDataBaseRequest
            {
                RuleFilter = new RuleDbFilter { DbRuleGroupName = "Network" }
            }).Rules.Single());
            Assert.Equal((rule.dwRuleTypeId, rule.wszObjectName, group.RuleGroupId), (saved.dwRuleTypeId, saved.wszObjectName, saved.RuleGroupId));
            Assert.Equal(rule.Weights, saved.Weights);
            Assert.Equal(rule.abActions, saved.abActions);
            var groups = rules.GetAllRuleGroups(new GetAllRuleGroupsRequest()).GroupsList.Select(g => Mappers.WcfToModelMapper.Map<SwsCommon.DataContracts.SwsRuleGroup>(g));
            Assert.Equal(new[] { ("Default", 100ul), ("Network", 30ul) }, groups.Select(g => (g.GroupName, g.MaxWeight)));
        }

        [SkippableFact]
        public void EventsOfSessionsTravelBack()
        {
            TestDatabase.Create();
            var sessionId = new SwsWcfSessionsClient().RunExecutableInNewSession(new SwsWcfClients.SwsSessionsServiceReference.RunExecutableInNewSessionRequest
            {
                ExecutablePath = Path.GetTempFileName()
            }).SessionId;
            var logs = new SwsWcfLogsClient();
            logs.AddEventOfSessionTest(new AddEventOfSessionTestRequest
            {
                SwsEventOfSession = new SwsWcfClients.SwsLogsServiceReference.SwsEventOfSession
                {
                    dwSessionId = sessionId, bAction = 0x82, qwAccess = 0x26, wszObjectName = @"C:\Temp\a.txt", wszProcessName = "tool.exe", Weight = 4
                }
            });

            var eventOfSession = Mappers.WcfToModelMapper.Map<SwsCommon.DataContracts.SwsEventOfSession>(logs.GetEventsOfSessionsPart(new GetEventsOfSessionsPartRequest
            {
                Count = 10, EventsOfSessionsFilter = new EventsOfSessionsFilter { FilterSessionId = sessionId }
            }).SwsEventsOfSessions.Single());
            Assert.Equal((sessionId, (byte)0x82, 0x26ul, "tool.exe", 4u), (eventOfSession.dwSessionId, eventOfSession.bAction, eventOfSession.qwAccess, eventOfSession.wszProcessName, eventOfSession.Weight));
            var events = logs.GetSwsEventsPart(new GetSwsEventsPartRequest { Count = 10 }).SwsEvents.Select(e => Mappers.WcfToModelMapper.Map<SwsCommon.DataContracts.SwsEvent>(e));
            Assert.Contains(events, e => e.EventType == SwsCommon.SwsEventTypes.SessionStarted);
            Assert.True(logs.ClearLogs().Status);
        }

        [SkippableFact]
        public void AccessListRecordsTravelBack()
        {
            TestDatabase.Create();
            var path = Path.GetTempFileName();
            var hash = Mappers.ModelToWcfHashMapper.Map<SwsWcfClients.SwsAccessListsServiceReference.SwsHash>(new SwsFileHasherSHA256().CalculateHashForFile(path));
            var lists = new SwsWcfAccessListsClient();

            lists.AddProgramInWhiteList(new AddProgramInWhiteListRequest { ExecutablePath = path, ExecutableHash = hash });

            var record = Mappers.WcfToModelMapper.Map<SwsCommon.DataContracts.SwsWhiteListRecord>(lists.GetWhiteListRecordsRange(new GetWhiteListRecordsRangeRequest()).WhiteListRecords.Single());
            Assert.Equal((path, hash.HashValue), (record.ExecutablePath, record.ExecutableHashValue));
            var listType = lists.CheckExistenceOfProgramInList(new CheckExistenceOfProgramInListRequest { ExecutableHash = hash }).SwsAccessListType;
            Assert.Equal(SwsCommon.SwsAccessListTypes.White, Mappers.WcfToModelMapper.Map<SwsCommon.SwsAccessListTypes>(listType.Value));
        }

        [Fact]
        public void TheLicenceStateTravelsBothWays()
        {
            var settings = new SwsWcfSettingsClient();

            settings.SetLicenseState(new SetLicenseStateRequest { State = LicenseState.Inactive });
            Assert.Equal(LicenseState.Inactive, settings.GetLicenseState(new GetLicenseStateRequest()).State);
            settings.SetLicenseState(new SetLicenseStateRequest { State = LicenseState.Active });
            Assert.Equal(-400, settings.StartService(new StartServiceRequest()).ErrorCode);
        }

        [Fact]
        public void ContainersAndTheAnalysisSettingTravelBack()
        {
            TestRegistry.Reset();
            TestRegistry.Create(SwsStrings.SwsAllParamatersHklmKey).Close();
            TestRegistry.Create(SwsStrings.DefaultRegistryCacheKey + "6").Close();

            Assert.Equal(new uint[] { 6 }, new SwsWcfContainerManagementClient().GetAllContainers(new GetAllContainersRequest()).ContainerIds);
            var analyze = new SwsWcfAnalyzeClient();
            analyze.SetAnalyzeServiceRegistryKey(new SetAnalyzeServiceRegistryKeyRequest { AnalyzeServiceRegistryKeyNewValue = true });
            Assert.True(analyze.GetAnalyzeServiceRegistryKey(new GetAnalyzeServiceRegistryKeyRequest()).AnalyzeServiceRegistryKey);
        }

        [Fact]
        public void TheDecisionOnADriverDemandTravelsBack()
        {
            var answer = new SwsWcfActionByDriverDemandClient().SendNeededActionByDriverDemand(
                new SendNeededActionByDriverDemandRequest { DriverDemandId = 5, ActionByUserDecigion = 1 });

            Assert.Equal((5u, (byte)1), (answer.DriverDemandId, answer.ActionByUserDecigion));
        }

        [CallbackBehavior(UseSynchronizationContext = false)]
        private class Notifications : ISwsNotificationServiceCallback
        {
            public void ShowAlertNotification(AlertMessage alertMessage) { }
            public void ShowTextNotification(string message) { }
            public void ShowAnalysisNotification(AnalysisMessage analysisMessage) { }
            public void Disconnected() { }
        }

        [Fact]
        public void TheNotificationChannelOfALogonIsRegistered()
        {
            var notifications = new SwsNotificationServiceClient(new InstanceContext(new Notifications()));

            Assert.True(notifications.RegistrationLogonId(3, new CultureInfo("ru-RU")));
            notifications.CheckChannelState();
            notifications.Abort();
        }
    }
}
