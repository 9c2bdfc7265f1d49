/*
 * Drives the application's forms the way a user would and checks what each button click writes.
 * Every test shows a form, reaches its private controls through Helpers.Field, sets boxes and
 * numbers, and presses a button with PerformClick. It then reads the results back through the
 * static settings, the saved config file, the registry, or the settings classes' own LoadSetting.
 * Tests that save to the config file run inside Helpers.KeepConfig, so the file is restored
 * afterwards. The tests share static fields such as ApplicationSettings.platID and live registry
 * keys, which is why parallel test runs are turned off for the assembly.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using SystemLib;
using Xunit;

namespace xtune.Tests
{
	public class FormTests
	{
		[Fact]
		public void SettingDialogSavesItsThreeBoxes()
		{
			Helpers.KeepConfig(() =>
			{
				// Runs twice, first with on = 1 and then with on = 0. Each pass first sets the
				// three statics to the opposite value, so the assertions can only pass if the
				// click wrote them. For example, with on = 1 they start at 0, the boxes are
				// checked, and all three must read 1 afterwards.
				foreach (int on in new int[] { 1, 0 })
				{
					VersionCheck.valChkver = 1 - on;
					SafePrivacy.valClearPrivacy = 1 - on;
					ApplicationSettings.CHK_STARTUP = 1 - on;
					using (frmSetting form = new frmSetting())
					{
						// The form must be shown first, because Button.PerformClick does nothing
						// when the button cannot be selected, and the buttons on a hidden form
						// cannot be.
						form.Show();
						Helpers.Field<CheckBox>(form, "chkChkver").Checked = on == 1;
						Helpers.Field<CheckBox>(form, "chkClearPrivacy").Checked = on == 1;
						Helpers.Field<CheckBox>(form, "chkStartUp").Checked = on == 1;
						Helpers.Field<Button>(form, "cmdSet").PerformClick();
					}

					Assert.Equal(on, VersionCheck.valChkver);
					Assert.Equal(on, SafePrivacy.valClearPrivacy);
					Assert.Equal(on, ApplicationSettings.CHK_STARTUP);
					// The startup box is checked through the Run key: the X-TUNE value must be
					// there when on is 1 and absent when on is 0.
					using (RegistryKey run = Registry.CurrentUser.OpenSubKey(ApplicationSettingsTests.RunKey))
					{
						Assert.Equal(on == 1, run.GetValue("X-TUNE") != null);
					}
					// The config file stores these flags as the strings "1" and "0", so
					// on.ToString() gives the expected text.
					Assert.Equal(on.ToString(), Helpers.ConfigValue("valChkver"));
					Assert.Equal(on.ToString(), Helpers.ConfigValue("valClearPrivacy"));
				}
			});
		}

		[Fact]
		public void ReadmeOkSavesFirstRun()
		{
			Helpers.KeepConfig(() =>
			{
				// Starting from 0 means a saved "1" can only come from the OK click.
				ApplicationSettings.valFirstRun = 0;
				using (frmReadme form = new frmReadme())
				{
					form.Show();
					Helpers.Field<Button>(form, "cmdOK").PerformClick();
				}
				Assert.Equal("1", Helpers.ConfigValue("valFirstRun"));
			});
		}

		[Fact]
		public void MainWindowShowsFiguresAndClearsWhatIsChecked()
		{
			ApplicationSettings.platID = PlatformID.Win32NT;
			// Makes a fresh directory of files to be cleared and points WINSTUB_DIR at it before
			// the form is built.
			string dir = PrivacyTests.MakeWinstub();
			Helpers.KeepConfig(() =>
			{
				using (frmMain form = new frmMain())
				{
					form.Show();
					// The pattern is anchored at both ends, so it fails only when the memory label
					// reads exactly "0 / 0 MB".
					Assert.DoesNotMatch("^0 / 0 MB$", Helpers.Field<Label>(form, "lblPhys").Text);
					// Only recent documents and temporary files are selected. The assertions below
					// expect just those two to go, while the recycle bin folder and the visited
					// entry stay.
					Helpers.Field<CheckBox>(form, "chkClearRecentDocs").Checked = true;
					Helpers.Field<CheckBox>(form, "chkEmptyRecycle").Checked = false;
					Helpers.Field<CheckBox>(form, "chkDelIEHistory").Checked = false;
					Helpers.Field<CheckBox>(form, "chkDelIETempFile").Checked = true;
					Helpers.Field<CheckBox>(form, "chkDelIECookie").Checked = false;
					Helpers.Field<CheckBox>(form, "chkDelIEVisited").Checked = false;
					// The timer is armed before the click, because PerformClick does not return
					// until the handler finishes, and the handler waits on the message box. The
					// box's own message loop lets the timer fire and answer it.
					Helpers.AnswerMessageBox();
					Helpers.Field<Button>(form, "cmdClearPrivacy").PerformClick();
				}
				Assert.False(PrivacyTests.Has(dir, "Recent", "doc.lnk"));
				Assert.True(PrivacyTests.Has(dir, "RecycleBin", "folder"));
				Assert.False(PrivacyTests.Has(dir, "Cache", "temp"));
				Assert.True(PrivacyTests.Has(dir, "Cache", "visited"));
				// The click also saves the box states: the unchecked recycle box is stored as "0"
				// and the checked temp-file box as "1".
				Assert.Equal("0", Helpers.ConfigValue("valEmptyRecycle"));
				Assert.Equal("1", Helpers.ConfigValue("valDelIETempFile"));
			});
		}

		[Fact]
		public void InetSettingDialogShowsAndWritesTheRegistry()
		{
			ApplicationSettings.platID = PlatformID.Win32NT;
			string adapter = @"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters\Interfaces\{5B1F0C2E-8A41-4C3D-9E77-2D6A3F10B9C4}";
			// Creates the adapter key under HKLM so the MTU write has somewhere to go. The test
			// reads the MTU value back from this key further down.
			Registry.LocalMachine.CreateSubKey(adapter).Close();
			MTUSetting before = new MTUSetting();
			before.MaxMTU = 1400;
			// 86400 seconds is one day, so the form is expected to open with the day option
			// selected.
			before.DNSCacheTime = 86400;
			before.SetSetting();

			using (frmInetSetting form = new frmInetSetting())
			{
				form.Show();
				Assert.Equal(1400m, Helpers.Field<NumericUpDown>(form, "nudMaxMTU").Value);
				Assert.True(Helpers.Field<RadioButton>(form, "rdoDNSCacheTime_day").Checked);

				Helpers.Field<NumericUpDown>(form, "nudMaxMTU").Value = 1300;
				Helpers.Field<NumericUpDown>(form, "nudTCPWindowSize").Value = 64240;
				Helpers.Field<CheckBox>(form, "chkWindowScaling").Checked = true;
				// Choosing the custom option means the number in nudDNSCacheTime is what gets
				// saved, which is why DNSCacheTime reads back as 30.
				Helpers.Field<RadioButton>(form, "rdoDNSCacheTime_custom").Checked = true;
				Helpers.Field<NumericUpDown>(form, "nudDNSCacheTime").Value = 30;
				Helpers.Field<NumericUpDown>(form, "nudMaxConnections").Value = 10;
				Helpers.Field<NumericUpDown>(form, "nudLargeBufferSize").Value = 8192;
				Helpers.Field<NumericUpDown>(form, "nudMidiumBufferSize").Value = 3008;
				Helpers.Field<NumericUpDown>(form, "nudSmallBufferSize").Value = 256;
				Helpers.Field<Button>(form, "cmdSet").PerformClick();
			}

			MTUSetting after = new MTUSetting();
			after.LoadSetting();
			Assert.Equal(1300, after.MaxMTU);
			Assert.Equal(64240, after.TCPWindowsSize);
			// Checking the window-scaling box is expected to be saved as Tcp1323Opts = 1.
			Assert.Equal(1, after.Tcp1323Opts);
			Assert.Equal(30, after.DNSCacheTime);
			Assert.Equal(10, after.MaxConnections);
			Assert.Equal(8192, after.LargeBufferSize);
			Assert.Equal(3008, after.MediumBufferSize);
			Assert.Equal(256, after.SmallBufferSize);
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(adapter))
			{
				Assert.Equal(1300, key.GetValue("MTU"));
			}
			// Saves 3600 directly, then opens a new form to check that the number box shows the
			// stored value.
			after.DNSCacheTime = 3600;
			after.SetSetting();
			using (frmInetSetting form = new frmInetSetting())
			{
				form.Show();
				Assert.Equal(3600m, Helpers.Field<NumericUpDown>(form, "nudDNSCacheTime").Value);
			}

			// After SetDefault, the TcpWindowSize value must be gone from the Parameters key.
			after.SetDefault();
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters"))
			{
				Assert.Null(key.GetValue("TcpWindowSize"));
			}
			MTUSetting reset = new MTUSetting();
			// MaxMTU is zeroed before loading, so the 1500 can only come from LoadSetting after
			// the reset.
			reset.MaxMTU = 0;
			reset.LoadSetting();
			Assert.Equal(1500, reset.MaxMTU);
		}
	

		[Fact]
		public void SystemSettingDialogWritesWhatItShows()
		{
			ApplicationSettings.platID = PlatformID.Win32NT;
			// Resets first, so the form opens in the default state, where the boot-optimize box
			// shows checked.
			new SystemSetting().SetDefault();
			using (frmSystemSetting form = new frmSystemSetting())
			{
				form.Show();
				Assert.True(Helpers.Field<CheckBox>(form, "chkBootOptimizeFunction").Checked);
				Helpers.Field<CheckBox>(form, "chkAlwaysUnloadDLL").Checked = true;
				Helpers.Field<CheckBox>(form, "chkLinkResolveIgnoreLinkInfo").Checked = true;
				Helpers.Field<CheckBox>(form, "chkDisablePagingExecutive").Checked = true;
				Helpers.Field<CheckBox>(form, "chkBootOptimizeFunction").Checked = false;
				Helpers.Field<NumericUpDown>(form, "nudSecondLevelDataCache").Value = 512;
				// int.MaxValue checks that the largest value the box can hold survives the round
				// trip.
				Helpers.Field<NumericUpDown>(form, "nudIoPageLockLimit").Value = int.MaxValue;
				Helpers.Field<Button>(form, "cmdSet").PerformClick();
			}

			SystemSetting after = new SystemSetting();
			after.LoadSetting();
			Assert.Equal(1, after.AlwaysUnloadDLL);
			Assert.Equal(1, after.LinkResolveIgnoreLinkInfo);
			Assert.Equal(1, after.DisablePagingExecutive);
			// BootOptimizeFunction is kept as "Y" or "N", so clearing the box must read back as
			// "N".
			Assert.Equal("N", after.BootOptimizeFunction);
			Assert.Equal(512, after.SecondLevelDataCache);
			Assert.Equal(int.MaxValue, after.IoPageLockLimit);
		}
	}
}
