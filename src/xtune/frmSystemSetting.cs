/*
 * Modal dialog for the Windows tuning values held by SystemLib.SystemSetting. On load it reads the
 * current values into four checkboxes and two number boxes. 高速化 writes them back through
 * SetSetting, and 既定値に戻す, after a Yes/No prompt, calls SetDefault, shows the values again and
 * closes. Each action uses its own new SystemSetting instance.
 */
namespace xtune
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class frmSystemSetting : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdSet;
		private System.Windows.Forms.Button cmdSetDefault;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.CheckBox chkAlwaysUnloadDLL;
		private System.Windows.Forms.CheckBox chkLinkResolveIgnoreLinkInfo;
		private System.Windows.Forms.CheckBox chkDisablePagingExecutive;
		private System.Windows.Forms.CheckBox chkBootOptimizeFunction;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown nudSecondLevelDataCache;
		private System.Windows.Forms.NumericUpDown nudIoPageLockLimit;

		private System.ComponentModel.Container components = null;

		public frmSystemSetting()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmSystemSetting));
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdSet = new System.Windows.Forms.Button();
			this.cmdSetDefault = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chkAlwaysUnloadDLL = new System.Windows.Forms.CheckBox();
			this.chkLinkResolveIgnoreLinkInfo = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.chkDisablePagingExecutive = new System.Windows.Forms.CheckBox();
			this.chkBootOptimizeFunction = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.nudSecondLevelDataCache = new System.Windows.Forms.NumericUpDown();
			this.nudIoPageLockLimit = new System.Windows.Forms.NumericUpDown();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudSecondLevelDataCache)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudIoPageLockLimit)).BeginInit();
			this.SuspendLayout();
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(328, 224);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(104, 24);
			this.cmdCancel.TabIndex = 4;
			this.cmdCancel.Text = "キャンセル";
			// 
			// cmdSet
			// 
			this.cmdSet.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdSet.Location = new System.Drawing.Point(224, 224);
			this.cmdSet.Name = "cmdSet";
			this.cmdSet.Size = new System.Drawing.Size(104, 24);
			this.cmdSet.TabIndex = 3;
			this.cmdSet.Text = "高速化";
			this.cmdSet.Click += new System.EventHandler(this.cmdSet_Click);
			// 
			// cmdSetDefault
			// 
			this.cmdSetDefault.Location = new System.Drawing.Point(8, 224);
			this.cmdSetDefault.Name = "cmdSetDefault";
			this.cmdSetDefault.Size = new System.Drawing.Size(104, 24);
			this.cmdSetDefault.TabIndex = 2;
			this.cmdSetDefault.Text = "既定値に戻す";
			this.cmdSetDefault.Click += new System.EventHandler(this.cmdSetDefault_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.chkLinkResolveIgnoreLinkInfo);
			this.groupBox1.Controls.Add(this.chkAlwaysUnloadDLL);
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(424, 64);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Explorer (98/Me/2000/XP)";
			// 
			// chkAlwaysUnloadDLL
			// 
			this.chkAlwaysUnloadDLL.Location = new System.Drawing.Point(8, 16);
			this.chkAlwaysUnloadDLL.Name = "chkAlwaysUnloadDLL";
			this.chkAlwaysUnloadDLL.Size = new System.Drawing.Size(408, 20);
			this.chkAlwaysUnloadDLL.TabIndex = 0;
			this.chkAlwaysUnloadDLL.Text = "AlwaysUnloadDLL（使い終わったDLLをすぐにメモリから解放する）";
			// 
			// chkLinkResolveIgnoreLinkInfo
			// 
			this.chkLinkResolveIgnoreLinkInfo.Location = new System.Drawing.Point(8, 38);
			this.chkLinkResolveIgnoreLinkInfo.Name = "chkLinkResolveIgnoreLinkInfo";
			this.chkLinkResolveIgnoreLinkInfo.Size = new System.Drawing.Size(408, 20);
			this.chkLinkResolveIgnoreLinkInfo.TabIndex = 1;
			this.chkLinkResolveIgnoreLinkInfo.Text = "LinkResolveIgnoreLinkInfo（リンク切れのショートカットを探さない）";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.nudIoPageLockLimit);
			this.groupBox2.Controls.Add(this.nudSecondLevelDataCache);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.chkBootOptimizeFunction);
			this.groupBox2.Controls.Add(this.chkDisablePagingExecutive);
			this.groupBox2.Location = new System.Drawing.Point(8, 80);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(424, 136);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "メモリ管理 (2000/XP)";
			// 
			// chkDisablePagingExecutive
			// 
			this.chkDisablePagingExecutive.Location = new System.Drawing.Point(8, 16);
			this.chkDisablePagingExecutive.Name = "chkDisablePagingExecutive";
			this.chkDisablePagingExecutive.Size = new System.Drawing.Size(408, 20);
			this.chkDisablePagingExecutive.TabIndex = 0;
			this.chkDisablePagingExecutive.Text = "DisablePagingExecutive（カーネルをページファイルに書き出さない）";
			// 
			// chkBootOptimizeFunction
			// 
			this.chkBootOptimizeFunction.Location = new System.Drawing.Point(8, 38);
			this.chkBootOptimizeFunction.Name = "chkBootOptimizeFunction";
			this.chkBootOptimizeFunction.Size = new System.Drawing.Size(408, 20);
			this.chkBootOptimizeFunction.TabIndex = 1;
			this.chkBootOptimizeFunction.Text = "BootOptimizeFunction（起動時のファイル配置を最適化する）";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 68);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(160, 15);
			this.label1.TabIndex = 2;
			this.label1.Text = "SecondLevelDataCache (KB)";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(8, 100);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(160, 15);
			this.label2.TabIndex = 4;
			this.label2.Text = "IoPageLockLimit (バイト)";
			// 
			// nudSecondLevelDataCache
			// 
			this.nudSecondLevelDataCache.Location = new System.Drawing.Point(296, 66);
			this.nudSecondLevelDataCache.Maximum = new System.Decimal(new int[] {
													2147483647,
													0,
													0,
													0});
			this.nudSecondLevelDataCache.Minimum = new System.Decimal(new int[] {
													-2147483648,
													0,
													0,
													-2147483648});
			this.nudSecondLevelDataCache.Name = "nudSecondLevelDataCache";
			this.nudSecondLevelDataCache.Size = new System.Drawing.Size(120, 19);
			this.nudSecondLevelDataCache.TabIndex = 3;
			// 
			// nudIoPageLockLimit
			// 
			this.nudIoPageLockLimit.Location = new System.Drawing.Point(296, 98);
			this.nudIoPageLockLimit.Maximum = new System.Decimal(new int[] {
												2147483647,
												0,
												0,
												0});
			this.nudIoPageLockLimit.Minimum = new System.Decimal(new int[] {
												-2147483648,
												0,
												0,
												-2147483648});
			this.nudIoPageLockLimit.Name = "nudIoPageLockLimit";
			this.nudIoPageLockLimit.Size = new System.Drawing.Size(120, 19);
			this.nudIoPageLockLimit.TabIndex = 5;
			// 
			// frmSystemSetting
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(440, 256);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdSet);
			this.Controls.Add(this.cmdSetDefault);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSystemSetting";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "システム高速化 詳細設定";
			this.Load += new System.EventHandler(this.frmSystemSetting_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudSecondLevelDataCache)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudIoPageLockLimit)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Because cmdSet has DialogResult OK, the dialog closes once this handler returns.
		/// </summary>
		private void cmdSet_Click(object sender, System.EventArgs e)
		{
			SystemLib.SystemSetting objSystemSetting = new SystemLib.SystemSetting();

			objSystemSetting.AlwaysUnloadDLL = chkAlwaysUnloadDLL.Checked ? 1 : 0;
			objSystemSetting.LinkResolveIgnoreLinkInfo = chkLinkResolveIgnoreLinkInfo.Checked ? 1 : 0;
			objSystemSetting.DisablePagingExecutive = chkDisablePagingExecutive.Checked ? 1 : 0;
			// BootOptimizeFunction is stored as "Y"/"N" text, unlike the 1/0 flags above.
			objSystemSetting.BootOptimizeFunction = chkBootOptimizeFunction.Checked ? "Y" : "N";
			// Each box's Minimum and Maximum cover the full int range, so this cast cannot
			// overflow.
			objSystemSetting.SecondLevelDataCache = (int) nudSecondLevelDataCache.Value;
			objSystemSetting.IoPageLockLimit = (int) nudIoPageLockLimit.Value;

			objSystemSetting.SetSetting();
		}

		/// <summary>
		/// キー値を読み込み、表示を更新する
		/// </summary>
		private void RefSystemSetting()
		{
			// A new instance is filled by LoadSetting, so the controls show what it reads and not
			// any unsaved edits.
			SystemLib.SystemSetting objSystemSetting = new SystemLib.SystemSetting();
			objSystemSetting.LoadSetting();
			chkAlwaysUnloadDLL.Checked = objSystemSetting.AlwaysUnloadDLL == 1;
			chkLinkResolveIgnoreLinkInfo.Checked = objSystemSetting.LinkResolveIgnoreLinkInfo == 1;
			chkDisablePagingExecutive.Checked = objSystemSetting.DisablePagingExecutive == 1;
			// Only "Y" checks the box; "N", an empty string or any other text leaves it unchecked.
			chkBootOptimizeFunction.Checked = objSystemSetting.BootOptimizeFunction == "Y";
			nudSecondLevelDataCache.Value = objSystemSetting.SecondLevelDataCache;
			nudIoPageLockLimit.Value = objSystemSetting.IoPageLockLimit;
		}

		private void frmSystemSetting_Load(object sender, System.EventArgs e)
		{
			RefSystemSetting();
		}

		private void cmdSetDefault_Click(object sender, System.EventArgs e)
		{
			// Answering No returns before anything is written.
			if (MessageBox.Show("システム設定を既定値に戻します", "確認",
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question)
				== DialogResult.No) {
				return;
			}
			SystemLib.SystemSetting objSystemSetting = new SystemLib.SystemSetting();

			objSystemSetting.SetDefault();
			// This loads the restored values into the controls before the form closes.
			RefSystemSetting();
			MessageBox.Show("システム設定を既定値に戻しました");
			// cmdSetDefault sets no DialogResult, so this Close is what ends the dialog.
			this.Close();
		}
	}
}
