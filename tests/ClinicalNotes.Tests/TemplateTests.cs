/*
 * Tests TemplateDefinition's XML form, its archetype parsing and Util.AddSectionsFromTemplate on
 * templates built in code. MakeTemplate makes one form per argument with that many sections. Each
 * section's code and title end in the form index followed by the section index, so MakeTemplate(2,
 * 1) gives code00, code01 and code10. Every section shares one code system.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using MinoTia.ClinicalNotes.Utilities;
using MinoTia.HL7.CDA;
using MinoTia.Templates;
using Xunit;

namespace MinoTia.ClinicalNotes.Tests
{
    public class TemplateTests
    {
        /// <summary>
        /// The id sits on the second non-blank line, indented; the test expects it back without the
        /// spaces.
        /// </summary>
        private const string Adl = "archetype (adl_version=1.4)\n    openEHR-EHR-OBSERVATION.vital_signs.v1\nconcept\n";

        private static TemplateDefinition MakeTemplate(params int[] sectionsPerForm)
        {
            TemplateDefinition template = new TemplateDefinition();
            template.Title = "Vital signs";
            foreach (int count in sectionsPerForm)
            {
                FormDefinition form = new FormDefinition();
                // Forms.Count is read before the form is added, so titles run Form 0, Form 1.
                form.Title = "Form " + template.Forms.Count;
                for (int i = 0; i < count; i++)
                {
                    // String concatenation runs left to right, so form 0, section 1 gives code01,
                    // not code1.
                    SectionDefinition section = new SectionDefinition("code" + template.Forms.Count + i, "2.16.840.1.113883.6.1");
                    section.Title = "Section " + template.Forms.Count + i;
                    form.Sections.Add(section);
                }
                template.Forms.Add(form);
            }
            return template;
        }

        private static string Write(TemplateDefinition template)
        {
            StringWriter writer = new StringWriter();
            new XmlSerializer(typeof(TemplateDefinition)).Serialize(writer, template);
            return writer.ToString();
        }

        [Fact]
        public void TemplateRoundTripsThroughClinicalTemplateXml()
        {
            TemplateDefinition template = MakeTemplate(2);
            template.ArchetypeDefinition = Adl;

            string xml = Write(template);
            TemplateDefinition read = (TemplateDefinition)new XmlSerializer(typeof(TemplateDefinition)).Deserialize(new StringReader(xml));

            Assert.Contains("<ClinicalTemplate", xml);
            // The archetype text is not written verbatim, yet reading back restores it exactly.
            Assert.DoesNotContain(Adl, xml);
            Assert.Equal("Vital signs", read.Title);
            Assert.Equal("Form 0", read.Forms[0].Title);
            Assert.Equal(new[] { "code00", "code01" }, read.Forms[0].Sections.ConvertAll(s => s.Code));
            Assert.Equal("Section 01", read.Forms[0].Sections[1].Title);
            Assert.Equal(Adl, read.ArchetypeDefinition);
            // With no archetype text, no ArchetypeDefinitionBase64 element is written.
            Assert.DoesNotContain("ArchetypeDefinitionBase64", Write(MakeTemplate(1)));
        }

        [Fact]
        public void ParseArchetypeReadsTheDefinitionAndRefusesNone()
        {
            TemplateDefinition template = MakeTemplate();
            // A template with no archetype text is refused.
            Assert.Throws<ArgumentException>(() => template.ParseArchetype());

            template.ArchetypeDefinition = Adl;
            template.ParseArchetype();
            Assert.Equal("openEHR-EHR-OBSERVATION.vital_signs.v1", template.Archetype.ArchetypeId);

            var parsed = template.Archetype;
            template.ArchetypeDefinition = "";
            // An empty definition leaves the archetype parsed before in place.
            template.ParseArchetype();
            Assert.Same(parsed, template.Archetype);
        }

        [Fact]
        public void AddSectionsFromTemplateReplacesTheDocumentsSections()
        {
            ClinicalDocument document = new ClinicalDocument();
            // A section already in the body must not survive: afterwards only the template's three
            // remain.
            document.component.structuredBody.componentCollection.Add(new Component3());

            Util.AddSectionsFromTemplate(document, MakeTemplate(2, 1));

            var components = document.component.structuredBody.componentCollection;
            Assert.Equal(new[] { "code00", "code01", "code10" }, components.ConvertAll(c => c.section.code.code));
            // Index 2 is form 1's only section.
            Assert.Equal("2.16.840.1.113883.6.1", components[2].section.code.codeSystem);
            Assert.Equal("Section 10", components[2].section.title.Text);
        }
    }
}
