using DalviMex;
using SwsCommon.DataContracts;
using Xunit;

namespace Libraries.Tests
{
    public class BehaviourEngineTests
    {
        [Fact]
        public void OnlyTheEventsOfTheSessionAddToItsWeight()
        {
            var state = new BehaviourStateBase { SessionId = 7, MaxWeight = 100, CurrentWeight = 5 };
            var events = new[]
            {
                new SwsEventOfSession { Id = 7, dwSessionId = 3, Weight = 50 },
                new SwsEventOfSession { Id = 1, dwSessionId = 7, Weight = 10 },
                new SwsEventOfSession { Id = 2, dwSessionId = 7, Weight = 20 },
            };

            new SimpleBehaviourEngine().AnalyzeNewEvents(state, events);

            Assert.Equal(35ul, state.CurrentWeight);
        }
    }
}
