using System;
using System.Runtime.InteropServices;

namespace UrlHistoryLibrary
{
    /// <summary>
    /// The GUID and method order must match the COM interface vtable; ClearHistory follows the
    /// inherited methods.
    /// </summary>
    [ComImport, Guid("AFA0DC11-C313-11D0-831A-00C04FD5AE38"), 
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IUrlHistoryStg2 : IUrlHistoryStg
	{
		void ClearHistory();
	}

	[ComImport, Guid("3C374A41-BAE4-11CF-BF7D-00AA006946EE"),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IUrlHistoryStg
	{
	}
}
