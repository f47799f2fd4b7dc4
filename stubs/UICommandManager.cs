// Stand-in for the third-party Janus command-bar suite, which can't be had here. It only lets
// the project's code that names UICommandManager build and run; it has no members of its own.
using System.ComponentModel;

namespace Janus.Windows.UI.CommandBars
{
    /// <summary>
    /// Holds a form's command bars in the real suite; here a plain Component.
    /// </summary>
    public class UICommandManager : Component
    {
    }
}
