/*
 * Passes driver-demand subscription requests and needed-action replies to the driver-demand WCF
 * service, using one short-lived proxy for each call. Subscribing, unsubscribing and checking are
 * separate calls with separate proxies, and no subscription state is kept on this side, so the
 * subscription check has to ask the service. Responses and exceptions are passed to the caller as
 * they come.
 */
using System.ServiceModel;
using SwsCommon;
using SwsWcfClients.SwsActionByDriverDemandServiceReference;

namespace SwsWcfClients;

public class SwsWcfActionByDriverDemandClient
{
    public SubscribeForSwsDriverDemandsResponse SubscribeForSwsDriverDemands(SubscribeForSwsDriverDemandsRequest subscribeForSwsDriverDemandsRequest)
    {
        using var client = new SwsActionByDriverDemandServiceClient();
        var response = client.SubscribeForSwsDriverDemands(subscribeForSwsDriverDemandsRequest);
        return response;
    }

    public UnSubscribeForSwsDriverDemandsResponse UnSubscribeForSwsDriverDemands(UnSubscribeForSwsDriverDemandsRequest unSubscribeForSwsDriverDemandsRequest)
    {
        using var client = new SwsActionByDriverDemandServiceClient();
        var response = client.UnSubscribeForSwsDriverDemands(unSubscribeForSwsDriverDemandsRequest);
        return response;
    }

    public CheckSubscriptionForSwsDriverDemandsResponse CheckSubscriptionForSwsDriverDemands(CheckSubscriptionForSwsDriverDemandsRequest checkSubscriptionForSwsDriverDemandsRequest)
    {
        using var client = new SwsActionByDriverDemandServiceClient();
        var response = client.CheckSubscriptionForSwsDriverDemands(checkSubscriptionForSwsDriverDemandsRequest);
        return response;
    }

    /// <summary>
    /// Sends the caller's answer to a driver demand through a new proxy and returns the service
    /// reply without changes.
    /// </summary>
    public SendNeededActionByDriverDemandResponse SendNeededActionByDriverDemand(SendNeededActionByDriverDemandRequest sendNeededActionByDriverDemandRequest)
    {
        using var client = new SwsActionByDriverDemandServiceClient();
        var response = client.SendNeededActionByDriverDemand(sendNeededActionByDriverDemandRequest);
        return response;
    }
}
