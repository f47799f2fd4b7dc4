/*
 * Builds document-management open and save dialogs that point at the "rlus" service agent's
 * patient or template root. It also picks a form designer for a template file by matching the file
 * name against each designer's filter patterns. Every dialog factory takes its source from
 * GetRlusSource, and CreateTemplate relies on GetDesignerId to choose the designer. GetAdlFiles
 * keeps the template file list in a static field until a caller asks for a refresh.
 */
using System;
using System.Reflection;
using MinoTia.Utilities;
using MinoTia.HL7DataTypes;
using MinoTia.HL7.CDA;
using MinoTia.DocumentManagement.Module;
using MinoTia.DocumentManagement.Module.Forms;
using MinoTia.DocumentManagement;
using MinoTia.DocumentManagement.Module.Forms.Dialogs;
using System.Collections.Generic;
using MinoTia.DocumentManagement.ServiceAgent;
using MinoTia.HL7.ITS;
using System.Windows.Forms;

namespace MinoTia.ClinicalNotes.Utilities
{
    public class DMUtil
    {
        /// <summary>
        /// Static cache shared by all callers; it is filled on the first GetAdlFiles call and again
        /// whenever refresh is true.
        /// </summary>
        private static List<IFile> _files;

        public static OpenItemDialog GetPatientItemDialog(DMContext context, params FileType[] fileTypes)
        {
            OpenItemDialog dialog = new OpenItemDialog(context);
            DialogSource source = GetRlusSource(context, RecordTargetType.PATIENT, "All Folders");
            dialog.SetDialogSource(source);
            dialog.SetFileTypes(fileTypes);
            return dialog;
        }

        public static OpenItemDialog GetTemplateItemDialog(DMContext context, params FileType[] fileTypes)
        {
            OpenItemDialog dialog = new OpenItemDialog(context);
            DialogSource source = GetRlusSource(context, RecordTargetType.TEMPLATES, "Templates");
            dialog.SetDialogSource(source);
            dialog.SetFileTypes(fileTypes);
            return dialog;
        }

        public static SaveItemDialog GetTemplateSaveItemDialog(DMContext context, params FileType[] fileTypes)
        {
            SaveItemDialog dialog = new SaveItemDialog(context);
            DialogSource source = GetRlusSource(context, RecordTargetType.TEMPLATES, "Templates");
            dialog.SetDialogSource(source);
            dialog.SetFileTypes(fileTypes);
            return dialog;
        }

        public static DialogSource GetRlusSource(DMContext context, RecordTargetType recordTargetType, string displayName)
        {
            DialogSource source = new DialogSource();
            source.Context = context;
            source.Name = "rlus";
            source.DisplayName = displayName;
            source.ServiceAgent = FileSystemServiceAgentFactory.ServiceAgent;
            source.ViewMode = DocumentManagement.Module.Enums.DialogViewMode.DironandView;
            // RootFolder is set last because it needs the ServiceAgent assigned just above, as
            // well as the context and the target type.
            source.RootFolder = source.ServiceAgent.GetRoot(context, recordTargetType);
            
            return source;
        }

        public static ITemplate CreateTemplate(DMContext context, byte[] data, string fileName)
        {
            string designerId = GetDesignerId(context, fileName);
            // When no designer's pattern matches the file name, designerId is null and this Guard
            // call receives the message naming the file.
            Guard.IsNullOrEmpty(designerId, "No descriptor defined for fileName [" + fileName + "]");
            IFormDesigner formDesigner = EditorManager.Instance.GetFormDesigner(designerId);
            return formDesigner.CreateTemplate(data, fileName);
        }

        private static string GetDesignerId(DMContext context, string fileName)
        {
            // Designers are tried in the order GetFormDesigners returns them, and the first one
            // whose patterns match wins, so overlapping patterns resolve to the earlier designer.
            foreach (string id in EditorManager.Instance.GetFormDesigners())
            {
                IFormDesigner designer = EditorManager.Instance.GetFormDesigner(id);
                FileType ft = new FileType();
                // FilterPattern is split on ';', so "*.adl;*.xml" becomes two patterns, and the
                // file name is tested against each.
                ft.Patterns = new List<string>(designer.FilterPattern.Split(';'));

                if(ft.IsMatch(fileName))
                {
                    return id;
                }
            }
            return null;
        }

        public static bool CanCreateTemplate(string fileName)
        {
            // Passes a null context, and returns true only when some designer's pattern matches
            // the name.
            return (GetDesignerId(null,fileName) != null);
        }

        public static List<IFile> GetAdlFiles(DMContext context, bool refresh)
        {
            // Once filled, the list from an earlier call is returned unchanged, even for a
            // different context, unless refresh is true.
            if (_files == null || refresh)
            {
                _files = FileSystemServiceAgentFactory.ServiceAgent.GetFiles(context, RecordTargetType.TEMPLATES, "TEMPLATE");
            }

            return _files;
        }
    }
}
