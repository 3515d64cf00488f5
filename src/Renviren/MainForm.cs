/*
 * Watches live network traffic for suspicious TCP connections and reports them in message boxes
 * and a log. The constructor opens the first capture device and starts capturing at once, so
 * OnPacketArrival checks every packet from form creation on, whether or not monitoring runs. It
 * stores the addresses, port and message of a flagged packet in shared fields and raises three
 * alert flags. The worker started by the start button polls those flags while flgMonitoring is
 * true, writes each alert with LogMethods.LogWrite, shows it, then clears the flags. The
 * local-info button fills Latitude and Longitude, which the map button passes to MapForm.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using HackCheckApps.RealTimes;
using HackCheckApps.Logs;
using SharpPcap;
using PacketDotNet;

namespace Renviren
{
    public partial class MainForm : MetroFramework.Forms.MetroForm
    {
        /// <summary>
        /// Set true only by the start button and false by the stop, log and finish buttons. It ends
        /// the worker loop and decides whether pending alerts make OnPacketArrival skip packets.
        /// </summary>
        private bool flgMonitoring = false;
        private bool flgReceive = false;
        private bool flg5 = false;
        /// <summary>
        /// Set by the capture thread and cleared by the worker; together with the two flags below
        /// it works as a hand-off between the two threads.
        /// </summary>
        private bool flgAlert = false;
        private bool flgSrcAlert = false;
        private bool flgDstAlert = false;
        private int count = 0;
        private int dstPort = 0;
        /// <summary>
        /// Stay 0 until the local-info button fills them through ref, so a map opened earlier is
        /// centered on 0,0.
        /// </summary>
        private double Latitude;
        private double Longitude;
        private string myIP = "";
        private List<bool> flg3 = new List<bool>(); 
        private string ipportinfo = "";
        private string ipportinfo2 = "";
        private string geoallinfo = "";
        private string geoallinfo2 = "";
        private string allinfo1 = "";
        private string allinfo2 = "";
        private string logmessage = "";
        private List<string> logmessage2 = new List<string>();  
        private string logmessage3 = "";
        private List<string> tcpPortIP = new List<string>();
        private List<string> udpPortIP = new List<string>();
        private List<string> tcpPort = new List<string>();
        private List<string> udpPort = new List<string>();
        /// <summary>
        /// Overwritten for each TCP/IP packet that is not skipped; the worker reads them while an
        /// alert flag is set.
        /// </summary>
        private string dstIp = "";
        private string srcIp = "";
        private string IPv4 = "";
        public MainForm()
        {
            InitializeComponent();
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ControlBox = false;
            // With no device the constructor returns early; the form still works, but no packet
            // ever arrives, so no alert fires.
            CaptureDeviceList devices = CaptureDeviceList.Instance;
            if (devices.Count < 1)
            {
                Console.WriteLine("ネットワークデバイスが見つかりません。");
                return;
            }
            // Only the first device in the list is captured.
            var device = devices[0];
            Console.WriteLine("使用デバイス: " + device.Description);

            device.OnPacketArrival += new PacketArrivalEventHandler(OnPacketArrival);

            int readTimeoutMilliseconds = 1000;
            // Promiscuous mode lets the handler see traffic not addressed to this machine; reads
            // time out after 1000 ms.
            device.Open(DeviceModes.Promiscuous, readTimeoutMilliseconds);

            Console.WriteLine("パケットキャプチャ開始。Ctrl+Cで停止");
            device.StartCapture();
        }
        /// <summary>
        /// Runs on the SharpPcap capture thread, not the UI thread. It hands results to DoWork only
        /// through the shared fields and flgAlert, flgSrcAlert and flgDstAlert.
        /// </summary>
        private void OnPacketArrival(object sender, PacketCapture e)
        {
            var rawPacket = e.GetPacket();
            var packet = Packet.ParsePacket(rawPacket.LinkLayerType, rawPacket.Data);

            // Extract returns null when that layer is absent, so UDP or non-IP packets only clear
            // the flags.
            var ipPacket = packet.Extract<IPPacket>();
            var tcpPacket = packet.Extract<TcpPacket>();

            // While monitoring runs, a packet that arrives with an alert still pending is skipped,
            // so the fields the worker reads stay those of the alert it shows.
            if (flgMonitoring && (flgAlert || flgSrcAlert || flgDstAlert))
            {
                return;
            }
            // Flags are reset before the TCP check. When monitoring is off, they end up describing
            // only the latest packet, so a suspicious last packet alerts at once when monitoring
            // starts.
            bool flgSuspicious = false;
            flgAlert = false;
            logmessage = "";
            flgSrcAlert = false;
            flgDstAlert = false;

            if(ipPacket != null && tcpPacket != null)
            {
                srcIp = ipPacket.SourceAddress.ToString();
                dstIp = ipPacket.DestinationAddress.ToString();
                dstPort = tcpPacket.DestinationPort;
                string[] suspiciousPrefixes =
                {
                    @"^45\.13\.",
                    @"^185\.",
                    @"^103\.",
                    @"^222\."
                };
                int[] suspiciousPorts = new int[]
                {
                6666, 1337, 4444, 12345,  // C2やバックドア通信
                22, 23, 3389, 445, 135, 137, 138, 139, 5900, // SSH, Telnet, RDP, RPC, SMB, Legacy Ports, VNC
                6660, 6661, 6662, 6663, 6664, 6665, 6666, 6667, 6668, 6669 // IRC関連
                };
               
                // A match on either address is enough.
                foreach(var pattern in suspiciousPrefixes)
                {
                    if (Regex.IsMatch(dstIp, pattern) || Regex.IsMatch(srcIp, pattern))
                    {
                        flgSuspicious = true;
                        break;
                    }
                }
                // Only the destination port is checked, so a packet to 3389 is flagged but the
                // reply from 3389 is flagged only by its addresses.
                if(suspiciousPorts.Contains(dstPort))
                {
                    flgSuspicious = true;
                }
                // flgAlert is set only after logmessage is fully built, because the worker reads
                // logmessage as soon as it sees flgAlert.
                if (flgSuspicious)
                {
                    // Both side flags are set together with flgAlert, so one suspicious packet
                    // gives three alerts in the worker: source, destination, and the combined
                    // message.
                    flgSrcAlert = true;
                    flgDstAlert = true;
                    ipportinfo = $"[警告] 不審な通信検出: {srcIp} → {dstIp}:{dstPort}";
                    // The destination lookup runs here on the capture thread; the worker looks up
                    // each address again for its own alerts.
                    geoallinfo = RealTimeCheck.ShowGeoInfo(dstIp);
                    logmessage = ipportinfo + geoallinfo;
                    flgAlert = true;
                }
            }
        }
        private void MainForm_Load(object sender, EventArgs e)
        {
            MetroFramework.MetroMessageBox.Show(this, "ロード完了", "完了", MessageBoxButtons.OK, MessageBoxIcon.Information);
            
                RealTimeCheckButton.TabStop = false;
                RealTimeCheckStopButton.TabStop = false;
                LogCheckButton.TabStop = false;
                IPRegisterButton.TabStop = false;
                FinishButton.TabStop = false;
        }

        private void FinishButton_Click(object sender, EventArgs e)
        {           
            flgMonitoring = false;
            // Ends the whole process at once, including the capture started in the constructor and
            // any running worker.
            Environment.Exit(0);
        }

        /// <summary>
        /// CancelAsync only sets CancellationPending. The DoWork loop ends when flgMonitoring becomes
        /// false.
        /// </summary>
        private void RealTimeCheckStopButton_Click(object sender, EventArgs e)
        {
            // Clearing the flag first lets the loop end. CancelAsync then sets
            // CancellationPending, which makes DoWork mark the result as cancelled.
            flgMonitoring = false;
            if (MainFormBackgroundWorker.IsBusy)
            {
                MainFormBackgroundWorker.CancelAsync();
            }
        }

        private void LogCheckButton_Click(object sender, EventArgs e)
        {
            flgMonitoring = false;
            if (MainFormBackgroundWorker.IsBusy)
            {
                MainFormBackgroundWorker.CancelAsync();
                // This message is shown here; RunWorkerCompleted may show another when the worker
                // ends as cancelled.
                MetroFramework.MetroMessageBox.Show(this, "監視がキャンセルしました", "キャンセル", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            flgReceive = true;
            // flgReceive is always true when it reaches LogForm.
            LogForm logForm = new LogForm(flgReceive);
            // Shown modeless, so each click opens a new LogForm.
            logForm.Show();
        }

        private void IPRegisterButton_Click(object sender, EventArgs e)
        {
            IPv4 = RealTimeCheck.GetLocalIPv4();    
            // Coordinates come back through ref into the fields the map button uses.
            RealTimeCheck.GetLatitudeandLongitude(IPv4, ref Latitude, ref Longitude);
            // The shown code does not check the results before reporting completion.
            MetroFramework.MetroMessageBox.Show(this, "ローカル情報取得完了です", "完了", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void RealTimeCheckButton_Click(object sender, EventArgs e)
        {
            // RunWorkerAsync on a busy worker throws, so a second click only sets the flag. If the
            // worker is still running after a stop, the same loop goes on.
            if (!MainFormBackgroundWorker.IsBusy)
            {
                MainFormBackgroundWorker.RunWorkerAsync();
            }
            // DoWork's first Invoke needs the UI thread, which is busy in this handler. So the
            // flag is already true when DoWork checks it after the start box closes.
            flgMonitoring = true;            
        }

        /// <summary>
        /// Runs on a thread pool thread and loops while flgMonitoring is true. Each message box is
        /// shown on the UI thread and blocks the loop until it is closed, and each flag is cleared
        /// after its alert.
        /// </summary>
        private void MainFormBackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            Invoke((Action)(() => MetroFramework.MetroMessageBox.Show(this, "監視開始", "開始", MessageBoxButtons.OK, MessageBoxIcon.Information)));
            // False here if stop was pressed while the start box was open; the loop is then
            // skipped.
            if (flgMonitoring)
            {
                // The loop has no delay, so it polls the flags continuously.
                while (flgMonitoring)
                {   
                    if (flgSrcAlert)
                    {
                        logmessage3 = "[警告] 不審な通信検出:" + srcIp;
                        geoallinfo2 = RealTimeCheck.ShowGeoInfo(srcIp);
                        allinfo2 = logmessage3 + geoallinfo2;
                        // The log line is written before the box, so the record exists while the
                        // box waits for the user.
                        LogMethods.LogWrite(allinfo2);
                        Invoke((Action)(() => MetroFramework.MetroMessageBox.Show(this, allinfo2, "警告", MessageBoxButtons.OK, MessageBoxIcon.Information)));
                        // Cleared only after the box closes. Until then, OnPacketArrival skips new
                        // packets, so packets arriving during an alert are never checked.
                        flgSrcAlert = false;
                    }
                    if (flgDstAlert)
                    {
                        logmessage3 = "[警告] 不審な通信検出:" + dstIp;
                        geoallinfo2 = RealTimeCheck.ShowGeoInfo(dstIp);
                        allinfo2 = logmessage3 + geoallinfo2;
                        LogMethods.LogWrite(allinfo2);
                        Invoke((Action)(() => MetroFramework.MetroMessageBox.Show(this, allinfo2, "警告", MessageBoxButtons.OK, MessageBoxIcon.Information)));
                        flgDstAlert = false;
                    }
                    if (flgAlert)
                    {
                        // logmessage already holds the destination geo text built on the capture
                        // thread.
                        LogMethods.LogWrite(logmessage);
                        Invoke((Action)(() => MetroFramework.MetroMessageBox.Show(this, logmessage, "警告", MessageBoxButtons.OK, MessageBoxIcon.Information)));
                        logmessage = "";
                        // Cleared last. Once all three flags are false, OnPacketArrival stops
                        // skipping and may overwrite the shared fields.
                        flgAlert = false;
                    }
                    if (flgMonitoring == false)
                    {
                        break;
                    }

                }
            }
            // e.Cancel is set only when CancelAsync was requested. A stop through flgMonitoring
            // alone completes without the cancel message.
            if (MainFormBackgroundWorker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

        }

        private void MainFormBackgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread, so the box is shown directly without Invoke.
            if (e.Cancelled)
            {               
                MetroFramework.MetroMessageBox.Show(this, "監視がキャンセルしました", "キャンセル", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void LocalMapButton_Click(object sender, EventArgs e)
        {         
            // Passes whatever the fields hold now; if local info was never fetched, both are 0.
            MapForm mapform = new MapForm(Latitude, Longitude);
            mapform.Show();
        }
    }
}
