/*
 * Converts between translated editor text and XML files, and runs two language-specific
 * word-by-word parsers, as part of the Form1 partial class. Saving and previewing both escape the
 * text with UnConvertXMLEntities, put inline codes back from the document's code table, and write
 * the result to disk. Saving also turns escaped text inside CDATA sections back into characters
 * with ConvertXMLEntities, while preview runs the source and target files through a user-chosen
 * XSL stylesheet. The Thai and Russian parsers consume the shared _segment field from its front,
 * one word at a time, and record parse, gloss and source marks on the current document's segments
 * until _segment is empty. Their lookups try the personal terminology table first when it is
 * enabled, then the dictionary gloss tables, and fall back to shorter prefixes when no exact term
 * is found.
 */
#region Using directives
using System;
using System.IO;
using System.Collections.Generic;
using Extensions;
using System.Text;
using FileAssociations;
using Parse;
using Parse.Shared;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using System.Web;
using System.Web.UI;
using System.Xml.Schema;

#endregion

namespace Fluency
{
	public partial class Form1 : IDualDocSerchable
	{
        #region Helper functions
        /// <summary>
        /// Decodes named entities into characters by running one String.Replace per entity in
        /// sequence over the whole string, so each step works on the output of the one before.
        /// SaveXMLText applies it only to text inside CDATA sections, reversing
        /// UnConvertXMLEntities there. Numeric references such as "&amp;#233;" and names not listed
        /// are left as they are, and a null argument throws on the first Replace.
        /// </summary>
        public string ConvertXMLEntities(string _xmlText)
        {
            // The XML predefined entities other than &amp; are decoded first; &amp; itself waits
            // until the very end.
            _xmlText = _xmlText.Replace("&quot;", "\"");
            _xmlText = _xmlText.Replace("&apos;", "'");
            _xmlText = _xmlText.Replace("&lt;", "<");
            _xmlText = _xmlText.Replace("&gt;", ">");

            // The remaining lines map named HTML entities such as &nbsp; and &eacute; to single
            // characters. None of their outputs contains "&", so only the final &amp; step can
            // produce text that looks like a new entity.
            _xmlText = _xmlText.Replace("&nbsp;", " ");
            _xmlText = _xmlText.Replace("&iexcl;", "¡");
            _xmlText = _xmlText.Replace("&cent;", "¢");
            _xmlText = _xmlText.Replace("&pound;", "£");
            _xmlText = _xmlText.Replace("&curren;", "¤");
            _xmlText = _xmlText.Replace("&yen;", "¥");
            _xmlText = _xmlText.Replace("&brvbar;", "¦");
            _xmlText = _xmlText.Replace("&sect;", "§");
            _xmlText = _xmlText.Replace("&uml;", "¨");
            _xmlText = _xmlText.Replace("&copy;", "©");
            _xmlText = _xmlText.Replace("&ordf;", "ª");
            _xmlText = _xmlText.Replace("&laquo;", "«");
            _xmlText = _xmlText.Replace("&not;", "¬");
            _xmlText = _xmlText.Replace("&reg;", "®");
            _xmlText = _xmlText.Replace("&macr;", "¯");
            _xmlText = _xmlText.Replace("&deg;", "°");
            _xmlText = _xmlText.Replace("&plusmn;", "±");
            _xmlText = _xmlText.Replace("&sup2;", "²");
            _xmlText = _xmlText.Replace("&sup3;", "³");
            _xmlText = _xmlText.Replace("&acute;", "´");
            _xmlText = _xmlText.Replace("&micro;", "µ");
            _xmlText = _xmlText.Replace("&para;", "¶");
            _xmlText = _xmlText.Replace("&middot;", "·");
            _xmlText = _xmlText.Replace("&cedil;", "¸");
            _xmlText = _xmlText.Replace("&sup1;", "¹");
            _xmlText = _xmlText.Replace("&ordm;", "º");
            _xmlText = _xmlText.Replace("&raquo;", "»");
            _xmlText = _xmlText.Replace("&frac14;", "¼");
            _xmlText = _xmlText.Replace("&frac12;", "½");
            _xmlText = _xmlText.Replace("&frac34;", "¾");
            _xmlText = _xmlText.Replace("&iquest;", "¿");
            _xmlText = _xmlText.Replace("&Agrave;", "À");
            _xmlText = _xmlText.Replace("&Aacute;", "Á");
            _xmlText = _xmlText.Replace("&Acirc;", "Â");
            _xmlText = _xmlText.Replace("&Atilde;", "Ã");
            _xmlText = _xmlText.Replace("&Auml;", "Ä");
            _xmlText = _xmlText.Replace("&Aring;", "Å");
            _xmlText = _xmlText.Replace("&AElig;", "Æ");
            _xmlText = _xmlText.Replace("&Ccedil;", "Ç");
            _xmlText = _xmlText.Replace("&Egrave;", "È");
            _xmlText = _xmlText.Replace("&Eacute;", "É");
            _xmlText = _xmlText.Replace("&Ecirc;", "Ê");
            _xmlText = _xmlText.Replace("&Euml;", "Ë");
            _xmlText = _xmlText.Replace("&Igrave;", "Ì");
            _xmlText = _xmlText.Replace("&Iacute;", "Í");
            _xmlText = _xmlText.Replace("&Icirc;", "Î");
            _xmlText = _xmlText.Replace("&Iuml;", "Ï");
            _xmlText = _xmlText.Replace("&ETH;", "Ð");
            _xmlText = _xmlText.Replace("&Ntilde;", "Ñ");
            _xmlText = _xmlText.Replace("&Ograve;", "Ò");
            _xmlText = _xmlText.Replace("&Oacute;", "Ó");
            _xmlText = _xmlText.Replace("&Ocirc;", "Ô");
            _xmlText = _xmlText.Replace("&Otilde;", "Õ");
            _xmlText = _xmlText.Replace("&Ouml;", "Ö");
            _xmlText = _xmlText.Replace("&times;", "×");
            _xmlText = _xmlText.Replace("&Oslash;", "Ø");
            _xmlText = _xmlText.Replace("&Ugrave;", "Ù");
            _xmlText = _xmlText.Replace("&Uacute;", "Ú");
            _xmlText = _xmlText.Replace("&Ucirc;", "Û");
            _xmlText = _xmlText.Replace("&Uuml;", "Ü");
            _xmlText = _xmlText.Replace("&Yacute;", "Ý");
            _xmlText = _xmlText.Replace("&THORN;", "Þ");
            _xmlText = _xmlText.Replace("&szlig;", "ß");
            _xmlText = _xmlText.Replace("&agrave;", "à");
            _xmlText = _xmlText.Replace("&aacute;", "á");
            _xmlText = _xmlText.Replace("&acirc;", "â");
            _xmlText = _xmlText.Replace("&atilde;", "ã");
            _xmlText = _xmlText.Replace("&auml;", "ä");
            _xmlText = _xmlText.Replace("&aring;", "å");
            _xmlText = _xmlText.Replace("&aelig;", "æ");
            _xmlText = _xmlText.Replace("&ccedil;", "ç");
            _xmlText = _xmlText.Replace("&egrave;", "è");
            _xmlText = _xmlText.Replace("&eacute;", "é");
            _xmlText = _xmlText.Replace("&ecirc;", "ê");
            _xmlText = _xmlText.Replace("&euml;", "ë");
            _xmlText = _xmlText.Replace("&igrave;", "ì");
            _xmlText = _xmlText.Replace("&iacute;", "í");
            _xmlText = _xmlText.Replace("&icirc;", "î");
            _xmlText = _xmlText.Replace("&iuml;", "ï");
            _xmlText = _xmlText.Replace("&eth;", "ð");
            _xmlText = _xmlText.Replace("&ntilde;", "ñ");
            _xmlText = _xmlText.Replace("&ograve;", "ò");
            _xmlText = _xmlText.Replace("&oacute;", "ó");
            _xmlText = _xmlText.Replace("&ocirc;", "ô");
            _xmlText = _xmlText.Replace("&otilde;", "õ");
            _xmlText = _xmlText.Replace("&ouml;", "ö");
            _xmlText = _xmlText.Replace("&divide;", "÷");
            _xmlText = _xmlText.Replace("&oslash;", "ø");
            _xmlText = _xmlText.Replace("&ugrave;", "ù");
            _xmlText = _xmlText.Replace("&uacute;", "ú");
            _xmlText = _xmlText.Replace("&ucirc;", "û");
            _xmlText = _xmlText.Replace("&uuml;", "ü");
            _xmlText = _xmlText.Replace("&yacute;", "ý");
            _xmlText = _xmlText.Replace("&thorn;", "þ");
            _xmlText = _xmlText.Replace("&yuml;", "ÿ");
            _xmlText = _xmlText.Replace("&OElig;", "Œ");
            _xmlText = _xmlText.Replace("&oelig;", "œ");
            _xmlText = _xmlText.Replace("&Scaron;", "Š");
            _xmlText = _xmlText.Replace("&scaron;", "š");
            _xmlText = _xmlText.Replace("&Yuml;", "Ÿ");
            _xmlText = _xmlText.Replace("&fnof;", "ƒ");
            _xmlText = _xmlText.Replace("&circ;", "ˆ");
            _xmlText = _xmlText.Replace("&tilde;", "˜");
            _xmlText = _xmlText.Replace("&Alpha;", "Α");
            _xmlText = _xmlText.Replace("&Beta;", "Β");
            _xmlText = _xmlText.Replace("&Gamma;", "Γ");
            _xmlText = _xmlText.Replace("&Delta;", "Δ");
            _xmlText = _xmlText.Replace("&Epsilon;", "Ε");
            _xmlText = _xmlText.Replace("&Zeta;", "Ζ");
            _xmlText = _xmlText.Replace("&Eta;", "Η");
            _xmlText = _xmlText.Replace("&Theta;", "Θ");
            _xmlText = _xmlText.Replace("&Iota;", "Ι");
            _xmlText = _xmlText.Replace("&Kappa;", "Κ");
            _xmlText = _xmlText.Replace("&Lambda;", "Λ");
            _xmlText = _xmlText.Replace("&Mu;", "Μ");
            _xmlText = _xmlText.Replace("&Nu;", "Ν");
            _xmlText = _xmlText.Replace("&Xi;", "Ξ");
            _xmlText = _xmlText.Replace("&Omicron;", "Ο");
            _xmlText = _xmlText.Replace("&Pi;", "Π");
            _xmlText = _xmlText.Replace("&Rho;", "Ρ");
            _xmlText = _xmlText.Replace("&Sigma;", "Σ");
            _xmlText = _xmlText.Replace("&Tau;", "Τ");
            _xmlText = _xmlText.Replace("&Upsilon;", "Υ");
            _xmlText = _xmlText.Replace("&Phi;", "Φ");
            _xmlText = _xmlText.Replace("&Chi;", "Χ");
            _xmlText = _xmlText.Replace("&Psi;", "Ψ");
            _xmlText = _xmlText.Replace("&Omega;", "Ω");
            _xmlText = _xmlText.Replace("&alpha;", "α");
            _xmlText = _xmlText.Replace("&beta;", "β");
            _xmlText = _xmlText.Replace("&gamma;", "γ");
            _xmlText = _xmlText.Replace("&delta;", "δ");
            _xmlText = _xmlText.Replace("&epsilon;", "ε");
            _xmlText = _xmlText.Replace("&zeta;", "ζ");
            _xmlText = _xmlText.Replace("&eta;", "η");
            _xmlText = _xmlText.Replace("&theta;", "θ");
            _xmlText = _xmlText.Replace("&iota;", "ι");
            _xmlText = _xmlText.Replace("&kappa;", "κ");
            _xmlText = _xmlText.Replace("&lambda;", "λ");
            _xmlText = _xmlText.Replace("&mu;", "μ");
            _xmlText = _xmlText.Replace("&nu;", "ν");
            _xmlText = _xmlText.Replace("&xi;", "ξ");
            _xmlText = _xmlText.Replace("&omicron;", "ο");
            _xmlText = _xmlText.Replace("&pi;", "π");
            _xmlText = _xmlText.Replace("&rho;", "ρ");
            _xmlText = _xmlText.Replace("&sigmaf;", "ς");
            _xmlText = _xmlText.Replace("&sigma;", "σ");
            _xmlText = _xmlText.Replace("&tau;", "τ");
            _xmlText = _xmlText.Replace("&upsilon;", "υ");
            _xmlText = _xmlText.Replace("&phi;", "φ");
            _xmlText = _xmlText.Replace("&chi;", "χ");
            _xmlText = _xmlText.Replace("&psi;", "ψ");
            _xmlText = _xmlText.Replace("&omega;", "ω");
            _xmlText = _xmlText.Replace("&thetasym;", "ϑ");
            _xmlText = _xmlText.Replace("&upsih;", "ϒ");
            _xmlText = _xmlText.Replace("&piv;", "ϖ");
            // These map to the en space, em space and thin space code points U+2002, U+2003 and
            // U+2009.
            _xmlText = _xmlText.Replace("&ensp;", "\u2002");
            _xmlText = _xmlText.Replace("&emsp;", "\u2003");
            _xmlText = _xmlText.Replace("&thinsp;", "\u2009");
            _xmlText = _xmlText.Replace("&ndash;", "–");
            _xmlText = _xmlText.Replace("&mdash;", "—");
            _xmlText = _xmlText.Replace("&lsquo;", "‘");
            _xmlText = _xmlText.Replace("&rsquo;", "’");
            _xmlText = _xmlText.Replace("&sbquo;", "‚");
            _xmlText = _xmlText.Replace("&ldquo;", "“");
            _xmlText = _xmlText.Replace("&rdquo;", "”");
            _xmlText = _xmlText.Replace("&bdquo;", "„");
            _xmlText = _xmlText.Replace("&dagger;", "#");
            _xmlText = _xmlText.Replace("&Dagger;", "$");
            _xmlText = _xmlText.Replace("&bull;", "•");
            _xmlText = _xmlText.Replace("&hellip;", "…");
            _xmlText = _xmlText.Replace("&permil;", "‰");
            _xmlText = _xmlText.Replace("&prime;", "′");
            _xmlText = _xmlText.Replace("&Prime;", "″");
            _xmlText = _xmlText.Replace("&lsaquo;", "‹");
            _xmlText = _xmlText.Replace("&rsaquo;", "›");
            _xmlText = _xmlText.Replace("&oline;", "‾");
            _xmlText = _xmlText.Replace("&frasl;", "⁄");
            _xmlText = _xmlText.Replace("&euro;", "€");
            _xmlText = _xmlText.Replace("&image;", "ℑ");
            _xmlText = _xmlText.Replace("&weierp;", "℘");
            _xmlText = _xmlText.Replace("&real;", "ℜ");
            _xmlText = _xmlText.Replace("&trade;", "™");
            _xmlText = _xmlText.Replace("&alefsym;", "ℵ");
            _xmlText = _xmlText.Replace("&larr;", "←");
            _xmlText = _xmlText.Replace("&uarr;", "↑");
            _xmlText = _xmlText.Replace("&rarr;", "→");
            _xmlText = _xmlText.Replace("&darr;", "↓");
            _xmlText = _xmlText.Replace("&harr;", "↔");
            _xmlText = _xmlText.Replace("&crarr;", "↵");
            _xmlText = _xmlText.Replace("&lArr;", "⇐");
            _xmlText = _xmlText.Replace("&uArr;", "⇑");
            _xmlText = _xmlText.Replace("&rArr;", "⇒");
            _xmlText = _xmlText.Replace("&dArr;", "⇓");
            _xmlText = _xmlText.Replace("&hArr;", "⇔");
            _xmlText = _xmlText.Replace("&forall;", "∀");
            _xmlText = _xmlText.Replace("&part;", "∂");
            _xmlText = _xmlText.Replace("&exist;", "∃");
            _xmlText = _xmlText.Replace("&empty;", "∅");
            _xmlText = _xmlText.Replace("&nabla;", "∇");
            _xmlText = _xmlText.Replace("&isin;", "∈");
            _xmlText = _xmlText.Replace("&notin;", "∉");
            _xmlText = _xmlText.Replace("&ni;", "∋");
            _xmlText = _xmlText.Replace("&prod;", "∏");
            _xmlText = _xmlText.Replace("&sum;", "∑");
            _xmlText = _xmlText.Replace("&minus;", "−");
            _xmlText = _xmlText.Replace("&lowast;", "∗");
            _xmlText = _xmlText.Replace("&radic;", "√");
            _xmlText = _xmlText.Replace("&prop;", "∝");
            _xmlText = _xmlText.Replace("&infin;", "∞");
            _xmlText = _xmlText.Replace("&ang;", "∠");
            _xmlText = _xmlText.Replace("&and;", "∧");
            _xmlText = _xmlText.Replace("&or;", "∨");
            _xmlText = _xmlText.Replace("&cap;", "∩");
            _xmlText = _xmlText.Replace("&cup;", "∪");
            _xmlText = _xmlText.Replace("&int;", "∫");
            _xmlText = _xmlText.Replace("&there4;", "∴");
            _xmlText = _xmlText.Replace("&sim;", "∼");
            _xmlText = _xmlText.Replace("&cong;", "≅");
            _xmlText = _xmlText.Replace("&asymp;", "≈");
            _xmlText = _xmlText.Replace("&ne;", "≠");
            _xmlText = _xmlText.Replace("&equiv;", "≡");
            _xmlText = _xmlText.Replace("&le;", "≤");
            _xmlText = _xmlText.Replace("&ge;", "≥");
            _xmlText = _xmlText.Replace("&sub;", "⊂");
            _xmlText = _xmlText.Replace("&sup;", "⊃");
            _xmlText = _xmlText.Replace("&nsub;", "⊄");
            _xmlText = _xmlText.Replace("&sube;", "⊆");
            _xmlText = _xmlText.Replace("&supe;", "⊇");
            _xmlText = _xmlText.Replace("&oplus;", "⊕");
            _xmlText = _xmlText.Replace("&otimes;", "⊗");
            _xmlText = _xmlText.Replace("&perp;", "⊥");
            _xmlText = _xmlText.Replace("&sdot;", "⋅");
            _xmlText = _xmlText.Replace("&lceil;", "⌈");
            _xmlText = _xmlText.Replace("&rceil;", "⌉");
            _xmlText = _xmlText.Replace("&lfloor;", "⌊");
            _xmlText = _xmlText.Replace("&rfloor;", "⌋");
            _xmlText = _xmlText.Replace("&lang;", "〈");
            _xmlText = _xmlText.Replace("&rang;", "〉");
            _xmlText = _xmlText.Replace("&loz;", "◊");
            _xmlText = _xmlText.Replace("&spades;", "♠");
            _xmlText = _xmlText.Replace("&clubs;", "♣");
            _xmlText = _xmlText.Replace("&hearts;", "♥");
            _xmlText = _xmlText.Replace("&diams;", "♦");
            _xmlText = _xmlText.Replace("&equals;", "=");
            // Decoding &amp; last keeps one level of escaping intact: "&amp;lt;" becomes the
            // literal text "&lt;". If this ran first, the &lt; step would then turn that text into
            // "<".
            _xmlText = _xmlText.Replace("&amp;", "&");

            // The input string is not modified; the decoded copy is returned.
            return _xmlText;
        }

