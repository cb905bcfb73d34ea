/*
 * Builds an event with type code 0x40000070, storing path, hash, session, rule and object name at
 * their enum slots, indices 2, 3, 4, 8 and 6.
 */
using EventSnsWrapper.Abstractions;

namespace EventSnsWrapper.Models.SnsEvents
{
    public class AccessToObjectDenied : ISnsEvent
    {
        public ushort CountParameters => 15;

        public string[] Parameters { get; }

        public uint EventType => 0x40000070;

        public AccessToObjectDenied(string path, string hash, string session, string objectName, string rule)
        {
            // A new string array starts all null, so the ten slots not assigned below stay null.
            Parameters = new string[CountParameters];
            Parameters[(int)EventParametrType.FilePath] = path;
            Parameters[(int)EventParametrType.HashKey] = hash;
            Parameters[(int)EventParametrType.SessionId] = session;
            Parameters[(int)EventParametrType.Rule] = rule;
            Parameters[(int)EventParametrType.Object] = objectName;
        }
    }
}
