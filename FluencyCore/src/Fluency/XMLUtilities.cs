using System.IO;
using System.Text;
using System.Web;

namespace Fluency
{
    /// <summary>
    /// Helpers that keep text valid inside XML documents and server messages.
    /// </summary>
    public static class XMLUtilities
    {
        /// <summary>
        /// Removes the characters XML 1.0 does not allow (control characters other than tab,
        /// line feed and carriage return, unpaired surrogates, U+FFFE/U+FFFF); nothing else changes.
        /// </summary>
        public static string SanitizeXmlStringNoIntervention(string text)
        {
            if (text == null) return null;
            StringBuilder sb = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (char.IsHighSurrogate(c) && i + 1 < text.Length && char.IsLowSurrogate(text[i + 1]))
                {
                    sb.Append(c).Append(text[++i]);
                }
                else if (c == '\t' || c == '\n' || c == '\r' || (c >= 0x20 && c < 0xD800) || (c >= 0xE000 && c <= 0xFFFD))
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// As SanitizeXmlStringNoIntervention, with null turned into "".
        /// </summary>
        public static string SanitizeXmlString(string text)
        {
            return SanitizeXmlStringNoIntervention(text ?? "");
        }

        /// <summary>
        /// Escapes markup characters of text sent to the TM server.
        /// </summary>
        public static string ServerEncode(string text)
        {
            return HttpUtility.HtmlEncode(text);
        }

        /// <summary>
        /// Reverses ServerEncode on text the server sends back.
        /// </summary>
        public static string ServerDecode(string text)
        {
            return HttpUtility.HtmlDecode(text);
        }

        /// <summary>
        /// The text of a file with the characters XML does not allow removed.
        /// </summary>
        public static string GetCleanString(string fileName)
        {
            return SanitizeXmlStringNoIntervention(File.ReadAllText(fileName));
        }
    }
}
