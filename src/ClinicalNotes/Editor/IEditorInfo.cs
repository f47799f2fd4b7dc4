/*
 * Plugin contract exposing a list of FormInfo entries, each pairing a form definition with an
 * icon.
 */
using System.Collections.Generic;
using Janus.Windows.UI.CommandBars;
using MinoTia.ClinicalNotes.Common.Templates;
using MinoTia.Plugins;

namespace MinoTia.ClinicalNotes.Editor
{
    public interface IEditorInfo : IPlugin
    {
        List<FormInfo> FormsInfo { get; }
    }
}
