/*
 * Builds an event with type code 0x41000067 that carries only a file path at index 2 and a hash at
 * index 3; the other thirteen slots stay null.
 */
using EventSnsWrapper.Abstractions;

namespace EventSnsWrapper.Models.SnsEvents
{
    public class CancelRunBlockedApp : ISnsEvent
    {
        public ushort CountParameters => 15;

        public string[] Parameters { get; }

        public uint EventType => 0x41000067;

        public CancelRunBlockedApp(string path, string hash)
        {
            Parameters = new string[CountParameters];
            Parameters[(int)EventParametrType.FilePath] = path;
            Parameters[(int)EventParametrType.HashKey] = hash;
        }
    }
}
