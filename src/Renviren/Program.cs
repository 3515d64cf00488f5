/*
 * Entry point: enables visual styles and runs MainForm on an STA thread until its message loop
 * ends.
 */
using System;
using System.Windows.Forms;

namespace Renviren
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
