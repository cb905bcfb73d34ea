/*
 * Builds a parameterless event with type code 0x41000074; its array still has fifteen slots, all
 * of them null.
 */
using EventSnsWrapper.Abstractions;

namespace EventSnsWrapper.Models.SnsEvents
{
    public class InvalidSnsConfiguration : ISnsEvent
    {
        public ushort CountParameters => 15;

        public string[] Parameters { get; }

        public uint EventType => 0x41000074;

        public InvalidSnsConfiguration()
        {
            Parameters = new string[CountParameters];
        }
    }
}
