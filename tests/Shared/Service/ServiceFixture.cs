using System;
using System.Collections.Concurrent;
using System.Configuration;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.Threading.Tasks;
using SwsCommon.Utils;
using SwsService;
using Xunit;

namespace SwsTests
{
    /// <summary>
    /// The service as the program wires it (the hoster's container and WCF hosts, stub driver),
    /// started behind the licence gate, and clients on its configured endpoints.
    /// </summary>
    public class ServiceFixture : IDisposable
    {
        internal WcfAllServicesHoster Hoster { get; }

        public ServiceFixture() : this(() => { })
        {
        }

        /// <summary>
        /// The settings are made in the fresh registry before the hosts open.
        /// </summary>
        protected ServiceFixture(Action settings)
        {
            TestRegistry.Reset();
            settings();
            Hoster = new WcfAllServicesHoster(true, new RegistryManager());
            // Opened off xunit's synchronization context, which the hosts would otherwise take for
            // their calls while the test thread waits for the answer.
            Assert.Equal(10, Task.Run(() => Hoster.OpenAll()).Result);
        }

        /// <summary>
        /// The clients' channels are dropped before the hosts close.
        /// </summary>
        public void Dispose()
        {
            foreach (var channel in Channels)
            {
                channel.Abort();
            }
            Hoster.CloseAll();
        }

        private static readonly ConcurrentBag<ICommunicationObject> Channels = new ConcurrentBag<ICommunicationObject>();

        private static T Opened<T>(T channel)
        {
            Channels.Add((ICommunicationObject)channel);
            return channel;
        }

        private static string AddressOf<T>() =>
            ((ServicesSection)ConfigurationManager.GetSection("system.serviceModel/services")).Services.Cast<ServiceElement>()
                .SelectMany(service => service.Endpoints.Cast<ServiceEndpointElement>())
                .Single(endpoint => endpoint.Contract == typeof(T).FullName).Address.ToString();

        /// <summary>
        /// Mono connects a channel when it is created and serves the connections of an endpoint one
        /// after the other, so a client is created only where it is called.
        /// </summary>
        public static T Client<T>() =>
            Opened(new ChannelFactory<T>(new NetTcpBinding("SwsNetTcpBinding"), AddressOf<T>()).CreateChannel());

        public static T DuplexClient<T>(object callback) =>
            Opened(new DuplexChannelFactory<T>(new InstanceContext(callback), new NetTcpBinding("SwsNetTcpBinding"), AddressOf<T>()).CreateChannel());
    }

    [CollectionDefinition("Service")]
    public class ServiceCollection : ICollectionFixture<ServiceFixture>
    {
    }
}
