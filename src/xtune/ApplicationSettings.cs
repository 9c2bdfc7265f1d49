/*
 * Keeps the program's settings in static fields and moves them between the Windows Run key, the
 * XML config file and the classes that use them. The constructor builds paths from the executing
 * assembly's folder, so it must run before LoadSettings or SaveSettings, which read and write
 * through those paths. LoadSettings records the OS version, derives CHK_STARTUP from the Run key
 * and parses appSettings into fields here and in other classes; SaveSettings does the reverse,
 * writing the Run key and rewriting each known add value in the config file.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using Microsoft.Win32;
using SystemLib;

namespace xtune
{
	/// <summary>
	/// ApplicationSettings ÁöĄoé•ÔźĹ“īįé•ÔčĹÔčÄé•“Ź„é•ÔłŅ„Āß„Āô„Äā
	/// </summary>
	public class ApplicationSettings
	{
		public const int NOWVER = 71000;
		public const string MYWEB = "http://zennolor.example/";
		public static PlatformID platID = PlatformID.Win32Windows;
		public static int platMajor = 0;
		public static int platMinor = 0;
		/// <summary>
		/// 1 means the Run value points at this executable and 0 means there is no value;
		/// SaveSettings changes the registry only for these two values.
		/// </summary>
		public static int CHK_STARTUP = 0;
		public static int valFirstRun = 0;
		public static int valInetSelect = 0;
		public static string JWORDPATH = "";
		public const string URL_FAQ = "http://dl.zennolor.example/faq.htm";
		public const string URL_REPORT = "http://dl.zennolor.example/report.htm";
		public const string URL_JWordUninst = "http://www.jword.jp/install/setup-5.htm?disp=default&agent=&partner=AP";
		public const string URL_JWord = "http://zennolor.example/partner/jword/";
		public const string DEF_NTPSERVER = "ntp.jst.mfeed.ad.jp";
		public const string VERDAT = "http://dl.zennolor.example/xtune_ver.htm";
		public const string CONFPATH = "xtune.exe.config" ;//APPLICATION CONFIG FILE NAME
		public const string EXEPATH = "xtune.exe"; //APPLICATION PATH

		private const string RUNKEY = "Software\\Microsoft\\Windows\\CurrentVersion\\Run";
		private const string RUNVALUE = "X-TUNE";

		private string appConfigPath;
		private string appEXEPath;

		public ApplicationSettings()
		{
			// Paths come from the assembly's folder rather than the working directory, so they
			// hold however the program is launched.
			Assembly asm = Assembly.GetExecutingAssembly();
			string appDir = Path.GetDirectoryName(asm.Location);
			appConfigPath = appDir + "\\" + CONFPATH;
			appEXEPath = appDir + "\\" + EXEPATH;
			JWORDPATH = appDir + "\\plugin.exe";
		}

		public void FirstRunInstallation()
		{
			if (valFirstRun == 0)
			{
				frmReadme readme = new frmReadme();
				readme.ShowDialog();
				readme.Dispose();
			}
		}

		public void SaveSettings()
		{
			try
			{
				// Case 0 deletes the value, passing false so a missing value does not throw; case
				// 1 creates the key if needed and stores the executable path.
				switch (CHK_STARTUP)
				{
					case 0:
						using (RegistryKey runKey = Registry.CurrentUser.OpenSubKey(RUNKEY, true))
						{
							if (runKey != null)
							{
								runKey.DeleteValue(RUNVALUE, false);
								runKey.Close();
							}
						}
						break;
					case 1:
						using (RegistryKey runKey = Registry.CurrentUser.CreateSubKey(RUNKEY))
						{
							if (runKey != null)
							{
								runKey.SetValue(RUNVALUE, appEXEPath);
								runKey.Close();
							}
						}
						break;
				}

				XmlDocument doc = new XmlDocument();
				// A null resolver keeps the parser from fetching external resources such as DTDs
				// while loading.
				doc.XmlResolver = null;
				doc.Load(appConfigPath);
				foreach (XmlNode node in doc["configuration"]["appSettings"])
				{
					if (!node.Name.Equals("add"))
					{
						continue;
					}
					// An <add> without a key or value attribute throws here, and the catch
					// shows the message with the registry already changed and nothing saved.
					string key = node.Attributes.GetNamedItem("key").Value;
					// Keys that GetSettingValue does not know return null, so their values stay as
					// they were in the file.
					string value = GetSettingValue(key);
					if (value != null)
					{
						node.Attributes.GetNamedItem("value").Value = value;
					}
				}
				doc.Save(appConfigPath);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Its keys mirror the ones LoadSettings parses, so a new setting needs an entry in both to
		/// round-trip through the config file.
		/// </summary>
		private static string GetSettingValue(string key)
		{
			switch (key)
			{
				case "valAutoOptimize": return RefMemory.valAutoOptimize.ToString();
				case "valOptimizePerMemory": return RefMemory.valOptimizePerMemory.ToString();
				case "valOptimizeInterval": return RefMemory.valOptimizeInterval.ToString();
				case "valClearRecentDocs": return SafePrivacy.valClearRecentDocs.ToString();
				case "valEmptyRecycle": return SafePrivacy.valEmptyRecycle.ToString();
				case "valDelIEHistory": return SafePrivacy.valDelIEHistory.ToString();
				case "valDelIETempFile": return SafePrivacy.valDelIETempFile.ToString();
				case "valDelIECookie": return SafePrivacy.valDelIECookie.ToString();
				case "valDelIEVisited": return SafePrivacy.valDelIEVisited.ToString();
				case "valMemchkPopup": return RefMemory.valMemchkPopup.ToString();
				case "valChkver": return VersionCheck.valChkver.ToString();
				case "valClearPrivacy": return SafePrivacy.valClearPrivacy.ToString();
				case "valFirstRun": return valFirstRun.ToString();
				case "valInetSelect": return valInetSelect.ToString();
				case "valAutoTimeSync": return TimeSync.Synchronizer.valAutoTimeSync.ToString();
				case "valAutoTimeSyncInterval": return TimeSync.Synchronizer.valAutoTimeSyncInterval.ToString();
				case "strNTPServer": return TimeSync.Synchronizer.strNTPServer.ToString();
				default: return null;
			}
		}

		public void LoadSettings()
		{
			try
			{
				platID = Environment.OSVersion.Platform;
				platMajor = Environment.OSVersion.Version.Major;
				platMinor = Environment.OSVersion.Version.Minor;

				using (RegistryKey runKey = Registry.CurrentUser.OpenSubKey(RUNKEY, false))
				{
					if (runKey != null)
					{
						// A missing value reads as empty and gives 0, an exact match gives 1, and
						// any other path is overwritten with this one and gives 1; for example, a
						// value naming a copy in another folder is repointed here. The comparison
						// is case-sensitive. When the Run key does not exist, CHK_STARTUP keeps
						// its current value.
						string registered = (string)runKey.GetValue(RUNVALUE, "");
						if (registered == "")
						{
							CHK_STARTUP = 0;
						}
						else if (registered == appEXEPath)
						{
							CHK_STARTUP = 1;
						}
						else
						{
							using (RegistryKey writeKey = Registry.CurrentUser.CreateSubKey(RUNKEY))
							{
								if (writeKey != null)
								{
									writeKey.SetValue(RUNVALUE, appEXEPath);
								}
							}
							CHK_STARTUP = 1;
						}
						runKey.Close();
					}
				}

				// Fields are assigned in order and the empty catch swallows failures, so a missing
				// key (null to int.Parse) or a non-numeric value leaves that field and every later
				// one at its earlier value; if valChkver were "x", the memory and privacy flags
				// above it would load and everything from valChkver on would keep its default.
				NameValueCollection appSettings = ConfigurationSettings.AppSettings;
				RefMemory.valAutoOptimize = int.Parse(appSettings["valAutoOptimize"]);
				RefMemory.valOptimizePerMemory = int.Parse(appSettings["valOptimizePerMemory"]);
				RefMemory.valOptimizeInterval = int.Parse(appSettings["valOptimizeInterval"]);
				SafePrivacy.valClearRecentDocs = int.Parse(appSettings["valClearRecentDocs"]);
				SafePrivacy.valEmptyRecycle = int.Parse(appSettings["valEmptyRecycle"]);
				SafePrivacy.valDelIEHistory = int.Parse(appSettings["valDelIEHistory"]);
				SafePrivacy.valDelIETempFile = int.Parse(appSettings["valDelIETempFile"]);
				SafePrivacy.valDelIECookie = int.Parse(appSettings["valDelIECookie"]);
				SafePrivacy.valDelIEVisited = int.Parse(appSettings["valDelIEVisited"]);
				RefMemory.valMemchkPopup = int.Parse(appSettings["valMemchkPopup"]);
				VersionCheck.valChkver = int.Parse(appSettings["valChkver"]);
				SafePrivacy.valClearPrivacy = int.Parse(appSettings["valClearPrivacy"]);
				valFirstRun = int.Parse(appSettings["valFirstRun"]);
				valInetSelect = int.Parse(appSettings["valInetSelect"]);
				TimeSync.Synchronizer.valAutoTimeSync = int.Parse(appSettings["valAutoTimeSync"]);
				TimeSync.Synchronizer.valAutoTimeSyncInterval = int.Parse(appSettings["valAutoTimeSyncInterval"]);
				// The server name is taken as text with no parsing.
				TimeSync.Synchronizer.strNTPServer = appSettings["strNTPServer"].ToString();
			}
			catch
			{
			}
		}
	}
}
