using SwsCommon.Extensions;
using SwsCommon.Utils;
using Xunit;

namespace Libraries.Tests
{
    public class NetworkRuleObjectNameTests
    {
        [Fact]
        public void NetworkRuleParametersEncodeAndDecodeBack()
        {
            var objectName = ConvertObjectNameForNetworkRuleUtil.ParseNetworkParameters("tcp", "8080", "443", "10.0.0.1", "255.255.255.0");

            Assert.Equal("06" + "1F90" + "01BB" + "0A000001" + "FFFFFF00", objectName);
            const string readable = "TCP  ||  local: 8080  ||  remote: 10.0.0.1 / 255.255.255.0 : 443";
            Assert.Equal(readable, ConvertObjectNameForNetworkRuleUtil.ConvertObjectNameForNetworkRule(objectName));
            Assert.Equal(readable, objectName.ConvertObjectNameForNetworkRule());
        }

        [Fact]
        public void UnparsableNetworkParametersKeepTheirDefaultsAndReadAsAnyValue()
        {
            var objectName = ConvertObjectNameForNetworkRuleUtil.ParseNetworkParameters("sctp-x", "port", "70000", "host", "");

            Assert.Equal("00" + "0000" + "0000" + "00000000" + "FFFFFFFF", objectName);
            Assert.Equal("*  ||  local: 0  ||  remote: 0.0.0.0 / 255.255.255.255 : 0", objectName.ConvertObjectNameForNetworkRule());
        }

        [Fact]
        public void AnIpv6OrShortAddressOrMaskKeepsItsDefault()
        {
            Assert.Equal("06" + "0050" + "01BB" + "00000000" + "FFFFFF00",
                ConvertObjectNameForNetworkRuleUtil.ParseNetworkParameters("tcp", "80", "443", "fe80::1", "255.255.255.0"));
            Assert.Equal("06" + "0050" + "01BB" + "0A000001" + "FFFFFFFF",
                ConvertObjectNameForNetworkRuleUtil.ParseNetworkParameters("tcp", "80", "443", "10.0.0.1", "255.255"));
        }
    }
}
