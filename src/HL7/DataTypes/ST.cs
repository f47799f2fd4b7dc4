/*
 * Holds a text value set only through the constructor; with no setter it cannot change afterwards.
 */
namespace MinoTia.HL7DataTypes
{
    /// <summary>
    /// HL7 character string.
    /// </summary>
    public class ST
    {
        private string _text;

        public ST(string text)
        {
            _text = text;
        }

        public string Text
        {
            get { return _text; }
        }
    }
}
