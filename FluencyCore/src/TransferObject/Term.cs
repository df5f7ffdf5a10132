using System;
using System.Collections.Generic;

namespace TransferObject
{
    /// <summary>
    /// Serializable Transfer class of Terms that is used by the API Remote System singleton
    /// </summary>
    [Serializable]
    public class Term
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Term"/> class.
        /// </summary>
        public Term() { }

        private QuerySecurity _querySecurity;
        /// <summary>
        /// Gets or sets the query security.
        /// </summary>
        /// <value>The query security.</value>
        public QuerySecurity QuerySecurity
        {
            get { return _querySecurity; }
            set { _querySecurity = value; }
        }

        string _tablename;
        /// <summary>
        /// Gets or sets the tablename where the term comes from
        /// </summary>
        /// <value>The tablename.</value>
        public string Tablename
        {
            get { return _tablename; }
            set { _tablename = value; }
        }

        int _globalID;
        /// <summary>
        /// Gets or sets the global ID.
        /// </summary>
        /// <value>The global ID.</value>
        public int GlobalID
        {
            get { return _globalID; }
            set { _globalID = value; }
        }
        string _srcLang;
        /// <summary>
        /// Gets or sets the source Lang
        /// </summary>
        /// <value>The source lang.</value>
        public string SrcLang
        {
            get { return _srcLang; }
            set { _srcLang = value; }
        }
        string _tarLang;
        /// <summary>
        /// Gets or sets the tar lang
        /// </summary>
        /// <value>The tar lang.</value>
        public string TarLang
        {
            get { return _tarLang; }
            set { _tarLang = value; }
        }
        string _term;
        /// <summary>
        /// Gets or sets the term
        /// </summary>
        /// <value>The term.</value>
        public string tErm
        {
            get { return _term; }
            set { _term = value; }
        }
        string _gloss;
        /// <summary>
        /// Gets or sets the gloss
        /// </summary>
        /// <value>The gloss.</value>
        public string Gloss
        {
            get { return _gloss; }
            set { _gloss = value; }
        }
        string _definition;
        /// <summary>
        /// Gets or sets the definition
        /// </summary>
        /// <value>The definition.</value>
        public string Definition
        {
            get { return _definition; }
            set { _definition = value; }
        }
        string _username;
        /// <summary>
        /// Gets or sets the username
        /// </summary>
        /// <value>The username.</value>
        public string Username
        {
            get { return _username; }
            set { _username = value; }
        }
        string _project;
        /// <summary>
        /// Gets or sets the project
        /// </summary>
        /// <value>The project.</value>
        public string Project
        {
            get { return _project; }
            set { _project = value; }
        }
        string _locale;
        /// <summary>
        /// Gets or sets the locale
        /// </summary>
        /// <value>The locale.</value>
        public string Locale
        {
            get { return _locale; }
            set { _locale = value; }
        }
        string _domain;
        /// <summary>
        /// Gets or sets the domain
        /// </summary>
        /// <value>The domain.</value>
        public string Domain
        {
            get { return _domain; }
            set { _domain = value; }
        }
        string _pos;
        /// <summary>
        /// Gets or sets the pos
        /// </summary>
        /// <value>The pos.</value>
        public string Pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        string _termType;
        /// <summary>
        /// Gets or sets the type of the term
        /// </summary>
        /// <value>The type of the term.</value>
        public string TermType
        {
            get { return _termType; }
            set { _termType = value; }
        }
        string _security;
        /// <summary>
        /// Gets or sets the security
        /// </summary>
        /// <value>The security.</value>
        public string Security
        {
            get { return _security; }
            set { _security = value; }
        }

        string _client;
        /// <summary>
        /// Gets or sets the client
        /// </summary>
        /// <value>The client.</value>
        public string Client
        {
            get { return _client; }
            set { _client = value; }
        }

        string _source;
        /// <summary>
        /// Gets or sets the source
        /// </summary>
        /// <value>The source.</value>
        public string Source
        {
            get { return _source; }
            set { _source = value; }
        }

