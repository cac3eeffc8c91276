/*
 * Extends ResourceManager with a table read from a resx-style XML file, mapping each data
 * element's first attribute to a value-and-comment pair that GetValue and GetComment index.
 * GetString still goes through the base manager. CreateDictionary must load a key before it is
 * read there, or the lookup throws KeyNotFoundException. Any load error is swallowed, leaving
 * whatever entries were already added.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using System.Resources;

namespace Business.MultiLanguage.source
{
    public class ResourceManagerEx : ResourceManager
    {
        private Dictionary<string, string[]> _resourceFileContent;

        public Dictionary<string, string[]> ResourceFileContent
        {
            get
            {
                return _resourceFileContent;
            }
            set
            {
                _resourceFileContent = value;
            }
        }

        public ResourceManagerEx(Type resourceType) : base(resourceType)
        {
            _resourceFileContent = new Dictionary<string, string[]>();
        }
        public override string GetString(string name)
        {
            return base.GetString(name);
        }
        public virtual void ClearDictionary()
        {
            _resourceFileContent.Clear();
        }
        public virtual string GetValue(string Key)
        {
            if (_resourceFileContent != null)
            {
                return _resourceFileContent[Key][0];
            }
            return string.Empty;
        }
        public virtual string GetComment(string Key)
        {
            if (_resourceFileContent != null)
            {
                return _resourceFileContent[Key][1];
            }
            return string.Empty;
        }
        public virtual void CreateDictionary(string filePath)
        {
            try
            {
                XElement doc;
                // With XmlResolver set to null, external entities and DTD references in the file
                // are not fetched.
                using (XmlTextReader reader = new XmlTextReader(filePath) { XmlResolver = null })
                {
                    doc = XElement.Load(reader);
                }
                foreach (XElement element in doc.Elements("data"))
                {
                    string testKey = (element.FirstAttribute).Value;
                    string testName = (string)element.Element("value") ?? string.Empty;
                    string commentName = (string)element.Element("comment") ?? string.Empty;
                    // Assigning by index lets a repeated key overwrite the earlier pair instead of
                    // throwing; missing value or comment elements become empty strings.
                    _resourceFileContent[testKey] = new []{ testName, commentName };
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
