using System;
using SwsCommon.DataContracts;
using SwsCommonUI.ViewModels;

namespace SwsEventsUI.ViewModels
{
    /// <summary>
    /// One row of the events of a session: an access check on one object by one process.
    /// </summary>
    public class SwsEventOfSessionViewModel : ViewModelBase
    {
        private readonly SwsEventOfSession _swsEventOfSession;

        public long Id => _swsEventOfSession.Id;

        public uint SessionId => _swsEventOfSession.dwSessionId;

        public ulong ProcessId => _swsEventOfSession.qwPID;

        public string ProcessName => _swsEventOfSession.wszProcessName;

        public uint RuleTypeId => _swsEventOfSession.dwRuleTypeId;

        public ulong Access => _swsEventOfSession.qwAccess;

        /// <summary>
        /// The action with the audit flag in its top bit, as ActionEnumConverter expects it.
        /// </summary>
        public byte Action => _swsEventOfSession.bAction;

        public ulong Status => _swsEventOfSession.qwStatus;

        public uint Weight => _swsEventOfSession.Weight;

        public string ObjectName => _swsEventOfSession.wszObjectName;

        /// <summary>
        /// The driver's system time (a Windows file time), in local time.
        /// </summary>
        public DateTime Time => DateTime.FromFileTime(_swsEventOfSession.qwSysTime);

        public SwsEventOfSessionViewModel(SwsEventOfSession swsEventOfSession)
        {
            _swsEventOfSession = swsEventOfSession;
        }
    }
}
