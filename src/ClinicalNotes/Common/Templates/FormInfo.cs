/*
 * Pairs a FormDefinition with an Icon through two read-write properties that do no checks, so
 * either one is null until a caller sets it.
 */
using MinoTia.Templates;
using System.Drawing;
using Janus.Windows.UI.CommandBars;

namespace MinoTia.ClinicalNotes.Common.Templates
{
    public class FormInfo
    {
        private FormDefinition _formDefinition;
        private Icon _icon;

        public FormDefinition FormDefinition
        {
            get { return _formDefinition; }
            set { _formDefinition = value; }
        }

        public Icon Icon
        {
            get { return _icon; }
            set { _icon = value; }
        }
    }
}
