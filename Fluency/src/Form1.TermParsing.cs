/*
 * Gives the main form its terminology features: typing suggestions in the target editor and term
 * parsing of source segments. TermWheelSearchM fills a background worker's result from auto-text,
 * tracked translations and the personal terminology table; its completion handler either replaces
 * the typed fragment directly or shows a popup whose handlers replace it. ParseTerminology parses
 * the segment at once or via parseTextBackgroundWorker, and ParseSegment picks a routine by
 * language pair name. The word-window helpers consume _segment from its front, recording each step
 * in the document's parse, gloss and source marks, and search the personal table before the SQL CE
 * dictionary tables.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Diagnostics;
using System.Threading;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Deployment.Application;
using System.Security.Policy;

using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Data.SQLite;

using NHunspell;
using Microsoft.Office.Interop.Word;

using NetOffice.WordApi;
using NetOffice.WordApi.Enums;
using NetOffice.Tools;
using NetOffice.Exceptions;
using Excel = NetOffice.ExcelApi;
using NetOffice.ExcelApi.Enums;
using NetOffice.PowerPointApi;
using UnofficialToolKit;
using Interop.CustRes;
using WSLanguages;
using Fluency.Definitions;
using FileAssociations;
using Fluency.Dialogs;
using TranslationDocs;
using System.Speech.Synthesis;
using System.Speech;
using Fluency.Controls;
using ChromiumCEF;


using PublisherModel;

using PaletteMode = Fluency.ELTENIAColorTable.PaletteMode;


namespace Fluency
{
    public partial class Form1 : Form, IDualDocSerchable
    {
        #region Terminology functions

        /// <summary>
        /// Gathers suggestions for text into e.Result; when no branch stores anything the result
        /// stays null. Auto-text is tried first, and terminology is searched only when auto-text
        /// produced no candidates. A single candidate is stored bare to request direct replacement,
        /// while several are followed by an empty pair so the completion handler shows a popup. In
        /// each pair First is the fragment to replace and Second is the replacement text.
        /// </summary>
        private void TermWheelSearchM(string text, DoWorkEventArgs e)
        {
            List<StringPair> suggestions = new List<StringPair>();
            bool suggestOn = true;
            try
            {
                // === AutoText Suggestions ===
                if (_autoText.Count > 0)
                {
                    // The fragment is the last space-separated token; when the text ends in a
                    // space that token is empty, so the whole trimmed text is used instead. For
                    // 'see you tom' the fragment is 'tom'; for 'see you ' it is 'see you'.
                    string lastString = "";
                    string[] splitString = text.Split(' ');
                    if (splitString.Length > 0 && splitString[splitString.Length - 1].Trim() != "")
                        lastString = splitString[splitString.Length - 1].Trim();
                    else
                        lastString = text.Trim();

                    for (int i = 0; i < _autoText.Count; i++)
                    {
                        // An entry matches when its key starts with the fragment or when the
                        // fragment ends with the key. An empty fragment is a prefix of every key,
                        // so every entry matches it.
                        if (_autoText[i].First.StartsWith(lastString))
                        {
                            suggestions.Add(new StringPair(_autoText[i].First, _autoText[i].Second));
                        }
                        else if (lastString.EndsWith(_autoText[i].First))
                            suggestions.Add(new StringPair(_autoText[i].First, _autoText[i].Second));
                    }


                    // One match means direct replacement only when _replaceAutoText is set and the
                    // fragment has more than one character; fragments of one character or less
                    // store no result at all, yet still block the terminology search because
                    // candidates exist.
                    if (suggestions.Count == 1 && _replaceAutoText && lastString.Length > 1)
                    {
                        e.Result = suggestions;
                    }
                    else if (lastString.Length > 1 && suggestions.Count > 0)
                    {
                        // The empty pair is a list marker: it pushes the count above one so the
                        // completion handler shows the popup even for a single match, and it
                        // appears there as an empty item.
                        suggestions.Add(new StringPair("", ""));
                        e.Result = suggestions;
                    }
                }

                // === Tracked Translation and Terminology Suggestions ===
                if (_suggestTerms && text.Trim().Length > 1 && suggestions.Count == 0)
                {
                    // Tracked translations are matched case-sensitively against the whole text
                    // with trailing spaces and newlines removed, and are stored lowercased as both
                    // fragment and replacement.
                    for (int i = 0; i < _Documents[_curDoc].TrackTrans.Count; i++)
                    {
                        if (_Documents[_curDoc].TrackTrans[i].StartsWith(text.TrimEnd(new char[] { ' ', '\n' })))
                        {
                            suggestions.Add(new StringPair(_Documents[_curDoc].TrackTrans[i].ToLower(), _Documents[_curDoc].TrackTrans[i].ToLower()));
                        }
                    }

                    // With exactly one tracked match, more than four characters typed and
                    // _replaceSuggestTerms set, the glossary query below is skipped so that single
                    // match stays alone for direct replacement.
                    if (suggestions.Count == 1 && text.Trim().Length > 4 && _replaceSuggestTerms) //don't fix to early or exact match might fail
                    {
                        suggestOn = false; //no else, must track
                    }
                    else if (suggestions.Count < 4 && suggestOn)
                    {
                        // With fewer than four candidates, personal entries whose Gloss column
                        // starts with the text are added; the text is trimmed of trailing spaces
                        // and line breaks and passed through Utilities.AppDoubler before being
                        // placed in the quoted filter.
                        DataRow[] dr =
                            _terminologyTable.Select("Gloss like '" + Utilities.AppDoubler(text.TrimEnd(new char[] { ' ', '\n', '\r' })) + "%'");

                        if (dr.Length > 0)
                        {
                            for (int i = 0; i < dr.Length; i++)
                            {
                                // Rows are added only while the list holds fewer than seven
                                // entries, so tracked and glossary candidates together are capped
                                // at seven before the marker is appended.
                                if (suggestions.Count < 7)
                                    suggestions.Add(
                                        new StringPair(
                                            dr[i]["gloss"].ToString().ToLower(),
                                            dr[i]["gloss"].ToString().ToLower()));
                                else
                                    break;
                            }
                        }
                    }

                    // The same single-match rule decides again, now after the glossary rows: one
                    // candidate, more than four characters typed and _replaceSuggestTerms set give
                    // a bare list for direct replacement.
                    if (suggestions.Count == 1 && text.Trim().Length > 4 && _replaceSuggestTerms) //don't fix to early or exact match might fail
                    {
                        e.Result = suggestions;
                    }
                    else if (suggestions.Count > 0)
                    {
                        // Otherwise the marker is added and entries with a replacement text
                        // already seen are dropped, keeping the first, so a term found both as
                        // tracked translation and as gloss appears once.
                        suggestions.Add(new StringPair("", ""));
                        List<StringPair> finals = new List<StringPair>();
                        foreach (StringPair item in suggestions)
                        {
                            StringPair thisPair = item;
                            bool foundMatch = false;
                            foreach (StringPair check in finals)
                            {
                                StringPair checkPair = check;
                                if (checkPair.Second == thisPair.Second)
                                    foundMatch = true;
                            }
                            if (!foundMatch)
                                finals.Add(thisPair);
                        }
                        e.Result = finals;
                    }
                }
            }
            catch
            {
                // If anything above throws, the candidates collected so far are still returned,
                // with the marker added and duplicates removed as in the normal path.
                if (suggestions.Count > 0)
                {
                    suggestions.Add(new StringPair("", ""));
                    List<StringPair> finals = new List<StringPair>();
                    foreach (StringPair item in suggestions)
                    {
                        StringPair thisPair = item;
                        bool foundMatch = false;
                        foreach (StringPair check in finals)
                        {
                            StringPair checkPair = check;
                            if (checkPair.Second == thisPair.Second)
                                foundMatch = true;
                        }
                        if (!foundMatch)
                            finals.Add(thisPair);
                    }
                    e.Result = finals;
                }
            }
        }

        /// <summary>
        /// Applies the suggestion search result to the target editor WrtbSCTarget; a null result
        /// does nothing.
        /// </summary>
        private void TermWheelSearch_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Result != null)
            {

                try
                {
                    // A result that is not a suggestion list is replaced by an empty list.
                    _wheelSuggest = (List<StringPair>)e.Result;
                }
                catch
                {
                    _wheelSuggest = new List<StringPair>();
                }

                try
                {
                    // More than one entry means a choice is offered in a popup; a single entry,
                    // the bare match from the search, is applied directly.
                    if (_wheelSuggest.Count > 1)
                    {

                        // A popup is built only while the editor's third-level parent holds fewer
                        // than two controls; the added popup raises that count, so no second popup
                        // is stacked on an open one until its handlers dispose it.
                        if (WrtbSCTarget.Parent.Parent.Parent.Controls.Count < 2)
                        {
                            ListBox templist = new ListBox();

                            // Items are de-duplicated by display text, so a list index need not
                            // line up with _wheelSuggest; TermtempList_Click looks the text up.
                            for (int i = 0; i < _wheelSuggest.Count; i++)
                            {
                                if (!templist.Items.Contains(_wheelSuggest[i].Second))
                                    templist.Items.Add(_wheelSuggest[i].Second);
                            }
                            templist.TabStop = false;
                            templist.Click += new EventHandler(TermtempList_Click);
                            templist.KeyDown += new KeyEventHandler(TermtempList_KeyDown);

                            int Pos; int PosY;
                            // The popup is anchored at the position TerTextPosToPix returns for
                            // (1, -1, -1), 45 below its Y value; in right-to-left layout its left
                            // edge is mirrored against the editor width.
                            WrtbSCTarget.TerTextPosToPix(1, -1, -1, out Pos, out PosY);

                            templist.Name = "Term";
                            templist.Top = PosY + 45;

                            if (WrtbSCTarget.RightToLeftExpected == RightToLeft.No)
                                templist.Left = Pos;
                            else
                                templist.Left = WrtbSCTarget.Width - Pos - templist.Width;
                            templist.Height = 50;
                            templist.Width = 160;
                            templist.HorizontalScrollbar = true;

                            if (WrtbSCTarget.Parent.Parent.Parent.Controls.Count > 1)
                                WrtbSCTarget.Parent.Parent.Parent.Controls.RemoveAt(0);

                            WrtbSCTarget.Parent.Parent.Parent.Controls.Add(templist);
                            templist.BringToFront();
                        }
                    }
                    else
                    {
                        WrtbSCTarget.BeginUpdate();
                        int startPos; int startPosY = -1;
                        // startPos from GetTerCursorPos serves as a character offset into Text;
                        // the text before it, trimmed at the end, is what the fragment must match.
                        WrtbSCTarget.GetTerCursorPos(out startPos, ref startPosY);
                        string txt = WrtbSCTarget.Text.Substring(0, startPos).TrimEnd();

                        // The fragment is shortened from its end one character at a time until the
                        // text before the cursor ends with it, and the shortening is written back
                        // into the stored pair. For fragment 'recieve' with 'rec' typed and
                        // startPos 3, 'recieve', 'reciev' and so on are tried until 'rec' matches;
                        // the search then starts at 3 minus 3, selects characters 0 to 2 and
                        // replaces them. If no prefix matches, nothing changes.
                        while (_wheelSuggest[0].First.Length > 0)
                        {
                            if (txt.EndsWith(_wheelSuggest[0].First))
                            {
                                WrtbSCTarget.Select((WrtbSCTarget.Text).IndexOf(_wheelSuggest[0].First, (startPos - _wheelSuggest[0].First.Length)), _wheelSuggest[0].First.Length);
                                WrtbSCTarget.SelectedText = _wheelSuggest[0].Second;
                                break;
                            }
                            else
                            {
                                _wheelSuggest[0].First = _wheelSuggest[0].First.Remove(_wheelSuggest[0].First.Length - 1, 1);
                            }
                        }

                        WrtbSCTarget.RightToLeft = WrtbSCTarget.RightToLeftExpected;
                        WrtbSCTarget.EndUpdate();
                    }
                }
                catch
                {
                    // Any failure, such as an empty list reaching the index-zero access, still
                    // ends the editor update.
                    WrtbSCTarget.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Return and Tab both accept the highlighted item through the click handler; Escape
        /// disposes the popup without replacing anything and returns focus to the editor.
        /// </summary>
        private void TermtempList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                TermtempList_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                ((ListBox)sender).Dispose();
                WrtbSCTarget.Focus();
            }
            else if (e.KeyCode == Keys.Tab)
            {
                TermtempList_Click(sender, e);
            }
        }

        /// <summary>
        /// Applies the chosen popup item like the direct-replacement branch of the completion
        /// handler, but compares case-insensitively, and afterwards always disposes the popup and
        /// refocuses the editor.
        /// </summary>
        void TermtempList_Click(object sender, EventArgs e)
        {
            ListBox templist = sender as ListBox;
            WrtbSCTarget.BeginUpdate();
            try
            {
                int startPos; int startPosY = -1;
                WrtbSCTarget.GetTerCursorPos(out startPos, ref startPosY);
                string txt = WrtbSCTarget.Text.Substring(0, startPos);
                // The selected item is looked up in _wheelSuggest by its display text, because the
                // popup drops entries with duplicate display text.
                int selIDX = _wheelSuggest.FindIndex(p => p.Second == (string)templist.SelectedItem);

                // Choosing the empty marker item finds a pair with empty text; for the marker its
                // fragment is empty, so the loop does not run and nothing is replaced.
                while (_wheelSuggest[selIDX].First.Length > 0)
                {
                    if (txt.ToLower().EndsWith(_wheelSuggest[selIDX].First.ToLower()))
                    {
                        // The lowercased text is searched from startPos minus the fragment length:
                        // with 'Hou' before a cursor at 10 and fragment 'hou', the search starts
                        // at 7 and selects three characters there.
                        WrtbSCTarget.Select((WrtbSCTarget.Text.ToLower()).IndexOf(_wheelSuggest[selIDX].First.ToLower(), (startPos - _wheelSuggest[selIDX].First.Length)), _wheelSuggest[selIDX].First.Length);
                        WrtbSCTarget.SelectedText = _wheelSuggest[selIDX].Second;
                        break;
                    }
                    else
                    {
                        _wheelSuggest[selIDX].First = _wheelSuggest[selIDX].First.Remove(_wheelSuggest[selIDX].First.Length - 1, 1);
                    }
                }

                WrtbSCTarget.RightToLeft = WrtbSCTarget.RightToLeftExpected;
            }
            catch
            {
            }
            WrtbSCTarget.EndUpdate();
            templist.Dispose();
            // The caret offset is read before Focus and written back afterwards, so the caret
            // keeps the position it had before focusing.
            int curpos = WrtbSCTarget.SelectionStart;
            WrtbSCTarget.Focus();
            WrtbSCTarget.SelectionStart = curpos;
            // _targetPosition is set to -1 after every click, whether or not a replacement was
            // made.
            _targetPosition = -1;
        }



        /// <summary>
        /// Calls GetUserTerminology only when the current document has source text and at least one
        /// segment; otherwise it does nothing.
        /// </summary>
        private void ReparseTerminology(object sender, EventArgs e)
        {
            if (_Documents[_curDoc].SrcText != "" && _Documents[_curDoc].Segments.Count > 0)
            {
                GetUserTerminology();
            }
        }

        /// <summary>
        /// Clears the gloss and parses the terminology
        /// of the current segment.
        /// </summary>
        /// <param name="firstSegment">True to parse at once and close the load status; otherwise the segment is parsed in the background</param>
        public void ParseTerminology(bool firstSegment)
        {
            try
            {
                try
                {
                    // Clearing the gloss grid is best effort; a failure here does not stop
                    // parsing.
                    dgvGloss.Rows.Clear();
                }
                catch
                {
                }

                // For the first segment, parsing runs synchronously, then marks the segments ready
                // and applies the highlight, but only when _parseCon is open; the load status
                // window _ldStatus is closed and disposed whether or not the connection was open.
                if (firstSegment)
                {
                    if (_parseCon.State == ConnectionState.Open)
                    {
                        ParseSegment(_Documents[_curDoc].LanguagePair);
                        _Documents[_curDoc].Segments.MarkReady();
                        SetTerminologyHighlight();
                    }
                    _ldStatus.Close();
                    _ldStatus.Dispose();
                }
                else
                {
                    // Later segments are parsed in the background only when the current segment is
                    // unparsed and _parseCon is open. The worker starts only if idle and both the
                    // gloss tab and all-resources menu items are checked; otherwise a cancel is
                    // requested, which makes a running parse report false.
                    if (!_Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].IsParsed
                            && _parseCon.State == ConnectionState.Open)
                    {
                        //check if already running
                        if (!parseTextBackgroundWorker.IsBusy
                            && showGlossTabtoolStripMenuItem.Checked && showAllResourcesToolStripMenuItem.Checked)
                            parseTextBackgroundWorker.RunWorkerAsync();
                        else
                            parseTextBackgroundWorker.CancelAsync();
                    }
                    else
                    {
                        // An already parsed segment, or a closed connection, only gets its
                        // highlight refreshed.
                        SetTerminologyHighlight();
                    }
                }
            }
            catch
            {
                // Any exception above is reported in a general error box owned by the active form,
                // or this form when none is active.
                MessageBox.Show(Form.ActiveForm ?? this, "Error loading Terminology.\n\nYou may want to save your work and then restart the program.", "Unknown Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region parsing
        //background process to get terms for a segment
        private void parseTextBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Get the BackgroundWorker that raised this event.
            BackgroundWorker worker = sender as BackgroundWorker;
            // Start the time-consuming operation.
            ProcessSegment(worker, e);
        }

        private void parseTextBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// ProcessSegment reports a pending cancellation as a false result rather than by setting
        /// e.Cancel, so a cancelled parse reaches the else branch with false and leaves the markers
        /// untouched. A worker exception is shown by its message.
        /// </summary>
        private void parseTextBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(Form.ActiveForm ?? this, e.Error.Message);
            }
            else if (e.Cancelled)
            {
                // Do nothing
                return;
            }
            else
            {
                try
                {
                    bool foundTerm = (bool)e.Result;

                    if (foundTerm)
                    {
                        //now set marker
                        _Documents[_curDoc].Segments.MarkReady();
                        SetTerminologyHighlight();
                    }
                }
                catch (Exception ex)
                {
                    // Only a failure whose text contains the index-out-of-range message raises a
                    // warning; other failures while applying the result are ignored.
                    if (ex.ToString().Contains("Index was out of range"))
                        MessageBox.Show(Form.ActiveForm ?? this, 
                            "Fluency instability detected. You may want to save your progress before continuing.",
                            CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Process the result.
            }
        }

        //workload per worker
        void ProcessSegment(BackgroundWorker worker, DoWorkEventArgs e)
        {
            // The parse always runs to completion; CancellationPending is checked only afterwards,
            // and a pending cancel turns any result into false so the completion handler skips
            // marking and highlighting.
            DateTime sTimer = DateTime.Now;
            bool result = false;

            result = ParseSegment(_Documents[_curDoc].LanguagePair);

            DateTime fTimer = DateTime.Now;
            TimeSpan Timer = fTimer.Subtract(sTimer);
            if (worker.CancellationPending)
            {
                result = false;
                e.Result = result;
            }
            else
                e.Result = result;
        }

        /// <summary>
        /// Clears the current segment's marks, then routes by the full language pair name to a
        /// parsing routine and returns its result; the background completion marks the segments
        /// ready only on true. A pair without a case returns false after the clear.
        /// </summary>
        bool ParseSegment(string pair)
        {
            bool isActive = false;
            // selDict is the abbreviated form of the pair, passed to the routines that take a
            // dictionary name.
            string selDict = LanguageConversion.GetAbbreviatedFromFullPair(pair);
            _Documents[_curDoc].Segments.ClearCurrent();
            switch (pair)
            {
                case "Custom -> Custom":
                    // Custom pairs pick their routine by source locale: a language code of zh or
                    // ja, compared in lowercase, uses AsCustomTran, and any other uses CustomTran.
                    if (LanguageConversion.GetLanguageCodeFromLocale(_Documents[_curDoc].SrcLocale).ToLower() == "zh" ||
                        LanguageConversion.GetLanguageCodeFromLocale(_Documents[_curDoc].SrcLocale).ToLower() == "ja")
                        isActive = AsCustomTran();
                    else
                        isActive = CustomTran();
                    break;
                //ForeignEn
                case "Arabic -> English":
                    // Most foreign-to-English pairs share ForeignEnTran with the abbreviated pair;
                    // Chinese and Japanese sources use ZhJpEnTran, Thai uses ThaiEnTran, and
                    // French, German, Hungarian, Korean and Russian have routines taking no
                    // dictionary name.
                    isActive = ForeignEnTran(selDict);
                    break;
                case "Bengali -> English":
                    isActive = ForeignEnTran(selDict);
                    break;
                case "Bulgarian -> English":
                    isActive = ForeignEnTran(selDict);
                    break;
                case "Chinese Simplified -> English":
                    isActive = ZhJpEnTran(selDict);
                    break;
                case "Chinese Traditional -> English":
                    isActive = ZhJpEnTran(selDict);
                    break;
                case "Croatian -> English":
                    isActive = ForeignEnTran(selDict);
                    break;
                case "Czech -> English":
                    isActive = ForeignEnTran(selDict);
                    break;
                case "Danish -> English":
                    isActive = ForeignEnTran(selDict);
                    break;
                case "Dutch -> English":
                    isActive = ForeignEnTran(selDict);
                    break;
                case "Farsi -> English":
                    isActive = ForeignEnTran(selDict);
                    break;
                case "Finnish -> English":
                    isActive = ForeignEnTran(selDict);
                    break;
                case "French -> English":
                    isActive = FrEnTran();
                    break;
                case "German -> English":
                    isActive = DeEnTran();
                    break;
                case "Greek -> English":
                    isActive = ForeignEnTran(selDict);
                    break;
                case "Hebrew -> English":
                    isActive = ForeignEnTran(selDict);
                    break;
                case "Hindi -> English":
                    isActive = ForeignEnTran(selDict);
                    break;
                case "Hungarian -> English":
                    isActive = HuEnTran();
                    break;
                case "Indonesian -> English":
                    isActive = ForeignEnTran(selDict);
                    break;
                case "Italian -> English":
                    isActive = ForeignEnTran(selDict);
                    break;
                case "Japanese -> English":
                    isActive = ZhJpEnTran(selDict);
                    break;
                case "Korean -> English":
                    isActive = KoEnTran();
                    break;
                case "Mongolian -> English":
                    isActive = ForeignEnTran(selDict);
                    break;
                case "Norwegian Bokmål -> English":
                case "Norwegian Nynorsk -> English":
                    // Both Norwegian variants share one dictionary: NnEn or NbEn inside the
                    // abbreviation is rewritten to NoEn.
                    isActive = ForeignEnTran(selDict.Replace("NnEn", "NoEn").Replace("NbEn", "NoEn"));
                    break;
                case "Pashto -> English":
                    isActive = ForeignEnTran(selDict);
                    break;
                case "Polish -> English":
                    isActive = ForeignEnTran(selDict);
                    break;
                case "Portuguese -> English":
                    isActive = ForeignEnTran(selDict);
                    break;
                case "Romanian -> English":
                    isActive = ForeignEnTran(selDict);
                    break;
                case "Russian -> English":
                    isActive = RuEnTran();
                    break;
                case "Slovak -> English":
                    isActive = ForeignEnTran(selDict);
                    break;
                case "Spanish -> English":
                    isActive = ForeignEnTran(selDict);
                    break;
                case "Swahili -> English":
                    isActive = ForeignEnTran(selDict);
                    break;
                case "Swedish -> English":
                    isActive = ForeignEnTran(selDict);
                    break;
                case "Tagalog -> English":
                    isActive = ForeignEnTran(selDict);
                    break;
                case "Thai -> English":
                    isActive = ThaiEnTran(selDict);
                    break;
                case "Turkish -> English":
                    isActive = ForeignEnTran(selDict);
                    break;
                case "Ukrainian -> English":
                    isActive = ForeignEnTran(selDict);
                    break;
                case "Urdu -> English":
                    isActive = ForeignEnTran(selDict);
                    break;
                case "Urdu Rom -> English":
                    isActive = ForeignEnTran(selDict);
                    break;
                case "Vietnamese -> English":
                    isActive = ForeignEnTran(selDict);
                    break;
                //EnForeign
                case "English -> Arabic":
                    // Every English-to-foreign pair, including Chinese, Japanese, Korean and Thai
                    // targets, uses EnForeignTran with the abbreviated pair.
                    isActive = EnForeignTran(selDict);
                    break;
                case "English -> Bengali":
                    isActive = EnForeignTran(selDict);
                    break;
                case "English -> Bulgarian":
                    isActive = EnForeignTran(selDict);
                    break;
                case "English -> Chinese Simplified":
                    isActive = EnForeignTran(selDict);
                    break;
                case "English -> Chinese Traditional":
                    isActive = EnForeignTran(selDict);
                    break;
                case "English -> Croatian":
                    isActive = EnForeignTran(selDict);
                    break;
                case "English -> Czech":
                    isActive = EnForeignTran(selDict);
                    break;
                case "English -> Danish":
                    isActive = EnForeignTran(selDict);
                    break;
                case "English -> Dutch":
                    isActive = EnForeignTran(selDict);
                    break;
                case "English -> Farsi":
                    isActive = EnForeignTran(selDict);
                    break;
                case "English -> Finnish":
                    isActive = EnForeignTran(selDict);
                    break;
                case "English -> French":
                    isActive = EnForeignTran(selDict);
                    break;
                case "English -> German":
                    isActive = EnForeignTran(selDict);
                    break;
                case "English -> Greek":
                    isActive = EnForeignTran(selDict);
                    break;
                case "English -> Hebrew":
                    isActive = EnForeignTran(selDict);
                    break;
                case "English -> Hindi":
                    isActive = EnForeignTran(selDict);
                    break;
                case "English -> Hungarian":
                    isActive = EnForeignTran(selDict);
                    break;
                case "English -> Indonesian":
                    isActive = EnForeignTran(selDict);
                    break;
                case "English -> Italian":
                    isActive = EnForeignTran(selDict);
                    break;
                case "English -> Japanese":
                    isActive = EnForeignTran(selDict);
                    break;
                case "English -> Korean":
                    isActive = EnForeignTran(selDict);
                    break;
                case "English -> Mongolian":
                    isActive = EnForeignTran(selDict);
                    break;
                case "English -> Norwegian Bokmål":
                case "English -> Norwegian Nynorsk":
                    // As for the reverse direction, EnNn or EnNb is rewritten to EnNo so both
                    // Norwegian targets share one dictionary.
                    isActive = EnForeignTran(selDict.Replace("EnNn", "EnNo").Replace("EnNb", "EnNo"));
                    break;
                case "English -> Pashto":
                    isActive = EnForeignTran(selDict);
                    break;
                case "English -> Polish":
                    isActive = EnForeignTran(selDict);
                    break;
                case "English -> Portuguese":
                    isActive = EnForeignTran(selDict);
                    break;
                case "English -> Romanian":
                    isActive = EnForeignTran(selDict);
                    break;
                case "English -> Russian":
                    isActive = EnForeignTran(selDict);
                    break;
                case "English -> Slovak":
                    isActive = EnForeignTran(selDict);
                    break;
                case "English -> Spanish":
                    isActive = EnForeignTran(selDict);
                    break;
                case "English -> Swahili":
                    isActive = EnForeignTran(selDict);
                    break;
                case "English -> Swedish":
                    isActive = EnForeignTran(selDict);
                    break;
                case "English -> Tagalog":
                    isActive = EnForeignTran(selDict);
                    break;
                case "English -> Thai":
                    isActive = EnForeignTran(selDict);
                    break;
                case "English -> Turkish":
                    isActive = EnForeignTran(selDict);
                    break;
                case "English -> Ukrainian":
                    isActive = EnForeignTran(selDict);
                    break;
                case "English -> Urdu":
                    isActive = EnForeignTran(selDict);
                    break;
                case "English -> Urdu Rom":
                    isActive = EnForeignTran(selDict);
                    break;
                case "English -> Vietnamese":
                    isActive = EnForeignTran(selDict);
                    break;
                default:
                    break;
            }

            return isActive;
        }

        /// <summary>
        /// Returns the first word of _segment without consuming it, after stripping leading spaces,
        /// newlines, tabs and carriage returns from _segment. Each stripped character is written as
        /// a space to the parse and gloss marks and passed to UpdateSourceMarks as 1, just as
        /// CaptureParse passes the number of characters it removes. For '  Haus ist' two characters
        /// are stripped and 'Haus' is returned; with no later whitespace the whole remainder is
        /// returned.
        /// </summary>
        string GetSingleWord()
        {
            string tempSub = "";
            int idx = 0;
            bool foundWord = false;
            while (_segment.Length > 0 && (_segment[0] == Convert.ToChar(" ") || _segment[0] == Convert.ToChar("\n") || _segment[0] == Convert.ToChar("\t") || _segment[0] == Convert.ToChar("\r")))
            {
                _Documents[_curDoc].Segments.UpdateParseMarks("", " ");
                _Documents[_curDoc].Segments.UpdateGlossMarks("", " ");
                _Documents[_curDoc].Segments.UpdateSourceMarks(1, false);
                _segment = _segment.Remove(0, 1);
            }

            while (idx < _segment.Length && foundWord == false)
            {
                if (_segment[idx] == Convert.ToChar(" ") || _segment[idx] == Convert.ToChar("\n") || _segment[idx] == Convert.ToChar("\t") || _segment[idx] == Convert.ToChar("\r"))
                {
                    tempSub = _segment.Substring(0, idx);
                    foundWord = true;
                }
                idx++;
            }
            if (foundWord == false)
            {
                tempSub = _segment;
            }
            return tempSub;
        }

        /// <summary>
        /// Returns, without consuming, the first wordCount words of _segment, after stripping
        /// leading spaces and newlines, but not tabs or carriage returns, with the same mark
        /// updates as GetSingleWord.
        /// </summary>
        string GetMultiWords(int wordCount)
        {
            string tempSub = "";
            int idx = 0;
            int spaceCount = 0;
            bool foundSeg = false;
            while (_segment.Length > 0 && (_segment[0] == Convert.ToChar(" ") || _segment[0] == Convert.ToChar("\n")))
            {
                _Documents[_curDoc].Segments.UpdateParseMarks("", " ");
                _Documents[_curDoc].Segments.UpdateGlossMarks("", " ");
                _Documents[_curDoc].Segments.UpdateSourceMarks(1, false);
                _segment = _segment.Remove(0, 1);
            }

            while (idx < _segment.Length && foundSeg == false)
            {
                if (_segment[idx] == Convert.ToChar(" "))
                {
                    spaceCount++;
                }
                // Each space counts as one boundary, so a run of spaces counts several times,
                // while a newline or tab ends the window at once. For 'New York City is big' with
                // wordCount 3 the third space is at index 13, giving 'New York City'; with too few
                // boundaries the whole remainder is returned.
                if (_segment[idx] == Convert.ToChar("\n") || _segment[idx] == Convert.ToChar("\t"))
                {
                    spaceCount = wordCount;
                }
                if (spaceCount == wordCount)
                {
                    tempSub = _segment.Substring(0, idx);
                    foundSeg = true;
                }
                idx++;
            }
            if (foundSeg == false)
            {
                tempSub = _segment;
            }
            return tempSub;
        }

        //main driver to covert from foreign to English
        bool ParseSwitch(string selDict)
        {
            // Tries to match a multi-word term at the front of _segment and, on success, records
            // and consumes it; returns true only then. One-word segments, or those whose first
            // word yields no lookup result, return false having consumed at most leading
            // whitespace.
            string tempSub = "";
            string exactTemp = "";
            string PSR = "";
            bool found = false;
            int wordCount = 1;
            if (Words.WordCountGeneric(_segment.Trim()) > 1)
            {
                tempSub = GetSingleWord();
                tempSub += " ";
                // The first word plus a trailing space goes through the prefix lookup; the window
                // search below runs only when SubSwitch returns something for it.
                PSR = SubSwitch(selDict, tempSub, false);

                if (PSR != "")
                {
                    wordCount = _parseWordCount;
                    PSR = "";
                    // The window starts at _parseWordCount words; a segment under six words uses
                    // its full word count, one over six uses its full count only when a prefix
                    // lookup on its first six words succeeds, and exactly six keeps
                    // _parseWordCount.
                    if (Words.WordCountGeneric(_segment.Trim()) < 6)
                    {
                        wordCount = Words.WordCountGeneric(_segment.Trim());
                    }
                    else if (Words.WordCountGeneric(_segment.Trim()) > 6)
                    {
                        PSR = SubSwitch(selDict, GetMultiWords(6), false);
                        if (PSR != "") wordCount = Words.WordCountGeneric(_segment.Trim());
                    }
                    // Exact lookups shrink the window by one word per pass, down to two words, and
                    // the first hit is captured. For the five-word 'New York City is big', five
                    // and four words are tried before 'New York City' matches.
                    while (wordCount > 1 && !found)
                    {
                        tempSub = GetMultiWords(wordCount);
                        // For RuEn commas are cut from the window before the lookup, but
                        // CaptureParse still consumes the window's original length, so the commas
                        // leave _segment as well.
                        if (selDict == "RuEn")
                        {
                            exactTemp = CutComma(tempSub);
                        }
                        else
                        {
                            exactTemp = tempSub;
                        }
                        PSR = SubSwitch(selDict, exactTemp, true);
                        if (PSR != "")
                        {
                            CaptureParse(PSR, exactTemp, tempSub.Length);
                            found = true;
                        }
                        wordCount--;
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// Looks a phrase up after QueryCleaner: first in the personal table when enabled and
        /// non-empty, exactly or by prefix per the exact flag, then in the selDict table if nothing
        /// was found and nonAlpha matches. When nonAlpha does not match, the cleaned phrase itself
        /// is returned, even over a personal-table hit. An empty string means no match.
        /// </summary>
        string SubSwitch(string selDict, string subSentence, bool exact)
        {
            string tempGlossRef = "";
            subSentence = QueryCleaner(subSentence);
            if (_usePersonalTerminology && _terminologyTable != null && _terminologyTable.Rows.Count > 0)
            {
                if (exact)
                {
                    tempGlossRef = ExactTerminologyMatch(subSentence.Trim());
                }
                else
                {
                    tempGlossRef = FuzzyTerminologyMatch(subSentence);
                }
            }
            if (tempGlossRef == "" && nonAlpha.IsMatch(subSentence))
            {
                if (exact)
                {
                    tempGlossRef = ExactMatch("Gloss", selDict, "Term", subSentence);
                }
                else
                {
                    tempGlossRef = FuzzyMatch("Gloss", selDict, "Term", subSentence);
                }
            }
            else if (!nonAlpha.IsMatch(subSentence))
                tempGlossRef = subSentence;
            return tempGlossRef;
        }

        /// <summary>
        /// Records a match: the matched phrase goes to the parse marks, the gloss plus a space to
        /// the gloss marks, and orgLength with true to the source marks, then orgLength characters
        /// leave the front of _segment. orgLength is the window length before any comma cutting, so
        /// it can exceed the phrase length.
        /// </summary>
        void CaptureParse(string word, string subSentence, int orgLength)
        {
            _Documents[_curDoc].Segments.UpdateParseMarks(subSentence, "");
            _Documents[_curDoc].Segments.UpdateGlossMarks(word, " ");
            _Documents[_curDoc].Segments.UpdateSourceMarks(orgLength, true);
            // A length past the end empties _segment instead of throwing.
            if (orgLength <= _segment.Length)
                _segment = _segment.Remove(0, orgLength);
            else
                _segment = "";
        }

        /// <summary>
        /// Exact personal lookup on the lowercased term; each matching row's third column is
        /// prefixed with '*' and joined with '; ', so rows with glosses car and auto give '*car;
        /// *auto'. An empty term returns an empty string without querying.
        /// </summary>
        string ExactTerminologyMatch(string term)
        {
            string tempGlossRef = "";
            if (term.Length > 0)
            {
                DataRow[] dr =
                    _terminologyTable.Select("Term = '" + Utilities.AppDoubler(term.ToLower()) + "'");

                for (int i = 0; i < dr.Length; i++ )
                {
                    tempGlossRef += "*" + dr[i][2].ToString() + "; ";
                }
                if (tempGlossRef.Length > 0)
                    tempGlossRef = tempGlossRef.Substring(0, tempGlossRef.Length - 2);
            }
            return tempGlossRef;
        }

        string FuzzyTerminologyMatch(string term)
        {
            string tempGlossRef = "";

            // Prefix personal lookup with the same output format as ExactTerminologyMatch, but the
            // term is not lowercased; '%' characters are removed before '%' is appended for the
            // pattern. A filter that DataTable.Select rejects yields an empty string.
            term = term.Replace("%", "");

            string where = "Term like '" + Utilities.AppDoubler(term) + "%'";
            try
            {
                 DataRow[] dr =
                    _terminologyTable.Select(where);

                for (int i = 0; i < dr.Length; i++)
                {
                    tempGlossRef += "*" + dr[i][2].ToString() + "; ";
                }
                if (tempGlossRef.Length > 0)
                    tempGlossRef = tempGlossRef.Substring(0, tempGlossRef.Length - 2);
            }
            catch
            {
            }


            return tempGlossRef;
        }

        /// <summary>
        /// Exact dictionary lookup returning the value column of the first row whose column equals
        /// the trimmed phrase. Table and column names are concatenated into the SQL, while the
        /// phrase is bound as a parameter; failures give an empty string.
        /// </summary>
        string ExactMatch(string value, string dict, string column, string phrase)
        {
            //column const is "Term"
            string tempGlossRef = "";
            phrase = phrase.Trim();
            try
            {
                // Pivot through English for table cucu in BilingualPlus products: a single-word
                // phrase, counted by the source language's rules, when neither English pairing
                // maps to cucu, is looked up source-to-English, and a hit is looked up
                // English-to-target. If the pivot yields nothing, the normal lookup below runs
                // against cucu.
                if (dict == "cucu"
                    && (_productType == Products.FluencyTypeIdE.BilingualPlusCT || _productType == Products.FluencyTypeIdE.BilingualPlus))
                {
                    if (Words.WordCountSpecific(LanguageConversion.GetLanguageCodeFromLocale(_Documents[_curDoc].SrcLocale), phrase) == 1
                        && LanguageConversion.GetIntegratedFromAbbreviated("En" + LanguageConversion.GetLanguageCodeFromLocaleSpecific(_Documents[_curDoc].SrcLocale)) != "cucu"
                        && LanguageConversion.GetIntegratedFromAbbreviated("En" + LanguageConversion.GetLanguageCodeFromLocaleSpecific(_Documents[_curDoc].TarLocale)) != "cucu")
                    {
                        tempGlossRef = ExactMatchCustom("Gloss", LanguageConversion.GetIntegratedFromAbbreviated(LanguageConversion.GetLanguageCodeFromLocaleSpecific(_Documents[_curDoc].SrcLocale) + "en"), "Term", phrase);
                        if (tempGlossRef != "")
                            tempGlossRef = ExactMatchCustom("Gloss", LanguageConversion.GetIntegratedFromAbbreviated("en"+LanguageConversion.GetLanguageCodeFromLocaleSpecific(_Documents[_curDoc].TarLocale)), "Term", tempGlossRef);
                    }
                }
            }
            catch
            {
            }
            // The normal lookup uses _parseCon, opened through OpenParseCon, and runs only when
            // the pivot gave nothing, Fluency terminology is enabled and the phrase is not empty.
            if (_parseCon != null
                    && _useFluencyTerminology
                    && phrase.Length > 0 && tempGlossRef == "")
            {
                SqlCeCommand token = null;
                SqlCeDataReader myReader = null;
                token = new SqlCeCommand("SELECT " + value + " FROM " + dict + " WHERE " + column + " = @phrase", _parseCon);
                token.Parameters.AddWithValue("@phrase", phrase);

                try
                {
                    OpenParseCon();
                    myReader = token.ExecuteReader();
                    if (myReader.Read())
                    {
                        tempGlossRef = myReader[value].ToString();
                    }
                }
                catch
                {
                }
            }
            return tempGlossRef;
        }

        string ExactMatchCustom(string value, string dict, string column, string phrase)
        {
            //column const is "Term"
            string tempGlossRef = "";
            // A separate connection is opened for each call and closed before the method
            // returns.
            SqlCeConnection tDbCon = GetDictConCE(dict);
            // Open sits outside any try, so a failure to open reaches the caller, which from
            // ExactMatch is its empty catch. The connection is opened and closed even when Fluency
            // terminology is off or the phrase is empty.
            tDbCon.Open();
            phrase = phrase.Trim();

            if (_useFluencyTerminology && phrase.Length > 0)
            {
                SqlCeCommand token = null;
                SqlCeDataReader myReader = null;
                token = new SqlCeCommand("SELECT " + value + " FROM " + dict + " WHERE " + column + " = @phrase", tDbCon);
                token.Parameters.AddWithValue("@phrase", phrase);
                try
                {
                    myReader = token.ExecuteReader();
                    if (myReader.Read())
                    {
                        tempGlossRef = myReader[value].ToString();
                    }
                    myReader.Dispose();
                }
                catch { }
                token.Dispose();
            }
            tDbCon.Close();
            tDbCon.Dispose();
            return tempGlossRef;
        }

        /// <summary>
        /// Prefix dictionary lookup on _parseCon: the trimmed text plus '%' is bound as the LIKE
        /// parameter and the first returned row wins; with no ORDER BY, which row that is depends
        /// on the database. Errors give an empty string.
        /// </summary>
        string FuzzyMatch(string value, string dict, string column, string subSentence)
        {
            //column const is "Term"
            string tempGlossRef = "";
            if (_parseCon != null
                && _useFluencyTerminology)
            {
                SqlCeCommand token = null;
                SqlCeDataReader myReader = null;
                token = new SqlCeCommand("SELECT " + value + " FROM " + dict + " WHERE " + column + " like @phrase", _parseCon);
                token.Parameters.AddWithValue("@phrase", subSentence.Trim() + "%");

                try
                {
                    OpenParseCon();
                    myReader = token.ExecuteReader();
                    if (myReader.Read())
                    {
                        tempGlossRef = myReader[value].ToString();
                    }
                }
                catch
                {
                }
            }
            return tempGlossRef;
        }
        #endregion

        /// <summary>
        /// Rebuilds _termsToTrack from scratch: every personal-table term when highlighting and
        /// personal terminology are both on, then the document's TrackTerms, duplicates kept.
        /// Highlighting runs only for a non-empty list; a failure is ignored and leaves the list as
        /// far as it was built.
        /// </summary>
        private void UpdateTrackedTerms()
        {

            if(_Documents[_curDoc] != null && _Documents[_curDoc].Segments.Count > 0)
            {
                try
                {
                   

                        _termsToTrack = new List<string>();

                        if ( _highlightTerminology &&  _usePersonalTerminology)
                        {
                            DataRow dr;
                            for (int i = 0; i < _terminologyTable.Rows.Count; i++)
                            {
                                dr = _terminologyTable.Rows[i];

                                _termsToTrack.Add(dr["term"].ToString());
                            }
                        }

                        foreach (string item in _Documents[_curDoc].TrackTerms)
                        {
                            _termsToTrack.Add(item);
                        }

                        if (_termsToTrack.Count > 0)
                        {
                            DoTermHighlight();
                        }
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Highlights the tracked terms in the current sentence, _sentenceCurr, through the
        /// overload taking a sentence index, true and the list; it does nothing without a document,
        /// segments or terms to track.
        /// </summary>
        public void DoTermHighlight()
        {
            if (_Documents[_curDoc] != null && _Documents[_curDoc].Segments.Count > 0 && _termsToTrack.Count > 0)
            {
                DoTermHighlight(_Documents[_curDoc].Segments._sentenceCurr, true, _termsToTrack);
            }
        }

        #endregion
    }
}
