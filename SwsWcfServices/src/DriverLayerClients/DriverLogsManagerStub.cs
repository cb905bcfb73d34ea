using SwsCommon.DataContracts;
using SwsWcfServices.InternalInterfaces;

namespace SwsWcfServices.DriverLayerClients
{
    /// <summary>
    /// Logs manager without a driver: there are never new session events to read.
    /// </summary>
    public class DriverLogsManagerStub : IDriverLogsManager
    {
        public SwsEventOfSession[] ReadNewLogs()
        {
            return new SwsEventOfSession[0];
        }
    }
}
