/*
 * Holds one translation document as public fields and properties that XmlSerializer maps to and
 * from XML, with a SegmentList whose notifications surface through the three events declared here.
 * The list refers back to its file through its _parent field, which only the Segments setter
 * assigns, so every new list must be attached through that setter. Loading goes through
 * DeserializeFluencyTranslationFile, which reattaches the segments after deserializing and then
 * takes the paths from the given file name rather than from the XML.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Fluency
{
    /// <summary>
    /// The Office file a translation file was made from.
    /// </summary>
    public enum FileReferenceType { None, Excel, PowerPoint, Publisher }

    /// <summary>
    /// The newer translation file format (root element &lt;FluencyTranslationFile&gt;): languages
    /// as ISO 639-2 code plus region, segments as a SegmentList whose changes are reported here.
    /// </summary>
    [Serializable]
    public class FluencyTranslationFile
    {
        public string SrcText = "";
        public string SrcRtf = "";
        public string TarRtf = "";
        public string PreviewRTF = "";
        public string SrcLang = "";
        public string SrcLoc = "";
        public string TarLang = "";
        public string TarLoc = "";
        public string Project = "";
        public string Domain = "";
        public string Client = "";
        public string ProjectFilter = "";
        public string LocaleFilter = "";
        public string DomainFilter = "";
        public string ClientFilter = "";
        /// <summary>Seconds spent translating.</summary>
        public double TranslationTime;
        public int TargetCount;
        public int SourceCount;
        public List<StringPair> TrackTerms = new List<StringPair>();
        public List<string> IgnoredWords = new List<string>();
        public List<string> IgnoreOnce = new List<string>();
        public List<int> IgOncePosition = new List<int>();
        public string SourceFileFormat;
        public string DefaultFileFormat;
        public string CurrentFilename;
        public string FullPath;
        public bool DefaultFileFormatUsesTags;
        public string FileHeader = "";
        public FileReferenceType ReferencedFileType;
        public string ReferencedFile;
        public List<int> HeaderIntList = new List<int>();
        public List<int> ListIntOption1 = new List<int>();
        public bool TargetGenerated;
        public string TargetFont;
        public int Headers;
        public bool IsDialog;
        public bool DisableSegPartition;
        public bool DisableEdit;
        public string DNTString = "";
        public string DNTRegEx = "";
        public string XSLPath = "";
        public bool ExportedWorkfile;
        public List<StringPair> CodeTableRows = new List<StringPair>();

        /// <summary>
        /// The initial list is stored directly, not through the setter, so its _parent stays unset
        /// until Segments is assigned.
        /// </summary>
        private SegmentList _segments = new SegmentList();
        public SegmentList Segments
        {
            get { return _segments; }
            // value must not be null, because the setter dereferences it at once.
            set { _segments = value; _segments._parent = this; }
        }

        /// <summary>The DNT code table as code/replacement pairs.</summary>
        [XmlIgnore]
        public IEnumerable<KeyValuePair<string, string>> CodeTable
        {
            // This is an iterator, so every enumeration rereads CodeTableRows and later edits to
            // the rows show up. XmlIgnore keeps it out of the XML, where CodeTableRows already
            // carries the same data.
            get
            {
                foreach (StringPair row in CodeTableRows)
                    yield return new KeyValuePair<string, string>(row.First, row.Second);
            }
        }

        public event EventHandler SegmentNumChanged;
        public event ListChangedEventHandler SegmentChanging;
        public event ListChangedEventHandler SegmentChanged;

        /// <summary>
        /// These raisers are internal, so only code in this assembly can fire the events. Each
        /// passes this file as the sender and forwards its arguments unchanged.
        /// </summary>
        internal void OnSegmentNumChanged(EventArgs e)
        {
            if (SegmentNumChanged != null) SegmentNumChanged(this, e);
        }

        internal void OnSegmentChanging(ListChangedEventArgs e)
        {
            if (SegmentChanging != null) SegmentChanging(this, e);
        }

        internal void OnSegmentChanged(ListChangedEventArgs e)
        {
            if (SegmentChanged != null) SegmentChanged(this, e);
        }

        /// <summary>
        /// Reads the XML text of a file; FullPath and CurrentFilename are set from fileName.
        /// </summary>
        public static FluencyTranslationFile DeserializeFluencyTranslationFile(string xml, string fileName)
        {
            // With DTDs prohibited and no resolver, a document with a DOCTYPE throws XmlException
            // instead of being expanded, and no external resource is fetched.
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            FluencyTranslationFile file;
            using (XmlReader reader = XmlReader.Create(new StringReader(xml), settings))
            {
                // The root element must be FluencyTranslationFile; any other root makes
                // Deserialize throw InvalidOperationException.
                file = (FluencyTranslationFile)new XmlSerializer(typeof(FluencyTranslationFile)).Deserialize(reader);
            }
            // The self-assignment runs the Segments setter on the deserialized list, so its
            // _parent points at this file whichever way XmlSerializer filled the property.
            file.Segments = file.Segments;
            // Path values held in the XML are overwritten: for "work/report.xml", FullPath is that
            // string and CurrentFilename is "report.xml".
            file.FullPath = fileName;
            file.CurrentFilename = Path.GetFileName(fileName);
            return file;
        }
    }

    /// <summary>
    /// Several translation files, e.g. those open together.
    /// </summary>
    [Serializable]
    public class FluencyTranslationFileList : List<FluencyTranslationFile>
    {
    }
}
