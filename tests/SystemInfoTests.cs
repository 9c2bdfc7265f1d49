/*
 * Sets the shared platID to each platform family and checks that MemoryInfo reports a positive
 * total with available memory no larger than it. It also checks that CPUInfo gives a ProcessorTime
 * between 0 and 100 on NT.
 */
using System;
using SystemLib;
using Xunit;

namespace xtune.Tests
{
	public class SystemInfoTests
	{
		[Fact]
		public void MemoryInfoReadsPhysicalMemoryOnBothFamilies()
		{
			foreach (PlatformID platform in new PlatformID[] { PlatformID.Win32NT, PlatformID.Win32Windows })
			{
				ApplicationSettings.platID = platform;
				MemoryInfo info = new MemoryInfo();
				Assert.True(info.TotalPhys > 0);
				Assert.True(info.AvailPhys <= info.TotalPhys);
			}
		}

		[Fact]
		public void CPUInfoGivesAPercentageOnNT()
		{
			ApplicationSettings.platID = PlatformID.Win32NT;
			CPUInfo info = new CPUInfo();
			info.init_CPUInfo();
			// Waits between init_CPUInfo and reading ProcessorTime.
			System.Threading.Thread.Sleep(200);
			Assert.InRange(info.ProcessorTime, 0, 100);
			Assert.NotNull(CPUInfo.pcProcessorTime);
		}
	}
}
