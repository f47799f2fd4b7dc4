using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace MinoTia.DocumentManagement.Module.Forms.Dialogs
{
    /// <summary>
    /// A kind of file, known by wildcard patterns of its names.
    /// </summary>
    public class FileType
    {
        private List<string> _patterns = new List<string>();

        public List<string> Patterns
        {
            get { return _patterns; }
            set { _patterns = value; }
        }

        /// <summary>
        /// True when the name matches any pattern, '*' standing for any run of characters and '?'
        /// for one, ignoring case.
        /// </summary>
        public bool IsMatch(string fileName)
        {
            foreach (string pattern in _patterns)
            {
                string expression = "^" + Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
                if (Regex.IsMatch(fileName, expression, RegexOptions.IgnoreCase | RegexOptions.Singleline))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
