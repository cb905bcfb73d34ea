/*
 * Builds an event with type code 0x4000006A holding path, hash, session and the coefficient at
 * indices 2, 3, 4 and 5; the coefficient is stored as the string given, and the remaining eleven
 * slots stay null.
 */
using EventSnsWrapper.Abstractions;

namespace EventSnsWrapper.Models.SnsEvents
{
    public class AnalysisResultApp : ISnsEvent
    {
        public ushort CountParameters => 15;

        public string[] Parameters { get; }

        public uint EventType => 0x4000006A;

        public AnalysisResultApp(string path, string hash, string session, string coefficient)
        {
            Parameters = new string[CountParameters];
            Parameters[(int)EventParametrType.FilePath] = path;
            Parameters[(int)EventParametrType.HashKey] = hash;
            Parameters[(int)EventParametrType.SessionId] = session;
            Parameters[(int)EventParametrType.IntegralCoefficient] = coefficient;
        }
    }
}
