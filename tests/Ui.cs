using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Renviren.Tests
{
    /// <summary>
    /// One UI thread with a message loop for every form the tests open, the program's MainForm on
    /// it, and a watcher that closes each message box the code raises, on any thread, keeping its
    /// text.
    /// </summary>
    static class Ui
    {
        private static MainForm main;
        private static readonly List<string> boxes = new List<string>();
        private static readonly Lazy<Control> marshal = new Lazy<Control>(() =>
        {
            Control control = null;
            var ready = new ManualResetEventSlim();
            var ui = new Thread(() =>
            {
                control = new Control();
                control.CreateControl();
                ready.Set();
                Application.Run();
            }) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            ready.Wait();
            new Thread(CloseBoxes) { IsBackground = true }.Start();
            return control;
        });

        public static readonly string LogFile = Path.Combine(Directory.GetCurrentDirectory(), "LogFolder", "log1.txt");

        /// <summary>The program's main window, made and shown once as Program.Main does.</summary>
        public static MainForm Main
        {
            get
            {
                if (main == null) Run(() => { main = new MainForm(); main.Show(); });
                return main;
            }
        }

        public static string[] Boxes { get { lock (boxes) return boxes.ToArray(); } }

        public static void Run(Action action) => marshal.Value.Invoke(action);

        public static T Run<T>(Func<T> func) => (T)marshal.Value.Invoke(func);

        /// <summary>Runs a button's own Click handler on the UI thread.</summary>
        public static void Click(Form form, string button)
        {
            var handler = (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), form, button + "_Click");
            Run(() => handler(Field(form, button), EventArgs.Empty));
        }

        public static T OpenForm<T>() where T : Form => Run(() => Application.OpenForms.OfType<T>().Last());

        public static object Field(object target, string name) =>
            target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);

        public static void WaitFor(Func<bool> condition, string what, int seconds = 30)
        {
            for (var until = DateTime.Now.AddSeconds(seconds); !condition(); Thread.Sleep(100))
                Assert.True(DateTime.Now < until, "timed out waiting for " + what);
        }

        /// <summary>Runs an action with an empty folder as the current directory, as from a shortcut.</summary>
        public static void Elsewhere(Action action)
        {
            string here = Directory.GetCurrentDirectory(), there = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.SetCurrentDirectory(Directory.CreateDirectory(there).FullName);
            try { action(); }
            finally { Directory.SetCurrentDirectory(here); Directory.Delete(there, true); }
        }

        /// <summary>The log as it is now; the monitor may be appending to it.</summary>
        public static string ReadLog()
        {
            try
            {
                using (var reader = new StreamReader(new FileStream(LogFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete)))
                    return reader.ReadToEnd();
            }
            catch (IOException) { return ""; }
        }

        private static void CloseBoxes()
        {
            var seen = new HashSet<Form>();
            while (true)
            {
                Thread.Sleep(50);
                Form[] open;
                try { open = Application.OpenForms.Cast<Form>().ToArray(); }
                catch (InvalidOperationException) { continue; }
                // A close that comes before the box's modal loop is lost, so it is sent again at
                // each turn until the box is gone.
                foreach (Form box in open.Where(f => f.GetType().Name == "MessageBoxForm"))
                {
                    if (seen.Add(box)) lock (boxes) boxes.Add((string)Field(box, "msgbox_text"));
                    try { box.BeginInvoke((Action)box.Close); }
                    catch (Exception) { }
                }
            }
        }
    }
}
