using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;

namespace Fluency
{
    /// <summary>
    /// Shared helpers of Fluency and FluencyCore: compression of stored and sent text, XML
    /// (de)serialization, SQL quoting and small list helpers.
    /// </summary>
    public static partial class Utilities
    {
        /// <summary>
        /// GZip of the UTF-8 bytes, as Base64 so it can sit inside XML.
        /// </summary>
        public static string PublicCompressString(string text)
        {
            if (string.IsNullOrEmpty(text)) return text;
            using (MemoryStream ms = new MemoryStream())
            {
                using (GZipStream zip = new GZipStream(ms, CompressionMode.Compress))
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(text);
                    zip.Write(bytes, 0, bytes.Length);
                }
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>
        /// Reverses PublicCompressString and CompressText. Text that is not compressed comes back
        /// unchanged, so decompressing twice is harmless.
        /// </summary>
        public static string PublicDecompressString(string text)
        {
            if (string.IsNullOrEmpty(text) || text.Length % 4 != 0 || !text.StartsWith("H4sI")) return text;
            byte[] bytes;
            try { bytes = Convert.FromBase64String(text); }
            catch (FormatException) { return text; }
            using (GZipStream zip = new GZipStream(new MemoryStream(bytes), CompressionMode.Decompress))
            using (StreamReader reader = new StreamReader(zip, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Compresses text for sending; text that does not get shorter is sent as it is.
        /// </summary>
        public static string CompressText(string text)
        {
            string compressed = PublicCompressString(text);
            return (compressed != null && compressed.Length < text.Length) ? compressed : text;
        }

        /// <summary>
        /// Wraps each item in single quotes for an SQL IN list: "a, b" split on ',' gives 'a', 'b'.
        /// </summary>
        public static List<string> SQLWrapList(IEnumerable<string> items)
        {
            List<string> wrapped = new List<string>();
            foreach (string item in items)
                wrapped.Add("'" + item.Trim().Replace("'", "''") + "'");
            return wrapped;
        }

        /// <summary>
        /// True when [start1, end1) and [start2, end2] share a position.
        /// </summary>
        public static bool DoRangesOverlap(int start1, int end1, int start2, int end2)
        {
            return start1 <= end2 && start2 < end1;
        }

        public static string Serialize<T>(T obj)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (StringWriter writer = new StringWriter())
            {
                serializer.Serialize(writer, obj);
                return writer.ToString();
            }
        }

        public static T Deserialize<T>(string xml)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            using (XmlReader reader = XmlReader.Create(new StringReader(xml), settings))
            {
                return (T)serializer.Deserialize(reader);
            }
        }

        /// <summary>
        /// The Win32 error code behind an exception (low word of its HRESULT): 32/33 file in use,
        /// 39/112 disk full.
        /// </summary>
        public static long GetHRForException(Exception ex)
        {
            return Marshal.GetHRForException(ex) & 0xFFFF;
        }

        /// <summary>
        /// Text If Null: null becomes "", otherwise trimmed and cut to maxLength (0 = no limit).
        /// </summary>
        public static string TIN(string text, int maxLength)
        {
            if (text == null) return "";
            text = text.Trim();
            return (maxLength > 0 && text.Length > maxLength) ? text.Substring(0, maxLength) : text;
        }

        /// <summary>
        /// Doubles apostrophes so text can sit inside a single-quoted SQL or DataTable literal.
        /// </summary>
        public static string AppDoubler(string text)
        {
            return AppDoubler(text, true, false);
        }

        /// <summary>
        /// Doubles apostrophes and/or double quotes (the latter for a quoted full-text phrase).
        /// </summary>
        public static string AppDoubler(string text, bool apostrophes, bool quotes)
        {
            if (text == null) return "";
            if (apostrophes) text = text.Replace("'", "''");
            if (quotes) text = text.Replace("\"", "\"\"");
            return text;
        }

        /// <summary>
        /// Date as the TM databases store it: yyyy-MM-dd HH:mm:ss.
        /// </summary>
        public static string SQLDate(DateTime date)
        {
            return date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        static readonly Regex hexEscape = new Regex(@"\\u([0-9a-fA-F]{4})|&#x([0-9a-fA-F]+);|&#([0-9]+);");

        /// <summary>
        /// Turns \uXXXX escapes and numeric character references (as MT services send them) into
        /// the characters.
        /// </summary>
        public static string ConvertHexToChars(string text)
        {
            return hexEscape.Replace(text, m => m.Groups[3].Success
                ? char.ConvertFromUtf32(int.Parse(m.Groups[3].Value))
                : char.ConvertFromUtf32(int.Parse(m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value, NumberStyles.HexNumber)));
        }

        /// <summary>
        /// The members of a non-generic collection that are of type T, e.g. the ComboBoxes of a
        /// ControlCollection or the chars of a string.
        /// </summary>
        public static List<T> ConvertToList<T>(this IEnumerable list)
        {
            List<T> result = new List<T>();
            foreach (object item in list)
                if (item is T) result.Add((T)item);
            return result;
        }

        /// <summary>
        /// Each member as text; nulls become "".
        /// </summary>
        public static List<string> ConvertToStringList(this IEnumerable list)
        {
            List<string> result = new List<string>();
            foreach (object item in list)
                result.Add(item == null ? "" : item.ToString());
            return result;
        }
    }
}
