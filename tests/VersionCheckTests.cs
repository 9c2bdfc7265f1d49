/*
 * Checks that VersionCheck.CheckVersion returns true only when the published number is higher than
 * ApplicationSettings.NOWVER. The default web proxy is pointed at a local port where StartServer
 * runs a small script that serves the given text.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace xtune.Tests
{
	public class VersionCheckTests
	{
		static int FreePort()
		{
			// Port 0 lets the system pick a free port; the listener is stopped right away so the
			// server can bind to it.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		/// <summary>
		/// Starts the version server stand-in publishing text and waits until it accepts.
		/// </summary>
		static Process StartServer(int port, string text)
		{
			string file = Path.GetTempFileName();
			File.WriteAllText(file, text);
			Process server = Process.Start(new ProcessStartInfo("python3",
				"version_server.py " + port + " \"" + file + "\"") { UseShellExecute = false });
			// Tries to connect up to 100 times, 100 ms apart, so it waits roughly ten seconds at
			// most before returning.
			for (int i = 0; i < 100; i++)
			{
				try
				{
					new TcpClient("127.0.0.1", port).Close();
					break;
				}
				catch (SocketException)
				{
					System.Threading.Thread.Sleep(100);
				}
			}
			return server;
		}

		[Fact]
		public void CheckVersionComparesThePublishedNumber()
		{
			int port = FreePort();
			IWebProxy saved = WebRequest.DefaultWebProxy;
			// Sends every web request through the local port. The saved proxy is restored in the
			// finally block.
			WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port + "/");
			try
			{
				// Nothing is listening yet, so CheckVersion is expected to return false.
				Assert.False(VersionCheck.CheckVersion());
				// NOWVER + 1 must give true and NOWVER itself must give false.
				foreach (int published in new int[] { ApplicationSettings.NOWVER + 1, ApplicationSettings.NOWVER })
				{
					Process server = StartServer(port, published + "\r\n");
					try
					{
						Assert.Equal(published > ApplicationSettings.NOWVER, VersionCheck.CheckVersion());
					}
					finally
					{
						// WaitForExit makes sure the old server is gone before the next pass
						// starts a new one on the same port.
						server.Kill();
						server.WaitForExit();
					}
				}
			}
			finally
			{
				WebRequest.DefaultWebProxy = saved;
			}
		}
	}
}
