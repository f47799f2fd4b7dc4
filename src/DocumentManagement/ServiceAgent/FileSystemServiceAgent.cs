using System.Collections.Generic;
using System.IO;
using Minotia.Configuration;
using MinoTia.Utilities;

namespace MinoTia.DocumentManagement.ServiceAgent
{
    /// <summary>
    /// Keeps the records in the local file system, under the folder that the setting
    /// DocumentManagement.RootDir names: a folder per record target type, in it a folder per file
    /// type, so templates of type TEMPLATE lie in RootDir/TEMPLATES/TEMPLATE.
    /// </summary>
    internal class FileSystemServiceAgent : IFileSystemServiceAgent
    {
        public IFolder GetRoot(DMContext context, RecordTargetType recordTargetType)
        {
            return new FileSystemFolder(GetRootPath(recordTargetType));
        }

        public List<IFile> GetFiles(DMContext context, RecordTargetType recordTargetType, string type)
        {
            return new FileSystemFolder(Path.Combine(GetRootPath(recordTargetType), type)).Files;
        }

        private static string GetRootPath(RecordTargetType recordTargetType)
        {
            string rootDir = ConfigurationManager.AppSettings["DocumentManagement.RootDir"];
            Guard.IsNullOrEmpty(rootDir, "The DocumentManagement.RootDir is missing from the configuration file!");
            return Path.Combine(rootDir, recordTargetType.ToString());
        }
    }
}
