/*
 * xUnit tests of ApplicationSettings. One checks that SaveSettings does not add back a key removed
 * from the config, yet still writes a key that is present. The other checks that LoadSettings, on
 * finding an X-TUNE Run value under HKCU, sets CHK_STARTUP to 1 and points that value at xtune.exe
 * in the config's folder.
 */
using System;
using System.IO;
using System.Xml;
using Microsoft.Win32;
using SystemLib;
using Xunit;

namespace xtune.Tests
{
	public class ApplicationSettingsTests
	{
		public const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";

		[Fact]
		public void SaveSettingsRewritesOnlyKeysInTheConfig()
		{
			Helpers.KeepConfig(() =>
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(Helpers.ConfigPath);
				XmlNode chkver = doc.SelectSingleNode("//appSettings/add[@key='valChkver']");
				chkver.ParentNode.RemoveChild(chkver);
				doc.Save(Helpers.ConfigPath);
				ApplicationSettings.CHK_STARTUP = 2;
				// 0 differs from the default of 1, so any write of this key would show up.
				VersionCheck.valChkver = 0;
				SafePrivacy.valClearPrivacy = 1;

				new ApplicationSettings().SaveSettings();

				Assert.Null(Helpers.ConfigValue("valChkver"));
				Assert.Equal("1", Helpers.ConfigValue("valClearPrivacy"));
			});
			// Static flags outlive the test, so this one is put back to 0 afterwards.
			SafePrivacy.valClearPrivacy = 0;
		}

		[Fact]
		public void LoadSettingsPointsAForeignRunValueAtThisExe()
		{
			using (RegistryKey run = Registry.CurrentUser.CreateSubKey(RunKey))
			{
				run.SetValue("X-TUNE", @"C:\old\xtune.exe");
			}
			ApplicationSettings.CHK_STARTUP = 0;

			new ApplicationSettings().LoadSettings();

			Assert.Equal(1, ApplicationSettings.CHK_STARTUP);
			using (RegistryKey run = Registry.CurrentUser.OpenSubKey(RunKey, true))
			{
				Assert.Equal(Path.GetDirectoryName(Helpers.ConfigPath) + "\\xtune.exe", run.GetValue("X-TUNE"));
				// The value is removed so that later runs start without it.
				run.DeleteValue("X-TUNE");
			}
		}
	}
}
