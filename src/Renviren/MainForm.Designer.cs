namespace Renviren
{
    partial class MainForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.IPRegisterButton = new MetroFramework.Controls.MetroButton();
            this.LogCheckButton = new MetroFramework.Controls.MetroButton();
            this.RealTimeCheckStopButton = new MetroFramework.Controls.MetroButton();
            this.RealTimeCheckButton = new MetroFramework.Controls.MetroButton();
            this.FinishButton = new MetroFramework.Controls.MetroButton();
            this.MainFormBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.LocalMapButton = new MetroFramework.Controls.MetroButton();
            this.SuspendLayout();
            // 
            // IPRegisterButton
            // 
            this.IPRegisterButton.BackColor = System.Drawing.Color.Aquamarine;
            this.IPRegisterButton.Location = new System.Drawing.Point(236, 228);
            this.IPRegisterButton.Name = "IPRegisterButton";
            this.IPRegisterButton.Size = new System.Drawing.Size(150, 150);
            this.IPRegisterButton.TabIndex = 1;
            this.IPRegisterButton.TabStop = false;
            this.IPRegisterButton.Text = "ローカル情報取得";
            this.IPRegisterButton.UseCustomBackColor = true;
            this.IPRegisterButton.UseCustomForeColor = true;
            this.IPRegisterButton.UseSelectable = true;
            this.IPRegisterButton.UseStyleColors = true;
            this.IPRegisterButton.Click += new System.EventHandler(this.IPRegisterButton_Click);
            // 
            // LogCheckButton
            // 
            this.LogCheckButton.BackColor = System.Drawing.Color.Aquamarine;
            this.LogCheckButton.FontSize = MetroFramework.MetroButtonSize.Medium;
            this.LogCheckButton.Location = new System.Drawing.Point(80, 228);
            this.LogCheckButton.Name = "LogCheckButton";
            this.LogCheckButton.Size = new System.Drawing.Size(150, 150);
            this.LogCheckButton.TabIndex = 2;
            this.LogCheckButton.Text = "ログ確認";
            this.LogCheckButton.UseCustomBackColor = true;
            this.LogCheckButton.UseCustomForeColor = true;
            this.LogCheckButton.UseSelectable = true;
            this.LogCheckButton.UseStyleColors = true;
            this.LogCheckButton.Click += new System.EventHandler(this.LogCheckButton_Click);
            // 
            // RealTimeCheckStopButton
            // 
            this.RealTimeCheckStopButton.BackColor = System.Drawing.Color.Aquamarine;
            this.RealTimeCheckStopButton.FontSize = MetroFramework.MetroButtonSize.Medium;
            this.RealTimeCheckStopButton.Location = new System.Drawing.Point(236, 72);
            this.RealTimeCheckStopButton.Name = "RealTimeCheckStopButton";
            this.RealTimeCheckStopButton.Size = new System.Drawing.Size(150, 150);
            this.RealTimeCheckStopButton.TabIndex = 3;
            this.RealTimeCheckStopButton.Text = "監視停止";
            this.RealTimeCheckStopButton.UseCustomBackColor = true;
            this.RealTimeCheckStopButton.UseCustomForeColor = true;
            this.RealTimeCheckStopButton.UseSelectable = true;
            this.RealTimeCheckStopButton.UseStyleColors = true;
            this.RealTimeCheckStopButton.Click += new System.EventHandler(this.RealTimeCheckStopButton_Click);
            // 
            // RealTimeCheckButton
            // 
            this.RealTimeCheckButton.BackColor = System.Drawing.Color.Aquamarine;
            this.RealTimeCheckButton.FontSize = MetroFramework.MetroButtonSize.Medium;
            this.RealTimeCheckButton.Location = new System.Drawing.Point(80, 72);
            this.RealTimeCheckButton.Name = "RealTimeCheckButton";
            this.RealTimeCheckButton.Size = new System.Drawing.Size(150, 150);
            this.RealTimeCheckButton.TabIndex = 4;
            this.RealTimeCheckButton.Text = "監視開始";
            this.RealTimeCheckButton.UseCustomBackColor = true;
            this.RealTimeCheckButton.UseCustomForeColor = true;
            this.RealTimeCheckButton.UseSelectable = true;
            this.RealTimeCheckButton.UseStyleColors = true;
            this.RealTimeCheckButton.Click += new System.EventHandler(this.RealTimeCheckButton_Click);
            // 
            // FinishButton
            // 
            this.FinishButton.BackColor = System.Drawing.Color.Aquamarine;
            this.FinishButton.Location = new System.Drawing.Point(12, 591);
            this.FinishButton.Name = "FinishButton";
            this.FinishButton.Size = new System.Drawing.Size(150, 150);
            this.FinishButton.TabIndex = 5;
            this.FinishButton.Text = "終了";
            this.FinishButton.UseCustomBackColor = true;
            this.FinishButton.UseCustomForeColor = true;
            this.FinishButton.UseSelectable = true;
            this.FinishButton.UseStyleColors = true;
            this.FinishButton.Click += new System.EventHandler(this.FinishButton_Click);
            // 
            // MainFormBackgroundWorker
            // 
            this.MainFormBackgroundWorker.WorkerReportsProgress = true;
            this.MainFormBackgroundWorker.WorkerSupportsCancellation = true;
            this.MainFormBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.MainFormBackgroundWorker_DoWork);
            this.MainFormBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.MainFormBackgroundWorker_RunWorkerCompleted);
            // 
            // LocalMapButton
            // 
            this.LocalMapButton.BackColor = System.Drawing.Color.Aquamarine;
            this.LocalMapButton.Location = new System.Drawing.Point(80, 384);
            this.LocalMapButton.Name = "LocalMapButton";
            this.LocalMapButton.Size = new System.Drawing.Size(150, 150);
            this.LocalMapButton.TabIndex = 6;
            this.LocalMapButton.TabStop = false;
            this.LocalMapButton.Text = "ローカルマップ";
            this.LocalMapButton.UseCustomBackColor = true;
            this.LocalMapButton.UseCustomForeColor = true;
            this.LocalMapButton.UseSelectable = true;
            this.LocalMapButton.UseStyleColors = true;
            this.LocalMapButton.Click += new System.EventHandler(this.LocalMapButton_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1332, 753);
            this.Controls.Add(this.LocalMapButton);
            this.Controls.Add(this.FinishButton);
            this.Controls.Add(this.RealTimeCheckButton);
            this.Controls.Add(this.RealTimeCheckStopButton);
            this.Controls.Add(this.LogCheckButton);
            this.Controls.Add(this.IPRegisterButton);
            this.Name = "MainForm";
            this.Text = "MainForm";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);
        }

        #endregion
        private MetroFramework.Controls.MetroButton IPRegisterButton;
        private MetroFramework.Controls.MetroButton LogCheckButton;
        private MetroFramework.Controls.MetroButton RealTimeCheckStopButton;
        private MetroFramework.Controls.MetroButton RealTimeCheckButton;
        private MetroFramework.Controls.MetroButton FinishButton;
        private System.ComponentModel.BackgroundWorker MainFormBackgroundWorker;
        private MetroFramework.Controls.MetroButton LocalMapButton;
    }
}
