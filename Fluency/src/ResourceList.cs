using System.Collections.Generic;

namespace Fluency
{
    /// <summary>
    /// The entries an extended look-up found, with which optional fields any of them fills (so a
    /// grid shows only those columns) and whether the glosses are written right to left.
    /// </summary>
    public class ResourceList
    {
        public List<ResourceItem> ResList = new List<ResourceItem>();
        public bool DefinitionUsed, DomainUsed, LocaleUsed, ProjectUsed, ClientUsed, NotesUsed, SourceUsed, PosUsed, TermTypeUsed;
        public bool RightToLeft;
        /// <summary>Terms were matched by their beginning, not whole.</summary>
        public bool AppMatch;

        public void Add(ResourceItem item)
        {
            ResList.Add(item);
            // A definition that only repeats the gloss adds nothing to show.
            DefinitionUsed |= item.Definition != "" && item.Definition != item.Gloss;
            DomainUsed |= item.Domain != "";
            LocaleUsed |= item.Locale != "";
            ProjectUsed |= item.Project != "";
            ClientUsed |= item.Client != "";
            NotesUsed |= item.Notes != "";
            SourceUsed |= item.Source != "";
            PosUsed |= item.Pos != "";
            TermTypeUsed |= item.TermType != "";
            foreach (char c in item.Gloss)
                RightToLeft |= c >= '\u0590' && c <= '\u08FF';
        }
    }
}
