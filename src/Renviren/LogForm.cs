using PacketDotNet;
using SharpPcap;
using SharpPcap.LibPcap;
using System;
using System.Resources;
using MaxMind.GeoIP2;
using System.Net.Sockets;
using System.Windows.Forms;
using System.ComponentModel;
using MetroFramework.Forms;
using MetroFramework.Controls;
using System.Drawing;
using MetroFramework;
using HackCheckApps.RealTimes;
using HackCheckApps.Logs;
using static HackLogChecks.Wifis.WifiInfo;

namespace Renviren
{
    /// <summary>
    /// Window that shows log1.txt and holds the coordinates used to open the map.
    /// </summary>
    public class LogForm : MetroForm
    {
    
    //変数及び定数の定義（Form定義）
    private readonly System.ComponentModel.IContainer components = null;
    private string text1 = ""; //ログ文格納用文字列
    private bool _flgReceive; //送受信側かを表すフラグ
    /// <summary>
    /// Both coordinates stay 0 until the set button is pressed, so the map opens at 0,0 before
    /// that.
    /// </summary>
    private double Latitude; //緯度
    private double Longitude; //経度

    private MetroFramework.Controls.MetroButton ExitButton; //LogFormを閉じるボタン
    private MetroFramework.Controls.MetroButton RefreshButton; //LogFormを更新するボタン
    private System.Windows.Forms.RichTextBox LogViewTextBox;
    private MetroFramework.Controls.MetroButton MapButton;
    private System.Windows.Forms.Label LatitudeLabel;
    private System.Windows.Forms.Label LongitudeLabel;
    private System.Windows.Forms.TextBox LongitudeTextBox;
    private System.Windows.Forms.TextBox LatitudeTextBox;
    private MetroFramework.Controls.MetroButton LongLatiSetButton;

    /// <summary>
    /// ログ表示画面Form初期化処理（再定義）
    /// </summary>
    /// <param name="flgReceive">送受信側かを判別するフラグ</param>
    public LogForm(bool flgReceive)
        {
            InitializeComponent();
            this.StartPosition = FormStartPosition.CenterScreen;  //起動位置を固定

            // Without the control box, ExitButton is the only way to close the window.
            this.ControlBox = false;

            // Only true makes the refresh button load the file, because LogFormWrite ignores
            // false.
            _flgReceive = flgReceive;  //送受信状態を判別するフラグを表す変数( true:受信側 / false:送信側）

        }

        /// <summary>
        /// ログ表示画面Form終了ボタンメソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExitButton_Click(System.Object sender, System.EventArgs e)
        {
            this.Close();
        }
        
        /// <summary>
        /// ログ表示画面Form再インスタンス&前処理呼び起こしボタンメソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RefreshButton_Click(System.Object sender, System.EventArgs e)
        {
            //ログ表示画面Formの再インスタンス
            LogForm logForm1 = new LogForm(_flgReceive);

            //ログフォルダ&ログファイルの存在チェック&更新ロジック呼び起こし
            LogMethods.LogFormWrite(_flgReceive,LogViewTextBox,logForm1);

        }

        /// <summary>
        /// Latitude is passed before longitude, in that order, to the MapForm constructor.
        /// </summary>
        private void MapButton_Click(object sender, EventArgs e)
        {
            //mapFormインスタンス化
            MapForm mapForm1 = new MapForm(Latitude, Longitude);

            //mapFormデフォルト表示
            mapForm1.Show();
        }

