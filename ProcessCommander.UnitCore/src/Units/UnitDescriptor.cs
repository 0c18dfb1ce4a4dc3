/*
 * Reads a unit's descriptor XML file once, in the constructor, and exposes the values it finds as
 * properties. The constructor throws if the file does not exist. Otherwise it scans the file until
 * it reaches the first node named "unit" and copies that node's attributes into the fields. Every
 * property except Path can be changed afterwards.
 */
using System;
using System.Xml;
using System.IO;

namespace ProcessCommander.Units
{
    /// <summary>
    /// Tridaj reprezentujici deskriptor unity.
    /// </summary>
    public class UnitDescriptor
    {
        private String _name;
        private String _codeName;
        private Version _version;
        private String _author;
        private String _description;
        private String _path;

        public UnitDescriptor(String descriptor)
        {
            // These defaults remain when the file has no "unit" node: empty strings and a null
            // version.
            _name = _codeName = _author = _description = String.Empty;
            _version = null;
            _path = descriptor;

            if (File.Exists(descriptor))
            {
                try
                {
                    using (XmlReader reader = XmlReader.Create(descriptor))
                    while (reader.Read())
                    {
                        // The loop breaks after the first matching node, so any later "unit" nodes
                        // are ignored.
                        if (reader.Name == "unit")
                        {
                            // GetAttribute returns null for an absent attribute, so these fields
                            // can become null even though they start as empty strings.
                            _name = reader.GetAttribute("name");
                            _codeName = reader.GetAttribute("codeName");
                            _author = reader.GetAttribute("author");
                            _description = reader.GetAttribute("description");
                            String[] ver = reader.GetAttribute("version").Split(".".ToCharArray());
                            _version = new Version(Int32.Parse(ver[0]),
                                Int32.Parse(ver[1]), Int32.Parse(ver[2]), Int32.Parse(ver[3]));
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                // The message and the path identify the descriptor that was not found.
                throw new FileNotFoundException("Soubor deskriptoru nebyl nalezen.", descriptor);
            }
        }
        /// <summary>
        /// Nazev unity.
        /// </summary>
        public String Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// Znak unity.
        /// </summary>
        public String CodeName
        {
            get { return _codeName; }
            set { _codeName = value; }
        }
        /// <summary>
        /// Autor unity.
        /// </summary>
        public String Author
        {
            get { return _author; }
            set { _author = value; }
        }
        /// <summary>
        /// Popis unity.
        /// </summary>
        public String Description
        {
            get { return _description; }
            set { _description = value; }
        }
        /// <summary>
        /// Verze unity.
        /// </summary>
        public Version CurrentVersion
        {
            get { return _version; }
            set { _version = value; }
        }
        /// <summary>
        /// Cesta k deskriptoru unity.
        /// </summary>
        public String Path
        {
            get { return _path; }
        }
    }
}
