using System;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using SwsCommon.Extensions;
using SwsConstantsCLI;
using SwsWcfFeedbackClients.GarsaLiaReference;
using SwsWcfServices.Contracts;
using SwsWcfServices.DataContracts;
using SwsWcfServices.InternalInterfaces;

namespace SwsWcfServices.Services
{
    /// <summary>
    /// While a subscriber keeps its subscription alive, the demands in which the driver asks the
    /// user for a decision go to the subscriber's feedback service (GarsaLia); the decisions come
    /// back here and go to the driver.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class SwsActionByDriverDemandService : SwsServiceBase, ISwsActionByDriverDemandService, IDisposable
    {
        /// <summary>
        /// A subscription that is not checked within this time ends.
        /// </summary>
        private const int MaxTimeoutSubscriptionMs = SwsConstants.LongDelayTimeout;
        /// <summary>
        /// The driver is asked for a new demand this often.
        /// </summary>
        private const int MinDemandTimeoutMs = SwsConstants.MessageReaderTimeoutMs;
        /// <summary>
        /// A demand that the feedback service did not take is sent again after this time, doubled
        /// after each failure up to MaxTimeoutBadFeedbackMs, until the demand expires.
        /// </summary>
        private const int MinTimeoutBadFeedbackMs = SwsConstants.AverageDelayTimeout;
        private const int MaxTimeoutBadFeedbackMs = SwsConstants.LongDelayTimeout;

        private readonly IDriverGetDemandManager _driverGetDemandManager;
        private readonly object _subscriptionLocker = new object();
        /// <summary>
        /// Null while nobody is subscribed.
        /// </summary>
        private CancellationTokenSource _subscription;
        private DateTime _subscriptionExpireUtc;

        public SwsActionByDriverDemandService(IDriverGetDemandManager driverGetDemandManager, ILoggerFactory loggerFactory) : base(loggerFactory)
        {
            _driverGetDemandManager = driverGetDemandManager;
        }

        public SendNeededActionByDriverDemandResponse SendNeededActionByDriverDemand(SendNeededActionByDriverDemandRequest sendNeededActionByDriverDemandRequest)
        {
            return WcfExceptionsHandler.WcfHandleExceptionsAndLogError(() => _driverGetDemandManager.SendNeededActionByDriverDemand(
                sendNeededActionByDriverDemandRequest ?? throw new SwsInvalidArgumentException(nameof(sendNeededActionByDriverDemandRequest))), Logger);
        }

        /// <summary>
        /// The feedback service gets a test request first: a subscriber that does not answer is
        /// not subscribed.
        /// </summary>
        public SubscribeForSwsDriverDemandsResponse SubscribeForSwsDriverDemands(SubscribeForSwsDriverDemandsRequest subscribeForSwsDriverDemandsRequest)
        {
            return WcfExceptionsHandler.WcfHandleExceptionsAndLogError(() =>
            {
                lock (_subscriptionLocker)
                {
                    if (_subscription == null)
                    {
                        SendToFeedbackService(new SendAltalixDriverDemandsRequest { IsTestRequest = true, AltalixDriverDemands = new SwsDriverDemand[0] });
                        _subscription = new CancellationTokenSource();
                        var token = _subscription.Token;
                        Task.Run(() => DoSendDriverDemands(token));
                    }
                    _subscriptionExpireUtc = DateTime.UtcNow.AddMilliseconds(MaxTimeoutSubscriptionMs);
                }

                return new SubscribeForSwsDriverDemandsResponse
                {
                    MaxTimeoutSubscriptionMs = MaxTimeoutSubscriptionMs,
                    MinDemandTimeoutMs = MinDemandTimeoutMs,
                    MinTimeoutBadFeedbackMs = MinTimeoutBadFeedbackMs,
                    MaxTimeoutBadFeedbackMs = MaxTimeoutBadFeedbackMs
                };
            }, Logger);
        }

        /// <summary>
        /// A live subscription is kept alive by the check.
        /// </summary>
        public CheckSubscriptionForSwsDriverDemandsResponse CheckSubscriptionForSwsDriverDemands(CheckSubscriptionForSwsDriverDemandsRequest checkSubscriptionForSwsDriverDemandsRequest)
        {
            return WcfExceptionsHandler.WcfHandleExceptionsAndLogError(() =>
            {
                lock (_subscriptionLocker)
                {
                    var isAlive = _subscription != null && DateTime.UtcNow < _subscriptionExpireUtc;
                    if (isAlive)
                        _subscriptionExpireUtc = DateTime.UtcNow.AddMilliseconds(MaxTimeoutSubscriptionMs);
                    return new CheckSubscriptionForSwsDriverDemandsResponse { IsAlive = isAlive };
                }
            }, Logger);
        }

        public UnSubscribeForSwsDriverDemandsResponse UnSubscribeForSwsDriverDemands(UnSubscribeForSwsDriverDemandsRequest unSubscribeForSwsDriverDemandsRequest)
        {
            return WcfExceptionsHandler.WcfHandleExceptionsAndLogError(() =>
            {
                EndSubscription();
                return new UnSubscribeForSwsDriverDemandsResponse();
            }, Logger);
        }

        private void EndSubscription()
        {
            lock (_subscriptionLocker)
            {
                _subscription?.Cancel();
                _subscription = null;
            }
        }

        private void DoSendDriverDemands(CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                lock (_subscriptionLocker)
                {
                    if (DateTime.UtcNow >= _subscriptionExpireUtc && !token.IsCancellationRequested)
                    {
                        Logger.LogInformation("The subscription for driver demands has expired");
                        EndSubscription();
                        return;
                    }
                }

                SwsDriverDemand driverDemand = null;
                try
                {
                    driverDemand = _driverGetDemandManager.GetSwsDriverDemand();
                }
                catch (Exception ex)
                {
                    Logger.WriteOnlyOneError(ex);
                }

                if (driverDemand == null)
                {
                    token.WaitHandle.WaitOne(MinDemandTimeoutMs);
                    continue;
                }

                var request = new SendAltalixDriverDemandsRequest { AltalixDriverDemands = new[] { driverDemand } };
                for (var timeoutBadFeedbackMs = MinTimeoutBadFeedbackMs;
                     !token.IsCancellationRequested && DateTimeOffset.UtcNow < driverDemand.DateTimeExpireUtc;
                     timeoutBadFeedbackMs = Math.Min(2 * timeoutBadFeedbackMs, MaxTimeoutBadFeedbackMs))
                {
                    try
                    {
                        SendToFeedbackService(request);
                        break;
                    }
                    catch (Exception ex)
                    {
                        Logger.LogWarning(ex, $"Driver demand {driverDemand.MessageId} is not taken by the feedback service");
                        token.WaitHandle.WaitOne(timeoutBadFeedbackMs);
                    }
                }
            }
        }

        /// <summary>
        /// Throws when the feedback service cannot be reached or refuses the request.
        /// </summary>
        private static void SendToFeedbackService(SendAltalixDriverDemandsRequest request)
        {
            var client = new AltalixWcfFeedbackServiceClient();
            try
            {
                var response = client.SendAltalixDriverDemands(request);
                client.Close();
                if (response.ErrorCode != 0)
                    throw new InvalidOperationException($"Feedback service answered {response.ErrorCode}: {response.ErrorDescription}");
            }
            catch
            {
                client.Abort();
                throw;
            }
        }

        public void Dispose()
        {
            EndSubscription();
        }
    }
}
