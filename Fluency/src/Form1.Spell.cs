using System;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Fluency
{
    /// <summary>
    /// Spelling of the target (as you type, on demand, final check, suggestions, own words), the
    /// Preferences dialog and what it applies, the QA/profiler match scoring and the bid calculator.
    /// </summary>
    public partial class Form1
    {
        /// <summary>A word: letters and marks, with inner apostrophes.</summary>
        private static readonly Regex _spellWord = new Regex(@"[\p{L}\p{M}]+(?:'[\p{L}\p{M}]+)*", RegexOptions.Compiled);

        /// <summary>The .dic file that _hunSpell was opened on.</summary>
        private string _hunSpellFile;

        #region spelling
        /// <summary>The Hunspell dictionary of a .dic file (its .aff beside it), opened once and kept.</summary>
        private NHunspell.Hunspell GetHunspell(string dic)
        {
            if (_hunSpell == null || _hunSpellFile != dic)
            {
                if (_hunSpell != null) _hunSpell.Dispose();
                _hunSpell = new NHunspell.Hunspell(Path.ChangeExtension(dic, ".aff"), dic);
                _hunSpellFile = dic;
            }
            return _hunSpell;
        }

        /// <summary>True when the dictionary (a .dic file of GetHunspellFile) knows the word.</summary>
        public bool SpellCheckWord(string word, string dic)
        {
            return GetHunspell(dic).Spell(word);
        }

        /// <summary>
        /// Adds a word to the target language's dictionary, now and for later sessions (it is written to the
        /// .dic file; Spell Check Options > Reset dictionary defaults puts the .backup copy back).
        /// </summary>
        public void SpellCheckAddWord(string word)
        {
            string dic = LanguageConversion.GetHunspellFile(_Documents[_curDoc].TarLocale);
            if (dic == "" || word == "") return;
            GetHunspell(dic).Add(word);
            File.AppendAllText(dic, "\n" + word);
        }

        /// <summary>The target dictionary when spell checking is on and the target language has one, else "".</summary>
        private string TargetDictionary()
        {
            return _useSpellCheck && _Documents.Count > 0 ? LanguageConversion.GetHunspellFile(_Documents[_curDoc].TarLocale) : "";
        }

        /// <summary>Wave-underlines (red) the word at start when the dictionary doesn't know it; clears the mark otherwise.</summary>
        private bool MarkWord(int start, int length, string dic)
        {
            string word = WrtbSCTarget.Text.Substring(start, length);
            bool wrong = !SpellCheckWord(word, dic) && !_Documents[_curDoc].IgnoredWords.Contains(word);
            WrtbSCTarget.Select(start, length);
            WrtbSCTarget.SelectionUnderlineStyle = wrong ? WSTRichTextBoxSpellCheck.UnderlineStyle.Wave : WSTRichTextBoxSpellCheck.UnderlineStyle.None;
            if (wrong) WrtbSCTarget.SelectionUnderlineColor = WSTRichTextBoxSpellCheck.UnderlineColor.Red;
            return wrong;
        }

        /// <summary>Checks the words of text, which stands at pos in the target box; the selection is kept. Returns the number of unknown words.</summary>
        private int SpellCheckHighlight(string text, int pos)
        {
            string dic = TargetDictionary();
            if (dic == "") return 0;
            int selStart = WrtbSCTarget.SelectionStart, selLength = WrtbSCTarget.SelectionLength, wrong = 0;
            WrtbSCTarget.BeginUpdate();
            foreach (Match m in _spellWord.Matches(text))
                if (MarkWord(pos + m.Index, m.Length, dic)) wrong++;
            WrtbSCTarget.Select(selStart, selLength);
            WrtbSCTarget.EndUpdate();
            return wrong;
        }

        /// <summary>
        /// Spell check as you type: checks the word at the caret (the one just ended when the key typed is an end
        /// character such as a space or a full stop).
        /// </summary>
        private void SpCheck(char typed)
        {
            string text = WrtbSCTarget.Text;
            int caret = Math.Min(WrtbSCTarget.SelectionStart, text.Length);
            if (_endChars.Contains(typed) && caret > 0 && _endChars.Contains(text[caret - 1])) caret--;
            int start = caret, end = caret;
            while (start > 0 && (char.IsLetter(text[start - 1]) || text[start - 1] == '\'')) start--;
            while (end < text.Length && (char.IsLetter(text[end]) || text[end] == '\'')) end++;
            if (end > start)
                SpellCheckHighlight(text.Substring(start, end - start), start);
        }

        /// <summary>Checks the word before the caret (a line break is about to be typed).</summary>
        private void SpCheck()
        {
            SpCheck('\n');
        }

        /// <summary>Spell check button: marks every unknown word of the target box.</summary>
        private void SpellCheckBox()
        {
            if (LanguageConversion.GetHunspellFile(_Documents[_curDoc].TarLocale) == "")
                ShowMessageBox("Spell Check unavailable in target language", "Spellcheck", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            else if (!_useSpellCheck)
                ShowMessageBox("Spell checking is turned off in Tools > Preferences.", "Spellcheck", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            else if (SpellCheckHighlight(WrtbSCTarget.Text, 0) == 0)
                ShowMessageBox("Spell check complete", "Spellcheck", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>Target context menu on a marked word: its suggestions, Ignore All and Add to Dictionary.</summary>
        private void GetSpellSuggestions()
        {
            string dic = TargetDictionary();
            string text = WrtbSCTarget.Text;
            int start = Math.Min(WrtbSCTarget.SelectionStart, text.Length), end = start;
            while (start > 0 && char.IsLetter(text[start - 1])) start--;
            while (end < text.Length && char.IsLetter(text[end])) end++;
            if (dic == "" || end <= start)
                return;
            string word = text.Substring(start, end - start);
            contextMenuTarget.Items.Add(new ToolStripSeparator());
            foreach (string suggestion in GetHunspell(dic).Suggest(word))
            {
                string s = suggestion;
                contextMenuTarget.Items.Add(s, null, (o, a) =>
                {
                    WrtbSCTarget.Select(start, end - start);
                    WrtbSCTarget.SelectedText = s;
                    SpellCheckHighlight(s, start);
                }).Font = new Font(contextMenuTarget.Font, FontStyle.Bold);
            }
            contextMenuTarget.Items.Add("Ignore All", null, (o, a) => { _Documents[_curDoc].IgnoredWords.Add(word); SpellCheckHighlight(WrtbSCTarget.Text, 0); });
            contextMenuTarget.Items.Add("Add to Dictionary", null, (o, a) => { SpellCheckAddWord(word); SpellCheckHighlight(WrtbSCTarget.Text, 0); });
        }

        /// <summary>Tools > Final Spell Check: the translation in the Final Edit window, word by word.</summary>
        private void spellingCheckToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (WrtbSource.IsTextEmpty)
                ShowMessageBox("Please open a document first", "Spellcheck", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            else if (LanguageConversion.GetHunspellFile(CurrentDoc.TarLocale) == "")
                ShowMessageBox("Spell Check unavailable in target language", "Spellcheck", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            else if (initializeTranPreviewbackgroundWorker.IsBusy)
                ShowMessageBox("Please wait until Target Preview has finished rendering.", "Please Wait", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
            {
                Document doc = CurrentDoc;
                MultiEdit final = MultiEdit.CreateFinalEdit(this, doc.SrcRtf, WrtbTargetPreview.Rtf, Path.GetExtension(doc.CurrentFilename), doc.CurrentFilename, doc.TarLocale, _enterpriseSettings, _fsRes);
                final.Show(this);
                new MultiEditFinalSpellCheck(this, final, final.TargetText).Show(final);
            }
        }
        #endregion

        #region preferences
        private void preferencesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_enterpriseSettings == null)
                _enterpriseSettings = new Enterprise();
            ShowWindowDialog(new Preferences(this, _enterpriseSettings, _fsRes, _registered, false));
            ApplyPreferenceChanges();
        }

        /// <summary>Shows in the main window what the Preferences dialog changed.</summary>
        private void ApplyPreferenceChanges()
        {
            InitializeSymbolButtons();
            SetIMEMode();
            btnMTSource.Enabled = _useMT && !_disableInternet;
            if (_Documents[_curDoc].Segments.Count == 0)
                return;
            string dic = TargetDictionary();
            lblSpellCheck.Text = dic == "" ? "" : "Spell Check: " + LanguageConversion.AddCapToFirstLetter(LanguageConversion.GetLanguageFromLocale(_Documents[_curDoc].TarLocale));
            if (dic != "")
                SpellCheckHighlight(WrtbSCTarget.Text, 0);
            else
            {
                int selStart = WrtbSCTarget.SelectionStart, selLength = WrtbSCTarget.SelectionLength;
                WrtbSCTarget.SelectAll();
                WrtbSCTarget.SelectionUnderlineStyle = WSTRichTextBoxSpellCheck.UnderlineStyle.None;
                WrtbSCTarget.Select(selStart, selLength);
            }
            GetUserTerminology();
        }

        /// <summary>Lays the resource tabs out again in their order and headings and shows the tab at index selected.</summary>
        public void SetTabs(int selected)
        {
            InitTabHeadings();
            if (selected < tabControlRes.TabPages.Count)
                tabControlRes.SelectedIndex = selected;
        }

        /// <summary>Puts the input method of the target box in the mode chosen in Preferences.</summary>
        public void SetIMEMode()
        {
            ImeMode[] modes = { ImeMode.On, ImeMode.Hiragana, ImeMode.Katakana, ImeMode.KatakanaHalf, ImeMode.AlphaFull, ImeMode.Alpha,
                ImeMode.HangulFull, ImeMode.Hangul, ImeMode.Close, ImeMode.OnHalf, ImeMode.Off };
            WrtbSCTarget.ImeMode = modes[(int)_imeMode];
        }
        #endregion

        #region profiler and bid calculator
        /// <summary>
        /// Scores a TM unit (tmSource, tmTarget) against a sentence by its words (TMrtfHighlighted) and returns the
        /// match percent; breakLevel gets it as an int. box, when given, receives the unit as the match list shows it.
        /// </summary>
        public double FindWordMatches(bool highlight, int srcWords, int srcWords2, out int breakLevel, string lang, string sentence, int start,
            ref RichTextBox box, Color color, ref string tmTarget, string tmSource, ref int targetTermNumber, bool terms, ref int sourceSegStart)
        {
            string rtf = TMrtfHighlighted(highlight, srcWords, srcWords2, tmSource, ref tmTarget, sentence.Substring(start), out breakLevel, "");
            if (box != null)
                box.Rtf = @"{\rtf1\ansi{\colortbl ;" + RtfColor(_tmMatchHigh) + RtfColor(_tmMatchMedium) + RtfColor(_tmMatchLow) + RtfColor(color) + "}" + rtf + "}";
            return breakLevel;
        }

        /// <summary>Tools > Bid Calculator: the price calculator with counts to type in.</summary>
        private void projectCalculatorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new ProjectPriceCalculator(0, 0, 0, 0, 0, 0, CurrentDoc.SourceCount, CurrentDoc.SrcText.Trim().Length, true).Show(this);
        }
        #endregion
    }
}
