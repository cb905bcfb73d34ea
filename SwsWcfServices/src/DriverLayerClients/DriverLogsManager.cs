using System;
using System.Collections.Generic;
using SwsCommon;
using SwsCommon.DataContracts;
using SwsConstantsCLI;
using SwsWcfServices.Converters;
using SwsWcfServices.InternalInterfaces;

namespace SwsWcfServices.DriverLayerClients
{
    /// <summary>
    /// Reads the chain of session events that the driver has logged since the last read.
    /// </summary>
    public class DriverLogsManager : IDriverLogsManager
    {
        private const int LogBufferSize = 64 * 1024;

        public SwsEventOfSession[] ReadNewLogs()
        {
            using (var device = SwsNative.OpenDriver(SwsStrings.DriverName, NativeMethods.EFileAttributes.Normal, nameof(ReadNewLogs)))
            {
                var logs = new byte[LogBufferSize];
                var returned = SwsNative.DeviceIoControl(device, SwsConstants.C_SWS_IOCTL_LOG_READ_CHAIN, new byte[0], ref logs, nameof(ReadNewLogs));
                Array.Resize(ref logs, returned);

                // The records are packed one after another; each tells its own length.
                var records = new List<SwsEventOfSession>();
                for (var offset = 0; offset < returned;)
                {
                    records.Add(logs.ToDataContractSwsLogRecord(offset, out var recordLength));
                    offset += recordLength;
                }

                return records.ToArray();
            }
        }
    }
}
