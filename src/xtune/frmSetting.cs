/*
 * A modal settings dialog for three on/off options, each kept as a static integer flag where 1
 * means enabled. On load the flags are copied into the check boxes. Pressing the set button writes
 * the boxes back as 1 or 0 and saves the settings, while cancel closes the dialog without writing
 * anything.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SystemLib;

namespace xtune
{
	public class frmSetting : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdSet;
		private System.Windows.Forms.CheckBox chkChkver;
		private System.Windows.Forms.CheckBox chkStartUp;
		private System.Windows.Forms.CheckBox chkClearPrivacy;

		private System.ComponentModel.Container components = null;

		public frmSetting()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmSetting));
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdSet = new System.Windows.Forms.Button();
			this.chkChkver = new System.Windows.Forms.CheckBox();
			this.chkStartUp = new System.Windows.Forms.CheckBox();
			this.chkClearPrivacy = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(112, 80);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(104, 24);
			this.cmdCancel.TabIndex = 48;
			this.cmdCancel.Text = "キャンセル";
			// 
			// cmdSet
			// 
			this.cmdSet.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdSet.Location = new System.Drawing.Point(8, 80);
			this.cmdSet.Name = "cmdSet";
			this.cmdSet.Size = new System.Drawing.Size(104, 24);
			this.cmdSet.TabIndex = 47;
			this.cmdSet.Text = "設定反映";
			this.cmdSet.Click += new System.EventHandler(this.cmdSet_Click);
			// 
			// chkChkver
			// 
			this.chkChkver.Location = new System.Drawing.Point(8, 8);
			this.chkChkver.Name = "chkChkver";
			this.chkChkver.Size = new System.Drawing.Size(216, 16);
			this.chkChkver.TabIndex = 49;
			this.chkChkver.Text = "起動時に最新バージョンのチェックを行う";
			// 
			// chkStartUp
			// 
			this.chkStartUp.Location = new System.Drawing.Point(8, 56);
			this.chkStartUp.Name = "chkStartUp";
			this.chkStartUp.Size = new System.Drawing.Size(216, 16);
			this.chkStartUp.TabIndex = 50;
			this.chkStartUp.Text = "Windowsの起動時に自動起動する";
			// 
			// chkClearPrivacy
			// 
			this.chkClearPrivacy.Location = new System.Drawing.Point(8, 32);
			this.chkClearPrivacy.Name = "chkClearPrivacy";
			this.chkClearPrivacy.Size = new System.Drawing.Size(264, 16);
			this.chkClearPrivacy.TabIndex = 51;
			this.chkClearPrivacy.Text = "起動時に前回の設定でプライバシー情報を削除";
			// 
			// frmSetting
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(282, 120);
			this.Controls.Add(this.chkClearPrivacy);
			this.Controls.Add(this.chkStartUp);
			this.Controls.Add(this.chkChkver);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdSet);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSetting";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "設定";
			this.Load += new System.EventHandler(this.frmSetting_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void frmSetting_Load(object sender, System.EventArgs e)
		{
			this.RefSetting();
		}
		
		private void RefSetting()
		{
			// Only the exact value 1 checks the box; 0 or any other number leaves it unchecked.
			if( VersionCheck.valChkver == 1 )
			{
				this.chkChkver.Checked = true;
			}
			else
			{
				this.chkChkver.Checked = false;
			}

			if( SafePrivacy.valClearPrivacy == 1 )
			{
				this.chkClearPrivacy.Checked = true;
			}
			else
			{
				this.chkClearPrivacy.Checked = false;
			}

			if( ApplicationSettings.CHK_STARTUP == 1 )
			{
				this.chkStartUp.Checked = true;
			}
			else
			{
				this.chkStartUp.Checked = false;
			}
		}

		/// <summary>
		/// The button's DialogResult is OK, so the dialog closes with OK after this handler has
		/// stored each box as 1 when checked, otherwise 0.
		/// </summary>
		private void cmdSet_Click(object sender, System.EventArgs e)
		{
			if( this.chkChkver.Checked )
			{
				VersionCheck.valChkver = 1;
			}
			else
			{
				VersionCheck.valChkver = 0;
			}

			if( this.chkClearPrivacy.Checked )
			{
				SafePrivacy.valClearPrivacy = 1;
			}
			else
			{
				SafePrivacy.valClearPrivacy = 0;
			}
			
			if( this.chkStartUp.Checked )
			{
				ApplicationSettings.CHK_STARTUP = 1;
			}
			else
			{
				ApplicationSettings.CHK_STARTUP = 0;
			}

			// Saving happens after all three flags are assigned, so the save sees the new values.
			ApplicationSettings objSetting = new ApplicationSettings();
			objSetting.SaveSettings();
		}
	}
}
