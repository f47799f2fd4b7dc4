/*
 * Registers an XML form designer, then turns each stored template file that some registered
 * designer accepts into a TemplateDefinition, parses its archetype and prints the file name, title
 * and archetype id. Each template's sections are then copied into a fresh ClinicalDocument and
 * printed as code, code system and title. The designer must be registered before the loop, because
 * both CanCreateTemplate and CreateTemplate choose among registered designers by file name. With
 * --open, a template dialog limited to *.xml files is shown and the chosen file's name printed.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using MinoTia.ClinicalNotes.Utilities;
using MinoTia.DocumentManagement;
using MinoTia.DocumentManagement.Module;
using MinoTia.DocumentManagement.Module.Forms;
using MinoTia.DocumentManagement.Module.Forms.Dialogs;
using MinoTia.DocumentManagement.ServiceAgent;
using MinoTia.HL7.CDA;
using MinoTia.Templates;

namespace MinoTia.ClinicalNotes.Example
{
    /// <summary>
    /// The program's form designer: makes a TemplateDefinition from a file's ClinicalTemplate XML.
    /// </summary>
    public class XmlFormDesigner : IFormDesigner
    {
        public string FilterPattern
        {
            // Matched ignoring case, so a file such as Diet.XML is taken too.
            get { return "*.xml"; }
        }

        public ITemplate CreateTemplate(byte[] data, string fileName)
        {
            // XmlSerializer throws InvalidOperationException when the bytes are not
            // TemplateDefinition XML.
            return (TemplateDefinition)new XmlSerializer(typeof(TemplateDefinition)).Deserialize(new MemoryStream(data));
        }
    }

    /// <summary>
    /// Makes each template file of the record store into a template and a document's sections,
    /// and prints them; given --open, shows the template dialog.
    /// </summary>
    public class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            DMContext context = new DMContext();
            EditorManager.Instance.RegisterFormDesigner("xml", new XmlFormDesigner());

            // false asks for no refresh, so a list kept from an earlier call is reused as it is.
            foreach (IFile file in DMUtil.GetAdlFiles(context, false))
            {
                if (!DMUtil.CanCreateTemplate(file.Name))
                {
                    continue;
                }
                TemplateDefinition template = (TemplateDefinition)DMUtil.CreateTemplate(context, file.Data, file.Name);
                // Throws ArgumentException when the template carries no archetype text, which ends
                // the run.
                template.ParseArchetype();
                Console.WriteLine(file.Name + ": " + template.Title + " (" + template.Archetype.ArchetypeId + ")");

                ClinicalDocument document = new ClinicalDocument();
                Util.AddSectionsFromTemplate(document, template);
                foreach (Component3 component in document.component.structuredBody.componentCollection)
                {
                    Section section = component.section;
                    Console.WriteLine("  " + section.code.code + " " + section.code.codeSystem + " " + section.title.Text);
                }
            }

            if (Array.IndexOf(args, "--open") >= 0)
            {
                FileType xmlFiles = new FileType();
                xmlFiles.Patterns.Add("*.xml");
                OpenItemDialog dialog = DMUtil.GetTemplateItemDialog(context, xmlFiles);
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    Console.WriteLine(dialog.SelectedFile.Name);
                }
            }
        }
    }
}
