/*
 * Event data for an editor run: the clinical document string, plus flags for an interrupted run
 * and for required signing. IEditor raises its EditorCompleted event with this type.
 */
using System;

namespace MinoTia.ClinicalNotes.Interfaces
{
    public class EditorEventArgs : EventArgs
    {
        private string _clinicalDocument;
        private bool _interrupted;
        private bool _signingRequired;
        
        public bool Interrupted
        {
            get { return _interrupted; }
            set { _interrupted = value; }
        }
        public string ClinicalDocument
        {
            get { return _clinicalDocument; }
            set { _clinicalDocument = value; }
        }
        public bool SigningRequired
        {
            get { return _signingRequired; }
            set { _signingRequired = value; }
        }

        public EditorEventArgs() { }
        /// <summary>
        /// Sets all three values at once; the parameterless constructor leaves the document null
        /// and both flags false.
        /// </summary>
        public EditorEventArgs(string clinicalDocument, bool interrupted, bool signingRequired)
            :this() {
            _clinicalDocument = clinicalDocument;
            _interrupted = interrupted;
            _signingRequired = signingRequired;
        }
    }
}
