/*
 * Defines the numeric codes shared with the sandbox driver: trust levels, device I/O control
 * codes, rule type identifiers, action and access codes, component states and timing limits. Every
 * member is a compile-time constant, so callers copy the values in when they are built, and there
 * is no state or call order to respect. Groups are told apart by value ranges rather than by
 * separate types. Object rules sit at 0x0000xxxx, API rules at 0x0001xxxx and the network rule at
 * 0x00020000, while access codes split into a 0x0x range and a 0x2x range.
 */
namespace SwsConstantsCLI
{
    /// <summary>
    /// The enum is backed by uint, like the other 32-bit codes here. Only the values 1 to 4 are
    /// named and 0 is not, so a default-initialized SwsTrustLevels matches no member.
    /// </summary>
    public enum SwsTrustLevels : uint
    {
        ExeTrustLevelTrusted = 1,
        ExeTrustLevelCheckedAllowed = 2,
        ExeTrustLevelCheckedDenied = 3,
        ExeTrustLevelUnchecked = 4,

        // Names of the same levels used by the trust checks
        Trusted = ExeTrustLevelTrusted,
        NotUntrustedByAutoTrustCheck = ExeTrustLevelCheckedAllowed,
        Denied = ExeTrustLevelCheckedDenied,
        /// <summary>
        /// Denied and UntrustedInIsolateList are both 3, and Untrusted and GrayList are both 4.
        /// Comparisons cannot tell these aliases apart, and Enum.ToString on such a value may
        /// return either name.
        /// </summary>
        UntrustedInIsolateList = ExeTrustLevelCheckedDenied,
        Untrusted = ExeTrustLevelUnchecked,
        GrayList = ExeTrustLevelUnchecked,
    }


	public class SwsConstants
	{
        // Системные константы
        public const uint C_SWS_IOCTL_PID_ADD_TO_NEW_SESSION = 0x220E00;
        /// <summary>
        /// Codes in one group step by 4, as in 0x220E00, 0x220E04 and 0x220E08. The groups begin at
        /// 0x220E00, 0x220E40, 0x220E80, 0x220EC0, 0x220F00 and 0x220F40.
        /// </summary>
        public const uint C_SWS_IOCTL_PID_ADD_TO_EXISTING_SESSION = 0x220E04;
        public const uint C_SWS_IOCTL_PID_CHECK = 0x220E08;
        public const uint C_SWS_IOCTL_RULE_ADD = 0x220E40;
        public const uint C_SWS_IOCTL_RULE_REMOVE = 0x220E44;
        public const uint C_SWS_IOCTL_RULE_GET = 0x220E48;
        public const uint C_SWS_IOCTL_LOG_READ_CHAIN = 0x220E80;
        public const uint C_SWS_IOCTL_LOG_WRITE = 0x220E84;
        public const uint C_SWS_IOCTL_GET_FUNC_POINTERS = 0x220EC0;
        public const uint C_SWS_IOCTL_SEND_NOTIFY_MESSAGE = 0x220F00;
        public const uint C_SWS_IOCTL_POOL_NOTIFY_MESSAGE = 0x220F04;
        public const uint C_SWS_IOCTL_NOTIFY_MESSAGE_PUT_RESPONSE = 0x220F08;
        /// <summary>
        /// Declared after the notify codes, this value actually falls numerically inside the
        /// 0x220E00 session group. It sits after PID_CHECK 0x220E08 and skips 0x220E0C.
        /// </summary>
        public const uint C_SWS_IOCTL_END_SESSION = 0x220E10;
        public const uint C_SWS_IOCTL_SEND_EXE_TRUST_LEVEL = 0x220F40;
        public const uint C_SWS_IOCTL_POOL_EXE_TRUST_LEVEL_REQUEST = 0x220F44;

        /// <summary>
        /// Session id 0 marks the global session. Auto-analysis sessions use 10000 and above,
        /// further down, so the two never collide.
        /// </summary>
        public const uint C_SWS_GLOBAL_SESSION_ID = 0x00000000;

        /// <summary>
        /// File and registry rules take 0 and 1. The value 0 is also the global session id, so a
        /// number here only has meaning together with the field it is stored in.
        /// </summary>
        public const uint C_SWS_RULE_FILE = 0x00000000;
        public const uint C_SWS_RULE_REGISTRY_KEY = 0x00000001;

