/*
 * Fixed dialog with read-only notes on what the program changes. OK is both the accept button and
 * a DialogResult.OK button, so Enter or a click closes the dialog after its handler saves the
 * first-run flag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace xtune
{
	public class frmReadme : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox txtReadme;
		private System.Windows.Forms.Button cmdOK;

		private System.ComponentModel.Container components = null;

		public frmReadme()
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
			this.txtReadme = new System.Windows.Forms.TextBox();
			this.cmdOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtReadme
			// 
			this.txtReadme.Location = new System.Drawing.Point(8, 8);
			this.txtReadme.Multiline = true;
			this.txtReadme.Name = "txtReadme";
			this.txtReadme.ReadOnly = true;
			this.txtReadme.Size = new System.Drawing.Size(376, 120);
			this.txtReadme.TabIndex = 1;
			this.txtReadme.Text = "このソフトはWindowsの設定を変更してパソコンを高速化します。\r\n" +
				"・インターネット高速化は、ネットワークのレジストリ値を書き換えます。\r\n" +
				"・システム設定は、メモリ管理などのレジストリ値を書き換えます。\r\n" +
				"・プライバシー情報の削除は、最近使ったファイル、ごみ箱、履歴、一時ファイル、Cookieを削除します。\r\n" +
				"変更は「既定値に戻す」で元に戻せます。";
			// 
			// cmdOK
			// 
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.Location = new System.Drawing.Point(280, 136);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(104, 24);
			this.cmdOK.TabIndex = 0;
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// frmReadme
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(392, 168);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.txtReadme);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmReadme";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "はじめにお読みください";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The readme shows at every start until this saves valFirstRun as 1.
		/// </summary>
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// This is set first so that SaveSettings writes 1.
			ApplicationSettings.valFirstRun = 1;
			ApplicationSettings objSetting = new ApplicationSettings();
			objSetting.SaveSettings();
		}
	}
}
