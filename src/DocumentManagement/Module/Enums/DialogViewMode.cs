namespace MinoTia.DocumentManagement.Module.Enums
{
    /// <summary>
    /// How a dialog shows its source.
    /// </summary>
    public enum DialogViewMode
    {
        DironandView
    }
}
