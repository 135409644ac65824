/*
 * Reads the current user's Internet Explorer proxy settings through WinHTTP and turns them into a
 * WebProxy. The first proxy entry for "https" or with no scheme wins: its host and port are stored
 * in ConfigMgr and proxy_mode becomes Detect. Otherwise proxy_mode becomes None and an
 * address-less WebProxy is returned. proxy_mode is public static state shared with the rest of the
 * program, and it is logged only when its value changes.
 */
using System;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;

using static NorleVio.AppComponents;

using NorleVio.Infrastructure.Logging;

namespace NorleVio.Helpers
{
    public static class ProxyHelper
    {
        /// <summary>
        /// Only None and Detect are assigned in this class; Undefined is the starting value.
        /// </summary>
        public enum ProxyMode
        {
            Undefined = 0,
            None = 1,
            Force = 2,
            Detect = 3
        }

        /// <summary>
        /// Comparing against the current value lets GetProxyFromIE log a mode only when it changes,
        /// not on every call.
        /// </summary>
        public static ProxyMode proxy_mode = ProxyMode.Undefined;

        public static WebProxy GetProxyFromIE()
        {
            using (MainLogger.GetInstance(type: LogType.Info, methodBase: MethodBase.GetCurrentMethod()))
            {
                Win32.WINHTTP_CURRENT_USER_IE_PROXY_CONFIG proxyConfig = new Win32.WINHTTP_CURRENT_USER_IE_PROXY_CONFIG();
                // The bool result is not checked; when Proxy stays null, control goes to the
                // no-proxy branch below.
                Win32.WinHttpGetIEProxyConfigForCurrentUser(pProxyConfig: ref proxyConfig);

                string proxy = proxyConfig.Proxy;

                if (proxy != null)
                {
                    // The proxy string lists entries separated by ';', each either
                    // "scheme=host:port" or a bare "host:port". For "http=p1:8080;https=p2:3128"
                    // the http entry is skipped and p2:3128 is used. Auto-detect and auto-config
                    // settings are not consulted.
                    foreach (string entry in proxy.Split(separator: new char[] { ';' }, options: StringSplitOptions.RemoveEmptyEntries))
                    {
                        string[] parts = entry.Split(separator: new char[] { '=' });

                        string addresses = parts[0];
                        string scheme = "all";
                        // Without '=' the entry applies to every scheme, so it is labelled "all"
                        // and accepted below.
                        if (parts.Count() > 1)
                        {
                            addresses = parts[1];
                            scheme = parts[0];
                        }

                        Uri address = new Uri(uriString: addresses.Contains(value: "://") ? addresses : "http://" + addresses);
                        string proxyIP = address.Host;
                        int port = address.Port;

                        // The comparison is case-sensitive, so only the lowercase labels "https"
                        // and "all" match.
                        if ((scheme == "https") || (scheme == "all"))
                        {
                            ConfigMgr.ProxyServer = proxyIP;
                            ConfigMgr.ProxyPort = port;

                            // The mode is set and logged only on a change.
                            if (ProxyHelper.proxy_mode != ProxyHelper.ProxyMode.Detect)
                            {
                                using (var logger = MainLogger.GetInstance(type: LogType.Info, methodBase: MethodBase.GetCurrentMethod()))
                                {
                                    ProxyHelper.proxy_mode = ProxyHelper.ProxyMode.Detect;
                                    logger.Log(type: LogType.Info, message: $"Serveur Proxy détecté : {ConfigMgr.ProxyServer} / Port Proxy détecté : {ConfigMgr.ProxyPort.ToString()}");

                                }
                            }

                            return new WebProxy(proxyIP, port);
                        }
                    }
                }

                // Reached when there is no proxy string or no entry matched; ConfigMgr.ProxyServer
                // and ProxyPort keep whatever values they had before.
                if (ProxyHelper.proxy_mode != ProxyHelper.ProxyMode.None)
                {
                    using (var logger = MainLogger.GetInstance(type: LogType.Info, methodBase: MethodBase.GetCurrentMethod()))
                    {
                        ProxyHelper.proxy_mode = ProxyHelper.ProxyMode.None;
                        logger.Log(type: LogType.Info, message: "n'utilise pas de Proxy");
                    }
                }

                // A WebProxy with no address sends requests directly.
                return new WebProxy();
            }
        }

        /// <summary>
        /// P/Invoke declarations for winhttp.dll.
        /// </summary>
        private static class Win32
        {
            /// <summary>
            /// Field order and types match the native structure, and each string is marshalled as a
            /// wide-character pointer.
            /// </summary>
            public struct WINHTTP_CURRENT_USER_IE_PROXY_CONFIG
            {
                [MarshalAs(unmanagedType: UnmanagedType.Bool)]
                public bool AutoDetect;
                [MarshalAs(unmanagedType: UnmanagedType.LPWStr)]
                public string AutoConfigUrl;
                [MarshalAs(unmanagedType: UnmanagedType.LPWStr)]
                public string Proxy;
                [MarshalAs(unmanagedType: UnmanagedType.LPWStr)]
                public string ProxyBypass;
            }

            /// <summary>
            /// The call fills the structure passed by reference.
            /// </summary>
            [DllImport(dllName: "winhttp.dll", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
            public static extern bool WinHttpGetIEProxyConfigForCurrentUser(ref WINHTTP_CURRENT_USER_IE_PROXY_CONFIG
                pProxyConfig);
        }
    }
}
