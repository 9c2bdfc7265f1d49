/*
 * Wraps the COM URL history object behind its IUrlHistoryStg2 interface so SafePrivacy can clear
 * history; the constructor creates the object and Dispose releases it.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace UrlHistoryLibrary
{
	/// <summary>
	/// UrlHistoryWrapperClass ŚģüŤ£Ö„Āß„Āô„Äā
	/// </summary>
	public class UrlHistoryWrapperClass
	{
		private UrlHistoryClass urlHistory;
		private IUrlHistoryStg2 obj;

		public UrlHistoryWrapperClass()
		{
			urlHistory = new UrlHistoryClass();
			obj = (IUrlHistoryStg2)urlHistory;
		}

		public void Dispose()
		{
			Marshal.ReleaseComObject(obj);
			urlHistory = null;
		}

		public void ClearHistory()
		{
			obj.ClearHistory();
		}
	}
}
