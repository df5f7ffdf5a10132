/*
 * Checks a text word by word against a Hunspell dictionary picked by the current document's target
 * locale. Each pass stops at the first word that the main form's spell check rejects and the
 * document's ignore lists do not cover, then highlights it in the review form and lists
 * suggestions. Every button handler edits the text or the ignore lists, clears the fields and
 * calls RunFinalSpellCheck again, which resumes from _whichWord. Replacements go to both the local
 * _text and the review form by the same offsets, so the two must stay aligned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TranslationLanguagesSpellCheck;
using NHunspell;
using System.Deployment.Application;

namespace Fluency
{
    [Obsolete("Use MultiEditFinalSpellCheck instead", true)]
    public partial class FinalEditFinalSpellCheck : Form
    {
        private Form1   _mainForm;        
        private FinalEditReview _tempForm;        
        private Hunspell _finalSpell;
        private string  _text;
        /// <summary>
        /// Split result that _whichWord indexes into; adjacent separators leave empty entries, so
        /// "a, b" gives "a", "" and "b".
        /// </summary>
        private string[]  _words;
        /// <summary>
        /// Character offsets of the flagged word in _text, with _end exclusive.
        /// </summary>
        private int _start;
        private int _end;
        private int _whichWord;
        /// <summary>
        /// Search origin for IndexOfWord, so a repeated word maps to a later occurrence instead of
        /// the first one again.
        /// </summary>
        private int _approxIndex = 0;
        public FinalEditFinalSpellCheck(Form1 mainForm, FinalEditReview tempForm, string text)
        {
            InitializeComponent();
            _tempForm = tempForm;
            _mainForm = mainForm;
            _text = text;
            _whichWord = 0;
            // The check starts only once the dialog is displayed, so the first highlight or the
            // completion message appears with the form up.
            Shown += (sender, e) => RunFinalSpellCheck();
        }

        private static readonly char[] _separators = new char[] { ' ', '"', '(', ')', '{', '}', ';', ':', '[', ']', '!', '‡', '@', '#', '$', '%', '^', '&', '*', '+', '=', '|', ',', '.', ',', '\n', '”', '.', '。', '\t', '?', '¿', '¡', '\\', '/', '-' };

        private void UpdateWords()
        {
            // Re-split on every pass because replacements change _text.
            _words = _text.Split(_separators);
        }

        // Finds word in _text from startIndex where it stands whole between separators or the text ends.
        private int IndexOfWord(string word, int startIndex)
        {
            // Example: "an" in "a banana an" is first hit at 3, rejected because 'b' precedes it,
            // then at 5, rejected because 'n' precedes it, then accepted at 9, which ends the
            // text; -1 means no whole-word hit.
            int i = _text.IndexOf(word, startIndex);
            while (i > -1 && ((i > 0 && Array.IndexOf(_separators, _text[i - 1]) < 0)
                || (i + word.Length < _text.Length && Array.IndexOf(_separators, _text[i + word.Length]) < 0)))
            {
                i = _text.IndexOf(word, i + 1);
            }
            return i;
        }
        private void RunFinalSpellCheck()
        {
            string check = "";
            // An empty file name means the locale has no dictionary, so the loop is skipped and
            // the completion path runs.
            if (LanguageConversion.GetHunspellFile(_mainForm._Documents[_mainForm._curDoc].TarLocale) != "")
            {
                GetHunspell(LanguageConversion.GetHunspellFile(_mainForm._Documents[_mainForm._curDoc].TarLocale));
                bool found = true;
                UpdateWords();
                // Starting at _whichWord skips words already passed; _whichWord becomes one past a
                // flagged word.
                for (int i = _whichWord; i < _words.Length; i++)
                {
                    check = _words[i];
                    if (check.Trim() != "")
                    {
                        found = _mainForm.SpellCheckWord(check.Trim(), LanguageConversion.GetHunspellFile(_mainForm._Documents[_mainForm._curDoc].TarLocale));
                        // Ignore-once is matched on word and offset together, so the same word
                        // elsewhere is still flagged.
                        if (!found && !_mainForm._Documents[_mainForm._curDoc].IgnoredWords.Contains(check.Trim())
                            && (!_mainForm._Documents[_mainForm._curDoc].IgnoreOnce.Contains(check.Trim()) ||
                                        !_mainForm._Documents[_mainForm._curDoc].IgOncePosition.Contains(IndexOfWord(check, _approxIndex))))
                        {
                            _whichWord = i + 1;
                            _start = IndexOfWord(check, _approxIndex);
                            _end = _start + check.Length;
                            // Moving the origin one past the start lets the next search for the
                            // same word find a later copy.
                            _approxIndex = _start + 1; 
                            
                            _tempForm.SpellCheckHighlight(_start, _end - _start);
                            rtbCheckWord.Text = check;
                           		// The first suggestion pre-fills the replacement box.
                           		List<string> suggestions = _finalSpell.Suggest(check.Trim());
                                foreach (string item in suggestions)
                                {
                                    lbSuggestions.Items.Add(item);
                                }
                                if (lbSuggestions.Items.Count > 0) rtbReplace.Text = lbSuggestions.Items[0].ToString();
                                break;
                        }
                    }
                    // A non-empty rtbCheckWord means a word is on screen, so the scan waits for
                    // the user.
                    if (rtbCheckWord.Text != "")
                    {
                        break;
                    }
                }
            }
            // Nothing was flagged, so the dictionary is released and the dialog closes.
            if (rtbCheckWord.Text == "")
            {
                _tempForm.ClearHighlight();
                if (_finalSpell != null) _finalSpell.Dispose();
                MessageBox.Show(ActiveForm ?? this, "Spell check complete");
                Close();
            }
        }

        private void GetHunspell(string lookupDic)
        {
            // The dictionary loads once and is reused on later passes; after that, the argument is
            // not read.
            if (_finalSpell == null)
            {
                string aPath = "";
                string anExtension = @"SpellCheck\data\";
                DirectoryInfo path = null;
                try
                {
                    string aDirectory = ApplicationDeployment.CurrentDeployment.DataDirectory;
                    aPath = aDirectory + @"\" + anExtension;
                    path = new DirectoryInfo(aPath);
                }
                catch (InvalidDeploymentException)
                {
                }

                // path stays null when the app is not network-deployed, because the
                // InvalidDeploymentException above is swallowed; the assembly's folder is then the
                // fallback.
                if (path == null || !path.Exists)
                {
                    string location = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    aPath = location + @"\" + anExtension;
                    path = new DirectoryInfo(aPath);
                    if (!path.Exists)
                    {
                        throw new Exception("Path does not exist: " + aPath);
                    }
                }

                // Both files come from the same folder, named by lookupDic plus ".aff" and ".dic".
                _finalSpell = new Hunspell(aPath + lookupDic + ".aff", aPath + lookupDic + ".dic");
            }
        }

        private void lbSuggestions_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click replaces only when it lands on an item; the selection handler has
            // already copied that item into rtbReplace.
            int index = lbSuggestions.IndexFromPoint(e.Location);
            if (index != System.Windows.Forms.ListBox.NoMatches)
            {
                btnReplace_Click(sender, e);
            }
        }

        private void lbSuggestions_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lbSuggestions.SelectedItem != null)
                rtbReplace.Text = lbSuggestions.SelectedItem.ToString();
        }

        private void btnReplace_Click(object sender, EventArgs e)
        {
            // Example: "teh cat" with _start 0, _end 3 and "the" becomes "the cat", and
            // _approxIndex becomes 3 so the search resumes after the inserted text.
            _text = _text.Substring(0, _start) + rtbReplace.Text + _text.Substring(_end, _text.Length - _end);
            _tempForm.UpdateTranForSpell(_start, _end - _start, rtbReplace.Text);
            _approxIndex = _start + rtbReplace.Text.Length;
            rtbReplace.Text = "";
            rtbCheckWord.Text = "";
            lbSuggestions.Items.Clear();
            RunFinalSpellCheck();
        }

        private void btnIgnore_Click(object sender, EventArgs e)
        {
            // The word and its offset are stored as a pair for the position check in
            // RunFinalSpellCheck.
            _mainForm._Documents[_mainForm._curDoc].IgnoreOnce.Add(rtbCheckWord.Text);
            _mainForm._Documents[_mainForm._curDoc].IgOncePosition.Add(_start);   
            rtbReplace.Text = "";
            rtbCheckWord.Text = "";
            lbSuggestions.Items.Clear();
            _tempForm.ClearHighlight();
            RunFinalSpellCheck();
        }

        private void btnIgnoreAll_Click(object sender, EventArgs e)
        {
            // IgnoredWords suppresses this word at every position in later passes.
            _mainForm._Documents[_mainForm._curDoc].IgnoredWords.Add(rtbCheckWord.Text);
            lbSuggestions.Items.Clear();
            rtbReplace.Text = "";
            rtbCheckWord.Text = "";
            _tempForm.ClearHighlight();
            RunFinalSpellCheck();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The trimmed word goes to the main form's dictionary before the scan resumes.
            _mainForm.SpellCheckAddWord(rtbCheckWord.Text.Trim());
            rtbReplace.Text = "";
            rtbCheckWord.Text = "";
            lbSuggestions.Items.Clear();
            _tempForm.ClearHighlight();
            RunFinalSpellCheck();
        }

        private void btnReplaceAll_Click(object sender, EventArgs e)
        {
            int i = 0;
            int x = 0;
            int current = 0;
            // Example: replacing "teh" with "the" in "teh x teh" hits 0, sets current to 3, hits
            // 6, sets current to 9, then gets -1; resuming after the inserted text keeps a
            // replacement containing the word from being matched again.
            while (i > -1)
            {
                i = IndexOfWord(rtbCheckWord.Text, current);
                if (i > -1)
                {
                    x = i + rtbCheckWord.Text.Length;
                    _text = _text.Substring(0, i) + rtbReplace.Text + _text.Substring(x, _text.Length - x);
                    _tempForm.UpdateTranForSpell(i, x - i, rtbReplace.Text); 
                    current = i + rtbReplace.Text.Length;
                }
            }
            rtbCheckWord.Text = "";
            rtbReplace.Text = "";
            lbSuggestions.Items.Clear();
            _tempForm.ClearHighlight();
            RunFinalSpellCheck();
        }
    }
}
