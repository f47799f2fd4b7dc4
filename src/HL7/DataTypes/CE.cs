namespace MinoTia.HL7DataTypes
{
    /// <summary>
    /// HL7 coded value: a code from a code system.
    /// </summary>
    public class CE
    {
        private string _code;
        private string _codeSystem;

        public string code
        {
            get { return _code; }
            set { _code = value; }
        }

        public string codeSystem
        {
            get { return _codeSystem; }
            set { _codeSystem = value; }
        }
    }
}
