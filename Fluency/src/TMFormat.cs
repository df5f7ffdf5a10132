using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Fluency
{
    /// <summary>
    /// Conversions between the plain text (with tag codes such as #1# and $2$) that the TM stores
    /// and the RTF of the editor boxes.
    /// </summary>
    public static class TMFormat
    {
        private static readonly Regex _braces = new Regex(@"(?<!\\)[{}]");

        /// <summary>
        /// Plain text of an RTF document (the text itself when it is no RTF).
        /// </summary>
        public static string RTFToText(string rtf)
        {
            if (rtf == null || !Rtf.DetectRTF(rtf))
                return rtf;
            using (RichTextBox rtb = new RichTextBox())
            {
                rtb.Rtf = rtf;
                return rtb.Text;
            }
        }

        /// <summary>
        /// Removes the RTF codes (a whole RTF document, or control words and groups of an RTF
        /// fragment) from the text, keeping the words and the tag codes.
        /// </summary>
        public static string RemoveCodes(string text)
        {
            if (text == null)
                return "";
            if (Rtf.DetectRTF(text))
                return RTFToText(text);
            if (!Rtf._regexRtfTags.IsMatch(text))
                return text; // plain text keeps its braces
            text = Rtf._regexRtfTags.Replace(text, "");
            text = _braces.Replace(text, "");
            return text.Replace("\\{", "{").Replace("\\}", "}").Replace("\\\\", "\\");
        }

        /// <summary>
        /// Replaces the tag codes of a TM text by the given text and returns it as RTF for the editor.
        /// </summary>
        public static string ReplaceCodes(string text, string replacement)
        {
            return @"{\rtf1\ansi " + RtfEscape(FluencyRegEx._regexTagCodesAll.Replace(RemoveCodes(text), replacement)) + "}";
        }

        /// <summary>
        /// The text as RTF body text: braces and backslashes escaped, new lines as \par, other
        /// characters than ASCII as \u.
        /// </summary>
        internal static string RtfEscape(string text)
        {
            StringBuilder rtf = new StringBuilder();
            foreach (char c in text ?? "")
            {
                if (c == '\\' || c == '{' || c == '}')
                    rtf.Append('\\').Append(c);
                else if (c == '\n')
                    rtf.Append(@"\par ");
                else if (c > 127)
                    rtf.Append(@"\u").Append((int)(short)c).Append('?');
                else
                    rtf.Append(c);
            }
            return rtf.ToString();
        }
    }
}
