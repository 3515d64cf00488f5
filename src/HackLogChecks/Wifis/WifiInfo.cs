using NativeWifi;
using System;
using System.Text;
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
using System.Data;
using GMap.NET;
using GMap.NET.MapProviders;
using static HackCheckApps.RealTimes.RealTimeCheck;
using static HackLogChecks.Wifis.WifiInfo;
using static HackCheckApps.Logs.LogMethods;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;

namespace HackLogChecks.Wifis
{
    /// <summary>
    /// Scans every wireless interface for the networks it can currently see; each one is printed to
    /// the console and also put into the returned string.
    /// </summary>
    public class WifiInfo
    {
        //(変数定義は無し）
        /// <summary>
        /// Wi-Fi通信情報取得メソッド
        /// </summary>
        /// <returns></returns>
        public static string WifiInfoGet()
        {
            NativeWifi.WlanClient wlanClient = new WlanClient();  //ローカルWi-fi情報取得クラス

            // Each network is appended; it stays empty when there is no interface or no visible
            // network.
            string text1 = "";

            //WLANインターフェースの数だけ反復
            foreach (WlanClient.WlanInterface wlanIface in wlanClient.Interfaces)
            {
                //利用可能なネットワークの走査
                foreach (Wlan.WlanAvailableNetwork network in wlanIface.GetAvailableNetworkList(0))
                {
                    //SSID,認証方式,暗号化方式,信号強度の取得
                    string ssid = Encoding.UTF8.GetString(network.dot11Ssid.SSID).Trim((char)0);
                    string authAlgorithm = network.dot11DefaultAuthAlgorithm.ToString();
                    string cipherAlgorithm = network.dot11DefaultCipherAlgorithm.ToString();
                    // Signal quality is the percentage the Native Wifi API reports, from 0 to 100.
                    string signalQuality = network.wlanSignalQuality.ToString();

                    //SSID,認証方式,暗号化方式,信号強度を取得してコンソール画面に表示
                    Console.WriteLine("SSID: " + ssid);                //SSID
                    Console.WriteLine("認証方式: " + authAlgorithm);      //認証方式
                    Console.WriteLine("暗号化方式: " + cipherAlgorithm);   //暗号化方式
                    Console.WriteLine("信号強度:" + signalQuality);      //信号強度

                    //Wi-Fi情報文字列をテキストに渡す
                    text1 += ("SSID: " + ssid + "認証方式: " + authAlgorithm + "暗号化方式: " + cipherAlgorithm + "信号強度:" + signalQuality + Environment.NewLine);

                }

            }

            //Wi-Fi情報文字列を返す
            return text1;

        }

    }
}
