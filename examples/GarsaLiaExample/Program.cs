using System;
using System.ServiceModel;
using System.Threading;
using GarsaLia;
using GarsaLia.DataContract;
using SwsWcfClients;
using SwsWcfClients.SwsActionByDriverDemandServiceReference;

namespace GarsaLiaExample
{
    /// <summary>
    /// Example of a subscriber to driver demands: it hosts the feedback service (GarsaLia) where
    /// SwsService sends the demands, subscribes, keeps the subscription alive, and prints what
    /// arrives until Enter is pressed.
    /// </summary>
    internal class Program : IReceiverAltalixDriverDemands
    {
        public int OnRecieveAltalixDriverDemands(SendAltalixDriverDemandsRequest sendAltalixDriverDemandsRequest)
        {
            Console.WriteLine(sendAltalixDriverDemandsRequest.IsTestRequest ? "Test request from the service" : "Driver demands:");
            foreach (var demand in sendAltalixDriverDemandsRequest.AltalixDriverDemands ?? new AltalixDriverDemand[0])
            {
                Console.WriteLine($"  {demand.MessageId}: {demand.MessageProcess} (process {demand.MessagePid}, session {demand.MessageSessionId}): " +
                                  $"{demand.Message}, answer before {demand.DateTimeExpireUtc}");
            }
            return 0;
        }

        private static int Main()
        {
            var feedbackService = new AltalixWcfFeedbackService();
            feedbackService.InitReceiverAltalixDriverDemands(new Program());
            var host = new ServiceHost(feedbackService);
            host.Open();

            var driverDemands = new SwsWcfActionByDriverDemandClient();
            var subscribed = driverDemands.SubscribeForSwsDriverDemands(new SubscribeForSwsDriverDemandsRequest());
            if (subscribed.ErrorCode != 0)
            {
                Console.WriteLine($"Not subscribed: {subscribed.ErrorCode} {subscribed.ErrorDescription}");
                host.Close();
                return 1;
            }

            Console.WriteLine("Subscribed to driver demands; Enter ends");
            using (new Timer(_ => driverDemands.CheckSubscriptionForSwsDriverDemands(new CheckSubscriptionForSwsDriverDemandsRequest()),
                       null, subscribed.MaxTimeoutSubscriptionMs / 2, subscribed.MaxTimeoutSubscriptionMs / 2))
            {
                Console.ReadLine();
            }

            driverDemands.UnSubscribeForSwsDriverDemands(new UnSubscribeForSwsDriverDemandsRequest());
            host.Close();
            return 0;
        }
    }
}
