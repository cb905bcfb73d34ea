/*
 * Builds an event with type code 0x41000073 with the subsystem at index 0 and its state, process
 * name and process ID at 12, 13 and 14; the ID arrives already as a string, and slots 1 to 11 stay
 * null.
 */
using EventSnsWrapper.Abstractions;

namespace EventSnsWrapper.Models.SnsEvents
{
    public class ChangingSubsystems : ISnsEvent
    {
        public ushort CountParameters => 15;

        public string[] Parameters { get; }

        public uint EventType => 0x41000073;

        public ChangingSubsystems(string subSystem, string state, string processName, string processId)
        {
            Parameters = new string[CountParameters];
            Parameters[(int)EventParametrType.Subsystem] = subSystem;
            Parameters[(int)EventParametrType.SubsystemState] = state;
            Parameters[(int)EventParametrType.ProcessName] = processName;
            Parameters[(int)EventParametrType.ProcessId] = processId;
        }
    }
}
