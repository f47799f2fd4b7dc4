using MinoTia.HL7DataTypes;

namespace MinoTia.HL7.ITS
{
    /// <summary>
    /// Builds HL7 data type values.
    /// </summary>
    public class HL7Util
    {
        public static CE BuildCE(string code, string codeSystem)
        {
            CE ce = new CE();
            ce.code = code;
            ce.codeSystem = codeSystem;
            return ce;
        }
    }
}
