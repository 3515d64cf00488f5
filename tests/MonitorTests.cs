using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using HackCheckApps.Logs;
using PacketDotNet;
using SharpPcap;
using SharpPcap.LibPcap;
using Xunit;

namespace Renviren.Tests
{
    public class MonitorTests
    {
        private static readonly string NL = Environment.NewLine;

        [Fact]
        public void Start_opens_the_first_device_and_captures()
        {
            Assert.True(Ui.Main.Visible);
            Assert.True(CaptureDeviceList.Instance[0].Started);
            Assert.Contains("ロード完了", Ui.Boxes);
        }

        [Fact]
        public void Monitor_logs_source_destination_and_warning_for_a_listed_port()
        {
            var form = Ui.Main;
            LogMethods.LogFileMake();
            // The log is emptied so that a warning written by an earlier test cannot end the wait.
            File.WriteAllText(Ui.LogFile, "");
            var listener = new TcpListener(IPAddress.Loopback, 4444);
            listener.Start();
            var clients = new List<TcpClient>();
            // As under a debugger on Windows: a box shown with the form as owner from another
            // thread than the form's throws.
            Control.CheckForIllegalCrossThreadCalls = true;
            BackgroundWorker worker = null;
            try
            {
                worker = StartMonitor();
                // A packet that comes while an earlier alert is still pending is skipped, so a new
                // connection is made until one's warning reaches the loop.
                string warning = "[警告] 不審な通信検出: 127.0.0.1 → 127.0.0.1:4444";
                Ui.WaitFor(() =>
                {
                    var client = new TcpClient();
                    client.Connect(IPAddress.Loopback, 4444);
                    clients.Add(client);
                    System.Threading.Thread.Sleep(1500);
                    return Ui.ReadLog().Contains(warning + NL);
                }, "the warning in the log", 90);
                // The source line has no space after the colon, unlike the warning line.
                Assert.Contains("[警告] 不審な通信検出:127.0.0.1" + NL, Ui.ReadLog());
            }
            finally
            {
                // The flag is static and process-wide, so it is reset before the stop click and
                // the remaining tests.
                Control.CheckForIllegalCrossThreadCalls = false;
                Ui.Click(form, "RealTimeCheckStopButton");
                clients.ForEach(c => c.Close());
                listener.Stop();
                // The worker is still null if StartMonitor threw, and then there is no loop to
                // wait for.
                Ui.WaitFor(() => worker == null || !worker.IsBusy, "the loop to end");
            }
        }

        [Fact]
        public void Stop_ends_the_loop()
        {
            var worker = StartMonitor();
            Ui.Click(Ui.Main, "RealTimeCheckStopButton");
            Ui.WaitFor(() => !worker.IsBusy, "the loop to end");
        }

        [Fact]
        public void LogCheck_cancels_the_monitor_and_the_log_window_loads_the_file()
        {
            var worker = StartMonitor();
            // Boxes gather across tests, so only an increase over this count shows that the cancel
            // box came.
            int before = Ui.Boxes.Count(b => b == "監視がキャンセルしました");
            Ui.Click(Ui.Main, "LogCheckButton");
            Ui.WaitFor(() => !worker.IsBusy, "the loop to end");
            // The message boxes are found by type name, and the test waits until none is open.
            Ui.WaitFor(() => Ui.Run(() => !Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "MessageBoxForm")), "the boxes to close");
            Assert.True(Ui.Boxes.Count(b => b == "監視がキャンセルしました") > before);

            var logForm = Ui.OpenForm<LogForm>();
            var text = (RichTextBox)Ui.Field(logForm, "LogViewTextBox");
            File.WriteAllText(Ui.LogFile, "line one" + NL);
            Ui.Elsewhere(() => Ui.Click(logForm, "RefreshButton"));
            Assert.Equal("line one" + NL, Ui.Run(() => text.Text));
            Assert.Equal("更新成功しました", Ui.Boxes.Last());

            // Refreshing with the file gone makes it again and reports that it was missing.
            File.Delete(Ui.LogFile);
            Ui.Elsewhere(() => Ui.Click(logForm, "RefreshButton"));
            Assert.True(File.Exists(Ui.LogFile));
            Assert.Equal("ログファイルが見つかりません。", Ui.Boxes.Last());

            Ui.Click(logForm, "ExitButton");
            Assert.DoesNotContain(logForm, Ui.Run(() => Application.OpenForms.Cast<Form>().ToArray()));
        }

        [Fact]
        public void LogFileMake_and_LogFolderFileMake_make_a_missing_log_keep_an_existing_one_and_return_its_lines()
        {
            string folder = Path.GetDirectoryName(Ui.LogFile);
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            LogMethods.LogFileMake();
            Assert.Equal("", File.ReadAllText(Ui.LogFile));

            // Mixed line endings come back as Environment.NewLine: "a\nb\r\n" gives "a" + NL + "b"
            // + NL.
            File.WriteAllText(Ui.LogFile, "a\nb\r\n");
            LogMethods.LogFileMake();
            Assert.Equal("a" + NL + "b" + NL, LogMethods.LogFolderFileMake());

            Directory.Delete(folder, true);
            Assert.Equal("", LogMethods.LogFolderFileMake());
            Assert.True(File.Exists(Ui.LogFile));
        }

        [Fact]
        public void LogWrite_makes_a_missing_log_and_appends_and_LogFormWrite_false_touches_nothing()
        {
            string folder = Path.GetDirectoryName(Ui.LogFile);
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            // The first write runs off the test thread and must also make the missing folder.
            Ui.Elsewhere(() => LogMethods.LogWrite("one"));
            LogMethods.LogWrite("two");
            Assert.Equal("one" + NL + "two" + NL, File.ReadAllText(Ui.LogFile));

            Directory.Delete(folder, true);
            var box = new RichTextBox { Text = "kept" };
            // With false, neither the box nor the disk is touched, so the deleted folder stays
            // gone.
            LogMethods.LogFormWrite(false, box, null);
            Assert.Equal("kept", box.Text);
            Assert.False(Directory.Exists(folder));
        }

