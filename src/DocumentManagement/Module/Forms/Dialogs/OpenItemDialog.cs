using System;
using System.Windows.Forms;
using MinoTia.DocumentManagement.ServiceAgent;

namespace MinoTia.DocumentManagement.Module.Forms.Dialogs
{
    /// <summary>
    /// Opens a listed file: Open closes the dialog with OK and the chosen file in SelectedFile.
    /// </summary>
    public class OpenItemDialog : ItemDialog
    {
        private IFile _selectedFile;

        public OpenItemDialog(DMContext context)
            : base(context)
        {
            AddAcceptButton("Open", new EventHandler(Open_Click));
        }

        public IFile SelectedFile
        {
            get { return _selectedFile; }
        }

        private void Open_Click(object sender, EventArgs e)
        {
            // With nothing chosen, Open does nothing.
            if (ChosenFile != null)
            {
                _selectedFile = ChosenFile;
                DialogResult = DialogResult.OK;
            }
        }
    }
}
