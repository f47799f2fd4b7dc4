namespace MinoTia.DocumentManagement.Module.Forms
{
    /// <summary>
    /// A template that a form designer makes from a template file.
    /// </summary>
    public interface ITemplate
    {
    }
}
