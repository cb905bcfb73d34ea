/*
 * Builds an event with type code 0x40000064 that records a subsystem name at index 0 and a process
 * path at index 1; the other thirteen slots stay null.
 */
using EventSnsWrapper.Abstractions;

namespace EventSnsWrapper.Models.SnsEvents
{
    public class Start : ISnsEvent
    {
        public ushort CountParameters => 15;

        public string[] Parameters { get; }

        public uint EventType => 0x40000064;

        public Start(string systemName, string processPath)
        {
            Parameters = new string[CountParameters];
            Parameters[(int)EventParametrType.Subsystem] = systemName;
            Parameters[(int)EventParametrType.ProcessPath] = processPath;

        }
    }
}
