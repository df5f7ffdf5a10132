/*
 * Declares thirteen named list types, each a bare List<T> over one TBX element class. None adds
 * members, so every behavior comes from List<T>. The attributes mark each class for runtime
 * serialization and put its XML type in the TBX namespace. Because each class is a collection,
 * XmlSerializer writes its items rather than treating it as an object with fields.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Fluency.TBX
{
    /// <summary>
    /// The namespace string is repeated verbatim on every class below. Changing it on one class
    /// alone would give that collection's XML type a different namespace from the rest.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ttt.org/oscarstandards/tbx")]
    public class adminCollection : List<admin>
    {
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ttt.org/oscarstandards/tbx")]
    public class tigCollection : List<tig>
    {
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ttt.org/oscarstandards/tbx")]
    public class termNoteCollection : List<termNote>
    {
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ttt.org/oscarstandards/tbx")]
    public class hiCollection : List<hi>
    {
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ttt.org/oscarstandards/tbx")]
    public class langSetCollection : List<langSet>
    {
    }

    /// <summary>
    /// Like the others, this adds nothing to List&lt;sourceDesc&gt;. Items keep insertion order,
    /// and duplicate or null entries are accepted as List&lt;T&gt; allows.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ttt.org/oscarstandards/tbx")]
    public class sourceDescCollection : List<sourceDesc>
    {
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ttt.org/oscarstandards/tbx")]
    public class noteCollection : List<note>
    {
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ttt.org/oscarstandards/tbx")]
    public class pCollection : List<p>
    {
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ttt.org/oscarstandards/tbx")]
    public class changeCollection : List<change>
    {
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ttt.org/oscarstandards/tbx")]
    public class termEntryCollection : List<termEntry>
    {
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ttt.org/oscarstandards/tbx")]
    public class refObjectListCollection : List<refObjectList>
    {
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ttt.org/oscarstandards/tbx")]
    public class refObjectCollection : List<refObject>
    {
    }

    /// <summary>
    /// A further element list would follow the same pattern of the two attributes over an empty
    /// List&lt;T&gt; subclass.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ttt.org/oscarstandards/tbx")]
    public class itemCollection : List<item>
    {
    }
}
