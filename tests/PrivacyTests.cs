/*
 * Checks that SafePrivacy.ClearPrivacy removes only what its static flags select. MakeWinstub
 * builds a new temporary directory for each run and exports its path through WINSTUB_DIR.
 * FormTests also uses MakeWinstub, together with Has.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using SystemLib;
using UrlHistoryLibrary;
using Xunit;

namespace xtune.Tests
{
	public class PrivacyTests
	{
		/// <summary>
		/// A fresh WINSTUB_DIR for the stand-ins, holding one item in each folder they empty and
		/// four URL cache entries.
		/// </summary>
		public static string MakeWinstub()
		{
			// A GUID in the name keeps each call's directory separate, so items deleted in one
			// pass do not affect the next.
			string dir = Path.Combine(Path.GetTempPath(), "winstub-" + Guid.NewGuid().ToString("N"));
			foreach (string folder in new string[] { "Recent", "RecycleBin", "History", "Cache" })
			{
				Directory.CreateDirectory(Path.Combine(dir, folder));
			}
			File.WriteAllText(Path.Combine(dir, "Recent", "doc.lnk"), "");
			Directory.CreateDirectory(Path.Combine(dir, "RecycleBin", "folder"));
			File.WriteAllText(Path.Combine(dir, "RecycleBin", "folder", "old.txt"), "");
			File.WriteAllText(Path.Combine(dir, "History", "index.dat"), "");
			// The cookie and visited files each hold one entry. The other file holds a cookie-like
			// entry behind an "x " prefix, and it must survive every clearing pass.
			File.WriteAllText(Path.Combine(dir, "Cache", "cookie"), "Cookie:user@example.com/\n");
			File.WriteAllText(Path.Combine(dir, "Cache", "visited"), "Visited: user@http://example.com/\n");
			File.WriteAllText(Path.Combine(dir, "Cache", "temp"), "http://example.com/a.png\n");
			File.WriteAllText(Path.Combine(dir, "Cache", "other"), "x Cookie:user@example.com/\n");
			// Each call overwrites the variable, so it always names the most recent directory.
			Environment.SetEnvironmentVariable("WINSTUB_DIR", dir);
			return dir;
		}

		public static bool Has(string dir, string folder, string name)
		{
			// Counts a path as present whether it is a file or a directory.
			return File.Exists(Path.Combine(dir, folder, name)) || Directory.Exists(Path.Combine(dir, folder, name));
		}

		static void SetFlags(int steps, int temp, int cookie, int visited)
		{
			SafePrivacy.valClearRecentDocs = steps;
			SafePrivacy.valEmptyRecycle = steps;
			SafePrivacy.valDelIEHistory = steps;
			SafePrivacy.valDelIETempFile = temp;
			SafePrivacy.valDelIECookie = cookie;
			SafePrivacy.valDelIEVisited = visited;
		}

		[Fact]
		public void ClearPrivacyDeletesWhatTheFlagsName()
		{
			string dir = MakeWinstub();
			// With every flag at zero nothing may be removed, and all four cache files stay.
			SetFlags(0, 0, 0, 0);
			new SafePrivacy().ClearPrivacy();
			Assert.True(Has(dir, "Recent", "doc.lnk"));
			Assert.True(Has(dir, "RecycleBin", "folder"));
			Assert.True(Has(dir, "History", "index.dat"));
			Assert.Equal(4, Directory.GetFiles(Path.Combine(dir, "Cache")).Length);

			// The first three steps are on, along with temp files; cookies and visited entries are
			// off.
			SetFlags(1, 1, 0, 0);
			new SafePrivacy().ClearPrivacy();
			Assert.False(Has(dir, "Recent", "doc.lnk"));
			Assert.False(Has(dir, "RecycleBin", "folder"));
			Assert.False(Has(dir, "History", "index.dat"));
			// Only the contents of History are cleared; the folder itself must remain.
			Assert.True(Directory.Exists(Path.Combine(dir, "History")));
			// On Windows the call goes through the tenth slot of the native vtable.
			Assert.Equal(9, Marshal.GetComSlotForMethodInfo(typeof(IUrlHistoryStg2).GetMethod("ClearHistory")));
			Assert.False(Has(dir, "Cache", "temp"));
			Assert.True(Has(dir, "Cache", "cookie"));
			Assert.True(Has(dir, "Cache", "visited"));
			Assert.True(Has(dir, "Cache", "other"));

			// A new directory is needed because the previous pass already deleted the Recent and
			// temp items.
			dir = MakeWinstub();
			SetFlags(0, 0, 1, 1);
			new SafePrivacy().ClearPrivacy();
			Assert.True(Has(dir, "Recent", "doc.lnk"));
			Assert.False(Has(dir, "Cache", "cookie"));
			Assert.False(Has(dir, "Cache", "visited"));
			Assert.True(Has(dir, "Cache", "temp"));
			Assert.True(Has(dir, "Cache", "other"));
		}
	}
}
