/*
 * Keeps string settings in memory, keyed by name, and loads or saves them as an XML file of the
 * form configuration/appSettings/add with key and value attributes. Typed SetValue overloads turn
 * int, float, bool and Color values into strings, and the matching GetValue overloads parse them
 * back, returning the caller's default when the name is absent. In most of them the default is
 * also returned when the stored text does not parse. Save writes through a ".backup" copy of the
 * old file, and Load falls back to that backup, so a write that fails partway still leaves a
 * readable file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Drawing;
using System.Globalization;

using GameSet.Hardware;

namespace GameSet 
{
	public class PersistentSettings :ISettings
    {
        /// <summary>
        /// Holds the only copy of the settings; names compare case-sensitively with the default
        /// string comparer.
        /// </summary>
        private IDictionary<String, String> settings = new Dictionary<String, String>();

        public PersistentSettings()
        {
        }

        public void Load(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, external entities and DTDs referenced by the file are not fetched
            // while parsing.
            doc.XmlResolver = null;
            try
            {
                doc.Load(fileName);
            }
            catch
            {
                try
                {
                    // An unreadable main file is deleted before the backup is tried, so the next
                    // Save starts fresh.
                    File.Delete(fileName);
                }
                catch { }

                String backupFileName = fileName + ".backup";
                try
                {
                    doc.Load(backupFileName);
                }
                catch
                {
                    try
                    {
                        File.Delete(backupFileName);
                    }
                    catch { }
                    // With neither file readable, Load returns and the dictionary keeps whatever
                    // it already held.
                    return;
                }
            }
            XmlNodeList settingsNodes = doc.GetElementsByTagName("appSettings");
            foreach (XmlNode settingsNode in settingsNodes)
            {
                XmlNode parentNode = settingsNode.ParentNode;
                // Only appSettings elements that sit directly under a root configuration element
                // are read; others anywhere in the document are ignored.
                if(parentNode == null || parentNode.Name != "configuration" || !(parentNode.ParentNode is XmlDocument))
                {
                    continue;
                }
                XmlNodeList nodeList = settingsNode.ChildNodes;
                foreach (XmlNode node in nodeList)
                {
                    if (node.Name != "add")
                    {
                        continue;
                    }
                    XmlAttributeCollection attributes = node.Attributes;
                    XmlAttribute key = attributes["key"];
                    XmlAttribute value = attributes["value"];
                    if (key != null && value != null && key.Value != null)
                    {
                        // Add throws on a key already in the dictionary, so a repeated key in the
                        // file, or a Load onto already loaded settings, ends Load with an
                        // exception.
                        settings.Add(key.Value, value.Value);
                    }
                }
            }
        }

        public void Save(string fileName)
        {
            XmlDocument doc = new XmlDocument();

            XmlDeclaration declaration = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            doc.AppendChild(declaration);

            XmlElement configurationElement = doc.CreateElement("configuration");
            doc.AppendChild(configurationElement);

            XmlElement settingsElement = doc.CreateElement("appSettings");
            configurationElement.AppendChild(settingsElement);

            byte[] buffer;

            foreach (KeyValuePair<String, String> setting in settings)
            {
                XmlElement settingElement = doc.CreateElement("add");
                settingElement.SetAttribute("key", setting.Key);
                settingElement.SetAttribute("value", setting.Value);
                settingsElement.AppendChild(settingElement);
            }

            // The whole document is serialized to memory first, so an error here happens before
            // any file on disk is touched.
            using (MemoryStream memoryStream = new MemoryStream())
            {
                using (StreamWriter stringWriter = new StreamWriter(memoryStream, Encoding.UTF8))
                {
                    doc.Save(stringWriter);
                }
                buffer = memoryStream.ToArray();
            }

            string fileNameBackup = fileName + ".backup";
            if (File.Exists(fileName))
            {
                try
                {
                    File.Delete(fileNameBackup);
                }
                catch { }
                try
                {
                    // The old file becomes the backup before the new one is written; if the write
                    // below fails, the backup survives for Load to use.
                    File.Move(fileName, fileNameBackup);
                }
                catch { }
            }
            using (FileStream file = new FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
            {
                file.Write(buffer, 0, buffer.Length);
            }
            try
            {
                // The backup is removed only after the new file has been fully written and closed.
                File.Delete(fileNameBackup);
            }
            catch { }
        }

        public bool Contains(string name)
        {
            return settings.ContainsKey(name);
        }

        public void SetValue(string name, string value)
        {
            settings[name] = value;
        }
        public string GetValue(string name, string value)
        {
            String s;
            if (settings.TryGetValue(name, out s))
            {
                return s;
            }
            return value;
        }
        public void Remove(string name)
        {
            settings.Remove(name);
        }

        public void SetValue(string name, int value)
        {
            settings[name] = value.ToString();
        }
        public int GetValue(string name, int value)
        {
            String s;
            if (settings.TryGetValue(name, out s))
            {
                int tmp;
                if (int.TryParse(s, out tmp))
                {
                    return tmp;
                }
                else
                {
                    return value;
                }
            }
            return value;
        }

        public void SetValue(string name, float value)
        {
            // Invariant culture keeps the decimal point as "." whatever the machine's locale, e.g.
            // 1.5 is stored as "1.5", never "1,5".
            settings[name] = value.ToString(CultureInfo.InvariantCulture);
        }
        public float GetValue(string name, float value)
        {
            String s;
            if (settings.TryGetValue(name, out s))
            {
                float tmp;
                if (float.TryParse(s, NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out tmp))
                {
                    return tmp;
                }
                else
                {
                    return value;
                }
            }
            return value;
        }
        public void SetValue(string name, bool value)
        {
            settings[name] = value ? "true":"false";
        }
        public bool GetValue(string name, bool value)
        {
            String s;
            if (settings.TryGetValue(name, out s))
            {
                // Only the exact text "true" reads as true; any other stored text, even "True",
                // returns false, not the default.
                return s == "true";
            }
            return value;
        }
        public void SetValue(string name, Color color)
        {
            // ARGB is written as eight hex digits, e.g. opaque red becomes "FFFF0000"; parsing
            // that back with HexNumber gives the same negative int, so the color round-trips.
            settings[name] = color.ToArgb().ToString("X8");
        }
        public Color GetValue(string name, Color value)
        {
            String s;
            if (settings.TryGetValue(name, out s))
            {
                int tmp;
                if (int.TryParse(s, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out tmp))
                {
                    return Color.FromArgb(tmp);
                }
                else
                {
                    return value;
                }
            }
            return value;
        }
	}
}
