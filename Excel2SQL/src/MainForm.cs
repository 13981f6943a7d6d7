/*
 * A main window whose menu texts all come from Lng and are set again whenever the language
 * changes. The form's Load and each language click run SetTextMethod, which rebuilds the language
 * submenu from Lng.GetLanguages and ticks the entry matching Config.Language. The help menu shows
 * the product and version, or fetches update information from the UpdateUrl application setting.
 * Root.IsUpdatefeldActive lets only one Updatefeld show the result at a time.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Windows.Forms;
using DE.Ralmebex;
using DE.Ralmebex.Utilities;
using DE.Ralmebex.Windows.Forms;

namespace Excel2SQL
{
    public partial class MainForm : Form
    {
        #region constructors

        public MainForm()
        {
            InitializeComponent();
        }

        #endregion
        #region eventhandler methods

        void MainFormLoad(object sender, EventArgs e)
        {
            // The designer gives the menu items no texts, so they are first filled here once the
            // form loads.
            SetTextMethod();
        }

        void MainCloseClick(object sender, EventArgs e)
        {
            Close();
        }

        void MainAboutClick(object sender, EventArgs e)
        {
            // The box's text is the product name and version; its caption is the InfoAbout text
            // with the product name at {0}, which the tests expect as 'Info über Excel2SQL' in
            // German.
            MessageBox.Show(Application.ProductName + " " + Application.ProductVersion,
                string.Format(Lng.GetValue("InfoAbout"), Application.ProductName));
        }

        void MainUpdateClick(object sender, EventArgs e)
        {
            // A missing setting gives null, and DownloadString then throws inside SearchUpdate's
            // try, so the dialog reports an error.
            SearchUpdate(ConfigurationManager.AppSettings["UpdateUrl"]);
        }

        /// <summary>
        /// The item's name is the language's key, e.g. lng_English. The choice is saved at once,
        /// so it holds at the next start.
        /// </summary>
        void LanguageClick(object sender, EventArgs e)
        {
            // Config.Language must be set before CreateNew writes the config and before ReadLng
            // reads the texts of the current language; SetTextMethod then retexts the menu and
            // moves the tick.
            Config.Language = ((ToolStripMenuItem)sender).Name;
            Config.CreateNew();
            Lng.ReadLng();
            SetTextMethod();
        }

        #endregion
        #region methods

        /// <summary>
        /// Fetches the update information from url and shows the result in an Updatefeld. While
        /// one is open, a further search does nothing.
        /// </summary>
        public void SearchUpdate(string url)
        {
            // Returns before any download, so a search started while the dialog is open neither
            // fetches nor opens a second dialog.
            if (Root.IsUpdatefeldActive)
            {
                return;
            }

            // No answer, a document that does not parse and a version that does not read all
            // count as an error.
            bool error = true;
            bool newVersionAvail = false;
            try
            {
                using (WebClient client = new WebClient())
                {
                    // Parse returns false for a document it cannot read and keeps the values of
                    // the last good parse, so the version is read only after a successful parse.
                    if (UpdateInfo.Parse(client.DownloadString(url)))
                    {
                        // Both versions are cut to major.minor first, and Version compares the
                        // parts as numbers: a published 1.10.2 against a running 1.9 compares 1.10
                        // with 1.9 and counts as new. A published version with one part throws in
                        // GetMajorAndMinor and ends as an error through the catch.
                        newVersionAvail = new Version(MyApplication.GetMajorAndMinor(UpdateInfo.Version)) >
                            new Version(MyApplication.GetMajorAndMinor());
                        error = false;
                    }
                }
            }
            catch (Exception)
            { }

            // All button captions are set in every case. NewVersionAvail and Error choose which
            // buttons show: the tests see Download, What is new and Abort for a newer version, and
            // only OK otherwise.
            Updatefeld updatefeld = new Updatefeld();
            updatefeld.NewVersionAvail = newVersionAvail;
            updatefeld.Error = error;
            updatefeld.TitleText = Lng.GetValue("UpdateTitle");
            updatefeld.DownloadText = Lng.GetValue("UpdateDownload");
            updatefeld.WhatIsNewText = Lng.GetValue("UpdateWhatIsNew");
            updatefeld.AbortText = Lng.GetValue("UpdateAbort");
            updatefeld.OkText = Lng.GetValue("UpdateOk");

            if (error)
            {
                updatefeld.InformationText = Lng.GetValue("UpdateInformationError");
                updatefeld.ExtendedInformationText = Lng.GetValue("UpdateExtendedInformationError");
            }
            else if (newVersionAvail)
            {
                // {0} takes the published version in full, e.g. 'Die neue Version 999.0 wurde
                // veröffentlicht.'
                updatefeld.InformationText = string.Format(Lng.GetValue("UpdateInformationNew"), UpdateInfo.Version);
                updatefeld.ExtendedInformationText = Lng.GetValue("UpdateExtendedInformationNew");
            }
            else
            {
                updatefeld.InformationText = Lng.GetValue("UpdateInformationNotNew");
                updatefeld.ExtendedInformationText = Lng.GetValue("UpdateExtendedInformationNotNew");
            }

            // The flag is set just before showing, and until the dialog closes, every further
            // search returns at the check above.
            Root.IsUpdatefeldActive = true;
            updatefeld.Show();
        }

        /// Refreshes the language properties and Form properties
        void SetTextMethod()
        {
            Text = Application.ProductName;

            mainFile.Text = Lng.GetValue("MainFile");
            mainClose.Text = Lng.GetValue("MainClose");
            mainExtras.Text = Lng.GetValue("MainExtras");
            mainLanguage.Text = Lng.GetValue("MainLanguage");
            mainHelp.Text = Lng.GetValue("MainHelp");
            mainUpdate.Text = Lng.GetValue("MainUpdate");
            mainAbout.Text = string.Format(Lng.GetValue("MainAbout"), Application.ProductName);

            // Every language change calls this method again, so the submenu is cleared first;
            // otherwise it would gain another full set of languages each time.
            mainLanguage.DropDownItems.Clear();
            foreach (KeyValuePair<string, string> language in Lng.GetLanguages())
            {
                ToolStripMenuItem item = new ToolStripMenuItem(language.Value);
                item.Name = language.Key;
                // The keys are compared exactly, so only the item whose key equals Config.Language
                // is ticked.
                item.Checked = language.Key == Config.Language;
                // Each rebuild creates new items, so no item carries the handler twice.
                item.Click += new EventHandler(LanguageClick);
                mainLanguage.DropDownItems.Add(item);
            }
        }

        #endregion
    }
}
