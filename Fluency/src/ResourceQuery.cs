namespace Fluency
{
    /// <summary>
    /// What the extended look-ups search: the text, the dictionary (an integrated pair such as
    /// "FrEn" or "cucu"), the user's term table to search as well ("" for none) and the most
    /// entries to give back.
    /// </summary>
    public class ResourceQuery
    {
        public string Dict;
        public string Table;
        public string Text;
        public int Limit;
        /// <summary>Terms must match whole, not only by their beginning.</summary>
        public bool Exact;

        public ResourceQuery(string dict, string table, string text, int limit)
        {
            Dict = dict;
            Table = table ?? "";
            Text = text ?? "";
            Limit = limit;
        }
    }
}
