/*
 * Loads, applies and checks the user's terminology for the open documents. A load request runs on
 * a background worker that reads the term table for the document's language pair, either from the
 * local SQL CE database or through `_fsRes` when the server setting is on. The completion handler
 * stores the rows in `_terminologyTable`, then reparses and highlights the current segment. A
 * request that arrives while a load is running is parked in `_pendingTermDoc` and replayed once
 * that load ends, and its result is not applied. Other code uses the table and the current
 * document's `TrackTerms`/`TrackTrans` pair to highlight matches in the source editor, to copy
 * source into the target with glosses substituted, and to flag target text that lacks an expected
 * translation. Term inserts go to the same two stores, and `SetProductFromDB` sets the product
 * type from the Authorize table.
 */
namespace Fluency
{
    using Alchemy;
    using Alchemy.Classes;
    using AxWMPLib;
    using iTextSharp.text.pdf;
    using Microsoft.Win32;
    using Microsoft.WindowsAPICodePack.Dialogs;
    using NHunspell;
    using Products;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlServerCe;
    using System.Deployment.Application;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Net.Mail;
    using System.Net.NetworkInformation;
    using System.Net.Sockets;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Remoting;
    using System.Security.Cryptography;
    using System.Threading;
    using System.Web;
    using System.Web.Security;
    using System.Web.Services.Protocols;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using XmlObjSearchLib;

    public partial class Form1 : Form, IDualDocSerchable
    {
        /// <summary>
        /// Index of the document whose terminology load was requested while the worker was busy, or
        /// -1 when none is waiting. The completion handler consumes it and resets it before
        /// restarting the load.
        /// </summary>
        private int _pendingTermDoc = -1;

