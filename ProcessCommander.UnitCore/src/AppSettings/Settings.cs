using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using ProcessCommander.Units.UnitCore;

namespace ProcessCommander.AppSettings
{
    /// <summary>
    /// Trida reprezentujici nastaveni aplikace.
    /// </summary>
    public class Settings : ISettings, IDisposable
    {
        /// <summary>
        /// Each named settings set is stored in its own file, "&lt;Name&gt;Config.xml", under the
        /// user's roaming application data folder.
        /// </summary>
        private static String SETTINGS_DIR = Environment.GetFolderPath(
            Environment.SpecialFolder.ApplicationData) + "\\ProcessCommander\\Settings";
        private Dictionary<String, String> _data;
        private String _name;
        private Exception _exception;

        public Settings(String name)
        {
            _data = new Dictionary<String, String>();
            _name = name;
            _exception = null;
        }
        /// <summary>
        /// Nazev pro nastaveni.
        /// </summary>
        public String Name
        {
            get { return _name; }
        }
        /// <summary>
        /// Ziska hodnotu nastaveni daneho klice.
        /// </summary>
        /// <param name="key">Klic</param>
        /// <returns>Value</returns>
        public string GetValue(String key)
        {
            // Lookup is a linear, ordinal-culture comparison over all entries. A missing key
            // returns null.
            foreach (KeyValuePair<String, String> pair in _data)
                if (pair.Key.CompareTo(key) == 0)
                    return pair.Value;
            return null;
        }
        /// <summary>
        /// Nastavi hodnotu nastaveni daneho klice.
        /// </summary>
        /// <param name="Key">Klic</param>
        /// <param name="Value">Hodnota</param>
        public void SetValue(String key, String Value)
        {
            // Removing first makes this an overwrite, because Dictionary.Add would throw on a
            // duplicate key. A null key throws.
            Remove(key);
            _data.Add(key, Value);
        }
        /// <summary>
        ///  Odstrani nastaveni daneho klice.
        /// </summary>
        /// <param name="key">Klic</param>
        public void Remove(String key)
        {
            if (_data.ContainsKey(key))
            {
                _data.Remove(key);
            }
        }
        /// <summary>
        /// Vymaze vsecho nastaveni.
        /// </summary>
        public void Clear()
        {
            _data.Clear();
        }
        /// <summary>
        /// Ulozi nastaveni do souboru.
        /// </summary>
        /// <returns>True pokud proces ukladani probehl bez problemu, false pokud probehl s problemem.</returns>
        public Boolean Save()
        {
            Boolean result = true;

            // Errors while creating the directory or opening the file are not caught here and
            // propagate to the caller.
            if (!Directory.Exists(SETTINGS_DIR))
            {
                Directory.CreateDirectory(SETTINGS_DIR);
            }

            // The file is written as UTF-16, and any existing file is overwritten.
            XmlTextWriter writer = new XmlTextWriter(SETTINGS_DIR + "\\" + Name + "Config.xml", Encoding.Unicode);
            writer.Formatting = Formatting.Indented;
            writer.Indentation = 3;
            try
            {
                writer.WriteStartDocument();
                // Name becomes part of an element name, so it must be a valid XML name or
                // WriteStartElement throws and Save returns false.
                writer.WriteStartElement(Name + "Configuration");
                writer.WriteAttributeString("version", "1.1");
                foreach (KeyValuePair<String, String> pair in _data)
                {
                    writer.WriteStartElement("settings");
                    // Each entry is written as its own "settings" element with the key as its
                    // attribute name. Keys must therefore be valid XML attribute names.
                    writer.WriteAttributeString(pair.Key, pair.Value);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
            catch (Exception ex)
            {
                // The error is kept for LastException. It is not cleared on a later success.
                _exception = ex;
                result = false;
            }
            finally
            {
                writer.Close();
            }
            return result;
        }
        /// <summary>
        /// Nacte nastaveni ze souboru.
        /// </summary>
        /// <returns>True pokud proces nacitani probehl bez problemu, false pokud probehl s problemem.</returns>
        public Boolean Load()
        {
            Boolean result = true;

            XmlTextReader reader = new XmlTextReader(SETTINGS_DIR + "\\" + Name + "Config.xml");
            // External resolution is disabled so the file cannot pull in DTDs or external
            // entities.
            reader.XmlResolver = null;
            try
            {
                while (reader.Read())
                {
                    // Only the first attribute of each element is read. The root element's
                    // "version" attribute therefore also ends up as a setting named "version".
                    if ((reader.NodeType == XmlNodeType.Element) && (reader.AttributeCount > 0))
                    {
                        reader.MoveToFirstAttribute();
                        // Loaded values are merged into the current data, so keys not in the file
                        // are kept.
                        this.SetValue(reader.Name, reader.Value);
                    }
                }
            }
            catch (Exception ex)
            {
                // A missing file also ends here and returns false.
                _exception = ex;
                result = false;
            }
            finally
            {
                reader.Close();
            }
            return result;
        }
        /// <summary>
        /// Pocet nastaveni.
        /// </summary>
        public int Count
        {
            get { return _data.Count; }
        }
        /// <summary>
        /// Vraci vynimku posledniho neuspesneho provedeni metody Save nebo Load.
        /// </summary>
        public Exception LastException
        {
            get { return _exception; }
        }
        /// <summary>
        /// Porovnava jednu tridu s druhou.
        /// </summary>
        /// <param name="obj">Trida k porovnani</param>
        /// <returns>True pokud se tridy rovnaji, nebo false pokud se netridy nerovnaji</returns>
        public override bool Equals(object obj)
        {
            Settings o = (Settings)obj;
            // Dictionaries and exceptions are compared by reference; no recorded exception is null.
            return (o._data.Equals(this._data) && Object.Equals(o._exception, this._exception)
                && o._name.Equals(this._name)) ? true : false;
        }
        /// <summary>
        /// Vraci hash kod instance.
        /// </summary>
        /// <returns>Hash kod</returns>
        public override int GetHashCode()
        {
            // No recorded exception counts as 0.
            return _data.GetHashCode() ^ (_exception == null ? 0 : _exception.GetHashCode()) ^ Name.GetHashCode();
        }
        /// <summary>
        /// Vraci retezec s umistenim a nazvem tridy.
        /// </summary>
        /// <returns>Umisteni a nazev tridy</returns>
        public override string ToString()
        {
            return "ProcessCommander.AppSettings.Settings";
        }
        /// <summary>
        /// Uvolni pamet.
        /// </summary>
        public void Dispose()
        {
            _data.Clear();
            _exception = null;
        } 

    }
}
