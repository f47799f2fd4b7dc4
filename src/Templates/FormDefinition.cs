/*
 * XML-serialized form: title and id are attributes, and each SectionDefinition is a repeated
 * Section element placed directly under the form.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MinoTia.Templates
{
    public class FormDefinition
    {
        private string _title;
        private string _id;

        [XmlAttribute("title")]
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        [XmlAttribute("id")]
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Starts as an empty list, so a form with no Section elements iterates zero times.
        /// </summary>
        private List<SectionDefinition> _sections = new List<SectionDefinition>();

        [XmlElement("Section")]
        public List<SectionDefinition> Sections
        {
            get { return _sections; }
            set { _sections = value; }
        }
   }
}
