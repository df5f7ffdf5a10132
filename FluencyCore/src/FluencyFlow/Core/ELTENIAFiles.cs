/*
 * Holds one project file as a serializable object, either built empty for callers to fill through
 * the properties or loaded from the current row of an ELTENIASqlDataReader. The reader constructor
 * fills the scalar fields by column name and reads the original bytes by ordinal 20 only when
 * asked. Neither constructor fills FileItems, so callers add the work items themselves.
 * ReturnListOfELTENIAFilesFileItems in ELTENIAFilesFileItem later walks that list to produce one
 * flat row per item. ContentType is the only member with logic of its own.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Web.UI.WebControls;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.Compilation;
using System.CodeDom.Compiler;
using System.Security.Cryptography;

namespace FluencyFlow.Core
{
    /// <summary>
    /// A project file with its metadata, match-band counts and optional original bytes. FileItems
    /// holds the work items that belong to it.
    /// </summary>
    [Serializable()]
    public class ELTENIAFiles
    {
        /// <summary>
        /// The list is created with the object, so a new instance starts with an empty list rather
        /// than null. Only assigning null through FileItems makes it null, and the flattening loop
        /// in ELTENIAFilesFileItem would then throw on that file.
        /// </summary>
        List<ELTENIAFileItem> _fileItems = new List<ELTENIAFileItem>();

        public List<ELTENIAFileItem> FileItems
        {
            get { return _fileItems; }
            // The setter stores the caller's list reference, so later changes to that list show up
            // here, and the other way round.
            set { _fileItems = value; }
        }

        private int fileID;
        private int projectID;
        private string filename;
        private string srcLangLocale;
        private string tarLangLocale;
        private int progress;
        private ELTENIASecurityE securityLevel;
        private ELTENIAPriorityE priority;
        private int wordCount;
        private int characterCount;
        private string translationLevel;
        private string domain;
        private DateTime fileDeadline;
        /// <summary>
        /// These are the match-band counts as loaded from the TM100 to TM0 columns. This class
        /// stores them without checking that they add up to WordCount or to any other total.
        /// </summary>
        private int tm100;
        private int repetitions;
        private int tm95;
        private int tm85;
        private int tm75;
        private int tm50;
        /// <summary>
        /// Tm0 has no counterpart in ELTENIAFilesFileItem, so it is dropped when a file is
        /// flattened into rows.
        /// </summary>
        private int tm0;
        private string translationLevelAssign;
        /// <summary>
        /// This stays null whenever the reader constructor runs with getBinary false. With
        /// getBinary true it is an array, which is empty if the stored data has zero length.
        /// </summary>
        private byte[] originalFile;
        private string _contentType;


        public int FileID
        {
            get { return fileID; }
            set { fileID = value; }
        }

        public int ProjectID
        {
            get { return projectID; }
            set { projectID = value; }
        }

        public string Filename
        {
            get { return filename; }
            set { filename = value; }
        }

        public string SrcLangLocale
        {
            get { return srcLangLocale; }
            set { srcLangLocale = value; }
        }

        public string TarLangLocale
        {
            get { return tarLangLocale; }
            set { tarLangLocale = value; }
        }

        public int Progress
        {
            get { return progress; }
            set { progress = value; }
        }

        public ELTENIASecurityE SecurityLevel
        {
            get { return securityLevel; }
            set { securityLevel = value; }
        }

        public  ELTENIAPriorityE Priority
        {
            get { return priority; }
            set { priority = value; }
        }

        public int WordCount
        {
            get { return wordCount; }
            set { wordCount = value; }
        }

        public int CharacterCount
        {
            get { return characterCount; }
            set { characterCount = value; }
        }

        public string TranslationLevel
        {
            get { return translationLevel; }
            set { translationLevel = value; }
        }

        public string Domain
        {
            get { return domain; }
            set { domain = value; }
        }

        public DateTime FileDeadline
        {
            get { return fileDeadline; }
            set { fileDeadline = value; }
        }


        public int Tm100
        {
            get { return tm100; }
            set { tm100 = value; }
        }

        public int Repetitions
        {
            get { return repetitions; }
            set { repetitions = value; }
        }

        public int Tm95
        {
            get { return tm95; }
            set { tm95 = value; }
        }

        public int Tm85
        {
            get { return tm85; }
            set { tm85 = value; }
        }

        public int Tm75
        {
            get { return tm75; }
            set { tm75 = value; }
        }

        public int Tm50
        {
            get { return tm50; }
            set { tm50 = value; }
        }

        public int Tm0
        {
            get { return tm0; }
            set { tm0 = value; }
        }

        public string TranslationLevelAssign
        {
            get { return translationLevelAssign; }
            set { translationLevelAssign = value; }
        }

        public byte[] OriginalFile
        {
            get { return originalFile; }
            set { originalFile = value; }
        }

        /// <summary>
        /// Falls back to a generic binary type when none is set. The fallback is stored, so later
        /// reads return it as set.
        /// </summary>
        public string ContentType
        {
            get
            {
                if (string.IsNullOrEmpty(_contentType))
                {
                    // For example, after ContentType is set to null, it reads back as
                    // "application/octet-stream", and from then on the field holds that string.
                    _contentType = "application/octet-stream";
                }
                return _contentType;
            }
            set { _contentType = value; }
        }

        public ELTENIAFiles() { }
        /// <summary>
        /// Builds the file from the current reader row. getBinary controls whether the large
        /// original file is loaded.
        /// </summary>
        public ELTENIAFiles(FluencyFlow.DAL.ELTENIASqlDataReader reader, bool getBinary)
        {
            // Scalar fields are looked up by column name, so their order in the query does not
            // matter, but the binary read below uses a fixed position.
            FileID = reader.GetInt("fileID");
            ProjectID = reader.GetInt("projectID");
            WordCount = reader.GetInt("wordCount");
            // Stored integers are cast straight to the enums, so a value outside the defined
            // members is kept as it is.
            SecurityLevel = (ELTENIASecurityE)reader.GetInt("SecurityLevel");
            Priority = (ELTENIAPriorityE)reader.GetInt("Priority");
            Progress = reader.GetInt("progress");
            SrcLangLocale = reader.GetString("srcLangLocale");
            TarLangLocale = reader.GetString("tarLangLocale");
            Filename = reader.GetString("filename");
            // TranslationLevel is filled from the plural translationLevels column, which
            // ELTENIAFilesFileItem exposes as TranslationLevels.
            TranslationLevel = reader.GetString("translationLevels");
            Domain = reader.GetString("domain");
            fileDeadline = reader.GetDateTime("fileDeadline");
            Tm100 = reader.GetInt("TM100");
            Repetitions = reader.GetInt("Repetitions");
            Tm95 = reader.GetInt("TM95");
            Tm85 = reader.GetInt("TM85");
            Tm75 = reader.GetInt("TM75");
            Tm50 = reader.GetInt("TM50");
            Tm0 = reader.GetInt("TM0");
            CharacterCount = reader.GetInt("CharacterCount");
            TranslationLevelAssign = reader.GetString("TranslationLevelAssign");
            if (getBinary)
            {
                try
                {
                    // create a byte array for our binary data, then read in our data
                    Int64 bufferSize = reader.getBytes(20, 0, null, 0, 0);
                    // The first call, given a null buffer, supplies the length used to size the
                    // array. A zero length gives an empty array here, while ELTENIAFileItem leaves
                    // its data null in that case.
                    OriginalFile = new byte[bufferSize];
                    // The whole blob is read in one call, from offset 0, into the array just sized
                    // for it.
                    reader.getBytes(20, 0, OriginalFile, 0, (int)bufferSize);
                }
                catch (Exception ex)
                {
                    // Any failure in either call is rethrown as a DataException that carries the
                    // original as its inner exception, so callers see one exception type for a
                    // failed binary read.
                    throw new DataException("Could not read the original file bytes.", ex);
                }
            }
            else
            {
                // The explicit null matches the field's default, so a file loaded without binary
                // always reports OriginalFile as null.
                originalFile = null;
            }
        }
    }
}
