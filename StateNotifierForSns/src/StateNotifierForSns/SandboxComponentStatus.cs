using System;
using System.ServiceProcess;
using SwsConstantsCLI;

namespace StateNotifierForSns
{
    /// <summary>
    /// Holds a snapshot of the sandbox services' state and renders it as XML.
    /// </summary>
    internal class SandboxComponentStatus
    {
        // whether sandbox was enabled or disabled 
        public bool Enabled = false;

        /**  reserved  */
        public bool RebootRequired = false;

        /** This could be not running, initializing, running or terminating. 
         *  Possible values currently accepted are:
         *  0 - undefined
         *  1 - not running
         *  2 - initializing
         *  3 - terminating
         *  4 - running
        */
        public uint CurrentState = SwsConstants.SNES_COMPONENT_STATE_UNDEFINDED;

        public SandboxComponentStatus()
        {
        }

        public void Update()
        {

            // A value of 4 (running) is returned only when all checked services report Running.
            CurrentState = GetSandboxComponentState();

            // Enabled means fully running; a partial start counts as disabled.
            Enabled = (CurrentState == SwsConstants.SNES_COMPONENT_STATE_RUNNING) ? true : false;

            // This flag is always false because nothing sets it.
            RebootRequired = false;
        }

        public void CopyState(SandboxComponentStatus state)
        {
            CurrentState = state.CurrentState;
            Enabled = state.Enabled;
            RebootRequired = state.RebootRequired;
        }

        /// <summary>
        /// Example: a value of 4 renders as
        /// &lt;Status&gt;&lt;Enabled&gt;true&lt;/Enabled&gt;&lt;RebootRequired&gt;false&lt;/RebootRequired&gt;&lt;CurrentState&gt;&lt;running&gt;&lt;/CurrentState&gt;&lt;/Status&gt;;
        /// the state name is an opening tag with no closing tag.
        /// </summary>
        public string ToXmlString()
        {
            string strStatus = "";

            strStatus += "<Status>";

            strStatus += "<Enabled>";
            if (Enabled)
                strStatus += "true";
            else
                strStatus += "false";
            strStatus += "</Enabled>";

            strStatus += "<RebootRequired>";
            if (RebootRequired)
                strStatus += "true";
            else
                strStatus += "false";
            strStatus += "</RebootRequired>";

            strStatus += "<CurrentState>";
            if (CurrentState == SwsConstants.SNES_COMPONENT_STATE_RUNNING)
                strStatus += "<running>";
            else if (CurrentState == SwsConstants.SNES_COMPONENT_STATE_STOPPED)
                strStatus += "<stopped>";
            else if (CurrentState == SwsConstants.SNES_COMPONENT_STATE_STOP_PENDING)
                strStatus += "<stop_pending>";
            else if (CurrentState == SwsConstants.SNES_COMPONENT_STATE_START_PENDING)
                strStatus += "<start_pending>";
            else
                strStatus += "<undefined>";
            strStatus += "</CurrentState>";

            strStatus += "</Status>";

            return strStatus;
        }

        public static bool IsEqual(SandboxComponentStatus status1, SandboxComponentStatus status2)
        {
            if (status1.Enabled == status2.Enabled &&
                    status1.RebootRequired == status2.RebootRequired &&
                        status1.CurrentState == status2.CurrentState)
                return true;
            else
                return false;
        }

        /// <summary>
        /// The checks run in order from strictest to loosest. If every service is Running, the
        /// result is 4 and not 2. If every service is Stopped, the result is 1 and not 3. Any mix
        /// of starting and stopping services gives 0.
        /// </summary>
        public static UInt32 GetSandboxComponentState()
        {
            var resultSwsService = GetServiceStatus("SwsService");
            var resultSwsDriver = GetServiceStatus("SwsExchangeBuffer");
            var resultSwsRegistryMon = GetServiceStatus("SwsRegistryMonitor");
            var resultSwsFileMon = GetServiceStatus("SwsFileMonitor");
            var resultSwsNetMon = GetServiceStatus("SwsNetworkMonitor");

            if (resultSwsService == ServiceControllerStatus.Running &&
                resultSwsDriver == ServiceControllerStatus.Running &&
                resultSwsRegistryMon == ServiceControllerStatus.Running &&
                resultSwsFileMon == ServiceControllerStatus.Running &&
                resultSwsNetMon == ServiceControllerStatus.Running)
            {
                return SwsConstants.SNES_COMPONENT_STATE_RUNNING;
            }
            else if (resultSwsService == ServiceControllerStatus.Stopped &&
                resultSwsDriver == ServiceControllerStatus.Stopped &&
                resultSwsRegistryMon == ServiceControllerStatus.Stopped &&
                resultSwsFileMon == ServiceControllerStatus.Stopped &&
                resultSwsNetMon == ServiceControllerStatus.Stopped)
            {
                return SwsConstants.SNES_COMPONENT_STATE_STOPPED;
            }
            else if ((resultSwsService == ServiceControllerStatus.Running ||
                resultSwsService == ServiceControllerStatus.StartPending) &&
                (resultSwsDriver == ServiceControllerStatus.Running ||
                resultSwsDriver == ServiceControllerStatus.StartPending) &&
                (resultSwsRegistryMon == ServiceControllerStatus.Running ||
                resultSwsRegistryMon == ServiceControllerStatus.StartPending) &&
                (resultSwsFileMon == ServiceControllerStatus.Running ||
                resultSwsFileMon == ServiceControllerStatus.StartPending) &&
                (resultSwsNetMon == ServiceControllerStatus.Running ||
                resultSwsNetMon == ServiceControllerStatus.StartPending))
            {
                return SwsConstants.SNES_COMPONENT_STATE_START_PENDING;
            }
            else if ((resultSwsService == ServiceControllerStatus.Stopped ||
                resultSwsService == ServiceControllerStatus.StopPending) &&
                (resultSwsDriver == ServiceControllerStatus.Stopped ||
                resultSwsDriver == ServiceControllerStatus.StopPending) &&
                (resultSwsRegistryMon == ServiceControllerStatus.Stopped ||
                resultSwsRegistryMon == ServiceControllerStatus.StopPending) &&
                (resultSwsFileMon == ServiceControllerStatus.Stopped ||
                resultSwsFileMon == ServiceControllerStatus.StopPending) &&
                (resultSwsNetMon == ServiceControllerStatus.Stopped ||
                resultSwsNetMon == ServiceControllerStatus.StopPending))
            {
                return SwsConstants.SNES_COMPONENT_STATE_STOP_PENDING;
            }

            return SwsConstants.SNES_COMPONENT_STATE_UNDEFINDED;
        }

        /// <summary>
        /// If the service is missing, ServiceController.Status throws InvalidOperationException,
        /// and nothing in this class catches it.
        /// </summary>
        private static ServiceControllerStatus GetServiceStatus(string serviceName)
        {
            var serviceController = new ServiceController(serviceName);
            return serviceController.Status;
        }
    }
}
