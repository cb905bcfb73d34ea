/*
 * Turns the fixed-width hex object name of a network rule into readable text. The string is cut
 * into protocol code, local port, remote port, remote IPv4 address and mask, and each piece is
 * decoded from hex; a protocol or port that cannot be read becomes "*". The pieces are then joined
 * into one line showing protocol, local port, and remote address, mask and port.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace SwsCommon.Extensions
{
    public static class RuleObjectNameExtension
    {
        /// <summary>
        /// Protocol names keyed to their two-digit codes; the lookup below runs from code back to
        /// name.
        /// </summary>
        private static readonly Dictionary<string, string> protocols = new Dictionary<string, string>
        {
            {"TCP", "06"},
            {"UDP", "11"},
            {"ICMP", "01"}
        };

        public static string ConvertObjectNameForNetworkRule(this string objectName)
        {
            // Layout, all hex: chars 0-1 protocol, 2-5 local port, 6-9 remote port, 10-17 remote
            // IP, 18-25 mask; a string shorter than 26 characters makes Substring throw
            // ArgumentOutOfRangeException.
            var protocol = objectName.Substring(0, 2);
            var localPort = objectName.Substring(2, 4);
            var remotePort = objectName.Substring(6, 4);
            var remoteIp = objectName.Substring(10, 8);
            var mask = objectName.Substring(18, 8);

            if (protocols.Values.Contains(protocol) && !string.IsNullOrEmpty(protocol))
                protocol = protocols.FirstOrDefault(x => x.Value == protocol).Key.ToUpper();
            else
                protocol = "*";

            // Ports are parsed as hex, so "0050" gives "80"; "0000" gives "0", not "*".
            if (ushort.TryParse(localPort, NumberStyles.HexNumber, CultureInfo.CurrentCulture,
                    out var localPortNumeric) && !string.IsNullOrEmpty(localPort))
                localPort = localPortNumeric.ToString();
            else
                localPort = "*";

            if (ushort.TryParse(remotePort, NumberStyles.HexNumber, CultureInfo.CurrentCulture,
                    out var remotePortNumeric) && !string.IsNullOrEmpty(remotePort))
                remotePort = remotePortNumeric.ToString();
            else
                remotePort = "*";

            if (remoteIp.Length == 8)
            {
                var splitted = new[]
                {
                    remoteIp.Substring(0, 2), remoteIp.Substring(2, 2),
                    remoteIp.Substring(4, 2), remoteIp.Substring(6, 2)
                };
                var remoteIpTextRepresentation = string.Empty;

                for (var i = 0; i < 4; i++)
                {
                    ushort.TryParse(splitted[i], NumberStyles.HexNumber,
                        CultureInfo.CurrentCulture,
                        out var remoteIpNumericElement);

                    var remoteIpElement = ((byte)remoteIpNumericElement).ToString();

                    remoteIpTextRepresentation += remoteIpElement;

                    if (i < 3)
                        remoteIpTextRepresentation += ".";
                }

                remoteIp = remoteIpTextRepresentation;
            }
            else
            {
                remoteIp = "*";
            }

            if (mask.Length == 8)
            {
                var splitted = new[]
                {
                    mask.Substring(0, 2), mask.Substring(2, 2),
                    mask.Substring(4, 2), mask.Substring(6, 2)
                };
                var maskTextRepresentation = string.Empty;

                for (var i = 0; i < 4; i++)
                {
                    ushort.TryParse(splitted[i], NumberStyles.HexNumber,
                        CultureInfo.CurrentCulture,
                        out var maskNumericElement);

                    var maskElement = ((byte)maskNumericElement).ToString();

                    maskTextRepresentation += maskElement;

                    if (i < 3)
                        maskTextRepresentation += ".";
                }

                mask = maskTextRepresentation;
            }
            else
            {
                mask = "*";
            }

            return $"{protocol}  ||  local: {localPort}  ||  remote: {remoteIp} / {mask} : {remotePort}";
        }
    }
}
