/*
 * Callback contract the notification service invokes on clients to show alerts, text and analysis
 * messages, or to signal disconnection. Every operation is one-way, so the service never waits for
 * a reply.
 */
using SwsWcfServices.DataContracts;
using System.ServiceModel;

namespace SwsWcfServices.InternalInterfaces
{

    [ServiceContract]
    public interface INotificationCallback
    {
        [OperationContract(IsOneWay = true)]
        void ShowAlertNotification(AlertMessage alertMessage);

        [OperationContract(IsOneWay = true)]
        void ShowTextNotification(string message);

        [OperationContract(IsOneWay = true)]
        void ShowAnalysisNotification(AnalysisMessage analysisMessage);

        [OperationContract(IsOneWay = true)]
        void Disconnected();
    }
}
