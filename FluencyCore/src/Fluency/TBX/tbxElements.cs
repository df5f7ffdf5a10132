/*
 * XmlSerializer maps TBX term entries onto these classes. A termEntry holds langSet elements and
 * notes, each langSet holds tig groups, and each tig holds one term with typed termNote and admin
 * children, while sourceDesc, change and refObjectList model header parts. Repeated children use
 * XmlElement over collection fields, so they appear directly in their parent with no wrapping
 * element, and every collection starts empty rather than null. Where no name is given, the field
 * name is the XML name, so renaming term, id or type changes the format.
 */
using System;
using System.Xml.Serialization;

namespace Fluency.TBX
{
    // TBX (TermBase eXchange) elements, in the namespace of the collection classes beside them.
    // Elements with a type attribute keep it in "type" and their text in "Value".

    [Serializable]
    [XmlType(Namespace = "http://www.ttt.org/oscarstandards/tbx")]
    public class termEntry
    {
        /// <summary>
        /// Entries written by Utilities.ExportTBX carry the ids c1, c2 and so on. Children this
        /// class does not model, such as descrip, are skipped when reading.
        /// </summary>
        [XmlAttribute] public string id;
        [XmlElement("langSet")] public langSetCollection langSet = new langSetCollection();
        [XmlElement("note")] public noteCollection note = new noteCollection();
    }

    [Serializable]
    [XmlType(Namespace = "http://www.ttt.org/oscarstandards/tbx")]
    public class langSet
    {
        /// <summary>
        /// The attribute is bound to the XML namespace, so this is xml:lang, the attribute
        /// ExportTBX writes on each langSet.
        /// </summary>
        [XmlAttribute("lang", Namespace = "http://www.w3.org/XML/1998/namespace")] public string lang;
        [XmlElement("tig")] public tigCollection tig = new tigCollection();
    }

    /// <summary>Term information group: one term with its notes.</summary>
    [Serializable]
    [XmlType(Namespace = "http://www.ttt.org/oscarstandards/tbx")]
    public class tig
    {
        /// <summary>
        /// This maps to a plain child element &lt;term&gt; holding the term text.
        /// </summary>
        public string term;
        [XmlElement("termNote")] public termNoteCollection termNote = new termNoteCollection();
        [XmlElement("admin")] public adminCollection admin = new adminCollection();
    }

    [Serializable]
    [XmlType(Namespace = "http://www.ttt.org/oscarstandards/tbx")]
    public class termNote
    {
        /// <summary>
        /// ExportTBX writes the types partOfSpeech, termType and geographicalUsage here. For
        /// example, &lt;termNote type="partOfSpeech"&gt;noun&lt;/termNote&gt; gives type
        /// "partOfSpeech" and Value "noun".
        /// </summary>
        [XmlAttribute] public string type;
        [XmlText] public string Value;
    }

    [Serializable]
    [XmlType(Namespace = "http://www.ttt.org/oscarstandards/tbx")]
    public class admin
    {
        /// <summary>
        /// ExportTBX writes the types customerSubset, projectSubset and source here.
        /// </summary>
        [XmlAttribute] public string type;
        [XmlText] public string Value;
    }

    [Serializable]
    [XmlType(Namespace = "http://www.ttt.org/oscarstandards/tbx")]
    public class note
    {
        [XmlText] public string Value;
    }

    [Serializable]
    [XmlType(Namespace = "http://www.ttt.org/oscarstandards/tbx")]
    public class hi
    {
        [XmlAttribute] public string type;
        [XmlText] public string Value;
    }

    /// <summary>Paragraph of a header description.</summary>
    [Serializable]
    [XmlType(Namespace = "http://www.ttt.org/oscarstandards/tbx")]
    public class p
    {
        [XmlAttribute] public string type;
        [XmlText] public string Value;
    }

    [Serializable]
    [XmlType(Namespace = "http://www.ttt.org/oscarstandards/tbx")]
    public class sourceDesc
    {
        /// <summary>
        /// Each p is its own element under sourceDesc; ExportTBX puts the creator in a single one.
        /// </summary>
        [XmlElement("p")] public pCollection p = new pCollection();
    }

    [Serializable]
    [XmlType(Namespace = "http://www.ttt.org/oscarstandards/tbx")]
    public class change
    {
        [XmlElement("p")] public pCollection p = new pCollection();
    }

    [Serializable]
    [XmlType(Namespace = "http://www.ttt.org/oscarstandards/tbx")]
    public class item
    {
        [XmlAttribute] public string type;
        [XmlText] public string Value;
    }

    [Serializable]
    [XmlType(Namespace = "http://www.ttt.org/oscarstandards/tbx")]
    public class refObject
    {
        /// <summary>
        /// item elements repeat directly under refObject, each with its own type attribute.
        /// </summary>
        [XmlElement("item")] public itemCollection item = new itemCollection();
    }

    [Serializable]
    [XmlType(Namespace = "http://www.ttt.org/oscarstandards/tbx")]
    public class refObjectList
    {
        [XmlAttribute] public string type;
        /// <summary>
        /// refObject elements repeat directly under the list, beside its type attribute.
        /// </summary>
        [XmlElement("refObject")] public refObjectCollection refObject = new refObjectCollection();
    }
}
