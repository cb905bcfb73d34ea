using System;
using System.ServiceModel;
using System.ServiceProcess;
using Microsoft.Extensions.Logging;
using SwsCommon.Interfaces;
using SwsConstantsCLI;
using SwsWcfServices.Contracts;
using SwsWcfServices.DataContracts;

namespace SwsWcfServices.Services
{
    /// <summary>
    /// Starts and stops the Windows services of the sandbox, and keeps the licence state.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class SwsSettingsService : SwsServiceBase, ISwsSettingsService
    {
        private static readonly TimeSpan ServiceStatusTimeout = TimeSpan.FromMilliseconds(SwsConstants.LongDelayTimeout);

        private readonly ILicenseManager _licenseManager;

        public SwsSettingsService(ILicenseManager licenseManager, ILoggerFactory loggerFactory) : base(loggerFactory)
        {
            _licenseManager = licenseManager;
        }

        /// <summary>
        /// Waits until the service has reached the status, no longer than LongDelayTimeout.
        /// </summary>
        private static void ChangeServiceStatus(string serviceName, Action<ServiceController> change, ServiceControllerStatus status)
        {
            if (string.IsNullOrWhiteSpace(serviceName))
                throw new SwsInvalidArgumentException("ServiceName");

            using (var serviceController = new ServiceController(serviceName))
            {
                if (serviceController.Status != status)
                {
                    change(serviceController);
                    serviceController.WaitForStatus(status, ServiceStatusTimeout);
                }
            }
        }

        public StartServiceResponse StartService(StartServiceRequest startServiceRequest)
        {
            return WcfExceptionsHandler.WcfHandleExceptionsAndLogError(() =>
            {
                ChangeServiceStatus(startServiceRequest.ServiceName, x => x.Start(), ServiceControllerStatus.Running);
                return new StartServiceResponse();
            }, Logger);
        }

        public StopServiceResponse StopService(StopServiceRequest stopServiceRequest)
        {
            return WcfExceptionsHandler.WcfHandleExceptionsAndLogError(() =>
            {
                ChangeServiceStatus(stopServiceRequest.ServiceName, x => x.Stop(), ServiceControllerStatus.Stopped);
                return new StopServiceResponse();
            }, Logger);
        }

        public SetLicenseStateResponse SetLicenseState(SetLicenseStateRequest setLicenseStateRequest)
        {
            return WcfExceptionsHandler.WcfHandleExceptionsAndLogError(() =>
            {
                _licenseManager.SetState(setLicenseStateRequest.State);
                return new SetLicenseStateResponse();
            }, Logger);
        }

        public GetLicenseStateResponse GetLicenseState(GetLicenseStateRequest getLicenseStateRequest)
        {
            return WcfExceptionsHandler.WcfHandleExceptionsAndLogError(() => new GetLicenseStateResponse
            {
                State = _licenseManager.GetState()
            }, Logger);
        }
    }
}
