/*
 * Combines one project file and one of its work items into a single serializable row. A row is
 * built either from one reader row that carries both file and item columns, or from an
 * ELTENIAFiles and ELTENIAFileItem pair that is already loaded. ReturnListOfELTENIAFilesFileItems
 * uses the pair constructor to flatten each file's FileItems into rows. Only part of the source
 * data is carried over: the file's ContentType, OriginalFile and Tm0, and the item's ItemFilename
 * and ContentType, have no field here.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;

namespace FluencyFlow.Core
{
    /// <summary>
    /// Flat view that joins one file and one of its items, so lists can bind to a single row type.
    /// </summary>
    [Serializable]

    // a class to hold file and item data as it can be hard to synchronize these complex objects
    public class ELTENIAFilesFileItem
    {

        #region FileAttributes

        /// <summary>
        /// These fields are grouped under the file region, but itemID, fileData, versionNumber,
        /// translationLevel, modifyDate, username, wph, notes and checkedOut all come from the item
        /// in the pair constructor.
        /// </summary>
        private int itemID;
        private int fileID;    
        private byte[] fileData;
        private int versionNumber;
        private string translationLevel;
        private string translationLevels;
        private DateTime modifyDate;
        private string username;
        private int wph;
        private string notes;
        private int projectID;
        private string filename;
        private string srcLangLocale;
        private string tarLangLocale;
        private bool checkedOut;
        private int progress;
        private ELTENIASecurityE securityLevel;
        private ELTENIAPriorityE priority;
        private int wordCount;
        /// <summary>
        /// charCount corresponds to CharacterCount in ELTENIAFiles and to the CharacterCount
        /// column.
        /// </summary>
        private int charCount;
        private string domain;
        private DateTime fileDeadline;
        private int tm100;
        private int repetitions;
        private int tm95;
        private int tm85;
        private int tm75;
        private int tm50;
        private string translationLevelAssign;
        
        #endregion 

        #region ItemAttributes

        private double price;
        private DateTime itemDeadline;
        private DateTime itemPaid;
        private Unit unit;
        private double unitCount;
        private double bidPrice;
        private bool tmModifier;
        private bool isBid; 
        private bool complete;

        #endregion

        #region FileAccesors

        public int ItemID
        {
            get { return itemID; }
            set { itemID = value; }
        }

        public int FileID
        {
            get { return fileID; }
            set { fileID = value; }
        }

        public byte[] FileData
        {
            get { return fileData; }
            set { fileData = value; }
        }

        public int VersionNumber
        {
            get { return versionNumber; }
            set { versionNumber = value; }
        }

        public string TranslationLevel
        {
            get { return translationLevel; }
            set { translationLevel = value; }
        }
        /// <summary>
        /// TranslationLevels holds the file's level list, while TranslationLevel holds the item's
        /// own level.
        /// </summary>
        public string TranslationLevels
        {
            get { return translationLevels; }
            set { translationLevels = value; }
        }

        public DateTime ModifyDate
        {
            get { return modifyDate; }
            set { modifyDate = value; }
        }

        public string Username
        {
            get { return username; }
            set { username = value; }
        }

        public int WPH
        {
            get { return wph; }
            set { wph = value; }
        }

        public string Notes
        {
            get { return notes; }
            set { notes = value; }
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

        public bool CheckedOut
        {
            get { return checkedOut; }
            set { checkedOut = value; }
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

        public ELTENIAPriorityE Priority
        {
            get { return priority; }
            set { priority = value; }
        }

        public int WordCount
        {
            get { return wordCount; }
            set { wordCount = value; }
        }

        public int CharCount
        {
            get { return charCount; }
            set { charCount = value; }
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

        public string TranslationLevelAssign
        {
            get { return translationLevelAssign; }
            set { translationLevelAssign = value; }
        }
        #endregion

        #region ItemAccesors

        public double Price
        {
            get { return price; }
            set { price = value; }
        }

        public DateTime ItemDeadline
        {
            get { return itemDeadline; }
            set { itemDeadline = value; }
        }

        public DateTime ItemPaid
        {
            get { return itemPaid; }
            set { itemPaid = value; }
        }

        public Unit Unit
        {
            get { return unit; }
            set { unit = value; }
        }

        public double UnitCount
        {
            get { return unitCount; }
            set { unitCount = value; }
        }

        public double BidPrice
        {
            get { return bidPrice; }
            set { bidPrice = value; }
        }

        public bool TmModifier
        {
            get { return tmModifier; }
            set { tmModifier = value; }
        }

        public bool IsBid
        {
            get { return isBid; }
            set { isBid = value; }
        }

        public bool Complete
        {
            get { return complete; }
            set { complete = value; }
        }

        #endregion

        /// <summary>
        /// Leaves every field at its default value, so FileData is null and the dates are
        /// DateTime.MinValue until they are set.
        /// </summary>
        public ELTENIAFilesFileItem() { }

        /// <summary>
        /// Builds the combined row from one reader row that must hold both file and item columns.
        /// </summary>
        public ELTENIAFilesFileItem(FluencyFlow.DAL.ELTENIASqlDataReader reader, bool readData)
        {
            // read in the item data from the reader
            ItemID = reader.GetInt("itemID");
            // Apart from the binary data, columns are read by name, so the query must supply every
            // name used below, for both the item and the file.
            Username = reader.GetString("username");
            Notes = reader.GetString("notes");
            WPH = reader.GetInt("WPH");
            VersionNumber = reader.GetInt("versionNumber");
            TranslationLevel = reader.GetString("translationLevel");
            TranslationLevels = reader.GetString("translationLevels");
            ModifyDate = reader.GetDateTime("modifyDate");
            long bufferSize;
            // As in the item constructor, a read error propagates. Unlike there, a zero length
            // gives an empty array.
            if (readData)
            {
                // Ordinal 2 must be the item's binary column in the joined query, the same
                // position ELTENIAFileItem reads from. With readData false, FileData stays null.
                bufferSize = reader.getBytes(2, 0, null, 0, 0);
                FileData = new byte[bufferSize];
                reader.getBytes(2, 0, FileData, 0, (int)bufferSize);
            }

            // read in the file data from the reader
            FileID = reader.GetInt("fileID");
            ProjectID = reader.GetInt("projectID");
            // Here CheckedOut comes from the row's checkedOut column among the file columns, while
            // the pair constructor takes it from the item.
            CheckedOut = reader.GetBool("checkedOut");
            WordCount = reader.GetInt("wordCount");
            CharCount = reader.GetInt("CharacterCount");
            SecurityLevel = (ELTENIASecurityE)reader.GetInt("SecurityLevel");
            Priority = (ELTENIAPriorityE)reader.GetInt("Priority");
            Progress = reader.GetInt("progress");
            SrcLangLocale = reader.GetString("srcLangLocale");
            TarLangLocale = reader.GetString("tarLangLocale");
            Filename = reader.GetString("filename");
            Domain = reader.GetString("domain");
            FileDeadline = reader.GetDateTime("fileDeadline");
            Tm100 = reader.GetInt("TM100");
            Repetitions = reader.GetInt("Repetitions");
            Tm95 = reader.GetInt("TM95");
            Tm85 = reader.GetInt("TM85");
            Tm75 = reader.GetInt("TM75");
            Tm50 = reader.GetInt("TM50");
            // TranslationLevelAssign is a file column, and the pair constructor likewise takes it
            // from the file.
            TranslationLevelAssign = reader.GetString("TranslationLevelAssign");

            // read in the item data from the reader
            Price = (double)reader.GetDecimal("Price");
            // The item deadline column is named FileItemDeadline, the same name ELTENIAFileItem
            // reads. The field is written directly, which matches the plain setter.
            itemDeadline = reader.GetDateTime("FileItemDeadline");
            // Here ItemPaid is read as a date, while ELTENIAFileItem parses it from a string, so
            // the two queries must supply different column types.
            ItemPaid = reader.GetDateTime("ItemPaid");
            int unitInt = reader.GetInt("Unit");
            // Negative unit codes are clamped to 0, the same as in ELTENIAFileItem.
            if (reader.GetInt("Unit") < 0)
            {
                unitInt = 0;
            }
            // For example, a stored Unit of -3 becomes 0 before the cast, while 2 passes through
            // as 2. The column is read twice, once for the value and once for the check.
            Unit = (Unit)unitInt;
            UnitCount = Convert.ToDouble(reader.GetString("UnitCount"));
            BidPrice = Convert.ToDouble(reader.GetString("BidPrice"));
            TmModifier = reader.GetBool("TmModifier");
            IsBid = reader.GetBool("IsBid");
            Complete = reader.GetBool("Complete");
        }

        /// <summary>
        /// Merges a file and an item into one row. File-level fields come from file, and the rest
        /// come from item.
        /// </summary>
        public ELTENIAFilesFileItem(ELTENIAFiles file, ELTENIAFileItem item)
        {
            // FileID is taken from file rather than from item.FileID, so the row always carries
            // the id of the file it was grouped under.
            ItemID = item.ItemID;
            FileID = file.FileID;
            // Arrays are reference types, so this row and the item share the same byte buffer.
            FileData = item.FileData;
            VersionNumber = item.VersionNumber;
            TranslationLevel = item.TranslationLevel;
            // The file's TranslationLevel, loaded from the translationLevels column, lands in
            // TranslationLevels, while the item's own level goes to TranslationLevel.
            TranslationLevels = file.TranslationLevel;
            TranslationLevelAssign = file.TranslationLevelAssign;
            ModifyDate = item.ModifyDate;
            Username = item.Username;
            WPH = item.WPH;
            Notes = item.Notes;
            // ProjectID, Filename, the locales, Progress, SecurityLevel, Priority, the counts,
            // Domain and the deadline all come from the file, so every row built from the same
            // file shares those values.
            ProjectID = file.ProjectID;
            Filename = file.Filename;
            SrcLangLocale = file.SrcLangLocale;
            TarLangLocale = file.TarLangLocale;
            // CheckedOut comes from the item, matching the flag that ELTENIAFileItem loads from
            // its CheckedOut column.
            CheckedOut = item.CheckedOut;
            Progress = file.Progress;
            SecurityLevel = file.SecurityLevel;
            Priority = file.Priority;
            WordCount = file.WordCount;
            CharCount = file.CharacterCount;
            Domain = file.Domain;
            // fileDeadline and unitCount are set through their fields rather than through the
            // properties. The setters do nothing more, so the stored values are the same.
            fileDeadline = file.FileDeadline;
            Tm100 = file.Tm100;
            Tm95 = file.Tm95;
            Tm85 = file.Tm85;
            Tm75 = file.Tm75;
            Tm50 = file.Tm50;
            Repetitions = file.Repetitions;
            // Price, the item deadline, the paid date, the unit values, the bid data and Complete
            // all come from the item.
            Price = item.Price;
            ItemDeadline = item.ItemDeadline;
            // ItemPaid is copied as a DateTime, so whatever the item constructor parsed from text
            // arrives here unchanged.
            ItemPaid = item.ItemPaid;
            Unit = item.Unit;
            unitCount = item.UnitCount;
            BidPrice = item.BidPrice;
            TmModifier = item.TmModifier;
            IsBid = item.IsBid;
            Complete = item.Complete;
        }

        /// <summary>
        /// Flattens files into one row per item, in the order the files and their items come. A
        /// file with no items adds no rows, and a null list throws.
        /// </summary>
        public static List<ELTENIAFilesFileItem> ReturnListOfELTENIAFilesFileItems(List<ELTENIAFiles> files)
        {
            // this function converts a list of ELTENIAFiles objects with their ItemLists into a List of ELTENIAFilesFileItem objects
            List<ELTENIAFilesFileItem> returnList = new List<ELTENIAFilesFileItem>();
            foreach (ELTENIAFiles file in files)
            {
                // A file whose FileItems was set to null throws here, just as a null files list
                // does at the outer loop.
                foreach (ELTENIAFileItem item in file.FileItems)
                {
                    // Each row is a new object, so changing its scalar properties leaves the file
                    // and the item untouched, though FileData still refers to the item's array.
                    ELTENIAFilesFileItem x = new ELTENIAFilesFileItem(file, item);
                    returnList.Add(x);
                }
            }
            // An empty files list, or files that have no items, gives an empty list rather than
            // null.
            return returnList;
        }

    }
}
