namespace MinoTia.HL7.CDA
{
    /// <summary>
    /// An HL7 CDA document. A new one holds an empty structured body.
    /// </summary>
    public class ClinicalDocument
    {
        private Component _component = new Component();

        public Component component
        {
            get { return _component; }
            set { _component = value; }
        }
    }
}
