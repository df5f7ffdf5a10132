/*
 * Splits the current document's source text into translation segments and prepares the editor for
 * translating them, along with small helpers that clean text for searches and memory lookups.
 * StartTranslation wraps StartTran, which shows the document settings dialog and, on OK, registers
 * the document in the project, opens a dictionary connection and segments the text. Table-based
 * dialog documents go through ParseDialog and all others through ParseEndOfSentences; ParseDialog
 * falls back to ParseEndOfSentences when it finds no table. Segmentation is followed by TM
 * scanning, machine translation, word counting and user-interface setup. All of these work on the
 * shared _Documents[_curDoc] entry, the WrtbSource editor and the _sentBreak and _sentExcept rule
 * lists, and segment offsets are positions that SrcText and the editor are expected to share.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using WordApi = NetOffice.WordApi;
using Excel = NetOffice.ExcelApi;
using System.Data.SqlServerCe;
using System.Data.SQLite;
using tern.lib;
using System.Deployment.Application;
using FileAssociations;
using LateBindingApi.Core;
using System.Data.Odbc;

namespace Fluency
{
    public partial class Form1
    {
        #region Parse

        /// <summary>
        /// Does nothing unless AccountCurrent returns true. Otherwise it locks the source pane,
        /// runs the whole set-up in StartTran and switches the view to translation mode. It then
        /// fills in the spell-check label, but only when the settings dialog was accepted, spell
        /// checking is on, the source is not empty and a Hunspell file is known for the target
        /// locale.
        /// </summary>
        private void StartTranslation()
        {
            if (AccountCurrent())
            {
                // The loading flag stays set while StartTran and the view switch run, and it is
                // cleared again at the end of this block.
                _loadingDocument = true;
                WrtbSource.ReadOnly = true;
                StartTran();
                TimerMode = true;
                ViewModes(true);

                if (Form.IsUsable(_docSettings) && _docSettings.DialogResult == DialogResult.OK)
                {
                    WrtbSource.SelectionStart = 0;
                    if (_useSpellCheck == true && WrtbSource.IsTextEmpty != true)
                    {
                        if (LanguageConversion.GetHunspellFile(_Documents[_curDoc].TarLocale) != "")
                        {
                            // The label is built from the target name of the language pair with
                            // only its first character upper-cased. For a pair whose target part
                            // is "spanish", it reads "Spell Check: Spanish".
                            lblSpellCheck.Text = "Spell Check: " + LanguageConversion.GetTargetFromFullPair(_Documents[_curDoc].LanguagePair)[0].ToString().ToUpper() + LanguageConversion.GetTargetFromFullPair(_Documents[_curDoc].LanguagePair).Substring(1);
                            // A custom target name is swapped for the language taken from the
                            // target locale, capitalized the same way.
                            if (lblSpellCheck.Text.Contains("Custom"))
                                lblSpellCheck.Text = "Spell Check: " + LanguageConversion.AddCapToFirstLetter(LanguageConversion.GetLanguageFromLocale(_Documents[_curDoc].TarLocale));
                        }
                    }
                }
                _loadingDocument = false;
            }
        }

        /// <summary>
        /// Shows the DocumentSettings dialog modally and saves the configuration whatever the user
        /// chose. The dialog result then selects one of three paths: OK segments and prepares the
        /// document, Yes replaces the current document with the file the dialog names, and any
        /// other result shows the translate button again.
        /// </summary>
        private void StartTran()
        {
            string lan = "";
            _docSettings = new DocumentSettings(this, false, _enterpriseSettings,_fsRes);

            _docSettingsResult = ShowWindowDialog(_docSettings);
            SaveConfig();

            if (_docSettings.DialogResult == DialogResult.OK)
            {

                // When the document is being added to a project, its language pair, path and name,
                // index and open-file entry are recorded in _Project. The statistics are updated
                // before the document is saved and listed among recent files.
                if (_addToProject)
                {
                    StringPair doc = new StringPair(_Documents[_curDoc].FullPath, _Documents[_curDoc].CurrentFilename);

                    _Project.LanguageList.Add(_Documents[_curDoc].LanguagePair);
                    _Project.DocumentList.Add(doc);
                    _Project.CurDoc = _curDoc;
                    _Project.OpenDocuments.Add(_Documents[_curDoc].CurrentFilename);
                    UpdateProjectStats(_Documents[_curDoc].CurrentFilename, _Documents[_curDoc].SourceCount, _Documents[_curDoc].TargetCount, _Documents[_curDoc].Segments.Count, _Documents[_curDoc].Segments.Count, 0, ref _Project);
                    SaveDocument(_Documents[_curDoc], _Documents[_curDoc].FullPath, false);

                    AddToRecent(_Documents[_curDoc].FullPath);
                }


                SetSpecialFont();
                AddToDocumentList();

                // Everything from loading indexes to segmenting is skipped when the source editor
                // holds no text.
                if (WrtbSource.IsTextEmpty != true)
                {
                    CheckRightToLeft();
                    HideButtonsAndMenus();
                    _Documents[_curDoc].TranslationTime = 0;

                    // The previous parse connection is closed before _parseCon is replaced with a
                    // connection for the abbreviated language pair and opened.
                    CloseParseCon();
                    _Documents[_curDoc].LanguagePair = _Documents[_curDoc].LanguagePair;
                    lan = LanguageConversion.AddCapToFirstLetter(LanguageConversion.GetLanguageFromLocale(_Documents[_curDoc].SrcLocale));
                    // The status window's wording depends on the mode. With a TM and terminology
                    // server it mentions personal terminology. On a first run it names the source
                    // language being indexed, and otherwise it shows a general analysis message.
                    if (_enterpriseSettings._tmAndTermServer)
                        _ldStatus = new LoadStatus("Loading personal Terminology...", "");
                    else
                    {
                        if (_firstTime == true)
                            _ldStatus = new LoadStatus("Please wait while Fluency builds indexes for " + lan + "...", "This may take up to 5 minutes the first time a new language is used.");
                        else
                            _ldStatus = new LoadStatus("Please wait while Fluency analyzes your text...", "This may take up to 5 minutes the first time you use a new language.");
                    }

                    _ldStatus.Show(this);
                    _parseCon = GetDictConCE(LanguageConversion.GetAbbreviatedFromFullPair(_Documents[_curDoc].LanguagePair));
                    OpenParseCon();

                    if (_usePersonalTerminology)
                    {
                        GetUserTerminology();
                    }

                    // Only the first-run status message uses the OS name. "vista" is tested before
                    // "7", and any other value of _os falls back to "Windows XP".
                    string os = "Windows XP";
                    if (_os.Contains("vista"))
                        os = "Windows Vista";
                    else if (_os.Contains("7"))
                        os = "Windows 7";
                    if (_firstTime == true)
                        _ldStatus.UpdateStatus("Please wait while Fluency optimizes its databases for " + os, "This may take up to 5 minutes the first time a new language is used.");
                    else
                        _ldStatus.UpdateStatus("Please wait while Fluency analyzes your text", "This may take up to 5 minutes the first time a new language is used.");

                    // Segmentation runs only when the document has no segments yet, so a document
                    // that already carries segments keeps them. Dialog documents are parsed as
                    // tables, and their RTF is then reloaded into the editor because ParseDialog
                    // may have inserted "<BLANK>" placeholders into SrcRtf.
                    if ((_Documents[_curDoc].Segments.Count) == 0)
                    {
                        if (_Documents[_curDoc].IsDialog == true)
                        {
                            ParseDialog();
                            WrtbSource.Rtf = _Documents[_curDoc].SrcRtf;
                        }
                        else
                            ParseEndOfSentences();
                    }

                    _ldStatus.Redraw();

                    // The remaining set-up needs at least one segment, because it reads segment 0
                    // and the current segment. With none, an error is shown and the status window
                    // is closed.
                    if ((_Documents[_curDoc].Segments.Count) > 0)
                    {
                        _ldStatus.Refresh();
                        if (_scanTMs)
                        {
                            // ScanForTMs returns the document that replaces the current entry, so
                            // later steps see the pre-populated targets.
                            _Documents[_curDoc] = ScanForTMs(_prePopTemp, _Documents[_curDoc], false, false, false);
                        }
                        if (_useStandardMT)
                        {
                            MTTran();
                        }
                        _ldStatus.Refresh();
                        CopyNumbersatStart();
                        TranslationFormatInitFromSource();

                        // The source word count is the sum of per-segment counts, using the source
                        // language of the pair so the counting rules match the language.
                        int count = 0;
                        for (int i = 0; i < (_Documents[_curDoc].Segments.Count); i++)
                        {
                            count += Words.WordCountSpecific(LanguageConversion.GetSourceFromFullPair(_Documents[_curDoc].LanguagePair), _Documents[_curDoc].Segments[i].Source);
                        }
                        _Documents[_curDoc].SourceCount = count;
                        // The current segment is set to the first one before the comment,
                        // terminology, highlight, TM-search and placeable steps, which read the
                        // current segment.
                        _Documents[_curDoc].Segments.SetCurrent(0);;
                        ShowComments(_Documents[_curDoc].Segments[0]);
                        ParseTerminology(true);
                        ShowButtonsAndMenus();
                        ShowPreviewButton(_Documents[_curDoc]);

                        CheckUnfinished();
                        CheckFlag();
                        UpdateSentenceHighlight();
                        SearchTMStandard();
                        GetPlaceables(_Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Source);
                        // Both pane captions take the form "Language-Country" built from each
                        // locale, with each part's first letter capitalized.
                        lblSourcePane.Text = "Source Text (" + LanguageConversion.AddCapToFirstLetter(LanguageConversion.GetLanguageFromLocale(_Documents[_curDoc].SrcLocale)) + "-" + LanguageConversion.AddCapToFirstLetter(LanguageConversion.GetCountryFromLocale(_Documents[_curDoc].SrcLocale)) + ")";
                        lblTargetPane.Text = "Target Preview (" + LanguageConversion.AddCapToFirstLetter(LanguageConversion.GetLanguageFromLocale(_Documents[_curDoc].TarLocale)) + "-" + LanguageConversion.AddCapToFirstLetter(LanguageConversion.GetCountryFromLocale(_Documents[_curDoc].TarLocale)) + ")";
                        _ldStatus.Refresh();
                    }
                    else {
                        MessageBox.Show(Form.ActiveForm ?? this, "An error occurred while trying to segment the text.\n\nPlease check to ensure that the document opened\ncorrectly. If it did not, try converting it to\nanother format, for example .doc to .rtf and try\nagain.", CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        _ldStatus.Close();
                    }

                }
            }
            else if (_docSettings.DialogResult == DialogResult.Yes)
            {
                // A Yes result drops the current document and opens the file named by the dialog's
                // fileName in its place.
                RemoveCurrentDocument();
                SwitchDocument(_docSettings.fileName);
            }
            else {
                // Cancelling or closing the dialog without OK or Yes restores the separator and
                // the translate button.
                BTtoolStripSeparator.Visible = true;
                btnTranslate.Visible = true;
            }

        }

        #region Dialog Detection and parsing

        /// <summary>
        /// Re-segments the current document as a dialog table and stores the returned document back
        /// in its slot.
        /// </summary>
        private void ParseDialog()
        {
            _Documents[_curDoc] = ParseDialog(_Documents[_curDoc]);
        }

        /// <summary>
        /// Segments documents laid out as tables, where the first column of each row holds the
        /// source and the cell to its right holds the existing target. The work is done in hidden
        /// editors, so the visible panes are not touched. Each sentence of a source cell becomes a
        /// segment, and its target is the sentence at the same position in the neighbouring cell.
        /// Empty target cells receive a "&lt;BLANK&gt;" placeholder. Any exception clears the
        /// segments, and when no table is found the text is segmented by sentence breaks instead.
        /// </summary>
        private Document ParseDialog(Document document)
        {
            // Here i is the row and j the table index. j is still needed after the loop to tell
            // whether any table was found.
            int i = 0;
            int j = 0;
            bool check = true;
            try
            {
                WSTRichTextBox WrtbSource = new WSTRichTextBox();
                WSTRichTextBox WrtbTarget = new WSTRichTextBox();
                WrtbSource.UseWindow = false;
                WrtbTarget.UseWindow = false;

                WrtbSource.TerSetFlags5(false, 0x2000000); //no tracking changes on dialog source doc
                WrtbSource.Rtf = document.SrcRtf;
                // The outer loop visits tables j = 0, 1, … and the inner loop visits rows while
                // TerPosTable can position at column 0 of row i. A table with no first row stops
                // the scan, so with one table j ends at 2, and with none it ends at 1.
                while (check == true)
                {
                    while (WrtbSource.TerPosTable(j, i, 0, 0, false) == true)
                    {
                        WrtbSource.TerSelectCellText(false);
                        int tableTextLength = WrtbSource.SelectionLength;
                        int selectTextStart = WrtbSource.SelectionStart;
                        List<string> sentences = Sentence.GetSentences(WrtbSource.SelectedText, _sentBreak, _sentExcept, true);
                        int currBreakStart = 0;
                        foreach (string sentence in sentences)
                        {
                            // Segment starts are offsets of each sentence inside the selected
                            // cell, with CRLF counted as one character to match the editor's
                            // positions; passing the end of the previous sentence to IndexOf keeps a
                            // repeated sentence from mapping back to its first occurrence.
                            document.Segments.Add((WrtbSource.SelectionStart + WrtbSource.SelectedText.Replace("\r\n", "\n").IndexOf(sentence, currBreakStart)), sentence.Length);
                            currBreakStart = WrtbSource.SelectedText.Replace("\r\n", "\n").IndexOf(sentence, currBreakStart) + sentence.Length;
                            // The segment just added receives the sentence text as its source.
                            document.Segments[document.Segments.Count - 1].Source = sentence;
                        }
                        i++;
                    }
                    if (i == 0)
                        check = false;
                    j++;
                    i = 0;
                }
                int index;
                // Second pass: for each segment, the cursor is placed on its start to learn its
                // table and row, and then the cell one column to the right is selected as its
                // target.
                if (document.Segments.Count > 0)
                {
                    int sourceRow = 0;
                    int lastSourceRow = -1;
                    int line, column, tableRow, tableColumn;
                    for (int ii = 0; ii < document.Segments.Count; ii++)
                    {
                        WrtbSource.TerAbsToRowCol(document.Segments[ii].Start, out line, out column);
                        WrtbSource.SetTerCursorPos(line, column, false);
                        WrtbSource.TerGetTablePos(out index, out tableRow, out tableColumn);
                        // sourceRow counts how many segments precede this one in the same row, so
                        // that the nth source sentence pairs with the nth target sentence. With
                        // two sentences in one row, the first uses sentences[0] and the second
                        // sentences[1].
                        if (lastSourceRow == tableRow)
                            sourceRow++;
                        else
                            sourceRow = 0;
                        lastSourceRow = tableRow;

                        tableColumn += 1; //moving over one
                        // TerPosTable moves to the same row in the next column before that cell's
                        // text is selected.
                        WrtbSource.TerPosTable(index, tableRow, tableColumn, 0, false);
                        WrtbSource.TerSelectCellText(false); //select second column cell text
                        int tableTextLength = WrtbSource.SelectionLength;
                        int selectTextStart = WrtbSource.SelectionStart;
                        //if the selection has a tab character, move down the start of the selection, do this if people put custom notes in the dialog that they don't want translated
                        if (WrtbSource.SelectedText.IndexOf('\t') > -1 || WrtbSource.SelectedText.IndexOf("<BLANK") > -1)
                        {
                            // If the cell holds "<BLANK>", the selection starts just after the
                            // last one (7 characters); otherwise it starts just after the first
                            // tab. For cell text "note\tHola" the start moves forward by 5. The
                            // length is then reduced by the same shift, so the selection still
                            // ends at the end of the cell.
                            WrtbSource.SelectionStart = (WrtbSource.SelectedText.Replace("\r\n", "\n").IndexOf("<BLANK>") > -1) ? WrtbSource.SelectionStart + WrtbSource.SelectedText.Replace("\r\n", "\n").LastIndexOf("<BLANK>") + 7 : WrtbSource.SelectionStart + WrtbSource.SelectedText.Replace("\r\n", "\n").IndexOf('\t') + 1;
                            WrtbSource.SelectionLength = tableTextLength - (WrtbSource.SelectionStart - selectTextStart);
                            tableTextLength = WrtbSource.SelectionLength;
                            selectTextStart = WrtbSource.SelectionStart;
                        }
                        // An empty target cell gets a 7-character "<BLANK>" placeholder. That
                        // insertion shifts all later text, so segments after the current row must
                        // have their stored Start increased by 7.
                        if (WrtbSource.SelectionLength == 0)
                        {
                            WrtbSource.InsertTerText("<BLANK>", false);
                            int currentRow = tableRow;
                            int nextIndex = ii;
                            // The scan moves forward while segments are still in the same table
                            // row, and those segments keep their start. Each probe adds 7 because
                            // the text has already grown. Shifting begins at the first segment
                            // found outside the row, or at the next index if none was examined.
                            while ((tableRow == currentRow) && (nextIndex + 1 < document.Segments.Count))
                            {
                                nextIndex = nextIndex + 1;
                                WrtbSource.TerAbsToRowCol(document.Segments[nextIndex].Start + 7, out line, out column);
                                WrtbSource.SetTerCursorPos(line, column, false);
                                WrtbSource.TerGetTablePos(out index, out tableRow, out tableColumn);
                            }
                            if (nextIndex == ii)
                                nextIndex = nextIndex + 1;
                            for (int x = nextIndex; x < document.Segments.Count; x++)
                                document.Segments[x].Start = document.Segments[x].Start + 7;
                            // The selection is then placed on the inserted placeholder, so the
                            // segment's target becomes "<BLANK>".
                            WrtbSource.SelectionStart = selectTextStart;
                            WrtbSource.SelectionLength = 7;
                        }
                        else
                        {
                            // The target cell is split with the same rules as the source, and the
                            // sentence at sourceRow is selected. If the target has fewer
                            // sentences, the index fails and the catch below discards every
                            // segment.
                            List<string> sentences = Sentence.GetSentences(WrtbSource.SelectedText, _sentBreak, _sentExcept, true);
                            WrtbSource.SelectionStart = WrtbSource.SelectedText.Replace("\r\n", "\n").IndexOf(sentences[sourceRow]) + WrtbSource.SelectionStart;
                            WrtbSource.SelectionLength = sentences[sourceRow].Length;
                        }
                        // The target's position and length in the source editor are kept for the
                        // preview.
                        document.Segments[ii].TargetTextLength = WrtbSource.SelectionLength;
                        document.Segments[ii].TargetPreviewStart = WrtbSource.SelectionStart;


                        // The plain selected text is passed through the hidden target editor to
                        // get it as RTF for the segment's Target, and that editor is then emptied
                        // for the next segment.
                        WrtbTarget.Text = WrtbSource.SelectedText;
                        document.Segments[ii].Target = WrtbTarget.Rtf;
                        WrtbTarget.Text = "";
                    }
                    document.Segments.SetCurrent(0);
                }
                // SrcText and SrcRtf are taken from the hidden editor, so they include any
                // inserted placeholders and agree with the segment offsets computed above.
                document.SrcText = WrtbSource.Text;
                document.SrcRtf = WrtbSource.Rtf;
            }
            catch { i = 0; j = 0; document.Segments.Clear(); }
            // j stays at 1 or below when no table was found or an exception reset it (dropping the
            // segments already added), and then the document is segmented by sentence breaks instead.
            if (j <= 1)
            {
                MessageBox.Show(Form.ActiveForm ?? this, "No dialog table found/dialog was malformed, parsing as normal document");
                // The fallback segments the whole source text with the form's own editor, because
                // fromProj is false.
                document = ParseEndOfSentences(document, false, 0, document.SrcText.Length);
            }
            return document;
        }



        #endregion

        #region TermBase parsing

        #region untokenized
        /// <summary>
        /// Segments the whole source text of the current document in the visible editor and stores
        /// the result back in its slot.
        /// </summary>
        private void ParseEndOfSentences()
        {
            _Documents[_curDoc] = ParseEndOfSentences(_Documents[_curDoc], false, 0, _Documents[_curDoc].SrcText.Length);
        }

        /// <summary>
        /// This converts the list given via the seg_rules tag to a string that can be used in a regex
        /// </summary>
        /// <param name="segRules"></param>
        /// <returns></returns>
        public string SegRulesToRegexString(params string[] segRules)
        {
            // Trims each plain rule before escaping it.
            return SegRulesToRegexString(true, segRules);
        }

        /// <summary>
        /// This converts the list given via the seg_rules tag to a string that can be used in a regex
        /// </summary>
        /// <param name="segRules"></param>
        /// <returns></returns>
        public string SegRulesToRegexString(bool trimRules, params string[] segRules)
        {
            List<string> escapedSegRules = new List<string>();
            bool duplicateRules = false;
            // A rule written as <Regex>…</Regex> is used as a raw pattern, and any other rule is
            // escaped so that it matches literally.
            Regex regexDetect = new Regex("^<Regex>([\\s\\S]*)</Regex>$");
            foreach (string segRule in segRules)
            {
                String newSegRule = "";
                // Escaping turns newline, tab and carriage-return characters into \n, \t and \r
                // sequences. The Replace calls turn them back into the raw characters, which still
                // match themselves in a pattern.
                if (regexDetect.IsMatch(segRule))
                {
                    //This is a regex expression already
                    newSegRule = regexDetect.Replace(segRule, "$1");
                }
                else
                {
                    //This is a normal string
                    newSegRule = System.Text.RegularExpressions.Regex.Escape(trimRules ? segRule.Trim() : segRule).Replace(@"\n", "\n").Replace(@"\t", "\t").Replace(@"\r", "\r");
                }
                // With trimming on, rules that are empty after trimming are dropped, and a pattern
                // already collected is never added twice. For ".", " . " and "<Regex>\?</Regex>"
                // the result is "\.|\?".
                if ((newSegRule.Trim() != "" || trimRules == false) && !escapedSegRules.Contains(newSegRule))
                    escapedSegRules.Add(newSegRule);
                else
                    duplicateRules = true;
            }
            // The patterns are joined as one alternation, and an empty rule list gives an empty
            // string.
            return String.Join("|", escapedSegRules.ToArray());
        }

        /// <summary>
        /// Segments SrcText between startSearch and endSearch. Each pass skips leading blanks and
        /// non-inline codes, finds the nearest sentence break that no exception suppresses, and
        /// then trims or cuts the segment by formatting read from the editor at the same offsets.
        /// Text in flagged fonts, Wingdings, tw4win mark styles or the do-not-translate colour is
        /// handled specially. A "whitespace" mode then advances one character at a time past such
        /// text. Segment sources are filled in only when the search started at 0.
        /// </summary>
        private Document ParseEndOfSentences(Document document, bool fromProj, int startSearch, int endSearch)
        {
            WSTRichTextBox WrtbSource = null;
            try
            {
                // For project use, a hidden editor is loaded from SrcRtf and repaginated, and its
                // fields are updated so positions match the text; the finally block disposes of
                // it. Otherwise the visible source editor is used and left open.
                if (fromProj)
                {
                    WrtbSource = new WSTRichTextBox();
                    WrtbSource.Visible = false;
                    WrtbSource.Rtf = document.SrcRtf;
                    WrtbSource.TerRepaginate(false);
                    WrtbSource.TerUpdateDynField(false);
                }
                else { WrtbSource = this.WrtbSource; }

                // A style id of -1 turns off the style test in the marked-text check below.
                int externalStyleId = WrtbSource.TerGetStyleId("tw4winExternal");
                bool responsiveEnables = true;

                int eps;
                String fn;
                int fs;
                int fc;
                int blanksEqualTabs;
                List<string> sentBreak = new List<string>();
                int totalMatches = 0;
                GetSegmentExceptionList();

                // Excel sources with Excel segmentation break at tabs, newlines and worksheet
                // markers, and java and cs sources break only at their block separator. In both
                // cases the break text is not added to the segment. Every other format uses the
                // configured break list. A form feed is always added as a break.
                if (document.ExcelFile != "" && useExcelSegmentation)
                {
                    sentBreak.AddRange(new string[] { "\t", "\n", "***-Worksheet-***" });
                    responsiveEnables = false;
                }
                else if (document.DefaultFileFormat == "java" || document.DefaultFileFormat == "cs")
                {
                    sentBreak.AddRange(new string[] { "\n\t\t\t\n" });
                    responsiveEnables = false;
                }
                else
                {
                    sentBreak.AddRange(_sentBreak);
                }

                if (!sentBreak.Contains("\f")) sentBreak.Add("\f");
                int endSearchQ;
                //Break & Whitespace
                bool inWhiteSpace = false;
                bool peekWhiteSpaceMark = false;
                bool lastOneSegMarks = false;
                int lastNonWhiteSpace = -1;

                endSearchQ = endSearch;
                bool check = false;
                // Each pass moves searchStart past what the previous pass consumed, which is the
                // segment plus its break text, and recomputes searchLength as everything up to
                // endSearchQ. The loop ends when nothing remains.
                for (int searchStart = startSearch, searchLength = endSearchQ; searchLength > 0; searchStart += searchLength, searchLength = endSearchQ - searchStart)
                {
                    check = true;
                    // Leading whitespace and control characters are skipped. A '#' is skipped only
                    // when a non-inline tag code matches exactly at that position, and then the
                    // whole code is skipped.
                    while (searchLength > 0 && check)
                    {
                        char endOfIndex = document.SrcText[searchStart];
                        if (Char.IsWhiteSpace(endOfIndex) || endOfIndex < '\x20')
                        {
                            searchStart++;
                            searchLength--;
                        }
                        else if (endOfIndex == '#')
                        {
                            Match codeMatch = FluencyRegEx._regexTagCodesNonInline.Match(document.SrcText, searchStart);
                            if (codeMatch.Success && codeMatch.Index == searchStart)
                            {
                                searchStart += codeMatch.Length;
                                searchLength -= codeMatch.Length;
                            }
                            else
                            {
                                check = false;
                            }
                        }
                        else
                        {
                            check = false;
                        }
                    }

                    if (searchLength > 0)
                    {
                        int responsiveLength = 0;
                        // In normal mode the nearest break match wins. In whitespace mode the pass
                        // examines a single character and no break is used.
                        if (!inWhiteSpace)
                        {
                            for (int i = 0; i < sentBreak.Count; i++)
                            {
                                Regex searchString;
                                if (sentBreak[i].IndexOf("<Regex>") > -1)
                                    searchString = new Regex(sentBreak[i].Replace("<Regex>", "").Replace("</Regex>", ""));
                                else
                                    searchString = new Regex(Regex.Escape(sentBreak[i]));
                                // The match is limited to the remaining range, but found is an
                                // absolute index. A failed match reports index 0, which the found
                                // > 0 test treats as no break.
                                int found = searchString.Match(document.SrcText, searchStart, searchLength).Index;
                                int length = searchString.Match(document.SrcText, searchStart, searchLength).Length;
                                if (found > 0)
                                {
                                    bool dontSplit = false;
                                    // An exception suppresses the split when its last match,
                                    // within the text from searchStart through the end of the
                                    // break, ends exactly at the end of that text, and when the
                                    // break contains no newline. For the text "Mr." with the
                                    // exception "Mr.", the match ends at 3 of 3, so no split is
                                    // made.
                                    if (_sentExcept != null)
                                    {
                                        foreach (string sentExcept in _sentExcept)
                                        {
                                            System.Text.RegularExpressions.Regex searchRegEx;
                                            if (sentExcept.IndexOf("<Regex>") > -1)
                                                searchRegEx = new Regex(sentExcept.Replace("<Regex>", "").Replace("</Regex>", ""));
                                            else
                                                searchRegEx = new Regex(System.Text.RegularExpressions.Regex.Escape(sentExcept));
                                            if (searchRegEx.IsMatch(document.SrcText.Substring(searchStart, found - searchStart + length)) &&
                                                searchRegEx.Matches(document.SrcText.Substring(searchStart, found - searchStart + length))[searchRegEx.Matches(document.SrcText.Substring(searchStart, found - searchStart + length)).Count - 1].Index + searchRegEx.Matches(document.SrcText.Substring(searchStart, found - searchStart + length))[searchRegEx.Matches(document.SrcText.Substring(searchStart, found - searchStart + length)).Count - 1].Length + length >= document.SrcText.Substring(searchStart, found - searchStart + length).Length + length &&
                                                !document.SrcText.Substring(found, length).Contains("\n"))
                                            {
                                                dontSplit = true;
                                            }
                                        }
                                    }
                                    if (!dontSplit)
                                    {
                                        // found is made relative to searchStart. A break closer
                                        // than any found so far shortens the segment, and its
                                        // matched length is kept as responsiveLength.
                                        found -= searchStart;
                                        if (found < searchLength)
                                        {
                                            searchLength = found;
                                            responsiveLength = length;
                                        }
                                    }
                                }
                            }
                        }
                        else { responsiveLength = 0; searchLength = 1; }

                        int segmentLength = searchLength;
                        int cell;
                        int i2 = 0;
                        // cell and i2 receive the row and column of the segment's end, as given by
                        // TerAbsToRowCol.
                        WrtbSource.TerAbsToRowCol(searchStart + segmentLength, out cell, out i2);
                        bool skipResponsive = false;
                        int j;
                        int removedPTD = 0;
                        int removedPTD2 = 0;
                        int removedPTD3 = 0;
                        int remainingRow;
                        int remainingCol;
                        //This checks to see what happens to responsive segmentation stuff

                        blanksEqualTabs = (document.DefaultFileFormat == "doc" || document.DefaultFileFormat == "docx" || document.DefaultFileFormat == "rtf" ? 0 : 1);
                        if (segmentLength != 0 && (FluencyRegEx._allNumberWords.Match(document.SrcText.Substring(searchStart, searchLength)).Length != document.SrcText.Substring(searchStart, searchLength).Length || blanksEqualTabs == 1 || WrtbSource.TerGetHdrFtrPos(cell) == 0))
                        {
                            blanksEqualTabs = 1;
                            if (!inWhiteSpace)
                            {

                                int firstRow = cell;
                                WrtbSource.TerAbsToRowCol(searchStart, out cell, out i2);

                                j = cell; //is the start from cell
                                //THIS CODE CHECKS FOR NEW PARAGRAPH KEEP TOGETHER CODE
                                for (; j <= firstRow; j++)
                                {
                                    int offset = 0, width = 0, hMargin = 0, x = 0, line = 0, indent = 0, firstBits = 0, lastBits = 0;
                                    WrtbSource.TerGetLineInfo(j, out offset, out width, out hMargin, out x, out line, out indent, out firstBits, out lastBits);
                                    removedPTD = (firstBits & 0x10);
                                    removedPTD3 = (firstBits & 0x00010000);
                                    if (removedPTD != 0 || removedPTD3 != 0)
                                    {
                                        bool wasfound = false;
                                        cell = j;
                                        i2 = 0;
                                        int cpos = WrtbSource.TerRowColToAbs(cell, i2);
                                        bool tof = true;
                                        while (wasfound == false && tof)
                                        {
                                            WrtbSource.GetFontInfo(WrtbSource.TerGetCurFont(cell, i2), out fn, out fs, out fc);
                                            removedPTD = fc & 0x0800;
                                            removedPTD2 = fc & 0x8000;
                                            removedPTD3 = fc & 0x200;
                                            if (removedPTD != 0 || removedPTD2 != 0 || removedPTD3 != 0)
                                            {
                                                wasfound = true;
                                                int cpos2 = WrtbSource.TerRowColToAbs(cell, i2);
                                                if ((cpos2 - searchStart) > 0 && (cpos2 - searchStart - segmentLength) < 0)
                                                {
                                                    if ((cpos2 - searchStart) != 1)
                                                    {
                                                        segmentLength = (cpos2 - searchStart);

                                                        searchLength = segmentLength;
                                                    }
                                                    else
                                                        inWhiteSpace = true;
                                                }
                                                else
                                                {
                                                    removedPTD2 = 0;
                                                    removedPTD = 0;
                                                    removedPTD3 = 0;
                                                    wasfound = false;

                                                    i2 = i2 + 1;
                                                    cpos = cpos + 1;

                                                    WrtbSource.TerAbsToRowCol(cpos, out remainingRow, out remainingCol);
                                                    if (remainingRow != cell)
                                                    {
                                                        tof = false;
                                                        wasfound = false;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                i2 = i2 + 1;
                                                cpos = cpos + 1;

                                                WrtbSource.TerAbsToRowCol(cpos, out remainingRow, out remainingCol);
                                                if (remainingRow != cell)
                                                {
                                                    tof = false;
                                                    wasfound = false;
                                                }
                                            }
                                        }
                                        if (wasfound)
                                            break;
                                    }
                                }
                            }
                            // While the character at the segment end has font bit 0x0800, 0x8000,
                            // 0x200 or 0x10, normal mode shrinks the segment by one. Whitespace
                            // mode first jumps searchStart past contiguous spaces and then grows
                            // the segment by one. Any change here turns off the break-length
                            // adjustment and the trailing trim.
                            WrtbSource.GetFontInfo(WrtbSource.TerGetCurFont(cell, i2), out fn, out fs, out fc);

                            int removedPTDfont;
                            removedPTD = fc & 0x0800;
                            removedPTD2 = fc & 0x8000;
                            removedPTD3 = fc & 0x200;
                            removedPTDfont = fc & 0x10;
                            bool foundHiddenText = false, foundParaNonTagging = false, skippedSpaces = false;
                            while (!(removedPTD == 0 && removedPTD2 == 0 && removedPTD3 == 0) || removedPTDfont != 0)
                            {
                                foundHiddenText = true;
                                if (removedPTDfont != 0) foundParaNonTagging = true;
                                if (!inWhiteSpace)
                                {
                                    segmentLength = segmentLength - 1;
                                    searchLength = searchLength - 1;
                                }
                                else
                                {
                                    if (skippedSpaces == false)
                                    {
                                        Match m = FluencyRegEx.contiguousSpaces.Match(WrtbSource.Text, searchStart);
                                        if (m.Success)
                                            searchStart = m.Index + m.Length;
                                        skippedSpaces = true;
                                    }
                                    else
                                    {
                                        segmentLength = segmentLength + 1;
                                        searchLength = searchLength + 1;
                                    }
                                }
                                WrtbSource.TerAbsToRowCol(searchStart + segmentLength, out cell, out i2);
                                WrtbSource.GetFontInfo(WrtbSource.TerGetCurFont(cell, i2), out fn, out fs, out fc);

                                removedPTD = fc & 0x0800;
                                removedPTD2 = fc & 0x8000;
                                removedPTD3 = fc & 0x200;
                                removedPTDfont = fc & 0x10;
                                skipResponsive = true;
                            }

                            if (inWhiteSpace) lastNonWhiteSpace++;
                            lastOneSegMarks = inWhiteSpace;
                            // When font bit 0x10 was seen, one character is given back to the
                            // segment.
                            if (foundParaNonTagging && !inWhiteSpace)
                            {
                                segmentLength = segmentLength + 1;
                                searchLength = searchLength + 1;
                            }
                            // The mode for the next pass is chosen here. Flagged text found with a
                            // non-empty segment, or an emptied segment while enough text remains,
                            // leads to whitespace mode; a non-empty segment leads back to normal
                            // mode. "Enough" means endSearchQ minus searchStart is at least
                            // totalMatches plus 5% of endSearchQ. With endSearchQ 1000 and
                            // totalMatches 40, a start of 900 continues (100 ≥ 90), while a start
                            // of 920 ends segmentation (80 < 90).
                            if (foundHiddenText && !inWhiteSpace && segmentLength > 0)
                            {
                                inWhiteSpace = true;
                                peekWhiteSpaceMark = true;
                            }
                            else if (segmentLength > 0)
                                inWhiteSpace = false;
                            else if (foundParaNonTagging || endSearchQ - searchStart >= totalMatches + endSearchQ * 0.05)
                            {
                                segmentLength = 0;
                                inWhiteSpace = true;
                                peekWhiteSpaceMark = true;
                            }
                            else
                            {
                                break;
                            }

                        }
                        WrtbSource.TerAbsToRowCol(searchStart, out cell, out i2);
                        WrtbSource.GetFontInfo(WrtbSource.TerGetCurFont(cell, (i2)), out fn, out fs, out fc);
                        removedPTD = fc & 0x0800;
                        removedPTD2 = fc & 0x8000;
                        removedPTD3 = fc & 0x200;
                        // Leading Wingdings characters are dropped from the start of the segment
                        // one at a time.
                        while (fn.ToLower().Contains("wingdings") && segmentLength > 0)
                        {
                            searchStart = searchStart + 1;
                            segmentLength = segmentLength - 1;
                            searchLength = searchLength - 1;
                            WrtbSource.TerAbsToRowCol(searchStart, out cell, out i2);
                            WrtbSource.GetFontInfo(WrtbSource.TerGetCurFont(cell, (i2)), out fn, out fs, out fc);
                            removedPTD = fc & 0x0800;
                            removedPTD2 = fc & 0x8000;
                            removedPTD3 = fc & 0x200;
                        }
                        // Normally the break text found, such as the final period, becomes part of
                        // the segment.
                        if (responsiveEnables && !skipResponsive)
                        {
                            segmentLength = segmentLength + responsiveLength;
                        }

                        //removes whitespace at the end
                        bool firstLoop = true;
                        // Trailing whitespace is trimmed. A trailing '#' on the first step drops
                        // one character from both the segment and the break length. After that, a
                        // matched non-inline end code is removed by its length, and any other
                        // character stops the trim.
                        while (segmentLength > 0 && skipResponsive == false)
                        {
                            char address = document.SrcText[searchStart + segmentLength - 1];
                            if (Char.IsWhiteSpace(address) || address < '\x20')
                            {
                                segmentLength--;
                            }
                            else if (address == '#')
                            {
                                if (firstLoop)
                                {
                                    segmentLength--;
                                    responsiveLength--;
                                }
                                else
                                {
                                    int matchStringLength = 0;
                                    Match codeMatch = FluencyRegEx._regexTagCodesNonInlineEos.Match(document.SrcText.Substring(searchStart, segmentLength));
                                    if (codeMatch.Success)
                                    {
                                        matchStringLength = codeMatch.Length;
                                        segmentLength -= matchStringLength;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                break;
                            }
                            firstLoop = false;
                        }

                        //this checks for hit red words
                        if (externalStyleId != -1 || dontTranslateRed == true)
                        {
                            string styleName = "";
                            Color textColor = Color.Black;
                            Color highLightColor = Color.White;
                            int susan = 0;
                            int i3;
                            for (i3 = searchStart; i3 + susan < searchStart + segmentLength; )
                            {
                                WrtbSource.TerAbsToRowCol(i3 + susan, out cell, out i2);
                                if (externalStyleId != -1)
                                {
                                    eps = WrtbSource.TerGetStyleInfo(WrtbSource.TerGetFontStyleId(WrtbSource.TerGetCurFont(cell, i2)), out styleName, out fs);

                                }
                                if (dontTranslateRed == true)
                                {
                                    WrtbSource.TerGetTextColor(WrtbSource.TerGetCurFont(cell, i2), out textColor, out highLightColor);
                                }

                                if (((styleName.Contains("tw4winmark") && susan == 0) ||
                                    (dontTranslateRed == true && (textColor.A + textColor.B + textColor.G + textColor.R >= dontTranslateColor.A + dontTranslateColor.B + dontTranslateColor.G + dontTranslateColor.R - 20 && textColor.A + textColor.B + textColor.G + textColor.R <= dontTranslateColor.A + dontTranslateColor.B + dontTranslateColor.G + dontTranslateColor.R + 50) && susan == 0)))
                                {
                                    i3++;
                                    continue;
                                }
                                if (styleName.Contains("tw4winmark") ||
                                    (dontTranslateRed == true && (textColor.A + textColor.B + textColor.G + textColor.R >= dontTranslateColor.A + dontTranslateColor.B + dontTranslateColor.G + dontTranslateColor.R - 20 && textColor.A + textColor.B + textColor.G + textColor.R <= dontTranslateColor.A + dontTranslateColor.B + dontTranslateColor.G + dontTranslateColor.R + 50)))
                                {
                                    break;
                                }
                                else
                                {
                                    susan++;
                                }
                            }
                            // The segment is reduced to the unmarked run. The subtraction from
                            // searchLength simplifies to originalUsed, the characters dropped, and
                            // the start moves to the first unmarked character. A fully marked
                            // segment becomes empty and is not added.
                            int originalUsed = segmentLength - susan;
                            segmentLength = susan;

                            if (segmentLength > 0)
                            {
                                searchLength -= i3 - searchStart + (originalUsed - (i3 - searchStart));
                                searchStart = i3;
                            }
                        }

                        // Segments added after a whitespace-mode pass count toward totalMatches,
                        // which feeds the 5% rule above.
                        if ((blanksEqualTabs == 1) && (segmentLength > 0))
                        {
                            if (peekWhiteSpaceMark == true) totalMatches += segmentLength;
                            bool isAllowed = true;
                            // When dntString is set, segments starting with it are left out. Only
                            // when it is empty is dntRegEx used, and a match anywhere in the
                            // segment excludes it.
                            if (document.dntRegEx != "" || document.dntString != "")
                            {
                                WrtbSource.SelectTerText(searchStart, -1, searchStart + segmentLength, -1, false);
                                string selectedText = WrtbSource.SelectedText;
                                if (document.dntString != "")
                                {
                                    if (selectedText.StartsWith(document.dntString))
                                        isAllowed = false;
                                }
                                else
                                {
                                    Regex dntRegEx = new Regex(document.dntRegEx);
                                    if (dntRegEx.IsMatch(selectedText))
                                        isAllowed = false;
                                }
                            }
                            // A segment that follows whitespace mode is added with
                            // lastNonWhiteSpace as an extra argument.
                            if (isAllowed)
                                if (lastOneSegMarks)
                                    document.Segments.Add(searchStart, segmentLength, lastNonWhiteSpace);
                                else
                                    document.Segments.Add(searchStart, segmentLength);
                            peekWhiteSpaceMark = false;
                        }

                        // Adding the break length makes the next pass start after the break text.
                        // This is not done when formatting already moved the boundary.
                        if (!skipResponsive) searchLength += responsiveLength;
                    }
                }

                // Sources are filled in, trimmed, only for a search that started at 0, and the
                // first segment is made current.
                if (document.Segments.Count > 0 && startSearch == 0)
                {
                    for (int r = 0; r < document.Segments.Count; r++)
                    {
                        document.Segments[r].Source = document.SrcText.Substring(document.Segments.CurrStart(r), document.Segments.CurrLen(r)).Trim();
                    }
                    document.Segments.SetCurrent(0);
                }
                return document;
            }
            finally
            {
                // The editor is disposed of only when it was created here for project use.
                if (WrtbSource != null && fromProj) ((IDisposable)WrtbSource).Dispose();
            }
        }

        private void GetSegmentExceptionList()
        {
        }

        /// <summary>
        /// Narrows start and length so that neither end falls on whitespace in either SrcText or
        /// TarText at the same index. TarText must be at least as long as the range. For a SrcText
        /// of "  ab " with start 0 and length 5, the result is start 2 and length 2, covering "ab".
        /// </summary>
        private void ExcludeWhitespace(ref int start, ref int length)
        {
            for (int i = start; i < (start + length); i++)
            {
                if (char.IsWhiteSpace(_Documents[_curDoc].SrcText[i]))
                {
                    start = i + 1;
                    length--;
                }
                else if (char.IsWhiteSpace(_Documents[_curDoc].TarText[i]))
                {
                    start = i + 1;
                    length--;
                }
                else
                    break;
            }
            for (int i = start + length - 1; i >= start; i--)
            {
                if (char.IsWhiteSpace(_Documents[_curDoc].SrcText[i]))
                {
                    length--;
                }
                else if (char.IsWhiteSpace(_Documents[_curDoc].TarText[i]))
                {
                    length--;
                }
                else
                    break;
            }
        }
        #endregion untokenized
        #endregion
        #endregion parse

        #region Fluency pre-translation

        /// <summary>
        /// Removes formatting codes from the text when code cleaning is enabled.
        /// For languages that do not separate words with spaces the codes are
        /// removed without leaving a gap.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="language"></param>
        /// <returns></returns>
        public string FluencyCodeCleaner(string text, string language)
        {
            // Does nothing unless code cleaning is on, and in every case the result is trimmed.
            // For languages written with spaces, each code becomes '*' and runs are collapsed by
            // _superStar. Every '*' then becomes a space, including asterisks that were already in
            // the text. Other languages have codes removed without a gap.
            if (_cleanCodes == true)
            {
                if (LanguageConversion.isTextHaveSpace(language))
                {
                    text = TMFormat.RemoveCodes(text);
                    text = FluencyRegEx._regexTagCodesAll.Replace(text, "*");
                    text = FluencyRegEx._superStar.Replace(text, "*");
                    text = text.Replace("*", " ").Trim();
                }
                else
                {
                    text = TMFormat.RemoveCodes(text);
                    text = FluencyRegEx._regexTagCodesAll.Replace(text, "");
                }
            }
            return text.Trim();
        }

        /// <summary>
        /// Removes every tag code matched by _regexTagCodesAll without leaving a space.
        /// </summary>
        private string ParseCodeRemover(string text)
        {
            text = FluencyRegEx._regexTagCodesAll.Replace(text, "");
            return text;
        }

        /// <summary>
        /// Removes every comma, not just leading or trailing ones.
        /// </summary>
        private string CutComma(string _subSent)
        {
            _subSent = _subSent.Replace(",", "");
            return _subSent;

        }
        #region SeachQueryCleaner

        /// <summary>
        /// Strips delimiter characters from both ends of a search query. Each leading character
        /// removed is also passed to the parse and gloss mark lists and removed from the front of
        /// _segment, keeping _segment aligned with the query. For "«Hola»," the result is "Hola",
        /// with one character taken off _segment.
        /// </summary>
        private string QueryCleaner(string text)
        {
            string output = text;
            bool check = true;
            string delim = "؟»¡¿«\"%!#$&()*,-.:;<@[\\^{~£¼´½¾《》.‘’'“”●…..%?";
            while (check && (output.Length > 0))
            {
                check = false;
                if (delim.Contains(output[0].ToString()))
                {
                    check = true;
                }
                if (check == true)
                {
                    _Documents[_curDoc].Segments.UpdateParseMarks("", output[0].ToString());
                    _Documents[_curDoc].Segments.UpdateGlossMarks("", output[0].ToString());
                    output = output.Remove(0, 1);
                    if (_segment.Length > 0)
                        _segment = _segment.Remove(0, 1);
                    if (output.Length == 0)
                    {
                        check = false;
                    }
                }
            }
            check = true;
            while (check && (output.Length > 0))
            {
                check = false;
                if (delim.Contains(output[output.Length - 1].ToString()))
                {
                    check = true;
                }
                if (check == true)
                {
                    output = output.Remove(output.Length - 1, 1);
                    if (output.Length == 0)
                    {
                        // When trimming empties the query, _segment loses the length of the
                        // original text from its front, if it is that long.
                        if (_segment.Length >= text.Length)
                            _segment = _segment.Remove(0, text.Length);
                        check = false;
                    }
                }
            }
            return output;
        }

        /// <summary>
        /// Removes every leading delimiter but at most one trailing delimiter, and then trims. For
        /// "¿¿Qué??" the result is "Qué?". Null or empty input gives "", and unlike QueryCleaner,
        /// '#' and '$' are not treated as delimiters.
        /// </summary>
        private string QueryCleanerGeneric(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                bool check = true;
                string delim = "؟»¡¿«\"%!&()*,-.:;<@[\\^{~£¼´½¾《》.‘’'“”●…..%?";
                while (check && (text.Length > 0))
                {
                    check = false;
                    if (delim.Contains(text[0].ToString()))
                    {
                        check = true;
                    }
                    if (check == true)
                    {
                        text = text.Remove(0, 1);
                        if (text.Length == 0)
                        {
                            check = false;
                        }
                    }
                }
                check = true;
                while (check && (text.Length > 0))
                {
                    check = false;
                    if (delim.Contains(text[text.Length - 1].ToString()))
                    {
                        check = true;
                    }
                    if (check == true)
                    {
                        text = text.Remove(text.Length - 1, 1);
                        check = false;
                    }
                }
                return text.Trim();
            }
            return "";
        }
        #endregion
        #endregion FTM

        #region Functions ~ RewriteParseMarks - RewriteGlossMarks

        /// <summary>
        /// Trims first and then deletes CR and LF anywhere. Words split only by a line break end up
        /// joined with no space between them.
        /// </summary>
        private string NewLineRemover(string word)
        {
            word = word.Trim();
            word = word.Replace("\n", "");
            word = word.Replace("\r", "");
            return word;
        }

        #endregion Functions ~ RewriteParseMarks - RewriteGlossMarks

        /// <summary>
        /// Deletes every CR, LF and tab, not only those at the ends, and then trims.
        /// </summary>
        public string TMCleaner(string text)
        {
            return text.Replace("\r", "").Replace("\n", "").Replace("\t", "").Trim();
        }

        #region IndexChanging Functions

        /// <summary>
        /// Sums each segment's targetCount into the document's TargetCount. It returns the number
        /// of segments whose target is empty or marked unfinished.
        /// </summary>
        private int UpdateTargetCount() //also used to update the untranslated count
        {
            int countTemp = 0;
            int unfinished = 0;
            for (int i = 0; i < _Documents[_curDoc].Segments.Count; i++)
            {
                countTemp += _Documents[_curDoc].Segments[i].targetCount;
                if (_Documents[_curDoc].Segments[i].Target == "" || _Documents[_curDoc].Segments[i].Unfinished == true)
                    unfinished++;
            }
            _Documents[_curDoc].TargetCount = countTemp;
            return unfinished;
        }

        #endregion IndexChanging Functions
    }
}
