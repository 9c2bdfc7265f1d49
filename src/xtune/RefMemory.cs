namespace xtune
{
	/// <summary>
	/// Memory optimisation settings kept in the config file.
	/// </summary>
	public class RefMemory
	{
		public static int valAutoOptimize = 0;
		public static int valOptimizePerMemory = 0;
		public static int valOptimizeInterval = 0;
		public static int valMemchkPopup = 0;
	}
}
