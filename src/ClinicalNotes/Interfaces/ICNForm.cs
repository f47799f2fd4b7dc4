/*
 * Contract for a form that exposes its Janus UICommandManager through a read-only Manager
 * property.
 */
using MinoTia.HL7.CDA;
using MinoTia.ClinicalNotes.Common.Templates;
using MinoTia.Plugins;
using Janus.Windows.UI.CommandBars;

namespace MinoTia.ClinicalNotes.Interfaces
{
    public interface ICNForm
    {
        UICommandManager Manager { get; }
    }
}
