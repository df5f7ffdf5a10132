/*
 * Holds eleven independent string values, each with a public getter and setter and no other
 * behaviour, so any checks or defaults beyond empty strings must happen in calling code.
 */
using FluencyCore;

namespace Fluency
{
    #region ResourceItem Class

    public class ResourceItem
    {
        /// <summary>
        /// Every backing field starts as an empty string, so a new item returns "" rather than null
        /// from each getter until a setter runs.
        /// </summary>
        private string _term = "";
        private string _gloss = "";
        private string _definition = "";
        private string _locale = "";
        private string _domain = "";
        private string _client = "";
        private string _notes = "";
        private string _source = "";
        private string _pos = "";
        private string _termType = "";
        private string _project = "";

        /// <summary>
        /// Does nothing beyond the field initializers above, so callers fill an item by setting
        /// properties after construction.
        /// </summary>
        public ResourceItem()
        {
        }

        public string Term
        {
            get { return _term; }
            // Stores the value exactly as given, with no trimming or null check, so assigning null
            // makes the getter return null. The same holds for each setter below.
            set { _term = value; }
        }

        public string Gloss
        {
            get { return _gloss; }
            set { _gloss = value; }
        }

        public string Definition
        {
            get { return _definition; }
            set { _definition = value; }
        }

        public string Locale
        {
            get { return _locale; }
            set { _locale = value; }
        }

        public string Domain
        {
            get { return _domain; }
            set { _domain = value; }
        }

        public string Client
        {
            get { return _client; }
            set { _client = value; }
        }

        public string Notes
        {
            get { return _notes; }
            set { _notes = value; }
        }

        public string Source
        {
            get { return _source; }
            set { _source = value; }
        }

        public string Pos
        {
            get { return _pos; }
            set { _pos = value; }
        }

        public string TermType
        {
            get { return _termType; }
            set { _termType = value; }
        }

        public string Project
        {
            get { return _project; }
            // Setting Project changes only this field, and no other setter touches it.
            set { _project = value; }
        }
    }

    #endregion
}
