namespace Fluency
{
    public partial class Document
    {
        /// <summary>
        /// Deserializes a document received as text (a collaborator's document), which has no file to fall back on.
        /// </summary>
        public Document DeserializeDocument(string docFileStr)
        {
            return DeserializeDocument(docFileStr, null);
        }
    }
}
