using System;
using System.Runtime.InteropServices;
using SwsCommon.DataContracts;
using SwsWcfServices.DBModels;

namespace SwsWcfServices.Converters
{
    /// <summary>
    /// Converts session events between database rows, data contracts and the driver's packed binary
    /// records.
    /// </summary>
    internal static class SwsLogExtensions
    {
        /// <summary>
        /// Convert Database log object to data contract log object
        /// </summary>
        /// <param name="dbEventOfSession"> log record from Database</param>
        /// <returns>log record</returns>
        public static SwsEventOfSession ToDataContract(this DbEventOfSession dbEventOfSession)
        {
            // The database stores unsigned values in signed columns, so they are cast back here
            // without any range check.
            return new SwsEventOfSession
            {
                Id = dbEventOfSession.Id,
                dwSessionId = (uint)dbEventOfSession.SessionId,
                qwPID = (ulong)dbEventOfSession.PID,
                dwRuleTypeId = (uint)dbEventOfSession.RuleTypeId,
                bAction = dbEventOfSession.Action,
                Weight = (uint)dbEventOfSession.Weight,
                qwAccess = (ulong)dbEventOfSession.Access,
                qwStatus = (ulong)dbEventOfSession.Status,
                wszProcessName = dbEventOfSession.ProcessName,
                wszObjectName = dbEventOfSession.ObjectName,
                qwSysTime = dbEventOfSession.SysTime
            };

        }

        /// <summary>
        /// Convert Data contract log object to Database log object
        /// </summary>
        /// <param name="dataContractLogRecord"> log record</param>
        /// <returns>Database log record</returns>
        public static DbEventOfSession ToDbEventOfSession(this SwsEventOfSession dataContractLogRecord)
        {
            var dbEvent = new DbEventOfSession
            {
                SessionId = dataContractLogRecord.dwSessionId,
                PID = (long)dataContractLogRecord.qwPID,
                RuleTypeId = dataContractLogRecord.dwRuleTypeId,
                Access = (long)dataContractLogRecord.qwAccess,
                Action = dataContractLogRecord.bAction,
                Weight = (int)dataContractLogRecord.Weight,
                Status = (long)dataContractLogRecord.qwStatus,
                ProcessName = dataContractLogRecord.wszProcessName,
                ObjectName = dataContractLogRecord.wszObjectName,
                SysTime = dataContractLogRecord.qwSysTime
            };

            return dbEvent;
        }

        /// <summary>
        /// Extension method for converting raw byte ararys to SwsLogRecord
        /// </summary>
        /// <param name="arr"> byte array</param>
        /// <param name="startIndex">Index to start to convert</param>
        /// <param name="bytesProcessed">Сount of conversed bytes</param>
        /// <returns>converted data as SwsLogRecord</returns>
        public static SwsEventOfSession ToDataContractSwsLogRecord(this byte[] arr, int startIndex, out int bytesProcessed)
        {
            // Packed record with no padding: session 0, PID 4, rule type 12, time 16, access 24,
            // action 32, status 33, weight 41, strings from 45.
            var result = new SwsEventOfSession();

            var length = arr.Length - startIndex;

            // object class -> byte array
            var pointer = Marshal.AllocHGlobal(length);
            Marshal.Copy(arr, startIndex, pointer, length);

            // Numbers are read straight from the array, and the unmanaged copy is used only to
            // read the strings.
            result.dwSessionId = BitConverter.ToUInt32(arr, startIndex);
            result.qwPID = BitConverter.ToUInt64(arr, startIndex + 4);
            result.dwRuleTypeId = BitConverter.ToUInt32(arr, startIndex + 12);
            result.qwSysTime = BitConverter.ToInt64(arr, startIndex + 16);
            result.qwAccess = BitConverter.ToUInt64(arr, startIndex + 24);
            result.bAction = arr[startIndex + 32];
            result.qwStatus = BitConverter.ToUInt64(arr, startIndex + 33);
            result.Weight = BitConverter.ToUInt32(arr, startIndex + 41);
            result.wszProcessName = Marshal.PtrToStringUni(pointer + 45);
            // The object name begins after the process name and its 2-byte null terminator.
            result.wszObjectName = Marshal.PtrToStringUni(pointer + 45 + result.wszProcessName.Length * 2 + 2);
            // free unmanaged memory
            Marshal.FreeHGlobal(pointer);

            // Lets a caller step to the next record; names of 4 and 6 characters give 45 + 10 + 14
            // = 69 bytes.
            bytesProcessed = 45 + result.wszProcessName.Length * 2 + 2 + result.wszObjectName.Length * 2 + 2; // + 2 for two nulls in the end of strings

            return result;
        }
    }
}
