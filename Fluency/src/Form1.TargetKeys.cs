/*
 * Handles input to the target editor WrtbSCTarget. A preprocess hook intercepts numbered editor
 * actions before the editor runs them. Key-press and key-down handlers mark the document unsaved,
 * expand dashes, localise quotes, run spell checks and apply shortcuts, including cycling through
 * the _placeables list. A key-up handler starts background word-wheel and TM searches on the text
 * before the caret. The handlers share several pieces of state: _targetPosition, _placeablePos,
 * _currPane, and a ListBox that sits at index 0 of the container three levels above the editor
 * whenever that container holds more than one control.
 */
using System;
using System.Data;
using System.Drawing.Text;
using System.Media;
using System.Speech.Synthesis;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using BCL.EasyConverterLib.Interop;
using Microsoft.Win32;
using Microsoft.WindowsAPICodePack.Dialogs;
using NHunspell;
using WebServices;
using WSLanguages;

namespace Fluency
{
    public partial class Form1 : Form, IDualDocSerchable
    {
        /// <summary>
        /// Runs for each editor action. Any action of type 4 first removes the popup list at index
        /// 0 of the container three levels up. The switch then handles specific action ids, and
        /// most handled cases call TerIgnoreCommand. After the switch, movement ids of type 1
        /// refresh the target buttons.
        /// </summary>
        private void wrtbSCTarget_Preprocess(object Sender, int ActionType, int ActionId)
        {
            // The empty catch below discards every exception, so an action that fails here leaves
            // no error report.
            try
            {

                if (ActionType == 4)
                {
                    // A count above one means a list was added in front of the editor's host;
                    // index 0 is that list.
                    if (WrtbSCTarget.Parent.Parent.Parent.Controls.Count > 1)
                        WrtbSCTarget.Parent.Parent.Parent.Controls.RemoveAt(0);
                }

                // savedSel is shared by cases 606 and 607, which restore the selection length
                // after SpCheck.
                int savedSel;

                switch(ActionId)
                {

                    // Cases 602 and 603 are identical: they record the caret in _targetPosition,
                    // select the list's first item and move focus into the list, so later keys go
                    // to the list rather than the editor.
                    case 602:
                        if (WrtbSCTarget.Parent.Parent.Parent.Controls.Count > 1)
                        {
                            _targetPosition = WrtbSCTarget.SelectionStart;

                            (WrtbSCTarget.Parent.Parent.Parent.Controls[0] as ListBox).SelectedIndex = 0;
                            (WrtbSCTarget.Parent.Parent.Parent.Controls[0] as ListBox).Focus();
                        }
                        break;

                    case 603:
                        if (WrtbSCTarget.Parent.Parent.Parent.Controls.Count > 1)
                        {
                            _targetPosition = WrtbSCTarget.SelectionStart;

                            (WrtbSCTarget.Parent.Parent.Parent.Controls[0] as ListBox).SelectedIndex = 0;
                            (WrtbSCTarget.Parent.Parent.Parent.Controls[0] as ListBox).Focus();
                        }
                        break;

                    // Ignore command
                    case 608:
                        // Unlike 602 and 603, this case applies the first item at once. A list
                        // named "TM" goes through tempList_Click; any other list goes through
                        // TermtempList_Click, with the list as sender and null event args.
                        if (WrtbSCTarget.Parent.Parent.Parent.Controls.Count > 1)
                        {
                            _targetPosition = WrtbSCTarget.SelectionStart;

                            (WrtbSCTarget.Parent.Parent.Parent.Controls[0] as ListBox).SelectedIndex = 0;
                            if ((WrtbSCTarget.Parent.Parent.Parent.Controls[0] as ListBox).Name == "TM") tempList_Click(WrtbSCTarget.Parent.Parent.Parent.Controls[0], null);
                            else TermtempList_Click(WrtbSCTarget.Parent.Parent.Parent.Controls[0], null);
                            WrtbSCTarget.TerIgnoreCommand();
                        }
                        break;

                    case 607:
                        if (WrtbSCTarget.Parent.Parent.Parent.Controls.Count > 1)
                            WrtbSCTarget.Parent.Parent.Parent.Controls.RemoveAt(0);
                        // The list is removed first, then the word is rechecked with a backspace
                        // character inside BeginUpdate/EndUpdate; the saved selection length is
                        // written back so the user's selection survives the check.
                        WrtbSCTarget.BeginUpdate();
                        savedSel = WrtbSCTarget.SelectionLength;
                        SpCheck('\b');
                        WrtbSCTarget.SelectionLength = savedSel;
                        WrtbSCTarget.EndUpdate();
                        break;

                    case 606:
                        if (WrtbSCTarget.Parent.Parent.Parent.Controls.Count > 1)
                            WrtbSCTarget.Parent.Parent.Parent.Controls.RemoveAt(0);
                        WrtbSCTarget.BeginUpdate();
                        savedSel = WrtbSCTarget.SelectionLength;
                        // Same steps as 607, but SpCheck is given a period character.
                        SpCheck(Convert.ToChar('.'));
                        WrtbSCTarget.SelectionLength = savedSel;
                        WrtbSCTarget.EndUpdate();
                        break;

                    case 629:
                        // The selected text is copied into both txtFirst1 and txtSecond1.
                        txtFirst1.Text = WrtbSCTarget.SelectedText;
                        txtSecond1.Text = WrtbSCTarget.SelectedText;
                        break;
                    case 688:
                        // _currPane is set to 4 before the Resource lookup. The lookup (mode 0) is
                        // skipped when nothing is selected, because SelectedText is then empty.
                        _currPane = 4;
                        String currWord = WrtbSCTarget.SelectedText.ToString();
                        if (currWord != null)
                            if (currWord != "")
                                this.Resource(currWord, 0, false, false);
                        WrtbSCTarget.TerIgnoreCommand();
                        break;
                    // Ids 716 and 763 both move to the next segment; focus then returns to the
                    // editor, because the button handler may have taken it.
                    case 716:
                    case 763:
                        btnNext_Click(Sender, EventArgs.Empty);
                        WrtbSCTarget.Focus();
                        WrtbSCTarget.TerIgnoreCommand();
                        break;
                    case 715:
                        btnPrevious_Click(Sender, EventArgs.Empty);
                        WrtbSCTarget.Focus();
                        WrtbSCTarget.TerIgnoreCommand();
                        break;
                    case 670:
                        // This case checks the editor's direct parent rather than the container
                        // three levels up.
                        if (WrtbSCTarget.Parent.Controls.Count > 1)
                            WrtbSCTarget.Parent.Controls.RemoveAt(0);
                        // The word before the caret is checked before a CRLF replaces the
                        // selection.
                        SpCheck();
                        WrtbSCTarget.SelectedText = "\r\n";
                        WrtbSCTarget.Focus();
                        WrtbSCTarget.TerIgnoreCommand();
                        break;

                     // 636 and 633 both open FindReplaceMethod, passing false and true
                     // respectively.
                     case 636:
                        WrtbSCTarget.TerIgnoreCommand();
                        FindReplaceMethod(false);
                        break;
                     case 633:
                        WrtbSCTarget.TerIgnoreCommand();
                        FindReplaceMethod(true);
                        break;

                     // Ids 31, 822 and 823 are only passed to TerIgnoreCommand, with no other
                     // handling.
                     case 31:
                        WrtbSCTarget.TerIgnoreCommand();
                        break;
                     case 822:
                        WrtbSCTarget.TerIgnoreCommand();
                        break;
                     case 805:
                        // Toggles pause and resume of text-to-speech.
                        PauseResumeTTS();
                        WrtbSCTarget.TerIgnoreCommand();
                        break;
                    case 823:
                         WrtbSCTarget.TerIgnoreCommand();
                         break;
                }

                // Runs after every case, including ids the switch does not list.
                if (movementIDs.Contains(ActionId) && ActionType == 1)
                    CheckTargetButtonsChecked();
            }
            catch
            {
            }
        }

