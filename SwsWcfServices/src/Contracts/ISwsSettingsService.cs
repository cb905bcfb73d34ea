/*
 * Declares a WCF contract that starts and stops the service and sets or reads the license state,
 * each through one request object and one response object.
 */
using SwsWcfServices.DataContracts;
using System.ServiceModel;

namespace SwsWcfServices.Contracts
{
    [ServiceContract]
    public interface ISwsSettingsService
    {
        [OperationContract]
        StartServiceResponse StartService(StartServiceRequest startServiceRequest);

        [OperationContract]
        StopServiceResponse StopService(StopServiceRequest stopServiceRequest);

        [OperationContract]
        SetLicenseStateResponse SetLicenseState(SetLicenseStateRequest setLicenseStateRequest);

        [OperationContract]
        GetLicenseStateResponse GetLicenseState(GetLicenseStateRequest getLicenseStateRequest);
    }
}
