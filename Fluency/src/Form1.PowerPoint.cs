/*
 * Writes translated text from the target preview back into a PowerPoint presentation through
 * NetOffice automation, then either saves it as a new file or plays it as a slide show.
 * PreSavePowerPoint and PreviewPowerPoint first commit the current segment and refresh the
 * preview. They then start PowerPoint, open the presentation recorded in
 * _Documents[_curDoc].PPTFile (or a copy of one the user picks), set pptversion and pass the
 * presentation to InsertPowerPointText. insertPPTShapeText fills one shape's table cells or text
 * frame from the preview, advancing the shared preview offset and segment index through ref
 * parameters so the next shape continues where this one stopped. ConvertExcel only delegates to
 * GetExcel.
 */
using System;
using System.IO;

namespace Fluency {
    public partial class Form1 : Form, IDualDocSerchable {
        #region PPT Conversion

        /// <summary>
        /// Fills one shape with translated text taken from WrtbTargetPreview; currNum is a
        /// character offset into the preview text and whichSent an index into
        /// _Documents[_curDoc].Segments, both left pointing past this shape's text for the next
        /// call. Table cells are matched to segments by searching for their source text, while a
        /// text frame takes everything up to the next tab marker in the preview. pptversion must
        /// already be set, because paragraph writes read it.
        /// </summary>
        private void insertPPTShapeText(NetOffice.PowerPointApi.Shape currShape, ref int currNum, ref int whichPara, ref int whichSent, ref System.Windows.Forms.RichTextBox sourceTempBox) {
            //Table
            if ((int)currShape.HasTable == -1) {
                NetOffice.PowerPointApi.Table oTable;
                NetOffice.PowerPointApi.Rows oRows;
                oTable = currShape.Table;
                oRows = oTable.Rows;

                // Returning here leaves the whole method, so while gotGroup is set a table shape
                // gets no text and the text frame branch below is not reached either.
                if (gotGroup) return;

                // Keys are a cell shape's Top, Left and Width joined with spaces, e.g. "10 20
                // 100"; a cell whose shape has a key already seen in this table is skipped, so one
                // position is filled only once.
                System.Collections.Generic.List<string> checkedTables = new System.Collections.Generic.List<string>();

                foreach (NetOffice.PowerPointApi.Row objRow in oRows) {
                    NetOffice.PowerPointApi.CellRange oCell;
                    oCell = objRow.Cells;

                    foreach (NetOffice.PowerPointApi.Cell objCell in oCell) {
                        if (objCell.Shape != null) {
                            NetOffice.PowerPointApi.Shape subShape = objCell.Shape;
                            if ((int)subShape.HasTextFrame == -1 && !checkedTables.Contains(objCell.Shape.Top.ToString() + " " + objCell.Shape.Left.ToString() + " " + objCell.Shape.Width.ToString())) {
                                checkedTables.Add(objCell.Shape.Top.ToString() + " " + objCell.Shape.Left.ToString() + " " + objCell.Shape.Width.ToString());
                                NetOffice.PowerPointApi.TextFrame oTextFrame;
                                oTextFrame = subShape.TextFrame;

                                // Whitespace-only cells are ignored; while isNoteShape is set, a
                                // cell is handled only if nonAlpha matches its text.
                                if ((int)oTextFrame.HasText == -1 && oTextFrame.TextRange.Text.Trim() != "" && ((nonAlpha.IsMatch(oTextFrame.TextRange.Text)) || !isNoteShape)) {
                                    
                                    oTextFrame.TextRange.LanguageID = GetMicrosoftMsoFromTarget(_Documents[_curDoc].TarLocale);

                                    // nextLoc is the search offset in the cell text, nextPara caps
                                    // the paragraphs visited at 50, endpara holds the previous
                                    // paragraph's Start, and docontexts turns false if any
                                    // consumed segment has an empty Target, which stops any
                                    // writing to this cell.
                                    int nextLoc = 0;
                                    int nextPara = 50;
                                    int endpara = -1;
                                    bool docontexts = true;

                                    try {
                                        // Consumes segments in order, starting after whichSent,
                                        // for as long as the following segment's source can be
                                        // found in the cell text after the end of the last match.
                                        // Example: cell "Hi. Bye." with segments "Hi." and "Bye.":
                                        // the first pass gives nextLoc 0+3=3; "Bye." is found at
                                        // 4, so a second pass gives 4+4=8; when the segment after
                                        // that is not found past 8, whichSent is left on "Bye.".
                                        do {
                                            whichSent = whichSent + 1;
                                            if (_Documents[_curDoc].Segments[whichSent].Target == "")
                                                docontexts = false;

                                            // Double spaces are collapsed on both sides, and
                                            // vertical tabs in the cell text become newlines, so
                                            // source segments split at line breaks still match.
                                            nextLoc = oTextFrame.TextRange.Text.Replace("  ", " ").Replace("\v", "\n").IndexOf(_Documents[_curDoc].Segments[whichSent].Source.Replace("  ", " "), nextLoc) + _Documents[_curDoc].Segments[whichSent].Source.Replace("  ", " ").Length;
                                        } while (whichSent <= _Documents[_curDoc].Segments.Count - 2 && oTextFrame.TextRange.Text.Replace("  ", " ").Replace("\v", "\n").IndexOf(_Documents[_curDoc].Segments[whichSent + 1].Source.Replace("  ", " "), nextLoc) != -1);
                                    } catch {
                                        // Any exception raised while reading segments or searching
                                        // ends the whole method, leaving later cells and the text
                                        // frame branch unhandled.
                                        return;
                                    }

                                    if (docontexts) {
                                        // Picks where this cell's translation ends. Example: next
                                        // segment starts at 120 and the "\n\t\t\t\n" marker after
                                        // currNum is at 150, so nextstart is 120; if the marker is
                                        // at 110 or absent (IndexOf gives -1), nextstart is the
                                        // current segment's start plus its length, e.g. 90+15=105.
                                        int nextstart = !(whichSent >= _Documents[_curDoc].Segments.Count - 1 || WrtbTargetPreview.Text.IndexOf("\n\t\t\t\n", currNum) <= _Documents[_curDoc].Segments[whichSent + 1].TargetPreviewStart) ? _Documents[_curDoc].Segments[whichSent + 1].TargetPreviewStart : _Documents[_curDoc].Segments[whichSent].TargetPreviewStart + _Documents[_curDoc].Segments[whichSent].TargetTextLength;
                                        // Selects preview text from currNum to nextstart;
                                        // SelectedText below is this cell's translation.
                                        WrtbTargetPreview.SelectTerText(currNum, -1, nextstart, -1);

                                        endpara = -1;
                                        int curloc = 0;
                                        int csPointSize = -1;
                                        int csFont = -1;
                                        // Normalising CRLF to "\n" makes each "\n" the separator
                                        // between lines that go into successive paragraphs.
                                        string tempText = WrtbTargetPreview.SelectedText.Replace("\r\n", "\n");

                                        // Visits paragraphs 1 to 50 through Paragraphs(i, 1); when
                                        // paragraph i starts where the previous one did, no new
                                        // paragraph was returned and the loop stops.
                                        for (int i = 1; i <= nextPara; i++) {
                                            if (oTextFrame.TextRange.Paragraphs(i, 1).Start == endpara) {
                                                break;
                                            }
                                            // In tables, blank paragraphs are skipped without
                                            // consuming a line of tempText.
                                            if (oTextFrame.TextRange.Paragraphs(i, 1).Length > 0 && oTextFrame.TextRange.Paragraphs(i, 1).Text.Trim() != "") {
                                                // targetOccurence is the end of the next translated
                                                // line. Example: tempText "Hello\nWorld", curloc 0
                                                // gives 5, so paragraph 1 gets "Hello" and curloc
                                                // becomes 6; then IndexOf finds no "\n", so
                                                // paragraph 2 gets up to length 11, "World".
                                                int targetOccurence = (curloc < (tempText).Length && (tempText).IndexOf('\n', curloc) > -1) ? (tempText).IndexOf('\n', curloc) : (tempText.Length);
                                                if (curloc < targetOccurence) {
                                                    //midpoint
                                                    //handle manual linebreaks
                                                    for (int mp = 0; mp < oTextFrame.TextRange.Paragraphs(i, 1).Text.Length && oTextFrame.TextRange.Paragraphs(i, 1).Text.IndexOf("\v", mp) > -1 && oTextFrame.TextRange.Paragraphs(i, 1).Text.IndexOf("\v", mp) + 1 < oTextFrame.TextRange.Paragraphs(i, 1).Text.Length; mp = oTextFrame.TextRange.Paragraphs(i, 1).Text.IndexOf("\v", mp) + 1) {
                                                        // Each manual line break ("\v") inside the
                                                        // paragraph, other than one at its end, extends the
                                                        // span by one more translated line. Example:
                                                        // paragraph "A\vB" with tempText "x\ny\nz" widens
                                                        // the end from 1 to 3, so the paragraph receives
                                                        // "x\ny".
                                                        targetOccurence = (targetOccurence + 1 < (tempText).Length && (tempText).IndexOf('\n', targetOccurence + 1) > -1) ? (tempText).IndexOf('\n', targetOccurence + 1) : (tempText.Length);
                                                    }

                                                    try {
                                                        // Failures while cutting or writing a line are
                                                        // swallowed; curloc still advances past it.
                                                        string termp = (targetOccurence <= (tempText).Length) ? (tempText).Substring(curloc, targetOccurence - curloc) : (tempText);
                                                        // For PowerPoint versions 9 and below the line is
                                                        // written with "\n\r" appended; later versions take
                                                        // the text as it is.
                                                        oTextFrame.TextRange.Paragraphs(i, 1).Text = (pptversion > 9) ? termp : termp + "\n\r";
                                                    } catch { }
                                                    curloc = targetOccurence + 1;
                                                } else {
                                                    // Reached when curloc is already at or past the next
                                                    // line end, e.g. an empty translated line or a
                                                    // translation that has run out; the paragraph is
                                                    // emptied so no source text is left behind.
                                                    curloc = targetOccurence + 1;
                                                    //para has untranslated characters
                                                    if (oTextFrame.TextRange.Paragraphs(i, 1).Text.Trim() != "")
                                                        oTextFrame.TextRange.Paragraphs(i, 1).Text = "";
                                                }
                                            }
                                            // The Start recorded here is what the break test at
                                            // the top of the loop compares against.
                                            endpara = oTextFrame.TextRange.Paragraphs(i, 1).Start;
                                        }

                                        #region format other text colours
                                        // Any failure while copying formatting is swallowed, and
                                        // the text already written stays.
                                        try {
                                            string terFont;
                                            int terColor, terSize;

                                            // Walks tempText one character at a time, reading the
                                            // effective font of the matching preview character.
                                            // Bits of terColor are used as style flags: 0x1
                                            // underline, 0x2 bold, 0x4 italic, 0x10 superscript,
                                            // 0x20 subscript. csPointSize keeps the last flags
                                            // applied and csFont the last size.
                                            for (int t = 0; t < (tempText).Length; t++) {
                                                WrtbTargetPreview.SelectTerText(currNum + t, -1, currNum + t + 1, -1);
                                                WrtbTargetPreview.GetFontInfo(WrtbTargetPreview.TerGetEffectiveFont(), out terFont, out terSize, out terColor);

                                                // Formatting is applied only when the flags change,
                                                // and then from character t+1 to the end of the
                                                // text, so each later change overwrites the tail.
                                                // Example: "ab" with only "b" bold: t=0 sets both
                                                // characters plain, t=1 sets Characters(2, 1) bold.
                                                if (terColor != csPointSize) {
                                                    oTextFrame.TextRange.Characters(t + 1, (tempText).Length - t).Font.Bold = ((terColor & 0x2) != 0) ? NetOffice.OfficeApi.Enums.MsoTriState.msoTrue : NetOffice.OfficeApi.Enums.MsoTriState.msoFalse;
                                                    oTextFrame.TextRange.Characters(t + 1, (tempText).Length - t).Font.Italic = ((terColor & 0x4) != 0) ? NetOffice.OfficeApi.Enums.MsoTriState.msoTrue : NetOffice.OfficeApi.Enums.MsoTriState.msoFalse;
                                                    oTextFrame.TextRange.Characters(t + 1, (tempText).Length - t).Font.Underline = ((terColor & 0x1) != 0) ? NetOffice.OfficeApi.Enums.MsoTriState.msoTrue : NetOffice.OfficeApi.Enums.MsoTriState.msoFalse;
                                                    oTextFrame.TextRange.Characters(t + 1, (tempText).Length - t).Font.Subscript = ((terColor & 0x20) != 0) ? NetOffice.OfficeApi.Enums.MsoTriState.msoTrue : NetOffice.OfficeApi.Enums.MsoTriState.msoFalse;
                                                    oTextFrame.TextRange.Characters(t + 1, (tempText).Length - t).Font.Superscript = ((terColor & 0x10) != 0) ? NetOffice.OfficeApi.Enums.MsoTriState.msoTrue : NetOffice.OfficeApi.Enums.MsoTriState.msoFalse;

                                                    csPointSize = terColor;
                                                }
                                                // Size follows the same rule: it is written from
                                                // character t+1 onward only when it differs from the
                                                // last size applied.
                                                if (csFont != terSize) {
                                                    oTextFrame.TextRange.Characters(t + 1, (tempText).Length - t).Font.Size = terSize;
                                                    csFont = terSize;
                                                }
                                            }
                                        } catch {

                                        }
                                        #endregion formatcolours

                                        // The next shape starts reading where this cell's
                                        // translation ended.
                                        currNum = nextstart;


                                        // When a "\n\t\t\t\n" marker lies before the next
                                        // segment's start, currNum skips its 5 characters, e.g.
                                        // from 105 to 110.
                                        if (whichSent + 1 < _Documents[_curDoc].Segments.Count && WrtbTargetPreview.Text.IndexOf("\n\t\t\t\n", currNum) < _Documents[_curDoc].Segments[whichSent + 1].TargetPreviewStart)
                                            currNum = currNum + 5; //move past the middle of the space for next itteration (if no shape headers)

                                    }

                                }
                            }
                        }
                    }
                }
            }

            // Textbox
            if ((int)currShape.HasTextFrame == -1) {
                NetOffice.PowerPointApi.TextFrame oTextFrame;
                oTextFrame = currShape.TextFrame;

                // The same filters as for table cells: no whitespace-only text, and while
                // isNoteShape is set only text that nonAlpha matches.
                if ((int)oTextFrame.HasText == -1 && oTextFrame.TextRange.Text.Trim() != "" && ((nonAlpha.IsMatch(oTextFrame.TextRange.Text)) || !isNoteShape)) {

                    oTextFrame.TextRange.LanguageID = GetMicrosoftMsoFromTarget(_Documents[_curDoc].TarLocale);

                    int nextPara = 50;

                    // nextSkip starts as the length of "\n\t\t\t\n" and drops by one each time the
                    // shorter "\t\t\t\n" marker is chosen as the boundary.
                    int nextSkip = 5;

                    int endpara = 50;
                    // Boundary is the nearer of the two markers. "\n\t\t\t\n" at 10 holds
                    // "\t\t\t\n" at 11, and 11 < 10 fails, so nextstart is 10 with nextSkip 5; a
                    // lone "\t\t\t\n" at 2 with no longer marker gives nextstart 2 and nextSkip 4.
                    int nextstart = (wrtbTargetPreview.Text.IndexOf("\t\t\t\n", currNum) != -1 && (wrtbTargetPreview.Text.IndexOf("\n\t\t\t\n", currNum) == -1 || wrtbTargetPreview.Text.IndexOf("\t\t\t\n", currNum) < wrtbTargetPreview.Text.IndexOf("\n\t\t\t\n", currNum))) ? wrtbTargetPreview.Text.IndexOf("\t\t\t\n", currNum) : wrtbTargetPreview.Text.IndexOf("\n\t\t\t\n", currNum);
                    if (wrtbTargetPreview.Text.IndexOf("\t\t\t\n", currNum) != -1 && (wrtbTargetPreview.Text.IndexOf("\n\t\t\t\n", currNum) == -1 || wrtbTargetPreview.Text.IndexOf("\t\t\t\n", currNum) < wrtbTargetPreview.Text.IndexOf("\n\t\t\t\n", currNum)))
                        nextSkip--;
                    // If currNum is already on a boundary, it steps past that marker and the
                    // following boundary is searched, which can lower nextSkip again.
                    if (currNum == nextstart) {
                        currNum = nextstart + nextSkip; //move past the \n\t in tag
                        nextstart = (wrtbTargetPreview.Text.IndexOf("\t\t\t\n", currNum) != -1 && (wrtbTargetPreview.Text.IndexOf("\n\t\t\t\n", currNum) == -1 || wrtbTargetPreview.Text.IndexOf("\t\t\t\n", currNum) < wrtbTargetPreview.Text.IndexOf("\n\t\t\t\n", currNum))) ? wrtbTargetPreview.Text.IndexOf("\t\t\t\n", currNum) : wrtbTargetPreview.Text.IndexOf("\n\t\t\t\n", currNum);
                        if (wrtbTargetPreview.Text.IndexOf("\t\t\t\n", currNum) != -1 && (wrtbTargetPreview.Text.IndexOf("\n\t\t\t\n", currNum) == -1 || wrtbTargetPreview.Text.IndexOf("\t\t\t\n", currNum) < wrtbTargetPreview.Text.IndexOf("\n\t\t\t\n", currNum)))
                            nextSkip--;
                    }
                    // Selects this frame's translation from currNum up to the boundary.
                    WrtbTargetPreview.SelectTerText(currNum, -1, nextstart, -1);
                    // A selection containing "<segment " writes nothing to the frame, although
                    // currNum is still advanced below.
                    if (!(WrtbTargetPreview.SelectedText.Contains("<segment "))) {
                        endpara = -1;
                        int curloc = 0;
                        int csPointSize = -1;
                        int csFont = -1;

                        string tempText = WrtbTargetPreview.SelectedText.Replace("\r\n", "\n");

                        // Unlike the table branch, paragraphs holding only whitespace are not
                        // skipped here, so each one takes a translated line.
                        for (int i = 1; i <= nextPara; i++) {
                            if (oTextFrame.TextRange.Paragraphs(i, 1).Start == endpara) {
                                break;
                            }
                            if (oTextFrame.TextRange.Paragraphs(i, 1).Length > 0) {
                                int targetOccurence = (curloc < (tempText).Length && (tempText).IndexOf('\n', curloc) > -1) ? (tempText).IndexOf('\n', curloc) : (tempText.Length);
                                if (curloc < targetOccurence) {
                                    //midpoint
                                    //handle manual linebreaks
                                    for (int mp = 0; mp < oTextFrame.TextRange.Paragraphs(i, 1).Text.Length && oTextFrame.TextRange.Paragraphs(i, 1).Text.IndexOf("\v", mp) > -1 && oTextFrame.TextRange.Paragraphs(i, 1).Text.IndexOf("\v", mp) + 1 < oTextFrame.TextRange.Paragraphs(i, 1).Text.Length; mp = oTextFrame.TextRange.Paragraphs(i, 1).Text.IndexOf("\v", mp) + 1) {
                                        targetOccurence = (targetOccurence + 1 < (tempText).Length && (tempText).IndexOf('\n', targetOccurence + 1) > -1) ? (tempText).IndexOf('\n', targetOccurence + 1) : (tempText.Length);
                                    }

                                    try {
                                        string termp = (targetOccurence <= (tempText).Length) ? tempText.Substring(curloc, targetOccurence - curloc) : (tempText);
                                        // For PowerPoint versions 9 and below the line gets "\n\r"
                                        // appended; otherwise it is written as it is.
                                        oTextFrame.TextRange.Paragraphs(i, 1).Text = (pptversion > 9) ? termp : termp + "\n\r";

                                    } catch { }
                                    curloc = targetOccurence + 1;
                                } else {
                                    curloc = targetOccurence + 1;
                                    // A paragraph with no translated line left is emptied unless
                                    // it is already blank.
                                    if (oTextFrame.TextRange.Paragraphs(i, 1).Text.Trim() != "")
                                        oTextFrame.TextRange.Paragraphs(i, 1).Text = "";
                                }
                            }
                            endpara = oTextFrame.TextRange.Paragraphs(i, 1).Start;
                        }

                        #region format other text colours
                        try {
                            // Formatting is copied only for text under 300 characters; longer text
                            // keeps the frame's existing formatting.
                            if ((tempText).Length < 300) {
                                string terFont;
                                int terColor, terSize;

                                for (int t = 0; t < (tempText).Length; t++) {
                                    WrtbTargetPreview.SelectTerText(currNum + t, -1, currNum + t + 1, -1);
                                    WrtbTargetPreview.GetFontInfo(WrtbTargetPreview.TerGetEffectiveFont(), out terFont, out terSize, out terColor);

                                    // Same bit mapping as for table cells: flags are reapplied
                                    // from character t+1 onward only when they change.
                                    if (terColor != csPointSize) {
                                        oTextFrame.TextRange.Characters(t + 1, (tempText).Length - t).Font.Bold = ((terColor & 0x2) != 0) ? NetOffice.OfficeApi.Enums.MsoTriState.msoTrue : NetOffice.OfficeApi.Enums.MsoTriState.msoFalse;
                                        oTextFrame.TextRange.Characters(t + 1, (tempText).Length - t).Font.Italic = ((terColor & 0x4) != 0) ? NetOffice.OfficeApi.Enums.MsoTriState.msoTrue : NetOffice.OfficeApi.Enums.MsoTriState.msoFalse;
                                        oTextFrame.TextRange.Characters(t + 1, (tempText).Length - t).Font.Underline = ((terColor & 0x1) != 0) ? NetOffice.OfficeApi.Enums.MsoTriState.msoTrue : NetOffice.OfficeApi.Enums.MsoTriState.msoFalse;
                                        oTextFrame.TextRange.Characters(t + 1, (tempText).Length - t).Font.Subscript = ((terColor & 0x20) != 0) ? NetOffice.OfficeApi.Enums.MsoTriState.msoTrue : NetOffice.OfficeApi.Enums.MsoTriState.msoFalse;
                                        oTextFrame.TextRange.Characters(t + 1, (tempText).Length - t).Font.Superscript = ((terColor & 0x10) != 0) ? NetOffice.OfficeApi.Enums.MsoTriState.msoTrue : NetOffice.OfficeApi.Enums.MsoTriState.msoFalse;
                                        csPointSize = terColor;
                                    }
                                    if (csFont != terSize) {
                                        oTextFrame.TextRange.Characters(t + 1, (tempText).Length - t).Font.Size = terSize;
                                        csFont = terSize;
                                    }
                                }
                            }
                        } catch {

                        }
                        #endregion formatcolours

                    }
                    // Skips the 4- or 5-character marker so the next shape starts on its own text.
                    currNum = nextstart + nextSkip; //move past the \t\t\t
                    // WhichSent gets the new preview position and updates whichSent through its
                    // ref parameter.
                    WhichSent(currNum, ref whichSent);
                }
            }
        }

