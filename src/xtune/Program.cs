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
			Application.Run(new frmMain());
		}
	}
}
