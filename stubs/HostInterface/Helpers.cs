// Stand-in for the host music program's interface assembly: its helpers for a plug-in's settings
// file, Settings/<engine name>.xml under the running program's base directory.
using System;
using System.IO;
using System.Xml;

namespace GoogleMusicianInterface.Helpers
{
    public static class MusicSearchEngineHelper
    {
        private static string GetSettingPath(string engineName)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Settings", engineName + ".xml");
        }

        // Throws where the engine has no settings file yet.
        public static XmlDocument ReadSettingXml(string engineName)
        {
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(GetSettingPath(engineName));
            return xDoc;
        }

        public static void SaveSettingXml(string engineName, XmlDocument xDoc)
        {
            string path = GetSettingPath(engineName);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            xDoc.Save(path);
        }
    }

    // Reads the text of the root's child named key; where there is none the value stays.
    public static class XmlHelper
    {
        public static void ReadString(XmlDocument xDoc, string key, ref string value)
        {
            XmlElement element = xDoc.DocumentElement[key];
            if (element != null)
            {
                value = element.InnerText;
            }
        }

        public static void ReadInt(XmlDocument xDoc, string key, ref int value)
        {
            XmlElement element = xDoc.DocumentElement[key];
            if (element != null)
            {
                value = int.Parse(element.InnerText);
            }
        }
    }
}
