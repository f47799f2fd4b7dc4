namespace MinoTia.Plugins
{
    /// <summary>
    /// A part that the program loads from a plug-in assembly.
    /// </summary>
    public interface IPlugin
    {
    }
}
