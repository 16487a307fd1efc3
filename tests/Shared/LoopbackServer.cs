using System;
using System.Configuration;
using System.Net;
using System.Net.Sockets;

namespace Tests.Shared
{
    /// <summary>
    /// What the tests that host the stand-in trading server share: its ports and the settings pointed at it.
    /// </summary>
    internal static class LoopbackServer
    {
        /// <summary>
        /// A free port whose successor (the HTTP port) is free too.
        /// </summary>
        public static int FreePortPair()
        {
            for (int attempt = 0; attempt < 20; attempt++)
            {
                TcpListener first = new TcpListener(IPAddress.Loopback, 0);
                first.Start();
                int port = ((IPEndPoint)first.LocalEndpoint).Port;
                try
                {
                    TcpListener second = new TcpListener(IPAddress.Loopback, port + 1);
                    second.Start();
                    second.Stop();
                    return port;
                }
                catch (SocketException)
                {
                }
                finally
                {
                    first.Stop();
                }
            }
            throw new InvalidOperationException("no free port pair");
        }

        /// <summary>
        /// Writes appSettings into the running program's config file and reloads them.
        /// </summary>
        public static void SetSettings(params string[] keyValues)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            for (int i = 0; i < keyValues.Length; i += 2)
            {
                config.AppSettings.Settings.Remove(keyValues[i]);
                config.AppSettings.Settings.Add(keyValues[i], keyValues[i + 1]);
            }
            config.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
        }
    }
}