        [Theory]
        [InlineData("185.1.2.3", "10.0.0.2", 80, true)]
        [InlineData("10.0.0.1", "222.1.2.3", 80, true)]
        [InlineData("18.5.1.2", "10.0.0.2", 80, false)]
        [InlineData("1.185.2.3", "10.0.0.2", 80, false)]
        [InlineData("10.0.0.1", "10.0.0.2", 4444, true)]
        [InlineData("10.0.0.1", "10.0.0.2", 4445, false)]
        public void A_TCP_packet_is_flagged_by_a_prefix_at_the_start_or_a_listed_destination_port(string src, string dst, int port, bool flagged)
        {
            var form = Arrive(new TcpPacket(40000, (ushort)port), src, dst);
            // Flagged means both the source and the destination flag are set.
            Assert.Equal(flagged, (bool)Ui.Field(form, "flgSrcAlert") && (bool)Ui.Field(form, "flgDstAlert"));
            Assert.Equal(flagged, (bool)Ui.Field(form, "flgAlert"));
            Assert.Equal(flagged, ((string)Ui.Field(form, "logmessage")).StartsWith($"[警告] 不審な通信検出: {src} → {dst}:{port}"));
        }

        [Fact]
        public void A_UDP_packet_is_ignored()
        {
            // UDP is left alone even with a listed prefix and port 4444.
            var form = Arrive(new UdpPacket(40000, 4444), "185.1.2.3", "10.0.0.2");
            Assert.False((bool)Ui.Field(form, "flgAlert") || (bool)Ui.Field(form, "flgSrcAlert") || (bool)Ui.Field(form, "flgDstAlert"));
        }

        [Fact]
        public void While_monitoring_a_packet_that_comes_with_an_alert_pending_leaves_it()
        {
            var form = Arrive(new TcpPacket(40000, 4444), "10.0.0.1", "10.0.0.2", monitoring: true);
            // Given the same form, the second packet must leave the pending alert and the first
            // packet's addresses as they were.
            Arrive(new TcpPacket(40000, 80), "10.0.0.3", "10.0.0.4", form);
            Assert.True((bool)Ui.Field(form, "flgAlert") && (bool)Ui.Field(form, "flgSrcAlert") && (bool)Ui.Field(form, "flgDstAlert"));
            Assert.Equal("10.0.0.1", Ui.Field(form, "srcIp"));
            Assert.StartsWith("[警告] 不審な通信検出: 10.0.0.1 → 10.0.0.2:4444", (string)Ui.Field(form, "logmessage"));
        }

        /// <summary>監視開始, then its "監視開始" box closed, as a user does before anything else.</summary>
        private static BackgroundWorker StartMonitor()
        {
            // Counted first because boxes from earlier tests stay in the list.
            int shown = Ui.Boxes.Count(b => b == "監視開始");
            Ui.Click(Ui.Main, "RealTimeCheckButton");
            Ui.WaitFor(() => Ui.Boxes.Count(b => b == "監視開始") > shown, "the 監視開始 box");
            var worker = (BackgroundWorker)Ui.Field(Ui.Main, "MainFormBackgroundWorker");
            Assert.True(worker.IsBusy);
            return worker;
        }

        /// <summary>
        /// Hands one packet, framed for the link type of the device the program captures on, to
        /// MainForm.OnPacketArrival of a form that captures nothing (a new one unless given), so no
        /// live packet can reset its flags.
        /// </summary>
        private static MainForm Arrive(Packet transport, string src, string dst, MainForm form = null, bool monitoring = false)
        {
            _ = Ui.Main;
            var device = CaptureDeviceList.Instance[0];
            var ip = new IPv4Packet(IPAddress.Parse(src), IPAddress.Parse(dst)) { PayloadPacket = transport };
            // Non-Ethernet devices are taken to use the 16-byte Linux cooked header: 14 zero
            // bytes, then protocol 0x0800 (8, 0), which is IPv4.
            byte[] frame = device.LinkType == LinkLayers.Ethernet
                ? new EthernetPacket(PhysicalAddress.None, PhysicalAddress.None, EthernetType.IPv4) { PayloadPacket = ip }.Bytes
                : new byte[14].Concat(new byte[] { 8, 0 }).Concat(ip.Bytes).ToArray(); // Linux cooked header
            if (form == null)
            {
                // No constructor runs, so the form has no controls and opens no capture device; no
                // live packet can reach it.
                form = (MainForm)FormatterServices.GetUninitializedObject(typeof(MainForm));
                // Its finalizer is suppressed so that tearing down a form that was never built
                // cannot run on the finalizer thread.
                GC.SuppressFinalize(form);
                // Only flgMonitoring is set; every other field keeps its default, so the first
                // packet meets no pending alert.
                typeof(MainForm).GetField("flgMonitoring", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, monitoring);
            }
            var method = typeof(MainForm).GetMethod("OnPacketArrival", BindingFlags.NonPublic | BindingFlags.Instance);
            var handler = (PacketArrivalEventHandler)Delegate.CreateDelegate(typeof(PacketArrivalEventHandler), form, method);
            // The captured and wire lengths both equal the frame's, so the packet is parsed whole;
            // the timestamp stays zero.
            handler(device, new PacketCapture(device, new PcapHeader(0, 0, (uint)frame.Length, (uint)frame.Length), frame));
            return form;
        }
    }
}
