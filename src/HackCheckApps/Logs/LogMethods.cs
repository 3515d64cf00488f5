using NativeWifi;
using System;
using System.Linq;
using static SharpPcap.LibPcap.LibPcapLiveDevice;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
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

namespace HackCheckApps.Logs
{
    /// <summary>
    /// Helpers that all work on the single log file LogFolder\log1.txt.
    /// </summary>
    class LogMethods
    {
        /// <summary>
        /// Serializes appends from threads in this process only; other processes are not held back
        /// by it.
        /// </summary>
        private static readonly object _logLock = new object();

        /// <summary>
        /// LogFormの更新メソッド
        /// </summary>
        /// <param name=>_flg">送受信状態を判別するフラグ</param>
        /// <param name=>textBox">RichTextBox</param>
        /// <param name=>form">Logformフォーム</param>
        public static void LogFormWrite(bool _flgReceive,RichTextBox textBox,Form form)
        {
            // Only a true flag does anything; false leaves both the text box and the file
            // untouched.
            if (_flgReceive == true) //受信側の場合
            {
                string logFilePath1 = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "LogFolder", "log1.txt");  // ログファイルのパス
                // The folder and the file both lie beside the executable, whatever the current
                // directory is.
                string LogFolderPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "LogFolder");  //LogFolderフォルダの定義

