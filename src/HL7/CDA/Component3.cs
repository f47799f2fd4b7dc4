namespace MinoTia.HL7.CDA
{
    /// <summary>
    /// Holds one section of a structured body.
    /// </summary>
    public class Component3
    {
        private Section _section;

        public Section section
        {
            get { return _section; }
            set { _section = value; }
        }
    }
}
