/*
 * Defines the XML-serializable objects that carry translation-memory entries, terms, queries and
 * user-admin changes between clients, with TransferObject as the envelope around them. A sender
 * fills a TransferObject and calls SerializeTObj, which produces compressed XML text; the receiver
 * passes that text to DeserializeTObj to rebuild the object graph. TM.TMInverter separately
 * rewrites one entry in place: it normalizes its table name and, for some names, swaps source and
 * target text and locales.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Fluency;

namespace TransferObject
{
    /// <summary>
    ///  Transfer Object - used to send and receive TM related data from one client to another client
    ///  via XML format
    /// </summary>
    [Serializable()]
    public class TransferObject
    {
        private bool _isMac;
        private QueryType _requestType;
        /// <summary>
        /// Starts as "" rather than null, so Result on a new object reads "", and so does Result on
        /// a deserialized one whose XML lacks that element.
        /// </summary>
        private string _result = "";
        private string connectionID;
        private QuerySecurity _security;
        private AdminUser _adminuser;
        private List<TM> _tmList;
        private List<Term> _termList;
        private TMQuery _tmQuery;
        private string _query;
        private string _tableName;
        private byte[] _data;




        public bool IsMac { get { return _isMac; } set { _isMac = value; } }

        public QueryType RequestType { get { return _requestType; } set { _requestType = value; } }

        public string ConnectionID { get { return connectionID; } set { connectionID = value; } }

        public QuerySecurity Security { get { return _security; } set { _security = value; } }

        public AdminUser Adminuser { get { return _adminuser; } set { _adminuser = value; } }

        public List<TM> TmList { get { return _tmList; } set { _tmList = value; } }

        public List<Term> TermList { get { return _termList; } set { _termList = value; } }

        public TMQuery TmQuery { get { return _tmQuery; } set { _tmQuery = value; } }

        public string Query { get { return _query; } set { _query = value; } }

        public string TableName { get { return _tableName; } set { _tableName = value; } }

        /// <summary>
        /// XmlSerializer writes a byte array as base64 text inside the XML, so binary payloads
        /// survive the string round trip.
        /// </summary>
        public byte[] Data { get { return _data; } set { _data = value; } }

        public string Result { get { return _result; } set { _result = value; } }

        /// <summary>
        /// XmlSerializer creates instances through a public parameterless constructor such as this
        /// one before it fills in the properties.
        /// </summary>
        public TransferObject()
        {

        }

        /// <summary>
        /// XmlSerializer writes the public read/write properties, including the nested TM, Term and
        /// AdminUser objects, as XML into the StringWriter. The XML then goes through
        /// Utilities.CompressText, and that result is returned in place of the raw XML, so the text
        /// must be read back with DeserializeTObj rather than a plain XML parser.
        /// </summary>
        public static string SerializeTObj(TransferObject tObj)
        {
            StringWriter stWrit = new StringWriter();
            XmlSerializer reqXmlser = new XmlSerializer(typeof(TransferObject));
            reqXmlser.Serialize(stWrit, tObj);
            string s = stWrit.ToString();

            return Utilities.CompressText(s);

        }

        /// <summary>
        /// Runs the input through Utilities.PublicDecompressString and parses the output as XML, so
        /// the input must be text that method turns back into serialized TransferObject XML. Text
        /// that fails to parse makes Deserialize throw InvalidOperationException.
        /// </summary>
        public static TransferObject DeserializeTObj(string tObjStr)
        {
            XmlSerializer reqXmlser = new XmlSerializer(typeof(TransferObject));
            XmlReaderSettings readerSettings = new XmlReaderSettings();
            // With Prohibit, the reader throws XmlException if the text declares a DTD, and the
            // null resolver keeps any external resource from being fetched, so only the inline XML
            // is read.
            readerSettings.DtdProcessing = DtdProcessing.Prohibit;
            readerSettings.XmlResolver = null;
            TransferObject outObj;
            using (XmlReader reader = XmlReader.Create(new StringReader(Utilities.PublicDecompressString(tObjStr)), readerSettings))
            {
                outObj = (TransferObject)reqXmlser.Deserialize(reader);
            }

            return outObj;
        }

    }

    [Serializable()]
    public class AdminUser
    {
        /// <summary>
        /// All three lists start empty, so callers can Add to them at once without creating them
        /// first.
        /// </summary>
        private List<int> _deleteList = new List<int>();
        private List<UserList> _updateList = new List<UserList>();
        private List<UserList> _addList = new List<UserList>();


        /// <summary>
        /// Deletions are given by id alone, while updates and additions carry whole UserList
        /// records.
        /// </summary>
        public List<int> DeleteList { get { return _deleteList; } set { _deleteList = value; } }

        public List<UserList> UpdateList { get { return _updateList; } set { _updateList = value; } }

        public List<UserList> AddList { get { return _addList; } set { _addList = value; } }
    }

    [Serializable()]
    public class UserList
    {
        private int _id;
        private string _username;
        private string _password;
        private int _securityLevel;
        private int _active;


        public int Id { get { return _id; } set { _id = value; } }

        public string Username { get { return _username; } set { _username = value; } }

        public string Password { get { return _password; } set { _password = value; } }

        /// <summary>
        /// SecurityLevel and Active are plain ints; this class checks no range on them.
        /// </summary>
        public int SecurityLevel { get { return _securityLevel; } set { _securityLevel = value; } }

        public int Active { get { return _active; } set { _active = value; } }

    }


    [Serializable()]
    public class TM
    {

        private QuerySecurity _querySecurity;
        private int _globalID;
        private string _tableName;
        private string _source;
        private string _target;
        private string _srcLocale;
        private string _tarLocale;
        private string _domain;
        private string _username;
        private string _project;
        private string _note;
        private string _security;
        private string _creationDate;
        private string _changeDate;
        private string _client;
        private string _creationID;
        private string _propertyType;
        private bool _approved;
        private bool _inverted;


        public QuerySecurity QuerySecurity { get { return _querySecurity; } set { _querySecurity = value; } }
        public int GlobalID { get { return _globalID; } set { _globalID = value; } }
        public string TableName { get { return _tableName; } set { _tableName = value; } }
        public string Source { get { return _source; } set { _source = value; } }
        public string Target { get { return _target; } set { _target = value; } }
        public string SrcLocale { get { return _srcLocale; } set { _srcLocale = value; } }
        public string TarLocale { get { return _tarLocale; } set { _tarLocale = value; } }
        public string Domain { get { return _domain; } set { _domain = value; } }
        public string Username { get { return _username; } set { _username = value; } }
        public string Project { get { return _project; } set { _project = value; } }
        public string Note { get { return _note; } set { _note = value; } }
        public string Security { get { return _security; } set { _security = value; } }
        /// <summary>
        /// Dates are kept as strings, so no format is parsed or checked here.
        /// </summary>
        public string CreationDate { get { return _creationDate; } set { _creationDate = value; } }
        public string ChangeDate { get { return _changeDate; } set { _changeDate = value; } }
        public string Client { get { return _client; } set { _client = value; } }
        public string CreationID { get { return _creationID; } set { _creationID = value; } }
        public string PropertyType { get { return _propertyType; } set { _propertyType = value; } }
        public bool Approved { get { return _approved; } set { _approved = value; } }
        public bool Inverted { get { return _inverted; } set { _inverted = value; } }

        public TM() { }

        /// <summary>
        /// Changes the given item and returns that same reference. TableName must not be null,
        /// since ToLower is called on it first.
        /// </summary>
        public static TM TMInverter(TM item)
        {
            item.TableName = item.TableName.ToLower();
            // Lower-casing comes first, so a trailing "TM" in any case is stripped; "ENFRTM"
            // becomes "enfr".
            if (item.TableName.EndsWith("tm"))
            {
                item.TableName = item.TableName.Substring(0, item.TableName.Length - 2);
            }


            string t;
            if (item.TableName.Length == 6)
            {
                if (TranslationMemory.LanguagePairNeedsInvert(item.TableName))
                {
                    // Swaps the two three-character halves, so "abcdef" becomes "defabc". Source
                    // and target text and locales are swapped in step, so the entry matches its
                    // new name.
                    item.TableName = item.TableName.Substring(3) + item.TableName.Substring(0, 3);

                    t = item.Source;
                    item.Source = item.Target;
                    item.Target = t;

                    t = item.SrcLocale;
                    item.SrcLocale = item.TarLocale;
                    item.TarLocale = t;
                }
                // The suffix is added back whether or not the halves were swapped, giving for
                // example "defabcTM".
                item.TableName += "TM";
            }
            else if (item.TableName.Trim() != "")
            {
                // For non-blank names of any other length, a leading "en" moves to the end with
                // the same swaps. Trace for "enthTM": lower-cased to "enthtm", stripped to "enth"
                // (length 4), then "then", which the check below turns into "thaien" before "TM"
                // is added.
                if (item.TableName.Substring(0, 2) == "en")
                {
                    item.TableName = item.TableName.Remove(0, 2) + "en";
                    t = item.Source;
                    item.Source = item.Target;
                    item.Target = t;

                    t = item.SrcLocale;
                    item.SrcLocale = item.TarLocale;
                    item.TarLocale = t;
                }
                // This is the single name rewritten here; every other name keeps the form built
                // above.
                if (item.TableName.ToLower() == "then")
                {
                    item.TableName = "thaien";
                }

                // The "TM" suffix is added back here as in the six-character branch, so names come
                // back in lower case with it.
                item.TableName += "TM";
            }

            return item;
        }
    }

    [Serializable()]
    public class TMQuery
    {
        /// <summary>
        /// Security and QueryFilters start as new instances, so a new query never has them as null.
        /// </summary>
        private QuerySecurity _security = new QuerySecurity();
        private string _sourceText;
        private int _currSentence;
        private int _percent;
        private int _autoPopPercent;
        private string _dict;
        private bool _fuzzy;
        private int _resultLimit;
        private string _prevLast;
        private string _nextFirst;
        private TMFilters _queryFilters = new TMFilters();
        private string _srcLang;
        private string _tarLang;
        private int _currentSegment;

        public QuerySecurity Security { get { return _security; } set { _security = value; } }
        public string SourceText { get { return _sourceText; } set { _sourceText = value; } }
        public int CurrSentence { get { return _currSentence; } set { _currSentence = value; } }
        public int Percent { get { return _percent; } set { _percent = value; } }
        public int AutoPopPercent { get { return _autoPopPercent; } set { _autoPopPercent = value; } }
        public string Dict { get { return _dict; } set { _dict = value; } }
        public bool Fuzzy { get { return _fuzzy; } set { _fuzzy = value; } }
        public int ResultLimit { get { return _resultLimit; } set { _resultLimit = value; } }
        public string PrevLast { get { return _prevLast; } set { _prevLast = value; } }
        public string NextFirst { get { return _nextFirst; } set { _nextFirst = value; } }
        public string SrcLang { get { return _srcLang; } set { _srcLang = value; } }
        public string TarLang { get { return _tarLang; } set { _tarLang = value; } }
        public int CurrentSegment { get { return _currentSegment; } set { _currentSegment = value; } }
        public TMFilters QueryFilters { get { return _queryFilters; } set { _queryFilters = value; } }

        public TMQuery()
        {
        }

    }

    [Serializable()]
    public class TMItem
    {
        /// <summary>
        /// TMItem uses public fields, which XmlSerializer writes as well; the strings start empty
        /// and count starts at zero.
        /// </summary>
        public string Source = "";
        public string Target = "";
        public string Header = "";
        public int count = 0;

    }

    [Serializable()]
    public class TMFilters
    {
        /// <summary>
        /// Each filter here is a single string that stays null until set, while DocFilters keeps a
        /// list for each filter.
        /// </summary>
        public string project;
        public string domain;
        public string locale;
        public string client;

        public TMFilters()
        { }
    }

    [Serializable()]
    public class DocFilters
    {
        /// <summary>
        /// These lists are not created in the constructor and stay null until assigned.
        /// </summary>
        public List<string> project;
        public List<string> domain;
        public List<string> locale;
        public List<string> client;

        public DocFilters()
        { }
    }
}
