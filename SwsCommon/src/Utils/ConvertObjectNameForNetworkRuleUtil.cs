/*
 * Converts network-rule parameters to and from a fixed-width hex object name. The name is laid out
 * as a 2-character protocol code, 4 hex digits for the local port, 4 for the remote port, 8 for
 * the remote address and 8 for the mask, 26 characters in all. ParseNetworkParameters builds this
 * string. ConvertObjectNameForNetworkRule slices it at offsets 0, 2, 6, 10 and 18 and turns each
 * field into readable text, using "*" where a field cannot be read. Both directions share the
 * protocols dictionary, which maps names to codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using SwsCommon.Models;

namespace SwsCommon.Utils
{
  public static class ConvertObjectNameForNetworkRuleUtil
  {
    /// <summary>
    /// Built once when the type initializes. Parsing looks up the uppercased input name, so only
    /// keys stored that way can match.
    /// </summary>
    public static readonly Dictionary<string, string> protocols = new NetworkProtocolDictionary().GetProtocols();
    public static string ConvertObjectNameForNetworkRule(string objectName)
    {
      // A string shorter than 26 characters makes Substring throw, and a null objectName throws as
      // well; characters past position 26 are ignored.
      string protocol = objectName.Substring(0, 2);
      string localPort = objectName.Substring(2, 4);
      string remotePort = objectName.Substring(6, 4);
      string remoteAdrr = objectName.Substring(10, 8);
      string remoteMask = objectName.Substring(18, 8);

      if (protocols.Values.Contains(protocol) && !string.IsNullOrEmpty(protocol))
      {
        // The reverse lookup takes the first key that has this code and shows it in upper case.
        protocol = protocols.FirstOrDefault(x => x.Value == protocol).Key.ToUpper();
      }
      else
      {
        protocol = "*";
      }

      // Hex ports become decimal, so "0050" gives 80 and "01BB" gives 443. "0000" gives "0", not
      // "*"; only non-hex text gives "*".
      if (ushort.TryParse(localPort, System.Globalization.NumberStyles.HexNumber,
            System.Globalization.CultureInfo.CurrentCulture, out ushort locPort) && !string.IsNullOrEmpty(localPort))
      {
        localPort = locPort.ToString();
      }
      else
      {
        localPort = "*";
      }

      if (ushort.TryParse(remotePort, System.Globalization.NumberStyles.HexNumber,
            System.Globalization.CultureInfo.CurrentCulture, out ushort remPort) && !string.IsNullOrEmpty(remotePort))
      {
        remotePort = remPort.ToString();
      }
      else
      {
        remotePort = "*";
      }

      if (remoteAdrr.Length == 8)
      {
        string[] adrr = { remoteAdrr.Substring(0, 2), remoteAdrr.Substring(2, 2), remoteAdrr.Substring(4, 2), remoteAdrr.Substring(6, 2) };
        string remoteAdrrD = string.Empty;

        for (int i = 0; i < 4; i++)
        {
          ushort.TryParse(adrr[i], System.Globalization.NumberStyles.HexNumber,
            System.Globalization.CultureInfo.CurrentCulture, out ushort octet);

          // Two hex digits are at most 255, so the value always fits in a byte.
          string octetText = decimal.ToByte(octet).ToString();
          remoteAdrrD += octetText;

          if (i < 3)
            remoteAdrrD += ".";
        }

        remoteAdrr = remoteAdrrD;
      }
      else
      {
        remoteAdrr = "*";
      }

      if (remoteMask.Length == 8)
      {
        string[] mask = { remoteMask.Substring(0, 2), remoteMask.Substring(2, 2), remoteMask.Substring(4, 2), remoteMask.Substring(6, 2) };
        string remoteMaskD = string.Empty;

        for (int i = 0; i < 4; i++)
        {
          ushort.TryParse(mask[i], System.Globalization.NumberStyles.HexNumber,
            System.Globalization.CultureInfo.CurrentCulture, out ushort octet);

          string octetText = decimal.ToByte(octet).ToString();
          remoteMaskD += octetText;

          if (i < 3)
            remoteMaskD += ".";
        }

        remoteMask = remoteMaskD;
      }
      else
      {
        remoteMask = "*";
      }

      return $"{protocol}  ||  local: {localPort}  ||  remote: {remoteAdrr} / {remoteMask} : {remotePort}";
    }

    public static string ParseNetworkParameters(string protocolP, string localportP, string remoteportP, string remoteaddressP, string remoteaddressmaskP)
    {
      // These defaults stand in for any parameter that fails to parse, so the output is always 26
      // characters long.
      var formulated_protocol = "00";
      var formulated_localport = "0000";
      var formulated_remoteport = "0000";
      var formulated_remoteaddress = "00000000";
      var formulated_remoteaddressmask = "FFFFFFFF";

      // Each parameter is joined as name=value and split back apart. A ';' inside a value breaks
      // the split, and text after a second '=' is dropped. A null or empty value fails to parse
      // and keeps its default.
      string fullString = $"protocol={protocolP};localport={localportP};remoteport={remoteportP};remoteaddress={remoteaddressP};remoteaddressmask={remoteaddressmaskP}";
      string[] parametrsNetworkRule = fullString.Split(';');

      foreach (string x in parametrsNetworkRule)
      {
        var nameValue = x.Split('=');

        if (nameValue.Count() < 2)
          continue;

        switch (nameValue[0].ToLower())
        {
          case "protocol":
            // Protocol names are matched after upper-casing; an unknown name keeps "00".
            if (!protocols.Keys.Contains(nameValue[1].ToUpper()))
              continue;
            formulated_protocol = protocols[nameValue[1].ToUpper()];
            break;
          case "localport":

            if (!ushort.TryParse(nameValue[1], out ushort locport))
              continue;
            // The port is written in uppercase hex and left-padded to 4 digits: 80 gives "50" and
            // then "0050", and 443 gives "01BB".
            string locport_tmp = locport.ToString("X");
            formulated_localport = new string('0', 4 - locport_tmp.Length) + locport_tmp;
            break;

          case "remoteport":
            if (!ushort.TryParse(nameValue[1], out ushort remport))
              continue;
            string remport_tmp = remport.ToString("X");
            formulated_remoteport = new string('0', 4 - remport_tmp.Length) + remport_tmp;
            break;

          case "remoteaddress":
            // IPAddress.TryParse also accepts IPv6 and short IPv4 forms; those have no four
            // decimal octets to encode and keep the default.
            if (!IPAddress.TryParse(nameValue[1], out IPAddress adrr))
              continue;

            string[] address = nameValue[1].Split('.');
            if (address.Length != 4 || !address.All(part => byte.TryParse(part, out _)))
              continue;

            string reversedRemoteAddr = "";

            for (int j = 0; j < 4; j++)
            {
              byte octet = byte.Parse(address[j]);
              string octetHex = octet.ToString("X");
              reversedRemoteAddr += new string('0', 2 - octetHex.Length) + octetHex;
            }
            formulated_remoteaddress = reversedRemoteAddr;
            break;

          case "remoteaddressmask":
            if (!IPAddress.TryParse(nameValue[1], out IPAddress mask))
              continue;

            string[] maskOctets = nameValue[1].Split('.');
            if (maskOctets.Length != 4 || !maskOctets.All(part => byte.TryParse(part, out _)))
              continue;

              string reversedRemoteAddrMask = "";

            for (int j = 0; j < 4; j++)
            {
              byte octet = byte.Parse(maskOctets[j]);
              string octetHex = octet.ToString("X");
              reversedRemoteAddrMask += new string('0', 2 - octetHex.Length) + octetHex;
            }

            formulated_remoteaddressmask = reversedRemoteAddrMask;
            break;
        }
      }

      // Concatenating the fixed-width fields gives the 26-character layout that
      // ConvertObjectNameForNetworkRule reads.
      return $"{formulated_protocol}{formulated_localport}{formulated_remoteport}{formulated_remoteaddress}{formulated_remoteaddressmask}";
    }
  }
}
