/*
 * XML-serialized description of one section, with its title, id, type name, code and code system,
 * and the code and code system of a parent, each held as an attribute. Icon is left out of
 * serialization and exists only at runtime. Util.AddSectionsFromTemplate turns each section into a
 * CDA section, using only Code, CodeSystem and Title.
 */
using System.Xml.Serialization;
using System.Drawing;

namespace MinoTia.Templates
{
    public class SectionDefinition
    {
        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create instances while
        /// reading.
        /// </summary>
        public SectionDefinition() {
        }

        /// <summary>
        /// Sets only the code and its code system; the title, id and remaining values stay null.
        /// </summary>
        public SectionDefinition(string code, string codeSystem)
            :this() {
            _code = code;
            _codeSystem = codeSystem;
        }

        private string _title;

        [XmlAttribute("title")]
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        private string _id;

        [XmlAttribute("id")]
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        private Icon _icon;

        [XmlIgnore]
        public Icon Icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        private string _typeName;

        /// <summary>
        /// Serialized under the XML attribute name "type".
        /// </summary>
        [XmlAttribute("type")]
        public string TypeName
        {
            get { return _typeName; }
            set { _typeName = value; }
        }

        private string _code;

        [XmlAttribute("code")]
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        private string _codeSystem;

        [XmlAttribute("codeSystem")]
        public string CodeSystem
        {
            get { return _codeSystem; }
            set { _codeSystem = value; }
        }

        private string _parentCode;

        [XmlAttribute("parentCode")]
        public string ParentCode
        {
            get { return _parentCode; }
            set { _parentCode = value; }
        }

        private string _parentCodeSystem;

        [XmlAttribute("parentCodeSystem")]
        public string ParentCodeSystem
        {
            get { return _parentCodeSystem; }
            set { _parentCodeSystem = value; }
        }
    }
}
