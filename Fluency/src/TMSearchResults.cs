using System.Collections.Generic;

namespace Fluency
{
    /// <summary>
    /// The TM matches found for one segment, best first.
    /// </summary>
    public class TMSearchResults
    {
        public List<TMSearchItem> tmItems = new List<TMSearchItem>();
        /// <summary>Segment the search was started for; results for another segment are dropped.</summary>
        public int IntendedSegment;
        /// <summary>A match at or above this percent fills the empty target.</summary>
        public int _autoPopPercent;
        public int _resultLimit;
        public string _client;
    }

    /// <summary>
    /// One TM match: the unit's row id and pair table, its source and target, its header line,
    /// the RTF shown in the match list and the match percent.
    /// </summary>
    public class TMSearchItem
    {
        public int id;
        public string pair;
        public string header;
        public string source;
        public string target;
        public string rtf;
        public int percent;
    }

    /// <summary>
    /// Translation units to write into the TM database and how to treat units already there.
    /// </summary>
    public class SaveTUItems
    {
        public List<TMX> TmList;
        /// <summary>Units whose row (TMX.Id) is to be updated rather than inserted.</summary>
        public List<TMX> UpdateList;
        /// <summary>Look each unit up by its source before inserting it.</summary>
        public bool CheckExisting;
        /// <summary>With CheckExisting: replace the existing target instead of skipping the unit.</summary>
        public bool MergeDuplicate;
        /// <summary>Write without one transaction, so the database stays usable by searches meanwhile.</summary>
        public bool RunUnlocked;
    }
}
