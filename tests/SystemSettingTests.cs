/*
 * Checks that SystemSetting.SetDefault returns values to their defaults. It also checks that
 * saving on the Unix platform changes only the two Explorer values. Load builds a new instance and
 * reads the values back.
 */
using System;
using Microsoft.Win32;
using SystemLib;
using Xunit;

namespace xtune.Tests
{
	public class SystemSettingTests
	{
		static SystemSetting Load()
		{
			SystemSetting setting = new SystemSetting();
			setting.LoadSetting();
			return setting;
		}

		[Fact]
		public void SetDefaultResetsAndUnixWritesOnlyExplorerValues()
		{
			ApplicationSettings.platID = PlatformID.Win32NT;
			SystemSetting changed = new SystemSetting();
			changed.LinkResolveIgnoreLinkInfo = 1;
			changed.DisablePagingExecutive = 1;
			changed.SecondLevelDataCache = 256;
			changed.BootOptimizeFunction = "N";
			changed.SetSetting();

			// A fresh instance is used for the reset, so the values SetDefault writes do not
			// depend on what changed holds.
			new SystemSetting().SetDefault();
			SystemSetting reset = Load();
			Assert.Equal(0, reset.DisablePagingExecutive);
			Assert.Equal(0, reset.SecondLevelDataCache);
			Assert.Equal("Y", reset.BootOptimizeFunction);
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer"))
			{
				Assert.Null(key.GetValue("LinkResolveIgnoreLinkInfo"));
			}

			// changed still carries DisablePagingExecutive = 1 and BootOptimizeFunction "N", but
			// after this Unix save they are expected to keep their reset values 0 and "Y". Only
			// AlwaysUnloadDLL and LinkResolveIgnoreLinkInfo change. platID goes back to Win32NT
			// before loading so that every value is read.
			ApplicationSettings.platID = PlatformID.Unix;
			changed.AlwaysUnloadDLL = 1;
			changed.SetSetting();
			ApplicationSettings.platID = PlatformID.Win32NT;
			SystemSetting unix = Load();
			Assert.Equal(1, unix.AlwaysUnloadDLL);
			Assert.Equal(1, unix.LinkResolveIgnoreLinkInfo);
			Assert.Equal(0, unix.DisablePagingExecutive);
			Assert.Equal("Y", unix.BootOptimizeFunction);
		}
	}
}
