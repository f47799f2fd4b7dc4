using System;
using System.Windows.Forms;

namespace MinoTia.DocumentManagement.Module.Forms.Dialogs
{
    /// <summary>
    /// Names a file to save: typed, or taken from a listed file by clicking it. Save closes the
    /// dialog with OK and the name in FileName; an empty name is refused.
    /// </summary>
    public class SaveItemDialog : ItemDialog
    {
        private TextBox _nameBox = new TextBox();
        private string _fileName;

        public SaveItemDialog(DMContext context)
            : base(context)
        {
            _nameBox.Dock = DockStyle.Bottom;
            Controls.Add(_nameBox);
            // Docked above the buttons, below the list.
            Controls.SetChildIndex(_nameBox, 1);
            FileList.SelectedIndexChanged += new EventHandler(FileList_SelectedIndexChanged);

            AddAcceptButton("Save", new EventHandler(Save_Click));
        }

        public string FileName
        {
            get { return _fileName; }
        }

        private void FileList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ChosenFile != null)
            {
                _nameBox.Text = ChosenFile.Name;
            }
        }

        private void Save_Click(object sender, EventArgs e)
        {
            if (_nameBox.Text.Length > 0)
            {
                _fileName = _nameBox.Text;
                DialogResult = DialogResult.OK;
            }
        }
    }
}
