/*
 * Builds an event with type code 0x40000066 carrying only a file path at index 2 and a hash at
 * index 3; the other thirteen slots stay null.
 */
using EventSnsWrapper.Abstractions;

namespace EventSnsWrapper.Models.SnsEvents
{
    public class DetectionStartApp : ISnsEvent
    {
        public ushort CountParameters => 15;

        public string[] Parameters { get; }

        public uint EventType => 0x40000066;

        public DetectionStartApp(string path, string hash)
        {
            Parameters = new string[CountParameters];
            Parameters[(int)EventParametrType.FilePath] = path;
            Parameters[(int)EventParametrType.HashKey] = hash;
        }
    }
}
