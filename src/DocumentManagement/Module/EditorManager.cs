using System.Collections.Generic;
using MinoTia.DocumentManagement.Module.Forms;

namespace MinoTia.DocumentManagement.Module
{
    /// <summary>
    /// Holds the form designers that the program hands in, in the order they were registered.
    /// </summary>
    public class EditorManager
    {
        private static EditorManager _instance = new EditorManager();

        private List<string> _ids = new List<string>();
        private Dictionary<string, IFormDesigner> _designers = new Dictionary<string, IFormDesigner>();

        public static EditorManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// A designer registered again under an id keeps the id's place.
        /// </summary>
        public void RegisterFormDesigner(string id, IFormDesigner designer)
        {
            if (!_designers.ContainsKey(id))
            {
                _ids.Add(id);
            }
            _designers[id] = designer;
        }

        /// <summary>
        /// The designers' ids in registration order.
        /// </summary>
        public List<string> GetFormDesigners()
        {
            return new List<string>(_ids);
        }

        /// <summary>
        /// The designer registered under the id, or null.
        /// </summary>
        public IFormDesigner GetFormDesigner(string id)
        {
            IFormDesigner designer;
            _designers.TryGetValue(id, out designer);
            return designer;
        }
    }
}
