/*
 * Builds an event with type code 0x40000071, placing path, hash, session, rule and object name
 * into their enum-indexed slots of a 15-element array.
 */
using EventSnsWrapper.Abstractions;

namespace EventSnsWrapper.Models.SnsEvents
{
    public class AccessToObjectAllowed : ISnsEvent
    {
        public ushort CountParameters => 15;

        public string[] Parameters { get; }

        public uint EventType => 0x40000071;

        public AccessToObjectAllowed(string path, string hash, string session, string objectName, string rule)
        {
            // Every slot is set to an empty string first, so the ten unused slots read as empty
            // rather than null.
            Parameters = new string[CountParameters];
            for (int i = 0; i < CountParameters; i++)
                Parameters[i] = string.Empty;

            Parameters[(int)EventParametrType.FilePath] = path;
            Parameters[(int)EventParametrType.HashKey] = hash;
            Parameters[(int)EventParametrType.SessionId] = session;
            Parameters[(int)EventParametrType.Rule] = rule;
            Parameters[(int)EventParametrType.Object] = objectName;
        }
    }
}
