using System;
using System.Linq;
using System.Text;
using SwsWcfServices.Converters;
using Xunit;

namespace SwsWcfServices.Tests
{
    public class DriverLogRecordTests
    {
        private static byte[] Record(uint sessionId, ulong pid, uint ruleType, long sysTime, ulong access, byte action, ulong status, uint weight, string process, string objectName) =>
            BitConverter.GetBytes(sessionId).Concat(BitConverter.GetBytes(pid)).Concat(BitConverter.GetBytes(ruleType))
                .Concat(BitConverter.GetBytes(sysTime)).Concat(BitConverter.GetBytes(access)).Concat(new[] { action })
                .Concat(BitConverter.GetBytes(status)).Concat(BitConverter.GetBytes(weight))
                .Concat(Encoding.Unicode.GetBytes(process + "\0")).Concat(Encoding.Unicode.GetBytes(objectName + "\0")).ToArray();

        [Fact]
        public void PackedDriverLogRecordsAreReadOneAfterAnother()
        {
            var chain = Record(3, 4242, 0x20000, 1234567, 0x3F, 0x82, 7, 15, "tool.exe", "0600500000000000000000FFFFFFFF")
                .Concat(Record(4, 1, 1, 2, 0x08, 0, 0, 1, "reg.exe", @"HKLM\Software")).ToArray();

            var first = chain.ToDataContractSwsLogRecord(0, out var firstLength);
            var second = chain.ToDataContractSwsLogRecord(firstLength, out var secondLength);

            Assert.Equal(chain.Length, firstLength + secondLength);
            Assert.Equal((3u, 4242ul, 0x20000u, 1234567L, 0x3Ful, (byte)0x82, 7ul, 15u, "tool.exe"),
                (first.dwSessionId, first.qwPID, first.dwRuleTypeId, first.qwSysTime, first.qwAccess, first.bAction, first.qwStatus, first.Weight, first.wszProcessName));
            Assert.Equal("0600500000000000000000FFFFFFFF", first.wszObjectName);
            Assert.Equal((4u, "reg.exe", @"HKLM\Software"), (second.dwSessionId, second.wszProcessName, second.wszObjectName));
        }
    }
}
