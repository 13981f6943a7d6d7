using System;
using System.Diagnostics;

namespace DE.Ralmebex.Diagnostics
{
	public class MyProcess
	{
		/// <summary>
		/// Starts the file with the arguments and, when wait is set, waits until it ends. A start
		/// that fails, for example with an empty path, is ignored.
		/// </summary>
		public static void StartProcess(string fileName, string arguments, bool wait)
		{
			try
			{
				Process process = Process.Start(new ProcessStartInfo(fileName, arguments) { UseShellExecute = false });

				if (wait)
				{
					process.WaitForExit();
				}
			}
			catch (Exception)
			{
			}
		}
	}
}
