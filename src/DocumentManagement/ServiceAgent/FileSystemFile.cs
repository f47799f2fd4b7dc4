using System.IO;

namespace MinoTia.DocumentManagement.ServiceAgent
{
    /// <summary>
    /// A file of the local file system; its bytes are read on each access.
    /// </summary>
    internal class FileSystemFile : IFile
    {
        private string _path;

        public FileSystemFile(string path)
        {
            _path = path;
        }

        public string Name
        {
            get { return Path.GetFileName(_path); }
        }

        public byte[] Data
        {
            get { return File.ReadAllBytes(_path); }
        }
    }
}
