using MinoTia.HL7DataTypes;

namespace MinoTia.HL7.CDA
{
    /// <summary>
    /// A section of a document: its code and title.
    /// </summary>
    public class Section
    {
        private CE _code;
        private ST _title;

        public CE code
        {
            get { return _code; }
            set { _code = value; }
        }

        public ST title
        {
            get { return _title; }
            set { _title = value; }
        }
    }
}
