using System.Net.Sockets;

namespace TimeSync
{
	/// <summary>
	/// "Mode" specifies algorithm modes of NTP
	/// </summary>
	public enum _Mode : int
	{
		/// <summary>
		/// Numbers here are this enum's own and are not the mode field values of the NTP packet
		/// header.
		/// </summary>
		SymmetricActive		= 0,
		SymmetricPassive	= 1,
		Client				= 2,
		Server				= 3,
		Broadcast			= 4,
		Unknown				= 5
	}

	/// <summary>
	/// "Stratum" values are the clock levels of the NTP
	/// </summary>
	public enum _Stratum : int
	{
		/// <summary>
		/// Values of 3 and above are all grouped under Reserved in this enum.
		/// </summary>
		Unspecified			= 0,
		PrimaryReference	= 1,
		SecondaryReference	= 2,
		Reserved			= 3
	}

	/// <summary>
	/// "Leap Indicator" specifies types of leap-second process
	/// </summary>
	public enum _LeapIndicator : int
	{
		/// <summary>
		/// Values fit the two-bit leap indicator field, 0 to 3.
		/// </summary>
		NoWarning		= 0,
		LastMinute61	= 1,
		LastMinute59	= 2,
		Alarm			= 3
	}

}