        // spell check while typing
        private void wrtbSCTarget_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The document is flagged unsaved only when it already has segments; an empty document
            // stays as it is.
            if (this._Documents[_curDoc] != null && this._Documents[_curDoc].Segments != null && this._Documents[_curDoc].Segments.Count > 0)
            {
                //mark as unsaved.
                this._Documents[_curDoc].fileSaved = false;
            }
            // Every step below sends its exceptions to SendErrorReport instead of letting them
            // reach the form.
            try
            {
                // convert "-" to endash or emdash.
                if (!e.KeyChar.Equals('-') && WrtbSCTarget.Text.Contains("-") && _autoExpandDash)
                {

                    // temp is built only to test whether the text holds any dash pair; the editor
                    // text itself is rewritten by the search loops below.
                    string temp = WrtbSCTarget.Text.Replace(" -- ", "–").Replace("--", "—");
                    if (temp != WrtbSCTarget.Text)
                    {
                        // curs is the caret before replacement, and count is how many positions
                        // the caret must move back.
                        int curs, curcol = -1, count;
                        WrtbSCTarget.GetTerCursorPos(out curs, ref curcol);
                        count = 0;
                        int t = 0;
                        // Each loop finds the next match from t onwards and overwrites it; the
                        // loop ends when the search returns a negative value. Each replacement is
                        // one character shorter (" -- " to " – ", "--" to "—"), so every match
                        // before the caret moves the caret back by one. Example: caret 20, " -- "
                        // at 5 and "--" at 12 give count 2, so the caret ends at 18.
                        while (t >= 0)
                        {
                            t = WrtbSCTarget.TerSearchReplace2(" -- ", "", 2, t, 0);
                            if (t >= 0)
                            {
                                WrtbSCTarget.TerSearchReplace2("", " – ", 4, t, (t + 3));
                                // The comparison is against the already-shifted caret, curs -
                                // count, because earlier replacements have moved the text.
                                if (t < (curs - count))
                                    count++;
                            }
                        }
                        t = 0;
                        while (t >= 0)
                        {
                            t = WrtbSCTarget.TerSearchReplace2("--", "", 2, t, 0);
                            if (t >= 0)
                            {
                                WrtbSCTarget.TerSearchReplace2("", "—", 4, t, (t + 1));
                                if (t < (curs - count))
                                    count++;
                            }
                        }
                        // A column of -1 is passed, as in the GetTerCursorPos call above, so curs
                        // - count is treated as a single position.
                        WrtbSCTarget.SetTerCursorPos(curs - count, -1, false);
                    }
                }
                if (e.KeyChar.Equals('“'))
                {
                    // The locale's first two letters pick the rule; a locale shorter than two
                    // characters throws and ends in the catch.
                    string lang = CurrentDoc.TarLocale.Substring(0, 2);
                    switch (lang)
                    {
                        case "ro":
                        case "pl":
                            // For Romanian and Polish, the character just before the caret is
                            // replaced with a low opening quote.
                            WrtbSCTarget.Select(WrtbSCTarget.SelectionStart - 1, 1);
                            WrtbSCTarget.SelectedText = "„";
                            break;
                    }
                }

                // When the caret has at least one character on each side and at least one
                // neighbour is not an end character, the caret is inside a word, so that word is
                // rechecked with the typed key.
                if (WrtbSCTarget.SelectionStart - 1 > 0
                    && WrtbSCTarget.SelectionStart + 1 < WrtbSCTarget.Text.Length
                    && (!_endChars.Contains(WrtbSCTarget.Text[WrtbSCTarget.SelectionStart - 1])
                    || !_endChars.Contains(WrtbSCTarget.Text[WrtbSCTarget.SelectionStart + 1])))
                {
                    char c = e.KeyChar;
                    WrtbSCTarget.BeginUpdate();
                    SpCheck(c);
                    WrtbSCTarget.EndUpdate();
                }
                else if (_endChars.Contains(e.KeyChar) && _Documents[_curDoc].Segments.Count > 0)
                {

                    // An end character has been typed, so the word just finished is checked. The
                    // character before the caret then has its underline cleared, and the caret is
                    // put back with no selection.
                    WrtbSCTarget.BeginUpdate();
                    SpCheck(e.KeyChar);

                    WrtbSCTarget.SelectionStart = WrtbSCTarget.SelectionStart - 1;
                    WrtbSCTarget.SelectionLength = 1;
                    WrtbSCTarget.SelectionUnderlineStyle = WSTRichTextBoxSpellCheck.UnderlineStyle.None;
                    WrtbSCTarget.SelectionStart = WrtbSCTarget.SelectionStart + 1;
                    WrtbSCTarget.SelectionLength = 0;
                    if (!_useSpellCheck)
                        HighlightDaggers(WrtbSCTarget, false);
                    WrtbSCTarget.EndUpdate();
                }
                else if (WrtbSCTarget.SelectionUnderlineStyle == WSTRichTextBoxSpellCheck.UnderlineStyle.Wave)
                {
                    char c = e.KeyChar;
                    WrtbSCTarget.BeginUpdate();
                    SpCheck(c);
                    WrtbSCTarget.EndUpdate();
                }
            }
            catch (Exception ex)
            {
                SendErrorReport(ex.ToString(), false);
            }
        }

