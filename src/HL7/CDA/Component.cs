/*
 * Wraps the structured body, made with the object so a new document can take sections at once.
 */
namespace MinoTia.HL7.CDA
{
    /// <summary>
    /// The document's body.
    /// </summary>
    public class Component
    {
        private StructuredBody _structuredBody = new StructuredBody();

        public StructuredBody structuredBody
        {
            get { return _structuredBody; }
            set { _structuredBody = value; }
        }
    }
}
