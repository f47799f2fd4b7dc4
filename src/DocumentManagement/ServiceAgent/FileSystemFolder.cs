/*
 * Lists every file under a local folder, subfolders included, building new FileSystemFile objects
 * on each read of Files; a missing folder gives an empty list, not an error.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace MinoTia.DocumentManagement.ServiceAgent
{
    /// <summary>
    /// A folder of the local file system. A folder not made yet holds no files.
    /// </summary>
    internal class FileSystemFolder : IFolder
    {
        private string _path;

        public FileSystemFolder(string path)
        {
            _path = path;
        }

        public List<IFile> Files
        {
            get
            {
                List<IFile> files = new List<IFile>();
                if (!Directory.Exists(_path))
                {
                    return files;
                }
                string[] paths = Directory.GetFiles(_path, "*", SearchOption.AllDirectories);
                // Ordinal order compares full paths case-sensitively, so uppercase sorts first:
                // Diet.XML, readme.txt, vitals.xml.
                Array.Sort(paths, StringComparer.Ordinal);
                foreach (string path in paths)
                {
                    files.Add(new FileSystemFile(path));
                }
                return files;
            }
        }
    }
}