        string _notes;
        /// <summary>
        /// Gets or sets the notes
        /// </summary>
        /// <value>The notes.</value>
        public string Notes
        {
            get { return _notes; }
            set { _notes = value; }
        }

        bool _approved;
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="Term"/> is approved.
        /// </summary>
        /// <value><c>true</c> if approved; otherwise, <c>false</c>.</value>
        public bool Approved
        {
            get { return _approved; }
            set { _approved = value; }
        }


        /// <summary>
        /// Converts the term list to XML Format
        /// </summary>
        /// <param name="termList">The term list.</param>
        /// <returns></returns>
        public string ConvertTermtoXML(List<Term> termList)
        {
            // Values are escaped, so a field holding '<', '>' or '&' still gives well-formed XML.
            // Null string fields become empty elements.
            string xmlString = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>";
            // The default namespace matches the one the serializer expects for ArrayOfTerm, so
            // this string is meant to be read back as a serialized List<Term>.
            xmlString += "\n<ArrayOfTerm xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns=\"FluencyFlowRes\">";
            // Only these thirteen fields are written. Tablename, Client, Source, Notes, Approved
            // and QuerySecurity never appear in the output.
            foreach (Term t in termList)
            {
                xmlString += "\n<Term>";
                // GlobalID is written as a plain int, so it is the only element
                // ConvertXMLtoTermList parses numerically.
                xmlString += "\n<GlobalID>" + t.GlobalID + "</GlobalID>";
                xmlString += "\n<SrcLang>" + System.Security.SecurityElement.Escape(t.SrcLang) + "</SrcLang>";
                xmlString += "\n<TarLang>" + System.Security.SecurityElement.Escape(t.TarLang) + "</TarLang>";
                // The element name is TErm, not Term, so splitting on "<Term>" when reading does
                // not also cut at this field.
                xmlString += "\n<TErm>" + System.Security.SecurityElement.Escape(t.tErm) + "</TErm>";
                xmlString += "\n<Gloss>" + System.Security.SecurityElement.Escape(t.Gloss) + "</Gloss>";
                xmlString += "\n<Definition>" + System.Security.SecurityElement.Escape(t.Definition) + "</Definition>";
                xmlString += "\n<Username>" + System.Security.SecurityElement.Escape(t.Username) + "</Username>";
                xmlString += "\n<Project>" + System.Security.SecurityElement.Escape(t.Project) + "</Project>";
                xmlString += "\n<Domain>" + System.Security.SecurityElement.Escape(t.Domain) + "</Domain>";
                xmlString += "\n<Locale>" + System.Security.SecurityElement.Escape(t.Locale) + "</Locale>";
                xmlString += "\n<POS>" + System.Security.SecurityElement.Escape(t.Pos) + "</POS>";
                xmlString += "\n<TermType>" + System.Security.SecurityElement.Escape(t.TermType) + "</TermType>";
                xmlString += "\n<Security>" + System.Security.SecurityElement.Escape(t.Security) + "</Security>";
                xmlString += "\n</Term>";
            }
            xmlString += "\n</ArrayOfTerm>";
            return xmlString;
        }



