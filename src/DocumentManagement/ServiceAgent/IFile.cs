namespace MinoTia.DocumentManagement.ServiceAgent
{
    /// <summary>
    /// A file of the record store.
    /// </summary>
    public interface IFile
    {
        string Name { get; }

        /// <summary>
        /// The file's bytes.
        /// </summary>
        byte[] Data { get; }
    }
}
