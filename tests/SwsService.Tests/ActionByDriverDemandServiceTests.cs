using System;
using System.Collections.Concurrent;
using System.Configuration;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using GarsaLia;
using GarsaLia.DataContract;
using SwsWcfServices.Contracts;
using SwsWcfServices.DataContracts;
using SwsTests;
using Xunit;

namespace SwsService.Tests
{
    [Collection("Service")]
    public class ActionByDriverDemandServiceTests
    {
        private ISwsActionByDriverDemandService Demands => ServiceFixture.Client<ISwsActionByDriverDemandService>();

        private class ReceivedDemands : IReceiverAltalixDriverDemands
        {
            public readonly BlockingCollection<SendAltalixDriverDemandsRequest> Requests = new BlockingCollection<SendAltalixDriverDemandsRequest>();

            public int OnRecieveAltalixDriverDemands(SendAltalixDriverDemandsRequest sendAltalixDriverDemandsRequest)
            {
                Requests.Add(sendAltalixDriverDemandsRequest);
                return 0;
            }
        }

        private class FailingReceiver : IReceiverAltalixDriverDemands
        {
            public Func<int> Answer;

            public int OnRecieveAltalixDriverDemands(SendAltalixDriverDemandsRequest sendAltalixDriverDemandsRequest) => Answer();
        }

        /// <summary>
        /// The subscriber's feedback service, at the address that the service sends to.
        /// </summary>
        private static ServiceHost HostFeedbackService(IReceiverAltalixDriverDemands receiver)
        {
            var address = ((ClientSection)ConfigurationManager.GetSection("system.serviceModel/client")).Endpoints.Cast<ChannelEndpointElement>()
                .Single(endpoint => endpoint.Contract == "GarsaLiaReference.IAltalixWcfFeedbackService").Address;
            var feedbackService = new AltalixWcfFeedbackService();
            feedbackService.InitReceiverAltalixDriverDemands(receiver);
            var host = new ServiceHost(feedbackService);
            host.AddServiceEndpoint(typeof(IAltalixWcfFeedbackService), new NetTcpBinding("SwsNetTcpBinding"), address);
            host.Open();
            return host;
        }

        [Fact]
        public void ASubscriberGetsTheDemandsUntilItUnsubscribes()
        {
            var received = new ReceivedDemands();
            var host = HostFeedbackService(received);
            try
            {
                var subscribed = Demands.SubscribeForSwsDriverDemands(new SubscribeForSwsDriverDemandsRequest());

                Assert.Equal(0, subscribed.ErrorCode);
                Assert.True(subscribed.MaxTimeoutSubscriptionMs > 0);
                Assert.True(received.Requests.TryTake(out var request, 10000));
                Assert.True(request.IsTestRequest);
                Assert.True(Demands.CheckSubscriptionForSwsDriverDemands(new CheckSubscriptionForSwsDriverDemandsRequest()).IsAlive);

                Demands.UnSubscribeForSwsDriverDemands(new UnSubscribeForSwsDriverDemandsRequest());
                Assert.False(Demands.CheckSubscriptionForSwsDriverDemands(new CheckSubscriptionForSwsDriverDemandsRequest()).IsAlive);
            }
            finally
            {
                host.Close();
            }
        }

        [Fact]
        public void ASubscriberWithoutAFeedbackServiceIsNotSubscribed()
        {
            Assert.Equal(-500, Demands.SubscribeForSwsDriverDemands(new SubscribeForSwsDriverDemandsRequest()).ErrorCode);
            Assert.False(Demands.CheckSubscriptionForSwsDriverDemands(new CheckSubscriptionForSwsDriverDemandsRequest()).IsAlive);
        }

        [Fact]
        public void ASubscriberWhoseReceiverFailsIsNotSubscribed()
        {
            foreach (var answer in new Func<int>[] { () => 1, () => throw new InvalidOperationException("busy") })
            {
                var host = HostFeedbackService(new FailingReceiver { Answer = answer });
                try
                {
                    Assert.Equal(-500, Demands.SubscribeForSwsDriverDemands(new SubscribeForSwsDriverDemandsRequest()).ErrorCode);
                }
                finally
                {
                    host.Close();
                }
            }
        }

        [Fact]
        public void TheDecisionOnADemandGoesToTheDriver()
        {
            var answer = Demands.SendNeededActionByDriverDemand(new SendNeededActionByDriverDemandRequest { DriverDemandId = 12, ActionByUserDecigion = 2 });

            Assert.Equal((0, 12u, (byte)2), (answer.ErrorCode, answer.DriverDemandId, answer.ActionByUserDecigion));
        }
    }
}