        /// <summary>
        /// Converts the XML to a term list
        /// </summary>
        /// <param name="xml">The XML.</param>
        /// <returns></returns>
        public List<Term> ConvertXMLtoTermList(string xml)
        {
            List<Term> termList = new List<Term>();
            Term t = new Term();
            // Splitting on "<Term>" makes the first piece the XML header and root tag. That piece
            // has no closing Term tag and is skipped below. RemoveEmptyEntries only drops empty pieces.
            string[] xmlSplit = xml.Split(new string[] { "<Term>" }, StringSplitOptions.RemoveEmptyEntries);
            // Each piece is parsed by fixed tag offsets. The number added is the length of the
            // opening tag, for example "<GlobalID>" is 10 characters.
            for (int i = 0; i < xmlSplit.Length; i++)
            {
                // Pieces without a closing Term tag, such as the header, hold no term.
                if (xmlSplit[i].IndexOf("</Term>") < 0) continue;

                // A fresh Term is created for every piece so that entries added to the list never
                // share one instance.
                t = new Term();
                // A missing or non-numeric GlobalID falls back to 0 instead of aborting the whole
                // list.
                try
                {
                    t.GlobalID = Convert.ToInt32(xmlSplit[i].Substring(xmlSplit[i].IndexOf("<GlobalID>") + 10, xmlSplit[i].IndexOf("</GlobalID>") - xmlSplit[i].IndexOf("<GlobalID>") - 10));
                }
                catch
                {
                    t.GlobalID = 0;
                }
                // No try block surrounds the string fields, so a piece that lacks one of these
                // tags throws out of the method.
                t.SrcLang = System.Net.WebUtility.HtmlDecode(xmlSplit[i].Substring(xmlSplit[i].IndexOf("<SrcLang>") + 9, xmlSplit[i].IndexOf("</SrcLang>") - xmlSplit[i].IndexOf("<SrcLang>") - 9));
                t.TarLang = System.Net.WebUtility.HtmlDecode(xmlSplit[i].Substring(xmlSplit[i].IndexOf("<TarLang>") + 9, xmlSplit[i].IndexOf("</TarLang>") - xmlSplit[i].IndexOf("<TarLang>") - 9));
                // Both the start offset and the length are measured from "<TErm>"; "<Term>" is
                // absent inside a split piece.
                t.tErm = System.Net.WebUtility.HtmlDecode(xmlSplit[i].Substring(xmlSplit[i].IndexOf("<TErm>") + 6, xmlSplit[i].IndexOf("</TErm>") - xmlSplit[i].IndexOf("<TErm>") - 6));
                t.Gloss = System.Net.WebUtility.HtmlDecode(xmlSplit[i].Substring(xmlSplit[i].IndexOf("<Gloss>") + 7, xmlSplit[i].IndexOf("</Gloss>") - xmlSplit[i].IndexOf("<Gloss>") - 7));
                t.Definition = System.Net.WebUtility.HtmlDecode(xmlSplit[i].Substring(xmlSplit[i].IndexOf("<Definition>") + 12, xmlSplit[i].IndexOf("</Definition>") - xmlSplit[i].IndexOf("<Definition>") - 12));
                t.Username = System.Net.WebUtility.HtmlDecode(xmlSplit[i].Substring(xmlSplit[i].IndexOf("<Username>") + 10, xmlSplit[i].IndexOf("</Username>") - xmlSplit[i].IndexOf("<Username>") - 10));
                t.Project = System.Net.WebUtility.HtmlDecode(xmlSplit[i].Substring(xmlSplit[i].IndexOf("<Project>") + 9, xmlSplit[i].IndexOf("</Project>") - xmlSplit[i].IndexOf("<Project>") - 9));
                t.Locale = System.Net.WebUtility.HtmlDecode(xmlSplit[i].Substring(xmlSplit[i].IndexOf("<Locale>") + 8, xmlSplit[i].IndexOf("</Locale>") - xmlSplit[i].IndexOf("<Locale>") - 8));
                t.Domain = System.Net.WebUtility.HtmlDecode(xmlSplit[i].Substring(xmlSplit[i].IndexOf("<Domain>") + 8, xmlSplit[i].IndexOf("</Domain>") - xmlSplit[i].IndexOf("<Domain>") - 8));
                t.Security = System.Net.WebUtility.HtmlDecode(xmlSplit[i].Substring(xmlSplit[i].IndexOf("<Security>") + 10, xmlSplit[i].IndexOf("</Security>") - xmlSplit[i].IndexOf("<Security>") - 10));
                t.Pos = System.Net.WebUtility.HtmlDecode(xmlSplit[i].Substring(xmlSplit[i].IndexOf("<POS>") + 5, xmlSplit[i].IndexOf("</POS>") - xmlSplit[i].IndexOf("<POS>") - 5));
                t.TermType = System.Net.WebUtility.HtmlDecode(xmlSplit[i].Substring(xmlSplit[i].IndexOf("<TermType>") + 10, xmlSplit[i].IndexOf("</TermType>") - xmlSplit[i].IndexOf("<TermType>") - 10));
                // A Term is added for every piece that holds a closing Term tag.
                termList.Add(t);
            }
            return termList;
        }
    }
}
