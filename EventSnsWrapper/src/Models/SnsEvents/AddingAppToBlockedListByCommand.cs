/*
 * Builds an event with type code 0x4000006D that carries only a file path at index 2 and a hash at
 * index 3; the other thirteen slots stay null.
 */
using EventSnsWrapper.Abstractions;

namespace EventSnsWrapper.Models.SnsEvents
{
    public class AddingAppToBlockedListByCommand : ISnsEvent
    {
        public ushort CountParameters => 15;

        public string[] Parameters { get; }

        public uint EventType => 0x4000006D;

        public AddingAppToBlockedListByCommand(string path, string hash)
        {
            Parameters = new string[CountParameters];
            Parameters[(int)EventParametrType.FilePath] = path;
            Parameters[(int)EventParametrType.HashKey] = hash;
        }
    }
}
