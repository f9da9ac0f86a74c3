/*
 * Finds a free port by binding a TcpListener to port 0 and releasing it. It starts python3 with
 * the format arguments, with the port appended as the last value, and drains the process output.
 * It then polls until the port accepts a connection. Dispose kills the process if it is still
 * running and waits for it to exit.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace ZalmeLin.Tests.Integration
{
	/// <summary>
	/// A server the tests start on 127.0.0.1 (python3), on a free port, and stop again.
	/// </summary>
	public class LocalServer : IDisposable
	{
		private const string DebianPython = "/usr/bin/python3";

		private Process process;

		public int Port { get; private set; }

		public LocalServer(string argumentsFormat, params string[] values)
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			Port = ((IPEndPoint)listener.LocalEndpoint).Port;
			// The listener is stopped so the server process can bind the port.
			listener.Stop();

			string[] arguments = new string[values.Length + 1];
			values.CopyTo(arguments, 0);
			// The port is the last value, so with two values it fills {2} in a format such as
			// "\"{0}\" \"{1}\" {2}".
			arguments[values.Length] = Port.ToString();
			// Debian's python3, which has python3-pyftpdlib, even where another python3 comes first in PATH
			string python = File.Exists(DebianPython) ? DebianPython : "python3";
			ProcessStartInfo info = new ProcessStartInfo(python, string.Format(argumentsFormat, arguments));
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			info.RedirectStandardError = true;
			process = Process.Start(info);
			// Empty handlers with asynchronous reads keep both redirected streams drained while
			// the server runs.
			process.OutputDataReceived += delegate { };
			process.ErrorDataReceived += delegate { };
			process.BeginOutputReadLine();
			process.BeginErrorReadLine();

			// Tries up to 100 times, 100 ms apart (about ten seconds), then fails with the command
			// line in the message.
			for (int i = 0; i < 100; i++)
			{
				try
				{
					using (TcpClient client = new TcpClient("127.0.0.1", Port))
					{
						return;
					}
				}
				catch (SocketException)
				{
					Thread.Sleep(100);
				}
			}
			throw new InvalidOperationException("Server did not start: " + python + " " + info.Arguments);
		}

		/// <summary>
		/// A file of the repository, found from the test's folder upwards.
		/// </summary>
		public static string FindRepositoryFile(string relativePath)
		{
			string folder = AppDomain.CurrentDomain.BaseDirectory;
			while (folder != null)
			{
				string candidate = Path.Combine(folder, relativePath);
				if (File.Exists(candidate))
				{
					return candidate;
				}
				// GetDirectoryName returns null at the root, which ends the loop and leads to
				// FileNotFoundException.
				folder = Path.GetDirectoryName(folder);
			}
			throw new FileNotFoundException(relativePath);
		}

		public void Dispose()
		{
			if (!process.HasExited)
			{
				process.Kill();
			}
			process.WaitForExit();
			process.Dispose();
		}
	}
}
