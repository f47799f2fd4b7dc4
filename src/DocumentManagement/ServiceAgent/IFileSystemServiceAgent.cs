using System.Collections.Generic;

namespace MinoTia.DocumentManagement.ServiceAgent
{
    /// <summary>
    /// Reaches the record store.
    /// </summary>
    public interface IFileSystemServiceAgent
    {
        /// <summary>
        /// The folder of the record target type.
        /// </summary>
        IFolder GetRoot(DMContext context, RecordTargetType recordTargetType);

        /// <summary>
        /// The files of the given type kept for the record target type.
        /// </summary>
        List<IFile> GetFiles(DMContext context, RecordTargetType recordTargetType, string type);
    }
}
