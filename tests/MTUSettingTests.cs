/*
 * On the Win32Windows branch, checks that four MTUSetting values survive a SetSetting and
 * LoadSetting round trip. It then checks that SetDefault gives a TCPWindowsSize of 8760 and a
 * SmallMediumLarge of 3 when loaded again.
 */
using System;
using SystemLib;
using Xunit;

namespace xtune.Tests
{
	public class MTUSettingTests
	{
		[Fact]
		public void Windows9xValuesRoundTripAndReset()
		{
			ApplicationSettings.platID = PlatformID.Win32Windows;
			MTUSetting before = new MTUSetting();
			before.MaxMTU = 1454;
			before.TCPWindowsSize = 64240;
			before.MaxDupAcks = 3;
			before.MaxConnections = 8;
			before.SetSetting();

			MTUSetting after = new MTUSetting();
			after.LoadSetting();
			Assert.Equal(1454, after.MaxMTU);
			Assert.Equal(64240, after.TCPWindowsSize);
			Assert.Equal(3, after.MaxDupAcks);
			Assert.Equal(8, after.MaxConnections);

			after.SetDefault();
			MTUSetting reset = new MTUSetting();
			reset.LoadSetting();
			Assert.Equal(8760, reset.TCPWindowsSize);
			Assert.Equal(3, reset.SmallMediumLarge);
		}
	}
}
