/*
 * Holds one translation working file in memory and moves it to and from disk. A normal save writes
 * the XmlSerializer form of the whole Document. Before that write, CompressDoc compresses SrcText,
 * SrcRtf and, when not rendering, PreviewRTF, and DecompressDoc restores them after reading. When
 * memory runs out, SaveFTF retries uncompressed and then falls back to a BinaryFormatter write
 * through SaveFTF_V2; loading falls back to LoadFTF_V2, whose DocumentBinder limits the types a
 * binary file may name. LoadFTF also converts files containing a FluencyTranslationFile tag
 * through the second constructor, and the SentenceList cursor is copied into currSeg/unfinSeg
 * before saving and back after loading.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Management;
using System.Diagnostics;

namespace Fluency {
    [Serializable]
	[DebuggerDisplay("Name: {CurrentFilename} Segments: {Segments.Count}")]
    public partial class Document {
        /// <summary>
        /// Format version written with the file; CorrectNullList turns a missing value, read as 0,
        /// back into 3.
        /// </summary>
        public int DocVer = 3;
        public string LanguagePair;
        public string SrcText = "";
        public string SrcRtf = "";
        public string TarRtf = "";
        /// <summary>
        /// Marked volatile so every thread reading the field sees the latest assigned list
        /// reference; this does not cover changes inside the list.
        /// </summary>
        public volatile SentenceList Segments;
        public string PreviewRTF;
        /// <summary>
        /// Serialized copies of the SentenceList cursor: SaveFTF fills them from Segments before
        /// writing and LoadFTF copies them back into Segments after reading.
        /// </summary>
        public int currSeg;
        public int unfinSeg;
        public string Project;
        public string Domain;
        public string Client;
        public string SrcLocale;
        public string TarLocale;
        public List<List<string>> TMArray;
        public int TranslationTime;
        public int TargetCount;
        public int SourceCount;
        public bool FirstUnfinish;
        public bool TargetUsesUnicode;
        /// <summary>
        /// Parallel to TrackTrans: the conversion constructor adds entry i of each list from the
        /// same StringPair.
        /// </summary>
        public List<string> TrackTerms;
        public List<string> TrackTrans;
        public List<string> IgnoredWords;
        public List<string> IgnoreOnce;
        public List<int> IgOncePosition;
        public string TrialLang;
        public string SourceFileFormat;
        public string DefaultFileFormat;
        public string CurrentFilename;
        public string FullPath;
        public bool DefaultFileFormatUsesDaggers;
        public bool fileSaved;
        public string FileHeader;
        [Obsolete]
        public List<string> TTXTrans;
        public List<int> PublisherIndent;
        public string PublisherFile;
        /// <summary>
        /// Filled from HeaderIntList for PowerPoint references and from ListIntOption1 when the
        /// reference type is None.
        /// </summary>
        public List<int> PPTIndentLevel;
        public string PPTFile;
        public string ExcelFile;
        public bool TargetGenerated;
        public string TargetFont;
        public int Headers;
        public bool IsDialog;
        public string GeneralFile;
        public bool DisableFlexibility;
        /// <summary>
        /// Backing fields for the four filter properties, whose setters reformat incoming text;
        /// they start empty so the getters never return null on a new Document.
        /// </summary>
        private string _ProjectFilter = "";
        private string _LocaleFilter  = "";
        private string _DomainFilter  = "";
        private string _ClientFilter  = "";
        public bool exportedWorkfile;

        public List<int> HeaderIntList = new List<int>();

        public string dntString = "";
        public string dntRegEx  = "";
        public string xslPath   = "";

        /// <summary>
        /// Gets its ColA and ColB columns from InitCodeTable in the constructor; the conversion
        /// constructor adds each code pair as a row.
        /// </summary>
        public DataTable CodeTable = new DataTable("CodeTable");

        /// <summary>
        /// Empty Document
        /// </summary>
        [XmlIgnore]
        public static Document EmptyDoc = new Document();

        /// <summary>
        /// Instantiate empty document
        /// </summary>
        public Document() {
            // Gives the lists and strings non-null starting values; the conversion constructor
            // relies on this when it appends to TrackTerms, TrackTrans and CodeTable.
            Segments = new SentenceList();
            LanguagePair = "Select a language";
            Domain = "";
            Client = "";
            this.SrcLocale = "";
            this.TarLocale = "";
            // Must run before any row is added, since a two-value Rows.Add needs the ColA and ColB
            // columns this call creates.
            this.InitCodeTable(true);
            this.DefaultFileFormatUsesDaggers = false;
            DefaultFileFormat = "doc";
            SourceFileFormat = "doc";
            // A blank document counts as saved, while the conversion constructor sets this to
            // false.
            fileSaved = true;
            Headers = 0;

            TrackTerms = new List<string>();
            TrackTrans = new List<string>();
            PublisherIndent = new List<int>();
            PPTIndentLevel = new List<int>();
            ExcelFile = "";
            PPTFile = "";
            FileHeader = "";
            FirstUnfinish = false;
            IgnoredWords = new List<string>();
            IgnoreOnce = new List<string>();
            IgOncePosition = new List<int>();
            PPTIndentLevel = new List<int>();
            PublisherFile = "";
            PublisherIndent = new List<int>();
            TrialLang = "";
            TTXTrans = new List<string>();
            TMArray = new List<List<string>>();
            IsDialog = false;
            GeneralFile = "";
            exportedWorkfile = false;
            HeaderIntList = new List<int>();
        }

        /// <summary>
        /// Instantiate a Document from a FluencyTranslationFile
        /// </summary>
        /// <param name="file">The FluencyTranslationFile to instantiate from</param>
        public Document(FluencyTranslationFile file)
            : this() {
            // The this() chain has already run, so every list and the CodeTable columns exist
            // before anything is copied in.
            FluencyTranslationFile doc = file;
            this.SrcText = doc.SrcText;
            this.SrcRtf = doc.SrcRtf;
            this.TarRtf = doc.TarRtf;
            // The locale is the short language code, a dash and the locale part; a short code "en"
            // with SrcLoc "US" gives "en-US".
            this.SrcLocale = LanguageResource.GetShortCodeFromLongCode(doc.SrcLang) + "-" + doc.SrcLoc;
            this.TarLocale = LanguageResource.GetShortCodeFromLongCode(doc.TarLang) + "-" + doc.TarLoc;
            // Joins the two language names with "->", for example "English->French".
            this.LanguagePair = LanguageResource.GetLanguageFromLongCode(doc.SrcLang) + "->" + LanguageResource.GetLanguageFromLongCode(doc.TarLang);
            this.PreviewRTF = doc.PreviewRTF;
            this.Project = doc.Project;
            this.Domain = doc.Domain;
            this.Client = doc.Client;
            // These go through the filter property setters, so the values are reformatted by them
            // rather than copied as they are.
            this.ProjectFilter = doc.ProjectFilter;
            this.LocaleFilter = doc.LocaleFilter;
            this.DomainFilter = doc.DomainFilter;
            this.ClientFilter = doc.ClientFilter;
            this.TranslationTime = (int)doc.TranslationTime;
            this.TargetCount = doc.TargetCount;
            this.SourceCount = doc.SourceCount;
            // Each StringPair is split across the two parallel lists, First into TrackTerms and
            // Second into TrackTrans, at the same index.
            foreach (StringPair st in doc.TrackTerms) {
                this.TrackTerms.Add(st.First);
                this.TrackTrans.Add(st.Second);
            }
            this.IgnoredWords = doc.IgnoredWords;
            this.IgnoreOnce = doc.IgnoreOnce;
            this.IgOncePosition = doc.IgOncePosition;
            this.SourceFileFormat = doc.SourceFileFormat;
            this.DefaultFileFormat = doc.DefaultFileFormat;
            this.CurrentFilename = doc.CurrentFilename;
            this.FullPath = doc.FullPath;
            this.DefaultFileFormatUsesDaggers = doc.DefaultFileFormatUsesTags;
            // A converted file has not been written in this format yet, so it starts as unsaved.
            this.fileSaved = false;
            this.FileHeader = doc.FileHeader;
            // Runs only when the copied DefaultFileFormat is not null. For Excel, FileHeader is
            // appended with every '|' turned into '/', so ReferencedFile "a.xls" and FileHeader
            // "S1|B" give "a.xlsS1/B". PowerPoint also takes HeaderIntList as indent levels, None
            // takes ListIntOption1, and any other type goes to GeneralFile.
            if (DefaultFileFormat != null) {
                switch (doc.ReferencedFileType) {
                    case FileReferenceType.Excel: this.ExcelFile = doc.ReferencedFile + doc.FileHeader.Replace('|', '/'); break;
                    case FileReferenceType.PowerPoint: this.PPTFile = doc.ReferencedFile; this.PPTIndentLevel = doc.HeaderIntList; break;
                    case FileReferenceType.Publisher: this.PublisherFile = doc.ReferencedFile; break;
                    case FileReferenceType.None: this.PPTIndentLevel = doc.ListIntOption1; break;
                    default: this.GeneralFile = doc.ReferencedFile; break;
                }
            }
            this.TargetGenerated = doc.TargetGenerated;
            this.TargetFont = doc.TargetFont;
            this.Headers = doc.Headers;
            this.IsDialog = doc.IsDialog;

            this.HeaderIntList = doc.HeaderIntList;

            // Either source flag on its own turns DisableFlexibility on.
            this.DisableFlexibility = doc.DisableSegPartition || doc.DisableEdit;

            this.dntString = doc.DNTString;
            this.dntRegEx = doc.DNTRegEx;
            this.xslPath = doc.XSLPath;

            this.exportedWorkfile = doc.ExportedWorkfile;

            // Replaces the empty list from this() with one built from the file's segments.
            this.Segments = new SentenceList(doc.Segments);

            // Each code-table entry becomes one row, with the key in ColA and the value in ColB.
            foreach (KeyValuePair<string, string> kvp in doc.CodeTable) {
                this.CodeTable.Rows.Add(new object[] { kvp.Key, kvp.Value });
            }
        }

        #region File I/O
        #region SaveFTF

        /// <summary>
        /// Static function to save a document
        /// </summary>
        /// <param name="filename">Path of the file to save the document to</param>
        /// <param name="document">Document to Trasfer</param>
        public static bool SaveFTF(string filename, Document document, bool isRendering) {
            // The cursor lives in SentenceList, so it is copied into the serialized fields before
            // the document is written.
            document.currSeg = document.Segments._sentenceCurr;
            document.unfinSeg = document.Segments._unfinishedSentence;
            try {
                // Serializing before the StreamWriter opens matters because opening with append
                // false empties the target file; a failed serialization therefore leaves the
                // existing file untouched.
                string fileText = document.SerializeDocument(document, isRendering, true); //Important to do this first
                using (StreamWriter writer = new StreamWriter(filename, false, Encoding.UTF8)) {
                    writer.Write(fileText);
                }
                return true;
            } catch (Exception error) {
                try {
                    // Out-of-memory, whether thrown directly or wrapped and recognised by the
                    // inner message text, gets two more tries. If serialization threw midway,
                    // SerializeDocument skipped its restore step and the document may still hold
                    // compressed text, so DecompressDoc runs before an uncompressed write. If that
                    // also throws, the binary SaveFTF_V2 result is returned.
                    if (error is OutOfMemoryException || (error.InnerException != null && error.InnerException.Message.Contains("OutOfMemory"))) {
                        try {
                            document = document.DecompressDoc(document);
                            string fileText = document.SerializeDocument(document, isRendering, false); //Important to do this first
                            using (StreamWriter writer = new StreamWriter(filename, false, Encoding.UTF8)) {
                                writer.Write(fileText);
                            }
                            return true;
                        } catch {
                            return document.SaveFTF_V2(document, filename);
                        }
                    }
                    // Other failures are sorted by the code from Utilities.GetHRForException. 39
                    // and 112 show the drive-full message, 32 and 33 the file-open message, and
                    // anything else a general access message; all of them return false.
                    long HRForException = Utilities.GetHRForException(error);
                    if (HRForException == 39L || HRForException == 112L) {
                        MessageBox.Show("There is not enough room on your drive to save.", "Save Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    } else if (HRForException == 32L || HRForException == 33L) {
                        MessageBox.Show("The Specified file is already open.", "Cannot save to this file", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    } else {
                        MessageBox.Show("The specified file is already open or Fluency does not have permission to access it.\n\nCannot save to this file.", "Save Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return false;
                }
                catch (Exception ex) {
                    MessageBox.Show(ex.Message, "Save Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
        }

        /// <summary>
        /// Save document
        /// </summary>
        /// <param name="filename">Path of the file to save the document to</param>
        public bool SaveFTF(string filename, bool isRendering) {
            return Document.SaveFTF(filename, this, isRendering);
        }

        /// <summary>
        /// Save document
        /// </summary>
        /// <param name="filename">Path of the file to save the document to</param>
        public bool SaveFTF(Document document, string filename, bool isRendering) {
            // Saves the document argument, not this instance.
            return Document.SaveFTF(filename, document, isRendering);
        }

        #endregion
        #region LoadFTF

        /// <summary>
        /// Loads a document
        /// </summary>
        /// <param name="fileName">Path of the file to load the document from</param>
        /// <returns>Document object</returns>
        public Document LoadFTF(string fileName, out string fileOfName) {
            Document doc = null;
            fileOfName = fileName;
            // The whole file is read as UTF-8, and the third argument lets a byte order mark
            // choose another encoding.
            if (File.Exists(fileName)) {
                string docFileStr;
                using (StreamReader sr = new StreamReader(fileName, Encoding.UTF8, true)) {
                    docFileStr = sr.ReadToEnd();
                    sr.Close();
                }
                // Text containing a FluencyTranslationFile start tag anywhere is treated as the
                // other format; everything else is read as serialized Document XML.
                if (!Regex.IsMatch(docFileStr, "<FluencyTranslationFile.*?>")) {
                    try {
                        doc = DeserializeDocument(docFileStr, fileName);
                    } catch {
                        // Reached only when DeserializeDocument throws instead of handling the
                        // error itself; the file is then tried as binary.
                        doc = LoadFTF_V2(fileName);
                    }
                    // A loaded document gets its cursor restored and its name and path taken from
                    // the path actually opened, not from what the file stored, and its null fields
                    // filled.
                    if (doc != null) {
                        doc.Segments._sentenceCurr = doc.currSeg;
                        doc.Segments._unfinishedSentence = doc.unfinSeg;
                        doc.CurrentFilename = System.IO.Path.GetFileName(fileName);
                        doc.FullPath = fileName;
                        doc = CorrectNullList(doc);
                    }
                } else {
                    // The converted document's path keeps its folder and name but takes the .ftf
                    // extension, so "work/a.xml" becomes "work/a.ftf". The caller receives that
                    // path through fileOfName instead of the path that was read.
                    doc = new Document(FluencyTranslationFile.DeserializeFluencyTranslationFile(docFileStr, fileName));
                    doc.FullPath = Path.ChangeExtension(doc.FullPath, "ftf");
                    doc.CurrentFilename = Path.GetFileName(doc.FullPath);
                    fileOfName = doc.FullPath;
                }
                return doc;
            } else {
                // When the file is missing, the user picks a replacement, which is loaded
                // recursively and reported through fileOfName; cancelling shows an error and
                // returns null.
                OpenFileDialog ofdLocate = new OpenFileDialog();
                ofdLocate.Title = "Locate missing file";
                ofdLocate.FileName = fileName;
                if (ofdLocate.ShowDialog() == DialogResult.OK) {
                    fileOfName = ofdLocate.FileName;
                    return LoadFTF(ofdLocate.FileName, out fileName);
                } else {
                    MessageBox.Show("File not found", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }
        }

        /// <summary>
        /// Any exception from LoadFTF is swallowed and null is returned; the resolved file name is
        /// discarded.
        /// </summary>
        public Document LoadArgFTF(string fileName) {
            Document doc = null;
            string filename = "";
            try {
                doc = this.LoadFTF(fileName, out filename);
            } catch {
            }
            return doc;
        }

        #endregion
        #region Serialize

        /// <summary>
        /// Serializes the Document to an xml string
        /// </summary>
        /// <param name="isRendering">Whether or not the preview is being saved</param>
        /// <param name="compress">Whether or not to compress the serialization</param>
        /// <returns>The serialized xml string</returns>
        public string SerializeDocument(bool isRendering, bool compress) {
            return this.SerializeDocument(this, isRendering, compress);
        }

        /// <summary>
        /// Serializes the Document to an xml string
        /// </summary>
        /// <param name="doc">Document to serialize</param>
        /// <param name="isRendering">Whether or not the preview is being saved</param>
        /// <param name="compress">Whether or not to compress the serialization</param>
        /// <returns>The serialized xml string</returns>
        public string SerializeDocument(Document doc, bool isRendering, bool compress) {
            // Compression changes the passed document itself, not a copy, so the DecompressDoc
            // call at the end is what makes it readable again for the caller.
            if (compress) {
                doc = this.CompressDoc(doc, isRendering);
            }
            StringWriter sw = new StringWriter();
            // XmlSerializer writes public fields and read/write properties and leaves out members
            // marked XmlIgnore, such as EmptyDoc and the indexer.
            XmlSerializer serializer = new XmlSerializer(typeof(Document));
			GC.Collect();
            serializer.Serialize(sw, doc);
            string docFileStr = sw.ToString();
            if (compress) {
                doc = this.DecompressDoc(doc);
            }
            return docFileStr;
        }

        /// <summary>
        /// Deserializes an xml string into a Document object
        /// </summary>
        /// <param name="docFileStr">The serialized xml string</param>
        /// <returns>The deserialized Document</returns>
        public Document DeserializeDocument(string docFileStr, string filename) {
            // This instance is replaced by the deserialized one on success and by the LoadFTF_V2
            // result on failure.
            Document doc = new Document();
            try {
                XmlSerializer serializer = new XmlSerializer(typeof(Document));
                StringReader reader = new StringReader(docFileStr);
                XmlTextReader xmlreader = new XmlTextReader(reader);
                // With no resolver, the reader does not fetch external DTDs or entities that the
                // file refers to.
                xmlreader.XmlResolver = null;
                doc = (Document)serializer.Deserialize(xmlreader);
                xmlreader.Close();
                reader.Close();

                // Undoes the compression that CompressDoc applied at save time.
                doc = this.DecompressDoc(doc);
            } catch (Exception e) {
                // Any parse failure retries the same path as a binary file; the error dialog
                // appears only when that also yields null, and null is then returned.
                doc = LoadFTF_V2(filename);
                if (doc == null) {
                    MessageBox.Show("Error in Fluency Translation File:\n\n" + e.InnerException.ToString(), "Fluency Translation File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return doc;
        }

        /// <summary>
        /// Gets rid of any null lists in case of old format
        /// </summary>
        private Document CorrectNullList(Document doc) {
            // Fields missing from older files come out of deserialization as null. Each one gets
            // an empty string or list so callers can use it without checks, and a DocVer of 0
            // becomes 3.
            if (doc.Client == null) doc.Client = "";
            // The filter properties go through their setters, and an empty string passes those
            // setters unchanged.
            if (doc.ClientFilter == null) doc.ClientFilter = "";
            if (doc.CurrentFilename == null) doc.CurrentFilename = "";
            if (doc.DefaultFileFormat == null) doc.DefaultFileFormat = "";
            if (doc.dntRegEx == null) doc.dntRegEx = "";
            if (doc.dntString == null) doc.dntString = "";
            if (doc.DocVer == 0) doc.DocVer = 3;
            if (doc.Domain == null) doc.Domain = "";
            if (doc.DomainFilter == null) doc.DomainFilter = "";
            if (doc.ExcelFile == null) doc.ExcelFile = "";
            if (doc.FileHeader == null) doc.FileHeader = "";
            if (doc.GeneralFile == null) doc.GeneralFile = "";
            if (doc.IgnoredWords == null) doc.IgnoredWords = new List<string>();
            if (doc.IgnoreOnce == null) doc.IgnoreOnce = new List<string>();
            if (doc.IgOncePosition == null) doc.IgOncePosition = new List<int>();
            if (doc.LocaleFilter == null) doc.LocaleFilter = "";
            if (doc.PPTFile == null) doc.PPTFile = "";
            if (doc.PreviewRTF == null) doc.PreviewRTF = "";
            if (doc.Project == null) doc.Project = "";
            if (doc.ProjectFilter == null) doc.ProjectFilter = "";
            if (doc.PublisherFile == null) doc.PublisherFile = "";
            if (doc.SourceFileFormat == null) doc.SourceFileFormat = "";
            if (doc.TargetFont == null) doc.TargetFont = "";
            if (doc.TarRtf == null) doc.TarRtf = "";
            if (doc.TrackTerms == null) doc.TrackTerms = new List<string>();
            if (doc.TrackTrans == null) doc.TrackTrans = new List<string>();
            if (doc.TrialLang == null) doc.TrialLang = "";
            if (doc.TTXTrans == null) doc.TTXTrans = new List<string>();
            // Segment text fields get the same defaults; a null Segments list is left as it is.
            if (doc.Segments != null) {
                for (int i = 0; i < doc.Segments.Count; i++) {
                    if (doc.Segments[i].notes == null) doc.Segments[i].notes = "";
                    if (doc.Segments[i].Target == null) doc.Segments[i].Target = "";
                    if (doc.Segments[i].Source == null) doc.Segments[i].Source = "";
                    if (doc.Segments[i].Gloss == null) doc.Segments[i].Gloss = "";
                    if (doc.Segments[i].Parse == null) doc.Segments[i].Parse = "";
                    if (doc.Segments[i].SrcRTF == null) doc.Segments[i].SrcRTF = "";
                }
            }
            return doc;
        }
        #endregion
        #region FTF_V2

		/// <summary>
        /// Saves a document using the backup method
		/// </summary>
		/// <param name="filename">Path of the file to save the document to</param>
		/// <param name="document">Document to Trasfer</param>
        public bool SaveFTF_V2(Document document, string filename) {
			// BinaryFormatter writes every field of the [Serializable] Document, including the
			// private filter backing fields and the CodeTable.
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            try {
				// Opens the existing file or creates it; any error shows its message and returns
				// false.
				using (FileStream stream = new FileStream(filename, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite)) {
					formatter.Serialize(stream, document);
                }
                return true;
            } catch (Exception error) {
                MessageBox.Show(error.Message, "Save Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        /// <summary>
        /// Loads a document saved with the backup method
        /// </summary>
        /// <param name="fileName">Path of the file to load the document from</param>
        /// <returns>Document object</returns>
        public Document LoadFTF_V2(string fileName){
            FileStream stream;
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            // DocumentBinder decides which type names in the stream may be resolved; a file naming
            // any other type fails to load.
            formatter.Binder = new DocumentBinder();
            Document docread;

            try {
                stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                stream.Seek(0, SeekOrigin.Begin);
                docread = (Document)formatter.Deserialize(stream);
                // Binary files get the same decompression step as the XML path.
                docread = DecompressDoc(docread);
                stream.Close();
                
                return docread;
            } catch {
                return null;
            }
        }

        /// <summary>
        /// Lets a binary translation file name only the types a saved Document holds
        /// </summary>
        internal sealed class DocumentBinder : System.Runtime.Serialization.SerializationBinder {
            /// <summary>
            /// Resolves the assembly-qualified name; an unresolvable or rejected type throws
            /// SerializationException, which stops Deserialize.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName) {
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (type == null || !IsAllowed(type))
                    throw new System.Runtime.Serialization.SerializationException("Unexpected type in translation file: " + typeName);
                return type;
            }

            /// <summary>
            /// Arrays are judged by their element type, and generic types need every argument
            /// allowed as well as their generic definition.
            /// </summary>
            private static bool IsAllowed(Type type) {
                if (type.IsArray)
                    return IsAllowed(type.GetElementType());
                if (type.IsGenericType) {
                    foreach (Type arg in type.GetGenericArguments())
                        if (!IsAllowed(arg))
                            return false;
                    type = type.GetGenericTypeDefinition();
                }
                // Any type from Document's own assembly is accepted, as is DataTable for
                // CodeTable.
                if (type.Assembly == typeof(Document).Assembly || type == typeof(DataTable))
                    return true;
                // Otherwise only public, non-delegate core-library types in System or
                // System.Collections.Generic pass. List<string> passes because string is in System
                // and List<> is in System.Collections.Generic; Dictionary<string, Action> fails
                // because Action is a delegate.
                return type.Assembly == typeof(object).Assembly && type.IsVisible &&
                       !typeof(Delegate).IsAssignableFrom(type) &&
                       (type.Namespace == "System" || type.Namespace == "System.Collections.Generic");
            }
        }
        #endregion
        #region compressDoc
        /// <summary>
        /// Compresses Source and Preview RTF
        /// </summary>
        /// <param name="doc">Document to compress</param>
        /// <returns>Document</returns>
        private Document CompressDoc(Document doc, bool isRendering) {
            // SrcText and SrcRtf are always compressed; PreviewRTF only when not rendering and not
            // empty. A failure part way through runs DecompressDoc to reverse what was already
            // changed.
            try {
                doc.SrcText = Utilities.PublicCompressString(doc.SrcText);
                GC.Collect();
                doc.SrcRtf = Utilities.PublicCompressString(doc.SrcRtf);
                GC.Collect();
                if (!isRendering && doc.PreviewRTF != "") {
                    doc.PreviewRTF = Utilities.PublicCompressString(doc.PreviewRTF);
                }
            } catch {
                doc = DecompressDoc(doc);
            }
            return doc;
        }
        #endregion
        #region decompressDoc
        /// <summary>
        /// Decompresses Source and Preview RTF
        /// </summary>
        /// <param name="doc">Document to decompress</param>
        /// <returns>Document</returns>
        private Document DecompressDoc(Document doc) {
            // A null document passes through unchanged.
            if (doc != null) {
                try {
                    // Each value goes through PublicDecompressString twice. A failure shows an
                    // out-of-memory or corrupt-file message but does not throw, and the document
                    // is returned with whatever text it held.
                    doc.SrcRtf = Utilities.PublicDecompressString(Utilities.PublicDecompressString(doc.SrcRtf));
                    doc.SrcText = Utilities.PublicDecompressString(Utilities.PublicDecompressString(doc.SrcText));
                } catch (Exception ex) {
                    if (ex is OutOfMemoryException) {
                        MessageBox.Show("Your computer does not have enough memory to open\nthis file.\n\nPlease contact support@vendor.example for assistance.", "File too large", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    } else {
                        MessageBox.Show("This file is corrupt and cannot be opened.", "Corrupt File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                // The preview is handled separately: if it cannot be decompressed it becomes an
                // empty string, with no message, so loading still goes on.
                try {
                    doc.PreviewRTF = Utilities.PublicDecompressString(Utilities.PublicDecompressString(doc.PreviewRTF));
                } catch {
                    doc.PreviewRTF = "";
                }
            }
            return doc;
        }
        #endregion
        #endregion
        #region Utility

        /// <summary>
        /// Initialize the CodeTable before DNT
        /// </summary>
        /// <param name="clearTable"></param>
        public void InitCodeTable(bool clearTable) {
            // Creates the table if it is null and adds ColA and ColB only when it has no columns,
            // so repeated calls don't duplicate them; clearTable removes rows but keeps the
            // columns.
            if (this.CodeTable == null) {
                this.CodeTable = new DataTable("CodeTable");
            }
            if (this.CodeTable.Columns.Count < 1) {
                this.CodeTable.Columns.Add("ColA");
                this.CodeTable.Columns.Add("ColB");
            }
            if (clearTable) {
                this.CodeTable.Clear();
            }
        }

        /// <summary>
        /// Checks if the Working file is empty or not
        /// </summary>
        /// <param name="doc">Document to analyze</param>
        /// <returns>Bool</returns>
        public static bool IsDocumentEmpty(Document doc) {
            // Null counts as empty. Otherwise only SrcRtf, TarRtf and LanguagePair are compared
            // with the default-constructed EmptyDoc, so a document whose LanguagePair is still
            // "Select a language" and whose RTF fields are unchanged is empty, whatever its
            // segments hold.
            return (doc == null || (doc.SrcRtf == EmptyDoc.SrcRtf && doc.TarRtf == EmptyDoc.TarRtf && doc.LanguagePair == EmptyDoc.LanguagePair));
        }

        public bool IsEmpty() {
            return IsDocumentEmpty(this);
        }

        /// <summary>
        /// Kept out of the XML, since it only forwards to Segments and has no setter.
        /// </summary>
        [XmlIgnore]
        public SentenceClass this[int segment] {
            get { return this.Segments[segment]; }
        }

        /// <summary>
        /// A non-empty value without an apostrophe is split on commas, each part passed through
        /// Utilities.SQLWrapList and rejoined with ", ". Null, empty or apostrophe-containing
        /// values are stored as given. XmlSerializer also sets this property on load, so stored
        /// text passes through the setter again.
        /// </summary>
        public string ProjectFilter {
            get { return _ProjectFilter; }
            set {
                if (!string.IsNullOrEmpty(value) && !value.Contains("\'")) {
                    value = string.Join(", ", Utilities.SQLWrapList(value.Split(',')).ToArray());
                }
                _ProjectFilter = value;
            }
        }

        /// <summary>
        /// Same rule as ProjectFilter, applied to the locale filter.
        /// </summary>
        public string LocaleFilter {
            get { return _LocaleFilter; }
            set {
                if (!string.IsNullOrEmpty(value) && !value.Contains("\'")) {
                    value = string.Join(", ", Utilities.SQLWrapList(value.Split(',')).ToArray());
                }
                _LocaleFilter = value;
            }
        }

        /// <summary>
        /// Same rule as ProjectFilter, applied to the domain filter.
        /// </summary>
        public string DomainFilter {
            get { return _DomainFilter; }
            set {
                if (!string.IsNullOrEmpty(value) && !value.Contains("\'")) {
                    value = string.Join(", ", Utilities.SQLWrapList(value.Split(',')).ToArray());
                }
                _DomainFilter = value;
            }
        }

        /// <summary>
        /// Same rule as ProjectFilter, applied to the client filter.
        /// </summary>
        public string ClientFilter {
            get { return _ClientFilter; }
            set {
                if (!string.IsNullOrEmpty(value) && !value.Contains("\'")) {
                    value = string.Join(", ", Utilities.SQLWrapList(value.Split(',')).ToArray());
                }
                _ClientFilter = value;
            }
        }

        #endregion
        #region Copy Document

        /// <summary>
        /// Makes an independent copy by an XML round trip, so members marked XmlIgnore are not
        /// carried over.
        /// </summary>
        public Document Copy() {
            return Copy(this);
        }

        public static Document Copy(Document doc) {
            return Document.FromXMLString(doc.ToXMLString());
        }

        #endregion
        #region XML Serialization and Deserialization

        public string ToXMLString() {
            // Rendering on and compression off: the text is written as it is and the document is
            // not changed.
            return this.SerializeDocument(true, false);
        }

        public static Document FromXMLString(string xmlDocument) {
            // A throwaway instance is needed because DeserializeDocument is an instance method.
            // With an empty file name the binary fallback cannot open anything and returns null,
            // so bad XML yields null after the error dialog.
            Document dummy = new Document();
            return dummy.DeserializeDocument(xmlDocument, "");
        }

        /// <summary>
        /// Serializes this document to an xml string
        /// </summary>
        /// <returns>An xml serialization of this document</returns>
        public override string ToString() {
            // Each call serializes the whole document, so it costs as much as a save without the
            // disk write.
            return this.ToXMLString();
        }

        #endregion
    }
}
