/*
 * xUnit tests that drive Excel2SQL end to end. Each test points Root's directories at a fresh
 * temporary folder and runs the program in its own application domain through Start. It then
 * checks menu texts, written files, message boxes and update dialogs. ShowMain runs Program.Main
 * and uses a WinForms timer, so the test's code runs on the UI thread once the message loop is
 * going; CloseMessageBox and CloseUpdatefeld close the dialogs the program opens. Parallel runs
 * are switched off, because the tests share static settings, the registry and the clipboard-free
 * but global open-forms list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DE.Ralmebex;
using DE.Ralmebex.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Excel2SQL.Tests
{
    public class ProgramTests : IDisposable
    {
        // Lower case, since MyRegistry.GetStandardBrowser lower-cases the browser's path.
        private readonly string _directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public ProgramTests()
        {
            // xUnit creates a new instance for every test, so each test gets its own folder;
            // Config calls made directly in this domain, as in the second test, read and write
            // there.
            Root.SettingsDirectory = new DirectoryInfo(_directory);
            Root.LanguageDirectory = new DirectoryInfo(Path.Combine(_directory, "Language"));
        }

        public void Dispose()
        {
            if (Directory.Exists(_directory))
            {
                // A recursive delete removes the config, language files and copied browser; tests
                // that write nothing leave no folder.
                Directory.Delete(_directory, true);
            }
        }

        [Fact]
        public void AFirstStartOpensTheMainWindowInGerman()
        {
            // Every menu text in menu order, with the ticked language marked *: with no config yet
            // the language is German, and Config.xml is written with lng_German.
            Assert.Equal("Datei|Beenden|Extras|Sprache|Deutsch*|English|Hilfe|Suche nach Aktualisierungen|Über Excel2SQL",
                Start(() => ShowMain(MenuTexts)));
            Assert.Contains("<Language>lng_German</Language>", File.ReadAllText(Path.Combine(_directory, "Config.xml")));
        }

        [Fact]
        public void ConfigReadsTheSavedLanguageAndKeepsItWhenTheFileIsUnreadable()
        {
            // Load replaces the value in memory; with no file yet it falls back to lng_German.
            Config.Language = "lng_English";
            Config.Load();
            Assert.Equal("lng_German", Config.Language);

            Config.Language = "lng_English";
            Config.CreateNew();
            // After CreateNew saves English, Load reads it back over null; an unreadable file then
            // leaves the last value in place.
            Config.Language = null;
            Config.Load();
            Assert.Equal("lng_English", Config.Language);

            File.WriteAllText(Path.Combine(_directory, "Config.xml"), "<ConfigSettings>");
            Config.Load();
            Assert.Equal("lng_English", Config.Language);
        }

        [Fact]
        public void LngWritesBothFilesAndFallsBackToGerman()
        {
            // An unknown language falls back to lng_German, and a missing key yields the text
            // KeyNotExists('Missing') instead of throwing.
            Assert.Equal("lng_German|Datei|KeyNotExists('Missing')", Start(() =>
            {
                Config.Language = "lng_Missing";
                Lng.Load();
                return Config.Language + "|" + Lng.GetValue("MainFile") + "|" + Lng.GetValue("Missing");
            }));
            // Both the German and the English file are written into the language folder.
            Assert.Contains("<MainFile>Datei</MainFile>", File.ReadAllText(Path.Combine(_directory, "Language", "lng_German.xml")));
            Assert.Contains("<MainFile>File</MainFile>", File.ReadAllText(Path.Combine(_directory, "Language", "lng_English.xml")));
        }

        [Fact]
        public void LngCompletesAFileThatLacksTextsAndListsTheLanguagesThatParse()
        {
            string language = Path.Combine(_directory, "Language");
            Directory.CreateDirectory(language);
            // The German and the custom file give only Name and MainFile; the broken file is not
            // well-formed XML.
            File.WriteAllText(Path.Combine(language, "lng_German.xml"), "<LngStruct><Name>Deutsch</Name><MainFile>Akte</MainFile></LngStruct>");
            File.WriteAllText(Path.Combine(language, "lng_Own.xml"), "<LngStruct><Name>Eigene</Name><MainFile>Akte</MainFile></LngStruct>");
            File.WriteAllText(Path.Combine(language, "lng_Broken.xml"), "<LngStruct>");

            // German keeps its own 'Akte' and gains the missing 'Hilfe'; the custom language keeps
            // 'Akte' and gets the English texts for missing keys, UpdateExtendedInformationNew
            // among them being empty; the list leaves out the broken file.
            Assert.Equal("Akte Hilfe|Akte Help []|lng_English=English lng_German=Deutsch lng_Own=Eigene", Start(() =>
            {
                Config.Language = "lng_German";
                Lng.Load();
                string german = Lng.GetValue("MainFile") + " " + Lng.GetValue("MainHelp");

                Config.Language = "lng_Own";
                Lng.ReadLng();
                List<string> languages = new List<string>();
                foreach (KeyValuePair<string, string> pair in Lng.GetLanguages())
                {
                    languages.Add(pair.Key + "=" + pair.Value);
                }
                // Ordinal sorting makes the check independent of the order GetLanguages returns.
                languages.Sort(StringComparer.Ordinal);

                return german + "|" + Lng.GetValue("MainFile") + " " + Lng.GetValue("MainHelp") +
                    " [" + Lng.GetValue("UpdateExtendedInformationNew") + "]|" + string.Join(" ", languages);
            }));
            Assert.Contains("<MainHelp>Hilfe</MainHelp>", File.ReadAllText(Path.Combine(language, "lng_German.xml")));
            Assert.Contains("<MainHelp>Help</MainHelp>", File.ReadAllText(Path.Combine(language, "lng_Own.xml")));
        }

        [Fact]
        public void ChoosingEnglishReTextsTheWindowAndHoldsAtTheNextStart()
        {
            string english = "File|Close|Extras|Language|Deutsch|English*|Help|Search for updates|About Excel2SQL";

            // Clicking lng_English retexts every menu item and moves the tick; a second start then
            // reads English from Config.xml.
            Assert.Equal(english, Start(() => ShowMain(form =>
            {
                Item(form.MainMenuStrip.Items, "lng_English").PerformClick();
                return MenuTexts(form);
            })));
            Assert.Contains("<Language>lng_English</Language>", File.ReadAllText(Path.Combine(_directory, "Config.xml")));
            Assert.Equal(english, Start(() => ShowMain(MenuTexts)));
        }

        [Fact]
        public void AboutShowsTheProductAndCloseEndsTheProgram()
        {
            // The about box caption in German, and closing the main window leaves it disposed.
            Assert.Equal("Info über Excel2SQL|True", Start(() => ShowMain(form =>
            {
                string title = CloseMessageBox(() => Item(form.MainMenuStrip.Items, "mainAbout").PerformClick());
                Item(form.MainMenuStrip.Items, "mainClose").PerformClick();
                return title + "|" + form.IsDisposed;
            })));
        }

        [Fact]
        public void SearchForUpdatesShowsANewerTheSameOrNoVersionInOneDialog()
        {
            Assert.Equal(new[]
            {
                "Herunterladen|Was ist neu?|Abbrechen|Die neue Version 999.0 wurde veröffentlicht.|",
                "OK|Ihre Version ist aktuell.|",
                "OK|Fehler bei der Überprüfung|Versuchen Sie es zu einen späteren Zeitpunkt noch einmal",
                "OK|Fehler bei der Überprüfung|Versuchen Sie es zu einen späteren Zeitpunkt noch einmal"
            }, Start(() => ShowMain(form =>
            {
                List<string> shown = new List<string>();
                // Four answers: a newer version, an older one, a document that does not parse, and
                // no server at all.
                foreach (string xml in new[] { Information("999.0"), Information("0.0"), "<Information>", null })
                {
                    // null: no server answers on that port.
                    string url = xml == null ? "http://127.0.0.1:1/update.xml" : UpdateUrl(xml);
                    form.SearchUpdate(url);
                    // The second call must do nothing while the dialog is open, so each case
                    // yields one dialog and one set of texts.
                    form.SearchUpdate(url);
                    // Closing the dialog clears the flag, so the next search opens a new one.
                    shown.Add(CloseUpdatefeld(false));
                }
                return string.Join("\n", shown);
            })).Split('\n'));
        }

        [Fact]
        public void DownloadHandsTheAddressToTheRegisteredBrowser()
        {
            Directory.CreateDirectory(_directory);
            string browser = Path.Combine(_directory, "browser.exe");
            // The copied browser.exe is registered as the open command for HTTP in
            // HKEY_CLASSES_ROOT, with the address passed at %1.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "browser.exe"), browser);
            using (RegistryKey command = Registry.ClassesRoot.CreateSubKey(@"HTTP\shell\open\command"))
            {
                command.SetValue(null, "\"" + browser + "\" \"%1\"");
            }
            try
            {
                Start(() => ShowMain(form =>
                {
                    form.SearchUpdate(UpdateUrl(Information("999.0")));
                    return CloseUpdatefeld(true);
                }));
                // The browser runs as a process of its own, so the test polls for its log 100
                // times at 100 ms, up to ten seconds.
                for (int i = 0; i < 100 && !File.Exists(browser + ".log"); i++)
                {
                    Thread.Sleep(100);
                }
                Assert.Equal("http://127.0.0.1/download\n", File.ReadAllText(browser + ".log"));
            }
            finally
            {
                // Removes the whole HTTP key the test created, even when an assertion fails.
                Registry.ClassesRoot.DeleteSubKeyTree("HTTP");
            }
        }

        /// <summary>
        /// Runs job in an application domain of its own, as a new start of the program would,
        /// since Lng.Load may run once a process. Root's directories point at this test's folder.
        /// </summary>
        private string Start(Func<string> job)
        {
            // The new domain takes this domain's setup and so finds the same assemblies, but its
            // statics, Root's among them, start afresh.
            AppDomain domain = AppDomain.CreateDomain("Start", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.SetData("directory", _directory);
                domain.SetData("job", job);
                // DoCallBack runs RunJob inside the new domain; the string result comes back
                // through GetData.
                domain.DoCallBack(RunJob);
                return (string)domain.GetData("result");
            }
            finally
            {
                // Unloading drops the domain's static state, so the next Start behaves like a new
                // program start.
                AppDomain.Unload(domain);
            }
        }

        private static void RunJob()
        {
            AppDomain domain = AppDomain.CurrentDomain;
            string directory = (string)domain.GetData("directory");
            // Statics belong to each domain, so the constructor's settings do not reach this one
            // and are set again before the job runs.
            Root.SettingsDirectory = new DirectoryInfo(directory);
            Root.LanguageDirectory = new DirectoryInfo(Path.Combine(directory, "Language"));
            domain.SetData("result", ((Func<string>)domain.GetData("job"))());
        }

        /// <summary>
        /// Starts the program through Program.Main and hands its main window to shown once it is
        /// open; the window is closed afterwards if shown left it open.
        /// </summary>
        private static string ShowMain(Func<MainForm, string> shown)
        {
            string result = null;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            // The tick fires only once the loop started by Program.Main is pumping, so the main
            // window is open when shown receives it.
            timer.Tick += delegate
            {
                timer.Stop();
                MainForm form = (MainForm)Application.OpenForms[0];
                result = shown(form);
                if (!form.IsDisposed)
                {
                    // Closing the main window ends Application.Run, which lets Program.Main and
                    // this method return.
                    form.Close();
                }
            };
            timer.Start();
            Program.Main();
            return result;
        }

        private static string MenuTexts(MainForm form)
        {
            List<string> texts = new List<string>();
            AddTexts(form.MainMenuStrip.Items, texts);
            return string.Join("|", texts);
        }

        private static void AddTexts(ToolStripItemCollection items, List<string> texts)
        {
            // Collects texts depth-first, so each submenu's texts follow its parent's.
            foreach (ToolStripMenuItem item in items)
            {
                texts.Add(item.Text + (item.Checked ? "*" : ""));
                AddTexts(item.DropDownItems, texts);
            }
        }

        private static ToolStripItem Item(ToolStripItemCollection items, string name)
        {
            foreach (ToolStripMenuItem item in items)
            {
                // Depth-first search by Name; null when no item matches.
                ToolStripItem found = item.Name == name ? item : Item(item.DropDownItems, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Closes the message box that show opens from a timer and returns its title.
        /// </summary>
        internal static string CloseMessageBox(Action show)
        {
            string title = null;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Tick += delegate
            {
                // Each tick looks at the newest open form and acts only once it is modal, taking
                // its caption before closing it.
                Form box = Application.OpenForms[Application.OpenForms.Count - 1];
                if (box.Modal)
                {
                    timer.Stop();
                    title = box.Text;
                    box.Close();
                }
            };
            timer.Start();
            // show blocks while the box is open, and the timer keeps ticking during that time;
            // show returns once the box is closed.
            show();
            return title;
        }

        private static string Information(string version)
        {
            return "<Information><Version>" + version + "</Version><DownloadUrl>http://127.0.0.1/download</DownloadUrl>" +
                "<WhatIsNewUrl>http://127.0.0.1/whatisnew</WhatIsNewUrl></Information>";
        }

        /// <summary>
        /// Writes xml as the update information into the settings folder and returns its address.
        /// </summary>
        private static string UpdateUrl(string xml)
        {
            string file = Path.Combine(Root.SettingsDirectory.FullName, "update.xml");
            File.WriteAllText(file, xml);
            // A file URI, which WebClient downloads like a web address.
            return new Uri(file).AbsoluteUri;
        }

        /// <summary>
        /// Describes the open Updatefeld dialogs by their visible buttons and texts, clicks Download
        /// in them if asked, and closes them.
        /// </summary>
        private static string CloseUpdatefeld(bool download)
        {
            // Collected first, since closing a form changes Application.OpenForms while it would
            // be enumerated.
            List<Form> dialogs = new List<Form>();
            foreach (Form open in Application.OpenForms)
            {
                if (open is Updatefeld)
                {
                    dialogs.Add(open);
                }
            }

            List<string> texts = new List<string>();
            foreach (Form dialog in dialogs)
            {
                foreach (string name in new[] { "download", "whatIsNew", "abort", "ok" })
                {
                    // Only visible buttons are listed, so the string shows which set of buttons
                    // the dialog chose.
                    if (dialog.Controls[name].Visible)
                    {
                        texts.Add(dialog.Controls[name].Text);
                    }
                }
                // Find with true also searches nested controls, and the first match's text is
                // taken.
                texts.Add(dialog.Controls.Find("information", true)[0].Text);
                texts.Add(dialog.Controls.Find("extendedInformation", true)[0].Text);
                // Download is clicked before closing, which in the registry test hands the
                // download address to the browser.
                if (download)
                {
                    ((Button)dialog.Controls["download"]).PerformClick();
                }
                dialog.Close();
            }
            return string.Join("|", texts);
        }
    }
}
