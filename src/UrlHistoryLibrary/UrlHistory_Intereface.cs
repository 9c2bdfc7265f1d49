/*
 * Declares the COM interfaces of the URL history store so managed code can call it through a
 * runtime-callable wrapper. Strings cross as wide-character pointers. EnumUrls and BindToObject
 * return untyped IUnknown objects, which callers cast to the interface they need.
 */
using System;
using System.Runtime.InteropServices;

namespace UrlHistoryLibrary
{
    [ComImport, Guid("AFA0DC11-C313-11D0-831A-00C04FD5AE38"), 
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IUrlHistoryStg2 : IUrlHistoryStg
	{
		// IUrlHistoryStg's methods are declared here, in their vtable order, so that the two
		// methods of this interface take the slots after them.
		void AddUrl([MarshalAs(UnmanagedType.LPWStr)] string pocsUrl, [MarshalAs(UnmanagedType.LPWStr)] string pocsTitle, int dwFlags);
		void DeleteUrl([MarshalAs(UnmanagedType.LPWStr)] string pocsUrl, int dwFlags);
		/// <summary>
		/// The STATURL buffer is passed as a raw pointer, so the caller allocates it, frees it and
		/// reads the result by hand.
		/// </summary>
		void QueryUrl([MarshalAs(UnmanagedType.LPWStr)] string pocsUrl, int dwFlags, IntPtr lpSTATURL);
		void BindToObject([MarshalAs(UnmanagedType.LPWStr)] string pocsUrl, ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object ppvOut);
		[return: MarshalAs(UnmanagedType.IUnknown)]
		object EnumUrls();

		void AddUrlAndNotify([MarshalAs(UnmanagedType.LPWStr)] string pocsUrl, [MarshalAs(UnmanagedType.LPWStr)] string pocsTitle, int dwFlags, bool fWriteHistory, [MarshalAs(UnmanagedType.IUnknown)] object poctNotify, [MarshalAs(UnmanagedType.IUnknown)] object punkISFolder);
		void ClearHistory();
	}

	[ComImport, Guid("3C374A41-BAE4-11CF-BF7D-00AA006946EE"),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IUrlHistoryStg
	{
	}
}
