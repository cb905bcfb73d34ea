using System.Linq;
using EventSnsWrapper.Models;
using Newtonsoft.Json;
using SwsCommon;
using SwsCommon.DataContracts;
using SwsCommon.Extensions;
using SwsCommon.Models;
using SwsWcfServices.DBModels;
using SwsWcfServices.Tools;
using Xunit;

namespace SwsWcfServices.Tests
{
    /// <summary>
    /// The events that the service stores, as the SNS mapper reads them back.
    /// </summary>
    public class EventTypeToSnsMapperTests
    {
        private static string[][] Map(SwsEventTypes type, MessageTable table) =>
            new EventTypeToSnsMapper().GetSnsEvents(new DbEvent { EventType = (int)type, MessageParameters = table.GetSerializeParameters() }, out _)
                .Select(e => e.Parameters).ToArray();

        [Fact]
        public void AStoppedSessionGivesItsCompletionAndItsWeightAsAWholePercentage()
        {
            var session = new SwsSession
            {
                ExecutablePath = @"C:\tools\tool.exe",
                ExecutableHash = new SwsHash { HashValue = new byte[] { 0xAB, 0x01 } },
                BehaviourState = new BehaviourStateBase { CurrentWeight = 37, MaxWeight = 120 }
            };

            var events = Map(SwsEventTypes.EvSessionStopped, new MessageTable().GetTable(session));

            Assert.Equal(2, events.Length);
            Assert.Equal((@"C:\tools\tool.exe", "ab01"), (events[0][(int)EventParametrType.FilePath], events[0][(int)EventParametrType.HashKey]));
            Assert.Equal("30%", events[1][(int)EventParametrType.IntegralCoefficient]);
        }

        [Fact]
        public void ARuleChangeGivesTheRuleWithItsOldAndNewActions()
        {
            var table = new MessageTable();
            table.Parameters.Add(ParameterType.SWS_PARAM_NAME_RULE, "Files: C:\\data");
            table.Parameters.Add(ParameterType.SWS_PARAM_NAME_OLD_RULE_ACTIONS, "Allow");
            table.Parameters.Add(ParameterType.SWS_PARAM_NAME_NEW_RULE_ACTIONS, "Deny");

            var change = Map(SwsEventTypes.SWS_NM_WEB_RULE_CHANGED, table).Single();

            Assert.Equal(new[] { "Files: C:\\data", "Allow", "Deny" },
                new[] { change[(int)EventParametrType.ChangePolitic], change[(int)EventParametrType.OldPolitic], change[(int)EventParametrType.NewPolitic] });
        }
    }
}
