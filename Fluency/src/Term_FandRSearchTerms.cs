namespace Fluency
{
    /// <summary>
    /// The inputs of one find/replace in the term grid (TermFindReplace). Two searches are equal
    /// when every input is, which is how the dialog notices a changed search.
    /// </summary>
    public class Term_FandRSearchTerms
    {
        public string searchColumn, wordFind, wordReplace, domain, locale, definition, gloss, project, client, note, srcLang, tarLang;
        public bool useRegex, caseSensitive, wholeWord;

        private string Key()
        {
            return string.Join("\u0001", searchColumn, wordFind, wordReplace, domain, locale, definition, gloss, project, client, note, srcLang, tarLang,
                useRegex, caseSensitive, wholeWord);
        }

        public override bool Equals(object obj)
        {
            Term_FandRSearchTerms other = obj as Term_FandRSearchTerms;
            return other != null && other.Key() == Key();
        }

        public override int GetHashCode()
        {
            return Key().GetHashCode();
        }
    }
}
