namespace TimeSync
{
	/// <summary>
	/// Time synchronisation settings kept in the config file.
	/// </summary>
	public class Synchronizer
	{
		public static int valAutoTimeSync = 0;
		public static int valAutoTimeSyncInterval = 0;
		public static string strNTPServer = xtune.ApplicationSettings.DEF_NTPSERVER;
	}
}
