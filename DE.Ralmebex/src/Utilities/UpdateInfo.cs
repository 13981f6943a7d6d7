/*
 * Deserializes an XML string into the nested Information type and copies its three fields into
 * shared static fields, so callers read the results from those statics once Parse returns true.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace DE.Ralmebex.Utilities
{
    public class UpdateInfo
    {
        public static string Version;
        public static string DownloadUrl;
        public static string WhatIsNewUrl;

        public static bool Parse(string xml)
        {
            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(Information));
                Information i=(Information)xs.Deserialize(new StringReader(xml));
                Version=i.Version;
                DownloadUrl=i.DownloadUrl;
                WhatIsNewUrl=i.WhatIsNewUrl;
                return true;
            }
            catch
            {
                // Any failure, such as malformed XML or a root element other than Information,
                // returns false and leaves the static fields unchanged.
                return false;
            }
        }

        public class Information
        {
            public string Version;
            public string DownloadUrl;
            public string WhatIsNewUrl;

            public Information()
            {
            }
        }

    }
}
