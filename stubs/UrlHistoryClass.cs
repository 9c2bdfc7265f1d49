// Stand-in for Windows' URL history COM object (coclass UrlHistory), which Mono cannot create.
// The history is the folder History under WINSTUB_DIR (default $HOME/.winstub).
using System;
using System.IO;

namespace UrlHistoryLibrary
{
	public class UrlHistoryClass : IUrlHistoryStg2
	{
		// The program calls only ClearHistory; the other members are here for the interface.
		public void AddUrl(string pocsUrl, string pocsTitle, int dwFlags) { throw new NotImplementedException(); }
		public void DeleteUrl(string pocsUrl, int dwFlags) { throw new NotImplementedException(); }
		public void QueryUrl(string pocsUrl, int dwFlags, IntPtr lpSTATURL) { throw new NotImplementedException(); }
		public void BindToObject(string pocsUrl, ref Guid riid, out object ppvOut) { throw new NotImplementedException(); }
		public object EnumUrls() { throw new NotImplementedException(); }
		public void AddUrlAndNotify(string pocsUrl, string pocsTitle, int dwFlags, bool fWriteHistory, object poctNotify, object punkISFolder) { throw new NotImplementedException(); }

		public void ClearHistory()
		{
			string dir = Environment.GetEnvironmentVariable("WINSTUB_DIR");
			if (dir == null || dir == "")
			{
				dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".winstub");
			}
			DirectoryInfo history = new DirectoryInfo(Path.Combine(dir, "History"));
			if (!history.Exists)
			{
				return;
			}
			foreach (FileInfo file in history.GetFiles())
			{
				file.Delete();
			}
			foreach (DirectoryInfo sub in history.GetDirectories())
			{
				sub.Delete(true);
			}
		}
	}
}