        /// <summary>
        /// API rule ids run without gaps from 0x00010000 to 0x00010033, one per hooked function or
        /// group of variants. Each name therefore has a distinct number.
        /// </summary>
        public const uint C_SWS_RULE_API_OPEN_SC_MANAGER_AW = 0x00010000;
        public const uint C_SWS_RULE_API_OPEN_SERVICE_AW = 0x00010001;
        public const uint C_SWS_RULE_API_SET_WIN_EVENT_HOOK = 0x00010002;
        public const uint C_SWS_RULE_API_SET_WINDOWS_HOOK_EX_AW = 0x00010003;

        // dll - icmp.dll
        public const uint C_SWS_RULE_API_ICMP_CREATE_FILE = 0x00010004;
        public const uint C_SWS_RULE_API_ICMP6_CREATE_FILE = 0x00010005;
        public const uint C_SWS_RULE_API_ICMP_SEND_ECHO = 0x00010006;
        public const uint C_SWS_RULE_API_ICMP_SEND_ECHO2 = 0x00010007;
        public const uint C_SWS_RULE_API_ICMP_SEND_ECHO2_EX = 0x00010008;
        public const uint C_SWS_RULE_API_ICMP6_SEND_ECHO2 = 0x00010009;

        // dll - kernel32.dll
        public const uint C_SWS_RULE_API_DUPLICATE_HANDLE = 0x0001000A;
        public const uint C_SWS_RULE_API_CREATE_REMOTE_THREAD = 0x0001000B;
        public const uint C_SWS_RULE_API_CREATE_REMOTE_THREAD_EX = 0x0001000C;

        // dll - dnsapi.dll
        public const uint C_SWS_RULE_API_DNS_ACQUIRE_CONTEXT_H_AW = 0x0001000D;
        public const uint C_SWS_RULE_API_DNS_GET_PROXY_INFO = 0x0001000E;
        public const uint C_SWS_RULE_API_DNS_MODIFY_RECORDS_IN_SET_AWU = 0x0001000F;
        public const uint C_SWS_RULE_API_DNS_QUERY_AWU = 0x00010010;
        public const uint C_SWS_RULE_API_DNS_QUERY_CONFIG = 0x00010011;
        public const uint C_SWS_RULE_API_DNS_QUERY_EX = 0x00010012;
        public const uint C_SWS_RULE_API_DNS_RECORD_SET_DETACH = 0x00010013;
        public const uint C_SWS_RULE_API_DNS_REPLACE_RECORD_SET_AWU = 0x00010014;
        public const uint C_SWS_RULE_API_DNS_SERVICE_BROWSE = 0x00010015;
        public const uint C_SWS_RULE_API_DNS_SERVICE_RESOLVE = 0x00010016;
        public const uint C_SWS_RULE_API_DNS_START_MULTICAST_QUERY = 0x00010017;
        public const uint C_SWS_RULE_API_DNS_VALIDATE_SERVER_STATUS = 0x00010018;

        // механизмы межпроцессного взаимодействия
        public const uint C_SWS_RULE_API_IPC_CREATE_EVENT = 0x00010019;
        public const uint C_SWS_RULE_API_IPC_OPEN_EVENT = 0x0001001A;

        public const uint C_SWS_RULE_API_IPC_CREATE_EVENT_PAIR = 0x0001001B;
        public const uint C_SWS_RULE_API_IPC_OPEN_EVENT_PAIR = 0x0001001C;

        public const uint C_SWS_RULE_API_IPC_CREATE_SECTION = 0x0001001D;
        public const uint C_SWS_RULE_API_IPC_OPEN_SECTION = 0x0001001E;

        public const uint C_SWS_RULE_API_IPC_CREATE_MUTANT = 0x0001001F;
        public const uint C_SWS_RULE_API_IPC_OPEN_MUTANT = 0x00010020;

        public const uint C_SWS_RULE_API_IPC_CREATE_SEMAPHORE = 0x00010021;
        public const uint C_SWS_RULE_API_IPC_OPEN_SEMAPHORE = 0x00010022;

        public const uint C_SWS_RULE_API_IPC_CREATE_TIMER = 0x00010023;
        public const uint C_SWS_RULE_API_IPC_OPEN_TIMER = 0x00010024;

