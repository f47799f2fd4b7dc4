/*
 * Carries what an item dialog needs from its source. SetDialogSource copies DisplayName into the
 * window title at once, while RootFolder is read only when the dialog loads. So the title must be
 * set before the source is handed over, but the folder may still change until the dialog is shown.
 */
using MinoTia.DocumentManagement.Module.Enums;
using MinoTia.DocumentManagement.ServiceAgent;

namespace MinoTia.DocumentManagement.Module.Forms.Dialogs
{
    /// <summary>
    /// Where a dialog finds its files: a service agent and the root folder it lists.
    /// </summary>
    public class DialogSource
    {
        private DMContext _context;
        private string _name;
        private string _displayName;
        private IFileSystemServiceAgent _serviceAgent;
        private DialogViewMode _viewMode;
        /// <summary>
        /// Null leaves the dialog's list empty instead of failing.
        /// </summary>
        private IFolder _rootFolder;

        public DMContext Context
        {
            get { return _context; }
            set { _context = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// The dialog's title.
        /// </summary>
        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }

        public IFileSystemServiceAgent ServiceAgent
        {
            get { return _serviceAgent; }
            set { _serviceAgent = value; }
        }

        public DialogViewMode ViewMode
        {
            get { return _viewMode; }
            set { _viewMode = value; }
        }

        public IFolder RootFolder
        {
            get { return _rootFolder; }
            set { _rootFolder = value; }
        }
    }
}
