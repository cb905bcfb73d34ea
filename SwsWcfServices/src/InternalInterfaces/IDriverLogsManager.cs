/*
 * Internal contract that reads new session events and returns them as an array.
 */
using SwsCommon.DataContracts;

namespace SwsWcfServices.InternalInterfaces
{
    public interface IDriverLogsManager
    {
        SwsEventOfSession[] ReadNewLogs();
    }
}
