using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace xtune
{
	public class frmMain : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button cmdInetSetting;
		private System.Windows.Forms.Button cmdSetting;
		private System.Windows.Forms.Button cmdExit;

		private System.ComponentModel.Container components = null;

		public frmMain()
		{
			InitializeComponent();
		}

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
			this.cmdInetSetting = new System.Windows.Forms.Button();
			this.cmdSetting = new System.Windows.Forms.Button();
			this.cmdExit = new System.Windows.Forms.Button();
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
			// cmdSetting
			// 
			this.cmdSetting.Location = new System.Drawing.Point(8, 40);
			this.cmdSetting.Name = "cmdSetting";
			this.cmdSetting.Size = new System.Drawing.Size(160, 24);
			this.cmdSetting.TabIndex = 1;
			this.cmdSetting.Text = "設定";
			this.cmdSetting.Click += new System.EventHandler(this.cmdSetting_Click);
			// 
			// cmdExit
			// 
			this.cmdExit.Location = new System.Drawing.Point(8, 72);
			this.cmdExit.Name = "cmdExit";
			this.cmdExit.Size = new System.Drawing.Size(160, 24);
			this.cmdExit.TabIndex = 2;
			this.cmdExit.Text = "終了";
			this.cmdExit.Click += new System.EventHandler(this.cmdExit_Click);
			// 
			// frmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(176, 104);
			this.Controls.Add(this.cmdExit);
			this.Controls.Add(this.cmdSetting);
			this.Controls.Add(this.cmdInetSetting);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "frmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "xtune";
			this.ResumeLayout(false);

		}
		#endregion

		private void cmdInetSetting_Click(object sender, System.EventArgs e)
		{
			frmInetSetting objForm = new frmInetSetting();
			objForm.ShowDialog(this);
			objForm.Dispose();
		}

		private void cmdSetting_Click(object sender, System.EventArgs e)
		{
			frmSetting objForm = new frmSetting();
			objForm.ShowDialog(this);
			objForm.Dispose();
		}

		private void cmdExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
