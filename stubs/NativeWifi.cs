// Stand-in for NativeWifi (ManagedWifi), which no registry here serves and which wraps Windows'
// Wi-Fi service. One interface, whose visible networks are read from the text file named by the
// environment variable WLAN_NETWORKS_FILE, a network a line: SSID, authentication, cipher and
// signal quality (0-100), tab-separated. Without the variable there is no interface.
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace NativeWifi
{
    public class WlanClient
    {
        public WlanInterface[] Interfaces { get; } =
            Environment.GetEnvironmentVariable("WLAN_NETWORKS_FILE") is string path
                ? new[] { new WlanInterface(path) } : new WlanInterface[0];

        public class WlanInterface
        {
            private readonly string path;

            internal WlanInterface(string path) { this.path = path; }

            public Wlan.WlanAvailableNetwork[] GetAvailableNetworkList(int flags)
            {
                return File.ReadAllLines(path).Where(line => line.Trim().Length > 0)
                    .Select(line => line.Split('\t'))
                    .Select(f => new Wlan.WlanAvailableNetwork
                    {
                        dot11Ssid = new Wlan.Dot11Ssid { SSID = Encoding.UTF8.GetBytes(f[0]) },
                        dot11DefaultAuthAlgorithm = f[1],
                        dot11DefaultCipherAlgorithm = f[2],
                        wlanSignalQuality = uint.Parse(f[3])
                    }).ToArray();
            }
        }
    }

    public static class Wlan
    {
        public struct Dot11Ssid
        {
            public byte[] SSID;
        }

        public struct WlanAvailableNetwork
        {
            public Dot11Ssid dot11Ssid;
            public string dot11DefaultAuthAlgorithm;
            public string dot11DefaultCipherAlgorithm;
            public uint wlanSignalQuality;
        }
    }
}