        /// <summary>
        /// suggestedFilename is only passed on as the save dialog's default name.
        /// </summary>
        private void PreSavePowerPoint(string suggestedFilename) {
            // UpdateTranslation commits the editor's text and returns segment indices; more than
            // one entry means the source repeats. Example: 3 entries give a prompt about 2
            // repetitions.
            System.Collections.Generic.List<int> translationsSaved = _Documents[_curDoc].Segments.UpdateTranslation(WrtbSCTarget.Text, WrtbSCTarget.Rtf, rtbComments.Text, WrtbTargetPreview.Text, _Documents[_curDoc].Segments._sentenceCurr, _Documents[_curDoc].TarLocale);
            if (translationsSaved.Count > 1) {
                // With chkCollaborate checked, repetitions are updated without asking; otherwise
                // the user's Yes does the same, and No refreshes only the current segment.
                if (chkCollaborate.Checked || System.Windows.Forms.MessageBox.Show(ActiveForm ?? this, "Fluency has found " + (translationsSaved.Count - 1) + " source segment repetitions in this document.\nWould you like to update the corresponding translations?", "Repetitions", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes) {
                    _Documents[_curDoc].Segments.CheckOtherSentences(WrtbSCTarget.Rtf, _Documents[_curDoc].Segments._sentenceCurr, _Documents[_curDoc].TarLocale, WrtbSCTarget.Text, true);
                    for (int i = 0; i < translationsSaved.Count; i++)
                        UpdateTargetPreview(translationsSaved[i]);
                } else {
                    UpdateTargetPreview(_Documents[_curDoc].Segments._sentenceCurr);
                }
            } else if (translationsSaved.Count > 0) {
                UpdateTargetPreview(_Documents[_curDoc].Segments._sentenceCurr);
            }
            // Counts are refreshed before PowerPoint starts, whatever branch ran above.
            UpdateTargetCount();

            NetOffice.PowerPointApi.Application objApp;
            NetOffice.PowerPointApi.Presentations objPress;
            NetOffice.PowerPointApi._Presentation objPres = null;

            // Starts a PowerPoint instance that is quit and disposed at the end of this method,
            // after any error caught below.
            objApp = new NetOffice.PowerPointApi.Application();
            try {
                objPress = objApp.Presentations;

                if (File.Exists(_Documents[_curDoc].PPTFile)) {
                    // Arguments are ReadOnly false, Untitled true and WithWindow false, so the
                    // file opens as an untitled, windowless presentation.
                    objPres = objPress.Open(_Documents[_curDoc].PPTFile, NetOffice.OfficeApi.Enums.MsoTriState.msoFalse, NetOffice.OfficeApi.Enums.MsoTriState.msoTrue, NetOffice.OfficeApi.Enums.MsoTriState.msoFalse);
                } else {
                    // The recovery path copies a user-chosen presentation into _appDirectory and
                    // records that copy as PPTFile.
                    System.Windows.Forms.MessageBox.Show(ActiveForm ?? this, "Reference file deleted or missing.\n\nPlease identify original file.", "Missing file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                    System.Windows.Forms.OpenFileDialog opnMissing = new System.Windows.Forms.OpenFileDialog();
                    opnMissing.Title = "Reload original";
                    opnMissing.Filter = "PowerPoint (*.ppt,*.pps,*.pptx,*.ppsx)|*.ppt;*.pps;*.pptx;*.ppsx";

                    System.Windows.Forms.DialogResult opnMissingResult = opnMissing.ShowDialog(this);
                    if (opnMissingResult == System.Windows.Forms.DialogResult.Cancel) {

                    } else {
                        if (opnMissing.FileName != "") {
                            string fname2 = opnMissing.FileName;
                            // Example: "C:\decks\Q1.pptx" with DefaultFileFormat "pptx" becomes
                            // _appDirectory + "\Q1temp.pptx". Without the overwrite flag File.Copy
                            // throws when that copy already exists, which ends in the catch below.
                            File.Copy(fname2, _appDirectory + fname2.Substring(fname2.LastIndexOf('\\'), fname2.LastIndexOf('.') - fname2.LastIndexOf('\\')) + "temp." + _Documents[_curDoc].DefaultFileFormat);
                            _Documents[_curDoc].PPTFile = (_appDirectory + fname2.Substring(fname2.LastIndexOf('\\'), fname2.LastIndexOf('.') - fname2.LastIndexOf('\\')) + "temp." + _Documents[_curDoc].DefaultFileFormat);

                            objPres = objPress.Open(_Documents[_curDoc].PPTFile, NetOffice.OfficeApi.Enums.MsoTriState.msoFalse, NetOffice.OfficeApi.Enums.MsoTriState.msoTrue, NetOffice.OfficeApi.Enums.MsoTriState.msoFalse);
                        }
                    }
                }

                // After a cancelled or empty pick objPres stays null and nothing is inserted or
                // saved.
                if (objPres != null) {
                    WrtbTargetPreview.BeginUpdate();
                    try {
                        // Failures setting the language are ignored so insertion still runs.
                        objApp.ActivePresentation.DefaultLanguageID = GetMicrosoftMsoFromTarget(_Documents[_curDoc].TarLocale);
                    } catch {
                    }
                    // Example: "16.0" parses to 16.0; invariant culture keeps "." as the decimal
                    // point on every system locale. It must be set before InsertPowerPointText,
                    // which reads it.
                    pptversion = double.Parse(objApp.Version, System.Globalization.CultureInfo.InvariantCulture);
                    InsertPowerPointText(objPres);
                    SavePowerPoint(objPres, suggestedFilename);
                }
            } catch {
                // Catches errors from opening, recovering, inserting and anything SavePowerPoint
                // does not catch itself.
                System.Windows.Forms.MessageBox.Show(ActiveForm ?? this, "PowerPoint is not responding to the request to save your file.\n\nPlease contact support@softwarevendor.example for support.", "PowerPoint Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            // EndUpdate comes after PowerPoint is closed, so the preview stays frozen for the
            // whole insertion.
            objApp.Quit();
            objApp.Dispose();
            WrtbTargetPreview.EndUpdate();

        }

        /// <summary>
        /// Asks for a target file and saves the already-filled presentation in the format chosen by
        /// the dialog's filter.
        /// </summary>
        private void SavePowerPoint(NetOffice.PowerPointApi._Presentation objPres, string suggestedFilename) {
            System.Windows.Forms.SaveFileDialog dlgSave = new System.Windows.Forms.SaveFileDialog();
            string fileName = "";

            dlgSave.DefaultExt = _Documents[_curDoc].DefaultFileFormat;
            // FilterIndex is 1-based and follows this order: 1 ppt, 2 pptx, 3 pps, 4 ppsx; the
            // branches below depend on it.
            dlgSave.Filter = "PowerPoint Presentation (*.ppt)|*.ppt|" + "PowerPoint Presentation 2007 (*.pptx)|*.pptx|" + "PowerPoint Show (*.pps)|*.pps|" + "PowerPoint Show 2007 (*.ppsx)|*.ppsx";
            dlgSave.Title = "Save Translation";
            dlgSave.FileName = suggestedFilename;
            if (dlgSave.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
                try {
                    fileName = dlgSave.FileName;
                    // The third SaveAs argument, msoTrue, embeds TrueType fonts in every format.
                    if (dlgSave.FilterIndex == 1 || dlgSave.FilterIndex == 2) {
                        if (dlgSave.FilterIndex == 2) // 2007 PPT  (2 is typically the index here, but other save dialogues change this - like notes capture.)
                            objPres.SaveAs(fileName, NetOffice.PowerPointApi.Enums.PpSaveAsFileType.ppSaveAsDefault,
                                NetOffice.OfficeApi.Enums.MsoTriState.msoTrue);
                        else // 97-2003
                            objPres.SaveAs(fileName, NetOffice.PowerPointApi.Enums.PpSaveAsFileType.ppSaveAsPresentation,
                                NetOffice.OfficeApi.Enums.MsoTriState.msoTrue);
                    } else {
                        if (dlgSave.FilterIndex == 4) // 2007 PPSX
                            objPres.SaveAs(fileName, NetOffice.PowerPointApi.Enums.PpSaveAsFileType.ppSaveAsOpenXMLShow,
                                NetOffice.OfficeApi.Enums.MsoTriState.msoTrue);
                        else // PPS
                            objPres.SaveAs(fileName, NetOffice.PowerPointApi.Enums.PpSaveAsFileType.ppSaveAsShow,
                                NetOffice.OfficeApi.Enums.MsoTriState.msoTrue);
                    }
                    // Only a working copy under _appDirectory is deleted; a PPTFile elsewhere is
                    // left alone.
                    if (_Documents[_curDoc].PPTFile.Contains(_appDirectory))
                        File.Delete(_Documents[_curDoc].PPTFile);
                    // The confirmation appears only if the saved file exists afterwards.
                    if (File.Exists(fileName))
                        System.Windows.Forms.MessageBox.Show(ActiveForm ?? this, "File saved.", "Saved", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                } catch (Exception e) {
                    // Errors are told apart by their text: one containing "cannot save this" is
                    // reported as the file being open elsewhere, and any other gets the general
                    // PowerPoint message.
                    if (e.ToString().Contains("cannot save this"))
                        System.Windows.Forms.MessageBox.Show(ActiveForm ?? this, "Fluency cannot save this file because it is open elsewhere.", "File Access Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    else
                        System.Windows.Forms.MessageBox.Show(ActiveForm ?? this, "PowerPoint did not respond to the request to save your file.\n\nPlease try closing PowerPoint and then try again.", "PowerPoint Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Commits the current translation like PreSavePowerPoint, fills a copy of the presentation
        /// and plays it as a slide show instead of saving it.
        /// </summary>
        private void PreviewPowerPoint() {
            //it will already have been saved (eg if sent through server) but just incase
            System.Collections.Generic.List<int> translationsSaved = _Documents[_curDoc].Segments.UpdateTranslation(WrtbSCTarget.Text, WrtbSCTarget.Rtf, rtbComments.Rtf, WrtbTargetPreview.Text, _Documents[_curDoc].Segments._sentenceCurr, _Documents[_curDoc].TarLocale);
            if (translationsSaved.Count > 1) {
                if (chkCollaborate.Checked || System.Windows.Forms.MessageBox.Show(ActiveForm ?? this, "Fluency has found " + (translationsSaved.Count - 1) + " source segment repetitions in this document.\nWould you like to update the corresponding translations?", "Repetitions", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes) {
                    _Documents[_curDoc].Segments.CheckOtherSentences(WrtbSCTarget.Rtf, _Documents[_curDoc].Segments._sentenceCurr, _Documents[_curDoc].TarLocale, WrtbSCTarget.Text, true);
                    for (int i = 0; i < translationsSaved.Count; i++)
                        UpdateTargetPreview(translationsSaved[i]);
                } else {
                    UpdateTargetPreview(_Documents[_curDoc].Segments._sentenceCurr);
                }
            } else if (translationsSaved.Count > 0) {
                UpdateTargetPreview(_Documents[_curDoc].Segments._sentenceCurr);
            }
            UpdateTargetCount();

            // firstpresan remembers whether the Office Assistant was on, so it can be restored
            // after the show.
            bool firstpresan = false;
            NetOffice.PowerPointApi.Application objApp;
            NetOffice.PowerPointApi.Presentations objPress;
            NetOffice.PowerPointApi._Presentation objPres;

            // madePPTFile is set only when an existing or newly copied presentation is available;
            // everything after opening depends on it.
            bool madePPTFile = false;

            objApp = new NetOffice.PowerPointApi.Application();
            objPress = objApp.Presentations;
            // The version is parsed before any presentation is opened, so InsertPowerPointText
            // sees it.
            pptversion = double.Parse(objApp.Version, System.Globalization.CultureInfo.InvariantCulture);

            if (File.Exists(_Documents[_curDoc].PPTFile)) {
                objPres = objPress.Open(_Documents[_curDoc].PPTFile, NetOffice.OfficeApi.Enums.MsoTriState.msoFalse, NetOffice.OfficeApi.Enums.MsoTriState.msoTrue, NetOffice.OfficeApi.Enums.MsoTriState.msoFalse);
                madePPTFile = true;
            } else {
                System.Windows.Forms.MessageBox.Show(ActiveForm ?? this, "Reference file deleted or missing.\n\nPlease indentify original file.", "Missing file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                System.Windows.Forms.OpenFileDialog opnMissing = new System.Windows.Forms.OpenFileDialog();
                opnMissing.Title = "Reload original";
                opnMissing.Filter = "PowerPoint (*.ppt,*.pps, *.pptx, *.ppsx)|*.ppt;*.pps;*.pptx;*.ppsx";

                System.Windows.Forms.DialogResult opnMissingResult = opnMissing.ShowDialog(this);
                if (opnMissingResult == System.Windows.Forms.DialogResult.Cancel) {

                } else {
                    if (opnMissing.FileName != "") {
                        string fname2 = opnMissing.FileName;
                        // Here File.Copy overwrites an existing working copy of the same name.
                        File.Copy(fname2, _appDirectory + fname2.Substring(fname2.LastIndexOf('\\'), fname2.LastIndexOf('.') - fname2.LastIndexOf('\\')) + "temp." + _Documents[_curDoc].DefaultFileFormat, true);
                        _Documents[_curDoc].PPTFile = (_appDirectory + fname2.Substring(fname2.LastIndexOf('\\'), fname2.LastIndexOf('.') - fname2.LastIndexOf('\\')) + "temp." + _Documents[_curDoc].DefaultFileFormat);
                        madePPTFile = true;
                    }
                }
                // This Open runs whether or not a replacement was chosen; after a cancel PPTFile
                // is unchanged and madePPTFile stays false.
                objPres = objPress.Open(_Documents[_curDoc].PPTFile, NetOffice.OfficeApi.Enums.MsoTriState.msoFalse, NetOffice.OfficeApi.Enums.MsoTriState.msoTrue, NetOffice.OfficeApi.Enums.MsoTriState.msoFalse);
            }
            if (madePPTFile) {
                InsertPowerPointText(objPres);
                firstpresan = false;
                try {
                    // Reading or switching off the Assistant may fail; failures are ignored and
                    // the show still runs.
                    firstpresan = objApp.Assistant.On;
                    objApp.Assistant.On = false;
                } catch {
                }
                NetOffice.PowerPointApi.SlideShowSettings objShowSettings = objPres.SlideShowSettings;
                // Run starts the slide show of the filled presentation.
                objShowSettings.Run();
                NetOffice.PowerPointApi.SlideShowWindows objWindows = objApp.SlideShowWindows;
                // Polls every 100 ms on the calling thread, so this method blocks until all slide
                // show windows are closed.
                while (objWindows.Count >= 1) //watch for end of show
                    System.Threading.Thread.Sleep(100);
                // The Assistant is switched back on, but left hidden, only if it was on before.
                if (firstpresan) {
                    objApp.Assistant.On = true;
                    objApp.Assistant.Visible = false;
                }
                // PowerPoint is quit and disposed only inside this block.
                objApp.Quit();
                objApp.Dispose();
            }
        }
        #endregion PPT Conversion

        #region Excel Conversion
        /// <summary>
        /// Runs GetExcel on the document and discards any exception it throws, so a failed
        /// conversion shows no error.
        /// </summary>
        private void ConvertExcel(Document doc) {
            try {
                GetExcel(doc);
            } catch {
            }
        }
        #endregion Excel Conversion
    }
}
