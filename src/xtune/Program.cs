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
			if (SystemLib.SafePrivacy.valClearPrivacy == 1)
			{
				new SystemLib.SafePrivacy().ClearPrivacy();
			}
			Application.Run(new frmMain());
		}
	}
}