        /// <summary>
        /// Returns true when the match of `term` at `start` in the current document's `SrcText`
        /// counts as a whole-word hit. A position that is out of range, or any exception, yields
        /// false.
        /// </summary>
        private bool CheckHighlightTerm(int start, string term)
        {
            bool flag = false;
            // Delimiters that count as word boundaries on either side of a match, including space,
            // tab, CR and LF.
            string text = "!,.@#$%^&*()\"' {}\\/-_=+\n\t\r";
            string str2 = "";
            try
            {
                // The range check keeps the `Substring` below inside the text. The match must fit
                // entirely within `SrcText`.
                if ((start > -1) && ((start + term.Length) <= this._Documents[this._curDoc].SrcText.Length))
                {
                    // At the very start or the very end of the text, one neighbour is missing, so
                    // the match is accepted without checking the other side.
                    if ((start == 0) || ((start + term.Length) == this._Documents[this._curDoc].SrcText.Length))
                    {
                        flag = true;
                    }
                    else
                    {
                        // Takes one character before and one after the match. `start` is at least
                        // 1 and the match ends before the last character, so both neighbours
                        // exist. Example: `SrcText` "a cat." with "cat" at 2 gives " cat.".
                        str2 = this._Documents[this._curDoc].SrcText.Substring(start - 1, term.Length + 2);
                        // Either side being a delimiter is enough. For example, "cat" inside "
                        // cats" is accepted because of the leading space.
                        if (text.Contains(str2[0].ToString()) || text.Contains(str2[str2.Length - 1].ToString()))
                        {
                            flag = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return flag;
        }

        /// <summary>
        /// Fills the target editor with the current segment's source text, after replacing every
        /// case-insensitive occurrence of a terminology-table term with its gloss and then every
        /// tracked term with its tracked translation. Does nothing when the target editor is
        /// disabled, and swallows any error.
        /// </summary>
        private void CopySourceAndReplaceTerms()
        {
            string str = "";
            string str2 = "";
            int num = 0;
            if (this.WrtbSCTarget.Enabled)
            {
                try
                {
                    // The placeholder prompt or a lone newline is treated as an empty target and
                    // cleared before the new text goes in.
                    if ((this.WrtbSCTarget.Text.Trim() == "(translate here)") || (this.WrtbSCTarget.Text == "\n"))
                    {
                        this.WrtbSCTarget.Text = "";
                    }
                    str = this._Documents[this._curDoc].Segments.GetSourceString();
                    // `str2` is a lowercase shadow of `str` used only for searching. Both strings
                    // are edited at the same index so that positions found in `str2` stay valid in
                    // `str`.
                    str2 = str.ToLower();
                    int index = 0;
                    while (index < this._terminologyTable.Rows.Count)
                    {
                        // Repeats until the lowercased term no longer occurs in the shadow. Each
                        // pass replaces the first occurrence, so all occurrences are handled.
                        while (str2.Contains(this._terminologyTable.Rows[index]["Term"].ToString().ToLower()))
                        {
                            num = str2.IndexOf(this._terminologyTable.Rows[index]["Term"].ToString().ToLower(), 0);
                            if (num > -1)
                            {
                                // The term's length is removed at the found index in both strings,
                                // and the gloss is inserted into the real text.
                                str = str.Remove(num, this._terminologyTable.Rows[index]["Term"].ToString().Length);
                                str2 = str2.Remove(num, this._terminologyTable.Rows[index]["Term"].ToString().Length);
                                str = str.Insert(num, this._terminologyTable.Rows[index]["Gloss"].ToString());
                                // The shadow receives NUL characters the length of the gloss. This
                                // keeps the indexes aligned and stops later terms from matching
                                // inside an inserted gloss. Example: "Red Car" with "car" mapped
                                // to "coche" gives `str` "Red coche" and `str2` "red " followed by
                                // five NULs.
                                str2 = str2.Insert(num, new string('\0', this._terminologyTable.Rows[index]["Gloss"].ToString().Length));
                            }
                            else
                            {
                                break;
                            }
                        }
                        index++;
                    }
                    // Second pass over the document's tracked terms. `TrackTrans[i]` is the
                    // translation for `TrackTerms[i]`. Text already replaced by a gloss is masked
                    // in the shadow, so tracked terms only match source text that is still
                    // untouched. Errors here are swallowed so the text built so far is still
                    // inserted.
                    try
                    {
                        int num3 = 0;
                        while (num3 < this._Documents[this._curDoc].TrackTerms.Count)
                        {
                            while (str2.Contains(this._Documents[this._curDoc].TrackTerms[num3].ToLower()))
                            {
                                num = str2.IndexOf(this._Documents[this._curDoc].TrackTerms[num3].ToLower(), 0);
                                if (num > -1)
                                {
                                    str = str.Remove(num, this._Documents[this._curDoc].TrackTerms[num3].Length);
                                    str2 = str2.Remove(num, this._Documents[this._curDoc].TrackTerms[num3].Length);
                                    str = str.Insert(num, this._Documents[this._curDoc].TrackTrans[num3].ToString());
                                    str2 = str2.Insert(num, new string('\0', this._Documents[this._curDoc].TrackTrans[num3].ToString().Length));
                                }
                                else
                                {
                                    break;
                                }
                            }
                            num3++;
                        }
                    }
                    catch (Exception)
                    {
                    }
                    // The substituted text passes through `ConvertSourceText` before it reaches
                    // the editor.
                    str = this.ConvertSourceText(str);
                    // A non-blank selection in the target is replaced by the text. Otherwise the
                    // whole target is overwritten.
                    if (this.WrtbSCTarget.SelectedText.Trim() != "")
                    {
                        this.WrtbSCTarget.SelectedText = str;
                    }
                    else
                    {
                        this.WrtbSCTarget.Text = str;
                    }
                    // Reapplies right-to-left handling after the new text is set. The target
                    // direction is then copied from the source editor's expected direction.
                    this.CheckRightToLeft();
                    this.WrtbSCTarget.RightToLeft = this.WrtbSource.RightToLeftExpected;
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Paints a background colour behind each occurrence of the given terms inside segment
        /// `curSent` of the current document's `SrcText`. Searches are bounded to the segment's
        /// `Start`/`Length` span. `colorOverride` is not read: every hit uses `_aquaBlue`.
        /// </summary>
        private void DoTermHighlight(int curSent, bool colorOverride, List<string> termsToHighlight)
        {
            System.Drawing.Color color;
            // `Start` and `Length` are offsets into the whole document source text, not into the
            // segment string. The `IndexOf` calls below rely on this.
            int start = ((SentenceClass) this._Documents[this._curDoc].Segments[curSent]).Start;
            int length = ((SentenceClass) this._Documents[this._curDoc].Segments[curSent]).Length;
            try
            {
                string str = "";
                // When tracked terms are case-insensitive, both the text and each term are
                // lowercased, so the comparison is consistent either way.
                string str2 = this._trackedTermCaseSensitive ? this._Documents[this._curDoc].SrcText : this._Documents[this._curDoc].SrcText.ToLower();
                string languageFromLocale = LanguageConversion.GetLanguageFromLocale(this._Documents[this._curDoc].SrcLocale);
                foreach (string str4 in termsToHighlight)
                {
                    // Blank entries are skipped, and each term is trimmed before searching.
                    if (str4.Trim() != "")
                    {
                        str = str4.Trim();
                        if (!this._trackedTermCaseSensitive)
                        {
                            str = str.ToLower();
                        }
                        color = _aquaBlue;
                        int num3 = 0;
                        int num4 = 0;
                        // Languages written without spaces between words (Chinese, Japanese, Thai,
                        // Korean, judged by the language name from the source locale) take the
                        // else branch, which highlights every raw match without the word-boundary
                        // check.
                        if ((!languageFromLocale.Contains("chinese") && !languageFromLocale.Contains("japanese")) && (!languageFromLocale.Contains("thai") && !languageFromLocale.Contains("korean")))
                        {
                            // `num4` starts at 0 only to enter the loop. A failed search (-1) or
                            // an exception ends the loop.
                            while (num4 > -1)
                            {
                                try
                                {
                                    // The search starts at `start + num3` and scans only `length -
                                    // num3` characters, so it never leaves the segment.
                                    num4 = str2.IndexOf(str, start + num3, length - num3);
                                    if ((num4 > -1) && this.CheckHighlightTerm(num4, str))
                                    {
                                        this.WrtbSource.SelectTerText(num4, -1, num4 + str.Length, -1, false);
                                        this.WrtbSource.SetTerBkColor(color, false);
                                        // Collapses the selection to its start point so the
                                        // coloured span is not left selected.
                                        this.WrtbSource.SelectTerText(this.WrtbSource.SelectionStart, -1, this.WrtbSource.SelectionStart, -1, false);
                                    }
                                    // Advances past the current match. Example: Start 10, Length
                                    // 20, a three-letter term found at 14 gives `num3` = 7, so the
                                    // next search begins at 17 and scans 13 characters.
                                    num3 = (num4 - start) + str.Length;
                                }
                                catch (Exception)
                                {
                                    num4 = -1;
                                }
                            }
                        }
                        else
                        {
                            // The first search happens before the loop because this loop only runs
                            // while a match exists.
                            num4 = str2.IndexOf(str, start + num3, length - num3);
                            while (num4 > -1)
                            {
                                try
                                {
                                    this.WrtbSource.SelectTerText(num4, -1, num4 + str.Length, -1, false);
                                    this.WrtbSource.SetTerBkColor(color, false);
                                    this.WrtbSource.SelectTerText(this.WrtbSource.SelectionStart, -1, this.WrtbSource.SelectionStart, -1, false);
                                    num3 = (num4 - start) + str.Length;
                                    num4 = str2.IndexOf(str, start + num3, length - num3);
                                }
                                catch (Exception)
                                {
                                    num4 = -1;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs when the current segment is being completed. It lists each tracked term and each
        /// personal terminology entry that occurs in the segment's source but whose expected
        /// translation is absent from its target. The lists are joined into a "terms =
        /// translations" message and shown in a `RulesViolation` dialog. `flag` stays true until
        /// the first violation is recorded.
        /// </summary>
        private void EnforceTerminologyRules()
        {
            string str = "";
            string str2 = "";
            bool flag = true;
            try
            {
                if (this._enforceTrackedTerms || this._enforcePersonalTerminology)
                {
                    // A throwaway `RichTextBox` turns the stored RTF target into plain text for
                    // the containment checks.
                    RichTextBox box = new RichTextBox();
                    string str3;
                    string str5;
                    // Case sensitivity decides whether the source and target copies are
                    // lowercased. Each term and translation compared against them is lowercased in
                    // the same way below.
                    if (this._trackedTermCaseSensitive)
                    {
                        box.Rtf = this._Documents[this._curDoc].Segments[this._Documents[this._curDoc].Segments._sentenceCurr].Target;
                        str5 = this._Documents[this._curDoc].Segments[this._Documents[this._curDoc].Segments._sentenceCurr].Source;
                        str3 = box.Text;
                    }
                    else
                    {
                        box.Rtf = this._Documents[this._curDoc].Segments[this._Documents[this._curDoc].Segments._sentenceCurr].Target;
                        str5 = this._Documents[this._curDoc].Segments[this._Documents[this._curDoc].Segments._sentenceCurr].Source.ToLower();
                        str3 = box.Text.ToLower();
                    }
                    // Tracked-term checks are skipped when the target editor is empty or the
                    // segment is already marked unfinished.
                    if ((this._enforceTrackedTerms && !this.WrtbSCTarget.IsTextEmpty) && !this._Documents[this._curDoc].Segments[this._Documents[this._curDoc].Segments._sentenceCurr].Unfinished)
                    {
                        int num = 0;
                        while (num < this._Documents[this._curDoc].TrackTerms.Count)
                        {
                            string str4;
                            string str6;
                            if (this._trackedTermCaseSensitive)
                            {
                                str4 = this._Documents[this._curDoc].TrackTerms[num];
                                str6 = this._Documents[this._curDoc].TrackTrans[num];
                            }
                            else
                            {
                                str4 = this._Documents[this._curDoc].TrackTerms[num].ToLower();
                                str6 = this._Documents[this._curDoc].TrackTrans[num].ToLower();
                            }
                            // A violation needs all of these: a translation other than "NO_TRANS",
                            // the term present in the source, the translation missing from the
                            // target, and the term not already in the collected list. The first
                            // violation starts the lists and later ones are appended after ", ".
                            // Example: A→X and B→Y both missing gives "A, B" and "X, Y".
                            if ((((this._Documents[this._curDoc].TrackTrans[num] != "NO_TRANS") && str5.Contains(str4)) && ((!this.WrtbSCTarget.IsTextEmpty && !str3.Contains(str6)) && !str.Contains(this._Documents[this._curDoc].TrackTerms[num]))) && flag)
                            {
                                str = this._Documents[this._curDoc].TrackTerms[num];
                                str2 = this._Documents[this._curDoc].TrackTrans[num];
                                flag = false;
                            }
                            else if ((((this._Documents[this._curDoc].TrackTrans[num] != "NO_TRANS") && str5.Contains(str4)) && ((!this.WrtbSCTarget.IsTextEmpty && !str3.Contains(str6)) && !str.Contains(this._Documents[this._curDoc].TrackTerms[num]))) && !flag)
                            {
                                str = str + ", " + this._Documents[this._curDoc].TrackTerms[num];
                                str2 = str2 + ", " + this._Documents[this._curDoc].TrackTrans[num];
                            }
                            num++;
                        }
                    }
                    string[] strArray;
                    int num2;
                    int num4;
                    int num3;
                    int num5;
                    // Personal terminology is checked only when both the enforce and use settings
                    // are on, the target is not empty, and the segment is not already unfinished.
                    if ((this._enforcePersonalTerminology && !this.WrtbSCTarget.IsTextEmpty) && (this._usePersonalTerminology && !this._Documents[this._curDoc].Segments[this._Documents[this._curDoc].Segments._sentenceCurr].Unfinished))
                    {
                        string[] textArray2;
                        // The language test here reads the document's language-pair name, not the
                        // locale. Korean is not in this list, so Korean text is split into words.
                        if (!this._Documents[this._curDoc].LanguagePair.ToLower().Contains("chinese") && (!this._Documents[this._curDoc].LanguagePair.ToLower().Contains("japanese") && !this._Documents[this._curDoc].LanguagePair.ToLower().Contains("thai")))
                        {
                            // Splits the original-case source on spaces and common punctuation
                            // into candidate words. Empty entries are dropped.
                            textArray2 = this._Documents[this._curDoc].Segments[this._Documents[this._curDoc].Segments._sentenceCurr].Source.Split(new char[] { ' ', '"', '\'', ';', ':', ',', '.', '(', ')', '!', '{', '}', '[', ']', '&', '/', '\\' }, StringSplitOptions.RemoveEmptyEntries);
                            strArray = textArray2;
                            num2 = 0;
                            num4 = strArray.Length - 1;
                            num5 = num2;
                            while (num5 <= num4)
                            {
                                string str7 = strArray[num5];
                                if (str7.Length != 0)
                                {
                                    // Each word is used as a prefix filter on the term column.
                                    // Only the first returned row is examined, so other entries
                                    // sharing that prefix are not checked in this pass.
                                    DataRow[] rowArray = this._terminologyTable.Select("term like '" + str7 + "%'");
                                    if (rowArray.Length != 0)
                                    {
                                        string str8;
                                        string str9;
                                        if (this._trackedTermCaseSensitive)
                                        {
                                            str8 = rowArray[0]["term"].ToString();
                                            str9 = rowArray[0]["gloss"].ToString();
                                        }
                                        else
                                        {
                                            str8 = rowArray[0]["term"].ToString().ToLower();
                                            str9 = rowArray[0]["gloss"].ToString().ToLower();
                                        }
                                        // The matched row's whole term, not just the word, must
                                        // occur in the source. Example: the word "cat" finding the
                                        // row "category" counts only if "category" appears in the
                                        // source and its gloss is missing from the target.
                                        if (((str5.Contains(str8) && !this.WrtbSCTarget.IsTextEmpty) && (!str3.Contains(str9) && !str.Contains(rowArray[0]["term"].ToString()))) && flag)
                                        {
                                            str = rowArray[0]["term"].ToString();
                                            str2 = rowArray[0]["gloss"].ToString();
                                            flag = false;
                                        }
                                        else if (((str5.Contains(str8) && !this.WrtbSCTarget.IsTextEmpty) && (!str3.Contains(str9) && !str.Contains(rowArray[0]["term"].ToString()))) && !flag)
                                        {
                                            str = str + ", " + rowArray[0]["term"].ToString();
                                            str2 = str2 + ", " + rowArray[0]["gloss"].ToString();
                                        }
                                    }
                                }
                                num5++;
                            }
                        }
                        else
                        {
                            // For unspaced languages, every character that is not a delimiter
                            // becomes a one-character prefix filter. Single quotes are doubled so
                            // that the filter expression stays well formed.
                            char[] chArray = new char[] { ' ', '"', '\'', ';', ':', ',', '.', '(', ')', '!', '{', '}', '[', ']', '&', '/', '\\' };
                            char[] chArray2 = this._Documents[this._curDoc].Segments[this._Documents[this._curDoc].Segments._sentenceCurr].Source.ToCharArray();
                            num5 = 0;
                            while (num5 < chArray2.Length)
                            {
                                char ch = chArray2[num5];
                                bool flag2 = true;
                                char[] chArray3 = chArray;
                                // Scans the whole delimiter list. A match clears `flag2`, so that
                                // character is not looked up.
                                for (num3 = 0; num3 < chArray3.Length; num3++)
                                {
                                    if (chArray3[num3] == ch)
                                    {
                                        flag2 = false;
                                    }
                                }
                                if (flag2)
                                {
                                    DataRow[] rowArray2 = this._terminologyTable.Select("term like '" + ch.ToString().Replace("'", "''") + "%'");
                                    if (rowArray2.Length != 0)
                                    {
                                        string str10;
                                        string str11;
                                        if (this._trackedTermCaseSensitive)
                                        {
                                            str10 = rowArray2[0]["term"].ToString();
                                            str11 = rowArray2[0]["gloss"].ToString();
                                        }
                                        else
                                        {
                                            str10 = rowArray2[0]["term"].ToString().ToLower();
                                            str11 = rowArray2[0]["gloss"].ToString().ToLower();
                                        }
                                        // This branch has no check against the already-collected
                                        // list. The same term can therefore be listed once for
                                        // each character that leads to it. The target is
                                        // lowercased here regardless of the case setting.
                                        if (((str5.Contains(str10) && !this.WrtbSCTarget.IsTextEmpty) && !str3.ToLower().Contains(str11)) && flag)
                                        {
                                            str = rowArray2[0]["term"].ToString();
                                            str2 = rowArray2[0]["gloss"].ToString();
                                            flag = false;
                                        }
                                        else if (((str5.Contains(str10) && !this.WrtbSCTarget.IsTextEmpty) && !str3.ToLower().Contains(str11)) && !flag)
                                        {
                                            str = str + ", " + rowArray2[0]["term"].ToString();
                                            str2 = str2 + ", " + rowArray2[0]["gloss"].ToString();
                                        }
                                    }
                                }
                                num5++;
                            }
                        }
                    }
                    // `flag` false means at least one violation was collected.
                    if (!flag)
                    {
                        // `_decision` is reset before the dialog opens. The dialog gets this form,
                        // and `_decision` is read back after it closes. When it is true, the
                        // segment is marked unfinished and the unfinished indicators and
                        // statistics are refreshed.
                        this._decision = false;
                        RulesViolation violation = new RulesViolation(this, "Terminology violation:", str + " = " + str2);
                        violation.ShowDialog(this);
                        if (this._decision)
                        {
                            this._Documents[this._curDoc].Segments[this._Documents[this._curDoc].Segments._sentenceCurr].Unfinished = true;
                            this.CheckUnfinished();
                            this.CheckFlag();
                            this.UpdateUnfinishedStats();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns every local row of the term table for a full language-pair name. The table name
        /// comes from the corrected abbreviation of the pair. Any query failure yields the empty
        /// "TerminologyTable".
        /// </summary>
        private DataTable GetManageTerminologyCe(string currLang)
        {
            SqlCeConnection openCon = this.GetTermConCE();
            SqlCeCommand selectCommand = null;
            SqlCeDataAdapter adapter = new SqlCeDataAdapter();
            DataTable dataTable = new DataTable("TerminologyTable");
            string srcLang = LanguageConversion.GetLanguageCode(LanguageConversion.GetSourceFromFullPair(currLang));
            string tarLang = LanguageConversion.GetLanguageCode(LanguageConversion.GetTargetFromFullPair(currLang));
            currLang = LanguageConversion.LanguageCodeCorrection(LanguageConversion.GetAbbreviatedFromFullPair(currLang));
            // `{0}` is later replaced by the table name. The username literal is the same one the
            // local insert in `InsertIntoTerm` writes.
            string format = "SELECT * FROM {0} WHERE Username = '10000'";
            // When the corrected abbreviation equals "cucu" (any case), rows are also narrowed by
            // the pair's source and target language codes.
            if (currLang.ToLower() == "cucu")
            {
                format = format + " and srclang = '" + srcLang + "' and tarlang = '" + tarLang + "'";
            }
            string text3 = string.Format(format, currLang);
            try
            {
                selectCommand = new SqlCeCommand(text3, openCon);
                adapter.SelectCommand = selectCommand;
                // `Fill` opens the closed connection itself and closes it again when done.
                adapter.Fill(dataTable);
                return dataTable;
            }
            catch (Exception)
            {
                return dataTable;
            }
        }

        /// <summary>
        /// Server counterpart of `GetManageTerminologyCe`. It restricts rows to the current
        /// enterprise user name, with single quotes doubled (a null name becomes empty), and
        /// fetches them through `_fsRes.GetTermDataTable`. It has no try block, so failures reach
        /// the caller.
        /// </summary>
        private DataTable GetManageTerminologySrvr(string lang)
        {
            DataTable dataTable = new DataTable("TerminologyTable");
            string str2 = "";
            string srcLang = LanguageConversion.GetLanguageCode(LanguageConversion.GetSourceFromFullPair(lang));
            string tarLang = LanguageConversion.GetLanguageCode(LanguageConversion.GetTargetFromFullPair(lang));
            lang = LanguageConversion.LanguageCodeCorrection(LanguageConversion.GetAbbreviatedFromFullPair(lang));
            str2 = "SELECT * FROM {0} where username = '" + (this._enterpriseSettings.UserName ?? "").Replace("'", "''") + "'";
            if (lang.ToLower() == "cucu")
            {
                str2 = str2 + " and srclang = '" + srcLang + "' and tarlang = '" + tarLang + "'";
            }
            string text2 = string.Format(str2, lang);
            return this._fsRes.GetTermDataTable(text2, false);
        }

        public void GetUserTerminology()
        {
            this.GetUserTerminology(this._curDoc);
        }

        /// <summary>
        /// A document that is not in `_Documents` falls back to the current document.
        /// </summary>
        public void GetUserTerminology(Document doc)
        {
            int curdoc = this._Documents.IndexOf(doc);
            if (curdoc < 0)
            {
                curdoc = this._curDoc;
            }
            this.GetUserTerminology(curdoc);
        }

        /// <summary>
        /// Starts an asynchronous terminology load for a document index. An out-of-range index
        /// falls back to the current document.
        /// </summary>
        public void GetUserTerminology(int docNumber)
        {
            if ((docNumber >= this._Documents.Count) || (docNumber < 0))
            {
                docNumber = this._curDoc;
            }
            // Calls from other threads are marshalled synchronously onto the UI thread, because
            // the worker and its completion handler are driven from there.
            if (this.InvokeRequired)
            {
                base.Invoke(new System.Action<int>(this.GetUserTerminology), new object[] { docNumber });
            }
            else
            {
                // If a load is already running, the new index is parked and cancellation is
                // requested. `Thread.Sleep(0)` only yields the time slice, so the worker is
                // normally still busy below. The completion handler then starts the parked
                // request.
                if (this.GetTerminologybackgroundWorker.IsBusy)
                {
                    this._pendingTermDoc = docNumber;
                    this.GetTerminologybackgroundWorker.CancelAsync();
                    Thread.Sleep(0);
                }
                try
                {
                    if (!this.GetTerminologybackgroundWorker.IsBusy)
                    {
                        this.GetTerminologybackgroundWorker.RunWorkerAsync(docNumber);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Worker body. It records its own thread in `_termBgThread` for the duration and resolves
        /// the document index from the argument. A missing or non-integer argument falls back to
        /// `_curDoc`. It then reads from the server or from local SQL CE. The helpers set
        /// `e.Result` themselves.
        /// </summary>
        private void GetTerminologybackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            int num;
            BackgroundWorker worker = sender as BackgroundWorker;
            this._termBgThread = Thread.CurrentThread;
            object obj2 = e.Argument;
            if (obj2 != null)
            {
                try
                {
                    num = (int) e.Argument;
                }
                catch (Exception)
                {
                    num = this._curDoc;
                }
            }
            else
            {
                num = this._curDoc;
            }
            // Only the table name comes from document `num`. The helpers read locales and filters
            // from `_curDoc`.
            string abbreviatedFromDoc = this.GetAbbreviatedFromDoc(this._Documents[num]);
            if (this._enterpriseSettings._tmAndTermServer)
            {
                this.GetUserTerminologySrvr(abbreviatedFromDoc, worker, e);
            }
            else
            {
                this.GetUserTerminologyCe(abbreviatedFromDoc, worker, e);
            }
            this._termBgThread = null;
        }

        /// <summary>
        /// Runs on the UI thread after the worker ends. A parked request takes priority: it is
        /// cleared and restarted, and this run's result is not applied.
        /// </summary>
        private void GetTerminologybackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this._pendingTermDoc >= 0)
            {
                int pending = this._pendingTermDoc;
                this._pendingTermDoc = -1;
                this.GetUserTerminology(pending);
                return;
            }
            // A result is applied only when the worker raised no error and produced a table.
            // Otherwise the previous table is kept.
            if ((e.Error == null) && (e.Result != null))
            {
                try
                {
                    this._terminologyTable = (DataTable) e.Result;
                    if (this._terminologyTable == null)
                    {
                        this._usePersonalTerminology = false;
                    }
                    else
                    {
                        try
                        {
                            // With a document loaded that has segments, and no load in progress,
                            // the current segment is marked not parsed so `ParseTerminology`
                            // processes it again against the new table. Tracked terms are
                            // refreshed only if highlighting is on.
                            if (((this._Documents[this._curDoc].SrcText != "") && (this._Documents[this._curDoc].Segments.Count > 0)) && !this._loading)
                            {
                                this._Documents[this._curDoc].Segments[this._Documents[this._curDoc].Segments._sentenceCurr].IsParsed = false;
                                this.ParseTerminology(false);
                                if (this._highlightTerminology)
                                {
                                    this.UpdateTrackedTerms();
                                }
                            }
                            else
                            {
                                // During document loading, this clears the `_loading` flag and
                                // refreshes tracked terms without reparsing.
                                this._loading = false;
                                this.UpdateTrackedTerms();
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                catch (Exception)
                {
                    // A failed cast leaves an empty table, so later lookups find no rows instead
                    // of failing.
                    this._terminologyTable = new DataTable("TerminologyTable");
                }
            }
        }

        /// <summary>
        /// Reads the local term rows for the worker. The table name is `currLang`, the language
        /// codes come from the current document's locales, and the rows belong to the fixed local
        /// username. An empty `currLang` or a failed query leaves `e.Result` as an empty
        /// "TerminologyTable".
        /// </summary>
        private void GetUserTerminologyCe(string currLang, BackgroundWorker worker, DoWorkEventArgs e)
        {
            SqlCeConnection openCon = this.GetTermConCE();
            SqlCeCommand selectCommand = null;
            SqlCeDataAdapter adapter = new SqlCeDataAdapter();
            string srcLang = LanguageConversion.GetLanguageCodeFromLocale(this._Documents[this._curDoc].SrcLocale);
            string tarLang = LanguageConversion.GetLanguageCodeFromLocale(this._Documents[this._curDoc].TarLocale);
            DataTable dataTable = new DataTable("TerminologyTable");
            string format = "SELECT ID, Term, Gloss, Definition, Locale, Domain, Client, Notes, Source, POS, TermType, Project FROM {0} where Username = '10000'";
            if (currLang.ToLower() == "cucu")
            {
                format = format + " and srclang = '" + srcLang + "' and tarlang = '" + tarLang + "'";
            }
            if ((this._Documents[this._curDoc].ProjectFilter != null) && (this._Documents[this._curDoc].ProjectFilter != ""))
            {
                // Each non-empty filter string is pasted verbatim between the parentheses of an IN
                // list, so it must already be a comma-separated SQL value list.
                format = format + " and project in (" + this._Documents[this._curDoc].ProjectFilter + ")";
            }
            if ((this._Documents[this._curDoc].LocaleFilter != null) && (this._Documents[this._curDoc].LocaleFilter != ""))
            {
                format = format + " and locale in (" + this._Documents[this._curDoc].LocaleFilter + ")";
            }
            if ((this._Documents[this._curDoc].DomainFilter != null) && (this._Documents[this._curDoc].DomainFilter != ""))
            {
                format = format + " and domain in (" + this._Documents[this._curDoc].DomainFilter + ")";
            }
            if ((this._Documents[this._curDoc].ClientFilter != null) && (this._Documents[this._curDoc].ClientFilter != ""))
            {
                format = format + " and client in (" + this._Documents[this._curDoc].ClientFilter + ")";
            }
            // Newest IDs come first.
            format = format + " order by Id DESC";
            string text2 = string.Format(format, currLang);
            try
            {
                if (currLang != "")
                {
                    selectCommand = new SqlCeCommand(text2, openCon);
                    adapter.SelectCommand = selectCommand;
                    adapter.Fill(dataTable);
                    // The connection is closed explicitly after the fill.
                    openCon.Close();
                }
            }
            catch (Exception)
            {
            }
            e.Result = dataTable;
        }

        /// <summary>
        /// Server version of the worker read. It takes rows of every user that has a non-null
        /// username, with the same language and filter clauses and no ordering. A fetch that throws
        /// yields an empty table named "Terminology", which differs from the local table name.
        /// </summary>
        private void GetUserTerminologySrvr(string lang, BackgroundWorker worker, DoWorkEventArgs e)
        {
            string str = "";
            string srcLang = LanguageConversion.GetLanguageCodeFromLocale(this._Documents[this._curDoc].SrcLocale);
            string tarLang = LanguageConversion.GetLanguageCodeFromLocale(this._Documents[this._curDoc].TarLocale);
            str = "SELECT ID, Term, Gloss, Definition, Locale, Domain, Client, Notes, Source, POS, TermType, Project FROM {0} where username is not null";
            if (lang.ToLower() == "cucu")
            {
                str = str + " and srclang = '" + srcLang + "' and tarlang = '" + tarLang + "'";
            }
            if ((this._Documents[this._curDoc].ProjectFilter != null) && (this._Documents[this._curDoc].ProjectFilter != ""))
            {
                str = str + " and project in (" + this._Documents[this._curDoc].ProjectFilter + ")";
            }
            if ((this._Documents[this._curDoc].LocaleFilter != null) && (this._Documents[this._curDoc].LocaleFilter != ""))
            {
                str = str + " and locale in (" + this._Documents[this._curDoc].LocaleFilter + ")";
            }
            if ((this._Documents[this._curDoc].DomainFilter != null) && (this._Documents[this._curDoc].DomainFilter != ""))
            {
                str = str + " and domain in (" + this._Documents[this._curDoc].DomainFilter + ")";
            }
            if ((this._Documents[this._curDoc].ClientFilter != null) && (this._Documents[this._curDoc].ClientFilter != ""))
            {
                str = str + " and client in (" + this._Documents[this._curDoc].ClientFilter + ")";
            }
            string text2 = string.Format(str, lang);
            DataTable result = null;
            try
            {
                result = this._fsRes.GetTermDataTable(text2, true);
            }
            catch (Exception)
            {
                result = new DataTable("Terminology");
            }
            e.Result = result;
        }

        /// <summary>
        /// Chooses the server or the local store from the same enterprise setting that the
        /// background load uses.
        /// </summary>
        public DataTable GetManageTerminology(string fullPair)
        {
            if (this._enterpriseSettings._tmAndTermServer)
            {
                return this.GetManageTerminologySrvr(fullPair);
            }
            return this.GetManageTerminologyCe(fullPair);
        }

        /// <summary>
        /// Adds one term to the current document's language-pair table. A missing definition
        /// defaults to the translation. The insert happens only when the document has segments or
        /// `notAlign` is false. For example, an empty document with `notAlign` true inserts
        /// nothing.
        /// </summary>
        public void InsertIntoTerm(string term, string translation, string locale, string domain, string PoS, string TermType, string definition, string client, string project, string source, string notes, bool notAlign)
        {
            string abbreviatedFromDoc = this.GetAbbreviatedFromDoc(this._Documents[this._curDoc]);
            if ((definition == null) || (definition == ""))
            {
                definition = translation;
            }
            // Only the document's own `Project` is normalised to empty. The value written comes
            // from the `project` argument.
            if (this._Documents[this._curDoc].Project == null)
            {
                this._Documents[this._curDoc].Project = "";
            }
            if ((this._Documents[this._curDoc].Segments.Count > 0) || !notAlign)
            {
                if (this._enterpriseSettings._tmAndTermServer)
                {
                    // On the server path, every text field except the language codes and username
                    // is passed through `XMLUtilities.SanitizeXmlString`. The term is sent as a
                    // one-item list inside a `TransferObject`.
                    TransferObject.Term term2 = new TransferObject.Term
                    {
                        Tablename = abbreviatedFromDoc,
                        Client = XMLUtilities.SanitizeXmlString(client),
                        Domain = XMLUtilities.SanitizeXmlString(domain),
                        tErm = XMLUtilities.SanitizeXmlString(term),
                        Gloss = XMLUtilities.SanitizeXmlString(translation),
                        Definition = XMLUtilities.SanitizeXmlString(definition),
                        Locale = XMLUtilities.SanitizeXmlString(locale),
                        Notes = XMLUtilities.SanitizeXmlString(notes),
                        Pos = XMLUtilities.SanitizeXmlString(PoS),
                        Project = XMLUtilities.SanitizeXmlString(project),
                        Source = XMLUtilities.SanitizeXmlString(source),
                        SrcLang = LanguageConversion.GetLanguageCodeFromLocale(this._Documents[this._curDoc].SrcLocale),
                        TarLang = LanguageConversion.GetLanguageCodeFromLocale(this._Documents[this._curDoc].TarLocale),
                        TermType = XMLUtilities.SanitizeXmlString(TermType),
                        Username = this._enterpriseSettings.UserName
                    };
                    List<TransferObject.Term> list = new List<TransferObject.Term>();
                    list.Add(term2);
                    TransferObject.TransferObject to = new TransferObject.TransferObject
                    {
                        TermList = list
                    };
                    string text4 = this._fsRes.InsertTerms(to);
                    // Only these three exact reply strings produce a message. Any other reply is
                    // treated as success.
                    if (text4 == "Unable to connect to Server")
                    {
                        MessageBox.Show(Form.ActiveForm != null ? Form.ActiveForm : this, "Unable to connect to Server", "Error");
                    }
                    if (text4 == "License exceeded")
                    {
                        MessageBox.Show(Form.ActiveForm != null ? Form.ActiveForm : this, "License exceeded", "Error");
                    }
                    if (text4 == "Server error")
                    {
                        MessageBox.Show(Form.ActiveForm != null ? Form.ActiveForm : this, "Server error", "Error");
                    }
                }
                else
                {
                    // The local path uses a parameterised insert into the pair's table. The table
                    // name is concatenated, the values are bound. The username is the same fixed
                    // value the local reads filter on, so the new row shows up in later loads.
                    SqlCeConnection openCon = this.GetTermConCE();
                    try
                    {
                        SqlCeCommand command = new SqlCeCommand("insert into " + abbreviatedFromDoc + " (Term, Gloss, Definition, UserName, Locale, Domain, Project, PoS, TermType, Client, Source, Notes, SrcLang, TarLang) values (@term, @gloss, @definition, @username, @locale, @domain, @project, @pos, @termtype, @client, @source, @notes, @srclang, @tarlang)", openCon);
                        command.Parameters.AddWithValue("@term", term);
                        command.Parameters.AddWithValue("@gloss", translation);
                        command.Parameters.AddWithValue("@definition", definition);
                        command.Parameters.AddWithValue("@username", "10000");
                        command.Parameters.AddWithValue("@locale", locale);
                        command.Parameters.AddWithValue("@domain", domain);
                        command.Parameters.AddWithValue("@project", project);
                        command.Parameters.AddWithValue("@pos", PoS);
                        command.Parameters.AddWithValue("@termtype", TermType);
                        command.Parameters.AddWithValue("@client", client);
                        command.Parameters.AddWithValue("@source", source);
                        command.Parameters.AddWithValue("@notes", notes);
                        command.Parameters.AddWithValue("@srclang", LanguageConversion.GetLanguageCodeFromLocale(this._Documents[this._curDoc].SrcLocale));
                        command.Parameters.AddWithValue("@tarlang", LanguageConversion.GetLanguageCodeFromLocale(this._Documents[this._curDoc].TarLocale));
                        // The connection is opened explicitly because `ExecuteNonQuery` needs an
                        // open connection, unlike `Fill`.
                        openCon.Open();
                        command.ExecuteNonQuery();
                        openCon.Close();
                        command.Dispose();
                    }
                    catch (Exception exception)
                    {
                        // A failure is shown to the user and the term is not stored.
                        MessageBox.Show(Form.ActiveForm != null ? Form.ActiveForm : this, exception.Message, "Error");
                    }
                    openCon.Dispose();
                }
            }
        }

        /// <summary>
        /// Fills `_langList` with the fixed set of language pairs, which all pair English with
        /// another language in both directions. The product type is read first because it decides
        /// whether the professional view is applied.
        /// </summary>
        private void InitializeLanguages()
        {
            this.SetProductFromDB();
            string[] collection = new string[] { "English -> Arabic", "English -> Bengali", "English -> Bulgarian", "English -> Chinese Simplified", "English -> Chinese Traditional", "English -> Croatian", "English -> Czech", "English -> Danish", "English -> Dari", "English -> Dutch", "English -> Farsi", "English -> Finnish", "English -> French", "English -> German", "English -> Greek", "English -> Hebrew", "English -> Hindi", "English -> Hungarian", "English -> Indonesian", "English -> Italian", "English -> Japanese", "English -> Korean", "English -> Mongolian", "English -> Norwegian Bokmål", "English -> Norwegian Nynorsk", "English -> Pashto", "English -> Persian", "English -> Polish", "English -> Portuguese", "English -> Romanian", "English -> Russian", "English -> Slovak", "English -> Spanish", "English -> Swahili", "English -> Swedish", "English -> Tagalog", "English -> Thai", "English -> Turkish", "English -> Ukrainian", "English -> Urdu", "English -> Urdu Rom", "English -> Vietnamese", "Arabic -> English", "Bengali -> English", "Bulgarian -> English", "Chinese Simplified -> English", "Chinese Traditional -> English", "Croatian -> English", "Czech -> English", "Danish -> English", "Dari -> English", "Dutch -> English", "Farsi -> English", "Finnish -> English", "French -> English", "German -> English", "Greek -> English", "Hebrew -> English", "Hindi -> English", "Hungarian -> English", "Indonesian -> English", "Italian -> English", "Japanese -> English", "Korean -> English", "Mongolian -> English", "Norwegian Bokmål -> English", "Norwegian Nynorsk -> English", "Pashto -> English", "Persian -> English", "Polish -> English", "Portuguese -> English", "Romanian -> English", "Russian -> English", "Slovak -> English", "Spanish -> English", "Swahili -> English", "Swedish -> English", "Tagalog -> English", "Thai -> English", "Turkish -> English", "Ukrainian -> English", "Urdu -> English", "Urdu Rom -> English", "Vietnamese -> English" };
            this._langList.AddRange(collection);
            if (this._productType == FluencyTypeIdE.Enterprise)
            {
                this.ProfessionalView();
            }
        }

        /// <summary>
        /// Sets `_productType` from the first row of the local Authorize table. A row whose expiry
        /// text starts with the fixed marker compared below becomes `EnterpriseTrial`. Otherwise
        /// the Enterprise column selects `Enterprise` or `Professional`.
        /// </summary>
        public void SetProductFromDB()
        {
            SqlCeConnection openCon = this.AuthorizeCon();
            SqlCeCommand command = null;
            SqlCeDataReader reader = null;
            string s = "";
            bool flag = false;
            try
            {
                command = new SqlCeCommand("SELECT * FROM Authorize", openCon);
                openCon.Open();
                reader = command.ExecuteReader();
                if (reader.Read())
                {
                    flag = (bool) reader["Enterprise"];
                    try
                    {
                        // An unreadable expiry value falls back to the current time's text, which
                        // never matches the marker.
                        s = reader["ExpireDate"].ToString();
                    }
                    catch (Exception)
                    {
                        s = DateTime.Now.ToString();
                    }
                }
                try
                {
                    // With no row, or with expiry text shorter than 8 characters, `Substring`
                    // throws. That is caught and the method returns with `_productType` unchanged.
                    if (s.Substring(0, 8) == "1/1/1900")
                    {
                        s = "01/01/2030";
                        this._productType = FluencyTypeIdE.EnterpriseTrial;
                    }
                    else if (flag)
                    {
                        this._productType = FluencyTypeIdE.Enterprise;
                    }
                    else
                    {
                        this._productType = FluencyTypeIdE.Professional;
                    }
                    return;
                }
                catch (Exception)
                {
                    return;
                }
            }
            catch (Exception exception9)
            {
                Exception exception3 = exception9;
                // Messages are owned by the active form when there is one, otherwise by this form.
                Form activeForm = Form.ActiveForm;
                if (activeForm == null)
                {
                    activeForm = this;
                    if (this == null)
                    {
                        activeForm = this._splash.Visible ? this._splash : this;
                    }
                }
                Form form = activeForm;
                // The message is chosen by matching text in the exception. A version-mismatch
                // trace, a missing file or table, and anything else each get their own dialog.
                if (exception3.ToString().Contains("SqlServerCe.NativeMethods.CheckVersionMismatch"))
                {
                    form.ShowMessageBox("Fluency has detected an error in its database\nsystem. This is typically caused by having multiple\nversions of SQL CE Compact edition installed on the\ncomputer. Fluency uses SQL CE 3.5 SP2. Please\ncontact support@vendor.example for tips on how\nto resolve this issue.", "SQL CE Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else if (exception3.ToString().Contains("database file cannot be found") || exception3.ToString().Contains("specified table does not exist"))
                {
                    form.ShowMessageBox("Some of Fluency's database files appear to be missing or corrupt.\n\nPlease contact support@vendor.example for help on this issue.", "Missing files", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    form.ShowMessageBox("Windows is blocking access to some of Fluency's files.\n\nPlease download and run the \"Fluency Repair Tool\" from:\nhttp://www.vendor.example/products/fluency-downloads.html", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                // Every failure also sends an error report containing the stack trace, message,
                // product, application version and OS.
                string message = exception3.StackTrace + " " + exception3.Message + "\n" + this._product.ToString() + "\n" + Application.ProductVersion.ToString() + " OS:" + this._os;
                this.SendErrorReport(message, false);
            }
            finally
            {
                // The connection is closed on every path, including the early returns.
                openCon.Close();
            }
        }

        /// <summary>
        /// Exposes whether a terminology load is still running, so callers can tell that
        /// `_terminologyTable` may yet be replaced.
        /// </summary>
        public bool TerminologyBGWorkerIsBusy
        {
            get
            {
                return this.GetTerminologybackgroundWorker.IsBusy;
            }
        }
    }
}
