using System.Collections.Generic;

namespace MinoTia.DocumentManagement.ServiceAgent
{
    /// <summary>
    /// A folder of the record store.
    /// </summary>
    public interface IFolder
    {
        /// <summary>
        /// Every file kept under the folder, in its subfolders too.
        /// </summary>
        List<IFile> Files { get; }
    }
}
