/*
 * Splits text into trimmed sentences. GetSentences walks the text from left to right. For each
 * piece it tries every end marker and narrows the window to the earliest marker occurrence that no
 * exception excuses. It then cuts that piece off and can pass it to RemoveCodes to strip #number#
 * codes at its edges before storing it. Markers and exceptions wrapped in <Regex>...</Regex> are
 * treated as patterns; anything else is matched as literal text.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Security.Cryptography;

namespace Fluency
{
    public static class Sentence
    {
        /// <summary>
        /// Matches codes such as "#12#". RemoveCodes strips them only at the start or end of a
        /// sentence.
        /// </summary>
        private static Regex _regexTagCodesNonInline = new Regex(@"#[0-9]+#", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        /// <summary>
        /// Returns the sentences in text order and never includes empty or whitespace-only pieces.
        /// A null sentenceEnd falls back to the default markers, and a null sentenceExceptions
        /// excuses no match. For "Hi. Yo." with the defaults, ". " matches at 2, so the first piece
        /// is "Hi. " and is stored as "Hi."; no marker occurs in "Yo.", so the rest becomes the
        /// second sentence.
        /// </summary>
        public static List<string> GetSentences(string text, string[] sentenceEnd, string[] sentenceExceptions, bool removeFluencyCodesAtSentBoundry)
        {
            List<string> sentences = new List<string>();
            string sentence = "";
            if (sentenceEnd == null)
            {
                sentenceEnd = new string[] { ". ", ". ", ".\n", "|\n", "| ", ".” ", ".\" ", ".” ", ".\" ", ".#", "?” ", "!” ", "?\" ", "!\" ", "! ", "!\n", "? ", "?\n", "。”", "。\"", "。\n", "。", "！", "\n", "\t", ".\u00A0", ".)" };
            }
            // tempStart is the absolute start of the current piece and tempEnd is its length, so
            // the window searched is text[tempStart, tempStart + tempEnd).
            int start = 0;
            int end = text.Length;
            int tempStart = start;
            int tempEnd = end;
            while (tempEnd > 0)
            {
                for (int i = 0; i < sentenceEnd.Length; i++)
                {
                    Regex sentenceEndRegex;
                    if (sentenceEnd[i].IndexOf("<Regex>") > -1)
                    {
                        sentenceEndRegex = new Regex(sentenceEnd[i].Replace("<Regex>", "").Replace("</Regex>", ""));
                    }
                    else
                    {
                        sentenceEndRegex = new Regex(Regex.Escape(sentenceEnd[i]));
                    }
                    if (tempStart + sentenceEnd[i].Length < text.Length)
                    {
                        try
                        {
                            // Copies of the current marker that sit right at the piece start are
                            // stepped over, and the window shrinks by the same amount, so those
                            // characters end up in no sentence.
                            while (tempStart + sentenceEnd[i].Length < text.Length && text.Substring(tempStart, sentenceEnd[i].Length) == sentenceEnd[i])
                            {
                                tempStart += sentenceEnd[i].Length;
                                tempEnd -= sentenceEnd[i].Length;
                            }
                        }
                        catch{}
                    }
                    // This Regex.Match overload searches only inside the current window.
                    Match endMatch = sentenceEndRegex.Match(text, tempStart, tempEnd);
                    int indexOf = endMatch.Index;
                    int lengthOf = endMatch.Length;
                    // A failed match reports Index 0, so this loop ends once no further occurrence
                    // exists.
                    while (indexOf > 0)
                    {
                        bool sentenceException = false;
                        if (sentenceExceptions != null)
                        {
                            foreach (string exception in sentenceExceptions)
                            {
                                Regex sentenceExceptionRegex;
                                if (exception.IndexOf("<Regex>") > -1)
                                {
                                    sentenceExceptionRegex = new Regex(exception.Replace("<Regex>", "").Replace("</Regex>", ""));
                                }
                                else
                                {
                                    sentenceExceptionRegex = new Regex(Regex.Escape(exception));
                                }
                                // The marker is excused when the last exception match in the span
                                // from the piece start through the marker reaches the end of that
                                // span, and the marker holds no newline. For example, with the
                                // exception "Mr. ", the ". " in "Mr. Smith" is skipped and the
                                // next match is tried.
                                if (sentenceExceptionRegex.IsMatch(text.Substring(tempStart, indexOf - tempStart + lengthOf)) && sentenceExceptionRegex.Matches(text.Substring(tempStart, indexOf - tempStart + lengthOf))[sentenceExceptionRegex.Matches(text.Substring(tempStart, indexOf - tempStart + lengthOf)).Count - 1].Index + sentenceExceptionRegex.Matches(text.Substring(tempStart, indexOf - tempStart + lengthOf))[sentenceExceptionRegex.Matches(text.Substring(tempStart, indexOf - tempStart + lengthOf)).Count - 1].Length + lengthOf >= text.Substring(tempStart, indexOf - tempStart + lengthOf).Length + lengthOf && !text.Substring(indexOf, lengthOf).Contains("\n"))
                                {
                                    sentenceException = true;
                                }
                            }
                        }
                        if (!sentenceException)
                        {
                            // Converts the index to an offset from tempStart, so tempEnd becomes
                            // the piece length including the marker. The window only shrinks, and
                            // break leaves only this marker's loop, so later markers can still cut
                            // earlier; the earliest end among all markers wins.
                            indexOf -= tempStart;
                            if (indexOf < tempEnd)
                            {
                                tempEnd = indexOf + lengthOf;
                            }
                            break;
                        }
                        endMatch = endMatch.NextMatch();
                        indexOf = endMatch.Index;
                        lengthOf = endMatch.Length;
                    }
                }

                sentence += text.Substring(tempStart, tempEnd);
                if (sentence == "")
                    break;

                if (removeFluencyCodesAtSentBoundry)
                {
                    RemoveCodes(ref sentence);
                }
                if (sentence.Trim() != "")
                {
                    sentences.Add(sentence.Trim());
                }
                sentence = "";
                // The next piece starts right after the marker and spans the rest of the text. The
                // outer loop ends when nothing remains.
                tempStart += tempEnd;
                tempEnd = end - tempStart;
            }
            return sentences;
        }

        /// <summary>
        /// Strips codes from both ends of the string in place. For "#1#Hello.#2# ", "#1#" goes
        /// because the trimmed text starts with it. Then "#2#" goes because it ends the text once
        /// trailing spaces, tabs and newlines are ignored, leaving "Hello.". Codes in the middle
        /// stay.
        /// </summary>
        private static void RemoveCodes(ref string tempString)
        {
           while ( _regexTagCodesNonInline.Match(tempString).Success
                && _regexTagCodesNonInline.Match(tempString.Trim()).Index == 0)
            {
                 tempString = tempString.Substring(_regexTagCodesNonInline.Match(tempString).Length + _regexTagCodesNonInline.Match(tempString).Index);
            }

            MatchCollection matches = _regexTagCodesNonInline.Matches(tempString);
            while (tempString.Trim().Length > 0
                && tempString.Trim()[tempString.Trim().Length - 1] == '#'
                && matches.Count > 0
                && matches[matches.Count - 1].Index + matches[matches.Count - 1].Length == tempString.TrimEnd(new char[] { ' ', '\t', '\n' }).Length)
            {
                tempString = tempString.Substring(0, matches[matches.Count - 1].Index);
                // Matches are recomputed after each cut so the next trailing code can be checked
                // against the shortened string.
                matches = _regexTagCodesNonInline.Matches(tempString);
            }
        }
    }
}
