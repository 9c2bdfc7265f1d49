/*
 * Main window with three parts: a status panel refreshed every second from SystemLib memory and
 * CPU readers, privacy checkboxes kept in step with the SafePrivacy static flags, and buttons that
 * open three settings dialogs modally or close the program. On load it starts the CPU reader,
 * fills the labels once and starts the timer. The privacy button copies the boxes into the flags,
 * runs ClearPrivacy, then saves the settings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace xtune
{
	public class frmMain : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button cmdInetSetting;
		private System.Windows.Forms.Button cmdSystemSetting;
		private System.Windows.Forms.Button cmdSetting;
		private System.Windows.Forms.Button cmdExit;
		private System.Windows.Forms.GroupBox grpStatus;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label lblPhys;
		private System.Windows.Forms.Label lblPageFile;
		private System.Windows.Forms.Label lblVirtual;
		private System.Windows.Forms.Label lblCPU;
		private System.Windows.Forms.GroupBox grpPrivacy;
		private System.Windows.Forms.CheckBox chkClearRecentDocs;
		private System.Windows.Forms.CheckBox chkEmptyRecycle;
		private System.Windows.Forms.CheckBox chkDelIEHistory;
		private System.Windows.Forms.CheckBox chkDelIETempFile;
		private System.Windows.Forms.CheckBox chkDelIECookie;
		private System.Windows.Forms.CheckBox chkDelIEVisited;
		private System.Windows.Forms.Button cmdClearPrivacy;
		private System.Windows.Forms.Timer tmrStatus;

		/// <summary>
		/// Both readers live as long as the form, and RefStatus reads them on each tick.
		/// </summary>
		private SystemLib.MemoryInfo objMemoryInfo = new SystemLib.MemoryInfo();
		private SystemLib.CPUInfo objCPUInfo = new SystemLib.CPUInfo();

		private System.ComponentModel.IContainer components;

		public frmMain()
		{
			InitializeComponent();
		}

		/// <summary>
		/// components owns tmrStatus, so disposing it also frees the timer.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.cmdInetSetting = new System.Windows.Forms.Button();
			this.cmdSystemSetting = new System.Windows.Forms.Button();
			this.cmdSetting = new System.Windows.Forms.Button();
			this.cmdExit = new System.Windows.Forms.Button();
			this.grpStatus = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lblPhys = new System.Windows.Forms.Label();
			this.lblPageFile = new System.Windows.Forms.Label();
			this.lblVirtual = new System.Windows.Forms.Label();
			this.lblCPU = new System.Windows.Forms.Label();
			this.grpPrivacy = new System.Windows.Forms.GroupBox();
			this.chkClearRecentDocs = new System.Windows.Forms.CheckBox();
			this.chkEmptyRecycle = new System.Windows.Forms.CheckBox();
			this.chkDelIEHistory = new System.Windows.Forms.CheckBox();
			this.chkDelIETempFile = new System.Windows.Forms.CheckBox();
			this.chkDelIECookie = new System.Windows.Forms.CheckBox();
			this.chkDelIEVisited = new System.Windows.Forms.CheckBox();
			this.cmdClearPrivacy = new System.Windows.Forms.Button();
			this.tmrStatus = new System.Windows.Forms.Timer(this.components);
			this.grpStatus.SuspendLayout();
			this.grpPrivacy.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdInetSetting
			// 
			this.cmdInetSetting.Location = new System.Drawing.Point(8, 8);
			this.cmdInetSetting.Name = "cmdInetSetting";
			this.cmdInetSetting.Size = new System.Drawing.Size(160, 24);
			this.cmdInetSetting.TabIndex = 0;
			this.cmdInetSetting.Text = "インターネット高速化";
			this.cmdInetSetting.Click += new System.EventHandler(this.cmdInetSetting_Click);
			// 
			// cmdSystemSetting
			// 
			this.cmdSystemSetting.Location = new System.Drawing.Point(8, 40);
			this.cmdSystemSetting.Name = "cmdSystemSetting";
			this.cmdSystemSetting.Size = new System.Drawing.Size(160, 24);
			this.cmdSystemSetting.TabIndex = 1;
			this.cmdSystemSetting.Text = "システム高速化";
			this.cmdSystemSetting.Click += new System.EventHandler(this.cmdSystemSetting_Click);
			// 
			// cmdSetting
			// 
			this.cmdSetting.Location = new System.Drawing.Point(8, 72);
			this.cmdSetting.Name = "cmdSetting";
			this.cmdSetting.Size = new System.Drawing.Size(160, 24);
			this.cmdSetting.TabIndex = 2;
			this.cmdSetting.Text = "設定";
			this.cmdSetting.Click += new System.EventHandler(this.cmdSetting_Click);
			// 
			// cmdExit
			// 
			this.cmdExit.Location = new System.Drawing.Point(8, 104);
			this.cmdExit.Name = "cmdExit";
			this.cmdExit.Size = new System.Drawing.Size(160, 24);
			this.cmdExit.TabIndex = 3;
			this.cmdExit.Text = "終了";
			this.cmdExit.Click += new System.EventHandler(this.cmdExit_Click);
			// 
			// grpStatus
			// 
			this.grpStatus.Controls.Add(this.lblCPU);
			this.grpStatus.Controls.Add(this.lblVirtual);
			this.grpStatus.Controls.Add(this.lblPageFile);
			this.grpStatus.Controls.Add(this.lblPhys);
			this.grpStatus.Controls.Add(this.label4);
			this.grpStatus.Controls.Add(this.label3);
			this.grpStatus.Controls.Add(this.label2);
			this.grpStatus.Controls.Add(this.label1);
			this.grpStatus.Location = new System.Drawing.Point(176, 8);
			this.grpStatus.Name = "grpStatus";
			this.grpStatus.Size = new System.Drawing.Size(272, 104);
			this.grpStatus.TabIndex = 4;
			this.grpStatus.TabStop = false;
			this.grpStatus.Text = "システム状態 (空き / 合計)";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "物理メモリ";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 16);
			this.label2.TabIndex = 1;
			this.label2.Text = "ページファイル";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 60);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(96, 16);
			this.label3.TabIndex = 2;
			this.label3.Text = "仮想メモリ";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 80);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(96, 16);
			this.label4.TabIndex = 3;
			this.label4.Text = "CPU使用率";
			// 
			// lblPhys
			// 
			this.lblPhys.Location = new System.Drawing.Point(104, 20);
			this.lblPhys.Name = "lblPhys";
			this.lblPhys.Size = new System.Drawing.Size(160, 16);
			this.lblPhys.TabIndex = 4;
			// 
			// lblPageFile
			// 
			this.lblPageFile.Location = new System.Drawing.Point(104, 40);
			this.lblPageFile.Name = "lblPageFile";
			this.lblPageFile.Size = new System.Drawing.Size(160, 16);
			this.lblPageFile.TabIndex = 5;
			// 
			// lblVirtual
			// 
			this.lblVirtual.Location = new System.Drawing.Point(104, 60);
			this.lblVirtual.Name = "lblVirtual";
			this.lblVirtual.Size = new System.Drawing.Size(160, 16);
			this.lblVirtual.TabIndex = 6;
			// 
			// lblCPU
			// 
			this.lblCPU.Location = new System.Drawing.Point(104, 80);
			this.lblCPU.Name = "lblCPU";
			this.lblCPU.Size = new System.Drawing.Size(160, 16);
			this.lblCPU.TabIndex = 7;
			// 
			// grpPrivacy
			// 
			this.grpPrivacy.Controls.Add(this.cmdClearPrivacy);
			this.grpPrivacy.Controls.Add(this.chkDelIEVisited);
			this.grpPrivacy.Controls.Add(this.chkDelIECookie);
			this.grpPrivacy.Controls.Add(this.chkDelIETempFile);
			this.grpPrivacy.Controls.Add(this.chkDelIEHistory);
			this.grpPrivacy.Controls.Add(this.chkEmptyRecycle);
			this.grpPrivacy.Controls.Add(this.chkClearRecentDocs);
			this.grpPrivacy.Location = new System.Drawing.Point(176, 120);
			this.grpPrivacy.Name = "grpPrivacy";
			this.grpPrivacy.Size = new System.Drawing.Size(272, 112);
			this.grpPrivacy.TabIndex = 5;
			this.grpPrivacy.TabStop = false;
			this.grpPrivacy.Text = "プライバシー情報の削除";
			// 
			// chkClearRecentDocs
			// 
			this.chkClearRecentDocs.Location = new System.Drawing.Point(8, 20);
			this.chkClearRecentDocs.Name = "chkClearRecentDocs";
			this.chkClearRecentDocs.Size = new System.Drawing.Size(128, 16);
			this.chkClearRecentDocs.TabIndex = 0;
			this.chkClearRecentDocs.Text = "最近使ったファイル";
			// 
			// chkEmptyRecycle
			// 
			this.chkEmptyRecycle.Location = new System.Drawing.Point(8, 40);
			this.chkEmptyRecycle.Name = "chkEmptyRecycle";
			this.chkEmptyRecycle.Size = new System.Drawing.Size(128, 16);
			this.chkEmptyRecycle.TabIndex = 1;
			this.chkEmptyRecycle.Text = "ごみ箱";
			// 
			// chkDelIEHistory
			// 
			this.chkDelIEHistory.Location = new System.Drawing.Point(8, 60);
			this.chkDelIEHistory.Name = "chkDelIEHistory";
			this.chkDelIEHistory.Size = new System.Drawing.Size(128, 16);
			this.chkDelIEHistory.TabIndex = 2;
			this.chkDelIEHistory.Text = "IEの履歴";
			// 
			// chkDelIETempFile
			// 
			this.chkDelIETempFile.Location = new System.Drawing.Point(136, 20);
			this.chkDelIETempFile.Name = "chkDelIETempFile";
			this.chkDelIETempFile.Size = new System.Drawing.Size(128, 16);
			this.chkDelIETempFile.TabIndex = 3;
			this.chkDelIETempFile.Text = "IEの一時ファイル";
			// 
			// chkDelIECookie
			// 
			this.chkDelIECookie.Location = new System.Drawing.Point(136, 40);
			this.chkDelIECookie.Name = "chkDelIECookie";
			this.chkDelIECookie.Size = new System.Drawing.Size(128, 16);
			this.chkDelIECookie.TabIndex = 4;
			this.chkDelIECookie.Text = "IEのCookie";
			// 
			// chkDelIEVisited
			// 
			this.chkDelIEVisited.Location = new System.Drawing.Point(136, 60);
			this.chkDelIEVisited.Name = "chkDelIEVisited";
			this.chkDelIEVisited.Size = new System.Drawing.Size(128, 16);
			this.chkDelIEVisited.TabIndex = 5;
			this.chkDelIEVisited.Text = "IEの閲覧済みURL";
			// 
			// cmdClearPrivacy
			// 
			this.cmdClearPrivacy.Location = new System.Drawing.Point(8, 80);
			this.cmdClearPrivacy.Name = "cmdClearPrivacy";
			this.cmdClearPrivacy.Size = new System.Drawing.Size(256, 24);
			this.cmdClearPrivacy.TabIndex = 6;
			this.cmdClearPrivacy.Text = "プライバシー情報を削除";
			this.cmdClearPrivacy.Click += new System.EventHandler(this.cmdClearPrivacy_Click);
			// 
			// tmrStatus
			// 
			this.tmrStatus.Interval = 1000;
			this.tmrStatus.Tick += new System.EventHandler(this.tmrStatus_Tick);
			// 
			// frmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(456, 240);
			this.Controls.Add(this.grpPrivacy);
			this.Controls.Add(this.grpStatus);
			this.Controls.Add(this.cmdExit);
			this.Controls.Add(this.cmdSetting);
			this.Controls.Add(this.cmdSystemSetting);
			this.Controls.Add(this.cmdInetSetting);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "frmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "xtune";
			this.Load += new System.EventHandler(this.frmMain_Load);
			this.grpStatus.ResumeLayout(false);
			this.grpPrivacy.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// init_CPUInfo runs before the first RefStatus, which already reads ProcessorTime.
		/// </summary>
		private void frmMain_Load(object sender, System.EventArgs e)
		{
			objCPUInfo.init_CPUInfo();
			this.RefStatus();
			// The interval is 1000 ms, so from here on the labels refresh about once a second.
			this.tmrStatus.Start();

			// A flag of 1 checks its box, and any other value leaves it unchecked.
			this.chkClearRecentDocs.Checked = SystemLib.SafePrivacy.valClearRecentDocs == 1;
			this.chkEmptyRecycle.Checked = SystemLib.SafePrivacy.valEmptyRecycle == 1;
			this.chkDelIEHistory.Checked = SystemLib.SafePrivacy.valDelIEHistory == 1;
			this.chkDelIETempFile.Checked = SystemLib.SafePrivacy.valDelIETempFile == 1;
			this.chkDelIECookie.Checked = SystemLib.SafePrivacy.valDelIECookie == 1;
			this.chkDelIEVisited.Checked = SystemLib.SafePrivacy.valDelIEVisited == 1;
		}

		/// <summary>
		/// A Windows Forms timer ticks on the UI thread, so the labels can be set directly.
		/// </summary>
		private void tmrStatus_Tick(object sender, System.EventArgs e)
		{
			this.RefStatus();
		}

		/// <summary>
		/// Memory figures in MB, available / total.
		/// </summary>
		private void RefStatus()
		{
			// Dividing by 1048576 (1024 × 1024) turns bytes into MB; for example, 2147483648 /
			// 1048576 = 2048.
			lblPhys.Text = (objMemoryInfo.AvailPhys / 1048576) + " / " + (objMemoryInfo.TotalPhys / 1048576) + " MB";
			lblPageFile.Text = (objMemoryInfo.AvailPageFile / 1048576) + " / " + (objMemoryInfo.TotalPageFile / 1048576) + " MB";
			lblVirtual.Text = (objMemoryInfo.AvailVirtual / 1048576) + " / " + (objMemoryInfo.TotalVirtual / 1048576) + " MB";
			lblCPU.Text = objCPUInfo.ProcessorTime + " %";
		}

		/// <summary>
		/// The boxes become the saved settings that 起動時に前回の設定でプライバシー情報を削除 reuses.
		/// </summary>
		private void cmdClearPrivacy_Click(object sender, System.EventArgs e)
		{
			// The flags are set before ClearPrivacy and SaveSettings, so both see the boxes as
			// they are now; an unchecked box writes 0.
			SystemLib.SafePrivacy.valClearRecentDocs = this.chkClearRecentDocs.Checked ? 1 : 0;
			SystemLib.SafePrivacy.valEmptyRecycle = this.chkEmptyRecycle.Checked ? 1 : 0;
			SystemLib.SafePrivacy.valDelIEHistory = this.chkDelIEHistory.Checked ? 1 : 0;
			SystemLib.SafePrivacy.valDelIETempFile = this.chkDelIETempFile.Checked ? 1 : 0;
			SystemLib.SafePrivacy.valDelIECookie = this.chkDelIECookie.Checked ? 1 : 0;
			SystemLib.SafePrivacy.valDelIEVisited = this.chkDelIEVisited.Checked ? 1 : 0;

			new SystemLib.SafePrivacy().ClearPrivacy();
			ApplicationSettings objSetting = new ApplicationSettings();
			objSetting.SaveSettings();
			MessageBox.Show("プライバシー情報を削除しました");
		}

		/// <summary>
		/// A form shown with ShowDialog is not disposed when it closes, which is why Dispose is
		/// called explicitly.
		/// </summary>
		private void cmdInetSetting_Click(object sender, System.EventArgs e)
		{
			frmInetSetting objForm = new frmInetSetting();
			objForm.ShowDialog(this);
			objForm.Dispose();
		}

		private void cmdSystemSetting_Click(object sender, System.EventArgs e)
		{
			frmSystemSetting objForm = new frmSystemSetting();
			objForm.ShowDialog(this);
			objForm.Dispose();
		}

		private void cmdSetting_Click(object sender, System.EventArgs e)
		{
			frmSetting objForm = new frmSetting();
			objForm.ShowDialog(this);
			objForm.Dispose();
		}

		/// <summary>
		/// Closing the form passed to Application.Run ends the message loop and so the program.
		/// </summary>
		private void cmdExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
