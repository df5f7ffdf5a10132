using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using FluencyModel;
using Resources;
using System.Xml.Serialization;

namespace Fluency
{
    public static class PostProcessInput
    {
        static string _fontSizeCurrent = "";
        static string _xtemp = "";

        /// <summary>
        /// IMPORTANT!!! def copy of TE method, but labeled PostProcess, so I can modify as I please (e.g. for custom option)
        /// </summary>
        /// <param name="sRtfSource"></param>
        public static string PostProcessDirtyInput(string sRtfSource)
        {
            // Round-tripping through the control rewrites the input in the control's own RTF form,
            // so the patterns below see consistent control words rather than whatever the
            // converter emitted.
            WSTRichTextBox rtb2 = new WSTRichTextBox();
            rtb2.Rtf = sRtfSource;
            sRtfSource = rtb2.Rtf;
            string sHeader = Rtf.GetRTFHeader(sRtfSource);
            _xtemp = Rtf.StripRTFHeader(sRtfSource);
            // \par prefixed by [.!?"]+ will be followed by a \t+SENTENCE istead of \n+Sentence
            // this way TTS pauses a while, or strips if its not TTS
            Regex findSolidLineBreaks1RE = new Regex(@"([.!?""]?[ \r\n]*)(\\pard?[ \r\n]*)((\})|((\\[A-Za-z][A-Za-z]*-?[0-9]*\s?)*))",
                RegexOptions.Compiled | RegexOptions.IgnoreCase);
            
            string sNewText = findSolidLineBreaks1RE.Replace(_xtemp, new MatchEvaluator(ReplaceSelectedParsTXText));

            // The saved header is put back in front of the rewritten body, so fonts and colours
            // still resolve.
            sRtfSource = sHeader + sNewText;
            return sRtfSource;
        }

