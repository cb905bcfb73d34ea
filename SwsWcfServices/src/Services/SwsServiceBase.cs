using Microsoft.Extensions.Logging;

namespace SwsWcfServices.Services
{
    /// <summary>
    /// Base of the WCF services: each gets its own logger from the host's logger factory.
    /// </summary>
    public abstract class SwsServiceBase
    {
        protected SwsServiceBase(ILoggerFactory loggerFactory)
        {
            Logger = loggerFactory.CreateLogger(GetType());
        }

        protected ILogger Logger { get; }
    }
}
