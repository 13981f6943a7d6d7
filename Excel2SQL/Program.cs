/*
 * Loads the saved settings, then the language texts, and runs the main window.
 */
using System;
using System.Windows.Forms;

namespace Excel2SQL
{
    public class Program
    {
        [STAThread]
        public static void Main()
        {
            Config.Load();
            Lng.Load();

            Application.Run(new MainForm());
        }
    }
}
