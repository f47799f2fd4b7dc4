namespace MinoTia.ClinicalNotes.Common.Interfaces
{
    /// <summary>
    /// Marks a service that is there only when the program runs, not in a designer.
    /// </summary>
    public interface INotDesignTime
    {
    }
}
