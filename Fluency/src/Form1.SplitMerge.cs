/*
 * Handles the split, merge, copy-source and machine-translation buttons of the editor form, all
 * working on the current document `_Documents[_curDoc]`, its segment list and the current index
 * `Segments._sentenceCurr`. Split and merge first store the target box into the current segment
 * with `UpdateTranslation`, because they change segment offsets and indexes. They then change the
 * list, mirror the change with the collaboration calls, and refresh highlights, term matches and
 * stats. Merge also snapshots the whole document as XML and restores it when anything fails.
 * Copy-source and MT fill only the target box, from the current segment's source RTF or from a
 * machine translation of its source text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FluencyCore;
using SqlCeCommon;
using SQLiteCommon;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace Fluency
{
    public partial class Form1 : Form, IDualDocSerchable
    {   
        #region Events

        /// <summary>
        /// Splits the current segment at the end of the source-box selection, or at the caret when
        /// nothing is selected. The handler goes on only when the button is enabled and the
        /// document allows flexible segmentation.
        /// </summary>
        private void btnSplit_Click(object sender, EventArgs e)
        {
            // The handler does nothing when the button is disabled, so a call made while it is
            // disabled has no effect.
            if (btnSplit.Enabled)
            {
                if (!_Documents[_curDoc].DisableFlexibility)
                {
                    // A preview render still running is asked to cancel, and a flag records that a
                    // split or merge happened during it, because the split changes the segment
                    // offsets the render works from.
                    if (_renderingPreview)
                    {
                        _mergeSplitDuringRender = true;
                        initializeTranPreviewbackgroundWorker.CancelAsync();
                    }
                    // The catch block compares the count saved here with the new count to tell
                    // whether `Split` already added a segment that must be removed.
                    int count = _Documents[_curDoc].Segments.Count;
                    // Stores the target box text, its RTF, the comments and the preview text into
                    // the current segment before the list changes. When any sentence was updated,
                    // the preview is redrawn for the current one.
                    var updatedSentences = _Documents[_curDoc].Segments.UpdateTranslation(WrtbSCTarget.Text, WrtbSCTarget.Rtf, rtbComments.Rtf, WrtbTargetPreview.Text, _Documents[_curDoc].Segments._sentenceCurr, _Documents[_curDoc].TarLocale);
                    if (updatedSentences.Count > 0)
                    {
                        UpdateTargetPreview(_Documents[_curDoc].Segments._sentenceCurr);
                    }
                    try
                    {
                        // Splitting needs segments, non-empty source text and an idle parsing
                        // worker. The else branch tells the user which of these is missing.
                        if (
                            _Documents[_curDoc].Segments != null &&
                            _Documents[_curDoc].SrcText != "" &&
                            _Documents[_curDoc].Segments.Count > 0 &&
                            !this.parseTextBackgroundWorker.IsBusy)
                        {
                            // The document is marked unsaved before any change is attempted, so it
                            // stays marked even if the split fails.
                            _Documents[_curDoc].fileSaved = false;
                            // The test below lets the split go ahead when the selection starts
                            // anywhere from the segment's Start to its end, inclusive. The first
                            // alternative also admits a caret one past the end when the trimmed
                            // selection is empty. When the selection starts inside the segment,
                            // the caret is moved to the selection's end, so the split point is
                            // where the selection ends.
                            bool actionDone = false;

                            //check for split at end or beginning

                            if (
                                    (WrtbSource.SelectionStart >= _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Start &&
                                    WrtbSource.SelectionStart + WrtbSource.SelectedText.TrimEnd().Length <= _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Start + _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Length + 1 &&
                                    !_Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Source.Equals(WrtbSource.SelectedText) && WrtbSource.SelectedText.Length < _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Source.Length && WrtbSource.SelectionStart != _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Start) ||
                                    (WrtbSource.SelectionStart >= _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Start && WrtbSource.SelectionStart <= _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Start + _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Length)
                                )
                            {
                                //to split at end
                                if (WrtbSource.SelectionStart >= _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Start && WrtbSource.SelectionStart <= _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Start + _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Length)
                                    WrtbSource.SelectionStart = WrtbSource.SelectionStart + WrtbSource.SelectionLength;

                                //check for trailing spaces
                                int splitPoint = WrtbSource.SelectionStart;

                                //determine if split point should be moved back or forward to position before whitespace
                                int ws_counter = splitPoint - _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Start;
                                // `ws_counter` is the length of the part before the split.
                                // Selecting from the segment start to the split point lets its
                                // trailing whitespace (space, newline, return, tab) be measured,
                                // and `skew` becomes minus that count.
                                WrtbSource.SelectTerText(_Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Start, -1, splitPoint, -1);
                                int sstrim = WrtbSource.SelectedText.TrimEnd(new char[] { ' ', '\n', '\r', '\t' }).Length;
                                int skew = sstrim - ws_counter;

                                // `ws_counter` now becomes the length of the part after the split.
                                // Its leading whitespace is added to `skew`. For "Hello world." at
                                // Start 0 split at 6, skew = 0 − 1 = −1 and `Split(6, 5)` is
                                // called; split at 5 instead, skew = 1 − 0 = 1 and `Split(5, 6)`
                                // is called.
                                ws_counter = (_Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Start + _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Length) - splitPoint;
                                WrtbSource.SelectTerText(splitPoint, -1, _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Start + _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Length, -1);
                                sstrim = WrtbSource.SelectedText.TrimStart(new char[] { ' ', '\n', '\r', '\t' }).Length;
                                skew += ws_counter - sstrim;

                                // The highlight is cleared while the current index still covers
                                // the whole unsplit segment.
                                ClearHighlight(_Documents[_curDoc].Segments._sentenceCurr);

                                // The two offsets differ by `skew`, so the whitespace between the
                                // parts is bracketed by them.
                                _Documents[_curDoc].Segments.Split(splitPoint, splitPoint + skew);

                                // The collaboration side gets the same two offsets and the same
                                // current index as the local split.
                                CollaborationSplit(splitPoint, splitPoint + skew, _Documents[_curDoc].Segments._sentenceCurr);

                                actionDone = true;
                            }
                            else
                            {
                                // Reached when the selection starts outside the current segment;
                                // nothing is changed.
                                ShowMessageBox("You must be on a segment in order to split it.", "Tip", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }

                            // The refresh runs only after a successful split. It redraws the
                            // highlight, rechecks unfinished segments, searches the translation
                            // memory, marks terms and updates the stats.
                            if (actionDone)
                            {
                                // Resets the colour of the current source-box selection to black
                                // after the highlight was cleared.
                                WrtbSource.SelectionColor = Color.Black;

                                UpdateSentenceHighlight(true, true, true);

                                CheckUnfinished();
                                SearchTMStandard();
                                DoTermHighlight();
                                // `_sentenceCurr` is a zero-based list index, so `+ 1` gives the
                                // stats its one-based position.
                                SetStatsStatus(
                                    true,
                                    _Documents[_curDoc].Segments.Count,
                                    _Documents[_curDoc].Segments._unfinishedSentence,
                                    _Documents[_curDoc].Segments._sentenceCurr + 1,
                                    _Documents[_curDoc].SourceCount,
                                    _Documents[_curDoc].TargetCount);

                                // Re-initializes the target box formatting from the source.
                                TranslationFormatInitFromSource();

                                // Collapses the selection to the start of the now-current segment.
                                WrtbSource.SelectTerText(_Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Start, -1, _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Start, -1, true);
                            }
                        }
                        else
                        {
                            // A busy parser is reported first, since segments and text can exist
                            // while analysis is still running.
                            if (parseTextBackgroundWorker.IsBusy)
                            {
                                var message = "Please wait until text analysis is complete.";
                                ShowMessageBox(message, "Tip", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else
                            {
                                var message = "Please open a document first.";
                                ShowMessageBox(message, "Tip", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }

                        // Dagger marks are redrawn in both the source box and the preview whether
                        // or not a split happened.
                        HighlightDaggers(WrtbSource, false, true);
                        HighlightDaggers(WrtbTargetPreview, false, true);
                    }
                    catch
                    {
                        // On any failure, `EndUpdate` is called on the source box. If a segment
                        // was already added after the current one, it is removed so the count
                        // matches the one saved before the split. The highlight is then redrawn
                        // and the user is told the split failed.
                        WrtbSource.EndUpdate();
                        if (_Documents[_curDoc].Segments.Count != count)
                        {
                            _Documents[_curDoc].Segments.RemoveAt(_Documents[_curDoc].Segments._sentenceCurr + 1);
                        }
                        UpdateSentenceHighlight();
                        ShowMessageBox("Split was unsuccessful", "Split Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    //reset that the next sentence needs to be reparsed
                    if (_Documents[_curDoc].Segments.Count - 1 > _Documents[_curDoc].Segments._sentenceCurr)
                        _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr + 1].IsParsed = false;

                    // Terminology is reparsed after success and after failure alike.
                    ReparseTerminology(sender, e);

                }
                else
                {
                    // Shown when the document disables flexible segmentation.
                    ShowMessageBox("This function is not available for this file type", "Notice", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Merges the current segment with neighbours covered by the source selection: backward
        /// when the selection starts before the current segment, otherwise forward. The loop stops
        /// at 10 merges or when the user cancels a warning. When nothing is merged, it either moves
        /// to the segment where a longer selection starts and calls itself, or merges the current
        /// segment with the next one.
        /// </summary>
        private void btnMerge_Click(object sender, EventArgs e)
        {
            // Serializes the whole document before anything changes, and again once the target box
            // is stored (below). Every failure path restores
            // from this snapshot in the finally block. This includes the recursive call below,
            // whose own backup is taken after this one.
            var backupDoc = this.CurrentDoc.ToString();
            var backupSegment = this.CurrentSegment; // the snapshot does not carry the current segment
            // Set by the catch paths and read in the finally block, which then reloads the
            // document from the `backupDoc` XML.
            var restorePreMergeDoc = false;
            bool storedChanged = false; // the target box differed from the stored target
            try
            {
                // The same flexibility guard as split, checked inside the try so that any failure
                // still reaches the finally block.
                if (!_Documents[_curDoc].DisableFlexibility)
                {
                    if (_renderingPreview)
                    {
                        _mergeSplitDuringRender = true;
                        initializeTranPreviewbackgroundWorker.CancelAsync();
                    }
                    // The catch block compares this count with the new one to decide whether a
                    // half-done merge must be undone.
                    int count = _Documents[_curDoc].Segments.Count;
                    var updatedSentences = _Documents[_curDoc].Segments.UpdateTranslation(WrtbSCTarget.Text, WrtbSCTarget.Rtf, rtbComments.Rtf, WrtbTargetPreview.Text, _Documents[_curDoc].Segments._sentenceCurr, _Documents[_curDoc].TarLocale, out storedChanged);
                    if (updatedSentences.Count > 0)
                    {
                        UpdateTargetPreview(_Documents[_curDoc].Segments._sentenceCurr);
                    }
                    backupDoc = this.CurrentDoc.ToString(); // with the stored target and its place in the preview
                    // True on the forward and fallback paths. The catch block uses it to remove
                    // the segment at the current index instead of the one after it.
                    bool sentenceMerged = false;
                    try
                    {
                        // Starts as OK. A Cancel on any warning ends the merge loops and prevents
                        // the fallback merge.
                        DialogResult result = DialogResult.OK;

                        // The guard on an open document with segments and source text; the else
                        // branch reports it.
                        if (_Documents[_curDoc].Segments != null && _Documents[_curDoc].SrcText != "" && _Documents[_curDoc].Segments.Count > 0)
                        {
                            _Documents[_curDoc].fileSaved = false;
                            // `mergeCount` caps one click at 10 merge steps, counting steps where
                            // the user cancelled.
                            int mergeCount = 0;
                            bool mergeDone = false;

                            // Backward path. The loop below continues while a previous segment
                            // exists, the selection starts before that segment's end and reaches
                            // past the current segment's start, and the current source does not
                            // already contain the selected text, the user has not cancelled and
                            // fewer than 10 steps ran.
                            if (WrtbSource.SelectionStart < _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Start)
                            {
                                //look for segments before

                                while (
                                       _Documents[_curDoc].Segments._sentenceCurr - 1 >= 0 &&
                                       WrtbSource.SelectionStart < _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr - 1].Start + _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr - 1].Length &&
                                       WrtbSource.SelectionStart + WrtbSource.SelectedText.Length > _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Start &&
                                       !_Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Source.Contains(WrtbSource.SelectedText) &&
                                       result == DialogResult.OK &&
                                       mergeCount < 10)
                                {
                                    // The checked span runs from the previous segment's Start to
                                    // the current segment's end. With previous Start 10 and
                                    // current Start 25, Length 15, `Substring(10, 30)` covers
                                    // offsets 10 to 39. A plain newline triggers a warning unless
                                    // the format name contains "pp" or equals "pub"; for those
                                    // formats, the sequence `\n\t\t\t\n` triggers a different
                                    // warning.
                                    string warning = "";

                                    if (_Documents[_curDoc].SrcText.Substring(
                                            _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr - 1].Start,
                                            _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Start +
                                            _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Length -
                                            _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr - 1].Start).Contains("\n") &&
                                            !_Documents[_curDoc].DefaultFileFormat.Contains("pp") && _Documents[_curDoc].DefaultFileFormat != "pub")
                                        warning = "Merging over a new line character is not advised and may cause formatting issues in the Target Preview window. Do you want to proceed?";
                                    else if (_Documents[_curDoc].SrcText.Substring(
                                                 _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr - 1].Start,
                                                 _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Start +
                                                 _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Length -
                                                 _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr - 1].Start).Contains("\n\t\t\t\n") &&
                                             (_Documents[_curDoc].DefaultFileFormat.Contains("pp") || _Documents[_curDoc].DefaultFileFormat == "pub"))
                                        warning = "Merging over a textbox break is not advised and may cause formatting issues. Do you want to proceed?";

                                    // A warning is shown only when one applies, as an OK/Cancel
                                    // box. Cancel sets `result`, which skips this merge and ends
                                    // the loop.
                                    if (warning != "")
                                        result = ShowMessageBox(warning,
                                                                "Warning",
                                                                MessageBoxButtons.OKCancel,
                                                                MessageBoxIcon.Warning);

                                    if (result == DialogResult.OK)
                                    {
                                        // Merges the span from the previous segment's Start
                                        // through the current segment's end. The third argument is
                                        // false on this backward path and true on both forward
                                        // paths.
                                        _Documents[_curDoc].Segments.Merge(
                                            _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr - 1].Start,
                                            _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Start + _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Length - _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr - 1].Start,
                                            false,
                                            _Documents[_curDoc].SrcText,
                                            true,
                                            _Documents[_curDoc].Segments._sentenceCurr,
                                            2);

                                        // Mirrors the merge for collaboration with the same index
                                        // and the same count of 2.
                                        CollaborationMerge(_Documents[_curDoc].Segments._sentenceCurr, 2);

                                        mergeDone = true;
                                    }
                                    // Counted whether or not the merge was confirmed.
                                    mergeCount++;
                                }
                            }
                            else
                            {
                                //look for segments after

                                while (_Documents[_curDoc].Segments._sentenceCurr + 1 < _Documents[_curDoc].Segments.Count &&
                                       WrtbSource.SelectionStart + WrtbSource.SelectedText.Length > _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr + 1].Start &&
                                       WrtbSource.SelectionStart < _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Start + _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Length &&
                                       !_Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Source.Contains(WrtbSource.SelectedText) &&
                                       result == DialogResult.OK &&
                                       mergeCount < 10)
                                {
                                    // Forward path: the loop runs while a next segment exists, the
                                    // selection reaches past that segment's Start, it starts
                                    // before the current segment's end, and the current source
                                    // does not already contain it. The flag is set before the
                                    // dialog, so a later failure undoes this path's way.
                                    sentenceMerged = true;

                                    // The span runs from the current Start to the next segment's
                                    // end, `(next.Start − cur.Start) + next.Length`; with current
                                    // Start 0 and next Start 20, Length 12, it is `Substring(0,
                                    // 32)`. The same newline and textbox-break rules as the
                                    // backward path apply.
                                    string warning = "";

                                    if (_Documents[_curDoc].SrcText.Substring(
                                        _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Start,
                                        _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr + 1].Start -
                                        _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Start +
                                        _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr + 1].Length).Contains("\n") &&
                                        !_Documents[_curDoc].DefaultFileFormat.Contains("pp") && _Documents[_curDoc].DefaultFileFormat != "pub")
                                        warning = "Merging over a new line character is not advised and may cause formatting issues in the Target Preview window. Do you want to proceed?";
                                    else if (_Documents[_curDoc].SrcText.Substring(
                                             _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Start,
                                             _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr + 1].Start -
                                             _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Start +
                                             _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr + 1].Length).Contains("\n\t\t\t\n") &&
                                             (_Documents[_curDoc].DefaultFileFormat.Contains("pp") || _Documents[_curDoc].DefaultFileFormat == "pub"))
                                        warning = "Merging over a textbox break is not advised and may cause formatting issues. Do you want to proceed?";

                                    // As on the backward path, Cancel stops this and any later
                                    // merge.
                                    if (warning != "")
                                        result = ShowMessageBox(
                                                            warning,
                                                            "Warning",
                                                            MessageBoxButtons.OKCancel,
                                                            MessageBoxIcon.Warning);

                                    // Merges from the current Start over the whole span up to the
                                    // end of the next segment.
                                    if (result == DialogResult.OK)
                                    {
                                        _Documents[_curDoc].Segments.Merge(
                                            _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Start,
                                            _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr + 1].Start - _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Start + _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr + 1].Length,
                                            true,
                                            _Documents[_curDoc].SrcText,
                                            true,
                                            _Documents[_curDoc].Segments._sentenceCurr,
                                            2);

                                        // Collaboration gets the same current index and count as
                                        // the local merge.
                                        CollaborationMerge(_Documents[_curDoc].Segments._sentenceCurr, 2);

                                        mergeDone = true;
                                    }
                                    // Counted even when the user cancelled, which also ends the
                                    // loop through `result`.
                                    mergeCount++;
                                }
                            }

                            // The refresh after loop merges is done once, after all steps, rather
                            // than after each step.
                            if (mergeDone)
                            {
                                // The highlight of the merged current segment is cleared before
                                // the highlight is redrawn.
                                ClearHighlight(_Documents[_curDoc].Segments._sentenceCurr);

                                UpdateSentenceHighlight();

                                CheckUnfinished();
                                SearchTMStandard();
                                DoTermHighlight();

                                // `_sentenceCurr + 1` is the one-based position, as in split.
                                SetStatsStatus(
                                    true,
                                    _Documents[_curDoc].Segments.Count,
                                    _Documents[_curDoc].Segments._unfinishedSentence,
                                    _Documents[_curDoc].Segments._sentenceCurr + 1,
                                    _Documents[_curDoc].SourceCount,
                                    _Documents[_curDoc].TargetCount);
                            }
                            else
                            {
                                // When no loop merge happened, a selection longer than 10
                                // characters that is not inside the current source is taken to
                                // start in another segment. The handler moves there and runs again
                                // from that segment.
                                if (result == DialogResult.OK && WrtbSource.SelectedText.Length > 10 && !_Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Source.Contains(WrtbSource.SelectedText))
                                {
                                    // The selection is saved because `GoToSegmentAt` changes it.
                                    int searchstart = WrtbSource.SelectionStart, searchlength = WrtbSource.SelectionLength;
                                    GoToSegmentAt(searchstart, false); // loads that segment's target, which the call below stores back
                                    // Restores the user's selection so the recursive call sees the
                                    // same range.
                                    WrtbSource.Select(searchstart, searchlength);
                                    // The recursive call stores the target of the segment it moved
                                    // to, takes its own backup and has its own finally block.
                                    btnMerge_Click(sender, e);
                                }
                                else if (result == DialogResult.OK)
                                {
                                    // Otherwise, with no cancel, the current segment is merged
                                    // with the next one whatever the selection is. The catch block
                                    // treats this like the forward path.
                                    sentenceMerged = true;

                                    // The same span and warning rules as the forward loop, from
                                    // the current Start to the next segment's end.
                                    string warning = "";

                                    if (_Documents[_curDoc].SrcText.Substring(
                                        _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Start,
                                        _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr + 1].Start -
                                        _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Start +
                                        _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr + 1].Length).Contains("\n") &&
                                        !_Documents[_curDoc].DefaultFileFormat.Contains("pp") && _Documents[_curDoc].DefaultFileFormat != "pub")
                                        warning = "Merging over a new line character is not advised and may cause formatting issues in the Target Preview window. Do you want to proceed?";
                                    else if (_Documents[_curDoc].SrcText.Substring(
                                             _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Start,
                                             _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr + 1].Start -
                                             _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Start +
                                             _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr + 1].Length).Contains("\n\t\t\t\n") &&
                                             (_Documents[_curDoc].DefaultFileFormat.Contains("pp") || _Documents[_curDoc].DefaultFileFormat == "pub"))
                                        warning = "Merging over a textbox break is not advised and may cause formatting issues. Do you want to proceed?";

                                    // Cancel here leaves the segments unchanged.
                                    if (warning != "")
                                        result = ShowMessageBox(
                                                            warning,
                                                            "Warning",
                                                            MessageBoxButtons.OKCancel,
                                                            MessageBoxIcon.Warning);

                                    if (result == DialogResult.OK)
                                    {
                                        // The same forward merge call as in the loop, done once.
                                        _Documents[_curDoc].Segments.Merge(
                                            _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Start,
                                            _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr + 1].Start - _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Start + _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr + 1].Length,
                                            true,
                                            _Documents[_curDoc].SrcText,
                                            true,
                                            _Documents[_curDoc].Segments._sentenceCurr,
                                            2);

                                        // Mirrors the single merge for collaboration.
                                        CollaborationMerge(_Documents[_curDoc].Segments._sentenceCurr, 2);

                                        // The refresh follows directly here, since this path skips
                                        // the `mergeDone` block above.
                                        ClearHighlight(_Documents[_curDoc].Segments._sentenceCurr);

                                        UpdateSentenceHighlight();
                                        // Forces the source box to repaint after the highlight
                                        // change.
                                        WrtbSource.Refresh();

                                        CheckUnfinished();
                                        SearchTMStandard();

                                        // Updates the stats with the new count and the one-based
                                        // position.
                                        SetStatsStatus(
                                            true,
                                            _Documents[_curDoc].Segments.Count,
                                            _Documents[_curDoc].Segments._unfinishedSentence,
                                            _Documents[_curDoc].Segments._sentenceCurr + 1,
                                            _Documents[_curDoc].SourceCount,
                                            _Documents[_curDoc].TargetCount);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Shown when no document with segments and source text is open.
                            string message = "Please open a document first.";
                            ShowMessageBox(message, "Tip", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }

                        if (_Documents[_curDoc].Segments.Count != count) RefreshFromDocument(); // the target box shows the merged target
                        // Dagger marks are redrawn in both boxes after every merge attempt, merged
                        // or not.
                        HighlightDaggers(WrtbSource, false, true);
                        HighlightDaggers(WrtbTargetPreview, false, true);
                    }
                    catch
                    {
                        // If a segment count changed before the failure, one segment is removed:
                        // the current one on the forward and fallback paths, the one after it on
                        // the backward path. The user is told the merge failed, and the whole
                        // document is then reloaded from the snapshot in the finally block.
                        WrtbSource.EndUpdate();
                        if (_Documents[_curDoc].Segments.Count != count)
                        {
                            if (sentenceMerged)
                            {
                                _Documents[_curDoc].Segments.RemoveAt(_Documents[_curDoc].Segments._sentenceCurr);
                            }
                            else
                            {
                                _Documents[_curDoc].Segments.RemoveAt(_Documents[_curDoc].Segments._sentenceCurr + 1);
                            }
                        }
                        ShowMessageBox("Merge was unsuccessful.", "Merge Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        restorePreMergeDoc = true;
                    }

                    // Terminology is reparsed after success and after a caught failure.
                    ReparseTerminology(sender, e);
                }
                else
                {
                    // Shown when the document disables flexible segmentation.
                    ShowMessageBox("This function is not available for this file type", "Notice", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (System.StackOverflowException exc)
            {
                // The message is owned by the active form, or by this form when none is active.
                // The exception text is sent as an error report, and the restore is flagged.
                System.Windows.Forms.MessageBox.Show(Form.ActiveForm ?? this, "Merge Failed!", "Failure...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                SendErrorReport(exc.ToString(), false);
                restorePreMergeDoc = true;
            }
            catch
            {
                // Any other exception flags the restore and is rethrown; the finally block still
                // reloads the snapshot before it propagates.
                restorePreMergeDoc = true;
                throw;
            }
            finally
            {
                if (restorePreMergeDoc)
                {
                    // Replaces the current document with the one parsed from the snapshot, then
                    // puts back the segment that was current before the merge.
                    CurrentDoc = Document.FromXMLString(backupDoc);
                    CurrentSegment = backupSegment;
                    if (storedChanged && _saveTUsImmediately) SaveSegmentTU(CurrentDoc, backupSegment); // as moving away would have done
                }
            }
        }

        /// <summary>
        /// Copies the current segment's source into the target box, keeping the target's leading
        /// formatting. Footnotes and endnotes are copied as plain text instead.
        /// </summary>
        private void btnCopySource_Click(object sender, EventArgs e)
        {
            // Acts only while the target box is enabled.
            if (WrtbSCTarget.Enabled)
            {
                try
                {
                    // The placeholder `TRAN_HERE`, or a lone newline, is cleared so it does not
                    // end up mixed with the copied text.
                    if (WrtbSCTarget.Text.Trim() == TRAN_HERE || WrtbSCTarget.Text == "\n")
                    {
                        WrtbSCTarget.Text = "";
                    }

                    // The old target RTF, without header and footer, supplies the initial
                    // formatting tags for the new content.
                    string oldTargetRtf = Rtf.StripRTFHeaderFooter(WrtbSCTarget.Rtf);
                    // Selects the current segment's full source range, so `SelectedRtf` and
                    // `SelectedText` below hold that segment.
                    WrtbSource.SelectTerText(_Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Start, -1, _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Start + _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Length, -1);
                    // Source RTF that contains a footnote or endnote group goes to the plain-text
                    // branch.
                    if (!WrtbSource.SelectedRtf.Contains("{\\footnote") && !WrtbSource.SelectedRtf.Contains("{\\endnote"))
                    {
                        // A non-blank selection in the target box is replaced; otherwise the whole
                        // box is rewritten. Both build target header + initial tags + source text
                        // with inline formatting + a closing brace.
                        if (WrtbSCTarget.SelectedText.Trim() != "")
                            WrtbSCTarget.SelectedRtf =
                                Rtf.GetRTFHeader(WrtbSCTarget.Rtf) +
                                Rtf.GetInitialFormattingTags(oldTargetRtf, true, false) +
                                Rtf.GetTextAndInlineFormatting(WrtbSource.SelectedRtf, Rtf.GetInitialFormattingTags(oldTargetRtf, false, false)) +
                                "}";
                        else
                        {
                            // A failure here is ignored, leaving the box as it was after the
                            // placeholder step.
                            try
                            {
                                WrtbSCTarget.Rtf =
                                    Rtf.GetRTFHeader(WrtbSCTarget.Rtf) +
                                    Rtf.GetInitialFormattingTags(oldTargetRtf, true, false) +
                                    Rtf.GetTextAndInlineFormatting(WrtbSource.SelectedRtf, Rtf.GetInitialFormattingTags(oldTargetRtf, false, false)) +
                                    "}";
                            }
                            catch { }
                        }
                    }
                    else
                    {
                        // The whole plain text of the segment is copied.
                        WrtbSCTarget.Text = WrtbSource.SelectedText;
                    }

                    // Re-evaluates text direction for the new target content.
                    CheckRightToLeft();
                    // In accessibility mode, the copy is announced by speech.
                    if (_accessibilityMode) SpeakText("copied source to target");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Machine-translates the current segment's stored source into the target box. Tag codes
        /// are swapped for bracket forms before the call and swapped back afterwards.
        /// </summary>
        private void btnMTSource_Click(object sender, EventArgs e)
        {
            // Needs an enabled target box, MT turned on and internet allowed. The else branch
            // explains the blocking setting, except that a disabled box shows no message.
            if (WrtbSCTarget.Enabled && _useMT && !_disableInternet)
            {
                string text = "";
                string srcText = "";
                // Each entry pairs a tag code found in the source with the bracket form sent to
                // the MT service.
                System.Collections.Generic.List<StringPair> tagCodeTagCodeWithBrackets = new System.Collections.Generic.List<StringPair>();

                // Nothing is done for a document without segments.
                if (_Documents[_curDoc].Segments.Count > 0)
                {
                    // The placeholder or a lone newline is cleared so translated text does not
                    // join it.
                    if (WrtbSCTarget.Text.Trim() == TRAN_HERE || WrtbSCTarget.Text == "\n")
                        WrtbSCTarget.Text = "";

                    try
                    {
                        StringPair tagCodePair;
                        // Both locales are converted to lower-case language codes for the MT call.
                        string srcLocale = LanguageConversion.GetLanguageCodeFromLocale(_Documents[_curDoc].SrcLocale).ToLower();
                        string tarLocale = LanguageConversion.GetLanguageCodeFromLocale(_Documents[_curDoc].TarLocale).ToLower();
                        // The text comes from the stored segment source, not from the source box.
                        srcText = _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Source;

                        // A match starting with "$" has every "$" removed and is wrapped in
                        // braces, so "$ab" becomes "{ab}". Any other match has every "#" removed
                        // and is wrapped in square brackets, so "#ab" becomes "[ab]". All
                        // occurrences in the text are replaced.
                        MatchCollection mc = FluencyRegEx._regexTagCodesAll.Matches(srcText);
                        foreach (Match m in mc)
                        {
                            tagCodePair = new StringPair();
                            tagCodePair.First = m.ToString();
                            if (tagCodePair.First.StartsWith("$"))
                            {
                                tagCodePair.Second = tagCodePair.First.Replace("$", "");
                                tagCodePair.Second = "{" + tagCodePair.Second + "}";
                            }
                            else
                            {
                                tagCodePair.Second = tagCodePair.First.Replace("#", "");
                                tagCodePair.Second = "[" + tagCodePair.Second + "]";
                            }
                            srcText = srcText.Replace(tagCodePair.First, tagCodePair.Second);
                            tagCodeTagCodeWithBrackets.Add(tagCodePair);
                        }

                        // `_mtMode` selects the service, passed as an int along with the
                        // enterprise settings.
                        text = MT.TranslateText(srcLocale, tarLocale, srcText, (int)_mtMode, false, _enterpriseSettings);
                        // HTML entities in the returned text are decoded before the tag codes are
                        // restored.
                        text = System.Web.HttpUtility.HtmlDecode(text);

                        // Only bracket forms that come back from the service unchanged are turned
                        // back into their original codes.
                        foreach (StringPair sp in tagCodeTagCodeWithBrackets)
                        {
                            text = text.Replace(sp.Second, sp.First);
                        }

                        // An empty result or one containing a known error fragment (400, invalid
                        // source language, 403) is treated as a failure, and the box keeps its
                        // content.
                        if (text != "" && !text.Contains("Error - The remote server returned an error: (400) Bad Request") && !text.Contains("is an invalid source language")
                            && !text.Contains("(403) Forbidden"))
                        {
                            // Rejoins "$ $" into "$$" in the translated text.
                            text = text.Replace("$ $", "$$");
                            // Like copy-source, a non-blank selection is replaced; otherwise the
                            // whole box gets the translation.
                            if (WrtbSCTarget.SelectedText.Trim() != "")
                            {
                                WrtbSCTarget.SelectedText = text;
                            }
                            else
                                WrtbSCTarget.Text = text;

                            // Sets the box direction from the target language.
                            var targetLanguage = LanguageConversion.GetLanguageFromLocale(_Documents[_curDoc].TarLocale);
                            WrtbSCTarget.RightToLeft = LanguageConversion.DetectRightToLeft(targetLanguage);
                            if (_accessibilityMode) SpeakText("machine translated");
                        }
                        else
                        {
                            ShowMessageBox("Machine Translation may not be available in your\ncurrent language pair or it is blocked by the server.", "Machine Translation Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                        // Runs after both branches, so the box ends with `RightToLeftExpected` as
                        // its direction.
                        WrtbSCTarget.RightToLeft = WrtbSCTarget.RightToLeftExpected;
                    }
                    catch
                    {
                        // For the SYSTRAN and LanguageWeaver modes, the message also points to the
                        // preference page holding their connection settings.
                        if (_mtMode == FluencyEnums.MTChoice.SYSTRAN || _mtMode == FluencyEnums.MTChoice.LanguageWeaver)
                        {
                            ShowMessageBox("Unable to connect to translation server.\n\nCheck your settings in Tools > Preferences > OCR and MT Settings", CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            ShowMessageBox("Unable to connect to translation server.", CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            else
            {
                // Disabled internet is reported before disabled MT.
                if (_disableInternet)
                    ShowMessageBox("All internet connections are disabled in Preferences.", "No Internet", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else if (!_useMT)
                    ShowMessageBox("Machine Translation is disabled in Tools > Preferences.", "No Machine Translation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        #endregion
    }
}