        public const uint C_SWS_RULE_API_IPC_CREATE_MAILSLOT = 0x00010025;

        public const uint C_SWS_RULE_API_IPC_CREATE_NAMED_PIPE = 0x00010026;

        public const uint C_SWS_RULE_API_IPC_CREATE_FILE = 0x00010027;
        public const uint C_SWS_RULE_API_IPC_OPEN_FILE = 0x00010028;

        public const uint C_SWS_RULE_API_IPC_CREATE_PORT = 0x00010029;
        public const uint C_SWS_RULE_API_IPC_CREATE_WAITABLE_PORT = 0x0001002A;
        public const uint C_SWS_RULE_API_IPC_CONNECT_PORT = 0x0001002B;
        public const uint C_SWS_RULE_API_IPC_CREATE_ALPC_PORT = 0x0001002C;
        public const uint C_SWS_RULE_API_IPC_CONNECT_ALPC_PORT = 0x0001002D;
        public const uint C_SWS_RULE_API_IPC_CONNECT_ALPC_PORT_EX = 0x0001002E;
        public const uint C_SWS_RULE_API_IPC_ACCEPT_ALPC_PORT = 0x0001002F;

        // открытие дескрипторов
        public const uint C_SWS_RULE_API_IPC_ALPC_OPEN_PROCESS = 0x00010030;
        public const uint C_SWS_RULE_API_IPC_ALPC_OPEN_THREAD = 0x00010031;

        public const uint C_SWS_RULE_API_IPC_OPEN_DIRECTORY_OBJECT = 0x00010032;
        public const uint C_SWS_RULE_API_IPC_CREATE_DIRECTORY_OBJECT = 0x00010033;


        // Сетевые правила
        public const uint C_SWS_RULE_NETWORK = 0x00020000;

        /// <summary>
        /// States are numbered out of declaration order: 0 undefined, 1 stopped, 2 start pending, 3
        /// stop pending and 4 running.
        /// </summary>
        public const uint SNES_COMPONENT_STATE_RUNNING = 0x00000004;
        public const uint SNES_COMPONENT_STATE_STOPPED = 0x00000001;
        public const uint SNES_COMPONENT_STATE_START_PENDING = 0x00000002;
        public const uint SNES_COMPONENT_STATE_STOP_PENDING = 0x00000003;
        public const uint SNES_COMPONENT_STATE_UNDEFINDED = 0x00000000;

        /// <summary>
        /// Action codes fill 0x00 to 0x7F (C_SWS_ACTION_MAX_VALUE), and the monitor flag is the
        /// separate top bit 0x80. For example, deny 0x02 with the monitor bit set is 0x82, and
        /// masking 0x82 with 0x7F gives back 0x02. Note that allow is 0 and virtualize is 1, so
        /// numeric order differs from declaration order.
        /// </summary>
        public const byte C_SWS_ACTION_ALLOW = 0x00;
        public const byte C_SWS_ACTION_DENY = 0x02;
        public const byte C_SWS_ACTION_VIRTUALIZE = 0x01;
        public const byte C_SWS_ACTION_TERMINATE = 0x03;
        public const byte C_SWS_ACTION_NOTIFY = 0x04;
        public const byte C_SWS_ACTION_MAX_VALUE = 0x7F;
        public const byte C_SWS_ACTION_FLAG_MONITOR = 0x80;

        /// <summary>
        /// USE codes run from 0x00 to 0x0F, one per kind of file, registry, security, rename,
        /// delete, create or API access.
        /// </summary>
        public const byte C_SWS_ACCESS_USE_FILE_CONTENT_READ = 0x00;
        public const byte C_SWS_ACCESS_USE_FILE_CONTENT_WRITE = 0x01;
        public const byte C_SWS_ACCESS_USE_FILE_ATTRIBUTES_READ = 0x02;
        public const byte C_SWS_ACCESS_USE_FILE_ATTRIBUTES_WRITE = 0x03;
        public const byte C_SWS_ACCESS_USE_FILE_EXT_ATTRIBUTES_READ = 0x04;
        public const byte C_SWS_ACCESS_USE_FILE_EXT_ATTRIBUTES_WRITE = 0x05;
        public const byte C_SWS_ACCESS_USE_FILE_EXECUTE = 0x06;
        public const byte C_SWS_ACCESS_USE_REG_SUBKEYS_LIST_READ = 0x07;
        public const byte C_SWS_ACCESS_USE_REG_VALUE_READ = 0x08;
        public const byte C_SWS_ACCESS_USE_REG_VALUE_WRITE = 0x09;
        public const byte C_SWS_ACCESS_USE_SECURITY_ATTRIBUTES_READ = 0x0A;
        public const byte C_SWS_ACCESS_USE_SECURITY_ATTRIBUTES_WRITE = 0x0B;
        public const byte C_SWS_ACCESS_USE_RENAME = 0x0C;
        public const byte C_SWS_ACCESS_USE_DELETE = 0x0D;
        public const byte C_SWS_ACCESS_USE_CREATE = 0x0E;
        public const byte C_SWS_ACCESS_USE_API_CALL = 0x0F;

