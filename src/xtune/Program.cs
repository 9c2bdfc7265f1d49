/*
 * Entry point that loads the settings and runs the first-run step, may then show a new-version
 * notice and clear privacy data, and finally runs the main form.
 */
using System;
using System.Windows.Forms;

namespace xtune
{
	public class Program
	{
		[STAThread]
		static void Main()
		{
			ApplicationSettings objSetting = new ApplicationSettings();
			objSetting.LoadSettings();
			objSetting.FirstRunInstallation();
			// Because && short-circuits, CheckVersion's download runs only when valChkver is 1.
			if (VersionCheck.valChkver == 1 && VersionCheck.CheckVersion())
			{
				MessageBox.Show("新しいバージョンが公開されています。\r\n" + ApplicationSettings.MYWEB, "バージョンチェック");
			}
			if (SystemLib.SafePrivacy.valClearPrivacy == 1)
			{
				new SystemLib.SafePrivacy().ClearPrivacy();
			}
			Application.Run(new frmMain());
		}
	}
}
