/*
 * Finds the default HTTP handler's executable in the registry, trying ClassesRoot first and then a
 * per-user URL association key; any failure returns an empty string.
 */
using Microsoft.Win32;
using System;

namespace DE.Ralmebex.Win32
{
	internal class MyRegistry
	{
		public static string GetStandardBrowser()
		{
			RegistryKey OpenLink = null;

			string browserPath = string.Empty;
			try
			{
				OpenLink = Registry.ClassesRoot.OpenSubKey("HTTP\\shell\\open\\command", false);
				if (OpenLink == null)
				{
					OpenLink = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\Shell\\Associations\\UrlAssociations\\http", false);
				}
				if (OpenLink != null)
				{
					//browserPath can be empty (problem)

					browserPath = ((string)OpenLink.GetValue(null)).ToLower().Replace("\"", "");
					// Cuts off trailing arguments once quotes are stripped: "c:\a.exe" %1 becomes
					// c:\a.exe %1, and keeping text up to the last ".exe" plus its four characters
					// gives c:\a.exe.
					if (!browserPath.EndsWith("exe") && browserPath.Contains(".exe"))
					{
						browserPath = browserPath.Substring(0, browserPath.LastIndexOf(".exe") + 4);
					}
				}
			}
			catch
			{
			}
			finally
			{
				if (OpenLink != null)
				{
					OpenLink.Close();
				}
			}

			return browserPath;
		}
	}
}
