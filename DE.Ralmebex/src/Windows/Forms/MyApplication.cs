using System;
using System.Windows.Forms;
using DE.Ralmebex.Diagnostics;

namespace DE.Ralmebex.Windows.Forms
{
	public class MyApplication
	{
		public static string GetMajorAndMinor()
		{
			// The version needs at least two dot-separated parts. With fewer, indexing parts[1]
			// throws.
			string[] parts = Application.ProductVersion.Split(".".ToCharArray());

			return parts[0] + "." + parts[1];
		}

		public static string GetMajorAndMinor(string version)
		{
			string[] parts = version.Split(".".ToCharArray());

			return parts[0] + "." + parts[1];
		}
	}
}
