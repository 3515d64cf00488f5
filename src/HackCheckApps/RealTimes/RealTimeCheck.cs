using NativeWifi;
using System;
using System.Collections.Generic;
using System.Net;
using static SharpPcap.LibPcap.LibPcapLiveDevice;
using System.Windows.Forms;
using System.Data.SqlClient;
using Npgsql;
using System.Net.NetworkInformation;
using MetroFramework.Forms;
using MetroFramework.Controls;
using MetroFramework;
using MaxMind.Db;
using MaxMind.GeoIP2;
using MaxMind.GeoIP2.Model;
using SharpPcap.LibPcap;
using SharpPcap;
using PacketDotNet;
using GMap.NET;
using GMap.NET.MapProviders;
using GMap.NET.WindowsForms.Markers;
using HackLogChecks.Wifis;
using HackCheckApps.Logs;

namespace HackCheckApps.RealTimes
{
    /// <summary>
    /// Static helpers for the outside address, listening ports and geolocation lookups.
    /// </summary>
    public class RealTimeCheck
    {
        /// <summary>
        /// ローカルIPv4取得メソッド
        /// </summary>
        /// <returns></returns>
        public static string GetLocalIPv4()
        {
            string ipInstance;
            // 外部サービスからIPを取得
            using (WebClient client = new WebClient())
            {
                // The address comes from an external web service (IPINFO_URL, where it is set), so
                // it is the address the outside world sees, not a local interface address. The
                // call blocks on the network, and any failure leaves here as a WebException.
                ipInstance = client.DownloadString(Environment.GetEnvironmentVariable("IPINFO_URL") ?? "https://ipinfo.io/ip");
            }

            // IPアドレスを返す
            return ipInstance;

            
        }

        /// <summary>
        ///  ローカルTCP,UDPポート一覧表示メソッド
        /// </summary> 
        /// <param name="TCPPortIP">TCPポートIP一覧</param>
        /// <param name="UDPPortIP">UDPポートIP一覧</param>
        /// <param name="TCPPort">TCPポート一覧</param>
        /// <param name="UDPPort">UDPポート一覧</param>
        /// <returns>true(成功) / false(失敗)</returns>
        public static bool GetLocalIPandPort(ref List<string> TCPPortIP, ref List<string> UDPPortIP, ref List<string> TCPPort, ref List<string> UDPPort)
        {
            // ローカルTCPポート一覧の取得
            Console.WriteLine("使用中のローカルTCPポート一覧:");
            // Items are appended and never cleared, so callers must pass empty lists or results
            // from earlier calls stay mixed in. Address and port lists grow in step, so index i of
            // TCPPortIP pairs with index i of TCPPort.
            foreach (var endpoint in IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners())
            {
                Console.WriteLine(string.Format("IP: {0} ポート: {1}", endpoint.Address, endpoint.Port));

                TCPPortIP.Add(string.Format("{0}", endpoint.Address));
                TCPPort.Add(string.Format("{0}", endpoint.Port));
            }

            // ローカルUDPポート一覧の取得
            Console.WriteLine("使用中のローカルUDPポート一覧:");
            foreach (var endpoint in IPGlobalProperties.GetIPGlobalProperties().GetActiveUdpListeners())
            {
                Console.WriteLine(string.Format("IP: {0} ポート: {1}", endpoint.Address, endpoint.Port));

                UDPPortIP.Add(string.Format("{0}", endpoint.Address));
                UDPPort.Add(string.Format("{0}", endpoint.Port));
            }

            // Always true; a failed query shows up as an exception instead.
            return true;
        }

        private static DatabaseReader geoReader; //GeoLite2変数定義
        /// <summary>
        /// GeoLite2解析&表示メソッド(総合)
        /// </summary>
        /// <param name=>ip">IPアドレス</param>
        /// <returns></returns>
        public static string ShowGeoInfo(string ip)
        {
            string text1 = "";
            // This relative path resolves against the current directory, not the executable's
            // folder.
            string dbFilePath = "GeoLite2-City.mmdb";  // ダウンロードしたデータベースファイルのパス

            try
            {
                // The database is opened and closed again on every call.
                using (var reader = new DatabaseReader(dbFilePath))
                {

                    // City throws for a malformed address and for one the database does not hold,
                    // private ranges included; the catch below turns both into an empty result.
                    var response = reader.City(ip);

                    //IPアドレス取得
                    Console.WriteLine("IP: " + ip);

                    // 国情報取得
                    Console.WriteLine("国: " + response.Country.Name + " (" + response.Country.IsoCode + ")");

                    // 都道府県情報取得
                    Console.WriteLine("都道府県/地域: " + response.MostSpecificSubdivision.Name);

                    // 市区町村情報取得
                    Console.WriteLine("市区町村: " + response.City.Name);

                    // 緯度取得
                    Console.WriteLine(string.Format("緯度: {0}", response.Location.Latitude));

                    // 経度取得
                    Console.WriteLine(string.Format("経度: {0}", response.Location.Longitude));

                    //GeoLite2文字列をテキストに渡す
                    text1 = ("IP: " + ip + "国: " + response.Country.Name + " (" + response.Country.IsoCode + ")" + "都道府県/地域: " + response.MostSpecificSubdivision.Name + "市区町村: " + response.City.Name + string.Format("緯度: {0}", response.Location.Latitude) + string.Format("経度: {0}", response.Location.Longitude));

                }
            }
            catch (Exception ex)
            {
                // On any failure only the message is printed, and the method returns an empty
                // string.
                Console.WriteLine("エラー: " + ex.Message);
            }

            //GeoLite2情報文字列を返す
            return text1;

        }

        /// <summary>
        /// GeoLite2解析メソッド(緯度経度)
        /// </summary>
        /// <param name=>ip">IPアドレス</param>
        /// <param name=>Latitude">緯度</param>
        /// <param name=>Longitude">経度</param>
        /// <returns></returns>
        public static void GetLatitudeandLongitude(string ip, ref double Latitude, ref double Longitude)
        {
            string dbFilePath = "GeoLite2-City.mmdb";  // ダウンロードしたデータベースファイルのパス

            try
            {
                using (var reader = new DatabaseReader(dbFilePath))
                {

                    var response = reader.City(ip);

                    //緯度,経度を変数に渡す
                    Latitude = double.Parse(response.Location.Latitude.ToString());
                    Longitude = double.Parse(response.Location.Longitude.ToString());

                }
            }
            catch (Exception ex)
            {
                // On failure Latitude and Longitude keep whatever values the caller passed in.
                Console.WriteLine("エラー: " + ex.Message);
            }
        }

        /// <summary>
        /// プライベートIPもしくはディレイIP判定メソッド
        /// </summary>
        /// <param name=>ip">IP</param>
        /// <returns>true(プライベートIP or ディレイIP) / false(通常)</returns>
        private static bool IsPrivateIp(string ip)
        {
            return ip.StartsWith("10.") ||
                   (ip.StartsWith("172.") && int.TryParse(ip.Split('.')[1], out int second) && second >= 16 && second <= 31) ||
                   ip.StartsWith("192.168.") ||
                   ip.StartsWith("127.");
        }

    }
}
