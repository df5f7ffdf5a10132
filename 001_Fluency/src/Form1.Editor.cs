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
            Document doc = CurrentDoc;
            MultiEdit.CreateFinalEdit(this, doc.SrcRtf, WrtbTargetPreview.Rtf, Path.GetExtension(doc.CurrentFilename), doc.CurrentFilename, doc.TarLocale, _enterpriseSettings, _fsRes).Show(this);
        }

        /// <summary>Final Edit's Save Changes and Return: the target preview takes the RTF it kept. The places of the
        /// segments after the edited stretch, and the length of a segment holding it, follow the change of length.</summary>
        internal void KeepFinalEdit(string rtf)
        {
            string before = WrtbTargetPreview.Text;
            WrtbTargetPreview.Rtf = rtf;
            string after = WrtbTargetPreview.Text;
            int head = 0, tail = 0, shortest = Math.Min(before.Length, after.Length), delta = after.Length - before.Length;
            while (head < shortest && before[head] == after[head]) head++;
            while (tail < shortest - head && before[before.Length - 1 - tail] == after[after.Length - 1 - tail]) tail++;
            foreach (SentenceClass seg in CurrentDoc.Segments)
                if (seg.TargetPreviewStart >= before.Length - tail) seg.TargetPreviewStart += delta;
                else if (seg.TargetPreviewStart <= head && seg.TargetPreviewStart + seg.TargetTextLength >= before.Length - tail) seg.TargetTextLength += delta;
        }
    }
}
