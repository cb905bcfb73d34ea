using EventSnsWrapper.Abstractions;

namespace EventSnsWrapper.Models.SnsEvents
{
    /// <summary>
    /// Event for tracking an operation on an object; the operation goes in the Action slot.
    /// </summary>
    public class TrackingOperationAnObject : ISnsEvent
    {
        public ushort CountParameters => 15;

        public string[] Parameters { get; }

        public uint EventType => 0x4000006E;

        public TrackingOperationAnObject(string path, string hash, string session, string operation, string objectName)
        {
            Parameters = new string[CountParameters];
            Parameters[(int)EventParametrType.FilePath] = path;
            Parameters[(int)EventParametrType.HashKey] = hash;
            Parameters[(int)EventParametrType.SessionId] = session;
            Parameters[(int)EventParametrType.Action] = operation;
            Parameters[(int)EventParametrType.Object] = objectName;
        }
    }
}
