/*
 * Loads the UI texts for one language from XML files in the language directory, using built-in
 * German and English tables as defaults. Load creates the directory, fills the built-in tables,
 * writes the German and English files only if they are missing, and then reads the file named by
 * Config.Language into Current, falling back to German. ReadLng fills any text missing from a file
 * with a built-in default and then rewrites that file, and GetValue serves texts from Current.
 * GetLanguages maps each language file name to the display name stored inside it. All state is
 * static and shared, and the same Config.Language value picks the file to read and the file to
 * rewrite, so Load must run before ReadLng or GetValue.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace Excel2SQL
{
    /// <summary>
    /// All members are static, so one language is active per process. Current is the only table
    /// that GetValue reads.
    /// </summary>
    public class Lng
    {
        #region Private Attribute
        // ReSharper disable once FieldCanBeMadeReadOnly.Local
        private static Dictionary<string, string> German = new Dictionary<string, string>();
        // ReSharper disable once FieldCanBeMadeReadOnly.Local
        private static Dictionary<string, string> English = new Dictionary<string, string>();
        /// <summary>
        /// Its keys are fixed once by LoadLanguages from the German key set, and later only its
        /// values change. Before LoadLanguages runs it is empty, so GetValue returns the
        /// KeyNotExists marker for every key.
        /// </summary>
        private static Dictionary<string, string> Current = new Dictionary<string, string>();
        /// <summary>
        /// Display name from the last file that deserialized in ReadLng. It stays null until then,
        /// and CreateCurrentLng writes it back as the Name element.
        /// </summary>
        private static string _name;
        #endregion

        #region Public Attribute
        public static List<string> LngKeyValuePair;
        #endregion

        #region Serializeable
        /// <summary>
        /// XML shape of a translation file. Field names are the element names and must match the
        /// keys in the German and English tables. Adding a text means adding a field here plus an
        /// entry in both tables, in all three create methods and in ReadLng.
        /// </summary>
        public class LngStruct
        {
            /// <summary>
            /// Display name shown for the file, for example "Deutsch" or "English" from the create
            /// methods. GetLanguages returns it as the dictionary value.
            /// </summary>
            public string Name;
            /// <summary>
            /// Never assigned in the shown code, so it is written as an absent element.
            /// </summary>
            public List<string> LngKeyValuePair;

            /// <summary>
            /// Each of the following fields holds one text, filled from or copied into the Current
            /// entry with the same name.
            /// </summary>
            public string MainLanguage;
            public string MainFile;
            public string MainHelp;
            public string MainClose;
            public string MainAbout;
            public string MainUpdate;
            public string MainFiles;
            public string MainExtras;
            
            /// <summary>
            /// Both built-in values contain a {0} placeholder, as do MainAbout and
            /// UpdateInformationNew. A translation that drops the placeholder changes what a format
            /// call with this text produces.
            /// </summary>
            public string InfoAbout;
            
			/// <summary>
			/// Texts of the update check. The two extended texts are the only keys FillEmptyFields
			/// leaves empty.
			/// </summary>
			public string UpdateDownload;
			public string UpdateWhatIsNew;
			public string UpdateAbort;
			public string UpdateOk;
			public string UpdateTitle;
			public string UpdateInformationNew;
			public string UpdateInformationNotNew;
            public string UpdateInformationError;
			public string UpdateExtendedInformationNew;
			public string UpdateExtendedInformationNotNew;
			public string UpdateExtendedInformationError;
            
            /// <summary>
            /// Texts of the main window's file, separator and statement controls, through the end
            /// of the class.
            /// </summary>
            public string MainDropFileHere;
            public string MainInputFile;
            public string MainCodingOf;
            public string MainSeparator;
            public string MainTab;
            public string MainComma;
            public string MainSemicolon;
            public string MainSpace;
            public string MainSqlStatement;
            public string MainStatement;
            public string MainCsvfields;
            public string MaiDragAndDropPossible;
            public string MainSampleOutput;
            public string MainSave;
            public string MainDelete;
            public string MainSearch;
            public string MainSaveFileAs;
            public string MainOnlyOneFileAllow;
            public string MainOnlyCsvAndTxtAllow;
            public string MainPleaseDropAFile;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Existing language files are never overwritten here unless German cannot be read. Edited
        /// or outdated translations therefore survive, and ReadLng completes any missing texts.
        /// </summary>
        public static void Load()
        {
            // File.CreateText and GetFiles need the directory to exist. Without this step,
            // CreateGermanLng would fail and show the exception in a message box.
            if (!DE.Ralmebex.Root.LanguageDirectory.Exists)
            {
                DE.Ralmebex.Root.LanguageDirectory.Create();
            }

            // The tables must be filled before the files are created or read, since every create,
            // read and fill step looks keys up in them.
            LoadLanguages();

            // Only an absent file is written. An existing lng_German.xml is kept even if it holds
            // fewer fields than LngStruct.
            if (!File.Exists(DE.Ralmebex.Root.LanguageDirectory.FullName + Path.DirectorySeparatorChar + "lng_German.xml"))
            {
                CreateGermanLng();
            }

            // The English file gets the same treatment, so both built-in languages are always
            // offered by GetLanguages after the first start.
            if (!File.Exists(DE.Ralmebex.Root.LanguageDirectory.FullName + Path.DirectorySeparatorChar + "lng_English.xml"))
            {
                CreateEnglishLng();
            }

            // Fallback order: the configured language first, then German, then a freshly written
            // German file. If even that fails, every text stays empty.
            if (!(ReadLng()))
            {
                // Changing Config.Language here is not saved to Config.xml, so the configured
                // choice is tried again on the next start.
                Config.Language = "lng_German";
                // Second attempt, now reading lng_German.xml because Config.Language was just
                // changed.
                if (!(ReadLng()))
                {
                    // Reached when lng_German.xml exists but cannot be deserialized, for example a
                    // truncated file. It is overwritten with the built-in German texts.
                    CreateGermanLng();
                    // The result is not checked. If this read also fails, Current keeps the empty
                    // values LoadLanguages gave it.
                    ReadLng();
                }
            }
        }

        /// <summary>
        /// Adding the same key twice throws, so this may run only once per process; Load calls it
        /// each time it runs.
        /// </summary>
        private static void LoadLanguages()
        {
            // Each key must equal a LngStruct field name, because the create and read methods map
            // fields to keys one by one by that name.
            German.Add("MainLanguage","Sprache");
            German.Add("MainFile","Datei");
            German.Add("MainFiles","Dateien");
            German.Add("MainExtras","Extras");
            German.Add("MainHelp","Hilfe");
            German.Add("MainClose","Beenden");
            German.Add("MainAbout","Über {0}");
            German.Add("MainUpdate","Suche nach Aktualisierungen");
            German.Add("InfoAbout","Info über {0}");
            German.Add("UpdateDownload","Herunterladen");
			German.Add("UpdateWhatIsNew","Was ist neu?");
			German.Add("UpdateAbort","Abbrechen");
			German.Add("UpdateOk","OK");
            German.Add("UpdateTitle", "Information");
            German.Add("UpdateInformationNew", "Die neue Version {0} wurde veröffentlicht.");
            German.Add("UpdateInformationNotNew", "Ihre Version ist aktuell.");
            German.Add("UpdateInformationError", "Fehler bei der Überprüfung");
            // The value is a single space, not an empty string. Because FillEmptyFields exempts
            // this key, an empty value read from a file is kept as is.
            German.Add("UpdateExtendedInformationNew", " ");
            German.Add("UpdateExtendedInformationNotNew", " ");
			German.Add("UpdateExtendedInformationError", "Versuchen Sie es zu einen späteren Zeitpunkt noch einmal");
            German.Add("MainDropFileHere", "DATEI HIER ABLEGEN");
            German.Add("MainInputFile", "Eingabe-Datei");
            German.Add("MainCodingOf", "Kodierung:");
            German.Add("MainSeparator", "Trennzeichen:");
            German.Add("MainTab", "Tabstopp");
            German.Add("MainComma", "Komma");
            German.Add("MainSemicolon", "Semikolon");
            German.Add("MainSpace", "Leerzeichen");
            German.Add("MainSqlStatement", "SQL-Anweisung");
            German.Add("MainStatement", "Anweisung:");
            German.Add("MainCsvfields", "CSV-Felder:");
            German.Add("MaiDragAndDropPossible", "Drag and Drop möglich");
            German.Add("MainSampleOutput", "Beispiel-Ausgabe:");
            German.Add("MainSave", "Speichern unter");
            German.Add("MainDelete", "Löschen");
            German.Add("MainSearch", "Suchen");
            German.Add("MainSaveFileAs", "Datei speichern unter");
            German.Add("MainOnlyOneFileAllow", "Es kann nur eine Datei übertragen werden");
            German.Add("MainOnlyCsvAndTxtAllow", "Es sind nur csv und txt Dateien zulässig");
            German.Add("MainPleaseDropAFile", "Bitte übergeben Sie eine Datei");

            // The English keys must match the German set exactly. Current is built from German
            // keys only, so FillEmptyFields would throw KeyNotFoundException on a German key that
            // English lacks.
            English.Add("MainLanguage","Language");
            English.Add("MainFile","File");
            English.Add("MainFiles","Files");
            English.Add("MainExtras","Extras");
            English.Add("MainHelp","Help");
            English.Add("MainClose","Close");
            English.Add("MainAbout","About {0}");
            English.Add("MainUpdate","Search for updates");
            English.Add("InfoAbout","About {0}");
            English.Add("UpdateDownload","Download");
			English.Add("UpdateWhatIsNew","What's New?");
			English.Add("UpdateAbort","Cancel");
			English.Add("UpdateOk","OK");
            English.Add("UpdateTitle","Information");
            English.Add("UpdateInformationNew", "New version {0} was released.");
            English.Add("UpdateInformationNotNew", "Your version is up-to-data.");
            English.Add("UpdateInformationError", "Validation error");
            English.Add("UpdateExtendedInformationNew", " ");
            English.Add("UpdateExtendedInformationNotNew", " ");
			English.Add("UpdateExtendedInformationError", "Please try again later");
            English.Add("MainDropFileHere", "DROP FILE HERE");
            English.Add("MainInputFile", "Input file");
            English.Add("MainCodingOf", "Coding of:");
            English.Add("MainSeparator", "Separator:");
            English.Add("MainTab", "Tab");
            English.Add("MainComma", "Comma");
            English.Add("MainSemicolon", "Semicolon");
            English.Add("MainSpace", "Space");
            English.Add("MainSqlStatement", "SQL statement");
            English.Add("MainStatement", "Statement:");
            English.Add("MainCsvfields", "CSV fields:");
            English.Add("MaiDragAndDropPossible", "Drag and Drop possible");
            English.Add("MainSampleOutput", "Sample output:");
            English.Add("MainSave", "Save");
            English.Add("MainDelete", "Delete");
            English.Add("MainSearch", "Search");
            English.Add("MainSaveFileAs", "Save file as");
            English.Add("MainOnlyOneFileAllow", "It can be transmitted only one file");
            English.Add("MainOnlyCsvAndTxtAllow", "There are only csv and txt files allowed");
            English.Add("MainPleaseDropAFile", "Please submit a file");

            // Current gets exactly the German key set; GetValue and the Current[...] lookups
            // depend on German and English sharing the same keys, otherwise a missing key throws.
            foreach (string key in German.Keys)
            {
                Current.Add(key,string.Empty);
            }
        
        }

        /// <summary>
        /// Returns an empty string until ReadLng has succeeded, and for the two extended update
        /// texts when they are empty.
        /// </summary>
        public static string GetValue(string key)
        {
            // An unknown key returns a visible marker text instead of throwing, e.g. GetValue("X")
            // gives KeyNotExists('X').
            return !Current.ContainsKey(key) ? "KeyNotExists('" + key + "')" : Current[key];
        }
        
        /// <summary>
        /// Overwrites lng_German.xml with the built-in texts. Failures are shown to the user, not
        /// thrown.
        /// </summary>
        private static void CreateGermanLng()
        {
            // The try also covers the dictionary lookups, so a missing key ends in the message box
            // instead of an exception reaching Load.
            try
            {
                LngStruct settings = new LngStruct();

                // This is the name GetLanguages reports for lng_German.xml.
                settings.Name = "Deutsch";

                // Each field takes the German entry under its own name, the reverse of the mapping
                // in ReadLng.
                settings.MainLanguage = German["MainLanguage"];
                settings.MainFile = German["MainFile"];
                settings.MainFiles = German["MainFiles"];
                settings.MainExtras = German["MainExtras"];
                settings.MainHelp = German["MainHelp"];
                settings.MainClose = German["MainClose"];
                settings.MainAbout = German["MainAbout"];
                settings.MainUpdate = German["MainUpdate"];
                settings.InfoAbout = German["InfoAbout"];
                settings.UpdateDownload = German["UpdateDownload"];
                settings.UpdateWhatIsNew = German["UpdateWhatIsNew"];
                settings.UpdateAbort = German["UpdateAbort"];
                settings.UpdateOk = German["UpdateOk"];
                settings.UpdateTitle = German["UpdateTitle"];
                settings.UpdateInformationNew = German["UpdateInformationNew"];
                settings.UpdateInformationNotNew = German["UpdateInformationNotNew"];
                settings.UpdateInformationError = German["UpdateInformationError"];
                settings.UpdateExtendedInformationNew = German["UpdateExtendedInformationNew"];
                settings.UpdateExtendedInformationNotNew = German["UpdateExtendedInformationNotNew"];
                settings.UpdateExtendedInformationError = German["UpdateExtendedInformationError"];
                settings.MainDropFileHere = German["MainDropFileHere"];
                settings.MainInputFile = German["MainInputFile"];
                settings.MainCodingOf = German["MainCodingOf"];
                settings.MainSeparator = German["MainSeparator"];
                settings.MainTab = German["MainTab"];
                settings.MainComma = German["MainComma"];
                settings.MainSemicolon = German["MainSemicolon"];
                settings.MainSpace = German["MainSpace"];
                settings.MainSqlStatement = German["MainSqlStatement"];
                settings.MainStatement = German["MainStatement"];
                settings.MainCsvfields = German["MainCsvfields"];
                settings.MaiDragAndDropPossible = German["MaiDragAndDropPossible"];
                settings.MainSampleOutput = German["MainSampleOutput"];
                settings.MainSave = German["MainSave"];
                settings.MainDelete = German["MainDelete"];
                settings.MainSearch = German["MainSearch"];
                settings.MainSaveFileAs = German["MainSaveFileAs"];
                settings.MainOnlyOneFileAllow = German["MainOnlyOneFileAllow"];
                settings.MainOnlyCsvAndTxtAllow = German["MainOnlyCsvAndTxtAllow"];
                settings.MainPleaseDropAFile = German["MainPleaseDropAFile"];


                // The serializer is built for LngStruct, so its public fields become the XML
                // elements and the class name becomes the root element.
                XmlSerializer mySerializer = new XmlSerializer(typeof(LngStruct));
                // File.CreateText replaces any existing file, which is how the unreadable-German
                // fallback in Load overwrites a broken file.
                StreamWriter myWriter =  File.CreateText(DE.Ralmebex.Root.LanguageDirectory.FullName +
                    System.IO.Path.DirectorySeparatorChar + "lng_German.xml");
                
                // Serialize writes the whole LngStruct, including the null LngKeyValuePair.
                mySerializer.Serialize(myWriter, settings);
                myWriter.Close();
            }
            catch (Exception ex)
            {
                // The message box shows both the exception message and its stack trace, joined by
                // a space.
                MessageBox.Show(ex.Message + @" " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Mirrors CreateGermanLng but uses the English table and file name. Load calls it only
        /// when lng_English.xml is missing.
        /// </summary>
        private static void CreateEnglishLng()
        {
            try
            {
                LngStruct settings = new LngStruct();

                // This is the name GetLanguages reports for lng_English.xml.
                settings.Name = "English";

                settings.MainLanguage = English["MainLanguage"];
                settings.MainFile = English["MainFile"];
                settings.MainFiles = English["MainFiles"];
                settings.MainExtras = English["MainExtras"];
                settings.MainHelp = English["MainHelp"];
                settings.MainClose = English["MainClose"];
                settings.MainAbout = English["MainAbout"];
                settings.MainUpdate = English["MainUpdate"];
                settings.InfoAbout = English["InfoAbout"];
                settings.UpdateDownload = English["UpdateDownload"];
                settings.UpdateWhatIsNew = English["UpdateWhatIsNew"];
                settings.UpdateAbort = English["UpdateAbort"];
                settings.UpdateOk = English["UpdateOk"];
                settings.UpdateTitle = English["UpdateTitle"];
                settings.UpdateInformationNew = English["UpdateInformationNew"];
                settings.UpdateInformationNotNew = English["UpdateInformationNotNew"];
                settings.UpdateInformationError = English["UpdateInformationError"];
                settings.UpdateExtendedInformationNew = English["UpdateExtendedInformationNew"];
                settings.UpdateExtendedInformationNotNew = English["UpdateExtendedInformationNotNew"];
                settings.UpdateExtendedInformationError = English["UpdateExtendedInformationError"];
                settings.MainDropFileHere = English["MainDropFileHere"];
                settings.MainInputFile = English["MainInputFile"];
                settings.MainCodingOf = English["MainCodingOf"];
                settings.MainSeparator = English["MainSeparator"];
                settings.MainTab = English["MainTab"];
                settings.MainComma = English["MainComma"];
                settings.MainSemicolon = English["MainSemicolon"];
                settings.MainSpace = English["MainSpace"];
                settings.MainSqlStatement = English["MainSqlStatement"];
                settings.MainStatement = English["MainStatement"];
                settings.MainCsvfields = English["MainCsvfields"];
                settings.MaiDragAndDropPossible = English["MaiDragAndDropPossible"];
                settings.MainSampleOutput = English["MainSampleOutput"];
                settings.MainSave = English["MainSave"];
                settings.MainDelete = English["MainDelete"];
                settings.MainSearch = English["MainSearch"];
                settings.MainSaveFileAs = English["MainSaveFileAs"];
                settings.MainOnlyOneFileAllow = English["MainOnlyOneFileAllow"];
                settings.MainOnlyCsvAndTxtAllow = English["MainOnlyCsvAndTxtAllow"];
                settings.MainPleaseDropAFile = English["MainPleaseDropAFile"];

                XmlSerializer mySerializer = new XmlSerializer(typeof(LngStruct));
                StreamWriter myWriter =  File.CreateText(DE.Ralmebex.Root.LanguageDirectory.FullName +
                    System.IO.Path.DirectorySeparatorChar + "lng_English.xml");
                
                mySerializer.Serialize(myWriter, settings);
                myWriter.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + @" " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Writes Current back under the configured language's file name, keeping the name read
        /// from that file. Errors are swallowed.
        /// </summary>
        private static void CreateCurrentLng()
        {
            try
            {
                LngStruct settings = new LngStruct();

                // ReadLng sets _name before calling this method, so the rewritten file keeps the
                // display name it was read with.
                settings.Name = _name;

                // Values come from Current after FillEmptyFields has run, so the file gains the
                // defaults that were just filled in.
                settings.MainLanguage = Current["MainLanguage"];
                settings.MainFile = Current["MainFile"];
                settings.MainFiles = Current["MainFiles"];
                settings.MainExtras = Current["MainExtras"];
                settings.MainHelp = Current["MainHelp"];
                settings.MainClose = Current["MainClose"];
                settings.MainAbout = Current["MainAbout"];
                settings.MainUpdate = Current["MainUpdate"];
                settings.InfoAbout = Current["InfoAbout"];
                settings.UpdateDownload = Current["UpdateDownload"];
                settings.UpdateWhatIsNew = Current["UpdateWhatIsNew"];
                settings.UpdateAbort = Current["UpdateAbort"];
                settings.UpdateOk = Current["UpdateOk"];
                settings.UpdateTitle = Current["UpdateTitle"];
                settings.UpdateInformationNew = Current["UpdateInformationNew"];
                settings.UpdateInformationNotNew = Current["UpdateInformationNotNew"];
                settings.UpdateInformationError = Current["UpdateInformationError"];
                settings.UpdateExtendedInformationNew = Current["UpdateExtendedInformationNew"];
                settings.UpdateExtendedInformationNotNew = Current["UpdateExtendedInformationNotNew"];
                settings.UpdateExtendedInformationError = Current["UpdateExtendedInformationError"];
                settings.MainDropFileHere = Current["MainDropFileHere"];
                settings.MainInputFile = Current["MainInputFile"];
                settings.MainCodingOf = Current["MainCodingOf"];
                settings.MainSeparator = Current["MainSeparator"];
                settings.MainTab = Current["MainTab"];
                settings.MainComma = Current["MainComma"];
                settings.MainSemicolon = Current["MainSemicolon"];
                settings.MainSpace = Current["MainSpace"];
                settings.MainSqlStatement = Current["MainSqlStatement"];
                settings.MainStatement = Current["MainStatement"];
                settings.MainCsvfields = Current["MainCsvfields"];
                settings.MaiDragAndDropPossible = Current["MaiDragAndDropPossible"];
                settings.MainSampleOutput = Current["MainSampleOutput"];
                settings.MainSave = Current["MainSave"];
                settings.MainDelete = Current["MainDelete"];
                settings.MainSearch = Current["MainSearch"];
                settings.MainSaveFileAs = Current["MainSaveFileAs"];
                settings.MainOnlyOneFileAllow = Current["MainOnlyOneFileAllow"];
                settings.MainOnlyCsvAndTxtAllow = Current["MainOnlyCsvAndTxtAllow"];
                settings.MainPleaseDropAFile = Current["MainPleaseDropAFile"];

                XmlSerializer mySerializer = new XmlSerializer(typeof(LngStruct));
                // The path is the same one ReadLng built from Config.Language, so this overwrites
                // the file that was just read.
                StreamWriter myWriter =  File.CreateText(DE.Ralmebex.Root.LanguageDirectory.FullName +
                    System.IO.Path.DirectorySeparatorChar + Config.Language + ".xml");
                
                mySerializer.Serialize(myWriter, settings);
                myWriter.Close();
            }
            catch (Exception)
            {
            }
        }
        
        /// <summary>
        /// Maps file name without ".xml" (e.g. "lng_English.xml" becomes "lng_English") to the
        /// display name stored inside. Files that fail to deserialize are skipped.
        /// </summary>
        public static Dictionary<string, string> GetLanguages()
        {
            // Only files whose names start with lng_ and end in .xml are listed, so every key
            // returned has the same lng_ form that Config.Language uses.
            FileInfo[] fi = DE.Ralmebex.Root.LanguageDirectory.GetFiles("lng_*.xml");
            
            Dictionary<string, string> languages = new Dictionary<string, string>();
            
            // With no matching files the loop is skipped and an empty dictionary is returned.
            if (fi.Length > 0)
            {
                foreach(FileInfo f in fi)
                {
                    // A fresh serializer is built for each file and read from that file's stream.
                    XmlSerializer mySerializer = new XmlSerializer(typeof(LngStruct));
                    // OpenText reads the file as UTF-8. The stream is closed in the finally block
                    // whether or not deserialization works.
                    StreamReader myReader =  f.OpenText();
                    try
                    {
                        LngStruct ls = (LngStruct)mySerializer.Deserialize(myReader);
                        // The 4 removes the ".xml" extension, giving the same form as
                        // Config.Language.
                        languages.Add(f.Name.Substring(0,f.Name.Length - 4),ls.Name);
                    }
                    catch (Exception) { }
                    finally { myReader.Close(); }
                }
            }

            // Each key is a file name without the .xml extension and each value is the Name read
            // from that file. A file whose Name element is absent yields a null value.
            return languages;
        
        }

        /// <summary>
        /// Values are cleared but keys kept, so a field missing from the file reads as empty and is
        /// later filled by FillEmptyFields. The key list is copied because changing values while
        /// enumerating the dictionary itself throws.
        /// </summary>
        private static void ResetCurrent()
        {
            // Example: with keys A and B, both values become empty while both keys stay in place.
            List<string> keys = new List<string>(Current.Keys);

            foreach (string key in keys)
            {
                Current[key] = String.Empty;
            }
        }

        private static bool FillEmptyFields()
        {
            // The flag becomes true as soon as any key receives a default, which tells ReadLng to
            // rewrite the file.
            bool rValue = false;

            // A copy of the keys is taken because Current is written inside the loop.
            List<string> keys = new List<string>(Current.Keys);

		    foreach (string key in keys)
		    {
			    // The two extended update texts are allowed to stay empty and are never refilled;
			    // every other empty or null value counts as missing.
			    if (string.IsNullOrEmpty(Current[key]) 
				    && !(key=="UpdateExtendedInformationNew")
				    && !(key=="UpdateExtendedInformationNotNew"))
			    {
				    // Only the exact value "lng_German" selects German defaults; every other
				    // language, including custom files, is filled with English texts.
				    Current[key] = Config.Language == "lng_German" ? German[key] : English[key];
				    // Example: an older file lacking MainSearch gives null for that key. With
				    // Config.Language "lng_English" the key gets "Search" and the flag turns true.
				    rValue = true;
			    }
		    }

		    // When this returns false, no text was missing and the file is left untouched.
		    return rValue;
	    }
	
        /// <summary>
        /// Returns true when the file for Config.Language exists and deserializes; false when it is
        /// missing or unreadable.
        /// </summary>
        public static bool ReadLng()
        {
            // The serializer must match the one used by the create methods, or files written by
            // them will not deserialize here.
            XmlSerializer mySerializer = new XmlSerializer(typeof(LngStruct));
            // Example: Config.Language "lng_English" gives LanguageDirectory\lng_English.xml. A
            // null Config.Language concatenates as empty, giving a file named ".xml".
            FileInfo fi = new FileInfo(DE.Ralmebex.Root.LanguageDirectory.FullName +
                    System.IO.Path.DirectorySeparatorChar + Config.Language + ".xml");
            
            // A missing file skips everything and leaves Current unchanged.
            if (fi.Exists)
            {
                // The reader stays open through the whole mapping and is closed on every path by
                // the finally block.
                StreamReader myReader =  fi.OpenText();
                try
                {
                    // Malformed XML throws here, before ResetCurrent runs. The catch then returns
                    // false with Current still holding the previously loaded texts.
                    LngStruct ls = (LngStruct)mySerializer.Deserialize(myReader);
                    // _name is set before filling so that CreateCurrentLng keeps the same display
                    // name.
                    _name = ls.Name;
                    // Clearing happens only after a successful parse, so a failed read never
                    // leaves a half-emptied table.
                    ResetCurrent();

                    // An element absent from the file deserializes to null and is stored as null.
                    // FillEmptyFields treats null the same as empty.
                    Current["MainLanguage"] = ls.MainLanguage;
                    Current["MainFile"] = ls.MainFile;
                    Current["MainFiles"] = ls.MainFiles;
                    Current["MainExtras"] = ls.MainExtras;
                    Current["MainHelp"] = ls.MainHelp;
                    Current["MainClose"] = ls.MainClose;
                    Current["MainAbout"] = ls.MainAbout;
                    Current["MainUpdate"] = ls.MainUpdate;
                    Current["InfoAbout"] = ls.InfoAbout;
                    Current["UpdateDownload"] = ls.UpdateDownload;
                    Current["UpdateWhatIsNew"] = ls.UpdateWhatIsNew;
                    Current["UpdateAbort"] = ls.UpdateAbort;
                    Current["UpdateOk"] = ls.UpdateOk;
                    Current["UpdateTitle"] = ls.UpdateTitle;
                    Current["UpdateInformationNew"] = ls.UpdateInformationNew;
                    Current["UpdateInformationNotNew"] = ls.UpdateInformationNotNew;
                    Current["UpdateInformationError"] = ls.UpdateInformationError;
                    Current["UpdateExtendedInformationNew"] = ls.UpdateExtendedInformationNew;
                    Current["UpdateExtendedInformationNotNew"] = ls.UpdateExtendedInformationNotNew;
                    Current["UpdateExtendedInformationError"] = ls.UpdateExtendedInformationError;
                    Current["MainDropFileHere"] = ls.MainDropFileHere;
                    Current["MainInputFile"] = ls.MainInputFile;
                    Current["MainCodingOf"] = ls.MainCodingOf;
                    Current["MainSeparator"] = ls.MainSeparator;
                    Current["MainTab"] = ls.MainTab;
                    Current["MainComma"] = ls.MainComma;
                    Current["MainSemicolon"] = ls.MainSemicolon;
                    Current["MainSpace"] = ls.MainSpace;
                    Current["MainSqlStatement"] = ls.MainSqlStatement;
                    Current["MainStatement"] = ls.MainStatement;
                    Current["MainCsvfields"] = ls.MainCsvfields;
                    Current["MaiDragAndDropPossible"] = ls.MaiDragAndDropPossible;
                    Current["MainSampleOutput"] = ls.MainSampleOutput;
                    Current["MainSave"] = ls.MainSave;
                    Current["MainDelete"] = ls.MainDelete;
                    Current["MainSearch"] = ls.MainSearch;
                    Current["MainSaveFileAs"] = ls.MainSaveFileAs;
                    Current["MainOnlyOneFileAllow"] = ls.MainOnlyOneFileAllow;
                    Current["MainOnlyCsvAndTxtAllow"] = ls.MainOnlyCsvAndTxtAllow;
                    Current["MainPleaseDropAFile"] = ls.MainPleaseDropAFile;

                    // Any missing text is filled from the built-in German or English table and the
                    // file is then rewritten, so an outdated translation file is completed on the
                    // next start.
                    if (FillEmptyFields())
                    {
                        // The file is still open here because CreateCurrentLng rewrites the same path;
                        // closing first avoids a sharing conflict, and the finally block closing it
                        // again has no further effect.
                        myReader.Close();
                        // This rewrite completes the file on disk, so the next start reads a full
                        // file and FillEmptyFields finds nothing to fill.
                        CreateCurrentLng();
                    }

                    // Returns true even if the rewrite failed, because CreateCurrentLng swallows
                    // its errors while Current is already filled.
                    return true;
                }
                catch (Exception)
                {
                    // Returning false lets Load fall back to German.
                    return false;
                }
                finally
                {
                    // Runs after either return above, so the reader is released on both success
                    // and failure.
                    myReader.Close();
                }
            }

            // Returned for a file that does not exist. Load treats this the same as an unreadable
            // file.
            return false;
        }
        #endregion
    }
}
