using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Fluency
{
    /// <summary>Moves the current segment of the current document; segment is used by CurrentSentenceSetterSpecific only.</summary>
    public delegate void CurrentSentenceSetter(int segment);

    /// <summary>Runs once the current segment has changed (brings it into view).</summary>
    public delegate void ChangeSentenceUnique();

    /// <summary>Colours of the current segment's highlight: indexes of Form1._colorsCurrentSentence.</summary>
    public enum LyncColors { Yellow, Orange, Green, Blue, Pink, Gray }

    /// <summary>
    /// Translating in the main window: moving between segments, storing the target, finished marks,
    /// highlighting, statistics, the translation timer, clipboard and undo, find, AutoText and the backup file.
    /// </summary>
    public partial class Form1
    {
        private readonly Color[] _colorsCurrentSentence = { Color.Khaki, Color.NavajoWhite, Color.PaleGreen, Color.LightSkyBlue, Color.Pink, Color.Gainsboro };
        /// <summary>Back colour of segments marked unfinished.</summary>
        private readonly Color _unfinishedColor = Color.MistyRose;
        /// <summary>TE commands that move the caret a line (after them the target buttons follow the caret).</summary>
        private readonly List<int> movementIDs = new List<int> { 602, 603 };

        #region Moving between segments

        /// <summary>
        /// Stores the target box in the segment being left (with the repetition prompt) when processMacro is set,
        /// moves with setter, loads the new segment into the target and comment boxes and runs postProcess.
        /// processMacro is false when the caller has already filled the target box from the document.
        /// </summary>
        private void ChangeCurrentSentence(CurrentSentenceSetter setter, ChangeSentenceUnique postProcess, int segment, bool processMacro)
        {
            Document doc = _Documents[_curDoc];
            if (doc.Segments == null || doc.Segments.Count == 0) return;
            int old = doc.Segments._sentenceCurr;
            if (processMacro) StoreTarget(old);
            setter(segment);
            int now = doc.Segments._sentenceCurr;
            if (now != old) ClearHighlight(old);
            SentenceClass seg = doc.Segments[now];
            WrtbSCTarget.Text = "";
            if (!string.IsNullOrEmpty(seg.Target)) WrtbSCTarget.Rtf = seg.Target;
            ShowComments(seg);
            PaintSegment(now);
            postProcess();
            CheckFlag();
            CheckUnfinished();
            GetPlaceables(seg.Source);
            SearchTMStandard();
            ParseTerminology(false);
            HighlightDaggers(WrtbSCTarget, false);
            if (_accessibilityMode) SpeakText("Segment " + (now + 1));
            WrtbSCTarget.Focus();
        }

        /// <summary>The target box goes into segment n; repetitions are updated on request; the preview follows.</summary>
        private void StoreTarget(int n)
        {
            Document doc = _Documents[_curDoc];
            bool changed;
            List<int> dups = doc.Segments.UpdateTranslation(WrtbSCTarget.Text, WrtbSCTarget.Rtf, rtbComments.Rtf, WrtbTargetPreview.Text, n, doc.TarLocale, out changed);
            if (changed && dups.Count > 1 && (chkCollaborate.Checked || MessageBox.Show(Form.ActiveForm ?? this, "Fluency has found " + (dups.Count - 1) + " source segment repetitions in this document.\nWould you like to update the corresponding translations?", "Repetitions", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
            {
                doc.Segments.CheckOtherSentences(WrtbSCTarget.Rtf, n, doc.TarLocale, WrtbSCTarget.Text, true);
                foreach (int d in dups) UpdateTargetPreview(d);
            }
            else if (dups.Count > 0)
                UpdateTargetPreview(n);
            if (!changed) return;
            doc.fileSaved = false;
            UpdateCollaboration(n, doc.Segments[n].Target, doc.Segments[n].notes);
            if (_saveTUsImmediately) SaveSegmentTU(doc, n);
        }

        /// <summary>Saves one translated segment to the TM in the background, as SaveTMs does for all.</summary>
        private void SaveSegmentTU(Document doc, int n)
        {
            TMX tmx = SegmentTMX(doc, n);
            if (tmx != null) StartSaveTUs(new List<TMX> { tmx });
        }

        private void CurrentSentenceSetterNext(int segment) { _Documents[_curDoc].Segments.Next(); }
        private void CurrentSentenceSetterPrev(int segment) { _Documents[_curDoc].Segments.Prev(); }
        private void CurrentSentenceSetterSpecific(int segment) { _Documents[_curDoc].Segments.SetCurrent(segment); }
        private void CurrentSentenceSetterNextEmtpy(int segment) { MoveToSegment(1, IsEmptySegment); }
        private void CurrentSentenceSetterPrevEmtpy(int segment) { MoveToSegment(-1, IsEmptySegment); }
        private void CurrentSentenceSetterNextUnfinished(int segment) { MoveToSegment(1, IsUnfinishedSegment); }
        private void CurrentSentenceSetterPrevUnfinished(int segment) { MoveToSegment(-1, IsUnfinishedSegment); }

        private static bool IsEmptySegment(SentenceClass s) { return string.IsNullOrEmpty(s.Target); }
        private static bool IsUnfinishedSegment(SentenceClass s) { return s.Unfinished || string.IsNullOrEmpty(s.Target); }

        /// <summary>The nearest segment in direction step that matches becomes current; none leaves it as it is.</summary>
        private void MoveToSegment(int step, Predicate<SentenceClass> match)
        {
            SentenceList segs = _Documents[_curDoc].Segments;
            for (int i = segs._sentenceCurr + step; i >= 0 && i < segs.Count; i += step)
                if (match(segs[i])) { segs.SetCurrent(i); return; }
        }

        /// <summary>Moving forward: the whole current segment is scrolled into view, its end first.</summary>
        private void CheckScrollForward() { ScrollToCurrent(true); }
        private void CheckScrollBackward() { ScrollToCurrent(false); }

        /// <summary>After a double-click or a jump the clicked word is deselected and the segment brought into view.</summary>
        private void MouseDoubleClickPostProcessing()
        {
            WrtbSource.DeselectTerText(false);
            ScrollToCurrent(true);
        }

        private void ScrollToCurrent(bool forward)
        {
            SentenceClass s = _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr];
            ShowRange(WrtbSource, s.Start, s.Length, forward);
            if (!_renderingPreview) ShowRange(WrtbTargetPreview, s.TargetPreviewStart, s.TargetTextLength, forward);
        }

        private static void ShowRange(WSTRichTextBox box, int start, int length, bool forward)
        {
            if (start < 0 || start + length > box.TextLength) return;
            if (forward)
            {
                box.Select(start + length, 0);
                box.ScrollToCaret();
            }
            box.Select(start, 0);
            box.ScrollToCaret();
        }

        /// <summary>Segment n of the target preview is rebuilt from its target (queued while the preview renders).</summary>
        private void UpdateTargetPreview(int n)
        {
            if (n < 0 || n >= _Documents[_curDoc].Segments.Count) return;
            bool readOnly = WrtbTargetPreview.ReadOnly;
            WrtbTargetPreview.ReadOnly = false;
            TranslationFormatUpdate(WrtbSource, WrtbTargetPreview, false, true, n);
            WrtbTargetPreview.ReadOnly = readOnly;
        }

        /// <summary>Ctrl + wheel in the target box moves to the next (down) or previous (up) segment.</summary>
        private void Mouse_Wheel(object sender, MouseEventArgs e)
        {
            if (ModifierKeys != Keys.Control || _Documents[_curDoc].Segments.Count == 0) return;
            if (e.Delta < 0) btnNext_Click(sender, e);
            else btnPrevious_Click(sender, e);
        }

        #endregion

        #region Finished marks and highlighting

        /// <summary>The unfinished button shows the current segment's mark.</summary>
        private void CheckFlag()
        {
            SentenceList segs = _Documents[_curDoc].Segments;
            btnUnfinished.Checked = segs.Count > 0 && segs[segs._sentenceCurr].Unfinished;
        }

        /// <summary>Previous/next unfinished buttons are enabled only when there is such a segment before/after the current one; the unfinished counters are refreshed.</summary>
        /// <summary>The segment's comment (plain text or RTF) in the comments box.</summary>
        private void ShowComments(SentenceClass seg)
        {
            if (seg.notes != null && seg.notes.StartsWith("{\\rtf")) rtbComments.Rtf = seg.notes;
            else rtbComments.Text = seg.notes ?? "";
        }

        private void CheckUnfinished()
        {
            SentenceList segs = _Documents[_curDoc].Segments;
            tsbPrevUnfin.Enabled = segs.Take(segs._sentenceCurr).Any(IsUnfinishedSegment);
            tsbNextUnfin.Enabled = segs.Skip(segs._sentenceCurr + 1).Any(IsUnfinishedSegment);
            UpdateUnfinishedStats();
        }

        private void UpdateUnfinishedStats()
        {
            Document doc = _Documents[_curDoc];
            doc.Segments._unfinishedSentence = UpdateTargetCount();
            SetStatsStatus(true, doc.Segments.Count, doc.Segments._unfinishedSentence, doc.Segments._sentenceCurr + 1, doc.SourceCount, doc.TargetCount, GetTranslationSpeed(doc));
        }

        /// <summary>Every segment gets its colour: current, unfinished or none.</summary>
        private void UpdateSentenceHighlight()
        {
            UpdateSentenceHighlight(false, true, false);
        }

        /// <summary>
        /// clearAll clears every highlight first (segment offsets have changed); allSegments paints every segment,
        /// otherwise only the current one; scroll brings the current segment into view.
        /// </summary>
        private void UpdateSentenceHighlight(bool clearAll, bool allSegments, bool scroll)
        {
            SentenceList segs = _Documents[_curDoc].Segments;
            if (segs.Count == 0) return;
            if (clearAll) ClearAllHighlight();
            WrtbSource.BeginUpdate();
            for (int i = allSegments ? 0 : segs._sentenceCurr; i < (allSegments ? segs.Count : segs._sentenceCurr + 1); i++)
                PaintSegment(i);
            WrtbSource.EndUpdate();
            if (scroll) CheckScrollForward();
        }

        /// <summary>The segment's highlight goes back to its resting colour (unfinished or none).</summary>
        private void ClearHighlight(int segId)
        {
            if (segId >= 0 && segId < _Documents[_curDoc].Segments.Count) PaintSegment(segId, false);
        }

        private void ClearAllHighlight()
        {
            PaintRange(WrtbSource, 0, WrtbSource.TextLength, WrtbSource.BackColor);
            if (!_renderingPreview) PaintRange(WrtbTargetPreview, 0, WrtbTargetPreview.TextLength, WrtbTargetPreview.BackColor);
        }

        private void PaintSegment(int i)
        {
            PaintSegment(i, i == _Documents[_curDoc].Segments._sentenceCurr);
        }

        private void PaintSegment(int i, bool current)
        {
            SentenceClass s = _Documents[_curDoc].Segments[i];
            Color c = current ? _currentSentenceColor : s.Unfinished ? _unfinishedColor : WrtbSource.BackColor;
            PaintRange(WrtbSource, s.Start, s.Length, c);
            if (!_renderingPreview) PaintRange(WrtbTargetPreview, s.TargetPreviewStart, s.TargetTextLength, current || s.Unfinished ? c : WrtbTargetPreview.BackColor);
        }

        private static void PaintRange(WSTRichTextBox box, int start, int length, Color color)
        {
            if (start < 0 || length <= 0 || start + length > box.TextLength) return;
            int selStart = box.SelectionStart, selLength = box.SelectionLength;
            box.Select(start, length);
            box.SelectionBackColor = color;
            box.Select(selStart, selLength);
        }

        /// <summary>
        /// Tag codes (#1#, $2$) and daggers are shown in the dagger colour, or in the box's text colour when clear is set;
        /// keepSelection puts the caret/selection back where it was, otherwise it ends at the start.
        /// </summary>
        private void HighlightDaggers(WSTRichTextBox box, bool clear, bool keepSelection = false)
        {
            int selStart = box.SelectionStart, selLength = box.SelectionLength;
            string text = box.Text;
            box.BeginUpdate();
            foreach (Regex r in new[] { FluencyRegEx._regexTagCodesAll, FluencyRegEx._regexDetectDagger })
                foreach (Match m in r.Matches(text))
                {
                    box.Select(m.Index, m.Length);
                    box.SelectionColor = clear ? box.ForeColor : _daggerColor;
                }
            if (keepSelection) box.Select(selStart, selLength);
            else box.Select(selStart, 0);
            box.EndUpdate();
        }

        #endregion

        #region Statistics and timer

        /// <summary>Status bar: segments total/current/unfinished with the finished percentage, source and target words, words per hour and time.</summary>
        private void SetStatsStatus(bool visible, int segments, int unfinished, int current, int sourceWords, int targetWords, int wph = 0, string time = null)
        {
            foreach (ToolStripItem l in new ToolStripItem[] { lblSegmentsLabel, lblSentences, lblCurSegment, lblUnfinished, lblComplete, lblBotPerc, lblWordsLabel,
                lblSourceCount, lblWordCount, lblSourceComplete, lblTargetCount, lblTargetWord, lblSpeed, lblTime, lbTime })
                l.Visible = visible;
            lblSentences.Text = "Total: " + segments;
            lblCurSegment.Text = "Current: " + current;
            lblUnfinished.Text = " Unfinished: " + unfinished;
            lblBotPerc.Text = (segments == 0 ? 0 : (segments - unfinished) * 100 / segments) + "%";
            lblWordCount.Text = sourceWords.ToString();
            lblTargetWord.Text = targetWords.ToString();
            lblSpeed.Text = "Per Hour: " + wph;
            if (time != null) lbTime.Text = time;
        }

        /// <summary>Target words per hour of translation time (seconds).</summary>
        private int GetTranslationSpeed(Document doc)
        {
            return doc.TranslationTime > 0 ? (int)((long)doc.TargetCount * 3600 / doc.TranslationTime) : 0;
        }

        /// <summary>Counts are recomputed by the text analyzer; show puts them in a message when it is done.</summary>
        private void UpdateStats(bool show)
        {
            Document doc = _Documents[_curDoc];
            if (doc.Segments == null || doc.Segments.Count == 0)
            {
                if (show) ShowMessageBox("Please open a document first.", "Document Statistics", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UpdateUnfinishedStats();
            if (!backgroundWorkerTextAnalyzer.IsBusy)
                backgroundWorkerTextAnalyzer.RunWorkerAsync(new object[] { show, doc, LanguageConversion.GetSourceFromFullPair(doc.LanguagePair) });
        }

        /// <summary>Source words of the document and of its translated segments, and repeated segments.</summary>
        private void backgroundWorkerTextAnalyzer_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] args = (object[])e.Argument;
            Document doc = (Document)args[1];
            int words = 0, translated = 0, repeated = 0;
            HashSet<string> seen = new HashSet<string>();
            for (int i = 0; i < doc.Segments.Count; i++)
            {
                SentenceClass s = doc.Segments[i];
                int count = Words.WordCountSpecific((string)args[2], s.Source);
                words += count;
                if (!IsUnfinishedSegment(s)) translated += count;
                if (!seen.Add(s.Source.Trim())) repeated++;
                backgroundWorkerTextAnalyzer.ReportProgress((i + 1) * 100 / doc.Segments.Count);
            }
            e.Result = new object[] { args[0], doc, words, translated, repeated };
        }

        private void backgroundWorkerTextAnalyzer_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            SetTaskBarProgress(e.ProgressPercentage, 100);
        }

        private void backgroundWorkerTextAnalyzer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ResetTaskBarProgress();
            if (e.Error != null) { ShowMessageBox(e.Error.Message, "Document Statistics", MessageBoxButtons.OK, MessageBoxIcon.Error); return; }
            object[] r = (object[])e.Result;
            Document doc = (Document)r[1];
            doc.SourceCount = (int)r[2];
            if (doc != _Documents[_curDoc]) return;
            UpdateUnfinishedStats();
            lblSourceComplete.Text = "Translated: " + r[3];
            if ((bool)r[0])
                ShowMessageBox("Segments: " + doc.Segments.Count + "\nUnfinished segments: " + doc.Segments._unfinishedSentence
                    + "\nRepeated segments: " + r[4] + "\n\nSource words: " + doc.SourceCount + "\nSource words translated: " + r[3]
                    + "\nTarget words: " + doc.TargetCount + "\n\nTranslation time: " + TimeSpan.FromSeconds(doc.TranslationTime)
                    + "\nWords per hour: " + GetTranslationSpeed(doc), "Document Statistics", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void translationStatisticsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            statusStrip1.Visible = translationStatisticsToolStripMenuItem.Checked;
        }

        /// <summary>
        /// Saves out the translation of each named project document (ProjectStatistics' finished files)
        /// beside it, in its own format, with the target locale added to the name.
        /// </summary>
        public void SaveListOfTranslations(List<string> filenames)
        {
            foreach (string name in filenames)
            {
                StringPair entry = _Project.DocumentList.FirstOrDefault(p => p.Second == name);
                Document doc = _Documents.FirstOrDefault(d => d.CurrentFilename == name) ?? (entry == null ? null : new Document().LoadArgFTF(entry.First));
                if (doc == null || string.IsNullOrEmpty(doc.PreviewRTF)) continue;
                using (WSTRichTextBox box = new WSTRichTextBox())
                {
                    box.Rtf = doc == _Documents[_curDoc] ? WrtbTargetPreview.Rtf : doc.PreviewRTF;
                    string path = Path.Combine(Path.GetDirectoryName(doc.FullPath), Path.GetFileNameWithoutExtension(doc.FullPath) + "_" + doc.TarLocale + "." + doc.DefaultFileFormat);
                    SaveTranslation(path, box, false, false, doc);
                }
            }
        }

        /// <summary>The clock of the translation time and of the backup interval (started when the window shows).</summary>
        private void TranslationTimer()
        {
            Clock = new System.Windows.Forms.Timer();
            Clock.Interval = 1000;
            Clock.Tick += Clock_Tick;
        }

        /// <summary>Each second: translation time while the timer runs; every _backupSetting seconds an unsaved document is backed up.</summary>
        private void Clock_Tick(object sender, EventArgs e)
        {
            Document doc = _Documents[_curDoc];
            if (doc.Segments == null || doc.Segments.Count == 0) return;
            if (_timerMode)
            {
                doc.TranslationTime++;
                lbTime.Text = TimeSpan.FromSeconds(doc.TranslationTime).ToString();
                lblSpeed.Text = "Per Hour: " + GetTranslationSpeed(doc);
            }
            if (_backupSetting > 0 && ++_backupTime >= _backupSetting && !doc.fileSaved && !saveBackupbackgroundWorker.IsBusy)
            {
                _backupTime = 0;
                if (!_renderingPreview) doc.PreviewRTF = WrtbTargetPreview.Rtf;
                saveBackupbackgroundWorker.RunWorkerAsync(doc);
            }
        }

        /// <summary>True while translation time is counted.</summary>
        private bool TimerMode
        {
            get { return _timerMode; }
            set { _timerMode = value; btnPause.Checked = !value; }
        }

        private void ToggleTimer()
        {
            TimerMode = !_timerMode;
            if (_accessibilityMode) SpeakText(_timerMode ? "Timer resumed" : "Timer paused");
        }

        #endregion

        #region Backup

        private void saveBackupbackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_backupFilename));
            _backedUp = Document.SaveFTF(_backupFilename, (Document)e.Argument, _renderingPreview);
        }

        /// <summary>Opens the backup of the last session as an unsaved document.</summary>
        private void LoadBackup()
        {
            if (!File.Exists(_backupFilename)) return;
            LoadDocument(_backupFilename);
            if (_Documents[_curDoc].FullPath == _backupFilename) _Documents[_curDoc].fileSaved = false;
        }

        private void DeleteBackupFile()
        {
            try
            {
                if (File.Exists(_backupFilename)) File.Delete(_backupFilename);
                _backedUp = false;
            }
            catch { }
        }

        #endregion
            #region Editing the target

        /// <summary>View Webpage: the source and the translated page, their markup put back from the code table, side by side.</summary>
        private void PreviewWebPage()
        {
            Document doc = _Documents[_curDoc];
            string dir = Path.Combine(Path.GetTempPath(), "FluencyPreview");
            Directory.CreateDirectory(dir);
            string source = Path.Combine(dir, "source.html"), target = Path.Combine(dir, "target.html");
            File.WriteAllText(source, RebuildFromCodeTable(doc, doc.SrcText, false, true), System.Text.Encoding.UTF8);
            File.WriteAllText(target, RebuildFromCodeTable(doc, WrtbTargetPreview.Text, false, true), System.Text.Encoding.UTF8);
            new ExtendedPreview(source, target).Show();
        }

        /// <summary>Numbers-only segments without a target are given their source as translation when translation starts.</summary>
        private void CopyNumbersatStart()
        {
            if (!_copyNumbers) return;
            using (RichTextBox rtb = new RichTextBox())
                foreach (SentenceClass s in _Documents[_curDoc].Segments)
                    if (s.Target == "" && s.Source.Trim() != "" && !FluencyRegEx._notAllNums.IsMatch(s.Source))
                    {
                        rtb.Text = s.Source.Trim();
                        s.Target = rtb.Rtf;
                    }
        }

        /// <summary>The placeables of a source (tag codes, then numbers) that Ctrl+Shift+Space/Alt cycles through.</summary>
        private void GetPlaceables(string source)
        {
            _placeables = FluencyRegEx._regexTagCodesAll.Matches(source).Cast<Match>()
                .Concat(Regex.Matches(source, @"\d+(?:[.,:/-]\d+)*").Cast<Match>()).Select(m => m.Value).Distinct().ToList();
            _placeablePos = 0;
        }

        /// <summary>The first and last word of the target selection change places ("red big" becomes "big red").</summary>
        private void SwapWords()
        {
            string[] words = WrtbSCTarget.SelectedText.Split(' ');
            if (words.Length < 2) return;
            string first = words[0];
            words[0] = words[words.Length - 1];
            words[words.Length - 1] = first;
            WrtbSCTarget.SelectedText = string.Join(" ", words);
        }

        /// <summary>After a TM match is put in: no doubled spaces, no leading or trailing blanks, the target's direction.</summary>
        private void StandardizeTargetText()
        {
            int i;
            while ((i = WrtbSCTarget.Text.IndexOf("  ")) >= 0) WrtbSCTarget.ReplaceText(i, 2, " ");
            int lead = WrtbSCTarget.Text.Length - WrtbSCTarget.Text.TrimStart(' ').Length;
            if (lead > 0) WrtbSCTarget.ReplaceText(0, lead, "");
            int trail = WrtbSCTarget.Text.Length - WrtbSCTarget.Text.TrimEnd(' ').Length;
            if (trail > 0) WrtbSCTarget.ReplaceText(WrtbSCTarget.Text.Length - trail, trail, "");
            WrtbSCTarget.RightToLeft = WrtbSCTarget.RightToLeftExpected;
        }

        /// <summary>Clears the "(translate here)" placeholder before text is put in the target box.</summary>
        private void ClearTargetPlaceholder()
        {
            if (WrtbSCTarget.Text.Trim() == TRAN_HERE || WrtbSCTarget.Text == "\n") WrtbSCTarget.Text = "";
        }

        /// <summary>The tag codes and daggers of the current source that the target lacks are put in at the caret.</summary>
        private void btnCopyTags_Click(object sender, EventArgs e)
        {
            if (!WrtbSCTarget.Enabled || _Documents[_curDoc].Segments.Count == 0) return;
            ClearTargetPlaceholder();
            string source = _Documents[_curDoc].Segments.GetSourceString();
            string missing = string.Concat(FluencyRegEx._regexTagCodesAll.Matches(source).Cast<Match>().Concat(FluencyRegEx._regexDetectDagger.Matches(source).Cast<Match>())
                .Select(m => m.Value).Where(t => !WrtbSCTarget.Text.Contains(t)));
            if (missing == "") return;
            WrtbSCTarget.SelectedText = missing;
            HighlightDaggers(WrtbSCTarget, false, true);
            if (_accessibilityMode) SpeakText("copied tags to target");
        }

        private void copySelectedTextToTargetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (WrtbSource.SelectedText == "" || !WrtbSCTarget.Enabled) return;
            ClearTargetPlaceholder();
            WrtbSCTarget.SelectedText = WrtbSource.SelectedText;
        }

        /// <summary>Tools > Copy to Target - All > Source: every segment without a target gets its source.</summary>
        private void sourceToTargetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Document doc = _Documents[_curDoc];
            if (doc.Segments.Count == 0 || !CheckCollaboration()) return;
            if (ShowMessageBox("This will copy the source text into every segment that has no translation. Do you want to continue?", "Copy Source to Target",
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK) return;
            StoreTarget(doc.Segments._sentenceCurr);
            using (RichTextBox rtb = new RichTextBox())
                foreach (SentenceClass s in doc.Segments.Where(IsEmptySegment))
                {
                    rtb.Text = s.Source;
                    s.Target = rtb.Rtf;
                    s.targetCount = Words.WordCountSpecific(LanguageConversion.GetLanguageFromLocale(doc.TarLocale), s.Source);
                }
            RefreshFromDocument();
        }

        /// <summary>Edit > Clear from Target > Everything: every target is emptied.</summary>
        private void clearEverythingFromTargetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Document doc = _Documents[_curDoc];
            if (doc.Segments.Count == 0 || !CheckCollaboration()) return;
            if (ShowMessageBox("This will delete the translation of every segment. Do you want to continue?", "Clear Target",
                MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK) return;
            foreach (SentenceClass s in doc.Segments)
            {
                s.Target = "";
                s.targetCount = 0;
            }
            RefreshFromDocument();
        }

        /// <summary>After targets changed in the document: the target box, the preview and the counts follow it.</summary>
        private void RefreshFromDocument()
        {
            Document doc = _Documents[_curDoc];
            doc.fileSaved = false;
            WrtbSCTarget.Text = "";
            string target = doc.Segments[doc.Segments._sentenceCurr].Target;
            if (!string.IsNullOrEmpty(target)) WrtbSCTarget.Rtf = target;
            TranslationFormatInitFromSource();
            CheckUnfinished();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            if (_Documents[_curDoc].Segments.Count > 0) TranslationFormatInitFromSource();
        }

        /// <summary>Ends Edit Source Text: the edited length goes to the current segment, later segments move along.</summary>
        private void stopSourceEditToolStripButton_Click(object sender, EventArgs e)
        {
            Document doc = _Documents[_curDoc];
            _editSource = false;
            WrtbSource.ReadOnly = true;
            stopSourceEditToolStripButton.Visible = false;
            DisableUndo();
            if (doc.Segments.Count == 0) return;
            int delta = WrtbSource.TextLength - doc.SrcText.Length;
            SentenceClass cur = doc.Segments[doc.Segments._sentenceCurr];
            cur.Length = Math.Max(0, cur.Length + delta);
            for (int i = doc.Segments._sentenceCurr + 1; i < doc.Segments.Count; i++) doc.Segments[i].Start += delta;
            cur.Source = WrtbSource.Text.Substring(cur.Start, Math.Min(cur.Length, WrtbSource.TextLength - cur.Start));
            doc.SrcText = WrtbSource.Text;
            doc.SrcRtf = WrtbSource.Rtf;
            doc.fileSaved = false;
            UpdateSentenceHighlight();
            GetPlaceables(cur.Source);
            SearchTMStandard();
            ParseTerminology(false);
            UpdateStats(false);
        }

        #endregion

        #region AutoText

        /// <summary>The selected text of the focused pane becomes an AutoText entry under the letters the user types for it.</summary>
        private void AddToAutoText(object sender, EventArgs e)
        {
            string text = SelectedTextOf(FocusedPane(sender)).Trim();
            if (text == "")
            {
                ShowMessageBox("Please select the text to add to AutoText first.", "AutoText", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            string key = Microsoft.VisualBasic.Interaction.InputBox("Letters that bring up this AutoText entry while typing:\n\n" + text,
                "Add to AutoText", text.Split(' ')[0], -1, -1).Trim();
            if (key == "") return;
            _autoText.RemoveAll(p => p.First == key);
            _autoText.Add(new StringPair(key, text));
            SaveConfig();
        }

        #endregion

        #region Clipboard and undo

        /// <summary>
        /// The pane a clipboard command is for: the control a context menu was opened on, else the focused
        /// text or grid control, else the last editor pane that had the focus.
        /// </summary>
        private Control FocusedPane(object sender)
        {
            ToolStripItem item = sender as ToolStripItem;
            while (item != null && item.OwnerItem != null) item = item.OwnerItem;
            ContextMenuStrip menu = item == null ? null : item.Owner as ContextMenuStrip;
            if (menu != null && menu.SourceControl != null) return menu.SourceControl;
            Control c = ActiveControl;
            while (c is ContainerControl && ((ContainerControl)c).ActiveControl != null) c = ((ContainerControl)c).ActiveControl;
            if (c is TextBoxBase || c is DataGridView || c is WebBrowser) return c;
            return _curFocus == 1 ? WrtbSource : _curFocus == 2 ? WrtbTargetPreview : (Control)WrtbSCTarget;
        }

        private static string SelectedTextOf(Control c)
        {
            if (c is TextBoxBase) return ((TextBoxBase)c).SelectedText;
            DataGridView grid = c as DataGridView;
            if (grid != null) return string.Join(" ", grid.SelectedCells.Cast<DataGridViewCell>().OrderBy(x => x.RowIndex).ThenBy(x => x.ColumnIndex).Select(x => Convert.ToString(x.Value)));
            return "";
        }

        private void Copy(object sender, EventArgs e)
        {
            Control c = FocusedPane(sender);
            WebBrowser browser = c as WebBrowser;
            if (browser != null && browser.Document != null) browser.Document.ExecCommand("Copy", false, null);
            else if (c is TextBoxBase) { if (((TextBoxBase)c).SelectionLength > 0) ((TextBoxBase)c).Copy(); }
            else if (SelectedTextOf(c) != "") Clipboard.SetText(SelectedTextOf(c));
        }

        private void Cut(object sender, EventArgs e)
        {
            TextBoxBase box = FocusedPane(sender) as TextBoxBase;
            if (box == null || box.ReadOnly || box.SelectionLength == 0) return;
            box.Cut();
            if (box == WrtbSCTarget) _Documents[_curDoc].fileSaved = false;
        }

        /// <summary>Clipboard text goes in as plain text, so the target keeps its own formatting.</summary>
        private void Paste(object sender, EventArgs e)
        {
            TextBoxBase box = FocusedPane(sender) as TextBoxBase;
            if (box == null || box.ReadOnly) box = WrtbSCTarget;
            if (!box.Enabled || !Clipboard.ContainsText()) return;
            if (box == WrtbSCTarget) ClearTargetPlaceholder();
            box.SelectedText = Clipboard.GetText();
            if (box == WrtbSCTarget) _Documents[_curDoc].fileSaved = false;
        }

        private void Undo(object sender, EventArgs e)
        {
            TextBoxBase box = FocusedPane(sender) as TextBoxBase;
            if (box == null || box.ReadOnly) box = WrtbSCTarget;
            if (box.CanUndo) box.Undo();
        }

        private void Redo(object sender, EventArgs e)
        {
            RichTextBox box = FocusedPane(sender) as RichTextBox;
            if (box == null || box.ReadOnly) box = WrtbSCTarget;
            if (box.CanRedo) box.Redo();
        }

        /// <summary>Undo of the source pane: on while the user edits the source, off (history dropped) otherwise.</summary>
        private void EnableUndo()
        {
            WrtbSource.TerSetMaxUndo(100);
        }

        private void DisableUndo()
        {
            WrtbSource.TerSetMaxUndo(0);
            WrtbSource.ClearUndo();
        }

        private void undoCtrlZToolStripMenuItem_Click(object sender, EventArgs e) { Undo(sender, e); }
        private void redoCtrlHToolStripMenuItem_Click(object sender, EventArgs e) { Redo(sender, e); }
        private void cutToolStripMenuItem_Click(object sender, EventArgs e) { Cut(sender, e); }
        private void cutToolStripMenuItem1_Click(object sender, EventArgs e) { Cut(sender, e); }
        private void copyToolStripMenuItem_Click(object sender, EventArgs e) { Copy(sender, e); }
        private void copyCtrlCToolStripMenuItem_Click(object sender, EventArgs e) { Copy(sender, e); }
        private void pasteToolStripMenuItem_Click(object sender, EventArgs e) { Paste(sender, e); }
        private void contextMenuTargetPaste_Click(object sender, EventArgs e) { Paste(sender, e); }

        #endregion

        #region Find, quick search

        private void findToolStripMenuItem_Click(object sender, EventArgs e) { FindReplaceMethod(true); }
        private void replaceToolStripMenuItem_Click(object sender, EventArgs e) { FindReplaceMethod(false); }

        /// <summary>Opens the find (true) or replace dialog with the focused pane's selection, or brings the open one to that page.</summary>
        private void FindReplaceMethod(bool find)
        {
            if (IsUsable(_rep))
            {
                _rep.MoveNext(null, find);
                return;
            }
            TextBoxBase box = FocusedPane(null) as TextBoxBase ?? WrtbSCTarget;
            _rep = new FindReplace(this, find, box.SelectedText, box.SelectionStart);
            _rep.Show(this);
        }

        /// <summary>Ctrl+K: asks for a word and lists the segments whose source (or target) holds it; choosing one goes there.</summary>
        private void FireKwickSearch()
        {
            Document doc = _Documents[_curDoc];
            if (doc.Segments.Count == 0) return;
            QuickSearchQuery q = new QuickSearchQuery(LanguageConversion.GetLanguageFromLocale(doc.SrcLocale), LanguageConversion.GetLanguageFromLocale(doc.TarLocale));
            ShowWindowDialog(q);
            string query = q._query.Trim();
            if (query == "") return;
            List<int> hits = new List<int>();
            List<string> lines = new List<string>();
            for (int i = 0; i < doc.Segments.Count; i++)
            {
                string text = q._source ? doc.Segments[i].Source : TMFormat.RTFToText(doc.Segments[i].Target ?? "") ?? "";
                if (text.IndexOf(query, StringComparison.CurrentCultureIgnoreCase) < 0) continue;
                hits.Add(i);
                lines.Add((i + 1) + ": " + text.Trim());
            }
            if (_kwickSearch == null || _kwickSearch.IsDisposed) _kwickSearch = new KwickSearch();
            _kwickSearch.ShowResults(this, query, lines, hits, n => ChangeCurrentSentence(CurrentSentenceSetterSpecific, CheckScrollForward, n, true));
        }

        /// <summary>FindReplace: the target box is stored in the document before the document's targets are searched or replaced.</summary>
        public void Sense()
        {
            if (_Documents[_curDoc].Segments.Count > 0) StoreTarget(_Documents[_curDoc].Segments._sentenceCurr);
        }

        /// <summary>FindReplace and the grid view: after targets changed in the document, the target box and the preview are rebuilt from it.</summary>
        public void RebuildXmlCtrl()
        {
            if (_Documents[_curDoc].Segments.Count > 0) RefreshFromDocument();
        }

        #endregion

        #region Editor pane events

        /// <summary>Find/replace and lookup commands of the read-only panes.</summary>
        private void PanePreprocess(WSTRichTextBox box, int pane, int actionId)
        {
            switch (actionId)
            {
                case 633: box.TerIgnoreCommand(); FindReplaceMethod(true); break;
                case 636: box.TerIgnoreCommand(); FindReplaceMethod(false); break;
                case 688:
                    box.TerIgnoreCommand();
                    _currPane = pane;
                    if (box.SelectedText.Trim() != "") Resource(box.SelectedText.Trim(), 0, false, false);
                    break;
            }
        }

        /// <summary>Goes to the segment at a character of the source (or, fromPreview, of the preview).</summary>
        private void GoToSegmentAt(int charIndex, bool fromPreview)
        {
            SentenceList segs = _Documents[_curDoc].Segments;
            if (segs.Count == 0 || (fromPreview && _renderingPreview)) return;
            int n = fromPreview ? segs.GetWhichSentenceFromTar(charIndex) : segs.GetWhichSentence(charIndex);
            ChangeCurrentSentence(CurrentSentenceSetterSpecific, MouseDoubleClickPostProcessing, n, true);
        }

        private void wrtbSource_Preprocess(object Sender, int ActionType, int ActionId) { PanePreprocess(WrtbSource, 1, ActionId); }
        private void wrtbTargetPreview_Preprocess(object Sender, int ActionType, int ActionId) { PanePreprocess(WrtbTargetPreview, 2, ActionId); }

        /// <summary>No merging or splitting while the source is being edited.</summary>
        private void wrtbSource_ReadOnlyChanged(object sender, EventArgs e)
        {
            btnMerge.Enabled = btnSplit.Enabled = WrtbSource.ReadOnly && _Documents[_curDoc].Segments.Count > 0;
        }

        private void wrtbSource_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (WrtbSource.ReadOnly) GoToSegmentAt(WrtbSource.SelectionStart, false);
        }

        /// <summary>Enter in the read-only source goes to the segment at the caret; Escape ends editing the source; other keys go to the global hot keys.</summary>
        private void wrtbSource_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && e.Modifiers == Keys.None && WrtbSource.ReadOnly)
            {
                GoToSegmentAt(WrtbSource.SelectionStart, false);
                e.Handled = e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Escape && _editSource)
                stopSourceEditToolStripButton_Click(sender, e);
            else if (GlobalHotKeyPress(sender, e))
                e.Handled = true;
        }

        private void wrtbSource_MouseDown(object sender, MouseEventArgs e)
        {
            _curFocus = 1;
            _mouseCharPosition = WrtbSource.GetCharIndexFromPosition(e.Location);
        }

        /// <summary>A selection made with the mouse in the source is looked up in the resources.</summary>
        private void wrtbSource_MouseUp(object sender, MouseEventArgs e)
        {
            string sel = WrtbSource.SelectedText.Trim();
            if (e.Button != MouseButtons.Left || sel == "" || _editSource || sel.Length > 100) return;
            _currPane = 1;
            Resource(sel, 0, false, false);
        }

        /// <summary>Hover-over lookup: the word under the pointer is looked up in the resources, once per word.</summary>
        private void wrtbSource_MouseHover(object sender, EventArgs e)
        {
            if (!_enableHoverOverLookup || _editSource || WrtbSource.TextLength == 0) return;
            string text = WrtbSource.Text;
            int pos = WrtbSource.GetCharIndexFromPosition(WrtbSource.PointToClient(Cursor.Position));
            if (pos < 0 || pos >= text.Length || !char.IsLetterOrDigit(text[pos])) return;
            int start = pos, end = pos;
            while (start > 0 && char.IsLetterOrDigit(text[start - 1])) start--;
            while (end < text.Length && char.IsLetterOrDigit(text[end])) end++;
            string word = text.Substring(start, end - start);
            if (word == _hoverString) return;
            _hoverString = word;
            _currPane = 1;
            Resource(word, 0, false, false);
        }

        private void wrtbSource_LostFocus(object sender, EventArgs e) { _curFocus = 1; }
        private void wrtbTargetPreview_LostFocus(object sender, EventArgs e) { _curFocus = 2; }
        private void wrtbSCTarget_LostFocus(object sender, EventArgs e) { _curFocus = 3; }

        private void wrtbTargetPreview_DoubleClick(object sender, EventArgs e)
        {
            GoToSegmentAt(WrtbTargetPreview.SelectionStart, true);
        }

        private void wrtbTargetPreview_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && e.Modifiers == Keys.None)
            {
                GoToSegmentAt(WrtbTargetPreview.SelectionStart, true);
                e.Handled = e.SuppressKeyPress = true;
            }
            else if (GlobalHotKeyPress(sender, e))
                e.Handled = true;
        }

        /// <summary>Ctrl+click in the preview goes to that segment.</summary>
        private void wrtbTargetPreview_MouseClick(object sender, MouseEventArgs e)
        {
            _curFocus = 2;
            if (ModifierKeys == Keys.Control) GoToSegmentAt(WrtbTargetPreview.GetCharIndexFromPosition(e.Location), true);
        }

        /// <summary>A click in the target box closes the suggestion list.</summary>
        private void wrtbSCTarget_MouseClick(object sender, MouseEventArgs e)
        {
            _curFocus = 3;
            if (WrtbSCTarget.Parent.Parent.Parent.Controls.Count > 1 && WrtbSCTarget.Parent.Parent.Parent.Controls[0] is ListBox)
                WrtbSCTarget.Parent.Parent.Parent.Controls.RemoveAt(0);
        }

        private void wrtbSCTarget_MouseUp(object sender, MouseEventArgs e)
        {
            CheckTargetButtonsChecked();
        }

        #endregion
    }
}
