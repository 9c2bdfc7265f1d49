/*
 * Holds TCP/IP, Winsock buffer, per-server connection and DNS cache tuning values in integer
 * properties, and moves them between those properties and the Windows registry. LoadSetting fills
 * the properties from the registry, SetSetting writes them back, and SetDefault deletes the same
 * registry values so later loads get their fallbacks. Each method switches on
 * xtune.ApplicationSettings.platID: Win32Windows uses the VxD\MSTCP and NetTrans keys, Win32NT
 * uses the Tcpip, AFD and Dnscache keys, and any other platform does nothing. Call LoadSetting
 * before editing the properties, or SetSetting writes the initial field values. Each method shows
 * an exception in a message box instead of throwing.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace SystemLib {
	/// <summary>
	/// An instance is not tied to the registry between calls; values live only in the fields until
	/// SetSetting writes them, and SetDefault does not reset the fields.
	/// </summary>
	public class MTUSetting {
		/// <summary>
		/// Initial values stay in effect when LoadSetting is not called, when a key cannot be
		/// opened, or on an unhandled platform. Most of them match the fallbacks LoadSetting passes
		/// to GetValue, so loading from an empty key leaves them unchanged.
		/// </summary>
		private int valMaxMTU = 1500;
		private int valTCPWindowsSize = 8760;
		private int valDefaultTTL = 128;
		private int valDefaultReceiveWindow = 8192;
		private int valDefaultSendWindow = 8192;
		private int valTransmitWorker = 16;
		private int valLargeBufferSize = 4096;
		private int valMediumBufferSize = 1504;
		private int valSmallBufferSize = 128;
		private int valSmallMediumLarge = 1;
		private int valSackOpts = 1;
		private int valMaxDupAcks = 2;
		private int valTcp1323Opts = 0;
		private int valPMTUBHDetect = 0;
		private int valPMTUDiscovery = 1;
		private int valMaxConnections = 4;
		private int valDNSCacheTime = 1;
		/// <summary>
		/// The properties pass values straight through with no range check, so zero, negative or
		/// oversized numbers set here are written as they are by SetSetting.
		/// </summary>
		public int MaxMTU {
			get { return valMaxMTU; }
			set { valMaxMTU = value; }
		}
		public int TCPWindowsSize {
			get { return valTCPWindowsSize; }
			set { valTCPWindowsSize = value; }
		}
		public int DefaultTTL {
			get { return valDefaultTTL; }
			set { valDefaultTTL = value; }
		}
		public int DefaultSendWindow {
			get { return valDefaultSendWindow; }
			set { valDefaultSendWindow = value; }
		}
		public int DefaultReceiveWindow {
			get { return valDefaultReceiveWindow; }
			set { valDefaultReceiveWindow = value; }
		}
		public int TransmitWorker {
			get { return valTransmitWorker; }
			set { valTransmitWorker = value; }
		}
		public int LargeBufferSize {
			get { return valLargeBufferSize; }
			set { valLargeBufferSize = value; }
		}
		public int MediumBufferSize {
			get { return valMediumBufferSize; }
			set { valMediumBufferSize = value; }
		}
		public int SmallBufferSize {
			get { return valSmallBufferSize; }
			set { valSmallBufferSize = value; }
		}
		public int SmallMediumLarge {
			get { return valSmallMediumLarge; }
			set { valSmallMediumLarge = value; }
		}
		public int SackOpts {
			get { return valSackOpts; }
			set { valSackOpts = value; }
		}
		public int MaxDupAcks {
			get { return valMaxDupAcks; }
			set { valMaxDupAcks = value; }
		}
		public int Tcp1323Opts {
			get { return valTcp1323Opts; }
			set { valTcp1323Opts = value; }
		}
		public int PMTUBHDetect {
			get { return valPMTUBHDetect; }
			set { valPMTUBHDetect = value; }
		}
		public int PMTUDiscovery {
			get { return valPMTUDiscovery; }
			set { valPMTUDiscovery = value; }
		}
		public int MaxConnections {
			get { return valMaxConnections; }
			set { valMaxConnections = value; }
		}
		public int DNSCacheTime {
			get { return valDNSCacheTime; }
			set { valDNSCacheTime = value; }
		}
		
		/// <summary>
		/// Opens each key read-only and copies the values it finds into the properties. A key that
		/// cannot be opened is skipped, and its properties keep their current values. An exception
		/// at any step stops the load there, and fields read before it keep their new values.
		/// </summary>
		public void LoadSetting()
		{
			try
			{
				switch(xtune.ApplicationSettings.platID) {
					// Only the MSTCP values and MaxConnections are read on this platform;
					// DefaultSendWindow, the three buffer sizes, TransmitWorker and DNSCacheTime
					// keep their current values.
					case PlatformID.Win32Windows:
						{
							// SetSetting writes these values as strings, so each one is read
							// through ToString and int.Parse, which also accepts a DWORD; a
							// non-numeric string throws FormatException and ends the load.
							RegistryKey _reg = Registry.LocalMachine.OpenSubKey(@"System\CurrentControlSet\Services\VxD\MSTCP",false);
							if (_reg != null) {
	//My Computer.LOCAL_MACHINE.System.CurrentControlSet.Services.VxD.MSTCP [key]				
								this.MaxMTU = int.Parse(_reg.GetValue("MaxMTU" , "1500").ToString());
								this.DefaultReceiveWindow = int.Parse(_reg.GetValue("DefaultRcvWindow" , 8192).ToString());
								this.TCPWindowsSize = int.Parse(_reg.GetValue("TCPWindowsSize" , 8760).ToString());
								this.DefaultTTL = int.Parse(_reg.GetValue("DefaultTTL" , 128 ).ToString());
								this.PMTUDiscovery = int.Parse(_reg.GetValue("PMTUDiscovery" , 1 ).ToString());
								this.PMTUBHDetect = int.Parse(_reg.GetValue("PMTUBlackHoleDetect" , 0 ).ToString());
								// A missing value gives 3 here, not the field's initial value of
								// 1.
								this.SmallMediumLarge = int.Parse(_reg.GetValue("Size/Small/Medium/Large" , 3 ).ToString());
								this.SackOpts = int.Parse(_reg.GetValue("SackOpts" , 1 ).ToString());
								this.Tcp1323Opts = int.Parse(_reg.GetValue("Tcp1323Opts" , 0 ).ToString());
								// Cast directly because SetSetting writes MaxDupAcks as an int,
								// which the registry stores as a DWORD; a string stored under this
								// name throws InvalidCastException.
								this.MaxDupAcks = (int)_reg.GetValue("MaxDupAcks" , 2);
								_reg.Close();
							}
	//My Computer.CURRENT_USER.Software.Microsoft.Windows.CurrentVersion.Internet Settings [value]
							RegistryKey _reg2  = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings",false);
							// Only the current user's value is read, although SetSetting also
							// writes it under the .DEFAULT profile.
							if (_reg2 != null) {
								this.MaxConnections = int.Parse(_reg2.GetValue("MaxConnectionsPerServer" , 4).ToString());
								_reg2.Close();
							}
							break;
						}
					case PlatformID.Win32NT : 
						{
							// NT values are read with a direct (int) cast, which suits the DWORDs
							// that SetSetting writes; a value stored as a string throws
							// InvalidCastException and stops the load.
							RegistryKey _reg = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters\Interfaces",false);
							if (_reg != null) {	
//My Computer.LOCAL_MACHINE.SYSTEM.CurrentControlSet.Services.Tcpip.Parameters.Interfaces [key]
								// MTU is kept under each adapter's own key; SetSetting gives them all
								// the same value.
								this.MaxMTU = 1500;
								// An adapter without an MTU value keeps the running value, so the
								// result is the MTU of the last adapter in GetSubKeyNames order
								// that has one. Example: A with 1400, B with none, C with 1492
								// gives 1492; A with 1400 and B with none gives 1400; no adapter
								// with an MTU gives 1500.
								foreach (string _name in _reg.GetSubKeyNames()) {
									RegistryKey _if = _reg.OpenSubKey(_name, false);
									this.MaxMTU = (int)_if.GetValue("MTU" , this.MaxMTU);
									_if.Close();
								}
								_reg.Close();
							}
                           
							RegistryKey _reg2 = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters" , false);
							if (_reg2 != null) {
//My Computer.LOCAL_MACHINE.SYSTEM.CurrentControlSet.Services.Tcpip.Parameters [key]
								this.TCPWindowsSize   = (int)_reg2.GetValue("TcpWindowSize" , 8760 );
								this.DefaultTTL       = (int)_reg2.GetValue("DefaultTTL" , 128 );
								this.SackOpts         = (int)_reg2.GetValue("SackOpts" , 1 );
								this.MaxDupAcks       = (int)_reg2.GetValue("TcpMaxDupAcks" , 2 );
								this.Tcp1323Opts      = (int)_reg2.GetValue("Tcp1323Opts" , 0 );
								this.PMTUBHDetect     = (int)_reg2.GetValue("EnablePMTUBHDetect" , 0 );
								this.PMTUDiscovery    = (int)_reg2.GetValue("EnablePMTUDiscovery" , 1 );
								_reg2.Close();
							}
                    
							// Only the NT branch reads DefaultSendWindow, the three buffer sizes
							// and TransmitWorker.
							RegistryKey _reg3 = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\AFD\Parameters" , false);
							if (_reg3 != null) {
//My Computer.LOCAL_MACHINE.SYSTEM.CurrentControlSet.Services.AFD.Parameters [key]
								this.DefaultReceiveWindow  = (int)_reg3.GetValue("DefaultReceiveWindow" , 8192 );
								this.DefaultSendWindow     = (int)_reg3.GetValue("DefaultSendWindow" , 8192 );
								this.LargeBufferSize       = (int)_reg3.GetValue("LargeBufferSize" , 4096  );
								this.MediumBufferSize      = (int)_reg3.GetValue("MediumBufferSize" , 1504);
								this.SmallBufferSize       = (int)_reg3.GetValue("SmallBufferSize" , 128 );
								this.TransmitWorker        = (int)_reg3.GetValue("TransmitWorker" , 16 );
								_reg3.Close();
							}
                    
							RegistryKey _reg4 = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings" , false);
							if (_reg4 != null) {
//My Computer.CURRENT_USER.Software.Microsoft.Windows.CurrentVersion.Internet Settings [key]
								this.MaxConnections       = (int)_reg4.GetValue("MaxConnectionsPerServer" , 4 );
								_reg4.Close();
							}
                    
							// DNSCacheTime is read only on NT and becomes 1 when
							// MaxCacheEntryTtlLimit is absent.
							RegistryKey _reg5 = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\Dnscache\Parameters" , false);
							if (_reg5 != null) {
//My Computer.LOCAL_MACHINE.SYSTEM.CurrentControlSet.Services.Dnscache.Parameters
								this.DNSCacheTime  = (int)_reg5.GetValue("MaxCacheEntryTtlLimit" , 1);
								_reg5.Close();
							}
							break;
						}
				}
			}
				
			catch(Exception ex)
			{
				// The exception is swallowed after the message, so the caller gets no sign that
				// the load failed.
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Writes the current property values. CreateSubKey opens each key for writing and creates
		/// it if it is missing, so every key it names exists after a full run. Without write access
		/// to a hive, CreateSubKey throws.
		/// </summary>
		public void SetSetting()
		{
			// Keys written before a failure keep their new values and later ones are not written;
			// the message is shown to the user.
			try
			{
				switch(xtune.ApplicationSettings.platID) {
					// This branch never writes DefaultSendWindow, the buffer sizes, TransmitWorker
					// or DNSCacheTime.
					case PlatformID.Win32Windows:
						{
							// MaxMTU is written as a string to the ten fixed keys NetTrans\0000
							// through \0009, and any that do not exist are created; adapter keys
							// with other numbers are not touched. LoadSetting reads MaxMTU back
							// from MSTCP only, not from these copies.
							RegistryKey _reg1 = Registry.LocalMachine.CreateSubKey(@"System\CurrentControlSet\Services\Class\NetTrans\0000");
							if (_reg1 != null) {
								_reg1.SetValue("MaxMTU", this.MaxMTU.ToString());
								_reg1.Close();
							}
							RegistryKey _reg2 = Registry.LocalMachine.CreateSubKey(@"System\CurrentControlSet\Services\Class\NetTrans\0001");
							if (_reg2 != null) {
								_reg2.SetValue("MaxMTU", this.MaxMTU.ToString());
								_reg2.Close();
							}
							RegistryKey _reg3 = Registry.LocalMachine.CreateSubKey(@"System\CurrentControlSet\Services\Class\NetTrans\0002");
							if (_reg3 != null) {
								_reg3.SetValue("MaxMTU", this.MaxMTU.ToString());
								_reg3.Close();
							}
							RegistryKey _reg4 = Registry.LocalMachine.CreateSubKey(@"System\CurrentControlSet\Services\Class\NetTrans\0003");
							if (_reg4 != null) {
								_reg4.SetValue("MaxMTU", this.MaxMTU.ToString());
								_reg4.Close();
							}
							RegistryKey _reg5 = Registry.LocalMachine.CreateSubKey(@"System\CurrentControlSet\Services\Class\NetTrans\0004");
							if (_reg5 != null) {
								_reg5.SetValue("MaxMTU", this.MaxMTU.ToString());
								_reg5.Close();
							}
							RegistryKey _reg6 = Registry.LocalMachine.CreateSubKey(@"System\CurrentControlSet\Services\Class\NetTrans\0005");
							if (_reg6 != null) {
								_reg6.SetValue("MaxMTU", this.MaxMTU.ToString());
								_reg6.Close();
							}
							RegistryKey _reg7 = Registry.LocalMachine.CreateSubKey(@"System\CurrentControlSet\Services\Class\NetTrans\0006");
							if (_reg7 != null) {
								_reg7.SetValue("MaxMTU", this.MaxMTU.ToString());
								_reg7.Close();
							}
							RegistryKey _reg8 = Registry.LocalMachine.CreateSubKey(@"System\CurrentControlSet\Services\Class\NetTrans\0007");
							if (_reg8 != null) {
								_reg8.SetValue("MaxMTU", this.MaxMTU.ToString());
								_reg8.Close();
							}
							RegistryKey _reg9 = Registry.LocalMachine.CreateSubKey(@"System\CurrentControlSet\Services\Class\NetTrans\0008");
							if (_reg9 != null) {
								_reg9.SetValue("MaxMTU", this.MaxMTU.ToString());
								_reg9.Close();
							}
							RegistryKey _reg10 = Registry.LocalMachine.CreateSubKey(@"System\CurrentControlSet\Services\Class\NetTrans\0009");
							if (_reg10 != null) {
								_reg10.SetValue("MaxMTU", this.MaxMTU.ToString());
								_reg10.Close();
							}
							RegistryKey _reg11 = Registry.LocalMachine.CreateSubKey(@"System\CurrentControlSet\Services\VxD\MSTCP");
							if (_reg11 != null) {
								_reg11.SetValue("MaxMTU", this.MaxMTU.ToString());
								// DefaultMSS has no field and is derived as the MTU less 40 bytes
								// for the 20-byte IPv4 and 20-byte TCP headers: MaxMTU 1500 gives
								// 1460, and 576 gives 536.
								_reg11.SetValue("DefaultMSS", (this.MaxMTU - 40).ToString());
								_reg11.SetValue("DefaultRcvWindow",this.DefaultReceiveWindow.ToString());
								_reg11.SetValue("TCPWindowsSize", this.TCPWindowsSize.ToString());
								_reg11.SetValue("DefaultTTL", this.DefaultTTL.ToString());
								_reg11.SetValue("PMTUDiscovery", this.PMTUDiscovery.ToString());
								_reg11.SetValue("PMTUBlackHoleDetect", this.PMTUBHDetect.ToString());
								_reg11.SetValue("Size/Small/Medium/Large", this.SmallMediumLarge.ToString());
								_reg11.SetValue("SackOpts", this.SackOpts.ToString());
								_reg11.SetValue("Tcp1323Opts", this.Tcp1323Opts.ToString());
								// Passed as an int rather than a string, so it is stored as a
								// DWORD, which matches the direct cast in LoadSetting.
								_reg11.SetValue("MaxDupAcks", this.MaxDupAcks);
								_reg11.Close();
							}
							

							// MaxConnections goes into both MaxConnectionsPerServer and
							// MaxConnectionsPer1_0Server, for the current user here and for the
							// .DEFAULT profile next.
							RegistryKey _reg12 = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings");
							if (_reg12 != null) {
								_reg12.SetValue("MaxConnectionsPerServer", this.MaxConnections.ToString());
								_reg12.SetValue("MaxConnectionsPer1_0Server", this.MaxConnections.ToString());
								_reg12.Close();
							}
							RegistryKey _reg13 = Registry.Users.CreateSubKey(@".DEFAULT\Software\Microsoft\Windows\CurrentVersion\Internet Settings");
							if (_reg13 != null) {
								_reg13.SetValue("MaxConnectionsPerServer", this.MaxConnections.ToString());
								_reg13.SetValue("MaxConnectionsPer1_0Server", this.MaxConnections.ToString());
								_reg13.Close();
							}
							break;
						}
					case PlatformID.Win32NT : 
						{	
							// Only adapter keys that already exist are enumerated, and
							// CreateSubKey on each name opens that key; no adapter key is added,
							// and with no adapters no MTU is written.
							RegistryKey _reg1 = Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters\Interfaces");
							if (_reg1 != null) {	
								// Int arguments are stored as DWORDs, which is the type the NT
								// branch of LoadSetting expects when it casts. The system reads MTU
								// from each adapter's key, so every adapter gets it.
								foreach (string _name in _reg1.GetSubKeyNames()) {
									RegistryKey _if = _reg1.CreateSubKey(_name);
									_if.SetValue("MTU" , this.MaxMTU);
									_if.Close();
								}
								_reg1.Close();
							}
                           
							// SmallMediumLarge has no NT counterpart and is not written in this
							// branch.
							RegistryKey _reg2 = Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters");
							if (_reg2 != null) {
								_reg2.SetValue("TcpWindowSize" , this.TCPWindowsSize);
								_reg2.SetValue("DefaultTTL" , this.DefaultTTL);
								_reg2.SetValue("SackOpts" , this.SackOpts);
								_reg2.SetValue("TcpMaxDupAcks" , this.MaxDupAcks);
								_reg2.SetValue("Tcp1323Opts" , this.Tcp1323Opts);
								_reg2.SetValue("EnablePMTUBHDetect" , this.PMTUBHDetect);
								_reg2.SetValue("EnablePMTUDiscovery" , this.PMTUDiscovery);
								_reg2.Close();
							}
                    
							RegistryKey _reg3 = Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Services\AFD\Parameters");
							if (_reg3 != null) {
								_reg3.SetValue("DefaultReceiveWindow"  , this.DefaultReceiveWindow );
								_reg3.SetValue("DefaultSendWindow" , this.DefaultSendWindow );
								_reg3.SetValue("LargeBufferSize" , this.LargeBufferSize  );
								_reg3.SetValue("MediumBufferSize" , this.MediumBufferSize);
								_reg3.SetValue("SmallBufferSize" , this.SmallBufferSize );
								_reg3.SetValue("TransmitWorker" , this.TransmitWorker );
								_reg3.Close();
							}

							RegistryKey _reg4 = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings");
							if (_reg4 != null) {
								_reg4.SetValue("MaxConnectionsPerServer" , this.MaxConnections);
								_reg4.SetValue("MaxConnectionsPer1_0Server" , this.MaxConnections);
								_reg4.Close();
							}
							RegistryKey _reg5 = Registry.Users.CreateSubKey(@".DEFAULT\Software\Microsoft\Windows\CurrentVersion\Internet Settings");
							if (_reg5 != null) {
								_reg5.SetValue("MaxConnectionsPerServer" , this.MaxConnections);
								_reg5.SetValue("MaxConnectionsPer1_0Server" , this.MaxConnections);
								_reg5.Close();
							}                    
							// Written only on NT, and LoadSetting reads it back into DNSCacheTime.
							RegistryKey _reg6 = Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Services\Dnscache\Parameters");
							if (_reg6 != null) {
								_reg6.SetValue("MaxCacheEntryTtlLimit" , this.DNSCacheTime);
								_reg6.Close();
							}
							break;
						}
				}
			}
			catch(Exception ex)
			{
				// SetSetting returns normally after the message, so the caller cannot tell how
				// many values were written.
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Deletes every value that SetSetting writes. Keys are opened for writing but never
		/// created, so a missing key returns null and is skipped. DeleteValue with false ignores a
		/// value that is already absent, so calling this twice, or before any SetSetting, does not
		/// throw. After this, LoadSetting returns its GetValue fallbacks, and on NT the MTU becomes
		/// 1500.
		/// </summary>
		public void SetDefault()
		{
			// On a failure such as denied write access the message is shown to the user. Values
			// deleted before the failure stay deleted.
			try 
			{
				switch(xtune.ApplicationSettings.platID) {
					case PlatformID.Win32Windows:
						{
							// Only values are removed from the ten NetTrans keys 0000 through
							// 0009; the keys themselves stay, including any that SetSetting
							// created.
							RegistryKey _reg1 = Registry.LocalMachine.OpenSubKey(@"System\CurrentControlSet\Services\Class\NetTrans\0000" , true);
							if (_reg1 != null) {
								_reg1.DeleteValue("MaxMTU", false);
								_reg1.Close();
							}
							RegistryKey _reg2 = Registry.LocalMachine.OpenSubKey(@"System\CurrentControlSet\Services\Class\NetTrans\0001" , true);
							if (_reg2 != null) {
								_reg2.DeleteValue("MaxMTU", false);
								_reg2.Close();
							}
							RegistryKey _reg3 = Registry.LocalMachine.OpenSubKey(@"System\CurrentControlSet\Services\Class\NetTrans\0002" , true);
							if (_reg3 != null) {
								_reg3.DeleteValue("MaxMTU", false);
								_reg3.Close();
							}
							RegistryKey _reg4 = Registry.LocalMachine.OpenSubKey(@"System\CurrentControlSet\Services\Class\NetTrans\0003" , true);
							if (_reg4 != null) {
								_reg4.DeleteValue("MaxMTU", false);
								_reg4.Close();
							}
							RegistryKey _reg5 = Registry.LocalMachine.OpenSubKey(@"System\CurrentControlSet\Services\Class\NetTrans\0004" , true);
							if (_reg5 != null) {
								_reg5.DeleteValue("MaxMTU", false);
								_reg5.Close();
							}
							RegistryKey _reg6 = Registry.LocalMachine.OpenSubKey(@"System\CurrentControlSet\Services\Class\NetTrans\0005" , true);
							if (_reg6 != null) {
								_reg6.DeleteValue("MaxMTU", false);
								_reg6.Close();
							}
							RegistryKey _reg7 = Registry.LocalMachine.OpenSubKey(@"System\CurrentControlSet\Services\Class\NetTrans\0006" , true);
							if (_reg7 != null) {
								_reg7.DeleteValue("MaxMTU", false);
								_reg7.Close();
							}
							RegistryKey _reg8 = Registry.LocalMachine.OpenSubKey(@"System\CurrentControlSet\Services\Class\NetTrans\0007" , true);
							if (_reg8 != null) {
								_reg8.DeleteValue("MaxMTU", false);
								_reg8.Close();
							}
							RegistryKey _reg9 = Registry.LocalMachine.OpenSubKey(@"System\CurrentControlSet\Services\Class\NetTrans\0008" , true);
							if (_reg9 != null) {
								_reg9.DeleteValue("MaxMTU", false);
								_reg9.Close();
							}
							RegistryKey _reg10 = Registry.LocalMachine.OpenSubKey(@"System\CurrentControlSet\Services\Class\NetTrans\0009" , true);
							if (_reg10 != null) {
								_reg10.DeleteValue("MaxMTU", false);
								_reg10.Close();
							}
							RegistryKey _reg11 = Registry.LocalMachine.OpenSubKey(@"System\CurrentControlSet\Services\VxD\MSTCP" , true);
							if (_reg11 != null) {
								_reg11.DeleteValue("MaxMTU", false);
								// DefaultMSS is removed as well, because SetSetting writes it
								// alongside MaxMTU.
								_reg11.DeleteValue("DefaultMSS", false);
								_reg11.DeleteValue("DefaultRcvWindow", false);
								_reg11.DeleteValue("TCPWindowsSize", false);
								_reg11.DeleteValue("DefaultTTL", false);
								_reg11.DeleteValue("PMTUDiscovery", false);
								_reg11.DeleteValue("PMTUBlackHoleDetect", false);
								_reg11.DeleteValue("Size/Small/Medium/Large", false);
								_reg11.DeleteValue("SackOpts", false);
								_reg11.DeleteValue("Tcp1323Opts", false);
								_reg11.DeleteValue("MaxDupAcks", false);
								_reg11.Close();
							}				

							RegistryKey _reg12 = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings" , true);
							if (_reg12 != null) {
								_reg12.DeleteValue("MaxConnectionsPerServer", false);			
								_reg12.DeleteValue("MaxConnectionsPer1_0Server", false);
								_reg12.Close();
							}
							RegistryKey _reg13 = Registry.Users.OpenSubKey(@".DEFAULT\Software\Microsoft\Windows\CurrentVersion\Internet Settings" , true);
							if (_reg13 != null) {
								_reg13.DeleteValue("MaxConnectionsPerServer", false);
								_reg13.DeleteValue("MaxConnectionsPer1_0Server", false);
								_reg13.Close();
							}
							break;
						}
					case PlatformID.Win32NT : 
						{
							RegistryKey _reg1 = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters\Interfaces" , true);
							if (_reg1 != null) {	
								// Every existing adapter key loses its MTU value, whether or not
								// SetSetting wrote it.
								foreach (string _name in _reg1.GetSubKeyNames()) {
									RegistryKey _if = _reg1.OpenSubKey(_name, true);
									_if.DeleteValue("MTU", false);
									_if.Close();
								}
								_reg1.Close();
							}
                           
							RegistryKey _reg2 = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters" , true);
							if (_reg2 != null) {
								_reg2.DeleteValue("TcpWindowSize", false);
								_reg2.DeleteValue("DefaultTTL", false);
								_reg2.DeleteValue("SackOpts", false);
								_reg2.DeleteValue("TcpMaxDupAcks", false);
								_reg2.DeleteValue("Tcp1323Opts", false);
								_reg2.DeleteValue("EnablePMTUBHDetect", false);
								_reg2.DeleteValue("EnablePMTUDiscovery", false);
								_reg2.Close();
							}
                    
							RegistryKey _reg3 = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\AFD\Parameters" , true);
							if (_reg3 != null) {
								_reg3.DeleteValue("DefaultReceiveWindow", false);
								_reg3.DeleteValue("DefaultSendWindow", false);
								_reg3.DeleteValue("LargeBufferSize", false);
								_reg3.DeleteValue("MediumBufferSize", false);
								_reg3.DeleteValue("SmallBufferSize", false);
								_reg3.DeleteValue("TransmitWorker", false);
								_reg3.Close();
							}

							RegistryKey _reg4 = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings" , true);
							if (_reg4 != null) {
								_reg4.DeleteValue("MaxConnectionsPerServer", false);
								_reg4.DeleteValue("MaxConnectionsPer1_0Server", false);
								_reg4.Close();
							}
							// The .DEFAULT copies are cleared as well, matching the two places
							// SetSetting writes MaxConnections.
							RegistryKey _reg5 = Registry.Users.OpenSubKey(@".DEFAULT\Software\Microsoft\Windows\CurrentVersion\Internet Settings" , true);
							if (_reg5 != null) {
								_reg5.DeleteValue("MaxConnectionsPerServer", false);
								_reg5.DeleteValue("MaxConnectionsPer1_0Server", false);
								_reg5.Close();
							}                    
							// With MaxCacheEntryTtlLimit deleted, the next LoadSetting on NT sets
							// DNSCacheTime to 1.
							RegistryKey _reg6 = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\Dnscache\Parameters" , true);
							if (_reg6 != null) {
								_reg6.DeleteValue("MaxCacheEntryTtlLimit", false);
								_reg6.Close();
							}
							break;
						}
				}
			}
			catch(Exception ex)
			{
				// As in the other methods, the caller gets no signal after the message, so some
				// values may be deleted and others left in place.
				MessageBox.Show(ex.Message);
			}
		}
	}
}
