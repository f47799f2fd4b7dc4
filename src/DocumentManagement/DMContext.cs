namespace MinoTia.DocumentManagement
{
    /// <summary>
    /// The document-management context handed through every call.
    /// </summary>
    public class DMContext
    {
    }
}
