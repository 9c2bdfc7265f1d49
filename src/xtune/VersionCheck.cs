namespace xtune
{
	public class VersionCheck
	{
		public static int valChkver = 1;
	}
}
