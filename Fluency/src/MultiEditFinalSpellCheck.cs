/*
 * Steps one word at a time through a copy of the target text, asking the main form whether each
 * word is known to the Hunspell dictionary for the editor's target locale. _whichWord indexes the
 * split words, and _approxIndex is a character offset from which the next occurrence is searched,
 * so repeated words map to successive positions; _start and _end bound the current word. Every
 * change is made both to _text and through the editor, which keeps their offsets aligned. Each
 * button ends by calling RunFinalSpellCheck again for the next word.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using NHunspell;

namespace Fluency
{
    /// <summary>
    /// Spell check of the Simple Edit / Final Edit target: steps through the words the target dictionary does not know,
    /// highlighting each in the editor, with suggestions, replace (all), ignore (all) and add to the dictionary.
    /// </summary>
    public class MultiEditFinalSpellCheck : System.Windows.Forms.Form
    {
        /// <summary>
        /// A word ends at any of these characters. '\r' is not among them, so words keep it until
        /// they are trimmed.
        /// </summary>
        static readonly char[] Separators = { ' ', '"', '(', ')', '{', '}', ';', ':', '[', ']', '!', '‡', '@', '#', '$', '%', '^', '&', '*', '+', '=', '|', ',', '.', '\n', '”', '。', '\t', '?', '¿', '¡', '\\', '/', '-' };
        readonly Form1 _mainForm;
        readonly MultiEdit _editor;
        readonly string _dictionary;
        readonly TextBox _checkWord = new TextBox { Left = 10, Top = 25, Width = 200, ReadOnly = true }, _replace = new TextBox { Left = 10, Top = 70, Width = 200 };
        readonly ListBox _suggestions = new ListBox { Left = 10, Top = 100, Width = 200, Height = 120 };
        Hunspell _spell;
        string _text;
        int _whichWord, _start, _end, _approxIndex;

        public MultiEditFinalSpellCheck(Form1 mainForm, MultiEdit editor, string text)
        {
            _mainForm = mainForm;
            _editor = editor;
            _text = text;
            _dictionary = LanguageConversion.GetHunspellFile(editor._tarLocale);
            Text = "Spell Check";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ClientSize = new System.Drawing.Size(330, 235);
            string[] names = { "Replace", "Replace All", "Ignore", "Ignore All", "Add", "Close" };
            EventHandler[] actions = { Replace, ReplaceAll, Ignore, IgnoreAll, Add, (s, e) => Close() };
            for (int i = 0; i < names.Length; i++)
            {
                Button b = new Button { Text = names[i], Left = 225, Top = 25 + i * 32, Width = 95 };
                b.Click += actions[i];
                Controls.Add(b);
            }
            _suggestions.SelectedIndexChanged += (s, e) => { if (_suggestions.SelectedItem != null) _replace.Text = _suggestions.SelectedItem.ToString(); };
            _suggestions.DoubleClick += Replace;
            Controls.AddRange(new Control[] { new Label { Text = "Not in dictionary:", Left = 10, Top = 8, AutoSize = true }, _checkWord,
                new Label { Text = "Change to:", Left = 10, Top = 53, AutoSize = true }, _replace, _suggestions });
            // The first search runs once the window is shown, so an immediate "complete" message
            // and Close act on a visible form.
            Shown += (s, e) => RunFinalSpellCheck();
        }

        Document CurDoc { get { return _mainForm._Documents[_mainForm._curDoc]; } }

        /// <summary>Where word stands whole, between separators or the ends of the text, from start on; -1 if nowhere.</summary>
        int IndexOfWord(string word, int start)
        {
            int at = _text.IndexOf(word, start);
            // A hit is skipped while the character before or after it is not a separator. For
            // "cat" in "cat scatter cat" searched from 1, the hit at 5 inside scatter is skipped
            // and 12 is returned.
            while (at > -1 && ((at > 0 && Array.IndexOf(Separators, _text[at - 1]) < 0) || (at + word.Length < _text.Length && Array.IndexOf(Separators, _text[at + word.Length]) < 0)))
                at = _text.IndexOf(word, at + 1);
            return at;
        }

        /// <summary>Finds the next unknown word from the last one; closes when there is none left.</summary>
        void RunFinalSpellCheck()
        {
            _checkWord.Text = _replace.Text = "";
            _suggestions.Items.Clear();
            string[] words = _text.Split(Separators);
            // An empty _dictionary skips the loop, so the check reports complete at once.
            for (int i = _whichWord; i < words.Length && _dictionary != ""; i++)
            {
                string check = words[i].Trim();
                if (check == "" || _mainForm.SpellCheckWord(check, _dictionary)) continue;
                // The position is found with the untrimmed word, starting just after the last word
                // the check stopped at.
                int at = IndexOfWord(words[i], _approxIndex);
                // An ignore-once skip needs both the word in IgnoreOnce and its position in
                // IgOncePosition.
                if (CurDoc.IgnoredWords.Contains(check) || (CurDoc.IgnoreOnce.Contains(check) && CurDoc.IgOncePosition.Contains(at))) continue;
                _whichWord = i + 1;
                _start = at;
                _end = at + words[i].Length;
                _approxIndex = at + 1;
                _editor.SpellCheckHighlight(_start, _end - _start);
                _checkWord.Text = check;
                // The Hunspell object for suggestions is made at the first unknown word, from the
                // affix file of the same name, and disposed when the form closes.
                if (_spell == null) _spell = new Hunspell(Path.ChangeExtension(_dictionary, ".aff"), _dictionary);
                foreach (string s in _spell.Suggest(check)) _suggestions.Items.Add(s);
                if (_suggestions.Items.Count > 0) _replace.Text = _suggestions.Items[0].ToString();
                return;
            }
            _editor.ClearHighlight();
            MessageBox.Show(this, "Spell check complete");
            Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (_spell != null) _spell.Dispose();
            base.OnFormClosed(e);
        }

        void Replace(object sender, EventArgs e)
        {
            _text = _text.Substring(0, _start) + _replace.Text + _text.Substring(_end);
            _editor.UpdateTranForSpell(_start, _end - _start, _replace.Text);
            // Searching resumes after the inserted text: replacing "teh" at 0 with "the" sets it
            // to 3.
            _approxIndex = _start + _replace.Text.Length;
            RunFinalSpellCheck();
        }

        void ReplaceAll(object sender, EventArgs e)
        {
            string word = _text.Substring(_start, _end - _start);
            // Replaces every whole occurrence from the start of the text, earlier ones included.
            // Stepping past each inserted replacement keeps it from being matched again when it
            // contains the word.
            for (int i = IndexOfWord(word, 0); i > -1; i = IndexOfWord(word, i + _replace.Text.Length))
            {
                _text = _text.Substring(0, i) + _replace.Text + _text.Substring(i + word.Length);
                _editor.UpdateTranForSpell(i, word.Length, _replace.Text);
            }
            _editor.ClearHighlight();
            RunFinalSpellCheck();
        }

        void Ignore(object sender, EventArgs e)
        {
            CurDoc.IgnoreOnce.Add(_checkWord.Text);
            // The position is stored along with the word, so the same spelling at another position
            // is still stopped at.
            CurDoc.IgOncePosition.Add(_start);
            _editor.ClearHighlight();
            RunFinalSpellCheck();
        }

        void IgnoreAll(object sender, EventArgs e)
        {
            CurDoc.IgnoredWords.Add(_checkWord.Text);
            _editor.ClearHighlight();
            RunFinalSpellCheck();
        }

        void Add(object sender, EventArgs e)
        {
            _mainForm.SpellCheckAddWord(_checkWord.Text);
            _editor.ClearHighlight();
            RunFinalSpellCheck();
        }
    }
}
