/*
 * Tests the DMUtil dialogs, designer choice and template file cache against a real folder tree
 * under the test configuration's DocumentManagement.RootDir, which the constructor rebuilds before
 * every test. The dialog tests show real modal forms and drive them from the Shown event through
 * Show, which closes any form the action left open. Designers registered here go into the
 * EditorManager singleton and outlive their test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MinoTia.ClinicalNotes.Utilities;
using MinoTia.DocumentManagement;
using MinoTia.DocumentManagement.Module;
using MinoTia.DocumentManagement.Module.Forms;
using MinoTia.DocumentManagement.Module.Forms.Dialogs;
using MinoTia.DocumentManagement.ServiceAgent;
using MinoTia.Templates;
using Xunit;

namespace MinoTia.ClinicalNotes.Tests
{
    public class DMUtilTests
    {
        /// <summary>
        /// Read once; if the setting is missing, Path.Combine in Write throws ArgumentNullException
        /// and every test fails in its constructor.
        /// </summary>
        private static readonly string Root = System.Configuration.ConfigurationManager.AppSettings["DocumentManagement.RootDir"];

        private DMContext _context = new DMContext();

        /// <summary>
        /// Makes the record store that App.config names, anew: three template files and one patient
        /// file in a subfolder.
        /// </summary>
        public DMUtilTests()
        {
            if (Directory.Exists(Root))
            {
                // The recursive delete drops files an earlier test added, such as new.xml, because
                // xUnit makes a new instance for each test.
                Directory.Delete(Root, true);
            }
            Write("TEMPLATES/TEMPLATE/vitals.xml", "vitals");
            // The upper-case extension checks that *.xml matches without regard to case.
            Write("TEMPLATES/TEMPLATE/Diet.XML", "diet");
            // Not XML, so filtered dialogs leave it out while an unfiltered one lists it.
            Write("TEMPLATES/TEMPLATE/readme.txt", "text");
            // Kept in a subfolder, so the patient dialog listing it shows that folder listings go
            // down into subfolders.
            Write("PATIENT/p1/note.xml", "note");
        }

        private static void Write(string path, string text)
        {
            string file = Path.Combine(Root, path);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, text);
        }

        private static FileType XmlFiles()
        {
            FileType fileType = new FileType();
            fileType.Patterns.Add("*.xml");
            return fileType;
        }

        /// <summary>
        /// Shows the dialog, runs act once it is shown and cancels it if act left it open.
        /// </summary>
        private static DialogResult Show(ItemDialog dialog, Action<ListBox> act)
        {
            // Caught so a failed assertion inside the handler still lets the dialog close, then
            // rethrown on the test's side.
            Exception error = null;
            dialog.Shown += delegate
            {
                try
                {
                    // ItemDialog adds exactly one ListBox to Controls, so Single finds its
                    // protected file list.
                    act(dialog.Controls.OfType<ListBox>().Single());
                }
                catch (Exception e)
                {
                    error = e;
                }
                if (dialog.DialogResult == DialogResult.None)
                {
                    // Setting DialogResult closes a modal form; without it ShowDialog would never
                    // return.
                    dialog.DialogResult = DialogResult.Cancel;
                }
            };
            DialogResult result = dialog.ShowDialog();
            if (error != null)
            {
                throw error;
            }
            return result;
        }

        private static List<string> Names(ListBox list)
        {
            return list.Items.Cast<IFile>().Select(f => f.Name).ToList();
        }

        [Fact]
        public void OpenDialogsListTheSourcesMatchingFilesAndGiveTheChosenOne()
        {
            OpenItemDialog patients = DMUtil.GetPatientItemDialog(_context, XmlFiles());
            List<string> listed = null;
            Assert.Equal(DialogResult.Cancel, Show(patients, list => listed = Names(list)));
            Assert.Equal("All Folders", patients.Text);
            Assert.Equal(new[] { "note.xml" }, listed);

            OpenItemDialog templates = DMUtil.GetTemplateItemDialog(_context, XmlFiles());
            DialogResult whenNoneChosen = DialogResult.None;
            DialogResult result = Show(templates, list =>
            {
                listed = Names(list);
                // Nothing is selected yet, so Open leaves DialogResult at None.
                templates.AcceptButton.PerformClick();
                whenNoneChosen = templates.DialogResult;
                // vitals.xml is at index 1, after Diet.XML in ordinal order.
                list.SelectedIndex = listed.IndexOf("vitals.xml");
                templates.AcceptButton.PerformClick();
            });
            Assert.Equal("Templates", templates.Text);
            Assert.Equal(new[] { "Diet.XML", "vitals.xml" }, listed);
            Assert.Equal(DialogResult.None, whenNoneChosen);
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("vitals", Encoding.UTF8.GetString(templates.SelectedFile.Data));

            // With no file type, every file is listed.
            Show(DMUtil.GetTemplateItemDialog(_context), list => listed = Names(list));
            // Diet.XML, readme.txt and vitals.xml: with no file type given, IsListed accepts every
            // name.
            Assert.Equal(3, listed.Count);
        }

        [Fact]
        public void SaveDialogGivesTheClickedOrTypedNameAndRefusesAnEmptyOne()
        {
            SaveItemDialog dialog = DMUtil.GetTemplateSaveItemDialog(_context, XmlFiles());
            DialogResult whenEmpty = DialogResult.None;
            string clicked = null;
            DialogResult result = Show(dialog, list =>
            {
                TextBox name = dialog.Controls.OfType<TextBox>().Single();
                // The name box is still empty, so Save refuses and the dialog stays open.
                dialog.AcceptButton.PerformClick();
                whenEmpty = dialog.DialogResult;
                // Selecting the first file fires SelectedIndexChanged, which copies Diet.XML into
                // the name box.
                list.SelectedIndex = 0;
                clicked = name.Text;
                // A typed name replaces the clicked one and is what FileName returns.
                name.Text = "new.xml";
                dialog.AcceptButton.PerformClick();
            });
            Assert.Equal(DialogResult.None, whenEmpty);
            Assert.Equal("Diet.XML", clicked);
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("new.xml", dialog.FileName);
        }

        private class Designer : IFormDesigner
        {
            private string _filterPattern;

            public Designer(string filterPattern)
            {
                _filterPattern = filterPattern;
            }

            public string FilterPattern
            {
                get { return _filterPattern; }
            }

            public ITemplate CreateTemplate(byte[] data, string fileName)
            {
                TemplateDefinition template = new TemplateDefinition();
                // The title records the pattern and the bytes, showing which designer made the
                // template.
                template.Title = _filterPattern + " " + Encoding.UTF8.GetString(data);
                return template;
            }
        }

        [Fact]
        public void TheFirstDesignerWhosePatternMatchesMakesTheTemplate()
        {
            EditorManager.Instance.RegisterFormDesigner("notes", new Designer("*.note;*.nt?"));
            EditorManager.Instance.RegisterFormDesigner("records", new Designer("*.NT2;*.rec"));
            byte[] data = Encoding.UTF8.GetBytes("data");

            Assert.True(DMUtil.CanCreateTemplate("a.NOTE"));
            // Patterns must match the whole name, so the trailing .bak fails.
            Assert.False(DMUtil.CanCreateTemplate("a.note.bak"));
            // a.nt2 matches both *.nt? and, ignoring case, *.NT2; the title shows that the
            // earlier-registered notes designer wins.
            Assert.Equal("*.note;*.nt? data", ((TemplateDefinition)DMUtil.CreateTemplate(_context, data, "a.nt2")).Title);
            Assert.Equal("*.NT2;*.rec data", ((TemplateDefinition)DMUtil.CreateTemplate(_context, data, "a.rec")).Title);
            // With no matching designer, CreateTemplate throws ArgumentException naming the file
            // in brackets.
            ArgumentException error = Assert.Throws<ArgumentException>(() => DMUtil.CreateTemplate(_context, data, "a.doc"));
            Assert.Contains("[a.doc]", error.Message);
        }

        [Fact]
        public void AdlFilesAreKeptUntilRefreshIsAsked()
        {
            List<IFile> files = DMUtil.GetAdlFiles(_context, true);
            // Only the three template files come back, in ordinal order; the patient file lies
            // outside TEMPLATES/TEMPLATE.
            Assert.Equal(new[] { "Diet.XML", "readme.txt", "vitals.xml" }, files.Select(f => f.Name));

            Write("TEMPLATES/TEMPLATE/new.xml", "new");
            // Without a refresh the same list object comes back, still lacking new.xml.
            Assert.Same(files, DMUtil.GetAdlFiles(_context, false));
            // A refresh reads the folder again and finds the fourth file.
            Assert.Equal(4, DMUtil.GetAdlFiles(_context, true).Count);
        }
    }
}
