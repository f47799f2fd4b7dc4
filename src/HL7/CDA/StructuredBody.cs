using System.Collections.Generic;

namespace MinoTia.HL7.CDA
{
    /// <summary>
    /// A body made of sections, each in a Component3.
    /// </summary>
    public class StructuredBody
    {
        private List<Component3> _componentCollection = new List<Component3>();

        public List<Component3> componentCollection
        {
            get { return _componentCollection; }
            set { _componentCollection = value; }
        }
    }
}