        /// <summary>
		/// This method Saves XML text.
		/// </summary>
		/// <param name="_fileName">String value of the file to write</param>
		/// <param name="docOut">TextBox holding the translated text</param>
		/// <param name="saveDoc">Document holding the inline code table</param>
		private void SaveXMLText(string _fileName, WSTRichTextBox docOut, Document saveDoc)
        {
            // cleanText is built up step by step from the editor text and written to disk only
            // when the code table has columns. Otherwise the target file is never opened.
            string cleanText = "";
            try
            {
                // Creating the FileInfo does not touch the disk; the file is created or truncated
                // only by CreateText near the end, after every text transform has run.
                FileInfo outFile = new FileInfo(_fileName);

                cleanText = docOut.Text;
                // Joins a "$" that starts a line to the text before it, so "abc\n$3$" becomes
                // "abc$3$" before placeholders are searched for.
                cleanText = cleanText.Replace("\n$", "$");
                //escape special characters as entities
                cleanText = UnConvertXMLEntities(cleanText);
                DataRow[] tmpDR;
                int checkCodes = 0;
                // Collects every "$n$" placeholder that has a code-table row but does not occur in
                // the text; these are reported in the warning below.
                List<string> missingtags = new List<string>();
                // A code table with no columns takes the else branch, which shows an error and
                // writes nothing.
                if (saveDoc.CodeTable.Columns.Count > 0)
                {
                    // Tries each placeholder number from 0 up to the row count plus 14. For 10
                    // rows that is $0$ through $24$, so a code numbered above this bound is not
                    // replaced in this loop.
                    for (int codesRemainLeft = 0; codesRemainLeft < saveDoc.CodeTable.Rows.Count + 15; codesRemainLeft++)
                    {
                        // DataTable.Select filters on column ColA; a number with no matching row
                        // is skipped without any message.
                        tmpDR = saveDoc.CodeTable.Select("ColA = '$" + codesRemainLeft + "$'");
                        if (tmpDR.Length > 0)
                        {
                            // Only the first occurrence of each placeholder is replaced, so later
                            // copies of the same "$n$" stay in the text as they are at this point.
                            checkCodes = cleanText.IndexOf("$" + codesRemainLeft + "$");
                            if (checkCodes < 0)
                            {
                                missingtags.Add("$" + codesRemainLeft + "$");
                                continue;
                            }
                            // A placeholder "$n$" is 2 plus the digit count long, so index + 2 +
                            // digits is the first character after it. For "ab$12$cd" the index is
                            // 2 and 2 + 2 + 2 = 6, giving "ab" + code + "cd". The else branch
                            // covers a placeholder that ends the text. The replacement is the
                            // row's second column (index 1), HTML-encoded to match the already
                            // escaped text around it.
                            if (cleanText.IndexOf("$" + codesRemainLeft + "$") + 2 + codesRemainLeft.ToString().Length < cleanText.Length)
                                cleanText = cleanText.Substring(0, cleanText.IndexOf("$" + codesRemainLeft + "$"))
                                    + HttpUtility.HtmlEncode(tmpDR[0][1].ToString())
                                    + cleanText.Substring(cleanText.IndexOf("$" + codesRemainLeft + "$") + 2 + codesRemainLeft.ToString().Length);
                            else
                                cleanText = cleanText.Substring(0, cleanText.IndexOf("$" + codesRemainLeft + "$"))
                                    + HttpUtility.HtmlEncode(tmpDR[0][1].ToString());
                        }

                    }
                    // The warning lists each missing placeholder on its own line but does not stop
                    // the save, so the file is still written without those codes.
                    if (missingtags.Count > 0)
                    {//warn user that inline tags are missing from the text body
                        string messageText = "The translated text is missing the following tags:\n";
                        for (int j = 0; j < missingtags.Count; j++)
                        {
                            messageText += "\n" + missingtags[j];
                        }
                        messageText += "\nThere will be missing tags in the file.";
                        // The dialog is owned by the active form, falling back to this form when
                        // no form of the application is active.
                        MessageBox.Show(Form.ActiveForm ?? (IWin32Window)this, messageText, "Missing tags", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    // Does the same joining as for "$" above, this time for "#", so "x\n#" becomes
                    // "x#" before RebuildFromCodeTable runs.
                    cleanText = cleanText.Replace("\n#", "#");
                    //restore inline code tags
                    cleanText = RebuildFromCodeTable(saveDoc, cleanText, true, false);
                    //convert entities back to characters inside cdata sections
                    for (int i = 0; ((i = cleanText.IndexOf("![CDATA[", i)) > -1); i += 1)
                    {
                        // For each "![CDATA[" found from position i, the text between the end of
                        // its 8 characters and the next "]]" is decoded with ConvertXMLEntities.
                        // That text was escaped along with everything else, but XML reads CDATA
                        // content literally. For "<![CDATA[a &lt; b]]>" the section becomes "a <
                        // b". The loop then steps i by 1, so the next search starts after the
                        // marker just handled.
                        cleanText = cleanText.Substring(0, cleanText.IndexOf("![CDATA[", i) + 8)
                            + ConvertXMLEntities(cleanText.Substring(cleanText.IndexOf("![CDATA[", i) + 8, cleanText.IndexOf("]]", cleanText.IndexOf("![CDATA[", i)) - (cleanText.IndexOf("![CDATA[", i) + 8)))
                            + cleanText.Substring(cleanText.IndexOf("]]", cleanText.IndexOf("![CDATA[", i)));
                    }

                    // A DOCTYPE declaration wrapped in an XML comment is unwrapped: "<!--" is
                    // dropped before "<!DOCTYPE", and "-->" is dropped right after a ".dtd\">"
                    // ending. Only declarations ending in a .dtd reference lose the closing
                    // marker.
                    cleanText = cleanText.Replace("<!--<!DOCTYPE", "<!DOCTYPE");
                    cleanText = cleanText.Replace(".dtd\">-->", ".dtd\">");

                    //restore &symbols to help keep file valid
                    cleanText = XMLUtilities.SanitizeXmlStringNoIntervention(cleanText);
                    // CreateText creates or overwrites the file and writes UTF-8. A file held open
                    // by another program throws here and ends in the catch below.
                    using (StreamWriter outPut = outFile.CreateText())
                    {
                        // TrimEnd removes every trailing "\n", and WriteLine then appends exactly
                        // one line terminator.
                        outPut.WriteLine(cleanText.TrimEnd('\n'));
                        outPut.Close();
                    }
                }
                else
                {
                    // With no code-table columns nothing is written, and the user is told to save
                    // translation memories and retranslate.
                    MessageBox.Show(Form.ActiveForm ?? (IWin32Window)this, "Error, reference table is missing.\n\nSave you translation memories and try restranslating.",
                        CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                // The locked-file case is recognised by searching the lowercased exception text
                // for "because it is being used", the phrase in the .NET message for a file held
                // by another process. Any other failure gets the generic message.
                if (ex.ToString().ToLower().Contains("because it is being used"))
                    MessageBox.Show(Form.ActiveForm ?? (IWin32Window)this, "Cannot save the file because it is open in another program.",
                        CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show(Form.ActiveForm ?? (IWin32Window)this, "Error occurred while trying to save out the XML file.",
                        CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Escapes the five XML special characters. Returns a new string; a null argument throws.
        /// </summary>
        public string UnConvertXMLEntities(string _xmlText)
        {
            // "&" is replaced first so the "&" in entities produced by the later lines is not
            // escaped again: "a<b" becomes "a&lt;b", not "a&amp;lt;b". Entities already present in
            // the text have their "&" escaped too, so "&eacute;" becomes "&amp;eacute;".
            _xmlText = _xmlText.Replace("&", "&amp;");
            _xmlText = _xmlText.Replace("\"", "&quot;");
            _xmlText = _xmlText.Replace("'", "&apos;");
            _xmlText = _xmlText.Replace("<", "&lt;");
            _xmlText = _xmlText.Replace(">", "&gt;");
            return _xmlText;
        }
        #endregion

        //xml previews and exports
        private void PreviewXML()
        {
            // A document with no stored XSL path prompts for one. A cancelled dialog leaves the
            // path empty, and the check below then skips the whole preview.
            if (_Documents[_curDoc].xslPath == "")
            {
                OpenFileDialog XMLD = new OpenFileDialog();
                XMLD.Title = "Locate XSL file";
                XMLD.Filter = "XSL files |*.xsl";
                if (DialogResult.OK == XMLD.ShowDialog(this))
                {
                    // The chosen path is stored on the document, so later previews of it reuse the
                    // path without asking.
                    _Documents[_curDoc].xslPath = XMLD.FileName;
                }
            }

            if (_Documents[_curDoc].xslPath != "")
            {
                // Load compiles the stylesheet once, and the same instance transforms both the
                // source and target files below.
                System.Xml.Xsl.XslTransform xslt = new System.Xml.Xsl.XslTransform();
                try
                {
                    xslt.Load(_Documents[_curDoc].xslPath);
                }
                catch
                {
                    // Clearing the path after a failed load makes the next preview ask for a
                    // stylesheet again instead of retrying the same file.
                    _Documents[_curDoc].xslPath = "";
                    MessageBox.Show(Form.ActiveForm ?? (IWin32Window)this, "Error loading the XSL file.", "XML error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }


                //generate the source templates
                string _fileName = _appDirectory + "\\xmlPreviewSource.xml";
                // Both preview files use fixed names in the application directory, so each preview
                // overwrites the files from the last one.
                string _fileName2 = _appDirectory + "\\xmlPreviewTarget.xml";
                string cleanText = "";
                // The status window is shown modeless and refreshed so it paints before the file
                // work below. It is closed before the informational message and the transforms.
                LoadStatus _loadScreen = new LoadStatus("Generating preview...", "");
                _loadScreen.Show(this);
                _loadScreen.Refresh();
                FileInfo outFile = new FileInfo(_fileName);
                StreamWriter outPut = outFile.CreateText();
                cleanText = "";

                // Leading newlines are removed and the source gets the same escaping as on save.
                // Here, though, sanitising runs before RebuildFromCodeTable, the flags passed are
                // false and true instead of true and false, and no CDATA decoding or DOCTYPE
                // unwrapping takes place.
                cleanText += _Documents[_curDoc].SrcText.TrimStart('\n');
                //escape special characters as entities
                cleanText = UnConvertXMLEntities(cleanText);
                //restore &symbols to help keep file valid
                cleanText = XMLUtilities.SanitizeXmlStringNoIntervention(cleanText);
                //replace inline codes in document
                cleanText = RebuildFromCodeTable(_Documents[_curDoc], cleanText, false, true);
                outPut.WriteLine(cleanText);
                outPut.Close();

                //generate the translated text
                outFile = new FileInfo(_fileName2);
                outPut = outFile.CreateText();
                // The target text comes from the WrtbTargetPreview box and goes through exactly
                // the same steps as the source.
                cleanText = WrtbTargetPreview.Text.TrimStart('\n');
                cleanText = UnConvertXMLEntities(cleanText);
                //restore &symbols to help keep file valid
                cleanText = XMLUtilities.SanitizeXmlStringNoIntervention(cleanText);
                //replace inline codes in document                
                cleanText = RebuildFromCodeTable(_Documents[_curDoc], cleanText, false, true);
                outPut.WriteLine(cleanText);
                outPut.Close();
                _loadScreen.Close();
                _loadScreen.Dispose();

                // This note appears before the transforms run, so the user sees it even when the
                // transforms then fail.
                MessageBox.Show(Form.ActiveForm ?? (IWin32Window)this, "Note: The Target preview may not render if tags are missing.\n\n" +
                    "Tip: If the text looks strange, right-click on the preview and\n" +
                    "change the Encoding.", "Note", MessageBoxButtons.OK, MessageBoxIcon.Information);

                try
                {
                    // Output names append "converted.html" to the full XML path, for example
                    // "xmlPreviewSource.xmlconverted.html", in the application directory.
                    xslt.Transform(_fileName, _fileName + "converted.html");
                    xslt.Transform(_fileName2, _fileName2 + "converted.html");

                    ExtendedPreview test;
                    //show preview
                    test = new ExtendedPreview(_fileName + "converted.html", _fileName2 + "converted.html");
                    test.Show();
                }
                catch
                {
                    // Any failure while transforming or opening the preview ends here. The message
                    // assumes that inline tags missing from the target made its XML invalid.
                    MessageBox.Show(Form.ActiveForm ?? (IWin32Window)this, "Error loading XML preview. Please ensure that all inline tags\n" +
                    "are copied over into the corresponding target segment.", "XML error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

        }

        //Logic checks for expanded parsing rules

        #region thaiEnLogic()
        /// <summary>
        /// thai-English method prototype for determining which rules to use when performing the parse
        /// </summary>
        /// <param name="setDict">string value for the dictionary name to use in analysizing the document</param>
        /// <returns>T/F whether the document has been fully analyzed</returns>
        private bool ThaiEnTran(string setDict)
        {
            string _subSentence = "";
            string _tempWord = "";
            string _dictTable = setDict.Substring(0, 2) + "List";
            bool _doneWithTran = false;
            Strint _checkThaiLogic = new Strint();
            // _segment is a field, not a local. It is loaded with the current sentence's source
            // after ParseCodeRemover, and the loop below consumes it from the front until it is
            // empty.
            _segment = ParseCodeRemover(_Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Source);

            while (!_doneWithTran)
            {
                // _tempWord keeps the whole word, so the source marks and the removal from
                // _segment below cover its full length even after _subSentence has been consumed
                // piece by piece.
                _tempWord = GetSingleWord();
                _subSentence = _tempWord;

                //Thai logic, if thai-eng then remove possitive + or negative - and run 
                //remaining string against general logic.. remove before special characters are replaced unless they are
                //sprcific to a language
                _subSentence = ThaiNumberRemover(_subSentence);

                // Leading special characters have already been marked by ThaiNumberRemover. The
                // rest of the word is split greedily, longest dictionary match first, and each
                // piece consumes _checkThaiLogic.Length characters. For "abcd", where "abc" is a
                // term and "d" is not, this gives "abc" with its gloss and then "d" glossed as
                // itself.
                while (_subSentence.Length > 0)
                {
                    _checkThaiLogic = GetSingleThaiWord(_subSentence);

                    // The parse mark gets the raw characters of the piece, and the gloss mark gets
                    // the translation, passed with a space as the second argument.
                    _Documents[_curDoc].Segments.UpdateParseMarks(_subSentence.Substring(0, _checkThaiLogic.Length), "");
                    _Documents[_curDoc].Segments.UpdateGlossMarks(_checkThaiLogic.Word, " ");

                    _subSentence = _subSentence.Remove(0, _checkThaiLogic.Length);
                }

                // After all pieces are marked, the source position advances by the full original
                // word, including any characters ThaiNumberRemover stripped.
                _Documents[_curDoc].Segments.UpdateSourceMarks(_tempWord.Length, true);
                _segment = _segment.Remove(0, _tempWord.Length);

                // The loop exits only once _segment is empty, so the method's result is always
                // true.
                if (_segment.Length == 0)
                {
                    _doneWithTran = true;
                }
            }
            return _doneWithTran;
        }
        #endregion

        #region GetSingleThaiWord()
        /// <summary>
        /// GetSingleThaiWord method splits out a sentence into a certain thai dictGloss term
        /// </summary>
        /// <param name="subSentence">String value of the sentence.</param>
        /// <returns>Strint - string length integer, the string between the integer length is the translated term</returns>
        private Strint GetSingleThaiWord(string subSentence)
        {
            // Word holds the found gloss and Length the number of leading characters of the input
            // it covers. An empty input skips the loop and returns the Strint as constructed.
            Strint _return = new Strint();
            // _checkLength is the length of the current prefix and drops by one after each failed
            // lookup.
            int _checkLength = subSentence.Length;
            bool _done = false;

            //while loop breaks out when char array size of zero has returned no dictGloss terms or
            //dictGloss term has been successfully found.
            if ((subSentence.Length) > 0)
            {
                while (!_done)
                {
                    // Personal terminology is consulted first when it is enabled, present and
                    // non-empty; a match there wins over the dictionary.
                    if (_usePersonalTerminology && _terminologyTable != null && _terminologyTable.Rows.Count > 0)
                    {
                        _return.Word = ExactTerminologyMatch(subSentence);
                    }
                    if (_return.Word == null || _return.Word == "")
                    {
                        // Falls back to ExactMatch with "Gloss", "ThaiEn" and "Term" for the whole
                        // current prefix.
                        _return.Word = ExactMatch("Gloss", "ThaiEn", "Term", subSentence);
                    }
                    if ((subSentence.Length > 0) && _return.Word == "")
                    {
                        // A single character with no match is returned as its own gloss with
                        // length 1. Every non-empty input therefore covers at least one character,
                        // and the caller's loop always advances.
                        if (subSentence.Length < 2)
                        {
                            _return.Word = subSentence;
                            _return.Length = 1;
                            _done = true;
                        }
                        else
                        {
                            // Drops the last character and retries, so "abc" with no match is
                            // tried next as "ab", then as "a".
                            _checkLength--;
                            subSentence = subSentence.Substring(0, _checkLength);
                        }
                    }
                    else
                    {
                        // A hit covers the whole current prefix. A null result from the lookups
                        // also lands here, because only an empty string counts as a miss above.
                        _return.Length = subSentence.Length;
                        _done = true;
                    }
                }
            }
            return _return;
        }
        #endregion

        //find out if character is a symbol used only by the thai to english dict. symbols in thai used as numbers + and -
        #region ThaiNumberRemover()
        /// <summary>
        /// ThaiNumberRemover method checks for the existance of the $ - * + characters in a string should they exist
        /// </summary>
        /// <param name="_sub">String value of the sentence.</param>
        /// <returns>String value of the sentence minus the $ - * + characteres to be processed through the rest of the logic</returns>
        private string ThaiNumberRemover(string _sub)
        {
            // _sub2 is shortened from the front one character at a time for as long as its first
            // character is listed in SpecialSub.
            string _sub2 = _sub;
            string _glossTerm = "";
            bool _done = true;
            //because the $-*+ characters already have a translationfor the sake of a uniform solution
            //remove characters and match on dict id first and then run over the remaining characters
            //that have not been translated.
            SqlCeConnection _con = GetDictConCE("SpecialSub");
            SqlCeCommand _cmd = null;
            SqlCeDataReader _rdr = null;

            // _done doubles as the loop condition. It starts true so the loop is entered, is
            // cleared at the top of each pass, and stays true only when the first character was
            // found and characters remain.
            while (_done && _con != null)
            {
                _done = false;
                try
                {
                    _cmd = new SqlCeCommand("SELECT DictID FROM SpecialSub WHERE SpecialChar = @specialChar", _con);
                    // The first character is passed as a one-character parameter. On an empty
                    // string, _sub2[0] throws here inside the try, the empty catch absorbs it, and
                    // the empty string is returned.
                    _cmd.Parameters.AddWithValue("@specialChar", _sub2[0].ToString());
                    // The connection is opened and closed once for every character looked up.
                    _con.Open();
                    _rdr = _cmd.ExecuteReader();
                    if (_rdr.Read())
                    {
                        _glossTerm = _rdr["DictID"].ToString();
                        _done = true;
                    }
                    _con.Close();
                }
                catch { }

                if (_done) //if the _dictID has been found
                {
                    // On a hit, UpdateParseMarks and UpdateGlossMarks are each called with an
                    // empty first argument and the character as the second, and the character is
                    // then removed.
                    _Documents[_curDoc].Segments.UpdateParseMarks("", _sub2[0].ToString());
                    _Documents[_curDoc].Segments.UpdateGlossMarks("", _sub2[0].ToString());

                    _sub2 = _sub2.Remove(0, 1);
                    // Stops once every character is consumed, so the next pass never reads
                    // _sub2[0] from an empty string.
                    if (_sub2.Length == 0)
                    {
                        _done = false;
                    }
                }
            }
            // When the first two characters are in SpecialSub and the third is not, the result is
            // the input minus its first two characters.
            return _sub2;
        }
        #endregion
        //end thai specific logic (Including basic _dictID macthing)


        //start russian specific logic
        //russian translations
        #region RuEnTran()
        /// <summary>
        /// RuEnTran method performs the ruEn logic to translate a document
        /// </summary>
        /// <returns>T/F bool statment whether no segments remain in the parse queue.</returns>
        private bool RuEnTran()
        {
            string _subSentence = "";
            string _tempWord = "";
            string _tempResult = "";
            string _tempWord2 = "";
            // _dictTable is passed to ParseSwitch and to the one-character-longer fuzzy retry; the
            // other lookups use the literal "RuEn".
            string _dictTable = "RuEn";
            string _termTable = "Term";
            int _length = 0;
            int _wordLen = 0;
            // _prevFuzz counts fuzzy lookups for the current word. At 3 the word is given up on,
            // and the counter is reset to 0 at the end of each pass.
            int _prevFuzz = 0;
            bool _done = false;
            bool _doneWithTran = false;

            // As in ThaiEnTran, the _segment field holds the current sentence's source after
            // ParseCodeRemover and is consumed from the front.
            _segment = ParseCodeRemover(_Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Source);

            // Each pass handles one word through up to four stages in order: ParseSwitch, a direct
            // match, a suffix-checked match and a fuzzy prefix match. The first stage that sets
            // _done skips the rest.
            while (!_doneWithTran)
            {
                // Per-word values are reset on each pass. When ParseSwitch handles the input,
                // _wordLen stays 0, so the removal at the bottom of the loop takes nothing from
                // _segment.
                _tempResult = "";
                _tempWord2 = "";
                _wordLen = 0;

                //try parse switch first
                _done = ParseSwitch(_dictTable);

                if (!_done)
                { //get next word in segment in document -------------------------------
                    _subSentence = GetSingleWord();
                    // A word matching nonAlpha goes through QueryCleaner first. _wordLen is
                    // measured after cleaning, so the cleaned length is what is later removed from
                    // _segment.
                    if (nonAlpha.IsMatch(_subSentence))
                    {
                        _subSentence = QueryCleaner(_subSentence);
                    }

                    _tempWord = _subSentence;
                    _wordLen = _tempWord.Length;

                    //exit if _subsentence comes back as empty string
                    if (_subSentence.Length == 0)
                    {
                        // An empty word sets _done, which skips all later lookup stages for this
                        // pass.
                        _done = true;
                    }

                    _length = _wordLen;

                    if (!_done)
                    { //if not symbols (not symbols means symbols already taken care of by the parseSwitch method)
                        //if the word is symbols then run only symbols check
                        if (nonAlpha.IsMatch(_subSentence))
                        {
                            //see if user terminology is a match
                            if (_usePersonalTerminology && _terminologyTable.Rows.Count > 0)
                            {
                                // Personal terminology is tried first; if it gives nothing, the
                                // RuEn dictionary is searched by exact match below.
                                _tempResult = ExactTerminologyMatch(_subSentence);
                            }

                            //if no user terminologly match
                            if (_tempResult == "")
                            {
                                _tempResult = ExactMatch("Gloss", "RuEn", _termTable, _subSentence);
                            }
                        }
                        else
                        {
                            //skip end characters without adding a gloss
                            if (((_wordLen == 1) ||
                                 (_segment.Substring(0, _wordLen).Trim().Length == 1))
                                && _endChars.Contains(Convert.ToChar(_segment.Substring(0, _wordLen).Trim())))
                            {

                                // A one-character word, or one whose leading chunk of _segment
                                // trims to a single character, is dropped from _segment when that
                                // character is in _endChars. No parse, gloss or source marks are
                                // recorded, and continue starts the next word at once.
                                _segment = _segment.Remove(0, _wordLen);

                                if (_segment.Length == 0)
                                {
                                    _doneWithTran = true;
                                }
                                continue;
                            }

                            // A word not matching nonAlpha is glossed as itself, so "abc" gets the
                            // gloss "abc" and the later stages are skipped.
                            _tempResult = _subSentence;
                        }

                        //break to next segment of the logic flow if the word is found
                        if (_tempResult != "")
                        {
                            // A found result records the word as parse text and the result as
                            // gloss, with a space as the second argument.
                            _Documents[_curDoc].Segments.UpdateParseMarks(_subSentence, "");
                            _Documents[_curDoc].Segments.UpdateGlossMarks(_tempResult, " ");
                            _done = true;
                        }
                    }
                }

                //check if word is in _dictID even in its past tense - ед - ть -ся
                if (!_done)
                {
                    // RuSuffixCheck's output replaces _subSentence and is looked up only by exact
                    // match in RuEn, without personal terminology. On a hit the parse mark records
                    // the changed form, while the source advance below still uses the original
                    // _wordLen.
                    _subSentence = RuSuffixCheck(_subSentence);
                    _tempResult = ExactMatch("Gloss", "RuEn", _termTable, _subSentence);

                    if (_tempResult != "")
                    {
                        _Documents[_curDoc].Segments.UpdateParseMarks(_subSentence, "");
                        _Documents[_curDoc].Segments.UpdateGlossMarks(_tempResult, " ");
                        _done = true;
                    }
                }

                //----------------------
                //FUZZY LOGIC
                // attempt to find a more intelligent variation between words
                // if exact match and tencohrent logics failed then try trimming the term until it matches
                // or trim the end letters and add them as a separate term
                //----------------------

                if (!_done)
                {
                    // The fuzzy search starts again from the full word, cut by two characters when
                    // it is longer than 2; _length tracks the current prefix length.
                    _subSentence = _tempWord;
                    if (_subSentence.Length > 2)
                    {
                        _length -= 2;
                        _subSentence = _subSentence.Substring(0, _length);
                    }

                    while (!_done)
                    {
                        // Every lookup here counts toward the three-try limit on _prevFuzz.
                        _tempResult = FuzzyMatch("Gloss", "RuEn", _termTable, _subSentence);
                        _prevFuzz++;
                        //Search for Term in glosslist of dictionary and get translation
                        if (_tempResult != "")
                        {
                            //make sure that any added suffixes meet with the corrolating rule, like...
                            //woods - lesa first pass to leso second pass to lesa, ов does not equal ов eventually ending up in lesa
                            if (_tempWord.Length > _subSentence.Length)
                            {
                                // After a hit on a shortened prefix, the prefix one character
                                // longer is tried. If it also matches, its gloss and length
                                // replace the first; for "abcdef" with a hit at "abcd", "abcde" is
                                // tried next.
                                _tempWord2 = FuzzyMatch("Gloss", _dictTable, "Term", _tempWord.Substring(0, _length + 1));
                                if (_tempWord2 != "")
                                {
                                    _tempResult = _tempWord2;
                                    _subSentence = _tempWord.Substring(0, _length + 1);
                                    _length += 1;
                                }
                            }
                            // A fuzzy result is marked with a leading "~" in the gloss, and the
                            // parse mark records the whole original word, not just the matched
                            // prefix.
                            _Documents[_curDoc].Segments.UpdateParseMarks(_tempWord, " ");
                            _Documents[_curDoc].Segments.UpdateGlossMarks("~" + _tempResult, " ");
                            _done = true;
                        }
                        else if ((_prevFuzz >= 3) || (_subSentence.Length < 3))
                        {
                            // After three misses, or once the prefix is shorter than 3, the word
                            // is marked with a blank gloss. A 7-letter word is tried at 5, 3 and 1
                            // letters, and the third miss ends the search. A 4-letter word is
                            // tried once at 2 letters, and a word of 2 letters or fewer is tried
                            // once in full.
                            _Documents[_curDoc].Segments.UpdateParseMarks(_tempWord, "");
                            _Documents[_curDoc].Segments.UpdateGlossMarks(" ", " ");
                            _done = true;
                        }
                        else
                        {
                            // Otherwise the prefix shortens by two more characters and the loop
                            // tries again.
                            _length -= 2;
                            _subSentence = _subSentence.Substring(0, _length);
                        }
                    }
                }
                //end fuzzy lookup

                _done = false;
                _prevFuzz = 0;
                // Every path that reaches here advances the source marks and _segment by _wordLen.
                // _done and _prevFuzz have been reset for the next word.
                _Documents[_curDoc].Segments.UpdateSourceMarks(_wordLen, true);
                _segment = _segment.Remove(0, _wordLen);

                // The loop exits only once _segment is empty, so the method's result is always
                // true.
                if (_segment.Length == 0)
                {
                    _doneWithTran = true;
                }
            }
            return _doneWithTran;
        }
        #endregion
    }
}