        /// <summary>
        /// Each REQ code equals the matching USE code plus 0x20, for example FILE_EXECUTE 0x06 and
        /// 0x26, or DELETE 0x0D and 0x2D. USE_API_CALL 0x0F has no REQ partner, and 0x2F holds
        /// MAX_ALLOWED instead.
        /// </summary>
        public const byte C_SWS_ACCESS_REQ_FILE_CONTENT_READ = 0x20;
        public const byte C_SWS_ACCESS_REQ_FILE_CONTENT_WRITE = 0x21;
        public const byte C_SWS_ACCESS_REQ_FILE_ATTRIBUTES_READ = 0x22;
        public const byte C_SWS_ACCESS_REQ_FILE_ATTRIBUTES_WRITE = 0x23;
        public const byte C_SWS_ACCESS_REQ_FILE_EXT_ATTRIBUTES_READ = 0x24;
        public const byte C_SWS_ACCESS_REQ_FILE_EXT_ATTRIBUTES_WRITE = 0x25;
        public const byte C_SWS_ACCESS_REQ_FILE_EXECUTE = 0x26;
        public const byte C_SWS_ACCESS_REQ_REG_SUBKEYS_LIST_READ = 0x27;
        public const byte C_SWS_ACCESS_REQ_REG_VALUE_READ = 0x28;
        public const byte C_SWS_ACCESS_REQ_REG_VALUE_WRITE = 0x29;
        public const byte C_SWS_ACCESS_REQ_SECURITY_ATTRIBUTES_READ = 0x2A;
        public const byte C_SWS_ACCESS_REQ_SECURITY_ATTRIBUTES_WRITE = 0x2B;
        public const byte C_SWS_ACCESS_REQ_RENAME = 0x2C;
        public const byte C_SWS_ACCESS_REQ_DELETE = 0x2D;
        public const byte C_SWS_ACCESS_REQ_CREATE = 0x2E;

        public const byte C_SWS_ACCESS_REQ_MAX_ALLOWED = 0x2F;

        /// <summary>
        /// The network connection code stands alone at 0x3F, outside both the USE and REQ series.
        /// </summary>
        public const byte C_SWS_ACCESS_REQ_NETWORK_CONNECTION = 0x3F;

        /// <summary>
        /// All timeouts are in milliseconds. Log reading and notification waits use 500, and
        /// message reading uses 250.
        /// </summary>
        public const int LogReaderTimeoutMs = 500;

        public const int SNESNotifyTimeoutMs = 500;

        public const int MessageReaderTimeoutMs = 250;

        /// <summary>
        /// Written as products so the seconds are visible: 10 * 1000 = 10000 ms (10 s) and 1 * 1000
        /// = 1000 ms. The auto-analyze query expiry below is 2500 ms.
        /// </summary>
        public const int LongDelayTimeout = 10 * 1000;
        public const int AverageDelayTimeout = 1 * 1000;
        public const int C_SWS_AUTOANALYZE_QUERY_EXPIRED_TIMEOUT_MS = 2500;

        /// <summary>
        /// The maximum is derived from the minimum: 10000 + 100 = 10100. Changing the minimum moves
        /// the maximum with it and keeps the span at 100.
        /// </summary>
        public const uint AutoAnalysisMinSessionNumber = 10000;
        public const uint AutoAnalysisMaxSessionNumber = AutoAnalysisMinSessionNumber + 100;
    }
}
