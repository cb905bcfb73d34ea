/*
 * Declares a duplex WCF contract: a client registers a logon id with a culture and checks its
 * channel, and the service can call the client back through INotificationCallback.
 */
using SwsWcfServices.InternalInterfaces;
using System.Globalization;
using System.ServiceModel;

namespace SwsWcfServices.Contracts
{
    [ServiceContract(SessionMode = SessionMode.Allowed, CallbackContract = typeof(INotificationCallback))]
    public interface ISwsNotificationService
    {
        [OperationContract]
        bool RegistrationLogonId(uint logonId, CultureInfo culture);

        [OperationContract]
        void CheckChannelState();
    }
}
