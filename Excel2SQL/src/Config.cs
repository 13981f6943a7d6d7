/*
 * Keeps the program's language setting in the static Language field and stores it as XML in
 * Config.xml inside DE.Ralmebex.Root.SettingsDirectory. Load should run first: it creates the
 * directory if needed, then either writes a default file or reads the existing one. CreateNew
 * writes back whatever Language holds after it changes. Every read and write catches and ignores
 * any exception, so a failure leaves Language as it was.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace Excel2SQL
{
    public class Config
    {
        #region Public Attribute
        /// <summary>
        /// Null until Load, Read or CreateStandard assigns it.
        /// </summary>
        public static string Language;
        #endregion

        #region Public Methods
        public static void Load()
        {
            if (!DE.Ralmebex.Root.SettingsDirectory.Exists)
            {
                DE.Ralmebex.Root.SettingsDirectory.Create();
            }

            if (!File.Exists(DE.Ralmebex.Root.SettingsDirectory.FullName + Path.DirectorySeparatorChar + "Config.xml"))
            {
                CreateStandard();
            }
            else
            {
                Read();
            }
        }

        public static void CreateStandard()
        {
            try
            {
                ConfigSettings settings = new ConfigSettings();
                // Language is set before the file is written, so it stays "lng_German" even if the
                // write then fails.
                Language = settings.Language = "lng_German";

                XmlSerializer mySerializer = new XmlSerializer(typeof(ConfigSettings));
                StreamWriter myWriter =  File.CreateText(
                    DE.Ralmebex.Root.SettingsDirectory.FullName + Path.DirectorySeparatorChar + "Config.xml");
                
                mySerializer.Serialize(myWriter, settings);
                myWriter.Close();
            }
            catch (Exception)
            { }
        }

        public static void Read()
        {
            try
            {
                XmlSerializer mySerializer = new XmlSerializer(typeof(ConfigSettings));
                using (StreamReader myReader = File.OpenText(DE.Ralmebex.Root.SettingsDirectory.FullName + Path.DirectorySeparatorChar +
                    "Config.xml"))
                {
                    // If the file is malformed, the exception is swallowed and Language keeps its
                    // earlier value.
                    ConfigSettings cs = (ConfigSettings)mySerializer.Deserialize(myReader);

                    Language = cs.Language;
                }
            }
            catch (Exception)
            { }
        }

        public static void CreateNew()
        {
            // set new language
            try
            {
                ConfigSettings settings = new ConfigSettings();
                // The current in-memory value replaces the whole file.
                settings.Language = Language;

                XmlSerializer mySerializer = new XmlSerializer(typeof(ConfigSettings));
                StreamWriter myWriter = File.CreateText(
                    DE.Ralmebex.Root.SettingsDirectory.FullName + Path.DirectorySeparatorChar + "Config.xml");

                mySerializer.Serialize(myWriter, settings);
                myWriter.Close();
            }
            catch { }
        }
        #endregion

        #region Serializeable
        /// <summary>
        /// XmlSerializer writes this public field as a Language element, which Read expects.
        /// </summary>
        public class ConfigSettings
        {
            public string Language;
        }
        #endregion
        
    }
}
