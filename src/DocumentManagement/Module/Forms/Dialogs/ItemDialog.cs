using System;
using System.Windows.Forms;
using MinoTia.DocumentManagement.ServiceAgent;

namespace MinoTia.DocumentManagement.Module.Forms.Dialogs
{
    /// <summary>
    /// The list code that the open and save dialogs share: titled with the source's DisplayName,
    /// it lists the files in the source's root folder that match any of its file types, or all
    /// files when none is set.
    /// </summary>
    public abstract class ItemDialog : Form
    {
        private DialogSource _source;
        private FileType[] _fileTypes;
        private ListBox _fileList = new ListBox();
        private FlowLayoutPanel _buttonPanel = new FlowLayoutPanel();

        protected ItemDialog(DMContext context)
        {
            _fileList.Dock = DockStyle.Fill;
            _fileList.DisplayMember = "Name";
            _buttonPanel.Dock = DockStyle.Bottom;
            _buttonPanel.FlowDirection = FlowDirection.RightToLeft;
            _buttonPanel.AutoSize = true;
            Controls.Add(_fileList);
            Controls.Add(_buttonPanel);

            Button cancel = AddButton("Cancel");
            cancel.DialogResult = DialogResult.Cancel;
            CancelButton = cancel;
        }

        public void SetDialogSource(DialogSource source)
        {
            _source = source;
            Text = source.DisplayName;
        }

        public void SetFileTypes(params FileType[] fileTypes)
        {
            _fileTypes = fileTypes;
        }

        protected ListBox FileList
        {
            get { return _fileList; }
        }

        /// <summary>
        /// The file chosen in the list, or null.
        /// </summary>
        protected IFile ChosenFile
        {
            get { return (IFile)_fileList.SelectedItem; }
        }

        /// <summary>
        /// Adds the button that Enter presses, left of the others.
        /// </summary>
        protected void AddAcceptButton(string text, EventHandler click)
        {
            Button button = AddButton(text);
            button.Click += click;
            AcceptButton = button;
        }

        private Button AddButton(string text)
        {
            Button button = new Button();
            button.Text = text;
            _buttonPanel.Controls.Add(button);
            return button;
        }

        protected override void OnLoad(EventArgs e)
        {
            _fileList.Items.Clear();
            if (_source != null && _source.RootFolder != null)
            {
                foreach (IFile file in _source.RootFolder.Files)
                {
                    if (IsListed(file.Name))
                    {
                        _fileList.Items.Add(file);
                    }
                }
            }
            base.OnLoad(e);
        }

        private bool IsListed(string fileName)
        {
            if (_fileTypes == null || _fileTypes.Length == 0)
            {
                return true;
            }
            foreach (FileType fileType in _fileTypes)
            {
                if (fileType.IsMatch(fileName))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
