/*
 * Holds a set of Windows registry tweaks as plain int and string properties, and can load them
 * from the registry, write them back, or reset them to fixed defaults. Loading and saving are
 * separate steps: changing a property does nothing until SetSetting runs.
 * ApplicationSettings.platID decides whether the Memory Management and boot-optimize keys are
 * touched, which happens only on Win32NT. Two Explorer values are handled on both platform
 * families, one under HKEY_LOCAL_MACHINE and one under the current user's hive.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using xtune;

namespace SystemLib
{
	public class SystemSetting
	{
		#region Local Declares
		private int valAlwaysUnloadDLL;
		private int valLinkResolveIgnoreLinkInfo;
		/// <summary>
		/// Starts as an empty string, so SetSetting has a non-null string to write even when
		/// LoadSetting found no key.
		/// </summary>
		private string valBootOptimizeFunction = "";

		private int valDisablePagingExecutive;
		private int valSecondLevelDataCache;
		private int valIoPageLockLimit;
		#endregion

		#region Get/Set
		public int AlwaysUnloadDLL
		{
			get{return valAlwaysUnloadDLL;}
			set{valAlwaysUnloadDLL = value;}
		}

		public int LinkResolveIgnoreLinkInfo
		{
			get{return valLinkResolveIgnoreLinkInfo;}
			set{valLinkResolveIgnoreLinkInfo = value;}
		}

		public int DisablePagingExecutive
		{
			get{return valDisablePagingExecutive;}
			set{valDisablePagingExecutive = value;}
		}

		public string BootOptimizeFunction
		{
			get{return valBootOptimizeFunction;}
			set{valBootOptimizeFunction = value;}
		}

		public int SecondLevelDataCache
		{
			get{return valSecondLevelDataCache;}
			set{valSecondLevelDataCache = value;}
		}

		public int IoPageLockLimit
		{
			get{return valIoPageLockLimit;}
			set{valIoPageLockLimit = value;}
		}
		#endregion

		public void LoadSetting()
		{
			// Errors are swallowed. A failed cast or denied access ends loading early and leaves
			// the remaining properties at their previous values.
			try
			{
				RegistryKey rkey = null;

				#region Win9X & WinNT
				rkey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Explorer", false);
				if(rkey!=null)
				{
					// When the value is absent, the default 0 is used. The (int) cast expects a
					// DWORD, so any other stored type throws into the silent catch.
					AlwaysUnloadDLL = (int)rkey.GetValue("AlwaysUnloadDLL",0);
					rkey.Close();
				}

				rkey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", false);
				if(rkey!=null)
				{
					LinkResolveIgnoreLinkInfo = (int)rkey.GetValue("LinkResolveIgnoreLinkInfo",0);
					rkey.Close();
				}
				#endregion
				
				switch(ApplicationSettings.platID)
				{
					case PlatformID.Win32NT:

						#region Read register
						rkey = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Session Manager\Memory Management", false);
						if(rkey!=null)
						{
							DisablePagingExecutive = (int)rkey.GetValue("DisablePagingExecutive",0);
							SecondLevelDataCache = (int)rkey.GetValue("SecondLevelDataCache",0);
							IoPageLockLimit = (int)rkey.GetValue("IoPageLockLimit",0);
							rkey.Close();
						}

						rkey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Dfrg\BootOptimizeFunction",false);
						if(rkey!=null)
						{
							// The default "Y" applies when the key exists but has no Enable value.
							// When the key itself is missing, the property keeps its current
							// value, which is "" on a fresh instance.
							BootOptimizeFunction = (string)rkey.GetValue("Enable","Y");
							rkey.Close();
						}
						#endregion
					
						break;
					
					case PlatformID.Win32Windows:

						break;
				}
			}
			catch
			{

			}
		}

		/// <summary>
		/// Writes under HKEY_LOCAL_MACHINE need administrator rights; without them the first write
		/// throws, nothing after it is written and the message is shown to the user.
		/// </summary>
		public void SetSetting()
		{
			try
			{
				RegistryKey rkey = null;

				// The Win32NT writes run first, so a failure there also skips the Explorer values
				// below.
				switch(ApplicationSettings.platID)
				{
					case PlatformID.Win32NT:
						#region Write register
						rkey = Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Control\Session Manager\Memory Management");
						if(rkey!=null)
						{
							// Int properties are stored as DWORD values; BootOptimizeFunction
							// below is stored as a string value.
							rkey.SetValue("DisablePagingExecutive",DisablePagingExecutive);
							rkey.SetValue("SecondLevelDataCache",SecondLevelDataCache);
							rkey.SetValue("IoPageLockLimit",IoPageLockLimit);
							rkey.Close();
						}

						rkey = Registry.LocalMachine.CreateSubKey(@"Software\Microsoft\Dfrg\BootOptimizeFunction");
						if(rkey!=null)
						{
							rkey.SetValue("Enable",BootOptimizeFunction);
							rkey.Close();
						}
						#endregion
						
						break;
					
					case PlatformID.Win32Windows:

						break;
                }

				#region Win9X & WinNT
				rkey = Registry.LocalMachine.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Explorer");
				if(rkey!=null)
				{
					rkey.SetValue("AlwaysUnloadDLL",AlwaysUnloadDLL);
					rkey.Close();
				}

				rkey = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer");
				if(rkey!=null)
				{
					rkey.SetValue("LinkResolveIgnoreLinkInfo",LinkResolveIgnoreLinkInfo);
					rkey.Close();
				}
				#endregion
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		public void SetDefault()
		{
			try
			{
				RegistryKey rkey = null;

				switch(ApplicationSettings.platID)
				{
					case PlatformID.Win32NT:
						#region Write register
						rkey = Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Control\Session Manager\Memory Management");
						if(rkey!=null)
						{
							// A reset writes explicit zeros rather than deleting these values.
							rkey.SetValue("DisablePagingExecutive",0);
							rkey.SetValue("SecondLevelDataCache",0);
							rkey.SetValue("IoPageLockLimit",0);
							rkey.Close();
						}

						rkey = Registry.LocalMachine.CreateSubKey(@"Software\Microsoft\Dfrg\BootOptimizeFunction");
						if(rkey!=null)
						{
							rkey.SetValue("Enable","Y");
							rkey.Close();
						}
						#endregion
						
						break;
					
					case PlatformID.Win32Windows:

						break;
                }

				#region Win9X & WinNT

				rkey = Registry.LocalMachine.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Explorer");
				if(rkey!=null)
				{
					rkey.SetValue("AlwaysUnloadDLL",0);
					rkey.Close();
				}

				// The key is opened, not created, so nothing is done when it is absent. Passing
				// false to DeleteValue lets an already missing value pass without error.
				rkey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", true);
				if(rkey!=null)
				{
					rkey.DeleteValue("LinkResolveIgnoreLinkInfo", false);
					rkey.Close();
				}
				#endregion
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

	}//End of the class
}
