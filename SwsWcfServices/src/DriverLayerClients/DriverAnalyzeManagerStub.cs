using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using SwsCommon.DataContracts;
using SwsWcfServices.InternalInterfaces;

namespace SwsWcfServices.DriverLayerClients
{
    /// <summary>
    /// Analyze manager without a driver: no executable is ever sent for a trust check, and answers
    /// go nowhere.
    /// </summary>
    public class DriverAnalyzeManagerStub : IDriverAnalyzeManager
    {
        public int SendInfoAboutExeFile(SwsExeTrustLevelItem swsExeTrustLevelItem)
        {
            return 0;
        }

        public Task<SwsExeTrustLevelItem> GetRequestForCheckFileFromDriverAsync(ILogger logger)
        {
            return Task.FromResult<SwsExeTrustLevelItem>(null);
        }

        public void SetCloseEventState(bool eventState)
        {
        }
    }
}
