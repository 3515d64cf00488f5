using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using GMap.NET;
using GMap.NET.WindowsForms;
using HackCheckApps.RealTimes;
using HackLogChecks.Wifis;
using Xunit;

namespace Renviren.Tests
{
    public class PlaceTests
    {
        /// <summary>Presses マップ表示 on the newest MapForm and closes it; gives the map's centre.</summary>
        private static PointLatLng ShowMap()
        {
            var map = Ui.OpenForm<MapForm>();
            var gmap = (GMapControl)Ui.Field(map, "gmap");
            Ui.Click(map, "VisibleButton");
            // Exactly one overlay with one marker, placed at the map's centre.
            var marker = gmap.Overlays.Single().Markers.Single();
            Assert.Equal(gmap.Position, marker.Position);
            Ui.Click(map, "CloseButton");
            Assert.False(Ui.Run(() => Application.OpenForms.Cast<Form>().Contains(map)));
            return gmap.Position;
        }

        [Fact]
        public void Local_info_then_local_map_shows_the_outside_address_place()
        {
            // The address stand-in that tests/run.sh starts answers 81.2.69.160.
            Ui.Click(Ui.Main, "IPRegisterButton");
            Assert.Equal("ローカル情報取得完了です", Ui.Boxes.Last());
            Ui.Click(Ui.Main, "LocalMapButton");
            // These are the coordinates ShowGeoInfo gives for 81.2.69.160.
            Assert.Equal(new PointLatLng(52.1398, -0.2399), ShowMap());
        }

        [Fact]
        public void The_point_typed_in_the_log_window_centres_the_map()
        {
            var logForm = Ui.Run(() => { var f = new LogForm(true); f.Show(); return f; });
            TextBox under(string label) => Ui.Run(() =>
            {
                var l = logForm.Controls.OfType<Label>().Single(c => c.Text == label);
                // A box is found through its label: the one whose horizontal centre is nearest the
                // label's.
                return logForm.Controls.OfType<TextBox>().OrderBy(t => Math.Abs(t.Left + t.Width / 2 - (l.Left + l.Width / 2))).First();
            });
            Ui.Run(() => { under("緯度").Text = "35.68"; under("経度").Text = "139.76"; });
            Ui.Click(logForm, "LongLatiSetButton");
            Assert.Equal("緯度経度セット完了", Ui.Boxes.Last());
            Ui.Click(logForm, "MapButton");
            Assert.Equal(new PointLatLng(35.68, 139.76), ShowMap());

            // One good and one empty box: the exception, and the map keeps the last point set.
            Ui.Run(() => { under("経度").Text = "10"; under("緯度").Text = ""; });
            // GetBaseException unwraps whatever the click wraps around the parse error.
            Assert.IsType<FormatException>(Assert.ThrowsAny<Exception>(() => Ui.Click(logForm, "LongLatiSetButton")).GetBaseException());
            Ui.Click(logForm, "MapButton");
            Assert.Equal(new PointLatLng(35.68, 139.76), ShowMap());
            Ui.Click(logForm, "ExitButton");
        }

        [Fact]
        public void ShowGeoInfo_describes_a_listed_address_and_is_empty_for_a_private_one()
        {
            Assert.Equal("IP: 81.2.69.160国: United Kingdom (GB)都道府県/地域: Cambridgeshire市区町村: Gamlingay緯度: 52.1398経度: -0.2399",
                RealTimeCheck.ShowGeoInfo("81.2.69.160"));
            Assert.Equal("", RealTimeCheck.ShowGeoInfo("192.168.1.1"));
        }

        [Fact]
        public void An_address_the_database_lacks_leaves_latitude_and_longitude_as_they_were()
        {
            double latitude = 1.5, longitude = 2.5;
            // The address is private, so both values must come back unchanged.
            RealTimeCheck.GetLatitudeandLongitude("10.0.0.1", ref latitude, ref longitude);
            Assert.Equal((1.5, 2.5), (latitude, longitude));
        }

        [Fact]
        public void GetLocalIPandPort_sees_listeners_on_loopback()
        {
            // Port 0 lets the system choose a free port, so the real one is read back from the
            // endpoint.
            var tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            using (var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                List<string> tcpIP = new List<string>(), udpIP = new List<string>(), tcpPort = new List<string>(), udpPort = new List<string>();
                Assert.True(RealTimeCheck.GetLocalIPandPort(ref tcpIP, ref udpIP, ref tcpPort, ref udpPort));
                // Zip pairs entries by index, so each address list must line up with its port
                // list.
                Assert.Contains("127.0.0.1:" + ((IPEndPoint)tcp.LocalEndpoint).Port, tcpIP.Zip(tcpPort, (ip, port) => ip + ":" + port));
                Assert.Contains("127.0.0.1:" + ((IPEndPoint)udp.Client.LocalEndPoint).Port, udpIP.Zip(udpPort, (ip, port) => ip + ":" + port));
            }
            tcp.Stop();
        }

        [Fact]
        public void WifiInfoGet_gives_every_visible_network_and_nothing_without_an_interface()
        {
            string file = Path.GetTempFileName();
            // Each line holds, tab-separated, the SSID, authentication, cipher and signal
            // strength.
            File.WriteAllLines(file, new[] { "home\tRSNA_PSK\tCCMP\t80", "cafe\tIEEE80211_Open\tNone\t35" });
            Environment.SetEnvironmentVariable("WLAN_NETWORKS_FILE", file);
            try
            {
                Assert.Equal("SSID: home認証方式: RSNA_PSK暗号化方式: CCMP信号強度:80" + Environment.NewLine
                    + "SSID: cafe認証方式: IEEE80211_Open暗号化方式: None信号強度:35" + Environment.NewLine, WifiInfo.WifiInfoGet());
            }
            finally
            {
                Environment.SetEnvironmentVariable("WLAN_NETWORKS_FILE", null);
                File.Delete(file);
            }
            // With the variable cleared, no network is reported.
            Assert.Equal("", WifiInfo.WifiInfoGet());
        }
    }
}
