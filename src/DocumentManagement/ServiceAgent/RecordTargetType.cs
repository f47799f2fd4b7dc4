namespace MinoTia.DocumentManagement.ServiceAgent
{
    /// <summary>
    /// Whose records a call reaches; each type has its own folder in the record store.
    /// </summary>
    public enum RecordTargetType
    {
        PATIENT,
        TEMPLATES
    }
}
