/*
 * Holds one file item record: identifiers, file name, version, assignment data (user, deadline,
 * notes), pricing (price, bid price, unit and unit count), status flags and, optionally, the
 * file's bytes. The reader constructor fills the fields from named columns of an
 * ELTENIASqlDataReader row. It reads the binary content from column 2 only when asked and
 * otherwise leaves FileData null. Apart from ContentType, whose getter supplies a default, the
 * properties are plain get/set wrappers over the fields.
 */
using System;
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
    /// Marked serializable, so its fields, including FileData when loaded, travel with a serialized
    /// copy.
    /// </summary>
    [Serializable()]
    public class ELTENIAFileItem
    {
        private int itemID;
        private int fileID;
        private string itemFilename;
        /// <summary>
        /// Null when the item was read without binary data or when the stored content has zero
        /// length.
        /// </summary>
        private byte[] fileData;
        private int versionNumber;
        private string translationLevel;
        private DateTime modifyDate;
        private string username;
        private int wph;
        private string notes;
        private DateTime itemDeadline;
        private double price;
        private DateTime itemPaid;
        private Unit unit;
        private double unitCount;
        private double bidPrice;
        private bool tmModifier;
        private bool isBid;
        private string _contentType;
        private bool checkedOut;
        private bool complete;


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

        public string ItemFilename
        {
            get { return itemFilename;}
            set { itemFilename = value; }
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

        public DateTime ItemDeadline
        {
            get { return itemDeadline; }
            set { itemDeadline = value; }
        }

        public double Price
        {
            get { return price; }
            set { price = value; }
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
        /// <summary>
        /// The getter replaces a null or empty value with "application/octet-stream" and stores it,
        /// so reads never return null or empty. Setting null or "" brings the default back on the
        /// next read.
        /// </summary>
        public string ContentType
        {
            get
            {
                if (string.IsNullOrEmpty(_contentType))
                {
                    _contentType = "application/octet-stream";
                }
                return _contentType;
            }
            set { _contentType = value; }
        }
        public bool CheckedOut
        {
            get { return checkedOut; }
            set { checkedOut = value; }
        }
        public bool Complete
        {
            get { return complete; }
            set { complete = value; }
        }

                
        public ELTENIAFileItem() { }
        /// <summary>
        /// Reads the columns by name. getBinary decides whether the file bytes are loaded too.
        /// </summary>
        public ELTENIAFileItem(FluencyFlow.DAL.ELTENIASqlDataReader reader, bool getBinary)
        {
            // read in the item data from the reader
            ItemID = reader.GetInt("itemID");
            FileID = reader.GetInt("Fileid");
            ItemFilename = reader.GetString("ItemFilename");
            Username = reader.GetString("username");
            Notes = reader.GetString("notes");
            WPH = reader.GetInt("WPH");
            VersionNumber = reader.GetInt("versionNumber");
            TranslationLevel = reader.GetString("translationLevel");
            ModifyDate = reader.GetDateTime("modifyDate");
            ItemDeadline = reader.GetDateTime("FileItemDeadline");
            Price = (double)reader.GetDecimal("Price");
            // ItemPaid, UnitCount and BidPrice are read as strings and converted with Convert,
            // which parses using the current culture. Text that cannot be parsed throws
            // FormatException.
            ItemPaid = Convert.ToDateTime(reader.GetString("ItemPaid"));
            int unitInt = reader.GetInt("Unit");
            // Negative stored values are clamped to 0 before the cast, so -1 yields the same Unit
            // as 0.
            if (reader.GetInt("Unit") < 0)
            {
                unitInt = 0;
            }
            Unit = (Unit)unitInt;
            UnitCount = Convert.ToDouble(reader.GetString("UnitCount"));
            BidPrice = Convert.ToDouble(reader.GetString("BidPrice"));
            TmModifier = reader.GetBool("TmModifier");
            IsBid = reader.GetBool("IsBid");
            // Sets the backing fields directly, which has the same effect as the properties.
            checkedOut = reader.GetBool("CheckedOut");
            complete = reader.GetBool("Complete");

            // should we read in the binary data
            if (getBinary)
            {
                // The catch only rethrows, so read errors reach the caller unchanged.
                try
                {
                    // create a byte array for our binary data, then read in our data
                    Int64 bufferSize = reader.getBytes(2, 0, null, 0, 0);
                    // A zero length leaves FileData unassigned.
                    if (bufferSize != 0)
                    {
                        FileData = new byte[bufferSize];
                        reader.getBytes(2, 0, FileData, 0, (int)bufferSize);
                    }
                }
                catch { throw; }
            }
            else
            {
                fileData = null;
            }

        }
    }
}
