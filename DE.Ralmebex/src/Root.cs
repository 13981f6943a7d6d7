using System;
using System.IO;
using System.Windows.Forms;

namespace DE.Ralmebex
{
	/// <summary>
	/// The fields are static and shared by the whole process, so a caller can point the
	/// directories elsewhere before Config.Load and Lng.Load.
	/// </summary>
	public class Root
	{
		/// <summary>
		/// A folder named after the running program in the user's application data folder.
		/// </summary>
		public static DirectoryInfo SettingsDirectory = new DirectoryInfo(
			Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + Application.ProductName);

		public static DirectoryInfo LanguageDirectory = new DirectoryInfo(
			SettingsDirectory.FullName + Path.DirectorySeparatorChar + "Language");

		/// <summary>
		/// Set while an Updatefeld is shown; its FormClosed resets it.
		/// </summary>
		public static bool IsUpdatefeldActive;
	}
}
