/*
 * Holds a fixed map from protocol name to a two-character code string.
 */
using Microsoft.Win32;
using System.Collections.Generic;


namespace SwsCommon.Models
{
    public class NetworkProtocolDictionary
    {
        private Dictionary<string, string> Protocols = new Dictionary<string, string>
        {
            { "TCP", "06" },
            { "UDP", "11" },
            { "ICMP", "01"}
        };

        /// <summary>
        /// Returns the field itself, so caller edits persist.
        /// </summary>
        public Dictionary<string, string> GetProtocols() => Protocols;
    }
}
