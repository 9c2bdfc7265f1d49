using System;
using System.Net;

namespace xtune
{
	public class VersionCheck
	{
		public static int valChkver = 1;

		/// <summary>
		/// Whether the version number published at VERDAT is above NOWVER. Any failure, such as no
		/// network or a text that is not a number, gives false.
		/// </summary>
		public static bool CheckVersion()
		{
			try
			{
				using (WebClient client = new WebClient())
				{
					string published = client.DownloadString(ApplicationSettings.VERDAT);
					return int.Parse(published.Trim()) > ApplicationSettings.NOWVER;
				}
			}
			catch
			{
				return false;
			}
		}
	}
}
