/*
 * Maps keyboard shortcuts and toolbar button clicks in the main translation window to editor
 * actions: moving between segments, focusing panes, reading text aloud, finding and replacing,
 * saving and inserting symbols. GlobalHotKeyPress checks a key event against fixed combinations
 * and returns whether it consumed the key. ProgrammedKeys matches Alt and Alt+Shift presses
 * against a user-defined shortcut list and inserts the linked symbol into the target editor.
 * Almost every action works on the segment at _Documents[_curDoc].Segments._sentenceCurr, so a
 * document must be loaded first. When _accessibilityMode is on, most actions announce themselves
 * through SpeakText before they run.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using System.Xml.Serialization;
using System.Xml.XPath;

using WSLanguages;
using FluencyCore;
using ComTypes = System.Runtime.InteropServices.ComTypes;

using ICSharpCode.SharpZipLib.Zip;
using WMPLib;
using ICSharpCode.SharpZipLib.BZip2;
using System.Web;
using System.Web.Services;
using System.Media;

using System.Data.SQLite;
using System.Speech.Synthesis;
using Microsoft.Win32;
using NHunspell;

using ExcelApi = NetOffice.ExcelApi;
using WordApi = NetOffice.WordApi;

namespace Fluency
{
    public partial class Form1 : Form
        , IDualDocSerchable
    {
        /// <summary>
        /// Returns true when one of its shortcuts consumed the key. Independent if-blocks run in
        /// order, so one press can trigger more than one block. For example, Ctrl+F3 first advances
        /// Find/Replace and then enters the Ctrl block, where no letter matches and handled falls
        /// back to false. The Ctrl+Alt+Shift blocks set e.Handled, not the local result.
        /// </summary>
        private bool GlobalHotKeyPress(object sender, KeyEventArgs e)
        {
            // Starts from the event's own state, so a key that earlier code already handled skips
            // the whole Ctrl section further down.
            bool handled = e.Handled;

            // F1 opens the manual only when no modifier is held, so Ctrl+F1 or Shift+F1 stay free
            // for other handlers.
            if (e.KeyCode == Keys.F1 && !(e.Control || e.Alt || e.Shift)) // user manual - F1
            {
                // Passes the key event as the click arguments, because the menu handler takes the
                // general event type.
                userManualToolStripMenuItem_Click(sender, e);
                handled = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                //disable tool transparency
                this.Opacity = 1;
                // Escape first closes the quick-search window if it is open. Only when that window
                // is not showing does it restore a collapsed resource panel. Escape never marks
                // the key handled.
                if (_kwickSearch != null && _kwickSearch.Visible)
                {
                    _kwickSearch.Close();
                }
                else if (this.splitMaster.Panel1Collapsed)
                    ResInt(false, false);
            }
            else if (e.Shift && e.KeyCode == Keys.F3 && !e.Control && !e.Alt) // Change Case
                UpperCase();

            // Excludes Shift so that Shift+F3, which changes case above, does not also search.
            // Plain F3 and Ctrl+F3 both land here.
            if (e.KeyCode == Keys.F3 && !(e.Shift || e.Alt)) // Find-Repace
            {
                // Creates and shows a new Find/Replace window only when the stored one can't be
                // used, so the same window and its search state are reused between presses.
                if (!IsUsable(_rep))
                {
                    _rep = new FindReplace(this, true, "", 0);
                    _rep.Show(this);
                }

                // The expression reduces to !e.Control. Plain F3 passes true and Ctrl+F3 passes
                // false, which gives the two search directions.
                _rep.MoveNext(Convert.ToBoolean((e.Control == false) == true ? true : false), null);

            }

            // Ctrl+Alt+Shift+V copies the content of the focused pane into a large-text
            // accessibility window.
            if (e.Alt && e.Control && e.Shift)
            {
                if (e.KeyCode == Keys.V)
                {
                    if (_accessibilityMode) SpeakText("Open view");
                    // Only the first focused control in this chain supplies the text. If none
                    // matches, the text stays empty and no window opens.
                    string _t = "";
                    if (WrtbSource.Focused)
                        _t = _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Source;
                    else if (WrtbTargetPreview.Focused)
                    {
                        // The target is stored as RTF and is turned into plain text for display.
                        // An untranslated segment gives an empty string, and the user gets a
                        // message box instead of the view.
                        _t = TMFormat.RTFToText(_Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Target);
                        if (_t == "")
                            MessageBox.Show(Form.ActiveForm ?? this, "There is no translation for this segment.", "No Translation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (WrtbSCTarget.Focused)
                        _t = WrtbSCTarget.Text;
                    else if (rtbTMBox.Focused)
                        _t = rtbTMBox.Text;

                    else if (dgvGloss.Focused)
                    {
                        // Builds one line per glossary row as term, tab, translation, CRLF. With
                        // rows (a, b) and (c, d) the result is "a\tb\r\nc\td\r\n".
                        for (int i = 0; i < dgvGloss.Rows.Count; i++)
                        {
                            _t = _t + dgvGloss.Rows[i].Cells[0].Value.ToString() + "\t" + dgvGloss.Rows[i].Cells[1].Value.ToString() + "\r\n";
                        }
                    }
                    else if (rtbPhraseTM.Focused)
                    {
                        _t = rtbPhraseTM.Text;
                    }
                    // A result of only whitespace counts as nothing to show.
                    if (_t.Trim() != "")
                    {
                        // The form goes transparent only while the modal view is open and is made
                        // opaque again once it closes. The view is disposed afterwards because
                        // ShowDialog does not dispose it.
                        SetTransparency(true);
                        AccessibilityView _av = new AccessibilityView(this, _t);
                        _av.ShowDialog();
                        SetTransparency(false);
                        _av.Dispose();
                    }
                    e.Handled = true;
                }
            }


            // Ctrl+Alt+Shift+O reads the focused pane's content aloud.
            if (e.Alt && e.Control && e.Shift)
            {
                if (e.KeyCode == Keys.O)
                {
                    try
                    {
                        // A scratch RichTextBox serves as a converter. Content loaded through Rtf
                        // comes back without formatting through Text, and that plain text is what
                        // gets spoken.
                        RichTextBox _temptxt = new RichTextBox();
                        string segment = "Segment " + Convert.ToString(_Documents[_curDoc].Segments._sentenceCurr + 1) + ". ";

                        // The chain checks focused controls in order, and the first match wins.
                        if (WrtbSource.Focused)
                        {
                            _temptxt.Text = _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Source;
                        }
                        else if (WrtbTargetPreview.Focused)
                        {
                            _temptxt.Rtf = _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Target;
                        }

                        else if (txtFirst1.Focused)
                        {
                            _temptxt.Text = txtFirst1.Text;
                        }
                        else if (txtSecond1.Focused)
                        {
                            _temptxt.Text = txtSecond1.Text;
                        }
                        else if (txtThird1.Focused)
                        {
                            _temptxt.Text = txtThird1.Text;
                        }

                        else if (dgvFirst2.Focused && dgvFirst2.SelectedCells != null)
                        {
                            // In these result grids only column 0 of the first selected row is
                            // read. Later selected rows are ignored.
                            for (int i = 0; i < dgvFirst2.Rows.Count; i++)
                                if (dgvFirst2.Rows[i].Selected)
                                {
                                    _temptxt.Text = dgvFirst2.Rows[i].Cells[0].Value.ToString();
                                    break;
                                }
                        }

                        else if (dgvSecond2.Focused && dgvSecond2.SelectedCells != null)
                        {
                            for (int i = 0; i < dgvSecond2.Rows.Count; i++)
                                if (dgvSecond2.Rows[i].Selected)
                                {
                                    _temptxt.Text = dgvSecond2.Rows[i].Cells[0].Value.ToString();
                                    break;
                                }

                        }

                        else if (dgvThird2.Focused && dgvThird2.SelectedCells != null)
                        {
                            for (int i = 0; i < dgvThird2.Rows.Count; i++)
                                if (dgvThird2.Rows[i].Selected)
                                {
                                    _temptxt.Text = dgvThird2.Rows[i].Cells[0].Value.ToString();
                                    break;
                                }
                        }

                        else if (rtbChatLog.Focused)
                        {
                            // For these two boxes the variable points at the control itself
                            // instead of copying text into the scratch box, and its Text is then
                            // spoken.
                            _temptxt = rtbChatLog;
                        }
                        else if (rtbPhraseTM.Focused)
                        {
                            _temptxt.Rtf = rtbPhraseTM.Rtf;
                        }
                        else if (rtbTMBox.Focused)
                        {
                            _temptxt = rtbTMBox;
                        }

                        else if (dgvGloss.Focused)
                        {
                            // In the glossary, the first row whose term cell or translation cell
                            // is selected decides what is spoken: the term if column 0 is
                            // selected, otherwise the translation.
                            for (int i = 0; i < dgvGloss.Rows.Count; i++)
                            {
                                if (dgvGloss.Rows[i].Cells[0].Selected)
                                {
                                    _temptxt.Text = dgvGloss.Rows[i].Cells[0].Value.ToString();
                                    break;
                                }
                                else if (dgvGloss.Rows[i].Cells[1].Selected)
                                {
                                    _temptxt.Text = dgvGloss.Rows[i].Cells[1].Value.ToString();
                                    break;
                                }
                            }
                        }
                        else if (txtMTTerm1.Focused || txtMTTerm2.Focused)
                        {
                            // Focus on either machine-translation term box reads the first box's
                            // text.
                            _temptxt.Text = txtMTTerm1.Text;
                        }
                        else
                        {
                            // When no listed pane has focus, the target editor's text is spoken.
                            _temptxt.Text = WrtbSCTarget.Text;
                        }


                        // Any exception in this block, for example a selected cell whose Value is
                        // null, is swallowed. Then nothing is spoken and the key stays unhandled.
                        SpeakText(_temptxt.Text);
                        e.Handled = true;
                    }
                    catch { }
                }
            }

            // Ctrl+Alt+Shift+P toggles pause and resume of the current speech.
            if (e.Alt && e.Control && e.Shift)
            {
                if (e.KeyCode == Keys.P)
                {
                    PauseResumeTTS();
                    e.Handled = true;
                }
            }

            // Every combination below needs Ctrl without Alt, so it can't collide with the
            // Ctrl+Alt+Shift blocks above. It is skipped once the key counts as handled.
            if (!handled && !e.Alt && e.Control)
            {
                // This branch covers Ctrl+Shift shortcuts. It tests each key separately and sets
                // handled per match.
                if (!e.Alt && e.Control && e.Shift)
                {
                    // Ctrl+Shift+V gathers text like the Ctrl+Alt+Shift+V block but shows it
                    // through ShowWindowDialog. It gives no message for a missing translation and
                    // does not mark the key handled.
                    if (e.KeyCode == Keys.V)
                    {
                        if (_accessibilityMode) SpeakText("Open view");
                        string _t = "";
                        if (WrtbSource.Focused)
                            _t = _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Source;
                        else if (WrtbTargetPreview.Focused)
                            _t = TMFormat.RTFToText(_Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Target);
                        else if (WrtbSCTarget.Focused)
                            _t = WrtbSCTarget.Text;
                        else if (rtbTMBox.Focused)
                            _t = rtbTMBox.Text;
                        else if (dgvGloss.Focused)
                        {
                            for (int i = 0; i < dgvGloss.Rows.Count; i++)
                            {
                                _t = _t + dgvGloss.Rows[i].Cells[0].Value.ToString() + "\t" + dgvGloss.Rows[i].Cells[1].Value.ToString() + "\r\n";
                            }
                        }
                        else if (rtbPhraseTM.Focused)
                        {
                            _t = rtbPhraseTM.Text;
                        }
                        if (_t.Trim() != "")
                        {
                            ShowWindowDialog(new AccessibilityView(this, _t));
                        }
                    }
                    // Ctrl+Shift+Enter marks the current segment finished. It then refreshes the
                    // unfinished counts, resets the highlight colour to white, moves on to the
                    // next unfinished segment and returns focus to the target editor.
                    if (e.KeyCode == Keys.Return)
                    {
                        if (_accessibilityMode) SpeakText("Segment marked complete");
                        _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Unfinished = false;
                        this.UpdateUnfinishedStats();
                        this._curBackColor = Color.White;
                        this.tsbNextUnfin_Click(sender, e);
                        WrtbSCTarget.Focus();
                        handled = true;
                    }
                    // Ctrl+Shift+J asks for a segment number and jumps to it.
                    if (e.KeyCode == Keys.J)
                    {
                        if (_accessibilityMode) SpeakText("Jump to segment");
                        Jump _jump;
                        _jump = new Jump();
                        ShowWindowDialog(_jump);
                        try
                        {
                            // The dialog holds a 1-based number and the segment index is 0-based,
                            // so entering 5 selects index 4. An exception while changing segments
                            // is ignored, and the current segment stays.
                            ChangeCurrentSentence(CurrentSentenceSetterSpecific, MouseDoubleClickPostProcessing, _jump._jumpNumber - 1, true);
                            CheckRightToLeft();
                            _jump.Dispose();
                        }
                        catch { }
                    }
                    // Sets the target editor's Command property to a numeric code instead of
                    // inserting text directly.
                    if (e.KeyCode == Keys.OemMinus) // Insert hyphen
                    {
                        WrtbSCTarget.Command = 746;
                        handled = true;
                    }
                    if (e.KeyCode == Keys.OemOpenBrackets) // previous empty
                    {
                        // Both empty-segment jumps need at least one open document that has
                        // segments. Otherwise the key stays unhandled.
                        if (_Documents != null && _Documents.Count > 0 && _Documents[_curDoc].Segments.Count > 0)
                        {
                            ChangeCurrentSentence(CurrentSentenceSetterPrevEmtpy, this.CheckScrollForward, 0, true);
                            handled = true;
                        }
                    }
                    if (e.KeyCode == Keys.OemCloseBrackets) // next empty
                    {
                        if (_Documents != null && _Documents.Count > 0 && _Documents[_curDoc].Segments.Count > 0)
                        {
                            ChangeCurrentSentence(CurrentSentenceSetterNextEmtpy, this.CheckScrollForward, 0, true);
                            handled = true;
                        }
                    }

                    if (e.KeyCode == Keys.Space)
                    {
                        // Writes U+00A0, the no-break space, over the current selection.
                        String newline = "\u00A0";
                        WrtbSCTarget.SelectedText = newline;
                        handled = true;
                    }
                    // The menu check is flipped before hideAllResources_Click runs, so the
                    // shortcut acts like clicking the menu item.
                    if (e.KeyCode == Keys.R)
                    {
                        handled = true;
                        this.showAllResourcesToolStripMenuItem.Checked = !showAllResourcesToolStripMenuItem.Checked;
                        this.hideAllResources_Click(sender, e);
                    }
                    if (e.KeyCode == Keys.I)
                    {
                        if (_accessibilityMode) SpeakText("Swap words");
                        handled = true;
                        SwapWords();
                    }
                    if (e.KeyCode == Keys.B)
                    {
                        if (_accessibilityMode) SpeakText("browser full screen");
                        handled = true;
                        this.ExpandBrowsers(sender, e);

                    }
                    // Ctrl+Shift+Comma expands whichever of target or preview the swap option
                    // currently shows in the preview's place. Focus then goes to the preview box
                    // either way.
                    if (e.KeyCode == Keys.Oemcomma)
                    {
                        if (_accessibilityMode) SpeakText("Target Preview full screen");
                        handled = true;
                        if (swapDisplayPanesToolStripMenuItem.Checked)
                        {
                            this.ExpandTarget();
                        }
                        else
                        {
                            this.ExpandPreview();
                        }
                        WrtbTargetPreview.Focus();
                    }
                    if (e.KeyCode == Keys.OemPeriod)
                    {
                        if (_accessibilityMode) SpeakText("source text full screen");
                        handled = true;
                        this.ExpandSource();
                        WrtbSource.Focus();
                    }
                    // This is the mirror of Ctrl+Shift+Comma: the pane choice is reversed and
                    // focus ends in the target editor.
                    if (e.KeyCode == Keys.OemQuestion)
                    {
                        if (_accessibilityMode) SpeakText("target text full screen");
                        handled = true;
                        if (swapDisplayPanesToolStripMenuItem.Checked)
                        {
                            this.ExpandPreview();
                        }
                        else
                        {
                            this.ExpandTarget();
                        }
                        WrtbSCTarget.Focus();
                    }
                    // Ctrl+Shift+F12 always counts as handled, but it calls ResetTrial only when
                    // the copy is not registered.
                    if (e.KeyCode == Keys.F12)
                    {
                        handled = true;
                        if (!_registered)
                            ResetTrial();
                    }

                    if (e.KeyCode == Keys.C)
                    {
                        btnCopyTags_Click(sender, e);
                        handled = true;
                    }
                    if (e.KeyCode == Keys.S)
                    {
                        btnCopySource_Click(sender, e);
                        handled = true;
                    }
                    if (e.KeyCode == Keys.M)
                    {
                        btnMTSource_Click(sender, e);
                        handled = true;
                    }
                    // Sends the selected source text and the selected target text together as one
                    // term pair.
                    if (e.KeyCode == Keys.T)
                    {
                        AddTermTrackTerm(WrtbSource.SelectedText, WrtbSCTarget.SelectedText);
                        handled = true;
                    }
                    if (e.KeyCode == Keys.A)
                    {
                        AddToAutoText(sender, e);
                        handled = true;
                    }
                    if (e.KeyCode == Keys.F)
                    {
                        //Unfinished Segment.
                        btnUnfinished_Click(sender, e);
                        handled = true;
                    }
                    if (e.KeyCode == Keys.N)
                    {
                        if (_accessibilityMode) SpeakText("next incomplete segment");
                        //Next Unfinished Segment.
                        tsbNextUnfin_Click(sender, e);
                        handled = true;
                    }
                    if (e.KeyCode == Keys.P)
                    {
                        if (_accessibilityMode) SpeakText("previous incomplete segment");
                        //Previous Unfinished Segment.
                        tsbPrevUnfin_Click(sender, e);
                        handled = true;
                    }

                    // Ctrl+Shift with a number key inserts that numbered translation-memory result
                    // into the target. The key counts as handled even when there are no results.
                    if (numKeys.Contains(e.KeyCode))
                    {
                        // insert static results into editor
                        if (_stdSearchResults != null)
                        {
                            if (_accessibilityMode) SpeakText("Retrieve tee em match");
                            // The key number is 1-based and the result list is 0-based.
                            // Ctrl+Shift+3 becomes 2 and picks the third result. A number past the
                            // end of the list, or a key that maps to 0 or less, inserts nothing.
                            int _num = GetNumberFromKey(e.KeyCode);
                            _num--;

                            if (_num > -1 && _num < _stdSearchResults.tmItems.Count)
                            {
                                // ReplaceCodes with an empty second argument is applied to the
                                // memory target, and the output goes in as RTF at the selection.
                                // The match percent is copied to the segment, and the target text
                                // is then standardized.
                                this.WrtbSCTarget.SelectedRtf = TMFormat.ReplaceCodes(_stdSearchResults.tmItems[_num].target, "");
                                this._Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].tmMatchPercent = _stdSearchResults.tmItems[_num].percent;
                                StandardizeTargetText();
                            }
                        }
                        handled = true;
                    }
                }

                else if (e.Control && !handled && !e.Shift)
                {

                    // handled is set to true before the key is checked. The final else resets it
                    // to false, so only unlisted keys stay unhandled. Ctrl+K and Ctrl+P therefore
                    // count as handled without setting it again.
                    handled = true;
                    if (e.KeyCode == Keys.J)
                    {
                        CopySourceAndReplaceTerms();
                        handled = true;
                    }
                    else if (e.KeyCode == Keys.L)
                    {
                        // Ctrl+L shows the hyperlinks found in the segment in a small list box
                        // over the target editor.
                        if (FindHyperlinks())
                        {
                            ListBox _lb = new ListBox();
                            foreach (StringPair st in sentHyperlinks)
                                _lb.Items.Add(st.First);
                            _lb.Click += new EventHandler(tempHyp_Click);
                            _lb.KeyDown += new KeyEventHandler(tempHyp_KeyDown);

                            int left, top;
                            // The pixel position of a text position is used to place the list 45
                            // pixels below it, as wide as the editor minus 25.
                            WrtbSCTarget.TerTextPosToPix(1, -1, -1, out left, out top);
                            _lb.Size = new Size(WrtbSCTarget.Width - 25, 50);
                            _lb.Top = top + 45;
                            _lb.Left = 5;
                            _lb.Name = "Hyp";
                            // BringToFront places the newly added list at index 0 of the
                            // container. When the container holds more than one control, the next
                            // Ctrl+L removes that entry before adding a new list, so the lists
                            // don't pile up.
                            if (WrtbSCTarget.Parent.Parent.Parent.Controls.Count > 1)
                                WrtbSCTarget.Parent.Parent.Parent.Controls.RemoveAt(0);
                            WrtbSCTarget.Parent.Parent.Parent.Controls.Add(_lb);
                            _lb.BringToFront();

                        }
                        handled = true;

                    }
                    else if (e.KeyCode == Keys.K)
                    {
                        if (_accessibilityMode) SpeakText("Quick search");
                        // Quick search toggles open and closed, but only while no window is
                        // undocked. Otherwise the user gets an explanation instead.
                        if (!_windUndock)
                        {
                            if (_kwickSearch != null && _kwickSearch.Visible)
                            {
                                _kwickSearch.Close();
                            }
                            else FireKwickSearch();
                        }
                        else ShowMessageBox("This option is not available if another Window is undocked.", "Close Window First", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    else if (e.KeyCode == Keys.F)
                    {
                        FindReplaceMethod(true);
                        handled = true;
                    }
                    else if (e.KeyCode == Keys.H)
                    {
                        FindReplaceMethod(false);
                        handled = true;
                    }
                    else if (e.KeyCode == Keys.S)
                    {
                        // Ctrl+S copies the editor state into the document and flags it as saved,
                        // then writes it to its current path. Unlike the toolbar save, this path
                        // does not check for busy background workers.
                        UpdateCurrentDocument();
                        _Documents[_curDoc].fileSaved = true;
                        SaveDocument(_Documents[_curDoc], _Documents[_curDoc].FullPath, false);
                        handled = true;
                    }
                    else if (e.KeyCode == Keys.Q)
                    {
                        // Ctrl+Q opens Save As only when the current document has segments.
                        if (_Documents[_curDoc] != null && _Documents[_curDoc].Segments != null && _Documents[_curDoc].Segments.Count > 0)
                        {
                            UpdateCurrentDocument();
                            _Documents[_curDoc].fileSaved = true;
                            SaveAs(false);
                            handled = true;
                        }
                    }
                    else if (e.KeyCode == Keys.M)
                    {
                        handled = true;
                        this.btnMerge_Click(sender, e);
                    }
                    else if (e.KeyCode == Keys.OemPeriod)
                    {

                        this.btnSplit_Click(sender, e);
                        handled = true;

                    }
                    else if (e.KeyCode == Keys.D1)
                    {
                        // Ctrl+1 through Ctrl+5 move focus to the main panes in a fixed order:
                        // source, preview, target, terminology and translation memory.
                        if (_accessibilityMode) SpeakText("Source text");
                        WrtbSource.Focus();
                        handled = true;
                    }
                    else if (e.KeyCode == Keys.D2)
                    {
                        if (_accessibilityMode) SpeakText("Target Preview");
                        WrtbTargetPreview.Focus();
                        handled = true;
                    }
                    else if (e.KeyCode == Keys.D3)
                    {
                        if (_accessibilityMode) SpeakText("Target text");
                        WrtbSCTarget.Focus();
                        handled = true;
                    }
                    else if (e.KeyCode == Keys.D4)
                    {
                        if (_accessibilityMode) SpeakText("terminology");
                        dgvGloss.Focus();
                        handled = true;
                    }
                    else if (e.KeyCode == Keys.D5)
                    {
                        if (_accessibilityMode) SpeakText("translation memories");
                        rtbPhraseTM.Focus();
                        handled = true;
                    }
                    else if (e.KeyCode == Keys.D6)
                    {
                        if (_accessibilityMode) SpeakText("Extended resources tab one");
                        tabControlRes.Select();
                        // Ctrl+6 through Ctrl+0 select a tab of the extended resource panel, focus
                        // its main control and set _curFocus to 7.
                        _curFocus = 7; handled = true;
                    }
                    else if (e.KeyCode == Keys.D7)
                    {
                        if (_accessibilityMode) SpeakText("Extended terminology");
                        tabControlRes.SelectedTab = tabGlossary;
                        dgvFirst2.Focus();
                        _curFocus = 7; handled = true;
                    }
                    else if (e.KeyCode == Keys.D8)
                    {
                        if (_accessibilityMode) SpeakText("Definition tab");
                        tabControlRes.SelectedTab = tabDefinition;
                        dgvSecond2.Focus();
                        _curFocus = 7; handled = true;
                    }
                    else if (e.KeyCode == Keys.D9)
                    {
                        if (_accessibilityMode) SpeakText("Concordance tab");
                        tabControlRes.SelectedTab = tabConcordance;
                        rtbTMBox.Focus();
                        _curFocus = 7; handled = true;
                    }
                    else if (e.KeyCode == Keys.D0)
                    {
                        if (_accessibilityMode) SpeakText("Google tab");
                        tabControlRes.SelectedTab = tabGoogle;
                        webBrowserGoogle.Focus();
                        _curFocus = 7;
                        handled = true;
                    }
                    else if (e.KeyCode == Keys.Up)
                    {
                        // Ctrl+Up and Ctrl+Down change segment through the button handlers and
                        // then put the cursor back in the target editor.
                        if (_accessibilityMode) SpeakText("Previous segment");
                        btnPrevious_Click(sender, e);
                        WrtbSCTarget.Focus();
                        handled = true;
                    }
                    else if (e.KeyCode == Keys.Down)
                    {
                        if (_accessibilityMode) SpeakText("Next segment");
                        btnNext_Click(sender, e);
                        WrtbSCTarget.Focus();
                        handled = true;
                    }
                    else if (e.KeyCode == Keys.O)
                    {

                        // Ctrl+O reads the focused pane aloud, with the same selection rules and
                        // fallback to the target editor as Ctrl+Alt+Shift+O.
                        try
                        {
                            RichTextBox _temptxt = new RichTextBox();
                            string segment = "Segment " + Convert.ToString(_Documents[_curDoc].Segments._sentenceCurr + 1) + ". ";

                            if (WrtbSource.Focused)
                            {
                                _temptxt.Text = _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Source;
                            }
                            else if (WrtbTargetPreview.Focused)
                            {
                                _temptxt.Rtf = _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Target;
                            }

                            else if (txtFirst1.Focused)
                            {
                                _temptxt.Text = txtFirst1.Text;
                            }
                            else if (txtSecond1.Focused)
                            {
                                _temptxt.Text = txtSecond1.Text;
                            }
                            else if (txtThird1.Focused)
                            {
                                _temptxt.Text = txtThird1.Text;
                            }

                            else if (dgvFirst2.Focused && dgvFirst2.SelectedCells != null)
                            {
                                for (int i = 0; i < dgvFirst2.Rows.Count; i++)
                                    if (dgvFirst2.Rows[i].Selected)
                                    {
                                        _temptxt.Text = dgvFirst2.Rows[i].Cells[0].Value.ToString();
                                        break;
                                    }
                            }

                            else if (dgvSecond2.Focused && dgvSecond2.SelectedCells != null)
                            {
                                for (int i = 0; i < dgvSecond2.Rows.Count; i++)
                                    if (dgvSecond2.Rows[i].Selected)
                                    {
                                        _temptxt.Text = dgvSecond2.Rows[i].Cells[0].Value.ToString();
                                        break;
                                    }

                            }

                            else if (dgvThird2.Focused && dgvThird2.SelectedCells != null)
                            {
                                for (int i = 0; i < dgvThird2.Rows.Count; i++)
                                    if (dgvThird2.Rows[i].Selected)
                                    {
                                        _temptxt.Text = dgvThird2.Rows[i].Cells[0].Value.ToString();
                                        break;
                                    }
                            }

                            else if (rtbChatLog.Focused)
                            {
                                _temptxt = rtbChatLog;
                            }
                            else if (rtbPhraseTM.Focused)
                            {
                                _temptxt.Rtf = rtbPhraseTM.Rtf;
                            }
                            else if (rtbTMBox.Focused)
                            {
                                _temptxt = rtbTMBox;
                            }

                            else if (dgvGloss.Focused)
                            {
                                for (int i = 0; i < dgvGloss.Rows.Count; i++)
                                {
                                    if (dgvGloss.Rows[i].Cells[0].Selected)
                                    {
                                        _temptxt.Text = dgvGloss.Rows[i].Cells[0].Value.ToString();
                                        break;
                                    }
                                    else if (dgvGloss.Rows[i].Cells[1].Selected)
                                    {
                                        _temptxt.Text = dgvGloss.Rows[i].Cells[1].Value.ToString();
                                        break;
                                    }
                                }
                            }
                            else if (txtMTTerm1.Focused || txtMTTerm2.Focused)
                            {
                                _temptxt.Text = txtMTTerm1.Text;
                            }
                            else
                            {
                                _temptxt.Text = WrtbSCTarget.Text;
                            }


                            SpeakText(_temptxt.Text);
                            e.Handled = true;
                        }
                        catch { }
                    }

                    else if (e.KeyCode == Keys.P)
                    {
                        PauseResumeTTS();
                    }

                    else handled = false;

                }
            }

            // Returns the local result. e.Handled changes made in the Ctrl+Alt+Shift blocks reach
            // the caller only through the event object.
            return handled;
        }


        /// <summary>
        /// Looks up user-defined symbol shortcuts, which are only Alt or Alt+Shift combinations,
        /// and inserts the linked symbol into the target editor. It returns false when nothing
        /// matched.
        /// </summary>
        private bool ProgrammedKeys(ref Message msg, Keys keyData)
        {
            bool handled = false;
            string _cntl = "";
            // The combined key value is turned into its enum name and split on commas. _key[0],
            // the first part, is compared to each entry's key name.
            string[] _key = keyData.ToString().Split(',');

            // The shortcut list is searched only when it has entries and the name contains Alt. A
            // Ctrl+Alt press without Shift is also labelled "Alt", so it matches Alt entries as
            // well.
            if (_keyCuts.sCut.Count > 0 && keyData.ToString().Contains("Alt"))
            {
                if (keyData.ToString().Contains("Shift"))
                {
                    _cntl = "Alt + Shift";
                }
                else
                {
                    _cntl = "Alt";
                }

                try
                {
                    // The loop does not stop at the first match, so every entry with the same
                    // modifier and key gets inserted.
                    for (int i = 0; i < _keyCuts.sCut.Count; i++)
                    {
                        if (_keyCuts.sCut[i].cntl == _cntl && _keyCuts.sCut[i].key == _key[0])
                        {
                            // The caret is put one position after where it stood before the
                            // insertion, and the editor gets focus. Any exception ends the search
                            // and leaves the result as it is at that point.
                            int _p = WrtbSCTarget.SelectionStart;
                            WrtbSCTarget.InsertTerText(_keyCuts.sCut[i].symbol, true);
                            WrtbSCTarget.SelectionStart = _p + 1;
                            WrtbSCTarget.Focus();
                            handled = true;
                        }
                    }
                }
                catch { }
            }

            return handled;


        }


        /// <summary>
        /// Rebuilds the symbol buttons only when the toolbar becomes visible, not when it hides.
        /// </summary>
        private void toolStripSymbols_VisibleChanged(object sender, EventArgs e)
        {
            if (toolStripSymbols.Visible)
            {
                UpdateSymbolButtons();
            }
        }

        /// <summary>
        /// Opens a fresh, non-modal Insert Symbol window owned by the form. Any copy still showing
        /// is closed first, so only one is open at a time. Failures to close or open are ignored.
        /// </summary>
        private void btnInsertSymbol_Click(object sender, EventArgs e)
        {
            // inserts popup form
            try
            {
                try
                {
                    if (_inSymDialog != null && _inSymDialog.Visible) _inSymDialog.Close();
                }
                catch { }
                _inSymDialog = new InsertSymbolDialog(this);
                _inSymDialog.Show(this);
            }
            catch { }
        }

        /// <summary>
        /// Each symbol button's caption is the symbol itself, and it replaces the target editor's
        /// selection.
        /// </summary>
        private void btnSymbolButton_Click(object sender, EventArgs e)
        {
            // inserts to text
            this.WrtbSCTarget.SelectedText = ((ToolStripButton)sender).Text;
        }

        private void btnUndo_Click(object sender, EventArgs e)
        {
            this.Undo(sender, e);
        }

        private void btnRedo_Click(object sender, EventArgs e)
        {
            this.Redo(sender, e);
        }

        /// <summary>
        /// After the user confirms, every segment of the current document is flagged unfinished.
        /// Stats, highlighting, flag and unfinished indicators are then refreshed, even if no
        /// document was loaded.
        /// </summary>
        private void btnAllIncomplete_Click(object sender, EventArgs e)
        {
            // mark all sentneces undone
            if (ShowMessageBox("Do you want to mark all segments unfinished?", "Unfinished", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                if (_Documents != null && _Documents[_curDoc].Segments != null)
                {
                    for (int i = 0; i < _Documents[_curDoc].Segments.Count; i++)
                    {
                        _Documents[_curDoc].Segments[i].Unfinished = true;
                    }
                }
                UpdateUnfinishedStats();
                UpdateSentenceHighlight();
                CheckFlag();
                CheckUnfinished();
                ShowMessageBox("All segments have now been marked as unfinished.\n\nTo mark all segments as finished, click on the the green button\nwith the \"C\".", "Unfinished", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// The files window gets the enterprise settings and registration state. It is shown before
        /// LoadContent runs, and any exception in either step is reported as a server error.
        /// </summary>
        private void btnFluencyFlow_Click(object sender, EventArgs e)
        {
            try
            {
                FluencyFlowFiles _flow = new FluencyFlowFiles(_enterpriseSettings, _registered);    // creating object
                _flow.Show(this);
                _flow.LoadContent();
            }
            catch
            {
                MessageBox.Show(Form.ActiveForm ?? this, "An error occurred while trying to retrieve information from the server.", "Server Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shows a searching notice in the memory box, then requests online memory matches for the
        /// current segment's source with the document's source and target locales.
        /// </summary>
        private void btnMyMemory_Click(object sender, EventArgs e)
        {
            if (_Documents[_curDoc] != null && _Documents[_curDoc].Segments != null && _Documents[_curDoc].Segments.Count > 0)
            {
                rtbPhraseTM.Text = "Searching online resources...";

                // Get TMX from My Memory server
                GetMyMemoryTMX(_Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Source, this._Documents[_curDoc].SrcLocale, this._Documents[_curDoc].TarLocale);
            }
        }

        /// <summary>
        /// These toolbar jumps use the same guard as the Ctrl+Shift bracket keys. The
        /// previous-empty button scrolls with CheckScrollBackward.
        /// </summary>
        private void btnNextEmpty_Click(object sender, EventArgs e)
        {
            if (_Documents != null && _Documents.Count > 0 && _Documents[_curDoc].Segments.Count > 0)
            {
                ChangeCurrentSentence(CurrentSentenceSetterNextEmtpy, this.CheckScrollForward, 0, true);
            }
        }

        private void btnPreviousEmpty_Click(object sender, EventArgs e)
        {
            if (_Documents != null && _Documents.Count > 0 && _Documents[_curDoc].Segments.Count > 0)
            {
                ChangeCurrentSentence(CurrentSentenceSetterPrevEmtpy, this.CheckScrollBackward, 0, true);
            }
        }

        /// <summary>
        /// Sends a numeric command code to the target editor, then updates the checked state of the
        /// formatting buttons.
        /// </summary>
        private void btnStrikethrough_Click(object sender, EventArgs e)
        {
            WrtbSCTarget.Command = 651;
            CheckTargetButtonsChecked();
        }

        /// <summary>
        /// While any of the three background workers runs, nothing is saved. A warning is shown
        /// when the preview rendering or the machine-translation worker is the busy one.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (_Documents[_curDoc].Segments.Count > 0 && (initializeTranPreviewbackgroundWorker.IsBusy || mtBackgroundWorker.IsBusy || biMTBackgroundWorker.IsBusy))
            {
                if (initializeTranPreviewbackgroundWorker.IsBusy) ShowMessageBox("Please wait until Target Preview has finished rendering.", "Please Wait", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else if (mtBackgroundWorker.IsBusy) ShowMessageBox("Please wait until the machine translation process is complete.", "Please Wait", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }
            else if (_Documents[_curDoc].Segments.Count > 0)
            {
                // Copies the editor state into the document, saves it to its own path and records
                // that path in the recent-files list.
                UpdateCurrentDocument();
                _Documents[_curDoc].fileSaved = true;
                SaveDocument(_Documents[_curDoc], _Documents[_curDoc].FullPath, false);
                AddToRecent(_Documents[_curDoc].FullPath);
            }

        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            printToolStripMenuItem_Click(sender, e);
        }

        private void btnCut_Click(object sender, EventArgs e)
        {

            Cut(sender, e);
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            Copy(sender, e);
        }

        private void btnPaste_Click(object sender, EventArgs e)
        {
            Paste(sender, e);
        }

        /// <summary>
        /// A file is sent only when the recipient box has non-blank text. Otherwise the user gets a
        /// tip about filling in the "To:" box.
        /// </summary>
        private void btnChatSendFile_Click(object sender, EventArgs e)
        {
            if (txtChatFileUser.Text.Trim() != "") SendChatFile();
            else ShowMessageBox("Please indicate who you would like to send the file to in the \"To:\" box.", "Tip", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }


}
