// Stand-in for the Glasp40 library (its settings store): only the members that the program calls.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Glasp40.Base.Entities;

namespace Glasp40.Base.Entities
{
    public class GlaspSetting
    {
        public string ID { get; set; }
        public string Description { get; set; }
        public string Value { get; set; }
        public bool Automatic { get; set; }
    }
}

namespace Glasp40.Base.Collections
{
    /// <summary>
    /// Settings by ID, kept in an XML file.
    /// </summary>
    public class GlaspSettings
    {
        private readonly Dictionary<string, GlaspSetting> mSettings = new Dictionary<string, GlaspSetting>();

        public GlaspSetting this[string pID]
        {
            get { return mSettings[pID]; }
        }

        public bool ExistSetting(string pID)
        {
            return mSettings.ContainsKey(pID);
        }

        public void Add(GlaspSetting pSetting)
        {
            mSettings.Add(pSetting.ID, pSetting);
        }

        /// <summary>
        /// A setting in the file overrides the one held under its ID; the others stay. A missing
        /// file loads nothing.
        /// </summary>
        public void LoadSettings(string pFileName)
        {
            if (!File.Exists(pFileName))
            {
                return;
            }

            foreach (XElement element in XDocument.Load(pFileName).Root.Elements("Setting"))
            {
                string id = (string)element.Attribute("ID");
                if (!ExistSetting(id))
                {
                    Add(new GlaspSetting { ID = id });
                }
                this[id].Description = (string)element.Attribute("Description");
                this[id].Value = (string)element.Attribute("Value");
                this[id].Automatic = (bool)element.Attribute("Automatic");
            }
        }

        /// <summary>
        /// Writes every setting; with pCreaCartella the file's folder is made when missing.
        /// </summary>
        public void SaveSettings(string pFileName, bool pCreaCartella)
        {
            if (pCreaCartella)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(pFileName));
            }

            new XElement("Settings", mSettings.Values.Select(s => new XElement("Setting",
                new XAttribute("ID", s.ID),
                new XAttribute("Description", s.Description ?? string.Empty),
                new XAttribute("Value", s.Value ?? string.Empty),
                new XAttribute("Automatic", s.Automatic)))).Save(pFileName);
        }
    }
}
