/*
 * Static helpers for the clinical notes application. They copy template sections into a CDA
 * document body, load and cache assemblies by path and resolve types from them, and build file
 * paths from appSettings entries. The static constructor reads the application name and the
 * current Windows user once. GetType searches the Assemblies cache that GetAssembly fills, after
 * Type.GetType fails, so a type from a loaded assembly resolves only once GetAssembly has loaded
 * that file. The path helpers join a configured relative value onto the root directory or onto the
 * config directory beneath it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;
using MinoTia.ClinicalNotes.Common.Templates;
using MinoTia.ClinicalNotes.Utilities;
using MinoTia.HL7;
using MinoTia.HL7.CDA;
using MinoTia.Utilities;
using Component = MinoTia.HL7.CDA.Component;
using MinoTia.HL7DataTypes;
using MinoTia.HL7.ITS;
using Minotia.Configuration;
using System.Diagnostics;
using MinoTia.Templates;
using MinoTia.Plugins;
using System.Security.Principal;

namespace MinoTia.ClinicalNotes.Utilities
{
    public class Util
    {
        /// <summary>
        /// Date pattern of year, month and day with no separators.
        /// </summary>
        public const string TIME_FORMAT = "yyyyMMdd";

        private static Dictionary<string, Assembly> Assemblies = new Dictionary<string, Assembly>();
        /// <summary>
        /// Set once in the static constructor; it is public and writable, so any caller may replace
        /// it.
        /// </summary>
        public static string Application;
        public static string User;

        static Util()
        {
            Application = ConfigurationManager.AppSettings["ClinicalNotes.ApplicationName"];
            User = SystemInformation.UserName;
            // User ends up as the WindowsIdentity name, which carries a domain or machine prefix
            // before the user name.
            User = WindowsIdentity.GetCurrent().Name;
        }

        /// <summary>
        /// Replaces all existing sections: the body's components are cleared, then one Component3
        /// is added per SectionDefinition, in form order and then section order. Only the code,
        /// code system and title are copied. For example, two forms with 2 and 3 sections give 5
        /// components.
        /// </summary>
        public static void AddSectionsFromTemplate(ClinicalDocument document, TemplateDefinition template)
        {
            //Clear the document sections
            document.component.structuredBody.componentCollection.Clear();

            //Add the sections from the template
            foreach (FormDefinition form in template.Forms)
            {
                foreach (SectionDefinition section in form.Sections)
                {
                    Section hl7Section = new Section();
                    hl7Section.code = HL7Util.BuildCE(section.Code, section.CodeSystem);
                    hl7Section.title = new ST(section.Title);
                 
                    Component3 component = new Component3();
                    component.section = hl7Section;
                    document.component.structuredBody.componentCollection.Add(component);
                }
            }
        }

        /// <summary>
        /// Results are cached by the exact name string, so the same file reached by two different
        /// paths is stored under two keys. A missing file returns null, and a load failure is
        /// traced and returns null. Neither case is cached, so a later call tries again.
        /// </summary>
        public static Assembly GetAssembly(string name)
        {
            if (Assemblies.ContainsKey(name))
            {
                return Assemblies[name];
            }

            Assembly assembly = null;
            try
            {
                if (!File.Exists(name))
                {
                    return null;
                }
                assembly = Assembly.LoadFrom(name);
            }
           catch (Exception e)
            {
                Trace.WriteLine(e.Message);
            }

            if (assembly != null)
            {
                Assemblies.Add(name, assembly);
            }
            return assembly;
        }

        /// <summary>
        /// Resolves the type with Type.GetType, else from the first assembly loaded through
        /// GetAssembly that holds it; null when none does.
        /// </summary>
        public static Type GetType(string typeName) {
            Type type = Type.GetType(typeName);
            if (type != null)
            {
                return type;
            }
            foreach (Assembly assembly in Assemblies.Values)
            {
                type = assembly.GetType(typeName);
                if (type != null)
                {
                    return type;
                }
            }
            return null;
        }

        // REMARK: It returns the configured root directory or the directory of this assembly
        private static string GetApplicationRootDir() {
            string appRootDir = ConfigurationManager.AppSettings["ClinicalNotes.RootDir"];
            if (!string.IsNullOrEmpty(appRootDir))
                return appRootDir;

            // The assembly directory ends with a separator so that a relative path can be appended
            // directly. A configured root is returned as written, so it must carry its own
            // trailing separator.
            return (new FileInfo(Assembly.GetExecutingAssembly().Location)).DirectoryName + Path.DirectorySeparatorChar;
        }

        private static string GetConfigDir()
        {
            string configDir = ConfigurationManager.AppSettings["ClinicalNotes.ConfigDir"];
            Guard.IsNullOrEmpty(configDir, "The Config Directory is missing from the configuration file.");
            // For example, root C:\App\ and ConfigDir Config give C:\App\Config\.
            return GetApplicationRootDir() + configDir + Path.DirectorySeparatorChar;
        }

        // REMARK: Add the root directory path to the relative path
        public static string GetPathRR(string appConfigElement, string missingComponent)
        {
            string relativePath = ConfigurationManager.AppSettings[appConfigElement];
            Guard.IsNullOrEmpty(relativePath, "The " + missingComponent + " is missing from the configuration file!");
            return GetApplicationRootDir() + relativePath;
        }

        // REMARK: Add the configuration path to the configured relative path
        public static string GetPathCR(string appConfigElement, string missingComponent)
        {
            string relativePath = ConfigurationManager.AppSettings[appConfigElement];
            Guard.IsNullOrEmpty(relativePath, "The " + missingComponent + " is missing from the configuration file!");
            // For example, a relative value forms.xml gives the root, then ConfigDir, then a
            // separator, then forms.xml.
            string path = GetConfigDir();
            return path + relativePath;
        }
        
        /// <summary>
        /// Returns the configured value as is, with no root prepended, and throws a plain Exception
        /// itself rather than calling Guard.
        /// </summary>
        public static string GetPathAbs(string appConfigElement, string missingComponent)
        {
            string strPath = ConfigurationManager.AppSettings[appConfigElement];
            if (strPath == null || strPath.Length == 0)
                throw new Exception("The " + missingComponent + " is missing from the configuration file!");
            return strPath;
        }

        /// <summary>
        /// Reads the setting on every call, whereas the Application field holds the value read once
        /// in the static constructor.
        /// </summary>
        public static string ApplicationName
        {
            get
            {
                return ConfigurationManager.AppSettings["ClinicalNotes.ApplicationName"];
            }
        }
    }
}
