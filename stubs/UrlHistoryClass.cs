// Stand-in for Windows' URL history COM object (coclass UrlHistory), which Mono cannot create.
// The history is the folder History under WINSTUB_DIR (default $HOME/.winstub).
using System;
using System.IO;

namespace UrlHistoryLibrary
{
	public class UrlHistoryClass : IUrlHistoryStg2
	{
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
