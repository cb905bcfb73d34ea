/*
 * Builds an event with type code 0x4000006F carrying path, hash, session, object name and rule at
 * indices 2, 3, 4, 6 and 8; the order of the assignments does not matter because each value goes
 * to its own slot, and the ten other slots stay null.
 */
using EventSnsWrapper.Abstractions;

namespace EventSnsWrapper.Models.SnsEvents
{
    public class StoppedAppUnderRule : ISnsEvent
    {
        public ushort CountParameters => 15;

        public string[] Parameters { get; }

        public uint EventType => 0x4000006F;

        public StoppedAppUnderRule(string path, string hash, string session, string objectName, string rule)
        {
            Parameters = new string[CountParameters];
            Parameters[(int)EventParametrType.FilePath] = path;
            Parameters[(int)EventParametrType.HashKey] = hash;
            Parameters[(int)EventParametrType.SessionId] = session;
            Parameters[(int)EventParametrType.Rule] = rule;
            Parameters[(int)EventParametrType.Object] = objectName;
        }
    }
}
