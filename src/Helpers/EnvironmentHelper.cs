/*
 * Reads the machine's network identity. LocalIPAddress scans the network interfaces whose name
 * contains "local", ignoring case, and returns the last IPv4 unicast address it finds on them, or
 * an empty string if none matches. GetMacAddress takes the physical address of the first interface
 * listed, formats it with colons when it has twelve characters, and caches the result in a static
 * field. GetWorkstationId hashes that MAC string through SecurityHelper while a root settings
 * section is held open.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;

using System.Net.NetworkInformation;
using System.Text;
using NorleVio.Infrastructure.Logging;

namespace NorleVio.Helpers
{
    /*	from http://stackoverflow.com/questions/1065957/can-c-sharp-winforms-client-application-get-its-own-ip-address */
    public static class EnvironmentHelper
    {
        //code from http://stackoverflow.com/questions/1065957/can-c-sharp-winforms-client-application-get-its-own-ip-address
        public static string LocalIPAddress()
        {
            string ipAddress = string.Empty;
            foreach (NetworkInterface AdapterInterface in
                NetworkInterface.GetAllNetworkInterfaces())
            {
                // This is a substring test, so a name like "Local Area Connection 2" matches. Each
                // matching address overwrites ipAddress, so the last one enumerated is returned.
                if (AdapterInterface.Name.IndexOf("local", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    //Loop trough IP adress’ of this interface
                    foreach (UnicastIPAddressInformation
                        AdapterIP in AdapterInterface.GetIPProperties().UnicastAddresses)
                    {
                        // Only IPv4 addresses are kept, and IPv6 entries on the same interface are
                        // skipped.
                        if (AdapterIP.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            ipAddress = AdapterIP.Address.ToString();
                        }
                    }
                }
                else
                {
                    foreach (UnicastIPAddressInformation
                        AdapterIP in AdapterInterface.GetIPProperties().UnicastAddresses)
                    {
                    }
                }

            }
            return ipAddress;
        }

        /// <summary>
        /// Holds the formatted MAC once found. An empty result is never treated as cached, so the
        /// lookup runs again on the next call.
        /// </summary>
        private static string _macAddress;
        private static string _workstationId;

        //from http://stackoverflow.com/questions/850259/how-to-get-unique-computer-hardware-id-in-c-sharp
        public static string GetMacAddress()
        {
            using (AppComponents.MainLogger.GetInstance(LogType.Trace, MethodInfo.GetCurrentMethod()))
            {
                //Last mac address found
                if (!string.IsNullOrEmpty(_macAddress))
                    return _macAddress;

                // Returns before anything is stored, so a later call tries again once the network
                // is up.
                if (!NetworkInterface.GetIsNetworkAvailable())
                    return "";

                NetworkInterface firstNic = NetworkInterface.GetAllNetworkInterfaces().First();
                if (firstNic == null)
                    return "";

                //reformat mac address
                // Formatted in a local first, so another thread never sees the raw value cached.
                string macAddress = firstNic.GetPhysicalAddress().ToString();
                // A twelve-character address gets a colon before every even index except zero, so
                // "001A2B3C4D5E" becomes "00:1A:2B:3C:4D:5E". Any other length is cached as is.
                if (macAddress.Length == 12)
                {
                    //reform mac address
                    var sb = new StringBuilder();
                    var bytes = Encoding.ASCII.GetBytes(macAddress);
                    var i = 0;
                    foreach (var bb in bytes) //strings are bytecoded
                    {
                        if (i > 0 && i % 2 == 0)
                            sb.Append(":");
                        sb.Append(Convert.ToChar(bb));
                        i++;
                    }

                    macAddress = sb.ToString();
                }

                _macAddress = macAddress;
                return _macAddress;
            }
        }

        public static string GetWorkstationId()
        {
            using (AppComponents.SettingsProvider.OpenRootSection())
            {
                // The ID depends only on the MAC string, so it stays the same across runs while
                // the first interface's address does not change.
                return SecurityHelper.ComputeMd5HashFromString(GetMacAddress());
            }
        }
    }
}