        private static string ReplaceSelectedParsTXText(Match m)
        {
            string tempReplace = "";

            // because of soft line breaks we need to strip out any LI values.
            Regex listIndentRE = new Regex(@"\\li-?[1-9][0-9]*\s?");

            // Also by default the soft line breaks that normalize EfW line lengths
            // will come back as par blocks with LI settings instead of na
            // so we want to ignore those as well.
            Regex startIndentRE = new Regex(@"^(\\li[0-3])([^0-9])");

            // and of course flag any paragraph code that needs to compensate for succeeding with
            // a space. "\\line " won't work as its not like a newline. it is a line attached with the
            // current one.
            // sl0 just means, spacing between lines is zero but do not left indent to left-margin. i.e. forget the line break
            Regex numberedListsRE = new Regex(@"^\\sl-?[0-9]*\s?");

            // special case, when we double-space (sl instead of line break), we want to ignore providing
            // space fuzz if there was a fontSizeChange
            Regex fontSizeRE = new Regex(@"(\\fs)([0-9]+)");
            // _fontSizeCurrent carries the last \fs size seen from one match to the next and
            // across calls. A size change blocks the soft-wrap join further down.
            string fontSizePrior = _fontSizeCurrent;
            if (m.Groups[3].Value != "")
            {
                // this would rare, but if we both change fonts and scope the LI at once, then track the NEW font size, not the old one.
                MatchCollection mx = fontSizeRE.Matches(m.Groups[3].Value);
                if (mx.Count > 0)
                {
                    // The last \fs in the run wins. For example, "\fs20\fs24" gives "24".
                    fontSizePrior = mx[mx.Count - 1].Groups[2].Value;
                }
            }
            // Closing braces and \pard are returned unchanged. For "\pard", character 4 of group 2
            // is 'd', which tells it apart from a plain "\par".
            if (m.Groups[3].Value == "}" || (m.Groups[2].Value.Length > 4 && m.Groups[2].Value[4] == 'd'))
            {
                tempReplace = m.ToString();
            }
            else if ((m.Groups[1].Value != "" && (".!?".IndexOf(m.Groups[1].Value[0]) > -1)))
            {
                string smooshLI = listIndentRE.Replace(m.Groups[3].Value, "\t");
                tempReplace = m.Groups[1].Value + m.Groups[2].Value + smooshLI;
            }
            else if (m.Groups[3].Value == "" || (m.Groups[3].Value != "" && m.Groups[3].Value[0] != @"\"[0]))
            {
                // With no control word after it, the \par is replaced by a bare newline. RTF does
                // not treat a bare newline as a paragraph break, so the two lines join.
                tempReplace = m.Groups[1].Value + "\n" + m.Groups[3].Value;
            }
            else if (startIndentRE.IsMatch(m.Groups[3].Value) && ((_fontSizeCurrent == fontSizePrior)))
            {
                string smooshLI = startIndentRE.Replace(m.Groups[3].Value, "$2");
                tempReplace = " " + "\n" + smooshLI;

            }
            else if (numberedListsRE.IsMatch(m.Groups[3].Value))
            {
                string smooshLI = numberedListsRE.Replace(m.Groups[3].Value, "");
                tempReplace =  " " + "\n" + smooshLI;
            }
            else
            {
                tempReplace = m.ToString();
            }

            // The size is saved even for matches that were left unchanged, so the next match
            // compares against it.
            _fontSizeCurrent = fontSizePrior;
            return tempReplace;
        }

        /// <summary> IMPORTANT!!! def copy of TE method, but labeled PostProcess, so I can modify as I please (e.g. for custom option)
        /// special code set for when we parse the lines of a PDF-TXT conversion </summary>
        private static string PreprocessPDFTXTextTEEdit(string sRtfSource)
        {
            //let us save sHeader from parsJustText
            string sHeader = Rtf.GetRTFHeader(sRtfSource);
            _xtemp = Rtf.StripRTFHeader(sRtfSource);

            // \par prefixed by [.!?"]+ will be followed by a \t+SENTENCE instead of \n+Sentence
            // this way TTS pauses a while, or strips if its not TTS
            Regex findSolidLineBreaks1RE = new Regex(@"([.!?""]?[ \r\n]*)(\\par[ \r\n]+)((\})|((\\[A-Za-z][A-Za-z]*-?[0-9]*\s?)*))",
                RegexOptions.Compiled | RegexOptions.IgnoreCase);
            string body = findSolidLineBreaks1RE.Replace(_xtemp, new MatchEvaluator(ReplaceSelectedParsTXTextTEEdit));

            //reassemble, and we are done
            sRtfSource = sHeader + body;
            return sRtfSource;
        }

        private static string ReplaceSelectedParsTXTextTEEdit(Match m)
        {
            string tempReplace = "";

            // because of soft line breaks we need to strip out any LI values.
            Regex listIndentRE = new Regex(@"\\li-?[1-9][0-9]*\s?");

            // Also by default the soft line breaks that normalize EfW line lengths
            // will come back as par blocks with LI settings instead of na
            // so we want to ignore those as well.
            Regex startIndentRE = new Regex(@"^(\\li[0-3])([^0-9])");

            // and of course flag any paragraph code that needs to compensate for succeeding with
            // a space. "\\line " won't work as its not like a newline. it is a line attached with the
            // current one.
            // sl0 just means, spacing between lines is zero but do not left indent to left-margin. i.e. forget the line break
            Regex numberedListsRE = new Regex(@"^\\sl-?[0-9]*\s?");


            // special case, when we double-space (sl instead of line break), we want to ignore providing
            // space fuzz if there was a fontSizeChange
            Regex fontSizeRE = new Regex(@"(\\fs)([0-9]+)");
            string fontSizePrior = _fontSizeCurrent;
            if (m.Groups[3].Value != "")
            {
                // this would rare, but if we both change fonts and scope the LI at once, then track the NEW font size, not the old one.
                MatchCollection mx = fontSizeRE.Matches(m.Groups[3].Value);
                if (mx.Count > 0)
                {
                    fontSizePrior = mx[mx.Count - 1].Groups[2].Value;
                }
            }
            if (m.Groups[3].Value == "}")
            {
                tempReplace = m.ToString();
            }
            else if ((m.Groups[1].Value != "" && (".!?".IndexOf(m.Groups[1].Value[0]) > -1)))
            {
                string smooshLI = listIndentRE.Replace(m.Groups[3].Value, "\t");
                tempReplace = m.Groups[1].Value + m.Groups[2].Value + smooshLI;
            }
            else if (m.Groups[3].Value == "" || (m.Groups[3].Value != "" && m.Groups[3].Value[0] != @"\"[0]))
            {
                tempReplace = m.Groups[1].Value + "\n" + m.Groups[3].Value;
            }
            else if (startIndentRE.IsMatch(m.Groups[3].Value) && ((_fontSizeCurrent == fontSizePrior)))
            {
                string smooshLI = startIndentRE.Replace(m.Groups[3].Value, "$2");
                tempReplace = " " + "\n" + smooshLI;

            }
            else if (numberedListsRE.IsMatch(m.Groups[3].Value))
            {
                string smooshLI = numberedListsRE.Replace(m.Groups[3].Value, "");
                tempReplace =  " " + "\n" + smooshLI;
            }
            else
            {
                tempReplace = m.ToString();
            }

            _fontSizeCurrent = fontSizePrior;
            return tempReplace;
        }

        public static WSTRichTextBox PostProcessDirtyLines(WSTRichTextBox box)
        {
            try
            {
                // A newline followed by a lowercase letter is a break in the middle of a sentence.
                // It becomes a space.
                Regex correctionRe = new Regex(@"\n[a-z]");
                // A tab followed by a lowercase letter is leftover indentation. The tab is
                // removed.
                Regex tabCorrectionRe = new Regex(@"\t[a-z]");

                string text = box.Text;
                MatchCollection matches = correctionRe.Matches(text, 0);
                int match_i;
                try
                {
                    // Matches are edited from last to first, so the indexes of earlier matches
                    // stay valid after each edit.
                    for (match_i = matches.Count - 1; match_i > -1; match_i--)
                    {
                        box.Select(matches[match_i].Index, 1);
                        box.SelectedText = " ";
                    }
                }
                catch
                {
                }

                // Tab matches are taken again from the text after the newline edits, so the
                // indexes reflect those edits.
                matches = tabCorrectionRe.Matches(box.Text, 0);
                try
                {
                    for (match_i = matches.Count - 1; match_i > -1; match_i--)
                    {
                        box.Select(matches[match_i].Index, 1);
                        // Replacing with an empty string shortens the text by one character. Going
                        // in reverse keeps the earlier indexes correct.
                        box.SelectedText = "";
                    }
                }
                catch
                {
                }
            }
            catch
            {
            }

            // The same box is returned with its text edited in place. Any exception leaves it
            // partly edited.
            return box;
        }
    }
}
