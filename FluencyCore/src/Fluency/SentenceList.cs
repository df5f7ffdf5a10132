using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace Fluency
{
	#region Sentence - Sentence Level Text Processing

    [Serializable()]
    public class SentenceList : List<SentenceClass>
    {
        #region Internal fields
        public int _sentenceCurr = 0;
        public int _unfinishedSentence = 0;
        public string _filtered = ""; /* Filtered by selected textbox */
        #endregion

        #region Properties
        [XmlIgnore]
        public int Untranslated
        {
            // A segment counts as untranslated if it is marked unfinished or its target is null or
            // empty.
            get { return FindAll(delegate(SentenceClass seg) { return seg.Unfinished || string.IsNullOrEmpty(seg.Target); }).Count; }
        }
        #endregion

        public SentenceList() { }

        // Create a sentence segmentation based on segmentation from paragraph segmenter.
        public SentenceList(SegmentList segmentList)
        {
            _sentenceCurr = segmentList.SegmentCurr;
            _unfinishedSentence = segmentList.IncompleteSegment;
            _filtered = segmentList.Filtered;

            foreach (SegmentClass s in segmentList)
                this.Add(new SentenceClass(s));
        }

        #region My Methods
        // To update with Gloss/Parse
        public void UpdateParseMarks(string newParse, string pad)
        {
            if (Count > 0)      // In case nothing loaded
                this[_sentenceCurr].UpdateParseMarks(newParse, pad);
        }
        public void UpdateGlossMarks(string newGloss, string pad)
        {
            if (Count > 0)      // In case nothing loaded
                this[_sentenceCurr].UpdateGlossMarks(newGloss, pad);
        }

        public void UpdateSourceMarks(int UpdateLen, bool bAdvance)
        {
            if (Count > 0)      // In case nothing loaded
                this[_sentenceCurr].UpdateSourceMarks(UpdateLen, bAdvance);
        }

        public void MarkReady()
        {
            this[_sentenceCurr].MarkReady();
        }
        public string GetSourceString()
        {
            if (Count == 0)
                return "";
            return this[_sentenceCurr].Source;
        }
        public string GetSourceString(int segment)
        {
            if (Count == 0)
                return "";
            return this[segment].Source;
        }
        public int CurrStart(int curSent)
        {
            int iTemp = 0;
            // An index that is out of range returns 0 instead of throwing.
            try
            {
                iTemp = this[curSent].Start;
            }
            catch
            { }
            return iTemp;
        }
        public int CurrLen(int curSent)
        {
            int iTemp = 0;
            try
            {
                iTemp = this[curSent].Length;
            }
            catch
            { }
            return iTemp;
        }

        //get sentence from char index
        public int GetWhichSentence(int CharIndex)
        {
            // This returns the last segment whose Start is at or before CharIndex. It returns 0
            // when CharIndex comes before every segment or the list is empty. The loop stops
            // early, so it assumes segments are in ascending order of Start.
            int iWhichSent = 0;
            for (int i = 0; i < Count; i++)
                if (CharIndex < this[i].Start)
                    break;
                else
                    iWhichSent = i;
            return iWhichSent;
        }
        //get sentence from char index based on preview file offsets
        public int GetWhichSentenceFromTar(int CharIndex)
        {
            // This works the same way as GetWhichSentence, but uses the preview offsets.
            int iWhichSent = 0;
            for (int i = 0; i < Count; i++)
                if (CharIndex < this[i].TargetPreviewStart)
                    break;
                else
                    iWhichSent = i;
            return iWhichSent;
        }
        //Set current sentence
        public void SetCurrent(int newCurr)
        {
            // An index that is out of range is ignored, and the current segment stays unchanged.
            if (newCurr < Count && newCurr >= 0)
                _sentenceCurr = newCurr;
        }
        public void Prev()
        {
            // With no filter, moving stops at the first or last segment. With a filter, the
            // filtered order or the filtered search is used instead.
            if (_filtered == null || _filtered == "")
            {
                if (_sentenceCurr > 0)
                    _sentenceCurr--;
	    }
	    else
		    Filter(-1);  // backwards through the filtered sentences
        }
        public void Next()
        {
            if (_filtered == null || _filtered == "")
            {
                if (_sentenceCurr + 1 < Count)
                    _sentenceCurr++;
	    }
	    else
		    Filter(1);  // forwards through the filtered sentences
        }
        public void First()
        {
            _sentenceCurr = 0;
        }
        // clear sentence list and set initial values
        public void ClearEx()
        {
            _sentenceCurr = 0;
            _unfinishedSentence = 0;
            Clear();
        }
        // clear current sentence
        public void ClearCurrent()
        {
            this[_sentenceCurr].Gloss = "";
            // Fresh lists are assigned here rather than clearing the old ones, so any outside
            // reference to an old list keeps its contents.
            this[_sentenceCurr].glsLength = new List<int>();
            this[_sentenceCurr].glsStart = new List<int>();
            this[_sentenceCurr].IsParsed = false;
            this[_sentenceCurr].parLength = new List<int>();
            this[_sentenceCurr].Parse = "";
            this[_sentenceCurr].parStart = new List<int>();
        }
        // add a simple sentence: no glosses, parse, or translation
        public void Add(int Start, int Length)
        {
            SentenceClass sent = new SentenceClass(Start, Length);
            this.Add(sent);
        }
        // option to add noteNum
        public void Add(int start, int length, int noteNum)
        {
            SentenceClass sent = new SentenceClass(start, length);
            sent.NoteNum = noteNum;
            this.Add(sent);
        }

        // return a list with number of updated targets, and other changed toolwritten sentences
        public List<int> UpdateTranslation(string actualText, string translationText, string comment, string targetPreviewText, int whichSent, string tarLocale) {
            bool targetChanged;
            return UpdateTranslation(actualText, translationText, comment, targetPreviewText, whichSent, tarLocale, out targetChanged);
        }

        // return a list with number of updated targets, and other changed toolwritten sentences
        public List<int> UpdateTranslation(string actualText, string translationText, string comment, string targetPreviewText, int whichSent, string tarLocale, out bool targetChanged)
        {
            List<int> updatedSegNums = new List<int>();
            // don't overwrite blank target with no target or just the default placeholder text
            if (actualText.Trim() != "" && actualText.Trim() != "(translate here)")
            {
                // ignore any formatting and any inline or list tags in both target strings
                string oldtext = Rtf.GetTextAndInlineFormatting(this[whichSent].Target, Rtf.GetInitialFormattingTags(Rtf.StripRTFHeaderFooter(this[whichSent].Target), false, false));
                string newtext = Rtf.GetInitialFormattingTags(Rtf.StripRTFHeaderFooter(translationText), false, false);


                try
                {
                    bool hasSegmentTrivialOffsetErrors = false;

                    // check for trivial offset errors when seg.Target!="" and the RTF hasn't been reloaded
                    if (this[whichSent].Target != "" && Rtf.GetTextAndInlineFormatting(translationText, newtext).Equals(oldtext) // RTF try matches source and target, but text doesn't match
                        && !targetPreviewText.Contains("Rendering preview...") // preview text isn't reloading... with rendering message
                        && !targetPreviewText.Contains("Loading preview...") // preview text isn't reloading... with loading message
                       )
                    {
                        // When the typed text already equals the preview slice at this segment's
                        // offsets, the stored target is left as it is. This keeps the preview
                        // offsets from being shifted by a change that isn't real. Substring throws
                        // if those offsets run past the preview text, and the catch below then
                        // updates the target anyway.
                        if (actualText.TrimEnd('\n') == targetPreviewText.Substring(this[whichSent].TargetPreviewStart, this[whichSent].TargetTextLength)) // The text being compared with regards to source text equal doesn't need updating
                        {
                            // turns out this is why we're seeing preview offset errors!
                            // just ignore them when the actual text vs the preview text doesn't match
                            // otherwise, trivial offset errors make it seem like text needs to be updated
                            // and then we have real preview offset errors that creep in later when something 
                            // else changes, and everything else around the error needs correcting 
                            // with the relaunch preview path taken (that's similar to how formatting tags are handled)
                            hasSegmentTrivialOffsetErrors = true;
                        }
                    }
                    if (hasSegmentTrivialOffsetErrors)
                    {
                        targetChanged = false; // the targetPreview offsets are going to stay the same since we don't need to refresh the preview when the target text doesn't change
                    }
                    else
                    {
                        // check for other exact source matches that are either blank or exact translation matches, and update those as well
                        updatedSegNums = this.CheckOtherSentences(translationText, whichSent, tarLocale, actualText, false);

                        this[whichSent].Target = translationText;
                        this[whichSent].targetCount = Words.WordCountSpecific(LanguageConversion.GetLanguageFromLocale(tarLocale), actualText);
                        updatedSegNums.Add(whichSent);

                        targetChanged = true; // the targetPreview offsets are going to change, and they need to be fixed when we Relaunch preview..
                    }
                }
                catch
                {
                    // check for other exact source matches that are either blank or exact translation matches, and update those as well
                    updatedSegNums = this.CheckOtherSentences(translationText, whichSent, tarLocale, actualText, false);

                    this[whichSent].Target = translationText;
                    updatedSegNums.Add(whichSent);

                    targetChanged = true; // the targetPreview offsets are going to change, and they need to be fixed when we Relaunch preview..
                }
            }
            else // empty the target text when sent front dialog is emptied
            {
                if (this[whichSent].Target != "")
                {
                    // the dictionary tab's targetBox.LoadFile is printing out the target tabs in the bottom textbox, but not setting them as the Text property for some reason.
                    // this code makes it play nicely.
                    updatedSegNums.Add(whichSent);
                }

                this[whichSent].Target = "";

                targetChanged = true; // the targetPreview offsets are going to change, and they need to be fixed when we Relaunch preview..
            }

            // set segment note if they set a comment...
            if (comment != null)
                this[whichSent].notes = comment.Trim();

            return updatedSegNums;
        }

        // check for other exact source matches that are either blank or exact translation matches, and update those as well
        public List<int> CheckOtherSentences(string translationText, int whichSent, string tarLocale, string actualText, bool changeOtherSents)
        {
            List<int> updatedSegNums = new List<int>();

            // text holding inline tag placeholders is not matched against other sentences
            Regex guid = new Regex(@"\$IT[0-9]+\$");
            // Text with inline tag placeholders such as $IT3$ is never spread to other segments.
            // An empty list is returned for it.
            if (!guid.IsMatch(actualText))
            {

                for (int i = 0; i < Count; i++)
                {
                    // don't update the target if it's the currently being edited segment
                    if (i != whichSent)
                    {
                        // we're comparing text source sent to other source sent, not source text to target texts. Target with matching sources is irrelevant.
                        if (this[i].Source == this[whichSent].Source)
                        {
                            // only set matching other targets to current target if they are blank or already match the current front. Otherwise it's a bit drastic.
                            if (this[i].Target == this[whichSent].Target || changeOtherSents)
                            {
                                if (changeOtherSents)
                                {
                                    this[i].Target = translationText;
                                    // The word count comes from actualText, the plain text, not
                                    // from the RTF in translationText.
                                    this[i].targetCount = Words.WordCountSpecific(LanguageConversion.GetLanguageFromLocale(tarLocale), actualText);

                                    this[i].tmMatchPercent = 100;
                                    this[i].IsRepetition = true;
                                }

                                updatedSegNums.Add(i);
                            }
                        }
                    }
                }
            }

            return updatedSegNums;
        }



        // Merge sentences
        public void Merge( int Start, int Length, bool mergeForward, string sourceText, 
			           bool mergetarget, int sentToMerge, int numMergeSegs)
        {
            System.Windows.Forms.RichTextBox mytargetBox = new System.Windows.Forms.RichTextBox();

            if (mergeForward)
            {
                // Forward merge: a new segment is inserted at sentToMerge, which pushes the
                // segments being merged to sentToMerge+1 through sentToMerge+numMergeSegs. Those
                // are removed at the end. For example, merging 2 segments at index 5 inserts at 5,
                // reads from 6 and 7, then removes index 6 twice.
                Insert(sentToMerge, new SentenceClass(Start, Length));

                for (int i = 1; i < (numMergeSegs + 1); i++)
                {
                    this[sentToMerge].Source = sourceText.Substring(Start, Length);

                    foreach (int val in this[sentToMerge + i].srcLen)
                        this[sentToMerge].srcLen.Add(val);

                    foreach (int val in this[sentToMerge + i].srcStart)
                        if (i > 1)
                            this[sentToMerge].srcStart.Add(val + this[sentToMerge + i - 1].Source.Length);
                        else
                            this[sentToMerge].srcStart.Add(val);

                    if (mergetarget)
                    {
                        if (i == 1)
                        {
                            this[sentToMerge].Target = this[sentToMerge + i].Target;
                        }
                        else
                        {
                            // Each later target is appended by placing the caret at the end of a
                            // scratch RichTextBox and assigning SelectedRtf to it.
                            mytargetBox.Rtf = this[sentToMerge].Target;
                            mytargetBox.SelectionStart = mytargetBox.Text.Length;
                            try
                            {
                                if (this[sentToMerge + i].Target != "") // an untranslated segment adds nothing (Mono's RichTextBox fails on an empty RTF)
                                    mytargetBox.SelectedRtf = this[sentToMerge + i].Target;
                            }
                            catch
                            {
                                // only bad target RTF would trigger it
                                Regex r = new Regex(@"(?<!\\)(\\[A-Za-z~][A-Za-z]*-?[0-9]*\s?)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                                mytargetBox.SelectedText = r.Replace(this[sentToMerge + i].Target, "");
                            }

                            if (mytargetBox.Text.Trim() != "") // don't load and resave the original text unless it has content
                            {
                                // RTF ends with "}", so removing from the last \par drops the
                                // brace as well, and it is added back here.
                                if (mytargetBox.Rtf.LastIndexOf("\\par") > -1)  // trailing \par will cumulatively add a line everytime segments are merged. Not what we want if task isn't done...
                                    this[sentToMerge].Target = mytargetBox.Rtf.Remove(mytargetBox.Rtf.LastIndexOf("\\par")) + "}";
                                else
                                    this[sentToMerge].Target = mytargetBox.Rtf;
                            }

                            // add a TargetPreviewStart now for drawing in target preview, otherwise it might not reload ini time w/out the rest of the code, so it doesn't get saved.

                            this[sentToMerge].TargetPreviewStart = this[sentToMerge + 1].TargetPreviewStart;
                            // count from beginning of targetSegment+1 to segment+3, and that is our TargetTextLength!!
                            this[sentToMerge].TargetTextLength = (this[sentToMerge + 2].TargetPreviewStart - this[sentToMerge + 1].TargetPreviewStart) + this[sentToMerge + 2].TargetTextLength;
                        }
                    }
                    else if (i == 1) // use the first TargetPreviewStart and TargetTextLength on the untranslated merge
                    {
                        this[sentToMerge].Target = this[sentToMerge + i].Target;
                        this[sentToMerge].TargetPreviewStart = this[sentToMerge + i].TargetPreviewStart;
                        this[sentToMerge].TargetTextLength = this[sentToMerge + i].TargetTextLength;
                    }


                }

                // Set unfinished or not
                if (this[sentToMerge + 1].Unfinished || this[sentToMerge + 2].Unfinished)
                {
                    this[sentToMerge].Unfinished = true;
                    if (this[sentToMerge + 1].Unfinished && this[sentToMerge + 2].Unfinished)
                        _unfinishedSentence--;
                }

                // Mark ready
                this[sentToMerge].MarkReady();
                this[sentToMerge].IsParsed = true;

                // To delete old one
                for (int i = 1; i < (numMergeSegs + 1); i++)
                    RemoveAt(sentToMerge + 1);
            }
            else
            {
                // Backward merge: the new segment goes after sentToMerge. It is built from
                // sentToMerge-1 (i=-1) and sentToMerge (i=0), and then those two are removed.
                // sentToMerge must therefore be at least 1.
                Insert(sentToMerge + 1, new SentenceClass(Start, Length));

                for (int i = -1; i < 1; i++)
                {
                    this[sentToMerge + 1].Source = sourceText.Substring(Start, Length);

                    foreach (int val in this[sentToMerge + i].srcLen)
                        this[sentToMerge + 1].srcLen.Add(val);

                    foreach (int val in this[sentToMerge + i].srcStart)
                        if (i > (-1))
                            this[sentToMerge + 1].srcStart.Add(val + this[sentToMerge + i - 1].Source.Length);
                        else
                            this[sentToMerge + 1].srcStart.Add(val);

                    if (mergetarget)
                    {
                        if (i == (-1))
                        {
                            this[sentToMerge + 1].Target = this[sentToMerge + i].Target;
                        }
                        else
                        {
                            mytargetBox.Rtf = this[sentToMerge + 1].Target;
                            mytargetBox.SelectionStart = mytargetBox.Text.Length;
                            try
                            {
                                if (this[sentToMerge + i].Target != "") // an untranslated segment adds nothing (Mono's RichTextBox fails on an empty RTF)
                                    mytargetBox.SelectedRtf = this[sentToMerge + i].Target;
                            }
                            catch
                            {
                                Regex r = new Regex(@"(?<!\\)(\\[A-Za-z~][A-Za-z]*-?[0-9]*\s?)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                                mytargetBox.SelectedText = r.Replace(this[sentToMerge + i].Target, "");
                            }
                            if (mytargetBox.Text.Trim() != "") // don't load and resave the original text unless it has content
                            {
                                // As in the forward branch, the joined target goes to the new
                                // segment (here at sentToMerge+1), and the closing brace cut with
                                // the trailing \par is added back.
                                if (mytargetBox.Rtf.LastIndexOf("\\par") > -1)  // trailing \par will cumulatively add a line everytime segments are merged. Not what we want if task isn't done...
                                    this[sentToMerge + 1].Target = mytargetBox.Rtf.Remove(mytargetBox.Rtf.LastIndexOf("\\par")) + "}";
                                else
                                    this[sentToMerge + 1].Target = mytargetBox.Rtf;
                            }

                            // add a TargetPreviewStart now for drawing in target preview, otherwise it might not reload ini time w/out the rest of the code, so it doesn't get saved.

                            this[sentToMerge + 1].TargetPreviewStart = this[sentToMerge - 1].TargetPreviewStart;
                            this[sentToMerge + 1].TargetTextLength = (this[sentToMerge].TargetPreviewStart - this[sentToMerge - 1].TargetPreviewStart) + this[sentToMerge].TargetTextLength;
                        }
                    }
                    else if (i == (-1)) // use the first TargetPreviewStart and TargetTextLength on the untranslated merge
                    {
                        this[sentToMerge + 1].Target = this[sentToMerge + i].Target;
                        this[sentToMerge + 1].TargetPreviewStart = this[sentToMerge + i].TargetPreviewStart;
                        this[sentToMerge + 1].TargetTextLength = this[sentToMerge + i].TargetTextLength;
                    }
                }

                // Set unfinished or not
                if (this[sentToMerge].Unfinished || this[sentToMerge - 1].Unfinished)
                {
                    this[sentToMerge + 1].Unfinished = true;
                    if (this[sentToMerge].Unfinished && this[sentToMerge - 1].Unfinished)
                        _unfinishedSentence--;
                }

                // Mark ready
                this[sentToMerge + 1].MarkReady();
                this[sentToMerge + 1].IsParsed = true;

                // To delete old one
                for (int i = 1; i > (-1); i--)
                    RemoveAt(sentToMerge - 1);
                sentToMerge--;
                // The current index is moved back by one to follow the merged segment, which now
                // sits one position earlier.
                _sentenceCurr--;
            }
            mytargetBox.Dispose();
        }

        // Split a sentence into two disjoint pieces
        public void Split(int StartCurr, int StartNew)
        {
            // The two split points may be given in either order. They are swapped so that
            // StartCurr is always the smaller one.
            if (StartCurr > StartNew)
            {
                int temp = StartCurr;
                StartCurr = StartNew;
                StartNew = temp;
            }

            // A split point at or just after the segment's start would leave an empty first piece,
            // so that case is skipped.
            if (StartNew > this[_sentenceCurr].Start + 1)
            {  // any split in target of previous segment is pushed down to the new segment (no extra code)
                // Text between StartCurr and StartNew belongs to neither piece. The new segment
                // runs from StartNew to the old end. For example, with Start=10, Length=30,
                // StartCurr=20 and StartNew=22, the pieces are 10..20 and 22..40.
                // The source is cut at the split point, measured relative to the segment start,
                // before the list changes, so a cut that fails leaves the segment as it was. The
                // new segment gets the remainder, which includes any characters between the two
                // split points.
                string temps = this[_sentenceCurr].Source;
                string first = temps.Remove(StartCurr - this[_sentenceCurr].Start);
                Insert(_sentenceCurr + 1, new SentenceClass(StartNew, this[_sentenceCurr].Start + this[_sentenceCurr].Length - StartNew));
                this[_sentenceCurr].Length = StartCurr - this[_sentenceCurr].Start;

                // and any target text that exists should also be split
                int textLen = this[_sentenceCurr].TargetTextLength;
                // The target's position in the preview can't be known, so the preview length is
                // split in half. With an odd length the second half gets the extra character, for
                // example 7 splits into 3 and 4.
                this[_sentenceCurr].TargetTextLength = this[_sentenceCurr].TargetTextLength / 2;
                this[_sentenceCurr + 1].TargetPreviewStart = this[_sentenceCurr].TargetPreviewStart + this[_sentenceCurr].TargetTextLength;
                this[_sentenceCurr + 1].TargetTextLength = textLen - this[_sentenceCurr].TargetTextLength;

                // this is untargetted sentences, so these dictionary sentences need setting here
                this[_sentenceCurr].Source = first;
                this[_sentenceCurr + 1].Source = temps.Remove(0, this[_sentenceCurr].Source.Length);

                if (this[_sentenceCurr].Unfinished)
                {
                    this[_sentenceCurr + 1].Unfinished = true;
                    // Splitting an unfinished segment creates a second unfinished one, so the
                    // counter goes up by one.
                    _unfinishedSentence++;
                }

                this[_sentenceCurr + 1].IsParsed = true;
                this[_sentenceCurr + 1].MarkReady();
            }
        }

        #region Filter
        private  void Filter(int direction)
	    {
		    // The navigation works on a sorted copy, so the document order of the list is never
		    // changed.
		    SentenceClass[] CurrDicForm = new SentenceClass[this.Count];
		    this.CopyTo(CurrDicForm);
		    SentenceList tempSL = new SentenceList();
		    tempSL.AddRange(CurrDicForm);

		    switch (_filtered)
		    {
        	case "alpha":
                tempSL.Sort(CompareSegmentsByAlpha);
				// IndexOf on the copy finds the current segment by reference, and then IndexOf on
				// this list maps the neighbour in sorted order back to its position in the
				// document.
				if ((tempSL.IndexOf(this[_sentenceCurr]) + direction) >= 0 && (tempSL.IndexOf(this[_sentenceCurr]) + direction) < Count)
					_sentenceCurr = IndexOf(tempSL[tempSL.IndexOf(this[_sentenceCurr]) + direction]);
				return;
			case "length":
				tempSL.Sort(CompareSegmentsByLength);
				if ((tempSL.IndexOf(this[_sentenceCurr]) + direction) >= 0 && (tempSL.IndexOf(this[_sentenceCurr]) + direction) < Count)
					_sentenceCurr = IndexOf(tempSL[tempSL.IndexOf(this[_sentenceCurr]) + direction]);
				return;
		    }
		    // A filter that contains "<RegEx" is used as a pattern once the tags are removed. An
		    // invalid pattern shows its error, and the current segment is left as it was.
		    if (_filtered.IndexOf("<RegEx") > -1)
		    {
			    try
			    {
				     Regex r = new Regex(_filtered.Replace("<RegEx>", "").Replace("</RegEx>", ""));
				     // The search starts at the next segment in the given direction and stops at
				     // either end of the list without wrapping round.
				     for (int i = _sentenceCurr + direction; (i < Count && i >= 0); i = i + direction)
				     {
					     if (r.IsMatch(this[i].Source))
					     {
						     _sentenceCurr = i;
						     break;
					     }
				     }
	   		     }
	   		     catch(Exception e)
	   		     {
				     MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
	   		     }
		    }
		    else
		    {
			    // split input box text into separate sub search words for AND search 
			    string[] search = _filtered.Split(new string[] {"&&"}, StringSplitOptions.RemoveEmptyEntries);
			    for (int i = _sentenceCurr + direction; (i < Count && i >= 0); i = i + direction)
			    {
				    bool bLocated = true;
				    foreach (string temp in search)
				    {
					    if (!(this[i].Source.ToLower().Contains(temp.ToLower())))
					    {
						    bLocated = false;
						    break;
					    }
				    }
				    if (bLocated == true)
				    {
					    _sentenceCurr = i;
					    break;
				    }
			    }
		    }
	    }
	    
	    private static int CompareSegmentsByAlpha(SentenceClass x, SentenceClass y)
        {
            if (x == null)
            {
                if (y == null)
                    return 0;
                return -1;
            }
            if (y == null)
                return 1;

            int retval = x.Source.CompareTo(y.Source);

            return retval;
        }
        
        private static int CompareSegmentsByLength(SentenceClass x, SentenceClass y)
        {
            if (x == null)
            {
                if (y == null)
                    return 0;
                return -1;
            }
            if (y == null)
                return 1;

            // Sources of equal length are then ordered by their text, so the sort order doesn't
            // depend on where the sort started.
            int retval = x.Source.Length.CompareTo(y.Source.Length);
            
            if (retval != 0)
                return retval;

            return x.Source.CompareTo(y.Source);
        }

	    #endregion
	    
    }


    [Serializable()]
    [System.Diagnostics.DebuggerDisplay("Source: {Source} Target: {Target}")]
    public class SentenceClass
    {
        public int Start, Length;
        public int TargetPreviewStart; /* read back in from document */
        public int TargetTextLength; /* length of text for preview. Generally from TargetPreviewStart to the start of the next preview text */

        public string Gloss, Parse;
	public string Source, Target;
	public string SrcRTF;

	public List<int>
	    srcStart, srcLen,
	    glsStart, glsLength,    // morph gloss displayed
	    parStart, parLength;    // parse displayed
	private int	srcIndex;

	public bool Unfinished;
	public bool IsParsed;

	public int targetCount;
	public string notes;
	public int NoteNum=-1;

	// translation memory match percentage and repetition flag
	public int tmMatchPercent;
	public bool IsRepetition;
	public string Translator="";

	public SentenceClass(int iStart, int iLen)
	{
		Start = iStart;
		Length = iLen;
		Gloss = "";
		Parse = "";
		Target = "";
		Source = "";
		notes = "";
		srcIndex = 0;
		srcStart = new List<int>();
		srcLen = new List<int>();
		glsStart = new List<int>();
		glsLength = new List<int>();
		parStart = new List<int>();
		parLength = new List<int>();

		Unfinished = false;
		IsParsed = false;
	}
	// no-param ctor just used internally for some operations
	private SentenceClass() {}
	// Create from a segment object
	public SentenceClass(SegmentClass seg)
	{
		Gloss = "";
		Parse = "";
		Target = "";
		Source = "";
		notes = "";
		srcIndex = 0;
		srcStart = new List<int>();
		srcLen = new List<int>();
		glsStart = new List<int>();
		glsLength = new List<int>();
		parStart = new List<int>();
		parLength = new List<int>();

		NoteNum = seg.NoteNum;
		Start = seg.SourceStart;
		TargetPreviewStart = seg.TargetStart;
		Length = seg.SourceLength;
		TargetTextLength = seg.TargetLength;
		Source = seg.SourceText;
		SrcRTF = seg.SourceRTF;
		Target = seg.TargetRTF;
		Unfinished = seg.Incomplete;
		IsParsed = seg.IsParsed;
		targetCount = seg.targetCount;
		notes = seg.notes;
		tmMatchPercent = seg.tmMatchPercent;
		Translator = seg.Translator;
		IsRepetition = seg.IsRepetition;
		foreach (StringPair sp in seg.Gloss)
		{
			UpdateParseMarks(sp.First, "");
			UpdateGlossMarks(sp.Second, "");
		}
		// The source mark lists filled by UpdateParseMarks in the loop above are reset here, so a
		// segment built from a SegmentClass starts with no source marks.
		srcStart = new List<int>();
		srcLen = new List<int>();
	}

	public void UpdateSourceMarks (int UpdateLen, bool bAdvance)
	{
		if (bAdvance)
		{
			// Every mark still set to -1 gets the current length. Marks that already have a length
			// keep it.
			for (int i=0; i<srcLen.Count; i++)
				if ((int)srcLen[i] == -1)
					srcLen[i] = UpdateLen;
		}
		// The running source position always advances, even when bAdvance is false.
		srcIndex += UpdateLen;
	}

	public void UpdateGlossMarks (string newGloss, string pad)
	{
		if ( newGloss.Length > 0 )
		{
			// also need to add all to the list to sum up to Gloss.Length
			glsStart.Add(Gloss.Length);
			glsLength.Add(newGloss.Length);
		}
		Gloss = Gloss + newGloss + pad;
	}

	public void UpdateParseMarks (string newParse, string pad)
	{
		if ( newParse.Length > 0 )
		{
			parStart.Add(Parse.Length);
			parLength.Add(newParse.Length);
			// Each parse entry adds a source mark at the current source position. Its length stays
			// -1 until UpdateSourceMarks fills it in.
			srcStart.Add(srcIndex);
			srcLen.Add(-1);
		}
		Parse = Parse + newParse + pad;
	}

	public void MarkReady() {IsParsed=true;	}
	#endregion


    } // class SentenceClass
	#endregion

}
