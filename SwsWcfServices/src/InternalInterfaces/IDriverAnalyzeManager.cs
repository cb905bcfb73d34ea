/*
 * Internal contract for exchanging executable trust-level items with a driver: it awaits a
 * file-check request, sends file information back and sets a close-event state.
 */
using Microsoft.Extensions.Logging;
using SwsCommon.DataContracts;
using System.Threading.Tasks;

namespace SwsWcfServices.InternalInterfaces
{
    public interface IDriverAnalyzeManager
    {
        int SendInfoAboutExeFile(SwsExeTrustLevelItem swsExeTrustLevelItem);
        Task<SwsExeTrustLevelItem> GetRequestForCheckFileFromDriverAsync(ILogger logger);
        void SetCloseEventState(bool eventState);
    }
}
