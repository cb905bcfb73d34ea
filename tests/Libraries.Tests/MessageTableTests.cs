using Newtonsoft.Json;
using SwsCommon.DataContracts;
using SwsCommon.Extensions;
using SwsCommon.Models;
using Xunit;

namespace Libraries.Tests
{
    public class MessageTableTests
    {
        [Fact]
        public void SessionParametersSurviveTheJsonRoundTrip()
        {
            var session = new SwsSession
            {
                Id = 12,
                ExecutablePath = @"C:\apps\tool.exe",
                CmdParameters = "/q",
                BehaviourState = new BehaviourStateBase { SessionId = 12, MaxWeight = 100, CurrentWeight = 37 }
            };

            var json = new MessageTable().GetTable(session).GetSerializeParameters();
            var table = JsonConvert.DeserializeObject<MessageTable>(json);

            Assert.Equal(@"C:\apps\tool.exe", table.GetString(ParameterType.AppPath));
            Assert.Equal("/q", table.GetString(ParameterType.CmdParameters));
            Assert.Equal(12u, table.GetObject<uint>(ParameterType.SessionId));
            Assert.Equal(37ul, table.GetObject<BehaviourStateBase>(ParameterType.BehaviourState).CurrentWeight);
            Assert.Equal(string.Empty, table.GetString(ParameterType.PolicyName));
        }

        [Fact]
        public void KeysWrittenUnderOneNameAreReadUnderItsOtherName()
        {
            var table = new MessageTable();
            table.Parameters.Add(ParameterType.Path, "tool.exe");
            table.Parameters.Add(ParameterType.ProgramHash, "ab01");

            var read = JsonConvert.DeserializeObject<MessageTable>(JsonConvert.SerializeObject(table));

            Assert.Equal("tool.exe", read.GetString(ParameterType.AppPath));
            Assert.Equal("ab01", read.GetString(ParameterType.Hash));
        }
    }
}
