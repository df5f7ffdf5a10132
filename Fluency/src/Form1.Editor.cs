using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Fluency
{
    /// <summary>
    /// Formatting of the editor panes: button states, case, fonts, right-to-left, symbols, hyperlinks, final edit.
    /// </summary>
    public partial class Form1
    {
        public static readonly string[] DEFAULT_SYMBOL_BUTTONS = { "©", "®", "™", "€", "£", "¥", "§", "¶", "°", "±", "×", "÷", "–", "—", "…", "«", "»", "¿", "¡" };

        /// <summary>True when the language (name or locale) is written right to left.</summary>
        public bool CheckRightToLeft(string language)
        {
            return LanguageConversion.DetectRightToLeft(language) == RightToLeft.Yes;
        }

        /// <summary>Sets the direction of the panes from the current document's source and target locales.</summary>
        private void CheckRightToLeft()
        {
            RightToLeft src = LanguageConversion.DetectRightToLeft(CurrentDoc.SrcLocale);
            RightToLeft tar = LanguageConversion.DetectRightToLeft(CurrentDoc.TarLocale);
            WrtbSource.RightToLeftExpected = src;
            WrtbSource.RightToLeft = src;
            WrtbTargetPreview.RightToLeftExpected = tar;
            WrtbTargetPreview.RightToLeft = tar;
            WrtbSCTarget.RightToLeft = tar;
        }

        /// <summary>The target toolbar's style buttons show the styles at the target caret.</summary>
        private void CheckTargetButtonsChecked()
        {
            string face;
            int size, bits;
            WrtbSCTarget.GetFontInfo(WrtbSCTarget.TerGetEffectiveFont(), out face, out size, out bits);
            btnUnderline.Checked = (bits & 1) != 0;
            btnBold.Checked = (bits & 2) != 0;
            btnItalic.Checked = (bits & 4) != 0;
            btnStrikethrough.Checked = (bits & 8) != 0;
            tsbSuperscript.Checked = (bits & 0x20) != 0;
            tsbSubscript.Checked = (bits & 0x40) != 0;
        }

        /// <summary>Change case of the target selection: upper case, or lower case when it is upper case already.</summary>
        private void UpperCase()
        {
            string text = WrtbSCTarget.SelectedText;
            if (text == "") return;
            int start = WrtbSCTarget.SelectionStart;
            WrtbSCTarget.SelectedText = text == text.ToUpper() ? text.ToLower() : text.ToUpper();
            WrtbSCTarget.Select(start, text.Length);
        }

        /// <summary>The resource panes (TM, concordance, glossaries) take the resource font.</summary>
        private void SetResourceFont()
        {
            foreach (Control c in new Control[] { rtbTMBox, rtbPhraseTM, dgvGloss, dgvFirst2, dgvSecond2, dgvThird2 })
                c.Font = _curFont;
        }

        /// <summary>A target font chosen in the document settings becomes the target editor's font.</summary>
        private void SetSpecialFont()
        {
            if (!string.IsNullOrEmpty(CurrentDoc.TargetFont))
                WrtbSCTarget.Font = new Font(CurrentDoc.TargetFont, WrtbSCTarget.Font.Size);
        }

        private void setTagColorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ColorDialog cd = new ColorDialog();
            cd.Color = _daggerColor;
            if (cd.ShowDialog(this) == DialogResult.OK)
            {
                _daggerColor = cd.Color;
                SaveConfig();
            }
        }

        /// <summary>One toolbar button per symbol, inserting it into the target.</summary>
        private void InitializeSymbolButtons()
        {
            foreach (ToolStripButton b in btnSymbolButtons)
                if (b != null) toolStripSymbols.Items.Remove(b);
            btnSymbolButtons = new ToolStripButton[_symbolButtonsSymbols.Length];
            for (int i = 0; i < btnSymbolButtons.Length; i++)
            {
                btnSymbolButtons[i] = new ToolStripButton(_symbolButtonsSymbols[i]);
                btnSymbolButtons[i].Name = SYMBOL_BUTTON_NAME + i;
                btnSymbolButtons[i].Click += btnSymbolButton_Click;
                toolStripSymbols.Items.Add(btnSymbolButtons[i]);
            }
        }

        /// <summary>The buttons show the symbols of the settings (rebuilt when their number changed).</summary>
        private void UpdateSymbolButtons()
        {
            if (btnSymbolButtons.Length != _symbolButtonsSymbols.Length || Array.IndexOf(btnSymbolButtons, null) >= 0)
                InitializeSymbolButtons();
            for (int i = 0; i < btnSymbolButtons.Length; i++)
                btnSymbolButtons[i].Text = _symbolButtonsSymbols[i];
        }

        /// <summary>Gathers the hyperlinks (text, address) of the current source segment into sentHyperlinks.</summary>
        private bool FindHyperlinks()
        {
            sentHyperlinks = new List<StringPair>();
            SentenceClass s = CurrentDoc.Segments[CurrentSegment];
            int start = WrtbSource.SelectionStart, length = WrtbSource.SelectionLength;
            WrtbSource.Select(s.Start, s.Length);
            string rtf = WrtbSource.SelectedRtf;
            WrtbSource.Select(start, length);
            foreach (Match m in Regex.Matches(rtf, @"HYPERLINK\s+""([^""]+)"".*?\{\\fldrslt\s*(.*?)\}\}", RegexOptions.Singleline))
            {
                string text = Regex.Replace(m.Groups[2].Value, @"\\[a-z]+-?\d* ?|[{}]", "").Trim();
                sentHyperlinks.Add(new StringPair(text, m.Groups[1].Value));
            }
            return sentHyperlinks.Count > 0;
        }

        /// <summary>The chosen hyperlink of the list goes into the target at the caret.</summary>
        private void tempHyp_Click(object sender, EventArgs e)
        {
            ListBox lb = (ListBox)sender;
            if (lb.SelectedIndex >= 0)
            {
                StringPair link = sentHyperlinks[lb.SelectedIndex];
                WrtbSCTarget.TerInsertHyperlink(link.First, link.Second, 0, true);
            }
            lb.Parent.Controls.Remove(lb);
            WrtbSCTarget.Focus();
        }

        private void tempHyp_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                tempHyp_Click(sender, e);
            else if (e.KeyCode == Keys.Escape)
            {
                ((ListBox)sender).Parent.Controls.Remove((ListBox)sender);
                WrtbSCTarget.Focus();
            }
        }

        /// <summary>File > Final Edit and Save As: the source and the target preview in the Final Review window.</summary>
        private void editAndSaveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (WrtbSource.IsTextEmpty) return;
            if (initializeTranPreviewbackgroundWorker.IsBusy) { ShowMessageBox("Please wait until Target Preview has finished rendering.", "Please Wait", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }
            Document doc = CurrentDoc;
            MultiEdit.CreateFinalEdit(this, doc.SrcRtf, WrtbTargetPreview.Rtf, Path.GetExtension(doc.CurrentFilename), doc.CurrentFilename, doc.TarLocale, _enterpriseSettings, _fsRes).Show(this);
        }

        /// <summary>Final Edit's Save Changes and Return: the target preview takes the RTF it kept, and each segment's place
        /// follows the edits. A segment found unchanged (with the text before it) after the last placed one keeps its text;
        /// the edited ones between two found ones share the new text between them: several by WordMap, else a place inside the
        /// common head or tail of the old and new stretch keeps its distance to that end, another one moves in proportion. An edited translated
        /// segment takes its edited text as its target, so storing it unchanged later (moving on, a save) keeps the edit.</summary>
        internal void KeepFinalEdit(string rtf)
        {
            string before = WrtbTargetPreview.Text;
            WrtbTargetPreview.Rtf = rtf;
            CurrentDoc.fileSaved = false; // the kept edit is unsaved: a close asks, and the backup tick writes it
            string after = WrtbTargetPreview.Text;
            SentenceList segs = CurrentDoc.Segments;
            int n = segs.Count, oldAt = 0, at = 0, first = 0; // the last placed segment ends at oldAt before, at now; first: first not placed
            int[] starts = new int[n], ends = new int[n];
            for (int i = 0; i < n; i++) { starts[i] = segs[i].TargetPreviewStart; ends[i] = Math.Min(before.Length, starts[i] + segs[i].TargetTextLength); }
            string trail = n == 0 ? "" : before.Substring(ends[n - 1]);
            for (int i = 0; i <= n; i++)
            {
                string piece = i == n ? trail : before.Substring(oldAt, ends[i] - oldAt); // the text before segment i, and its own
                int found = i == n ? (after.EndsWith(trail, StringComparison.Ordinal) ? after.Length - trail.Length : after.Length)
                    : first == i ? (string.CompareOrdinal(after, at, piece, 0, piece.Length) == 0 && at + piece.Length <= after.Length ? at : -1)
                    : after.IndexOf(before.Substring(ends[i - 1], ends[i] - ends[i - 1]), at, StringComparison.Ordinal);
                if (found < 0) continue;
                int oldFound = i == n ? before.Length - trail.Length : first == i ? oldAt : ends[i - 1];
                int head = 0, tail = 0, oldLen = oldFound - oldAt, newLen = found - at;
                while (head < Math.Min(oldLen, newLen) && before[oldAt + head] == after[at + head]) head++;
                while (tail < Math.Min(oldLen, newLen) - head && before[oldFound - 1 - tail] == after[found - 1 - tail]) tail++;
                Func<int, int> map = i - first > 1 ? WordMap(before.Substring(oldAt, oldLen), after.Substring(at, newLen), oldAt, at) : null;
                if (map == null) map = p => p - oldAt <= head ? at + p - oldAt : oldFound - p <= tail ? found - (oldFound - p)
                    : at + head + (int)((long)(p - oldAt - head) * (newLen - head - tail) / Math.Max(1, oldLen - head - tail));
                for (int k = first; k < i; k++) // the edited segments
                {
                    segs[k].TargetPreviewStart = map(starts[k]);
                    segs[k].TargetTextLength = Math.Max(0, map(ends[k]) - segs[k].TargetPreviewStart);
                    if (string.IsNullOrEmpty(segs[k].Target)) continue;
                    WrtbTargetPreview.Select(segs[k].TargetPreviewStart, segs[k].TargetTextLength);
                    segs[k].Target = WrtbTargetPreview.SelectedRtf;
                    WrtbTargetPreview.Select(0, 0);
                    if (k == CurrentSegment) WrtbSCTarget.Rtf = segs[k].Target;
                }
                if (i == n) break;
                segs[i].TargetPreviewStart = starts[i] + (found - oldFound);
                at = found + (ends[i] - oldFound);
                oldAt = ends[i];
                first = i + 1;
            }
        }

        /// <summary>Maps places of an old stretch of text (starting at oldAt) to the edited one (starting at newAt) by the longest
        /// common run of words (each with the spaces after it; of equal runs, the one keeping the earlier old words): a place inside or
        /// at the end of a word that both keep stays with it, the stretch's start stays its start, another goes with the first word
        /// after it that both keep. Null for stretches too long to compare.</summary>
        static Func<int, int> WordMap(string oldText, string newText, int oldAt, int newAt)
        {
            MatchCollection a = Regex.Matches(oldText, @"\S+\s*|\s+"), b = Regex.Matches(newText, @"\S+\s*|\s+");
            if ((long)a.Count * b.Count > 4000000) return null;
            int[,] len = new int[a.Count + 1, b.Count + 1];
            for (int i = a.Count - 1; i >= 0; i--)
                for (int j = b.Count - 1; j >= 0; j--)
                    len[i, j] = a[i].Value == b[j].Value ? len[i + 1, j + 1] + 1 : Math.Max(len[i + 1, j], len[i, j + 1]);
            List<int> oldKept = new List<int>(), newKept = new List<int>(), keptLength = new List<int>(); // starts and lengths of the kept words
            for (int i = 0, j = 0; i < a.Count && j < b.Count; )
                if (a[i].Value == b[j].Value) { oldKept.Add(a[i].Index); newKept.Add(b[j].Index); keptLength.Add(a[i].Length); i++; j++; }
                else if (len[i + 1, j] > len[i, j + 1]) i++; else j++;
            oldKept.Add(oldText.Length); newKept.Add(newText.Length);
            return p =>
            {
                int k = 0;
                while (oldKept[k] < p - oldAt) k++;
                if (p == oldAt) return newAt; // the stretch's start stays its start
                if (k > 0 && p - oldAt - oldKept[k - 1] <= keptLength[k - 1]) return newAt + newKept[k - 1] + p - oldAt - oldKept[k - 1];
                return newAt + Math.Max(k == 0 ? 0 : newKept[k - 1] + keptLength[k - 1], newKept[k] - (oldKept[k] - (p - oldAt)));
            };
        }
    }
}