        /// <summary>
        /// double.Parse follows the current culture's decimal separator and throws FormatException
        /// on empty or non-numeric text.
        /// </summary>
        private void LongLatiSetButton_Click(object sender, EventArgs e)
        {
            //緯度経度文字列を取得
            double latitude = double.Parse(LatitudeTextBox.Text);
            // Latitude is kept only after the longitude has parsed too, so a bad entry leaves the
            // old pair as it was.
            Longitude = double.Parse(LongitudeTextBox.Text);
            Latitude = latitude;

            MetroMessageBox.Show(this, "緯度経度セット完了", "完了", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.LogViewTextBox = new System.Windows.Forms.RichTextBox();
            this.ExitButton = new MetroFramework.Controls.MetroButton();
            this.RefreshButton = new MetroFramework.Controls.MetroButton();
            this.MapButton = new MetroFramework.Controls.MetroButton();
            this.LatitudeLabel = new System.Windows.Forms.Label();
            this.LongitudeLabel = new System.Windows.Forms.Label();
            this.LongitudeTextBox = new System.Windows.Forms.TextBox();
            this.LatitudeTextBox = new System.Windows.Forms.TextBox();
            this.LongLatiSetButton = new MetroFramework.Controls.MetroButton();
            this.SuspendLayout();
            // 
            // LogViewTextBox
            // 
            this.LogViewTextBox.Location = new System.Drawing.Point(23, 63);
            this.LogViewTextBox.Name = "LogViewTextBox";
            this.LogViewTextBox.Size = new System.Drawing.Size(1286, 585);
            this.LogViewTextBox.TabIndex = 0;
            this.LogViewTextBox.Text = "";
            // 
            // ExitButton
            // 
            this.ExitButton.BackColor = System.Drawing.Color.Aquamarine;
            this.ExitButton.Location = new System.Drawing.Point(23, 654);
            this.ExitButton.Name = "ExitButton";
            this.ExitButton.Size = new System.Drawing.Size(90, 83);
            this.ExitButton.TabIndex = 7;
            this.ExitButton.Text = "閉じる";
            this.ExitButton.UseCustomBackColor = true;
            this.ExitButton.UseCustomForeColor = true;
            this.ExitButton.UseSelectable = true;
            this.ExitButton.UseStyleColors = true;
            this.ExitButton.Click += new System.EventHandler(this.ExitButton_Click);
            // 
            // RefreshButton
            // 
            this.RefreshButton.BackColor = System.Drawing.Color.Aquamarine;
            this.RefreshButton.Location = new System.Drawing.Point(1219, 654);
            this.RefreshButton.Name = "RefreshButton";
            this.RefreshButton.Size = new System.Drawing.Size(90, 83);
            this.RefreshButton.TabIndex = 8;
            this.RefreshButton.Text = "更新";
            this.RefreshButton.UseCustomBackColor = true;
            this.RefreshButton.UseCustomForeColor = true;
            this.RefreshButton.UseSelectable = true;
            this.RefreshButton.UseStyleColors = true;
            this.RefreshButton.Click += new System.EventHandler(this.RefreshButton_Click);
            // 
            // MapButton
            // 
            this.MapButton.BackColor = System.Drawing.Color.Aquamarine;
            this.MapButton.Location = new System.Drawing.Point(937, 654);
            this.MapButton.Name = "MapButton";
            this.MapButton.Size = new System.Drawing.Size(90, 83);
            this.MapButton.TabIndex = 9;
            this.MapButton.Text = "マップ";
            this.MapButton.UseCustomBackColor = true;
            this.MapButton.UseCustomForeColor = true;
            this.MapButton.UseSelectable = true;
            this.MapButton.UseStyleColors = true;
            this.MapButton.Click += new System.EventHandler(this.MapButton_Click);
            // 
            // LatitudeLabel
            // 
            this.LatitudeLabel.AutoSize = true;
            this.LatitudeLabel.Font = new System.Drawing.Font("MS UI Gothic", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LatitudeLabel.Location = new System.Drawing.Point(304, 663);
            this.LatitudeLabel.Name = "LatitudeLabel";
            this.LatitudeLabel.Size = new System.Drawing.Size(44, 18);
            this.LatitudeLabel.TabIndex = 12;
            this.LatitudeLabel.Text = "緯度";
            // 
            // LongitudeLabel
            // 
            this.LongitudeLabel.AutoSize = true;
            this.LongitudeLabel.Font = new System.Drawing.Font("MS UI Gothic", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LongitudeLabel.Location = new System.Drawing.Point(463, 663);
            this.LongitudeLabel.Name = "LongitudeLabel";
            this.LongitudeLabel.Size = new System.Drawing.Size(44, 18);
            this.LongitudeLabel.TabIndex = 13;
            this.LongitudeLabel.Text = "経度";
            // 
            // LongitudeTextBox
            // 
            this.LongitudeTextBox.Location = new System.Drawing.Point(433, 701);
            this.LongitudeTextBox.Name = "LongitudeTextBox";
            this.LongitudeTextBox.Size = new System.Drawing.Size(100, 22);
            this.LongitudeTextBox.TabIndex = 14;
            // 
            // LatitudeTextBox
            // 
            this.LatitudeTextBox.Location = new System.Drawing.Point(274, 701);
            this.LatitudeTextBox.Name = "LatitudeTextBox";
            this.LatitudeTextBox.Size = new System.Drawing.Size(100, 22);
            this.LatitudeTextBox.TabIndex = 15;
            // 
            // LongLatiSetButton
            // 
            this.LongLatiSetButton.BackColor = System.Drawing.Color.Aquamarine;
            this.LongLatiSetButton.Location = new System.Drawing.Point(590, 654);
            this.LongLatiSetButton.Name = "LongLatiSetButton";
            this.LongLatiSetButton.Size = new System.Drawing.Size(144, 83);
            this.LongLatiSetButton.TabIndex = 16;
            this.LongLatiSetButton.Text = "緯度経度セット";
            this.LongLatiSetButton.UseCustomBackColor = true;
            this.LongLatiSetButton.UseCustomForeColor = true;
            this.LongLatiSetButton.UseSelectable = true;
            this.LongLatiSetButton.UseStyleColors = true;
            this.LongLatiSetButton.Click += new System.EventHandler(this.LongLatiSetButton_Click);
            // 
            // LogForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1332, 753);
            this.Controls.Add(this.LongLatiSetButton);
            this.Controls.Add(this.LatitudeTextBox);
            this.Controls.Add(this.LongitudeTextBox);
            this.Controls.Add(this.LongitudeLabel);
            this.Controls.Add(this.LatitudeLabel);
            this.Controls.Add(this.MapButton);
            this.Controls.Add(this.RefreshButton);
            this.Controls.Add(this.ExitButton);
            this.Controls.Add(this.LogViewTextBox);
            this.Name = "LogForm";
            this.Text = "侵入ブラック・ハット・ハッカー情報ログ表示画面";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
