/*
 * Reports total processor usage as a whole-number percentage, with the source chosen by
 * xtune.ApplicationSettings.platID. On NT-family systems, init_CPUInfo creates a shared
 * performance counter that the ProcessorTime getter samples, so init_CPUInfo must run first;
 * otherwise the getter's null access is caught and 0 is returned. On Win9x-family systems the
 * getter reads statistics from the dynamic registry. Any failure yields 0.
 */
using System;
using System.Diagnostics;
using Microsoft.Win32;
//----------------------------------------------------------------------------------------
namespace SystemLib
{
	public class CPUInfo
    {
        /// <summary>
        /// Static, so every instance shares one counter, and each init_CPUInfo call replaces it.
        /// </summary>
        public static PerformanceCounter pcProcessorTime;
        private int valProcessorTime;
        public void init_CPUInfo()
        {
            switch (xtune.ApplicationSettings.platID)
            {
                case PlatformID.Win32Windows:
                    break;
                case PlatformID.Win32NT:
                    try
                    {
                        pcProcessorTime = new PerformanceCounter("Processor", "% Processor Time", "_Total");
                        // A rate counter's first NextValue returns 0 because it needs two samples,
                        // so this read primes it for the getter's first call.
                        pcProcessorTime.NextValue();
                    }
                    catch { }
                    break;
            }
        }
        public int ProcessorTime
        {
            get
            {
                switch (xtune.ApplicationSettings.platID)
                {
                    case PlatformID.Win32Windows:
                        try
                        {
                            // The StartSrv and StartStat values are read and discarded before
                            // StatData is read.
                            RegistryKey keyKernel = Registry.DynData.OpenSubKey(@"PerfStats\StartSrv", false);
                            if (keyKernel != null)
                                keyKernel.GetValue("KERNEL");
                            RegistryKey keyCPUUsage = Registry.DynData.OpenSubKey(@"PerfStats\StartStat", false);
                            if (keyCPUUsage != null)
                                keyCPUUsage.GetValue(@"KERNEL\CPUUsage");
                            RegistryKey keyStatData = Registry.DynData.OpenSubKey(@"PerfStats\StatData", false);
                            if (keyStatData != null)
                            {
                                byte[] valCPUUsage = (byte[])keyStatData.GetValue(@"KERNEL\CPUUsage");
                                // The first byte of the stored value is taken as the percentage.
                                valProcessorTime = valCPUUsage[0];
                                keyStatData.Close();
                            }
                            if (keyKernel != null)
                                keyKernel.Close();
                            if (keyCPUUsage != null)
                                keyCPUUsage.Close();
                        }
                        catch
                        {
                            valProcessorTime = 0;
                        }
                        break;
                    case PlatformID.Win32NT:
                        try
                        {
                            // The cast truncates, so 37.8 becomes 37.
                            valProcessorTime = (int)pcProcessorTime.NextValue();
                        }
                        catch
                        {
                            valProcessorTime = 0;
                        }
                        break;
                }
                // On any other platform no branch runs, and the previous value, initially 0, is
                // returned.
                return valProcessorTime;
            }
        }
	}
}
//----------------------------------------------------------------------------------------
//  EOF
