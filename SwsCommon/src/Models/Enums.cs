/*
 * Declares the integer codes the program shares: positional keys for rule parameters, an analysis
 * message code, 32-bit rule type codes and session lifecycle states. Several enums add alias names
 * bound to an existing member. Two such names compare equal, and converting a shared value to text
 * may give either name.
 */
namespace SwsCommon.Models
{
    /// <summary>
    /// Parameter keys for enum Rule.Parameters. 
    /// </summary>
    public enum ParameterType
    {
        /// <summary>
        /// Members after AppPath take consecutive values, so Operation is 5 and DefaultString is
        /// 30. Inserting a key mid-list renumbers every later key, while appending one after
        /// DefaultString keeps the existing codes.
        /// </summary>
        AppPath = 0,
        ProcessPath,
        HashKey,
        TrustLevel,
        ObjectName,
        Operation, // 5
        Rule,
        PolicyName,
        PolicyOldValue,
        PolicyNewValue,
        SubsystemState, // 10
        ProcessName,
        ProcessId,
        SessionId,
        CmdParameters,
        DateTimeExpireUtc, // 15
        TrackId,
        LogonSessionId,
        MessageId,
        DateTimeBeginUTC,
        DateTimeStartUTC, // 20
        DateTimeEndUTC,
        SessionState,
        BehaviourState,
        ExtendedProperties,
        CreationReason, // 25
        ContainerID,
        MaxWeight,
        Elevated,
        CustomRules,
        DefaultString,

        // Names under which callers read and write the keys above
        Path = AppPath,
        ExecutablePath = AppPath,
        ApplicationPath = ProcessPath,
        Hash = HashKey,
        ProgramHash = HashKey,
        PID = ProcessId,
        ObjectPath = ObjectName,
        RuleType = Rule,
        CurrentWeight = BehaviourState,
        /// <summary>
        /// PolicyName, NewBlacklistContent and SWS_PARAM_NAME_RULE all equal 7, so they address the
        /// same key slot.
        /// </summary>
        NewBlacklistContent = PolicyName,
        NewWhitelistContent = PolicyOldValue,
        NewGraylistContent = PolicyNewValue,
        SWS_PARAM_NAME_RULE = PolicyName,
        SWS_PARAM_NAME_OLD_RULE_ACTIONS = PolicyOldValue,
        SWS_PARAM_NAME_NEW_RULE_ACTIONS = PolicyNewValue
    }

    public enum AnalysisMessageTypes
    {
        SessionTerminatedByWeight,
        /// <summary>
        /// Both names equal 0, the only value in this enum.
        /// </summary>
        MessageBlocked = SessionTerminatedByWeight
    }

    /// <summary>
    /// Backed by uint with explicit hex codes, so declaration order does not set values. For
    /// example, IcmpCreateFile is 0x10004 even though it is listed after Icmp6SendEcho2 at 0x10009.
    /// </summary>
    public enum RuleType : uint
    {
        FileSystem = 0x0,
        Registry = 0x1,
        Network = 0x20000,
        OpenSCManagerAW = 0x10000,
        OpenServiceAW = 0x10001,
        SetWinEventHook = 0x10002,
        SetWindowsHookExAW = 0x10003,
        DulicateHandle = 0x1000A,
        CreateRemoteThread = 0x1000B,
        CreateRemoteThreadEx = 0x1000C,
        IcmpSendEcho = 0x10006,
        IcmpSendEcho2 = 0x10007,
        IcmpSendEcho2Ex = 0x10008,
        Icmp6SendEcho2 = 0x10009,

        IcmpCreateFile = 0x10004,
        Icmp6CreateFile = 0x10005,

        DnsAcquireContextHandle = 0x1000D,
        DnsGetProxyInfo = 0x1000E,
        DnsModifyRecordsInSetAWU = 0x1000F,
        DnsQueryAWU = 0x10010,
        DnsQueryConfig = 0x10011,
        DnsQueryEx = 0x10012,
        DnsRecordSetDetach = 0x10013,
        DnsReplaceRecordSetAWU = 0x10014,
        DnsServiceBrowse = 0x10015,
        DnsServiceResolve = 0x10016,
        DnsStartMulticastQuery = 0x10017,
        DnsValidateServerStatus = 0x10018,
        CreateEvent = 0x10019,
        OpenEvent = 0x1001A,
        CreateEventPair = 0x1001B,
        OpenEventPair = 0x1001C,
        CreateSection = 0x1001D,
        OpenSection = 0x1001E,
        CreateMutex = 0x1001F,
        OpenMutex = 0x10020,
        CreateSemaphore = 0x10021,
        OpenSemaphore = 0x10022,
        CreateTimer = 0x10023,
        OpenTimer = 0x10024,
        CreateMailslot = 0x10025,
        CreateNamedPipe = 0x10026,
        CreateFile = 0x10027,
        OpenFile = 0x10028,
        CreatePort = 0x10029,
        CreateWaitablePort = 0x1002A,
        ConnectPort = 0x1002B,
        CreateAlpcPort = 0x1002C,
        ConnectAlpcPort = 0x1002D,
        ConnectAlpcPortEx = 0x1002E,
        AlpcOpenProcess = 0x10030,
        AlpcOpenThread = 0x10031,

        OpenDirectoryObject = 0x10032,
        CreateDirectoryObject = 0x10033,
    }

    public enum SwsSessionsStates
    {
        Starting,
        Running,
        Stopping,
        Stopped,

        // Names of the same states used by the session managers
        Initial = Starting,
        /// <summary>
        /// Started and Working both equal Running (1), Initial equals Starting (0), and Terminated
        /// equals Stopped (3).
        /// </summary>
        Started = Running,
        Working = Running,
        Terminating = Stopping,
        Terminated = Stopped
    }
}
