namespace EventSnsWrapper.Models
{
    /// <summary>
    /// Values match the Win32 event log type flags and are passed as given.
    /// </summary>
    public enum EventState
    {
        EVENTLOG_SUCCESS = 0x0000,
        EVENTLOG_AUDIT_FAILURE = 0x0010,
        EVENTLOG_AUDIT_SUCCESS = 0x0008,
        EVENTLOG_ERROR_TYPE = 0x0001,
        EVENTLOG_INFORMATION_TYPE = 0x0004,
        EVENTLOG_WARNING_TYPE = 0x0002,

        // Names of the same types used by the event mapper
        InExecution = EVENTLOG_INFORMATION_TYPE,
        AccessDenied = EVENTLOG_AUDIT_FAILURE,
        Completed = EVENTLOG_SUCCESS
    }
}
