/*
 * Editor contract: Edit takes a clinical document string and a TemplateDefinition, and EditHeader
 * takes only the document. The EditorCompleted event carries EditorEventArgs.
 */
using System;
using MinoTia.ClinicalNotes.Editor;
using Janus.Windows.UI.CommandBars;
using MinoTia.ClinicalNotes.Common.Templates;
using MinoTia.Templates;

namespace MinoTia.ClinicalNotes.Interfaces
{
    public interface IEditor
    {
        void Edit(string clinicalDocument, TemplateDefinition templateDefinition);
        void EditHeader(string clinicalDocument);
        event EventHandler<EditorEventArgs> EditorCompleted;
    }
}
