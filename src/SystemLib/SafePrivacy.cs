/*
 * Erases traces of user activity on Windows: the shell's recent-documents list, the Recycle Bin,
 * the URL history through the COM wrapper, and selected entries of the WinINet URL cache.
 * ClearPrivacy runs these steps in a fixed order, each gated by one of the static int flags, which
 * ApplicationSettings loads from and saves to the config file. DelIECache walks the cache with one
 * unmanaged buffer that grows when an entry does not fit, and its own flags decide which kinds of
 * entry it deletes.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using UrlHistoryLibrary;
using System.Runtime.InteropServices.ComTypes;

namespace SystemLib
{
	/// <summary>
	/// Summary description for SafePrivacy.
	/// </summary>
	public class SafePrivacy
	{
		private const int ERROR_INSUFFICIENT_BUFFER = 122;

		/// <summary>
		/// A flag equal to 1 turns its step on; any other value skips it.
		/// </summary>
		public static int valClearPrivacy = 0;
		public static int valClearRecentDocs = 1;
		public static int valEmptyRecycle = 1;
		public static int valDelIEHistory = 1;
		public static int valDelIETempFile = 0;
		public static int valDelIECookie = 0;
		public static int valDelIEVisited = 1;

		private UrlHistoryWrapperClass urlHistory;

		[DllImport("shell32.dll", EntryPoint = "SHAddToRecentDocs")]
		private static extern void SHAddToRecentDocs(uint uFlags, IntPtr pv);

		[DllImport("shell32.dll", EntryPoint = "SHAddToRecentDocs")]
		private static extern void SHAddToRecentDocs(uint uFlags, [MarshalAs(UnmanagedType.LPWStr)] string pv);

		[DllImport("shell32.dll", EntryPoint = "SHEmptyRecycleBin", CharSet = CharSet.Auto)]
		internal static extern uint SHEmptyRecycleBin(IntPtr hWnd, string pszRootPath, uint dwFlags);

		[DllImport("wininet", EntryPoint = "FindFirstUrlCacheGroup", CharSet = CharSet.Auto, SetLastError = true)]
		private static extern IntPtr FindFirstUrlCacheGroup(int dwFlags, int dwFilter, IntPtr lpSearchCondition, int dwSearchCondition, ref long lpGroupId, IntPtr lpReserved);

		[DllImport("wininet", EntryPoint = "FindNextUrlCacheGroup", CharSet = CharSet.Auto, SetLastError = true)]
		private static extern bool FindNextUrlCacheGroup(IntPtr hFind, ref long lpGroupId, IntPtr lpReserved);

		[DllImport("wininet", EntryPoint = "DeleteUrlCacheGroup", CharSet = CharSet.Auto, SetLastError = true)]
		private static extern bool DeleteUrlCacheGroup(long GroupId, int dwFlags, IntPtr lpReserved);

		/// <summary>
		/// When the buffer is too small the call fails and writes the required size into the size
		/// argument, which DelIECache relies on.
		/// </summary>
		[DllImport("wininet", EntryPoint = "FindFirstUrlCacheEntryA", CharSet = CharSet.Auto, SetLastError = true)]
		private static extern IntPtr FindFirstUrlCacheEntry([MarshalAs(UnmanagedType.LPTStr)] string lpszUrlSearchPattern, IntPtr lpFirstCacheEntryInfo, ref int lpdwFirstCacheEntryInfoBufferSize);

		[DllImport("wininet", EntryPoint = "FindNextUrlCacheEntryA", CharSet = CharSet.Auto, SetLastError = true)]
		private static extern bool FindNextUrlCacheEntry(IntPtr hFind, IntPtr lpNextCacheEntryInfo, ref int lpdwNextCacheEntryInfoBufferSize);

		[DllImport("wininet", EntryPoint = "DeleteUrlCacheEntryA", CharSet = CharSet.Auto, SetLastError = true)]
		private static extern bool DeleteUrlCacheEntry(IntPtr lpszUrlName);

		[DllImport("wininet", EntryPoint = "FindCloseUrlCache", CharSet = CharSet.Auto, SetLastError = true)]
		private static extern bool FindCloseUrlCache(IntPtr hEnumHandle);

		public SafePrivacy()
		{
			urlHistory = new UrlHistoryWrapperClass();
		}

		private void ClearRecentDocs()
		{
			// SHARD_PIDL with a null pointer clears the whole recent-documents list instead of
			// adding an item.
			SHAddToRecentDocs((uint)ShellAddRecentDocsFlags.SHARD_PIDL, IntPtr.Zero);
		}

		private void EmptyRecycle()
		{
			// The three flags, ORed to 7, suppress the confirmation dialog, progress UI and sound
			// so emptying needs no user action; the returned result is discarded.
			SHEmptyRecycleBin(IntPtr.Zero, "", (uint)(RecycleFlags.SHERB_NOCONFIRMATION | RecycleFlags.SHERB_NOPROGRESSUI | RecycleFlags.SHERB_NOSOUND));
		}

		public void ClearUrlHistory()
		{
			urlHistory.ClearHistory();
		}

		public void DelIECache()
		{
			INTERNET_CACHE_ENTRY_INFOA entryInfo;
			IntPtr buffer = IntPtr.Zero;
			IntPtr hEnum = IntPtr.Zero;
			int bufferSize = 0;
			string sourceUrl = "";

			// With no buffer and a size of 0 this call only reports the needed size, so the
			// allocation below is exactly large enough for the first entry.
			hEnum = FindFirstUrlCacheEntry(null, IntPtr.Zero, ref bufferSize);
			buffer = Marshal.AllocHGlobal(bufferSize);
			try
			{
				// A zero handle means there is no first entry or the call failed; the early return
				// still passes through finally, which frees the buffer.
				hEnum = FindFirstUrlCacheEntry(null, buffer, ref bufferSize);
				if (hEnum == IntPtr.Zero)
				{
					return;
				}
				while (true)
				{
					entryInfo = (INTERNET_CACHE_ENTRY_INFOA)Marshal.PtrToStructure(buffer, typeof(INTERNET_CACHE_ENTRY_INFOA));
					sourceUrl = Marshal.PtrToStringAnsi(entryInfo.lpszSourceUrlName);

					// An entry counts as a temporary file when its URL contains neither prefix
					// anywhere, while cookie and visited entries must start with theirs. With the
					// defaults (TempFile 0, Cookie 0, Visited 1) only URLs starting with
					// "Visited:" are deleted, and a URL with "Cookie:" in the middle is neither
					// temporary nor a cookie, so it is kept.
					if (valDelIETempFile == 1 && sourceUrl.IndexOf("Cookie:") == -1 && sourceUrl.IndexOf("Visited:") == -1)
					{
						DeleteUrlCacheEntry(entryInfo.lpszSourceUrlName);
					}
					else if (valDelIECookie == 1 && sourceUrl.IndexOf("Cookie:") == 0)
					{
						DeleteUrlCacheEntry(entryInfo.lpszSourceUrlName);
					}
					else if (valDelIEVisited == 1 && sourceUrl.IndexOf("Visited:") == 0)
					{
						DeleteUrlCacheEntry(entryInfo.lpszSourceUrlName);
					}

					// Deletion happens before this call because the next entry overwrites the same
					// buffer. A too-small buffer gets one resize and retry; any other failure,
					// including the end of the list, ends the loop.
					if (!FindNextUrlCacheEntry(hEnum, buffer, ref bufferSize))
					{
						if (Marshal.GetLastWin32Error() != ERROR_INSUFFICIENT_BUFFER)
						{
							break;
						}
						// ReAllocHGlobal can move the block, so the new pointer replaces the old
						// one and finally frees the current block.
						buffer = Marshal.ReAllocHGlobal(buffer, (IntPtr)bufferSize);
						if (!FindNextUrlCacheEntry(hEnum, buffer, ref bufferSize))
						{
							break;
						}
					}
				}
			}
			finally
			{
				if (hEnum != IntPtr.Zero)
				{
					FindCloseUrlCache(hEnum);
				}
				Marshal.FreeHGlobal(buffer);
			}
		}

		/// <summary>
		/// Steps run in order and the empty catch hides any exception, so a step that throws
		/// silently skips every step after it. DelIECache is called whatever the flags say, because
		/// its own flags choose what it deletes.
		/// </summary>
		public void ClearPrivacy()
		{
			try
			{
				if (valClearRecentDocs == 1)
				{
					ClearRecentDocs();
				}
				if (valEmptyRecycle == 1)
				{
					EmptyRecycle();
				}
				if (valDelIEHistory == 1)
				{
					ClearUrlHistory();
				}
				DelIECache();
			}
			catch
			{
			}
		}

		[StructLayout(LayoutKind.Explicit, Size = 80)]
		private struct INTERNET_CACHE_ENTRY_INFOA
		{
			[FieldOffset(0)]
			public uint dwStructSize;
			[FieldOffset(4)]
			public IntPtr lpszSourceUrlName;
			[FieldOffset(8)]
			public IntPtr lpszLocalFileName;
			[FieldOffset(12)]
			public uint CacheEntryType;
			[FieldOffset(16)]
			public uint dwUseCount;
			[FieldOffset(20)]
			public uint dwHitRate;
			[FieldOffset(24)]
			public uint dwSizeLow;
			[FieldOffset(28)]
			public uint dwSizeHigh;
			[FieldOffset(32)]
			public System.Runtime.InteropServices.ComTypes.FILETIME LastModifiedTime;
			[FieldOffset(40)]
			public System.Runtime.InteropServices.ComTypes.FILETIME ExpireTime;
			[FieldOffset(48)]
			public System.Runtime.InteropServices.ComTypes.FILETIME LastAccessTime;
			[FieldOffset(56)]
			public System.Runtime.InteropServices.ComTypes.FILETIME LastSyncTime;
			[FieldOffset(64)]
			public IntPtr lpHeaderInfo;
			[FieldOffset(68)]
			public uint dwHeaderInfoSize;
			[FieldOffset(72)]
			public IntPtr lpszFileExtension;
			[FieldOffset(76)]
			public uint dwReserved;
			/// <summary>
			/// dwReserved and dwExemptDelta share offset 76, overlaying one field and keeping the
			/// struct at 80 bytes.
			/// </summary>
			[FieldOffset(76)]
			public uint dwExemptDelta;
		}

		private enum RecycleFlags : uint
		{
			SHERB_NOCONFIRMATION = 1,
			SHERB_NOPROGRESSUI = 2,
			SHERB_NOSOUND = 4,
		}

		private enum ShellAddRecentDocsFlags : uint
		{
			SHARD_PIDL = 1,
			SHARD_PATHA = 2,
			SHARD_PATHW = 3,
		}
	}
}