                // foldername(フォルダ名）のフォルダが定義したパスに存在したら
                if (Directory.Exists(LogFolderPath) == true)
                {
                    //ログファイルが存在したら
                    if (File.Exists(logFilePath1) == true)
                    {

                        // ReadAllText throws IOException while another process holds the file
                        // without shared read. Other exception types, such as access denial, are
                        // not caught here.
                        try //ファイルが開ける場合
                        {
                            // RichTextBoxにログファイルの中身を表示
                            textBox.Text = File.ReadAllText(logFilePath1);
                            MetroMessageBox.Show(form, "更新成功しました", "更新成功", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        }
                        catch (System.IO.IOException) //ファイルが開けない場合(例外的:万が一のみ）
                        {
                            // 他のアプリでこのファイルが開かれている際、エラーが発生
                            MetroMessageBox.Show(form, "更新失敗しました", "失敗", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        }

                    }
                    else //ログファイルが存在しなかったら
                    {
                        //ファイル作成
                        using (StreamWriter sw = new StreamWriter(logFilePath1, false))
                        {
                            // Reached just after an empty file has been created, so the next
                            // refresh will find it.
                            MetroMessageBox.Show(form, "ログファイルが見つかりません。", "失敗", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }

                    }
                }

                else //LogFolderフォルダが存在しなかったら
                {
                    // CreateDirectory does nothing when the folder already exists, so this branch
                    // differs from the one above only by this call.
                    Directory.CreateDirectory(LogFolderPath);  //フォルダの作成

                    //ログファイルが存在したら
                    if (File.Exists(logFilePath1) == true)
                    {

                        try //ファイルが開ける場合
                        {
                            // RichTextBoxにログファイルの中身を表示
                            textBox.Text = File.ReadAllText(logFilePath1);
                            MetroMessageBox.Show(form, "更新成功しました", "更新成功", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        }
                        catch (System.IO.IOException) //ファイルが開けない場合(例外的:万が一のみ）
                        {
                            // 他のアプリでこのファイルが開かれている際、エラーが発生
                            MetroMessageBox.Show(form, "更新失敗しました", "失敗", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        }

                    }
                    else //ログファイルが存在しなかったら
                    {
                        //ファイル作成
                        using (StreamWriter sw = new StreamWriter(logFilePath1, false))
                        {
                            MetroMessageBox.Show(form, "ログファイルが見つかりません。", "失敗", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }

                    }

                }
            }

        }
        
        /// <summary>
        /// ログファイル記録メソッド(更新用)
        /// </summary>
        /// <param name=>logMessage">ログ内容文字列</param>
        public static void LogWrite(string logMessage)
        {
            string LogFolderPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "LogFolder");  //LogFolder(フォルダ名）のフォルダの定義
            // The same paths beside the executable as in LogFormWrite.
            string logFilePath1 = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "LogFolder", "log1.txt");  //ログファイル(受信用）の定義

            // foldername(フォルダ名）のフォルダが定義したパスに存在したら
            if (Directory.Exists(LogFolderPath) == true)
            {
                //ログファイルが存在したら
                if (File.Exists(logFilePath1) == true)
                {
                    // Only the append itself is serialized; the creation below runs outside the
                    // lock but opens in append mode, so it never truncates an entry already
                    // written by another thread. FileShare.ReadWrite lets the viewer
                    // read the file while it is held open here. Append puts the entry at the end,
                    // and WriteLine adds the line break.
                    lock (_logLock)
                    {
                        // ファイルストリームを開いて、他のスレッドによるアクセスを制限
                        using (FileStream fs = new FileStream(logFilePath1, FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
                        {
                            using (StreamWriter logWriter = new StreamWriter(fs))
                            {
                                // ログを記録
                                logWriter.WriteLine(logMessage);
                                logWriter.Close();
                            }

                        }
                    }

                }
                else //ログファイルが存在しなかったら
                {
                    //ファイル作成
                    using (StreamWriter sw = new StreamWriter(logFilePath1, true))
                    { }

                    lock (_logLock)
                    {
                        // ファイルストリームを開いて、他のスレッドによるアクセスを制限
                        using (FileStream fs = new FileStream(logFilePath1, FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
                        {
                            using (StreamWriter logWriter = new StreamWriter(fs))
                            {
                                // ログを記録
                                logWriter.WriteLine(logMessage);
                                logWriter.Close();
                            }

                        }

                    }

                }
            }
            else //同じフォルダにLogFolder(フォルダ名）のフォルダが存在しなかったら
            {
                // Only the folder is created here; the file is made below.
                Directory.CreateDirectory(LogFolderPath);  //フォルダの作成

                //ログファイルが存在したら
                if (File.Exists(logFilePath1) == true)
                {
                    lock (_logLock)
                    {
                        // ファイルストリームを開いて、他のスレッドによるアクセスを制限
                        using (FileStream fs = new FileStream(logFilePath1, FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
                        {
                            using (StreamWriter logWriter = new StreamWriter(fs))
                            {
                                // ログを記録
                                logWriter.WriteLine(logMessage);
                                logWriter.Close();
                            }

                        }

                    }

                }
                else
                {
                    //ファイル作成
                    using (StreamWriter sw = new StreamWriter(logFilePath1, true))
                    { }

                    lock (_logLock)
                    {
                        // ファイルストリームを開いて、他のスレッドによるアクセスを制限
                        using (FileStream fs = new FileStream(logFilePath1, FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
                        {
                            using (StreamWriter logWriter = new StreamWriter(fs))
                            {
                                // ログを記録
                                logWriter.WriteLine(logMessage);
                                logWriter.Close();
                                return;
                            }

                        }

                    }

                }

            }
        }

        /// <summary>
        /// ログファイル前処理メソッド
        /// </summary>
        public static void LogFileMake()
        {
            // Setup that can run any number of times: it creates the folder and an empty log file
            // when they are missing and never changes an existing file.
            string LogFolderPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "LogFolder");  //LogFolder(フォルダ名）のフォルダの定義
            string logFilePath1 = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "LogFolder", "log1.txt");  //ログファイル(受信用）の定義

            // foldername(フォルダ名）のフォルダが定義したパスに存在したら
            if (Directory.Exists(LogFolderPath) == true)
            {
                //ログファイルが存在したら
                if (File.Exists(logFilePath1) == true)  //受信側
                {
                    return;
                }
                else //ログファイルが存在しなかったら
                {
                    FileInfo fi1 = new FileInfo(logFilePath1);
                    // Create returns an open FileStream; disposing it releases the handle so later
                    // appends can open the file.
                    fi1.Create().Dispose();
                }
            }
            else //同じフォルダにLogFolder(フォルダ名）のフォルダが存在しなかったら
            {
                Directory.CreateDirectory(LogFolderPath);  //フォルダの作成

                //ログファイルが存在したら
                if (File.Exists(logFilePath1) == true)  //受信側
                {
                    return;
                }
                else //ログファイルが存在しなかったら
                {
                    FileInfo fi1 = new FileInfo(logFilePath1);
                    fi1.Create().Dispose();
                }

            }
        }

        /// <summary>
        /// ログフォルダとログファイルの作成メソッド
        /// </summary>
        /// <returns>ログファイルテキスト</returns>
        public static string LogFolderFileMake()
        {
            // Returns the file's text with every line ending in Environment.NewLine, so lines "a"
            // and "b" come back as "a\r\nb\r\n". When the file is missing, an empty one is created
            // and "" is returned.
            string logFilePath1 = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "LogFolder", "log1.txt");  // ログファイルのパス
            string LogFolderPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "LogFolder"); //LogFolderフォルダの定義

            //ログファイル表示文表示用テキスト
            string text1 = "";

            string newLine = Environment.NewLine; //改行コード取得

            // ログファイルが定義したパスに存在したら
            if (File.Exists(logFilePath1) == true)
            {

                //ログファイルの読み込み
                foreach (string lines in File.ReadLines(logFilePath1))
                {
                    // ReadLines splits on \r, \n and \r\n, so mixed line endings in the file all
                    // come back as Environment.NewLine.
                    text1 = text1 + lines + newLine;
                }

            }
            else //定義したパスにログファイルが存在しなかったら
            {
                if (Directory.Exists(LogFolderPath) == true)
                {
                    //ログファイル作成
                    if (File.Exists(logFilePath1) == false)
                    {
                        FileInfo fi1 = new FileInfo(logFilePath1);
                        fi1.Create().Dispose();
                    }

                }

                else
                {
                    Directory.CreateDirectory(LogFolderPath);

                    //ログファイル作成
                    if (File.Exists(logFilePath1) == false)
                    {
                        FileInfo fi1 = new FileInfo(logFilePath1);
                        fi1.Create().Dispose();
                    }
                }
     

            }

            // ログファイル表示文を返す
            return text1;

        }
    }
}
