namespace SwsCommon
{
    /// <summary>
    /// Types of the events that the service stores (DbEvent.EventType keeps the number, so
    /// numbers must not change). The SBORKA_* codes are the ones that the events UI names.
    /// </summary>
    public enum SwsEventTypes
    {
        SessionCreated = 1,
        SessionStarted,
        SessionAbnormallyClosed,
        EvSessionStopped,
        EvAlerted, // 5
        EvBlocked,
        RunExeInSandbox,
        RunExecInExistSession,
        CreateProcessInExistingSessionError,
        SessionStartingMessageFormat, // 10
        InSessionIsAlreadyRunningMessageFormat,
        TerminationMessageFormat,
        SessionNotTerminatedMessageFormat,
        ErrorCheckSessionExistenceMessageFormat,
        GetVerificationRequestFromDriver, // 15
        FinishVerificationRequestFromDriver,
        FinishVerificationErrorSendToDriver,
        FinishVerificationTrustByAccessList,
        FinishVerificationTrustByAutoTrustCheck,
        FinishVerificationUnknownToLogon, // 20
        FinishVerificationUntrustedInIsolateProcessDetection,
        AddedToBlackListAutomatic,
        AddedToBlackListManual,
        AddedToWhiteListManual,
        SwsPathEvt = 29,
        SwsPathEvtWithBlockInternet, // 30
        RunInBlackList,
        RunByDefault,
        DenyAccessToFile = 34,
        StopApplicationRunUnderRule, // 35
        SWS_NM_WEB_RULE_CHANGED,
        SWS_SPEC_LIMIT_EVENT,

        // Names under which the SNS mapper reads the events above
        AddingToWhiteListRequest = AddedToWhiteListManual,
        AddingToBlackListRequestCore = AddedToBlackListManual,
        AddingToBlackListRequest = AddedToBlackListAutomatic,
        RunApplication = EvSessionStopped,
        ApplyPoliceChanges = SWS_NM_WEB_RULE_CHANGED,

        SBORKA_AUTOANALYZE_REQUEST_RESULT_WAS_TRUSTED = 2101,
        SBORKA_AUTOANALYZE_REQUEST_STOPED_WITH_INNER_ERROR = 2102,
        SBORKA_AUTOANALYZE_REQUEST_WITH_TRUSTED_RESULT_STOPED = 2103,
        SBORKA_AUTOANALYZE_REQUEST_RESULT_WAS_TRUSTED_BUT_CANNO_RUN = 2104,
        SBORKA_AUTOANALYZE_REQUEST_RESULT_WAS_DENIED = 2105,
        SBORKA_AUTOANALYZE_REQUEST_RESULT_WAS_DENIED_BUT_CANNO_RUN = 2106,
        SBORKA_AUTOANALYZE_REQUEST_RESULT_WAS_DENIED_CONTINUE_RUN_IN_SANBBOX = 2107,
        SBORKA_AUTOANALYZE_REQUEST_RESULT_WAS_DENIED_ABORT_RUN_IN_SANBBOX = 2108,
        SBORKA_MODULE_START_REQUEST_START_MODULE_IN_SANDBOX = 2201,
        SBORKA_MODULE_START_REQUEST_START_MODULE_IN_SANDBOX_ABORTED_CANNOT_RUN = 2202,
        SBORKA_MODULE_STOP_REQUEST_STOP_MODULE_IN_SANDBOX = 2203,
        SBORKA_MODULE_STOP_REQUEST_STOP_MODULE_IN_SANDBOX_ABORTED_CANNOT_STOP = 2204,
        SBORKA_MODULE_START_RUN_IN_EXIST_SESSION_CMD_REQUEST_START_IN_EXIST_SESSION = 2205,
        SBORKA_MODULE_START_RUN_IN_EXIST_SESSION_CMD_REQUEST_START_IN_EXIST_SESSION_ABORTED_CANNOT_RUN = 2206,
        SBORKA_MODULE_STOP_REQUEST_STOP_MODULE_IN_SANDBOX_ABORTED_TOS = 2207,
        SBORKA_START_SESS_SBOX_XML_RULES_APPLIED = 2301,
        SBORKA_SESS_SBOX_STOPPED = 2302,
        SBORKA_APO_PROCESS_BEGIN = 2401,
        SBORKA_APO_PROCESS_BEGIN_ABORTED_CANNOT_START = 2402,
        SBORKA_APO_PROCESS_END = 2403,
        SBORKA_APO_PROCESS_END_ABORTED_CANNOT_STOP = 2404,
    }
}
