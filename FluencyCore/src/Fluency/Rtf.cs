using System;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Fluency
{
    public static class Rtf
    {
        private static string _targetCharset;
        private static bool _foundBeginningTag = false;

        public static string TargetCharset
        {
            get { return _targetCharset; }
            set { _targetCharset = value; }
        }

        /// <summary>
        /// Matches the font table in an  rtf string 
        /// </summary>
        private static readonly Regex _regexFontTable = new Regex(@"{\\fonttbl[^{}]*({[^}]*}\s*)*}", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        
        /// <summary>
        /// Matches each font within a font table
        /// </summary>
        private static readonly Regex _regexFont = new Regex(@"({\s*\\f[0-9]+\s*)([^{}]*)(}\s*)", RegexOptions.IgnoreCase | RegexOptions.Compiled);


        /// <summary>
        /// This Regex looks for the end of a block of text in RTF.  This is done by looking
        /// for closing brackets that are preceeded by an RTF word that is not preceeded by '\'
        /// -- meaning that it is not escape charater bracket.
        /// </summary>
        private static readonly Regex _regexFooter = new Regex(@"(?<!\\)(?!\\u[0-9]{1,8}[\s\n\r]*\?)(\\([A-Za-z0-9][A-Za-z0-9]*[\s\n\r]?))*[\s\n\r]*\}[\s\n\r]*(\\([A-Za-z0-9][A-Za-z0-9]*[\s\n\r]*))*$", RegexOptions.IgnoreCase | RegexOptions.Compiled);


        public static readonly Regex _regexRtfTags = new Regex(@"(?!\\u[0-9]{1,8}[\s\n\r]*\?)(?<!\\)(\\[A-Za-z~0-9][A-Za-z]*-?[0-9]*[\s]?)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        private static readonly Regex _regexRtfTagsKeep = new Regex(@"(\\([bi][0-9]*|ul[A-Za-z0-9]*|'[A-Fa-f]*|u-?[0-9]+))+([\s\\@]|$)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        private static readonly Regex _regexRtfTEEndTags = new Regex(@"\\(plain)\s?", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>
        /// This regex is used to strip off the tags that happen before the tags
        /// that we are interested in.  See GetInlineTags for more details on how this is
        /// used.
        /// </summary>
        public static readonly Regex _regexRtfTagsFragmentLeading = new Regex(@"^((\\[A-Za-z~][A-Za-z]*-?[0-9]*\s*\??)*(\{\\[*~]?\\?[A-Za-z]*[\s_\r\n]*[A-Za-z]*\})*)*", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        private static readonly Regex _regexSubscriptStrike = new Regex(@"(\\sub|\\super|\\strike).*?[\s\n\r]*?.*?(\\plain|\\strike0|$)");

        private static readonly Regex _regexRemoveSubSupStrike = new Regex(@"(\\sub|\\super|\\strike)");

        public static readonly Regex _regexLastBracket = new Regex(@"(?<!\\)(})", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.RightToLeft);

        public static readonly Regex _regexFirstBracket = new Regex(@"(?<!\\)({)", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        private static readonly Regex _regexRemoveUnicode = new Regex(@"\\u[0-9]{1,8}[\s\n\r]*\?");

        private static readonly Regex _regexLeftToRight = new Regex(@"\\ltr", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        private static readonly Regex _regexRightToLeft = new Regex(@"\\rtl", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        private static readonly Regex _regexGetColorTable = new Regex(@"\{\\colortbl ?;?((\\red([12]?\d?\d)\\green([12]?\d?\d)\\blue([12]?\d?\d) ?;)+)\}", RegexOptions.Compiled);
        private static readonly Regex _regexGetColor = new Regex(@"\\red([12]?\d?\d)\\green([12]?\d?\d)\\blue([12]?\d?\d)", RegexOptions.Compiled);
        private static readonly Regex _regexGetFileTable = new Regex(@"\{\\filetbl ?(\{[^}]+\}\s*)*\}", RegexOptions.Compiled);
        private static readonly Regex _regexGetStyleSheet = new Regex(@"\{\\stylesheet ?(\{[^}]+\}\s*)+\}", RegexOptions.Compiled);
        private static readonly Regex _regexGetListTable = new Regex(@"\{(\\\*)?\\listtable([^{}]*\{\\list[^{}]*(\{\\listlevel[^{}]+\{\\leveltext[^{}]*\}\{\\levelnumbers[^{}]*\}[^{}]*\}[^{}]*)+\{\\listname[^{}]*\}[^{}]*\})+", RegexOptions.Compiled);
        private static readonly Regex _regexGetRevisionTable = new Regex(@"\{(\\\*)?\\revtbl ?(\{[^}]+\}\s*)+\}", RegexOptions.Compiled);
        private static readonly Regex _regexGetInfo = new Regex(@"\{\\info(\{[^}]+\}\s*)+\}", RegexOptions.Compiled);
        private static readonly Regex _regexGetPictures = new Regex(@"\{\\pict[^}]+\s*\}", RegexOptions.Compiled);
        private static readonly Regex _regexGetObjects = new Regex(@"\{\\object[^{}]*((\{[^}]*\s*\})*([^{}]*))*\{\\\*\\objdata(\{[^}]\}){0,2}.+\}\{\\result [^}]+\}\}", RegexOptions.Compiled);
        private static readonly Regex _regexDetectRtf = new Regex(@"^\s*{\\rtf", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        #region RTF Helper functions

        public static bool DetectRTF(string text)
        {
            // Throws ArgumentNullException on null input.
            return _regexDetectRtf.IsMatch(text);
        }

        public static bool IsEmptyRTF(string rtf)
        {
            bool empty = false;
            try
            {
                // Loading into a hidden RichTextBox lets the control decide what visible text is
                // left. Invalid RTF throws, and the catch then reports the text as not empty.
                RichTextBox rtb = new RichTextBox();
                rtb.Visible = false;
                rtb.Rtf = rtf;
                if (rtb.Text.Trim() == "")
                    empty = true;
                rtb.Dispose();
            }
            catch
            {
            }
            return empty;
        }

        #region Functions used to return chunks of rtf data

        /// <summary>
        /// Find the last location of the open-bracket which is not preceeded by a backslash.
        /// </summary>
        /// <param name="rtfString">String to find the last location of an unescaped '{' in.</param>
        /// <returns>Returns the length of the RTF header or -1 if it can not be found</returns>
        private static int GetRtfHeaderLength(string rtfString)
        {
            if (rtfString == null || rtfString == "")
            {
                return 0;
            }

            int length = rtfString.Length;
            int currentNestLevel = 1;
            // Scanning starts at index 1, so the document's own opening brace is counted as nest
            // level 1. The header ends at the first non-space character that is not inside a
            // nested group. For example, "{\rtf1{\fonttbl{\f0 A;}}x" returns the index of "x". If
            // there is no second '{', -1 is returned.
            int pos = rtfString.IndexOf('{', 1);
            for (; pos < length && pos > -1; pos++)
            {
                char currentChar = rtfString[pos];

                if (currentChar == '{')
                {
                    currentNestLevel++;
                }
                else if (currentChar == '}')
                {
                    currentNestLevel--;
                }
                else if (!char.IsWhiteSpace(currentChar) && currentNestLevel < 2)
                {
                    break;
                }
            }
            return pos;
        }

        /// <summary>
        /// Gets the inline tags (i.E. bold, italic, etc. not the entire RTF header stuff) 
        /// up till the start of the first RTF word which starts with "\" and does not 
        /// start with any of:
        ///  "b" ,"i" , "ulnone"
        /// </summary>
        /// <param name="rtfString"></param>
        /// <returns></returns>
        private static Strint FindInlineTags(string rtfString)
        {
            if (rtfString == null || rtfString == "")
            {
                return new Strint();
            }

            int length = rtfString.Length;
            int openBracketCount = 0;
            int numInlineBlocksFound = 0;

            // The first unescaped '{'. On no match, Index is 0, so the guard below is always true
            // and scanning starts at index 0.
            int firstBracketIndex = _regexFirstBracket.Match(rtfString).Index;
            int pos = _regexFirstBracket.Match(rtfString).Index;
            if (pos > -1)
            {
                for (; pos < length; pos++)
                {
                    char currentChar = rtfString[pos];
                    bool IsCharEscaped = ((pos - 1) > -1 && rtfString[pos - 1] == '\\');
                    if (currentChar == '{')
                    {
                        // Counts only an unescaped '{' that is directly followed by '\', meaning a
                        // control group. The last part of the condition is always true once pos -
                        // 1 > -1.
                        if (!IsCharEscaped
                            && pos + 1 < length
                            && rtfString[pos + 1] == '\\'
                            && ((pos - 1) > -1
                            && (rtfString[pos - 1] != '\\' || (pos - 1) > -2)))
                        {
                            openBracketCount++;
                            numInlineBlocksFound++;
                        }
                    }
                    else if (currentChar == '}' && openBracketCount > 0)
                    {
                        if (!IsCharEscaped)
                        {
                            openBracketCount--;
                        }
                    }
                    else if (!char.IsWhiteSpace(currentChar) && openBracketCount < 1 && !(((pos + 2) < length) && (rtfString[pos + 1] == '{')) && !(((pos + 2) < length) && (rtfString[pos + 2] == '{')))
                    {
                        break;
                    }
                }

                if (numInlineBlocksFound > 0)
                {
                    // Returns the end position together with the text from the first brace to that
                    // end. The result is empty when no control group was found.
                    Strint result = new Strint(pos, rtfString.Substring(firstBracketIndex, pos - firstBracketIndex));
                    return result;
                }
                else
                {
                    return new Strint();
                }
            }
            else
            {
                return new Strint();
            }
        }

        /// <summary>
        /// Gets the first Innermost inline tag
        /// </summary>
        /// <param name="rtfString">the string to retrieve the frist innermost inline tag from.
        /// (Note: this sould be a fragment of RTF)</param>
        /// <returns>Returns a blank string if there are no inner most tags (when rtfString is null or blank too), otherwise it returns the first innermost tag found in rtfString
        /// </returns>
        private static Strint GetFirstInnermostInlineTag(string rtfString)
        {
            if (rtfString == null || rtfString == "")
            {
                return new Strint();
            }

            StringBuilder sb = new StringBuilder();
            int pos = -1;
            using (System.IO.StringReader sr = new System.IO.StringReader(rtfString))
            {
                bool charIsEscaped = false;
                while (sr.Peek() > -1)
                {
                    pos++;
                    char curChar = (char)sr.Read();
                    // The character after a backslash is never treated as a brace. Any '{' that is
                    // not escaped clears the buffer, so the first group with no nested group
                    // inside it is the one returned.
                    if (!charIsEscaped)
                    {
                        if (curChar == '{')
                        {
                            sb.Remove(0, sb.Length);
                        }
                        else if (curChar == '}')
                        {
                            sb.Append(curChar);
                            return new Strint(pos, sb.ToString());
                        }
                    }

                    sb.Append(curChar);
                    charIsEscaped = (curChar == '\\');
                }//while

                throw new InvalidOperationException("Provided string does not contain an unescaped '}'!");
            }
        }

        /// <summary>
        /// Retrieves from the specified string the first field block
        /// </summary>
        /// <param name="rtfString">string to search for block</param>
        /// <returns>Block that starts with the field tag</returns>
        private static Strint GetFieldTag(string rtfString)
        {
            return GetRtfBlockFromString(rtfString, @"{\field");
        }

        /// <summary>
        /// Retrieves from the specified string the first block that begins with the blockStart
        /// </summary>
        /// <param name="rtfString">string to search for block</param>
        /// <param name="blockStart">string that the block starts with</param>
        /// <returns>Block that starts with the string provided</returns>
        private static Strint GetRtfBlockFromString(string rtfString, string blockStart)
        {
            if (rtfString == null || rtfString == "")
            {
                return new Strint();
            }

            if (blockStart == null)
            {
                throw new ArgumentNullException("blockStart");
            }

            if (!blockStart.StartsWith("{"))
            {
                blockStart = '{' + blockStart;
            }

            StringBuilder sb = new StringBuilder();
            int openCount = 0;
            int pos = -1;
            using (System.IO.StringReader sr = new System.IO.StringReader(rtfString))
            {
                bool charIsEscaped = false;
                while (sr.Peek() > -1)
                {
                    pos++;
                    char curChar = (char)sr.Read();
                    if (!charIsEscaped)
                    {
                        if (curChar == '{')
                        {
                            //if we haven't matched the start of a block with our
                            //blockstart before, then start counting again.
                            if (!sb.ToString().StartsWith(blockStart))
                            {
                                sb.Remove(0, sb.Length);
                                openCount = 0;
                            }

                            openCount++;
                        }
                        else if (curChar == '}')
                        {
                            if (--openCount < 1)
                            {
                                if (sb.ToString().StartsWith(blockStart))
                                {
                                    sb.Append(curChar);
                                    return new Strint(pos, sb.ToString());
                                }
                            }
                        }
                    }
                    sb.Append(curChar);
                    charIsEscaped = (curChar == '\\');
                }//while

                throw new InvalidOperationException(string.Format("Provided string does not contain a block starting with {0} !", blockStart));
            }
        }

        private static Strint GetBookMarkBlock(string rtfString)
        {
            return GetRtfBlockFromString(rtfString, @"{\*\bkmk");
        }

        /// <summary>
        /// Returns the RTF header from the provided string
        /// </summary>
        /// <param name="rtfString"></param>
        /// <returns>The RTF header</returns>
        public static string GetRTFHeader(string rtfString)
        {
            int rtfHeaderLength = GetRtfHeaderLength(rtfString);
            if (rtfHeaderLength < 0)
            {
                // -1 comes from GetRtfHeaderLength when there is no nested group; the input is
                // then returned unchanged.
                return rtfString;
            }

            string retVal = rtfString.Substring(0, rtfHeaderLength);

            // Every \fcharsetN word is removed from the returned header.
            Regex removefchar = new Regex(@"\\fcharset[0-9]+");
            retVal = removefchar.Replace(retVal, "");

            return retVal;
        }

        /// <summary>
        /// Returns the RTF font table from the provided RTF header
        /// </summary>
        /// <param name="rtfHeader"></param>
        public static string  getRTFFontTable(string rtfHeader)
        {
            Match m = _regexFontTable.Match(rtfHeader);
            return m.Value;
        }

        /// <summary>
        /// changes font names and adds \fcharset0 in the font table in yhe rtf header
        /// </summary>
        /// <param name="rtfHeader"></param>
        /// <returns></returns>
        public static string setRTFFontsToUnicodeCompatible(string rtfHeader)
        {
            // Every font entry is rewritten to the same Arial Unicode MS entry using
            // TargetCharset, while its \fN number is kept. If TargetCharset is null, the text
            // reads "\fcharset Arial".
            string charsetNewline = @"\fswiss\fprq2\fcharset" + _targetCharset + " Arial Unicode MS;";
            string origFontTable = getRTFFontTable(rtfHeader);

            string changedtable = _regexFont.Replace(origFontTable, "$1" + charsetNewline + "$3");
            return _regexFontTable.Replace(rtfHeader, changedtable);
        }
        
        /// <summary>
        /// Returns the RTF footer from the provided string
        /// </summary>
        /// <param name="rtfString"></param>
        /// <returns>The RTF footer</returns>
        public static string GetRTFFooter(string rtfString)
        {
            Match m = _regexFooter.Match(rtfString);
            return m.Value;
        }

        /// <summary>
        /// Strips off the header & footer on the provided rtf
        /// (when there is no header then it returns "")
        /// </summary>
        /// <param name="rtfString">Rtf as a string</param>
        /// <returns>Same Rtf provided without the header or footer</returns>
        public static string StripRTFHeaderFooter(string rtfString)
        {
            return StripRTFFooter(StripRTFHeader(rtfString));
        }

        /// <summary>
        /// Strips off the header 
        /// (when there is no header then it returns "")
        /// </summary>
        /// <param name="rtfString">Rtf as a string</param>
        /// <returns>Same Rtf provided without the header or footer</returns>
        public static string StripRTFHeader(string rtfString)
        {
            int rtfHeaderLength = GetRtfHeaderLength(rtfString);
            // A length of 0 or -1 means no header group was found, and the whole input is treated
            // as having no body.
            if (rtfHeaderLength <= 0)
            {
                return "";
            }

            return rtfString.Substring(rtfHeaderLength);
        }

        /// <summary>
        /// Returns rtfString without the footer
        /// </summary>
        /// <param name="rtfString"></param>
        /// <returns></returns>
        public static string StripRTFFooter(string rtfString)
        {
            return _regexFooter.Replace(rtfString, "");
        }

        /// <summary>
        /// Gets the first inline tags (i.E. bold, italic, etc. not the entire RTF header stuff) 
        /// up till the start of the first RTF word which starts with "\" and does not 
        /// start with any of:
        ///  "b" ,"i" , "ulnone"
        /// </summary>
        /// <param name="rtfFragment">String containing RTF (this does not have to be a complete RTF document)</param> 
        /// <returns>The start of the RTF string containing the first "real" word (i.E. non RTF word)</returns>

        public static string GetInitialFormattingTags(string rtfFragment, bool retrieveListTag, bool getTags)
        {
            if (rtfFragment == null)
            {
                return "";
            }

            // Strips a leading "\{0>" marker, all four characters, before the tags are examined.
            if (rtfFragment.IndexOf("\\{0>") == 0)
            {
                rtfFragment = rtfFragment.Substring(4);
            }

            Strint inlineTags;
            // When tags are not wanted, or list text is not wanted, the first inline group is
            // removed here. A \listtext group is removed only when list text is not wanted.
            if (!getTags || !retrieveListTag)
            {
                inlineTags = FindInlineTags(rtfFragment);
                if (inlineTags.Word != null && inlineTags.Word != "")
                {
                    if ((!retrieveListTag && inlineTags.Word.Contains(@"\listtext")) || !getTags)
                    {
                        rtfFragment = rtfFragment.Replace(inlineTags.Word, "");
                    }
                }
            }

            Match match = _regexRtfTagsFragmentLeading.Match(rtfFragment);
            string initialFormattingTags = _regexRemoveUnicode.Replace(match.Value, "").Trim() + " ";

            inlineTags = FindInlineTags(rtfFragment);
            int pos = 0;
            while (inlineTags.Word != null
                    && inlineTags.Word != ""
                    && (getTags || (retrieveListTag && (inlineTags.Word.Contains(@"\listtext"))))
                    && !inlineTags.Word.ToLower().Contains("hyperlink")
                    && !inlineTags.Word.ToLower().Contains("shptxt")
                    && rtfFragment.IndexOf(inlineTags.Word) - initialFormattingTags.Length < 3)
            {
                if ((rtfFragment.IndexOf(inlineTags.Word) + inlineTags.Word.Length) < rtfFragment.Length || inlineTags.Word.ToLower().Contains("footnote") || inlineTags.Word.ToLower().Contains("endnote"))
                {
                    initialFormattingTags = rtfFragment.Substring(0, rtfFragment.IndexOf(inlineTags.Word) + inlineTags.Word.Length);
                }
                if ((rtfFragment.IndexOf(inlineTags.Word) + inlineTags.Word.Length) < rtfFragment.Length)
                {
                    match = _regexRtfTagsFragmentLeading.Match(rtfFragment.Substring(rtfFragment.IndexOf(inlineTags.Word) + inlineTags.Word.Length));
                }
                initialFormattingTags = initialFormattingTags + _regexRemoveUnicode.Replace(match.Value, "").Trim() + " ";
                try
                {
                    // The search moves past each group found. If there is nothing after it, Word
                    // is set to "" to end the loop.
                    if (rtfFragment.IndexOf(inlineTags.Word, pos) > -1 && rtfFragment.IndexOf(inlineTags.Word, pos) + inlineTags.Word.Length + 1 < rtfFragment.Length)
                    {
                        pos = rtfFragment.IndexOf(inlineTags.Word, pos) + inlineTags.Word.Length + 1;
                        inlineTags = FindInlineTags(rtfFragment.Substring(pos));
                    }
                    else
                    {
                        inlineTags.Word = "";
                    }
                    
                }
                catch
                {
                    inlineTags.Word = "";
                }
            }
            return initialFormattingTags;
        }

        /// <summary>
        /// Get the style (i.E. bold, italic, etc. not the entire RTF header stuff) 
        /// from from the start of the first RTF word which starts with "\" and does not 
        /// start with any of:
        ///  "b" ,"i" , "ulnone"
        /// as long as the first bracket is escaped. 
        /// </summary>
        /// <param name="rtfString">String containing RTF</param> 
        /// <returns>The start of the RTF string containing the first "real" word (i.E. non RTF word)</returns>
        public static string GetInlineTags(string rtfString)
        {
            string inlineTagsString = "";
            Strint inlineTags = FindInlineTags(rtfString);

            while (inlineTags.Word != null
                && inlineTags.Word != ""
                )
            {
                if (inlineTags.Word != null && inlineTags.Word != "")
                {
                    if ((!inlineTags.Word.ToLower().Contains("hyperlink") && !inlineTags.Word.ToLower().Contains("list") && !inlineTags.Word.ToLower().Contains("shptxt")) || (inlineTags.Word.ToLower().Contains("footnote") || inlineTags.Word.ToLower().Contains("endnote")))
                    {
                       inlineTagsString = inlineTagsString + inlineTags.Word;
                    }
                }
                // Each group is removed from the working copy, whether it was kept or not, so the
                // next FindInlineTags call moves forward. Footnote and endnote groups are kept
                // even when they also contain hyperlink or list.
                rtfString = rtfString.Replace(inlineTags.Word, "");
                inlineTags = FindInlineTags(rtfString);
            }
            return inlineTagsString;
        }

        public static List<string> GetAllInlineTagsList(string rtfString)
        {
            List<string> inlineTagsList = new List<string>();
            Strint inlineTags = FindInlineTags(rtfString);
            string previousTag = "";

            while (inlineTags.Word != null
                && inlineTags.Word != ""
                )
            {
                // A field or bookmark is taken out as its whole block, with nesting balanced,
                // instead of only the innermost group FindInlineTags returned.
                if (inlineTags.Word.Contains(@"{\field"))
                {//Retrieve entire fields from rtf
                    inlineTags = GetFieldTag(rtfString);
                }
                else if (inlineTags.Word.Contains(@"\*\bkmk"))
                {//Retrieve entire fields from rtf
                    inlineTags = GetBookMarkBlock(rtfString);
                }
                
                inlineTagsList.Add(inlineTags.Word);

                rtfString = rtfString.Replace(inlineTags.Word, "");
                // Guards against an endless loop: if the same text comes back twice, Replace has
                // not removed anything.
                if (previousTag == inlineTags.Word)
                {
                    break;
                }

                previousTag = inlineTags.Word;

                inlineTags = FindInlineTags(rtfString);
            }
            return inlineTagsList;
        }

        public static List<string> GetInlineTagsList(string rtfString)
        {
            List<string> inlineTagsList = new List<string>();
            Strint inlineTags = FindInlineTags(rtfString);
            string previousTag = "";

            while (inlineTags.Word != null
                && inlineTags.Word != ""
                )
            {
                if (inlineTags.Word.Contains(@"{\field"))
                {//Retrieve entire fields from rtf
                    inlineTags = GetFieldTag(rtfString);
                }
                else if (inlineTags.Word.Contains(@"\*\bkmk"))
                {
                    inlineTags = GetBookMarkBlock(rtfString);
                }
            
                if (!inlineTags.Word.ToLower().Contains("hyperlink") && !inlineTags.Word.ToLower().Contains("list") && !inlineTags.Word.ToLower().Contains("shptxt"))
                {
                    inlineTagsList.Add(inlineTags.Word);
                }
                rtfString = rtfString.Replace(inlineTags.Word, "");
                if (previousTag == inlineTags.Word)
                {
                    break;
                }

                previousTag = inlineTags.Word;

                inlineTags = FindInlineTags(rtfString);
            }
            return inlineTagsList;
        }

        /// <summary>
        /// Extracts the Text from the rtfString it starts at the first unescaped 
        /// '{' but doesn't start till the first non rtf word occurs and
        ///  ends at matched footer.
        /// </summary>
        /// <param name="rtfString"></param>
        /// <returns>RTF Text from the rtfString</returns>
        public static string GetTextAndAllInlineTags(string rtfString)
        {
            if (rtfString == null)
            {
                return "";
            }

            int headerIndex = GetRtfHeaderLength(rtfString);
            string text = rtfString.Substring(headerIndex);
            // If no footer pattern matches, the text is cut at the last unescaped '}'.
            if (_regexFooter.IsMatch(text))
            {
                text = _regexFooter.Replace(text, "");
            }
            else if (_regexLastBracket.IsMatch(text))
            {
                text = text.Substring(0, _regexLastBracket.Match(text).Index);
            }
            string initalFormattingTags = GetInitialFormattingTags(text, false, false);

            string retVal;
            if (initalFormattingTags.Trim() != "")
            {
                // Replace removes every place the initial tags appear, not just the first one.
                retVal = text.Replace(initalFormattingTags, "");
            }
            else
            {
                retVal = text;
            }
            return retVal;
        }
        /// <summary>
        /// Extracts the text from rtfString that starts after the rtf header
        /// and ends at matched footer
        /// </summary>
        /// <param name="rtfString"></param>
        /// <param name="initalTags"></param>
        /// <returns>RTF text from the rtfstring with inline tags</returns>
        public static string GetTextAndInlineFormatting(string rtfString, string initalTags)
        {
            _foundBeginningTag = false;
            string rtfText = rtfString;
            // Only input that starts exactly with "{\rtf", in any letter case, is processed; any
            // other string is returned unchanged.
            if (rtfString.ToLower().IndexOf(@"{\rtf") == 0)
            {//if it is RTF, then do further fancy stuff..
            try
                {
                    //Strip off rtf header and footer
                    int headerIndex = GetRtfHeaderLength(rtfString);
                    rtfText = rtfString.Substring(headerIndex);
                    rtfText = _regexFooter.Replace(rtfText, "");

                    //Replace inline tags with placeholders - needed so that we don't experience unneccessary regex problems with nested brackets in inline text
                    Strint inlineTags = FindInlineTags(rtfText);
                    List<string> replacedInlineTags = new List<string>();
                    int counter = 0;
                    while (inlineTags.Word != null
                           && inlineTags.Word != "")
                    {
                        replacedInlineTags.Add(inlineTags.Word);
                        // The leading space in " XXX0XXX" keeps the placeholder apart from a
                        // preceding control word, so the tag regex below cannot swallow the digits
                        // into that word. The loop ends only when FindInlineTags finds no block
                        // starting with "{\" in what is left; the placeholders contain no braces,
                        // so each pass removes at least one block.
                        rtfText = rtfText.Replace(inlineTags.Word, " XXX" + counter + "XXX");
                        counter++;
                        inlineTags = FindInlineTags(rtfText);//get next one.
                    }

                    if (_regexLastBracket.IsMatch(rtfText))
                    {
                        rtfText = rtfText.Substring(0, _regexLastBracket.Match(rtfText).Index);
                    }
                    //End Replace inline tags with placeholders 

                    //Protect pars and replace with placeholder tags so that we do not change pars that are in inline text
                    int subsupcounter = 0;

                    MatchCollection mc = _regexSubscriptStrike.Matches(rtfText);
                    foreach (Match m in mc)
                    {
                        // Replaces only the first match on each pass, so each sub, super or strike
                        // run gets its own numbered marker in document order. The loop count comes
                        // from the collection found before any replacing, so marker N lines up
                        // with mc[N] when the values are put back.
                        rtfText = _regexSubscriptStrike.Replace(rtfText, "@SUBM" + subsupcounter + "Z", 1);
                        subsupcounter++;
                    }

                    // \pard must go before \par is replaced; otherwise "\pard" would become
                    // "NEWPaRAGraphd" and turn into a paragraph break.
                    rtfText = rtfText.Replace(@"\pard", "");
                    // Spacing and special characters are swapped for letter-only markers so
                    // _regexRtfTags below does not strip them. Each marker is turned back into its
                    // RTF form further down.
                    rtfText = rtfText.Replace(@"\~", "NONBrEaKiNg");
                    rtfText = rtfText.Replace(@"\'a0", "NONBrEaKiNg");
                    rtfText = rtfText.Replace(@"\par", "NEWPaRAGraph");
                    rtfText = rtfText.Replace(@"\tab", "NEWTaB");
                    rtfText = rtfText.Replace("\\emdash", "EmDaSh");
                    rtfText = rtfText.Replace("\\endash", "EnDaSh");
                    rtfText = rtfText.Replace(@"\|", "ForMUlaCHar");
                    rtfText = rtfText.Replace("\\_", "NoNBREakHyph");
                    //End of protect Pars and replace with placeholder tags 

                    //Remove all other tags in rtfText
                    rtfText = _regexRtfTags.Replace(rtfText, new MatchEvaluator(ReplaceSelectedTags));

                    //Restore values from protected placeholder tags.
                    subsupcounter = 0;
                    foreach (Match m in mc)
                    {
                        // Sub and super runs get a trailing space so the control word stays apart
                        // from the text that follows. Strike runs are put back as they were.
                        if (m.Value.Contains("sub")||m.Value.Contains("super"))
                        {
                            rtfText = rtfText.Replace("@SUBM" + subsupcounter + "Z", m.Value + " ");
                        }
                        else
                        {
                            rtfText = rtfText.Replace("@SUBM" + subsupcounter + "Z", m.Value);
                        }
                        subsupcounter++;
                    }

                    Regex regMakeSpaces = new Regex(" ?NEWPaRAGraph ?");
                    rtfText = regMakeSpaces.Replace(rtfText, " \\par ");

                    regMakeSpaces = new Regex(" ?NEWTaB ?");
                    rtfText = regMakeSpaces.Replace(rtfText, " \\tab ");

                    regMakeSpaces = new Regex(" ?NONBrEaKiNg ?");
                    rtfText = regMakeSpaces.Replace(rtfText, @"\'a0");

                    regMakeSpaces = new Regex(" ?EmDaSh ?");
                    rtfText = regMakeSpaces.Replace(rtfText, " \\emdash ");

                    regMakeSpaces = new Regex(" ?EnDaSh ?");
                    rtfText = regMakeSpaces.Replace(rtfText, " \\endash ");

                    regMakeSpaces = new Regex(" ?ForMUlaCHar ?");
                    rtfText = regMakeSpaces.Replace(rtfText, @" \| ");

                    regMakeSpaces = new Regex(" ?HiDDenTrAsh ?");
                    rtfText = regMakeSpaces.Replace(rtfText, @" \v ");

                    regMakeSpaces = new Regex(" ?NoNBREakHyph ?");
                    rtfText = regMakeSpaces.Replace(rtfText, @" \_ ");

                    //Remove correct Parts of text 
                    if (rtfText.Contains("iplain\\"))
                    {
                        // Keeps the "i" and drops everything from "plain\" up to the next space;
                        // if no space follows, IndexOf returns -1 and Substring throws, which the
                        // outer catch turns into returning the text as it stood at that point.
                        rtfText = rtfText.Substring(0, rtfText.IndexOf("iplain\\")) + "i" + rtfText.Substring(rtfText.IndexOf("iplain\\") + rtfText.Substring(rtfText.IndexOf("iplain\\")).IndexOf(' '));
                    }

                    // Every \plain resets the formatting, so the caller's initial tags are added
                    // after it again. Bold, italic, underline, hex-escape and unicode words are
                    // removed from those tags first, so only the remaining formatting is carried
                    // past the reset.
                    rtfText = rtfText.Replace(@"\plain", @"\plain" + _regexRtfTagsKeep.Replace(initalTags.Trim(), ""));
                    //End of Restore values from protected placeholder tags.

                    //Insert inline text back into rtfText
                    for (int i = 0; i < replacedInlineTags.Count; i++)
                    {
                        // Both forms are restored because the tag-stripping pass can leave or move
                        // a space inside the placeholder. Index 10 is restored after index 1, but
                        // "XXX1XXX" is not a substring of "XXX10XXX", so the two cannot collide.
                        rtfText = rtfText.Replace("XXX" + i + "XXX", replacedInlineTags[i]);
                        rtfText = rtfText.Replace("XXX" + i + " XXX", replacedInlineTags[i]);
                    }
                    //End Insert inline text back into rtfText
                }
                catch // If we fail on anything above, we will treat the rtf as being just plain old text.
                {
                }
            }
            return rtfText;
        }

        /// <summary>
        /// Match evaluator for _regexRtfTags. Kept formatting words come back with a single
        /// trailing space. A \plain is kept only after such a word has been seen, and it closes
        /// that run. Every other control word is removed.
        /// </summary>
        public static string ReplaceSelectedTags(Match m)
        {
            if (_regexRtfTagsKeep.IsMatch(m.Value))
            {
                _foundBeginningTag = true;
                
                if(m.Value.EndsWith(" "))
                    return m.ToString();
                return m.ToString()+" ";
            }
            if (_foundBeginningTag && _regexRtfTEEndTags.IsMatch(m.Value))
            {
                _foundBeginningTag = false;
                if (m.Value.EndsWith(" "))
                    return m.ToString();
                return m.ToString() + " ";
            }
            return "";
        }
        /// <summary>
        /// Makes \ltr out of \rtl and \rtl out of \ltr
        /// </summary>
        /// <param name="rtfString">String to switch directionality on</param>
        /// <param name="currentRightToLeft">Direction of the current document</param>
        /// <param name="newRightToLeft">Direction of the new document</param>
        /// <returns>Modified RTF string where \ltr = \rtl or \rtl = \ltr</returns>
        public static string SwitchDirectionality(string rtfString, RightToLeft currentRightToLeft, RightToLeft newRightToLeft)
        {
            if (currentRightToLeft != newRightToLeft)
            {
                if (newRightToLeft == RightToLeft.No)
                {//If the current string is right to left and we need to change it to left to right
                    // Only the direction words are swapped, as plain text matches; "\rtl" inside a
                    // longer control word is also matched.
                    return _regexRightToLeft.Replace(rtfString, "\\ltr");
                }
                else
                {
                    return _regexLeftToRight.Replace(rtfString, "\\rtl");
                }
            }
            else
            {
                return rtfString;
            }
        }

        #region Color table functions

        /// <summary>
        /// Gets the RTF colortable
        /// {\colortbl
        ///  ;
        ///  \red0\green0\blue0;
        ///  \red36\green36\blue36;
        ///  \red255\green0\blue0;
        ///  \red0\green0\blue255;
        ///  \red255\green255\blue255;
        /// } 
        /// </summary>
        /// <param name="rtf">RTF String</param>
        /// <returns>Just the color table portion of the RTF String.</returns>
        public static string GetColorTable(string rtf)
        {
            return _regexGetColorTable.Match(rtf).Value;
        }

        /// <summary>
        /// Returns the List of Colors contained in the rtf colortable
        /// {\colortbl
        ///  ;
        ///  \red0\green0\blue0;
        ///  \red36\green36\blue36;
        ///  \red255\green0\blue0;
        ///  \red0\green0\blue255;
        ///  \red255\green255\blue255;
        /// } 
        /// </summary>
        /// <param name="rtf">RTF String</param>
        /// <returns>The Colors from the colortable</returns>
        public static List<Color> GetColorTableColors(string rtf)
        {

            Match colortableMatch = _regexGetColorTable.Match(rtf);
            List<Color> colortable = new List<Color>();

            if (colortableMatch.Success)
            {
                string colorsText = colortableMatch.Groups[1].Value;

                //Add each color to our list of colors.
                foreach (Match match in _regexGetColor.Matches(colorsText))
                {
                    colortable.Add(ConvertFromRtfColorToColor(match));
                }
                return colortable;
            }
            return new List<Color>();
        }

        /// <summary>
        /// Takes in the match and convert it to a color.
        /// </summary>
        /// <param name="color">The color represented by an RTF string.</param>
        /// <returns>A color which corresponds to the RTF string.</returns>
        private static Color ConvertFromRtfColorToColor(Match color)
        {
            int red;
            // A failed parse leaves 0. The regex allows values up to 299, and Color.FromArgb
            // throws for anything above 255.
            int.TryParse(color.Groups[1].Value, out red);
            int green;
            int.TryParse(color.Groups[2].Value, out green);
            int blue;
            int.TryParse(color.Groups[3].Value, out blue);

            return Color.FromArgb(red, green, blue);
        }

        public static Color ConvertFromRtfColorToColor(string rtf)
        {
            try
            {
                return ConvertFromRtfColorToColor(_regexGetColor.Match(rtf));
            }
            catch (IndexOutOfRangeException)
            {
                return Color.Empty;
            }
        }
        /// <summary>
        /// Converts a color into its RTF representation
        /// </summary>
        /// <param name="color">A color to get the RTF representation on</param>
        /// <returns>RTF representation of the color</returns>
        public static string ConvertColorToRtfColor(Color color)
        {
            return string.Format("\\red{0}\\green{1}\\blue{2};", color.R, color.G, color.B);
        }

        /// <summary>
        /// Sets the RTF colortable with the colors in the colors List
        /// {\colortbl
        ///  ;
        ///  \red0\green0\blue0;
        ///  \red36\green36\blue36;
        ///  \red255\green0\blue0;
        ///  \red0\green0\blue255;
        ///  \red255\green255\blue255;
        /// } 
        /// </summary>
        /// <param name="origRtf">Original RTF which the colortable will be added/set on</param>
        /// <param name="colors">List of colors</param>
        /// <returns>RTF Document which has the colortable modified to have the correct colors in it's colortable</returns>
        public static string SetColorTableColors(string origRtf, List<Color> colors)
        {
            if (colors.Count > 0)
            {
                //Create a new Color Table
                StringBuilder colortable = new StringBuilder();
                // The leading ';' is the empty first entry of a color table. Because of it, list
                // index i is color number i + 1 in the RTF.
                colortable.Append(@"{\colortbl;");
                foreach (Color color in colors)
                {
                    colortable.Append(ConvertColorToRtfColor(color));
                }
                colortable.Append("}");



                //Update the original RTF with the new colortable.
                if (System.Convert.ToString(origRtf).Trim() == "")
                {
                    return colortable.ToString();
                }
                else if (_regexGetColorTable.IsMatch(origRtf))
                {
                    return _regexGetColorTable.Replace(origRtf, colortable.ToString());
                }
                else
                {
                    int pos = origRtf.IndexOf(@"\rtf");
                    int ins = origRtf.IndexOf('{', pos);
                    // With no '{' after \rtf, the table goes just before the closing brace. If
                    // there is neither brace, the insert index is negative or out of range and
                    // Insert throws.
                    if (ins < 0)
                        ins = origRtf.IndexOf('}', pos) - 1;
                    return origRtf.Insert(ins, colortable.ToString());
                }
            }
            else
            {
                return StripColorTable(origRtf);
            }
        }

        private static string StripColorTable(string origRtf)
        {
            return _regexGetColorTable.Replace(origRtf, "");
        }
        /// <summary>
        /// Uses the formattedStringInsert to get the matching string from origRTF and replace it with the location of the color in the origRTF
        /// </summary>
        /// <param name="origRtf">Original Rtf containing [format]</param>
        /// <param name="color">Color to highlight in the original Rtf</param>
        /// <param name="formattedStringInsert">String with {0} where the [format] occurs uses string.format</param>
        /// <returns></returns>
        private static string SetAllTextColor(string origRtf, Color color, string formattedStringInsert)
        {
            string res;
            if (origRtf != null && origRtf.Trim() != "")
            {
                try
                {
                    Regex currHighlightColorPosition = new Regex(string.Format(formattedStringInsert, @"\d+"));

                    List<Color> colorTable = GetColorTableColors(origRtf);
                    // Goes through the ARGB value so that a named color compares equal to the same
                    // color in the table, which holds unnamed colors.
                    color = Color.FromArgb(color.ToArgb());
                    if (!colorTable.Contains(color))
                        colorTable.Add(color);
                    // Plus 1 skips the empty first table entry. For example, a color at index 2 is
                    // referenced as \cf3.
                    int position = colorTable.IndexOf(color) + 1;

                    string newRtf = SetColorTableColors(origRtf, colorTable);

                    Match currColorMatch = currHighlightColorPosition.Match(newRtf);
                    int insertPosition = currColorMatch.Success ? currColorMatch.Index : -1;

                    // Every existing reference to this color type, such as \cfN or \highlightN, is
                    // removed, and one reference is inserted where the first one was. If there was
                    // none, it goes before the first line that ends in \par.
                    newRtf = System.Text.RegularExpressions.Regex.Replace(newRtf, string.Format(formattedStringInsert, @"\d+"), "");
                    // ColorAllText passes "\\cf{0}" so the pattern is a regex escape; here it is
                    // turned back into a single backslash for the literal insert.
                    string insert = string.Format(formattedStringInsert, position).Replace(@"\\", @"\");

                    // if no color was already assigned to text set it to after hyperlink section
                    if (insertPosition < 0)
                    {
                        Regex hyper = new Regex(@"\n.*\\par");
                        Match match = hyper.Match(newRtf);
                        if (match.Success)
                        {
                            insertPosition = match.Index;                            
                        }                        
                    }
                    if (insertPosition > -1)
                        newRtf = newRtf.Insert(insertPosition, insert);
                    // Every \plain is removed so the one color reference is not reset later in the
                    // text.
                    res = newRtf.Replace(@"\plain", "");
                }
                catch (ArgumentOutOfRangeException)
                {
                    res = origRtf;
                }
            }
            else
            {
                return origRtf ?? "";
            }
            return res;
        }

        public static string HightlightAll(string origRtf, Color highlightColor)
        {
            return SetAllTextColor(origRtf, highlightColor, @"\\highlight{0}");
        }

        public static string ColorAllText(string origRtf, Color color)
        {
            return SetAllTextColor(origRtf, color, @"\\cf{0}");
        }

        #endregion

        #region Font Table Functions

        public static List<Font> GetFonts(string rtf)
        {
            List<Font> fonts = new List<Font>();

            string fonttable = getRTFFontTable(rtf);
            foreach (Match fontStrMatch in _regexFont.Matches(fonttable))
            {
                fonts.Add(RtfFontToFont(fontStrMatch));
            }
            return fonts;
        }

        public static List<string> GetFontsAsStrings(string rtf)
        {
            List<string> fonts = new List<string>();
            foreach (Match fontStrMatch in _regexFont.Matches(getRTFFontTable(rtf)))
            {
                fonts.Add(fontStrMatch.Groups[2].Value.Replace(";", ""));
            }
            return fonts;
        }

        #endregion

        private static Font RtfFontToFont(Match match)
        {
            System.ComponentModel.TypeConverter _fontTypeConverter = new FontConverter();
            // Each font table entry is parsed as a font description string. The result is null if
            // the converter returns something that is not a Font.
            return _fontTypeConverter.ConvertFromString(match.Groups[2].Value.Replace(";", "")) as Font;
        }
        #endregion
        #endregion
    }
}
