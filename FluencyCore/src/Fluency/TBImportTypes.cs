/*
 * Defines plain data holders for terminology import: a flat record for one term entry with its
 * metadata, a TBX-style term that groups several term parts and definition parts, and an exception
 * for import data in the wrong format. The types hold no shared state and have no behaviour beyond
 * setting fields.
 */
using System;
using System.Collections.Generic;

namespace Fluency
{
    public class TermImportDataFormatException : Exception
    {
        private const string msgBase = "Terminology import data is not in the correct format.";
        public TermImportDataFormatException() : base(msgBase) {}
        /// <summary>
        /// The detail text goes after the fixed message with one space between, so "missing term"
        /// gives "Terminology import data is not in the correct format. missing term".
        /// </summary>
        public TermImportDataFormatException(string msg) : base(msgBase + " " + msg) { }
    }
    
    /// <summary>
    /// Every field starts as an empty string, so a field that is never set reads as "" rather than
    /// null.
    /// </summary>
    public class TermImportData
    {
        public string SrcLang = "";
        public string TarLang = "";
        public string Term = "";
        public string Definition = "";
        public string Gloss = "";
        public string Domain = "";
        public string Locale = "";
        public string PoS = "";
        public string TermType = "";
        public string Project = "";
        public string Security = "";
        public string Client = "";
        public string Source = "";
        public string Notes = "";
        public TermImportData() {}
        /// <summary>
        /// Source and Notes are not parameters and stay "". Client comes before security in the
        /// parameter list, so callers must pass them in that order.
        /// </summary>
        public TermImportData(
            string srcLang, string tarLang, string term, string definition, string gloss, string domain, 
            string locale, string pos, string termtype, string project, string client, string security)
        {
            SrcLang = srcLang;
            TarLang = tarLang;
            Term = term;
            Definition = definition;
            Gloss = gloss;
            Domain = domain;
            Locale = locale;
            PoS = pos;
            TermType = termtype;
            Project = project;
            Client = client;
            Security = security;
        }
    }

    public class TBXTerm
    {
        /// <summary>
        /// Unlike the other string fields, SrcLang has no initializer and is null until it is
        /// assigned.
        /// </summary>
        public string SrcLang;
        /// <summary>
        /// Both lists are created up front, so callers can add parts without a null check.
        /// </summary>
        public List<TBXTermPart> Term = new List<TBXTermPart>();
        public List<TBXDefPart> Definition = new List<TBXDefPart>();
    }
    public class TBXTermPart
    {
        public string Term = "";
        public string Type = "";
        public string Locale = "";
        public string Client = "";
        public string Security = "";
        public string PoS = "";
        public string Domain = "";
        public string Project = "";
    }
    public class TBXDefPart
    {
        public string Definition = "";
        /// <summary>
        /// Each definition part carries its own target language, so one term can hold definitions
        /// in several languages.
        /// </summary>
        public string TarLang = "";
    }
}
