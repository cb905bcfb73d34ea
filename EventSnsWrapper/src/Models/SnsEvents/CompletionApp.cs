/*
 * Builds an event with type code 0x40000069 holding path, hash and session at indices 2, 3 and 4;
 * the other twelve slots stay null.
 */
using EventSnsWrapper.Abstractions;

namespace EventSnsWrapper.Models.SnsEvents
{
    public class CompletionApp : ISnsEvent
    {
        public ushort CountParameters => 15;

        public string[] Parameters { get; }

        public uint EventType => 0x40000069;

        public CompletionApp(string path, string hash, string session)
        {
            Parameters = new string[CountParameters];
            Parameters[(int)EventParametrType.FilePath] = path;
            Parameters[(int)EventParametrType.HashKey] = hash;
            Parameters[(int)EventParametrType.SessionId] = session;
        }
    }
}
