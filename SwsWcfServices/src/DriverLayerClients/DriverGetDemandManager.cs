using System;
using System.Linq;
using System.Runtime.InteropServices;
using SwsCommon;
using SwsConstantsCLI;
using SwsWcfFeedbackClients.GarsaLiaReference;
using SwsWcfServices.DataContracts;
using SwsWcfServices.InternalInterfaces;

namespace SwsWcfServices.DriverLayerClients
{
    /// <summary>
    /// Takes the messages in which the driver asks the user for a decision, and hands the
    /// decisions back.
    /// </summary>
    public class DriverGetDemandManager : IDriverGetDemandManager
    {
        private const int MessageBufferSize = 4096;

        /// <summary>
        /// Null when the driver has no message waiting. A message holds its id (u32), the process
        /// id (u64), the session id (u64), then the process name and the text, each UTF-16 ending
        /// in a null character.
        /// </summary>
        public SwsDriverDemand GetSwsDriverDemand()
        {
            using (var device = SwsNative.OpenDriver(SwsStrings.DriverName, NativeMethods.EFileAttributes.Normal, nameof(GetSwsDriverDemand)))
            {
                var message = new byte[MessageBufferSize];
                var returned = SwsNative.DeviceIoControl(device, SwsConstants.C_SWS_IOCTL_POOL_NOTIFY_MESSAGE, new byte[0], ref message, nameof(GetSwsDriverDemand));
                if (returned < 20)
                    return null;

                var pointer = Marshal.AllocHGlobal(returned);
                try
                {
                    Marshal.Copy(message, 0, pointer, returned);
                    var process = Marshal.PtrToStringUni(pointer + 20);
                    return new SwsDriverDemand
                    {
                        MessageId = BitConverter.ToUInt32(message, 0),
                        MessagePid = BitConverter.ToUInt64(message, 4),
                        MessageSessionId = BitConverter.ToUInt64(message, 12),
                        MessageProcess = process,
                        Message = Marshal.PtrToStringUni(pointer + 20 + process.Length * 2 + 2),
                        // The driver waits for the answer no longer than this.
                        DateTimeExpireUtc = DateTimeOffset.UtcNow.AddMilliseconds(SwsConstants.LongDelayTimeout)
                    };
                }
                finally
                {
                    Marshal.FreeHGlobal(pointer);
                }
            }
        }

        /// <summary>
        /// The answer holds the message id (u32) and the chosen action (u8).
        /// </summary>
        public SendNeededActionByDriverDemandResponse SendNeededActionByDriverDemand(
            SendNeededActionByDriverDemandRequest sendNeededActionByDriverDemandRequest)
        {
            using (var device = SwsNative.OpenDriver(SwsStrings.DriverName, NativeMethods.EFileAttributes.Normal, nameof(SendNeededActionByDriverDemand)))
            {
                var answer = BitConverter.GetBytes(sendNeededActionByDriverDemandRequest.DriverDemandId)
                    .Concat(new[] { sendNeededActionByDriverDemandRequest.ActionByUserDecigion }).ToArray();
                var outBuf = new byte[0];
                SwsNative.DeviceIoControl(device, SwsConstants.C_SWS_IOCTL_NOTIFY_MESSAGE_PUT_RESPONSE, answer, ref outBuf, nameof(SendNeededActionByDriverDemand));
            }

            return new SendNeededActionByDriverDemandResponse
            {
                DriverDemandId = sendNeededActionByDriverDemandRequest.DriverDemandId,
                ActionByUserDecigion = sendNeededActionByDriverDemandRequest.ActionByUserDecigion
            };
        }
    }
}
