using System;
using System.Collections.Generic;

namespace Fluency
{
    /// <summary>
    /// One translation unit of a language-pair TM table.
    /// </summary>
    [Serializable]
    public class TMX
    {
        public int Id { get; set; }
        public string Pair { get; set; }
        public string Source { get; set; }
        public string Target { get; set; }
        public string SrcLocale { get; set; }
        public string TarLocale { get; set; }
        public string Domain { get; set; }
        public string Project { get; set; }
        public string Client { get; set; }
        public string Note { get; set; }
        public string PropertyType { get; set; }
        public string CreationID { get; set; }
        public DateTime? CreationDate { get; set; }
        public DateTime? ChangeDate { get; set; }
        /// <summary>First words of the next segment and last words of the previous one (context).</summary>
        public string NextFirst { get; set; }
        public string PrevLast { get; set; }
    }

    /// <summary>
    /// One translation unit as read from a TMX (or other TM) file: one source segment and, index
    /// by index, its target languages, segments and locales.
    /// </summary>
    [Serializable]
    public class TMXEntry
    {
        public string tuid;
        public string sLang;
        public string sSeg;
        public List<string> srclocale = new List<string>();
        public List<string> tLang = new List<string>();
        public List<string> tSeg = new List<string>();
        public List<string> tarlocale = new List<string>();
        public string domain;
        public string project;
        public string client;
        public string note;
        public string propertyType;
        public string creationID;
        public DateTime creationDate;
        public DateTime changeDate;
    }
}