        // delete key locks spellcheck. this restores it.
        private void wrtbSCTarget_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Ctrl plus numpad minus inserts an em dash and stops the key reaching the editor.
                if (e.KeyCode == Keys.Subtract && e.Modifiers == Keys.Control)
                {
                    WrtbSCTarget.SelectedText = "—";
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.Delete)
                {
                    // For Delete, Convert.ToChar(e.KeyValue) gives the character with code 46,
                    // '.'. The key is not marked handled, so the editor still deletes.
                    int sel = WrtbSCTarget.SelectionLength;
                    WrtbSCTarget.BeginUpdate();
                    SpCheck(Convert.ToChar(e.KeyValue));
                    WrtbSCTarget.EndUpdate();
                    WrtbSCTarget.SelectionLength = sel;
                }
                else if (!e.Alt && e.Control && e.Shift && e.KeyCode == Keys.E)
                {
                    WrtbSCTarget.SelectedText = "€";
                    e.Handled = true;
                }
                else if (!e.Alt && e.Control && e.Shift && e.KeyCode == Keys.U)
                {

                    // Ctrl+Shift+U uppercases through UpperCase.
                    UpperCase();
                    e.Handled = true;

                }
                else if (!e.Alt && e.Control && e.Shift && e.KeyCode == Keys.L)
                {
                    // if there is selected text lowercase the selected text
                    //else lowercase the entire document.

                    if (WrtbSCTarget.SelectedText.Trim() != "")
                    {
                        WrtbSCTarget.SelectedText = WrtbSCTarget.SelectedText.ToLower();
                    }
                    else
                    {
                        // With a blank selection, the whole text is lowercased.
                        WrtbSCTarget.Text = WrtbSCTarget.Text.ToLower();
                    }
                    e.Handled = true;
                }
                else if (e.Control && e.KeyCode == Keys.W && !e.Shift && !e.Alt)
                {
                    #region Move Forward
                    // Ctrl+W cycles forward through _placeables. The neighbour at index - 1
                    // (wrapping to the last) is the one a previous Ctrl+W would have inserted. If
                    // the text, without trailing newlines, ends with it, the last length + 1
                    // characters are removed; otherwise only the last character is removed.
                    // Example: entries [A,B,C], pos 1 inserts B and advances pos to 2.
                    if (_placeables != null && _placeables.Count > 0)
                    {
                        // go to placeable a position forward
                        string curPlacable = _placeables[_placeablePos];
                        string nextPlacable = "";
                        if (_placeablePos > 0)
                            nextPlacable = _placeables[_placeablePos - 1];
                        else
                            nextPlacable = _placeables[_placeables.Count - 1];

                        // (if) the last chars in the document are not the next placable. else the value of zero chars.
                        if (WrtbSCTarget.Text.TrimEnd('\n').EndsWith(nextPlacable))
                        {
                            // Select(Length - 1 - n, n + 1) covers the final n + 1 characters: the
                            // placeable and one trailing character.
                            WrtbSCTarget.Select(WrtbSCTarget.Text.Length - 1 - nextPlacable.Length, nextPlacable.Length + 1);
                            WrtbSCTarget.SelectedText = "";
                        }
                        else
                        {
                            WrtbSCTarget.Select(WrtbSCTarget.Text.Length - 1, 1);
                            WrtbSCTarget.SelectedText = "";
                        }
                        WrtbSCTarget.InsertTerText(curPlacable, true);
                        // The index wraps from the last entry back to 0.
                        if (_placeablePos < _placeables.Count - 1)
                            _placeablePos++;
                        else
                            _placeablePos = 0;
                    }
                    e.Handled = true;
                    #endregion //Move Forward
                }
                else if (!e.Alt && e.Control && e.Shift && e.KeyCode == Keys.W)
                {
                    #region Move Backwards
                    // The backward direction steps the index first (0 wraps to Count - 1) and
                    // compares against the entry at index + 1. The index is not moved after
                    // insertion.
                    if (_placeables != null && _placeables.Count > 0)
                    {
                        // go to placeable a position backward
                        if (this._placeablePos > 0)
                            this._placeablePos--;
                        else
                            this._placeablePos = _placeables.Count - 1;
                        string curPlacable = _placeables[_placeablePos];
                        string nextPlacable = "";
                        if (_placeablePos < _placeables.Count - 1)
                            nextPlacable = _placeables[_placeablePos + 1];
                        else
                            nextPlacable = _placeables[0];

                        // (if) the last chars in the document are not the next placable. (else) the value of zero chars.
                        if (WrtbSCTarget.Text.TrimEnd('\n').EndsWith(nextPlacable))
                        {
                            WrtbSCTarget.Select(WrtbSCTarget.Text.Length - 1 - nextPlacable.Length, nextPlacable.Length + 1);
                            WrtbSCTarget.SelectedText = "";
                        }
                        else
                        {
                            WrtbSCTarget.Select(WrtbSCTarget.Text.Length - 1, 1);
                            WrtbSCTarget.SelectedText = "";
                        }
                        WrtbSCTarget.InsertTerText(curPlacable, true);

                    }
                    e.Handled = true;
                    #endregion //Move Backwards
                }
                else if (GlobalHotKeyPress(sender, e))
                {
                    e.Handled = true;
                }
                // After any key, a non-blank selection is sent to Resource with mode 2.
                if (WrtbSCTarget.SelectedText.Trim() != "")
                    Resource(WrtbSCTarget.SelectedText, 2, false, false);
            }
            catch (Exception ex)
            {
                SendErrorReport(ex.ToString(), false);
            }
        }

        /// <summary>
        /// Converts the key name to the character it types, so it can be matched against
        /// _keyCompare. Only matching keys close the popup list and start the background word-wheel
        /// and TM searches.
        /// </summary>
        private void wrtbSCTarget_KeyUp(object sender, KeyEventArgs e)
        {
            string key = e.KeyCode.ToString();
            if (e.KeyCode.CompareTo(Keys.Oemtilde) == 0)
                key = key.Replace("Oemtilde", "`");
            // Example: Keys.OemMinus becomes "-" and Keys.Oem1 becomes ";". Letter keys keep their
            // names, such as "A".
            key = key.Replace("OemMinus","-").Replace("Oemplus","=").Replace("OemOpenBrackets","[").Replace("Oem6","]").Replace("Oem5","\\").Replace("Oem1", ";").Replace("Oem7","'").Replace("Oemcomma",",").Replace("OemPeriod",".").Replace("OemQuestion","/");
                
            
            try
            {

                if (_keyCompare.Contains(key))
                {
                    if (WrtbSCTarget.Parent.Parent.Parent.Controls.Count > 1)
                        WrtbSCTarget.Parent.Parent.Parent.Controls.RemoveAt(0);
                    // A new word-wheel search starts only when the previous one has finished;
                    // otherwise this key is skipped.
                    if (!this.wordWheelSearchBackgroundWorker.IsBusy)
                    {
                        Int32 row;
                        int curs = 0;
                        WrtbSCTarget.GetTerCursorPos(out row, ref curs);
                        int abs = WrtbSCTarget.TerRowColToAbs(row, curs);
                        // The word runs from just after the last space before the caret up to the
                        // caret. Example: "the cat" with the caret at 7 gives start 4 and the
                        // string "cat".
                        int start = WrtbSCTarget.Text.Substring(0, abs).LastIndexOf(' ') > -1
                            ? WrtbSCTarget.Text.Substring(0, abs).LastIndexOf(' ') + 1 : 0;
                        this.wordWheelSearchBackgroundWorker.RunWorkerAsync(WrtbSCTarget.Text.Substring(start, abs - start));
                    }

                    // As in the dash code, a column of -1 is passed and tmPos is then used
                    // directly as an index into Text.
                    int tmCol = -1;
                    int tmPos;
                    WrtbSCTarget.GetTerCursorPos(out tmPos, ref tmCol);
                    // The guard tmPos >= _charLookback keeps the Substring start from going
                    // negative. The worker receives the last _charLookback characters, a tab, and
                    // the text length.
                    if (_useAutoTM && tmPos >= _charLookback && !this.tmWheelSearchBackgroundWorker.IsBusy)
                    {
                        //start a seperate thread to search for match strings.
                        this.tmWheelSearchBackgroundWorker.RunWorkerAsync(WrtbSCTarget.Text.Substring(tmPos - _charLookback, _charLookback) + "\t" + WrtbSCTarget.Text.Length);
                    }
                    else
                    {
                        // When no new TM search can start, a running one is cancelled so that it
                        // stops working on older text.
                        if (this.tmWheelSearchBackgroundWorker.IsBusy)
                            this.tmWheelSearchBackgroundWorker.CancelAsync();
                    }
                }
            }

            catch
            {
            }
        }

        /// <summary>
        /// For files whose default format is "po", pressing Enter in the comments box inserts "# "
        /// at the caret. The key is not marked handled, so the newline is still typed.
        /// </summary>
        private void rtbComments_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (CurrentDoc.DefaultFileFormat == "po")
            {
                if (e.KeyChar == '\n' || e.KeyChar == '\r')
                    rtbComments.SelectedText = "# ";
            }
        }
    }
}
