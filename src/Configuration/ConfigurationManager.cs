using System.Collections.Specialized;

namespace Minotia.Configuration
{
    /// <summary>
    /// The program's settings, read through System.Configuration.
    /// </summary>
    public class ConfigurationManager
    {
        /// <summary>
        /// The appSettings of the program's App.config.
        /// </summary>
        public static NameValueCollection AppSettings
        {
            get { return System.Configuration.ConfigurationManager.AppSettings; }
        }
    }
}
