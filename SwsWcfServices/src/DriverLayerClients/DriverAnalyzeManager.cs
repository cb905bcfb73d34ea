using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using SwsCommon;
using SwsCommon.DataContracts;
using SwsCommon.Extensions;
using SwsConstantsCLI;
using SwsWcfServices.Converters;
using SwsWcfServices.InternalInterfaces;

namespace SwsWcfServices.DriverLayerClients
{
    /// <summary>
    /// Takes the driver's requests to check the trust of an executable that is about to start, and
    /// sends back the trust level found for it.
    /// </summary>
    public class DriverAnalyzeManager : IDriverAnalyzeManager
    {
        private const int RequestBufferSize = 4096;

        /// <summary>
        /// Set while the service closes: a pending wait for a request is cancelled.
        /// </summary>
        private readonly ManualResetEvent _closeEvent = new ManualResetEvent(false);

        public int SendInfoAboutExeFile(SwsExeTrustLevelItem swsExeTrustLevelItem)
        {
            using (var device = SwsNative.OpenDriver(SwsStrings.DriverName, NativeMethods.EFileAttributes.Normal, nameof(SendInfoAboutExeFile)))
            {
                var outBuf = new byte[0];
                SwsNative.DeviceIoControl(device, SwsConstants.C_SWS_IOCTL_SEND_EXE_TRUST_LEVEL, swsExeTrustLevelItem.ToByteArray(), ref outBuf, nameof(SendInfoAboutExeFile));
            }

            return 0;
        }

        /// <summary>
        /// Null when the wait was cancelled, failed or brought an unusable request.
        /// </summary>
        public Task<SwsExeTrustLevelItem> GetRequestForCheckFileFromDriverAsync(ILogger logger)
        {
            return Task.Run(() =>
            {
                try
                {
                    return WaitRequestFromDriver();
                }
                catch (Exception ex)
                {
                    logger.WriteOnlyOneError(ex);
                    return null;
                }
            });
        }

        public void SetCloseEventState(bool eventState)
        {
            if (eventState)
                _closeEvent.Set();
            else
                _closeEvent.Reset();
        }

        private SwsExeTrustLevelItem WaitRequestFromDriver()
        {
            using (var device = SwsNative.OpenDriver(SwsStrings.DriverName, NativeMethods.EFileAttributes.Normal | NativeMethods.EFileAttributes.Overlapped, nameof(WaitRequestFromDriver)))
            using (var requestEvent = new ManualResetEvent(false))
            {
                var overlapped = new SwsNative.DeviceIoOverlapped();
                overlapped.ClearAndSetEvent(requestEvent.SafeWaitHandle.DangerousGetHandle());
                var buffer = Marshal.AllocHGlobal(RequestBufferSize);
                try
                {
                    SwsNative.DeviceIoControlWithOverlapped(device, SwsConstants.C_SWS_IOCTL_POOL_EXE_TRUST_LEVEL_REQUEST,
                        new byte[0], buffer, RequestBufferSize, overlapped.GlobalOverlapped, nameof(WaitRequestFromDriver));

                    if (WaitHandle.WaitAny(new WaitHandle[] { requestEvent, _closeEvent }) != 0)
                    {
                        // The request must be finished before its buffer is freed.
                        SwsNative.CancelIoEx(device, overlapped.GlobalOverlapped);
                        requestEvent.WaitOne();
                        return null;
                    }

                    var request = new byte[SwsNative.GetOverlappedResult(device, overlapped.GlobalOverlapped, false, nameof(WaitRequestFromDriver))];
                    Marshal.Copy(buffer, request, 0, request.Length);
                    return request.ToDataContractSwsExeTrustLevelItem();
                }
                finally
                {
                    Marshal.FreeHGlobal(buffer);
                    GC.KeepAlive(overlapped);
                }
            }
        }
    }
}
