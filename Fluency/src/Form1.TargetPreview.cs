/*
 * Keeps the target-language preview pane in step with the document's segments, where each segment
 * owns a span (TargetPreviewStart, TargetTextLength) of the preview text and changing one span's
 * length shifts the start of every later segment by the same amount. A full render runs on a
 * background worker, starting from either the source RTF or a stored preview RTF and substituting
 * each segment's target or a "<segment N>" placeholder. The completed handler then loads that
 * result, realigns spans with RecoverDoc when checks fail, adjusts spacing, font and direction,
 * and replays edits made meanwhile. Single-segment edits go through TranslationFormatUpdate, which
 * patches the span directly, or, while _renderingPreview is set, only records the segment number
 * in _segmentsChangedDuringRender for later replay.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Reflection;
using CorporateDemoPOC;
using BCL.Conversion.Util;

namespace Fluency
{
    public partial class Form1 : Form, IDualDocSerchable
    {
        #region Translation Format Application

        /// <summary>
        /// Writes segment currSentNum's current target into the translation box. An empty box with
        /// no render running starts a full background render instead. While a render is running,
        /// the number is only queued, without duplicates, and the completed handler replays the
        /// queue. Otherwise the span is rewritten in place and the change in its length is pushed
        /// onto every later segment's start, so spans stay contiguous.
        /// </summary>
        public void TranslationFormatUpdate(WSTRichTextBox rtbSource, WSTRichTextBox rtbTranslation, bool bClearSourceHighlight, bool bSetBackgroundColor, int currSentNum)
        {
            try
            {
                // The caret and selection are saved as plain offsets before any replacement and
                // put back at the end, so the user keeps the same position in the box after the
                // edit.
                int iRtbSelectionStart = rtbTranslation.SelectionStart;
                int iRtbSelectionLength = rtbTranslation.SelectionLength;
                Color _BackColor = rtbTranslation.BackColor;

                //Reset Highlighting
                if (bClearSourceHighlight)
                {
                    //remove the highlight from the source
                    ClearHighlight(_Documents[_curDoc].Segments._sentenceCurr);
                }

                //Insert target sentence

                //if preview has not been rendered, RTB is initialized with text that has lang tags, but no inline tags
                if (rtbTranslation.Text.Trim().Length < 1 || _renderingPreview)
                {
                    // An empty box with no render in progress means the preview has never been
                    // built, so the whole preview is rendered rather than one span being patched.
                    if (!_renderingPreview)
                    {
                        TranslationFormatInitFromSource();
                    }
                    else 
                    {
                        //Add it to a list of those that need to be changed once the rendering is done
                        if (!_segmentsChangedDuringRender.Contains(currSentNum))
                            _segmentsChangedDuringRender.Add(currSentNum);
                    }
                }
                else
                {
                    // The segment's current span supplies both the region to overwrite and the old
                    // length that the shift below is measured against.
                    SentenceClass sentence = _Documents[_curDoc].Segments[currSentNum];
                    int targetTextLength;
                    int oldLength = 0;
                    int newLength = 0;
                    // The page count query runs only for documents with a nonzero Headers value.
                    if (_Documents[_curDoc].Headers != 0)
                        WrtbTargetPreview.TerGetPageCount(out oldLength, out newLength);
                    // The last argument is the full current preview text length, which
                    // UpdateTranslationWithSegmentTarget passes on to ReplaceRtf.
                    targetTextLength = UpdateTranslationWithSegmentTarget(rtbTranslation, sentence.TargetPreviewStart, sentence.TargetTextLength, sentence, currSentNum, WrtbTargetPreview.Text.Length);
                    // Until the first full render has marked the document as generated, a stored
                    // SrcRTF on the segment is cleared once its span has been rewritten.
                    if (!_Documents[_curDoc].TargetGenerated && _Documents[_curDoc].Segments[currSentNum].SrcRTF != "")
                        _Documents[_curDoc].Segments[currSentNum].SrcRTF = "";
                    // The old TargetTextLength is read here, before the next line overwrites it.
                    // Example: an old span of 20 characters replaced by 26 gives delta 6, and
                    // every later start moves forward 6; a shorter target gives a negative delta
                    // and moves them back.
                    Int32 delta = targetTextLength - sentence.TargetTextLength;
                    _Documents[_curDoc].Segments[currSentNum].TargetTextLength = targetTextLength;
                    if (delta != 0)
                    {
                        
                        //Shift forward each sentence that comes after it by delta
                        for (int shifting = currSentNum + 1; shifting < _Documents[_curDoc].Segments.Count; shifting++)
                        {
                            _Documents[_curDoc].Segments[shifting].TargetPreviewStart += delta;
                        }
                    }
                }

                // The saved offsets are restored without adjusting them for the length change.
                rtbTranslation.SelectionStart = iRtbSelectionStart;
                rtbTranslation.SelectionLength = iRtbSelectionLength;

            }
            catch (Exception Err)
            {
                // The exception is matched on its text, and ToString includes inner exceptions, so
                // a wrapped out-of-memory error also shows the message. Every other exception is
                // dropped silently.
                if (Err.ToString().Contains("OutOfMemoryException"))
                    MessageBox.Show(Form.ActiveForm
                        ?? this,
                        "Your system does not have enough memory to continue this translation.\n\nSaving your progress, closing Fluency, and reopening\nmight correct the problem.",
                        "Out of Memory Error",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Converts the segment's target RTF to plain text through a throwaway RichTextBox and
        /// writes that text over the span. It returns the character count so callers can work out
        /// how far later segments move.
        /// </summary>
        private int UpdateTranslationWithSegmentTargetUnformatted(WSTRichTextBox rtbTranslation, int start, int length, SentenceClass s)
        {
            RichTextBox rtb = new RichTextBox();
            rtb.Rtf = s.Target;
            string text = rtb.Text;
            rtbTranslation.ReplaceText(start, length, text);
            return text.Length;
        }

        /// <summary>
        /// Rewrites the span from start to start + length with segment s's target, keeping the
        /// span's own leading formatting, and returns the new span length in characters. It returns
        /// s.Length without touching the box when the use-source option applies and there is
        /// nothing to substitute. For word-processor formats, footnote, endnote and other inline
        /// groups found in the existing span are carried into the target at a marker or appended to
        /// a footer. The assembled RTF is trimmed through the parser before it is written.
        /// </summary>
        private int UpdateTranslationWithSegmentTarget(WSTRichTextBox wrtbTranslation, int start, int length, SentenceClass s, int sentNum, int textLength)
        {
            // The parser is created once per call and serves both the tag extraction and the final
            // trim; it is disposed when the method returns.
            using (ELTENIAParser parser = new ELTENIAParser())
            {
                // target is a local copy, so the footnote splicing below changes only what gets
                // written, never s.Target.
                string target = s.Target;
                /* We don't initialize with the target translation when we have the UseSourceText option set */
                if (!_useSourceInTarget || _Documents[_curDoc].IsDialog || _Documents[_curDoc].TargetGenerated || target != "")
                {
                    // With use-source on and the document not a dialog, the span keeps its source
                    // text if the segment has no target, or if targetCount is zero and the source
                    // matches _notAllNums. Returning s.Length reports the span as still holding
                    // the source.
                    if (
                    (target == "" || 
                        (s.targetCount == 0 && 
                        FluencyRegEx._notAllNums.IsMatch(s.Source))
                    ) && 
                        _useSourceInTarget && !_Documents[_curDoc].IsDialog) 
                        return s.Length;
                    // The existing span is selected first so that its RTF supplies the header and
                    // run formatting the new text inherits.
                    wrtbTranslation.SelectTerText(start, -1, start + length, -1, false);
                    string format = wrtbTranslation.SelectedRtf;
                    string translationRTF = format;
                    // The header is kept aside and reattached in front of the new body;
                    // translationRTF becomes the span's body alone.
                    string header = Rtf.GetRTFHeader(translationRTF);
                    translationRTF = Rtf.StripRTFHeaderFooter(translationRTF);

                    //	<Font: Times New Roman, 17.67px; color: #0000ff> 
                    Match match = _langCode.Match(target);
                    // If the target carries a language code that the span's RTF lacks, every
                    // language code in the span is replaced by the target's, so the rewritten span
                    // is tagged with the target language. An empty match leaves the span
                    // unchanged.
                    if (match.Value != "" && !translationRTF.Contains(match.Value))
                        translationRTF = _langCode.Replace(translationRTF, match.Value);
					// footer collects RTF groups that must follow the text; both branches below
					// end it with a closing brace.
					string footer = "";
                    // tags is the placeholder written when no target text exists, such as
                    // "<segment 4>" for index 3. Handling a footnote empties it.
                    string tags = "<segment " + (sentNum + 1) + ">";

                    

                       MatchCollection inlineTags = FluencyRegEx._regexTagCodesInline.Matches(s.Source);
                    if (inlineTags.Count == 0)
                        inlineTags = FluencyRegEx._regexDetectDagger.Matches(s.Source);

                    // Only formats whose DefaultFileFormat contains wpd, rtf or doc get footnote
                    // and field handling. rib matches a "$...IT<digits>...$" marker in the target,
                    // and where one exists an extracted group is spliced in at that marker.
                    if (CurrentDoc.DefaultFileFormat.Contains("wpd") || CurrentDoc.DefaultFileFormat.Contains("rtf") || CurrentDoc.DefaultFileFormat.Contains("doc") || CurrentDoc.DefaultFileFormat.Contains("docx"))
                    {
                        // takes out any footnotes/endnotes from the target RTF
                        // replaces any footnotes/endnotes with the orig. if the tranlation contains them
                        // or else, it places orig. footnotes/endnotes in the footer

                        Regex rib = new Regex(@"\$.*?[\s\n\r]?.*?IT.*?[0-9]+.*?[\s\n\r]?.*?\$");

                        // The span's RTF is loaded into the parser, and hyperlinks and list
                        // bullets are taken off the whole content before its inline tags are read.
                        parser.Rtf = translationRTF;
                        parser.SelectAll();
                        parser.TerApplyHyperlink("", false);
                        parser.TerSetListBullet(false, 0xff, 0, 0, "", "", false);

                        // result is the span text with its inline tags, and lobo lists those tags
                        // in order. Each handled tag is removed from result, so result tracks
                        // which tags are still present.
                        String result = Rtf.GetTextAndAllInlineTags(parser.Rtf);
                        List<string> lobo = Rtf.GetAllInlineTagsList(result);
                        // k stays 0, so every $FT$ search below starts at the beginning of
                        // transText.
                        int k = 0;
                        for (int i = 0; i < lobo.Count; i++)
                        {
                            
                            // Line breaks are removed so the footnote or endnote test and the
                            // later Replace calls work on the tag as one line.
                            string s1 = lobo[i].Replace("\r\n", "").Replace("\n", "");
                            //handles only footnote/endnote
                            if ((s1 != "") && ((s1.ToLower().IndexOf("footnote") > -1) || (s1.ToLower().IndexOf("endnote") > -1)))
                            {

                                // A footnote suppresses the placeholder, so when the target is
                                // empty the span gets only the header, formatting and footer.
                                tags = String.Empty;
                                // Bookmark groups inside the footnote are lifted out one at a
                                // time. Each goes into the target at the first rib marker if there
                                // is one, otherwise into the footer, and is then removed from both
                                // result and the tag.
                                while (s1.Contains("\\bkmk"))
                                {
                                    Regex bkmk = new Regex(@"\{.*?\\bkmk.*?}");
                                    String s2 = bkmk.Match(s1).Value;

                                    if ((target != String.Empty) && (rib.IsMatch(target)))
                                    {
                                        target = target.Substring(0, rib.Match(target).Index) + s2 + target.Substring(rib.Match(target).Index + rib.Match(target).Value.Length);
                                    }
                                    else
                                    {
                                        footer += s2;
                                    }
                                    string s1Old = result;
                                    result = result.Replace(s2, "");
                                    s1 = s1.Replace(s2, "");
                                    
                                    if (s1 == s1Old)
                                    {
                                       break;
                                    }
                                }


                                // paraText starts after the second opening brace of the tag,
                                // because the search begins at index 1 and so skips the tag's own
                                // brace. Its leading control words are then removed.
                                string paraText = s1.Substring(s1.IndexOf('{', 1) + 1);
                                string fluff = Rtf._regexRtfTagsFragmentLeading.Match(paraText).Value;
                                paraText = paraText.Replace(fluff, "");
                                if (paraText.IndexOf('\\') > -1)
                                {
                                    // From the first backslash onward, paraText is the styled
                                    // footnote body. fluff becomes that body's leading control
                                    // words, which GetTextAndInlineFormatting receives as the
                                    // initial formatting for the target.
                                    paraText = paraText.Substring(paraText.IndexOf('\\'));
                                    fluff = Rtf._regexRtfTagsFragmentLeading.Match(paraText).Value;

                                    // An empty target yields the placeholder, so the footnote body
                                    // still names its segment.
                                    string transText = (target == String.Empty ? "<segment " + (sentNum + 1) + ">"
                                        : Rtf.GetTextAndInlineFormatting(target, fluff).Trim());


                                    // Once fluff is removed, paraText is cut at its first closing
                                    // brace, which leaves only the body text that gets swapped for
                                    // the translation.
                                    if (fluff.Length > 0)
                                    {
                                        paraText = paraText.Replace(fluff, "");
                                    }

                                    // Chop off any non-styles
                                    paraText = paraText.Substring(0, paraText.IndexOf('}'));

                                    // A pair of $FT$ markers in the translation encloses the
                                    // footnote text. Example: for transText "A $FT$note$FT$ B",
                                    // the first marker is at 2, so ftStart is 6, the next marker
                                    // is at 10, and the text taken is "note". That text replaces
                                    // the body inside the tag, and the whole rewritten tag then
                                    // replaces the first $FT$ pair in target.
                                    if (transText.IndexOf("$FT$", k) > (-1) && transText.IndexOf("$FT$", transText.IndexOf("$FT$", k) + 4) > (-1))
                                    {
                                        int ftStart = transText.IndexOf("$FT$", k) + 4;
                                        // Replacing paratext. chopping off marker for footnote text 
                                        s1 = s1.Replace(paraText, transText.Substring(ftStart, transText.IndexOf("$FT$", ftStart) - ftStart));

                                        //replacing cy (with s1) footnote marker with match in translation
                                        target = target.Substring(0, target.IndexOf("$FT$")) + s1 + target.Substring(target.IndexOf("$FT$", target.IndexOf("$FT$") + 1) + 4);
                                    }
                                    else
                                    {
                                        // CY tends to put in one extra footnote ref
                                        if (result.IndexOf(s1) > -1)
                                        {
                                            // Without a marker pair, and only while the tag is
                                            // still present in result, there are two cases. If
                                            // both the body and the target are non-empty, the
                                            // whole target becomes the tag with its body replaced
                                            // by the translation. If only the body is non-empty,
                                            // the translated tag is written into translationRTF in
                                            // place of the original.
                                            if ((paraText != "") && (target != ""))
                                            {
                                                s1 = s1.Replace(paraText, transText);
                                                target = s1;
                                            }
                                            else if (paraText != "")
                                            {
                                                string temp = s1.Replace(paraText, transText);
                                                translationRTF = translationRTF.Replace(s1, temp);
                                            }
                                        }

                                    }
                                }

                                // strips footnote from orig. RTF
                                string resultOld = result;
                                // If the tag was no longer in result, the break ends the whole tag
                                // loop, and the remaining tags are not processed.
                                result = result.Replace(s1, "");
                                if (result == resultOld)
                                {
                                    break;
                                }
                            }
                            else if (!s1.ToLower().Contains("formfield") && !s1.ToLower().Contains("mergefield") && !s1.ToLower().Contains("shptxt"))
                            {
                                // Other inline groups are kept, except form fields, merge fields
                                // and shape text. They are spliced into the target at a rib
                                // marker, or appended to the footer unless the target already
                                // contains them.
                                if ((target != String.Empty) && (rib.IsMatch(target)))
                                {
                                    target = target.Substring(0, rib.Match(target).Index) + s1 + target.Substring(rib.Match(target).Index + rib.Match(target).Value.Length);
                                }
                                else if (!target.Contains(s1))
                                {
                                    footer += s1;
                                }
                               
                                // strips footnote from orig. RTF
                                string resultOld = result;
                                // As with footnotes, a tag that is already gone from result ends
                                // the loop over tags.
                                result = result.Replace(s1, "");
                                if (result == resultOld)
                                {
                                    break;
                                }
                            }
                            
                        }

                        // The closing brace is added after all the groups collected for this span.
                        footer += "}";

                    }
                    else
                    {
                        // Other formats carry no extra groups, so the footer is only the closing
                        // brace.
                        footer = "}";
                    }

                    string selectedRtf = "";
                    // A target counts as present only if its text, once its own initial formatting
                    // is stripped, is not blank. A present target is then re-rendered with the
                    // span's initial formatting. Otherwise the span's formatting is followed by
                    // the placeholder, which is empty after a footnote.
                    if ((target != null) && (target != "") && (Rtf.GetTextAndInlineFormatting(target, Rtf.GetInitialFormattingTags(Rtf.StripRTFHeaderFooter(target), false, false))).Trim() != "")
                    {
                        selectedRtf = header + Rtf.GetInitialFormattingTags(translationRTF, true, false) + Rtf.GetTextAndInlineFormatting(target, Rtf.GetInitialFormattingTags(translationRTF, false, false)) + footer;
                    }
                    else
                    {
                        selectedRtf = header + Rtf.GetInitialFormattingTags(translationRTF, false, true) + tags + footer;
                    }

                    // Right-to-left control words are converted to left-to-right when the box
                    // expects left-to-right text, so a right-to-left target does not change the
                    // direction of the span.
                    if (wrtbTranslation.RightToLeftExpected == RightToLeft.No && selectedRtf.Contains("\\rtl"))
                            selectedRtf = Rtf.SwitchDirectionality(selectedRtf, RightToLeft.Yes, RightToLeft.No);
                    int newLength = 0;
                    try
                    {
                        // The parser is reselected until it reports a non-empty selection, so that
                        // TrimSelectedText and the SelectedRtf read after it cover the whole
                        // content.
                        parser.Rtf = selectedRtf;
                        while (parser.SelectedRtf == "") parser.SelectAll();
                        parser.TrimSelectedText();
                        selectedRtf = parser.SelectedRtf;
                        // Segments with a NoteNum of 0 or more are written as plain text through
                        // ReplaceText. All others keep their RTF through ReplaceRtf, which also
                        // receives textLength. Either call's return value becomes the new span
                        // length.
                        if (s.NoteNum > -1)
                        {
                            parser.Rtf = selectedRtf;
                            newLength = wrtbTranslation.ReplaceText(start, length, parser.Text);
                        }
                        else
                            newLength = wrtbTranslation.ReplaceRtf(start, length, selectedRtf, textLength);
                    }
                    catch (OutOfMemoryException)
                    {
                        // After an out-of-memory error the method returns 0, so callers move later
                        // segments back by the whole old span length.
                        MessageBox.Show("The system is out of memory. Your target preivew will not be rendered correctly");
                    }
                    return newLength;


                }
                // Reached when use-source is on, the document is neither a dialog nor generated,
                // and the target is empty. The span keeps its source text, so the segment's source
                // length is reported.
                return s.Length;
            }
        }




        /// <summary>
        /// Starts a full render only when the preview menu item is checked. It resets the replay
        /// queue and sets _renderingPreview, so TranslationFormatUpdate queues edits instead of
        /// patching spans. For a generated document with visible text, the current preview RTF is
        /// stored first so that the worker rebuilds from it. If the worker is already busy, no new
        /// run starts, but the flag and the queue are still reset.
        /// </summary>
        private void TranslationFormatInitFromSource()
        {
            if (showTargetPreviewToolStripMenuItem.Checked)
            {
                _segmentsChangedDuringRender = new List<int>();
                _renderingPreview = true;
                if (_Documents[_curDoc].TargetGenerated && WrtbTargetPreview.Text.Trim() != "")
                    _Documents[_curDoc].PreviewRTF = WrtbTargetPreview.Rtf;// Store the preview in case the user does not modify the doc from the target side
                // The preview shows this message until the worker finishes; the completed handler
                // overwrites it with the rendered RTF.
                WrtbTargetPreview.Text = "Rendering preview...";
                MemoryCleanup();
                if (!initializeTranPreviewbackgroundWorker.IsBusy)
                {
                    initializeTranPreviewbackgroundWorker.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread. InitializeRTBTargetPreview puts the rendered RTF in e.Result
        /// and sets e.Cancel when cancellation is pending.
        /// </summary>
        private void initializeTranPreviewbackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            InitializeRTBTargetPreview(worker, e);
        }

        /// <summary>
        /// Values from 1 to 97 show a percentage, and -10 is the worker's signal to run
        /// MemoryCleanup. Anything else, including 0 and values of 98 or more, shows the loading
        /// message. Both branches do the same work; the first marshals it onto the UI thread with
        /// BeginInvoke.
        /// </summary>
        private void initializeTranPreviewbackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(delegate()
                {
                    int percent = e.ProgressPercentage;
                    if (percent < 98 && percent > 0)
                        WrtbTargetPreview.Text = "Rendering preview..." + percent + "%";
                    else if (percent == -10)
                    {
                        MemoryCleanup();
                    }
                    else
                        WrtbTargetPreview.Text = "Loading preview...";
                })); 
            }
            else
            {
                int percent = e.ProgressPercentage;
                if (percent < 98 && percent > 0)
                    WrtbTargetPreview.Text = "Rendering preview..." + percent + "%";
                else if (percent == -10)
                {
                    MemoryCleanup();
                }
                else
                    WrtbTargetPreview.Text = "Loading preview...";
            }
            

        }

        /// <summary>
        /// Runs once the worker finishes. An error is only shown to the user. A cancellation caused
        /// by a merge or split restarts the render with an empty queue when segments remain. A
        /// normal finish loads the result, checks and realigns spans, applies font, spacing and
        /// direction, marks the document as generated, replays queued segments and stores the final
        /// RTF.
        /// </summary>
        private void initializeTranPreviewbackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // First, handle the case where an exception was thrown.  
            if (e.Error != null)
            {
                MessageBox.Show(Form.ActiveForm
                    ?? this,
                    e.Error.Message);
            }
            else if (e.Cancelled)
            {
                //Merge or split was done during the rendering of the preview
                if (_mergeSplitDuringRender)
                {
                    // The flag and queue are cleared before restarting, because queued segment
                    // numbers from before a merge or split no longer refer to the same segments.
                    _mergeSplitDuringRender = false;
                    _segmentsChangedDuringRender = new List<int>();

                    if (_Documents[_curDoc].Segments.Count > 0)
                    {
                        TranslationFormatInitFromSource();
                    }
                }
            }
            else
            {
                try
                {
                    MemoryCleanup();
                    // running becomes true at the end of the first pass, so the body runs exactly
                    // once.
                    bool running = false;
                    while (!running)
                    {
                        WrtbTargetPreview.Rtf = (String)e.Result;
                        WrtbTargetPreview.TerRepaginate(false);
                        WrtbTargetPreview.TerUpdateDynField(false);
                        bool more = false;
                        // The middle segment serves as a probe, and its span in the loaded preview
                        // must contain its expected text. Example: with 9 segments, mid is 4, and
                        // if that segment has no target the expected text is "<segment 5>".
                        int mid = _Documents[_curDoc].Segments.Count / 2;
                        WrtbTargetPreview.SelectTerText(_Documents[_curDoc].Segments[mid].TargetPreviewStart, -1, _Documents[_curDoc].Segments[mid].TargetPreviewStart + _Documents[_curDoc].Segments[mid].TargetTextLength, -1, false);
                        WSTRichTextBox temp = new WSTRichTextBox();
                        temp.UseWindow = false;
                        string tempStr = "<segment " + (mid + 1) + ">";
                        if (_Documents[_curDoc].Segments[mid].Target != "")
                        {
                            temp.Rtf = _Documents[_curDoc].Segments[mid].Target;
                            tempStr = temp.Text;
                        }
                        // RecoverDoc realigns the spans in three cases: the loaded text length
                        // differs from the worker's post-repagination length, repagination changed
                        // the length, or the probe text is missing from its span.
                        if (WrtbTargetPreview.Text.Length != _targetInitAfter || _targetInitBefore != _targetInitAfter || !WrtbTargetPreview.SelectedText.Contains(tempStr))
                        {
                            RecoverDoc();
                        }
                        _targetInitText = "";
                        running = true;
                        // rtlValue is 2 when the preview expects right-to-left text and 1
                        // otherwise. The paragraph text flow calls here and below receive it.
                        int rtlValue = 1;

                        if (WrtbTargetPreview.RightToLeftExpected == RightToLeft.Yes)
                        {
                            rtlValue = 2;
                        }

                        // When the two boxes expect different directions, paragraph flow is set on
                        // the whole preview first. The RTF is then converted from the source's
                        // direction to the preview's.
                        if (WrtbTargetPreview.RightToLeftExpected != WrtbSource.RightToLeftExpected) // If the RTL setting is different - This is serious crash prevention
                        {

                            WrtbTargetPreview.TerCommand(625); // Select All
                            WrtbTargetPreview.TerSetParaTextFlow(false, rtlValue, false); // RTL
                            WrtbTargetPreview.Deselect();
                            MemoryCleanup();

                            WrtbTargetPreview.Rtf = Rtf.SwitchDirectionality(WrtbTargetPreview.Rtf, WrtbSource.RightToLeftExpected, WrtbTargetPreview.RightToLeftExpected);
                        }
                        // A configured target font is applied to the whole preview only on the
                        // first render. The box is made writable for the change and read-only
                        // again afterwards, and the result is saved as PreviewRTF.
                        if (_Documents[_curDoc].TargetFont != null && _Documents[_curDoc].TargetFont != "" && !_Documents[_curDoc].TargetGenerated)
                        {
                            WrtbTargetPreview.ReadOnly = false;

                            WrtbTargetPreview.BeginUpdate();
                            WrtbTargetPreview.SelectAll();
                            WrtbTargetPreview.SetTerFont(_Documents[_curDoc].TargetFont, true);
                            WrtbTargetPreview.DeselectTerText(false);
                            WrtbTargetPreview.EndUpdate();

                            WrtbTargetPreview.ReadOnly = true;
                            _Documents[_curDoc].PreviewRTF = WrtbTargetPreview.Rtf; // Set the Preview RTF
                        }

                        // On the first render into a Chinese or Japanese target, each gap between
                        // consecutive segments that holds only spaces or non-breaking spaces is
                        // deleted, and every later start moves back by the gap's length. Example:
                        // a one-space gap after segment 0 moves segment 1 and all following
                        // segments back by 1. Later gaps are measured with the starts already
                        // shifted.
                        if (!_Documents[_curDoc].TargetGenerated && (LanguageConversion.GetLanguageFromLocale(_Documents[_curDoc].TarLocale).ToLower().Contains("chinese") || LanguageConversion.GetLanguageFromLocale(_Documents[_curDoc].TarLocale).ToLower().Contains("japanese")))
                        {
                            for (int i = 0; i < _Documents[_curDoc].Segments.Count - 1; i++)
                            {
                                WrtbTargetPreview.SelectTerText(_Documents[_curDoc].Segments[i].TargetPreviewStart + _Documents[_curDoc].Segments[i].TargetTextLength, -1,
                                    _Documents[_curDoc].Segments[i + 1].TargetPreviewStart, -1, false);
                                if (WrtbTargetPreview.SelectedText.Trim(new char[] { ' ', '\u00A0' }) == "")
                                {
                                    for (int shifting = i + 1; shifting < _Documents[_curDoc].Segments.Count; shifting++)
                                        _Documents[_curDoc].Segments[shifting].TargetPreviewStart -= WrtbTargetPreview.SelectedText.Length;
                                    WrtbTargetPreview.SelectedText = "";
                                }
                            }

                            WrtbTargetPreview.Refresh();
                        }
                        else if (!_Documents[_curDoc].TargetGenerated && (LanguageConversion.GetLanguageFromLocale(_Documents[_curDoc].SrcLocale).ToLower().Contains("chinese") || LanguageConversion.GetLanguageFromLocale(_Documents[_curDoc].SrcLocale).ToLower().Contains("japanese")))
                        {
                            // With a Chinese or Japanese source instead, segments that touch with
                            // no gap get one space inserted between them, and every later start
                            // moves forward by one.
                            for (int i = 0; i < _Documents[_curDoc].Segments.Count - 1; i++)
                            {
                                if (_Documents[_curDoc].Segments[i].TargetPreviewStart + _Documents[_curDoc].Segments[i].TargetTextLength == _Documents[_curDoc].Segments[i + 1].TargetPreviewStart)
                                {
                                    WrtbTargetPreview.SetTerCursorPos(_Documents[_curDoc].Segments[i].TargetPreviewStart + _Documents[_curDoc].Segments[i].TargetTextLength, -1, false);
                                    WrtbTargetPreview.InsertTerText(" ", false);

                                    for (int shifting = i + 1; shifting < _Documents[_curDoc].Segments.Count; shifting++)
                                        _Documents[_curDoc].Segments[shifting].TargetPreviewStart++;
                                }

                            }

                            WrtbTargetPreview.Refresh();
                        }
                        // This is set only after the spacing passes, so they run once per
                        // document; later renders start from PreviewRTF instead.
                        _Documents[_curDoc].TargetGenerated = true;
                        
                        // Direction is applied again at the end, after the font and spacing
                        // changes have altered the text.
                        if (!(WrtbTargetPreview.RightToLeftExpected == WrtbSource.RightToLeftExpected))
                        {

                            WrtbTargetPreview.TerCommand(625); // Select All
                            WrtbTargetPreview.TerSetParaTextFlow(false, rtlValue, false); // RTL
                            WrtbTargetPreview.Deselect();
                        }
                    }
                    MemoryCleanup();
                    // The flag is cleared before the replay so that TranslationFormatUpdate
                    // patches spans directly instead of queuing the same segments again.
                    _renderingPreview = false;

                    //LoadStatus
                    if (_segmentsChangedDuringRender.Count > 10)
                    {
                        // A progress window appears only when more than 10 edits are queued; the
                        // same count decides below whether to close it.
                        _ldStatus = new LoadStatus("Applying Translations", _segmentsChangedDuringRender.Count, 0);
                        _ldStatus.Show(this);
                        _ldStatus.Refresh();
                    }

                    for (int sentCount = 0; sentCount < _segmentsChangedDuringRender.Count; sentCount++)
                    {
                        // Each queued segment is rewritten against the freshly loaded spans, and
                        // each call shifts later starts as needed.
                        TranslationFormatUpdate(WrtbSource, WrtbTargetPreview, false, true, _segmentsChangedDuringRender[sentCount]);
                        try
                        {
                            // Progress updates are skipped when no window is visible, and failures
                            // in them are ignored.
                            if (_ldStatus != null && _ldStatus.Visible)
                            {
                                _ldStatus.UpdateProgressBar(sentCount);
                            }
                        }
                        catch { }
                    }

                    if(_segmentsChangedDuringRender.Count > 10)
                    {
                        try
                        {
                            _ldStatus.Hide();
                            _ldStatus.Close();
                        }
                        catch { }
                    }
                    // The queue is emptied after replay, so a later render starts with no leftover
                    // segment numbers.
                    _segmentsChangedDuringRender = new List<int>();
                    _Documents[_curDoc].PreviewRTF = WrtbTargetPreview.Rtf; // Store the rendered preview, as Final Edit and Final Spell Check open with it

                    WrtbTargetPreview.TerSetFlags(true, 0x0100);// TER_PRINT_COLORS
                    HighlightDaggers(WrtbTargetPreview, false);
                }
                catch
                {
                    // A failure anywhere in loading only clears the rendering flag. The queue and
                    // whatever the preview already holds are left as they are.
                    _renderingPreview = false;
                }
            }
        }

        /// <summary>
        /// Realigns each segment's TargetPreviewStart against the preview text. The expected text
        /// is the target's plain text, or the source when use-source is on and there is no target,
        /// or else the placeholder. A segment is probed only if its stored length matches. The
        /// start first moves forward one character at a time, up to 40, until the span contains the
        /// expected text. If that overruns the text or passes 40, the start returns to where it was
        /// and moves backward, up to 40 or down to 0. A successful shift is added to all later
        /// segments, and a failed one is undone.
        /// </summary>
        private void RecoverDoc()
        {
            RichTextBox rtb = new RichTextBox();
            rtb.Visible = false;
            int previewTextLength = WrtbTargetPreview.Text.Length;
            Regex regexNums = new Regex("[0-9]");
            for (int x = 0; x < _Documents[_curDoc].Segments.Count; x++)
            {
                string targetText = "<segment " + (x + 1) + ">";
                if (_Documents[_curDoc].Segments[x].Target != "")
                {
                    rtb.Rtf = _Documents[_curDoc].Segments[x].Target;
                    targetText = rtb.Text;
                }
                else if (_useSourceInTarget)
                {
                    targetText = _Documents[_curDoc].Segments[x].Source; 
                }
                // Example: segment 3 with no target expects "<segment 3>", which is 11 characters,
                // so it is probed only if its stored length is 11.
                if (targetText.Length == _Documents[_curDoc].Segments[x].TargetTextLength || (_Documents[_curDoc].Segments[x].Target == "" && _Documents[_curDoc].Segments[x].TargetTextLength == ("<segment " + (x + 1) + ">").Length))
                {
                    WrtbTargetPreview.Select(_Documents[_curDoc].Segments[x].TargetPreviewStart, _Documents[_curDoc].Segments[x].TargetTextLength);
                    int delta = 0;

                    bool fail = false;

                    while (!WrtbTargetPreview.SelectedText.Contains(targetText))
                    {
                        // The forward search gives up when the span would end past the original
                        // text length or after more than 40 steps.
                        if ((_Documents[_curDoc].Segments[x].TargetPreviewStart + _Documents[_curDoc].Segments[x].TargetTextLength) > previewTextLength || (delta > 40))
                        {
                            _Documents[_curDoc].Segments[x].TargetPreviewStart -= delta;
                            delta = 0;
                            bool success = true;
                            while (!WrtbTargetPreview.SelectedText.Contains(targetText))
                            {
                                if (_Documents[_curDoc].Segments[x].TargetPreviewStart == 0 || delta < -40)
                                {
                                    success = false;
                                    break;
                                }
                                delta--;
                                _Documents[_curDoc].Segments[x].TargetPreviewStart--;
                                WrtbTargetPreview.SelectTerText(_Documents[_curDoc].Segments[x].TargetPreviewStart, -1, _Documents[_curDoc].Segments[x].TargetPreviewStart + _Documents[_curDoc].Segments[x].TargetTextLength, -1, false);
                            }
                            if (!success)
                                fail = true;
                            break;
                        }
                        delta++;
                        _Documents[_curDoc].Segments[x].TargetPreviewStart++;
                        WrtbTargetPreview.Select(_Documents[_curDoc].Segments[x].TargetPreviewStart, _Documents[_curDoc].Segments[x].TargetTextLength);
                    }
                    // A negative delta from a successful backward search also shifts later
                    // segments, but backward.
                    if (!fail && delta != 0)
                    {
                        for (int shifting = x + 1; shifting < _Documents[_curDoc].Segments.Count; shifting++)
                            _Documents[_curDoc].Segments[shifting].TargetPreviewStart += delta;
                    }
                    else if(delta != 0)
                        CurrentDoc.Segments[x].TargetPreviewStart = CurrentDoc.Segments[x].TargetPreviewStart - delta;
                }
            }
            
        }


        /// <summary>
        /// initializes the WrtbTargetPreview attribute with the Target Text with default formatting
        /// </summary>
        private string InitializeRTBTargetPreview(BackgroundWorker worker, DoWorkEventArgs e)
        {
            // Builds the preview off-screen and hidden. It starts from the source RTF on the first
            // render, or when no preview is stored, and from PreviewRTF otherwise. Each segment's
            // span is then replaced in order. offset accumulates the length changes of earlier
            // segments, so each stored start, which refers to the text before replacement, lands
            // correctly. The worker also records the text and its lengths before and after a final
            // repagination, for the completed handler to check.
            using (WSTRichTextBox previewBox = new WSTRichTextBox())
            {
                previewBox.Visible = false;
                // Undo history is turned off for this scratch box.
                previewBox.TerSetMaxUndo(0);
                previewBox.TerSetFlags5(true, 0x02000000); //TER_NO_FONT_SUBST
                bool usingSrc = false;
                int progress = 0;
                if (!_Documents[_curDoc].TargetGenerated || _Documents[_curDoc].PreviewRTF == "")
                {
                    previewBox.Rtf = _Documents[_curDoc].SrcRtf; 
                    usingSrc = true;
                }
                else
                {
                    previewBox.Rtf = _Documents[_curDoc].PreviewRTF;
                    usingSrc = false;
                }
                int i1 = 0;
                int count = 0;
                
                // The same style lookup and command pair runs again after the segment loop.
                if (previewBox.TerLocateStyleChar(1024, true, ref i1, ref count, true))
                {
                    previewBox.Command = 778;
                    previewBox.Command = 722;
                }
                
                previewBox.TerRepaginate(false);
                previewBox.TerUpdateDynField(false);
                
                //Just get it to do its Update for DynFlds
                worker.ReportProgress(-10);  //cancel flicker of DynFlds
                
                // The loop body is empty; it calls TerEditComment with increasing indexes until a
                // call returns false.
                for (int comments = 0; previewBox.TerEditComment(false, comments, "", "", "", false); comments++);
                if (previewBox.TerMenuSelect2(801))
                {
                    previewBox.TerCommand(801);
                }

                previewBox.SelectAll();
                previewBox.SetTerCharStyle(512, false, false);
                previewBox.DeselectTerText(true); 
                int offset = 0;
                int origLength = 0;
                try
                {
                    // If the loaded source text length differs from SrcText, the source RTF is
                    // loaded again. origLength is the base text length, and origLength + offset is
                    // passed to each replacement as the current total.
                    origLength = previewBox.Text.Length;
                    int query = _Documents[_curDoc].SrcText.Length;
                    if (usingSrc)
                    {
                        
                        if (!(origLength == _Documents[_curDoc].SrcText.Length))
                        {
                            previewBox.Rtf = _Documents[_curDoc].SrcRtf;
                            origLength = previewBox.Text.Length;
                        }
                    }
                    
                }
                catch { }
                for (int s = 0; s < _Documents[_curDoc].Segments.Count; s++)
                {
                    if (!worker.CancellationPending)
                    {
                        // Percentage Calculation
                        progress = ((s * 100) / _Documents[_curDoc].Segments.Count);
                        // Example: with 8 segments, segment 3 reports 300 / 8 = 37. The first
                        // segment reports 0, which the handler shows as the loading message.
                        worker.ReportProgress(progress);
                        // End Percentage Calculation
                        SentenceClass sentence = _Documents[_curDoc].Segments[s];
                        int start;
                        // On a first render of a non-dialog document, positions come from the
                        // source (Start, Length); otherwise they come from the stored preview
                        // spans. Example: segments at Start 0 length 10 and Start 10 length 5,
                        // where the first target is 14 characters, give delta 4, so the second
                        // segment starts at 14.
                        if (!_Documents[_curDoc].TargetGenerated && !_Documents[_curDoc].IsDialog)
                            start = sentence.Start + offset;
                        else
                            start = sentence.TargetPreviewStart + offset;
                        
                        int targetTextLength;
                        if (!_Documents[_curDoc].TargetGenerated && !_Documents[_curDoc].IsDialog)
                            targetTextLength = UpdateTranslationWithSegmentTarget(previewBox, start, sentence.Length, sentence, s, origLength + offset);
                        else
                            targetTextLength = UpdateTranslationWithSegmentTarget(previewBox, start, sentence.TargetTextLength, sentence, s, origLength + offset);
                        int delta;
                        if (!_Documents[_curDoc].TargetGenerated && !_Documents[_curDoc].IsDialog)
                            delta = targetTextLength - sentence.Length;
                        else
                            delta = targetTextLength - sentence.TargetTextLength;

                        if (!worker.CancellationPending) 
                        {
                            // Set these values only if we are not cancelling to avoid crashes
                            // some of the values may be the values of the sentence being replaced
                            // instead of the last value processed.

                            try
                            {
                                _Documents[_curDoc].Segments[s].TargetPreviewStart = start;
                                _Documents[_curDoc].Segments[s].TargetTextLength = targetTextLength;
                            }
                            catch { }
                        }
                        // offset grows with every replacement, so the next segment's start
                        // includes all earlier length changes.
                        offset += delta;
                    }
                    else
                    {
                        // After cancellation the loop still runs to the end but skips the work,
                        // setting e.Cancel for each remaining segment.
                        e.Cancel = true;
                    }
                }
                
                i1 = 0;
                count = 0;
                
                if (previewBox.TerLocateStyleChar(1024, true, ref i1, ref count, true))
                {
                    previewBox.Command = 778;
                    previewBox.Command = 722;
                }

                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                }
                
                // _targetInitText holds the text before repagination; the completed handler clears
                // it after its checks.
                _targetInitText = previewBox.Text;
                worker.ReportProgress(-10);
                
                // The lengths before and after repagination are kept so that the completed handler
                // can detect repagination that changed the text length.
                _targetInitBefore = previewBox.Text.Length;
                try
                {
                    previewBox.TerRepaginate(false);
                }
                catch { }
                
                _targetInitAfter = previewBox.Text.Length;
                string ret = "";
                int count1 = 0;
                // The RTF is read up to 10 times until it is non-empty, and each read sends -10 so
                // the UI runs MemoryCleanup. If every read is empty, e.Result is an empty string.
                while (ret == "" && count1 < 10)
                {
                    ret = previewBox.Rtf;
                    count1++;
                    worker.ReportProgress(-10);
                }
                e.Result = ret;
                return ret;
            }
        }


        /// Builds a tab-separated listing of each segment's start and length
        private void Debug_SentencesInfoToText()
        {
            // Each row is written as "{index,\tstart,\tlength}," on its own line, with the doubled
            // braces giving literal braces. Example: index 2, start 40, length 12 gives
            // "{2,\t40,\t12},".
            string strOutput = "Index\tSourceStart\tSourceLength\n";
            for (int x = 0; x < _Documents[_curDoc].Segments.Count; x++)
            {
                SentenceClass s = _Documents[_curDoc].Segments[x];
                strOutput += string.Format("{{{0},\t{1},\t{2}}},\n", x, s.Start, s.Length);
            }
        }
        #endregion Translation Format Application

        /// <summary>
        /// The worker's argument is the query string; trailing whitespace is trimmed before it and
        /// the event arguments are passed to TermWheelSearchM.
        /// </summary>
        private void TermWheelSearch_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            string query = (string)e.Argument;
            TermWheelSearchM(query.TrimEnd(), e);
        }
    }
}
