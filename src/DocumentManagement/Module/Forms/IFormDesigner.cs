namespace MinoTia.DocumentManagement.Module.Forms
{
    /// <summary>
    /// Turns the template files that match its filter into templates.
    /// </summary>
    public interface IFormDesigner
    {
        /// <summary>
        /// Wildcard patterns of the file names it takes, split by ';', such as "*.a;*.b".
        /// </summary>
        string FilterPattern { get; }

        ITemplate CreateTemplate(byte[] data, string fileName);
    }
}
