/*
 * A clinical template, serialized as a ClinicalTemplate XML root that holds Form elements plus
 * archetype name, archetype id and title attributes. The archetype text travels as a Base64
 * element and is kept as plain text in ArchetypeDefinition. ParseArchetype turns that text into
 * the runtime Archetype object, which is never serialized. Util.AddSectionsFromTemplate reads
 * Forms to lay out a document's sections.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using MinoTia.Utilities;
using System;
using System.IO;
using System.Text;
using MinoTia.Archetypes.Model;
using MinoTia.DocumentManagement.Module.Forms;

namespace MinoTia.Templates
{
    [XmlRoot("ClinicalTemplate")]
    public class TemplateDefinition : ITemplate
    {
        #region Fields

        private Archetype _archetype;

        private string _archetypeName;

        private string _archetypeId;

        private string _archetypeDefinition;

        private string _title;

        private List<FormDefinition> _forms = new List<FormDefinition>();

        #endregion

        #region Properties

        [XmlIgnore]
        public Archetype Archetype
        {
            get { return _archetype; }
            set { _archetype = value; }
        }

        [XmlElement("Form")]
        public List<FormDefinition> Forms
        {
            get { return _forms; }
            set { _forms = value; }
        }

        [XmlAttribute("archetypeName")]
        public string ArchetypeName
        {
            get { return _archetypeName; }
            set { _archetypeName = value; }
        }

        [XmlAttribute("archetypeId")]
        public string ArchetypeId
        {
            get { return _archetypeId; }
            set { _archetypeId = value; }
        }

        [XmlIgnore]
        public string ArchetypeDefinition
        {
            get { return _archetypeDefinition; }
            set { _archetypeDefinition = value; }
        }

        /// <summary>
        /// Serialized in place of ArchetypeDefinition. The text is encoded as UTF-16 little-endian
        /// bytes (Encoding.Unicode) and then as Base64, so "AB" gives 4 bytes and 8 Base64
        /// characters.
        /// </summary>
        [XmlElement("ArchetypeDefinitionBase64")]
        public string ArchetypeDefinitionBase64
        {
            get
            {
                // Null stays null, so XmlSerializer writes no element for it.
                if (_archetypeDefinition == null)
                {
                    return null;
                }
                return Convert.ToBase64String(Encoding.Unicode.GetBytes(_archetypeDefinition));
            }
            set
            {
                // Decoding uses the same Unicode encoding as the getter, so the text round-trips
                // unchanged.
                _archetypeDefinition = Encoding.Unicode.GetString(Convert.FromBase64String(value));
            }
        }

        [XmlAttribute("Title")]
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Throws if no definition is set. An empty definition leaves Archetype unchanged.
        /// Archetype is built from a file path, so the text is first written to a temp file, which
        /// is deleted once it is read.
        /// </summary>
        public void ParseArchetype()
        {
            if (_archetypeDefinition == null)
            {
                throw new ArgumentException("ArchetypeDefinition is null.");
            }
		    
            string definition = _archetypeDefinition;

            if (!string.IsNullOrEmpty(definition))
            {
                // GetTempFileName creates an empty file, and OpenWrite writes from its start, so
                // the file holds only the definition.
                string path = Path.GetTempFileName();
                FileStream fileStream = File.OpenWrite(path);
                StreamWriter writer = new StreamWriter(fileStream);

                writer.Write(definition);
                // Close flushes the writer and closes the stream before Archetype opens the file
                // by its path.
                writer.Close();

                try
                {
                    Archetype = new Archetype(path);
                }
                finally
                {
                    // Deletion runs even when the Archetype constructor throws, and the file is
                    // already closed at this point.
                    File.Delete(path);
                }
            }
        }
        #endregion
    }
}
