/*
 * Handles the button, toolbar and key events of the main translation window. It covers chat
 * connection, moving text from the source, resource and memory panes into the target editor,
 * formatting and hyperlinks, segment navigation, marking segments complete or unfinished,
 * previews, and the embedded browser tabs. Most handlers first check that the current document,
 * `_Documents[_curDoc]`, has segments. Insertions into the target box `WrtbSCTarget` all follow
 * the same steps: clear the placeholder, insert at the caret, spell-check the inserted span, then
 * move the caret past it. Several handlers swallow every exception, so a failure leaves the form
 * unchanged without telling the user.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Web;
using System.Timers;
using System.Xml.Xsl;
using System.Speech.Synthesis;
using System.Speech.AudioFormat;
using NHunspell;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Fluency
{
    public partial class Form1 : Form, IDualDocSerchable
    {
        #region Misc
        /// <summary>
        /// Shows a fixed help text for the chat pane. It only displays a message and changes no
        /// state.
        /// </summary>
        private void btnChatHelp_Click(object sender, EventArgs e)
        {
            string msg;
            // The string is built with `\n` breaks so the message box shows these exact line
            // wraps.
            msg = "To begin using Chat, simply enter your username / nickname / callsign,\n" +
                  "select a room, and click connect. In order to talk with someone, you\n" +
                  "must be in the same room.\n\n" +
                  "To create a custom/private chat room, simply type the name of the room\n" +
                  "in the chat room box and notify those who you want to join, with the\n" +
                  "exact name of the room.\n\n" +
                  "To send a file to someone, enter their username in the \"To:\" box,\n" +
                  "click Send File, select the file, and click OK.";
            ShowMessageBox(msg, "Tip", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Toggles the chat connection. When disconnected it validates the nickname and connects.
        /// When connected it turns collaboration off and closes the link. Nothing happens if
        /// internet access is disabled in preferences.
        /// </summary>
        private void btnChatConnect_Click(object sender, EventArgs e)
        {
            try
            {
                // The `_disableInternet` check comes before everything else, so neither connecting
                // nor disconnecting can run while access is blocked.
                if (!_disableInternet)
                {
                    if (_chatConnected == false)
                    {
                        // A non-empty name without `#` connects. The two `else` branches split the
                        // rejected cases so the user gets the specific reason.
                        if (txtChatUser.Text != "" && !txtChatUser.Text.Contains("#"))
                            InitializeChatConnection();
                        else if (txtChatUser.Text == "")
                            ShowMessageBox("Please provide a chat room name (nickname)", "TIP", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        else if (txtChatUser.Text.Contains("#"))  //server uses the "#" for room/user names
                            ShowMessageBox("The \"#\" symbol is not allowed.", "TIP", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        // Collaboration is unchecked before the connection closes, so
                        // collaboration mode never stays on without a live chat link.
                        chkCollaborate.Checked = false;
                        CloseChatConnection("Disconnected at user's request.");
                    }
                }
                else
                    ShowMessageBox("All internet access has been disabled in Tools > Preferences.", "Internet Access Blocked", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch
            {
                //do nothing
            }
        }

        /// <summary>
        /// Sends the chat message when Enter is pressed in the message box.
        /// </summary>
        private void txtChatMessage_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)  //return key
            {
                SendChatMessage();
                // Marking the key handled stops the carriage return from also being typed into the
                // message box after sending.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Applies command code 652 to the target editor, then refreshes which formatting buttons
        /// show as checked.
        /// </summary>
        private void tsbSuperscript_Click(object sender, EventArgs e)
        {
            WrtbSCTarget.Command = 652;
            CheckTargetButtonsChecked();
        }

        /// <summary>
        /// Applies command code 653 to the target editor, then refreshes the checked state of the
        /// formatting buttons.
        /// </summary>
        private void tsbSubscript_Click(object sender, EventArgs e)
        {
            WrtbSCTarget.Command = 653;
            CheckTargetButtonsChecked();
        }

        /// <summary>
        /// Inserts the text highlighted in the phrase memory pane into the target editor at the
        /// caret. It needs a non-blank selection and a document with at least one segment;
        /// otherwise it shows a tip, but only when tips are enabled.
        /// </summary>
        private void btnSendTM_Click(object sender, EventArgs e)
        {
            if (WrtbSCTarget.Text.Trim() == TRAN_HERE || WrtbSCTarget.Text == "\n") //clear out place holder message and reset text direction
            {
                WrtbSCTarget.Text = "";
                WrtbSCTarget.RightToLeft = WrtbSCTarget.RightToLeftExpected;
            }

            // The caret is captured after the placeholder may have been cleared, so the offset is
            // valid for the text that remains.
            int initPosition = WrtbSCTarget.SelectionStart;

            //take highlighted text from translation memory
            if (rtbPhraseTM.SelectedText.Trim() != "" && _Documents[_curDoc].Segments.Count > 0)
            {
                // An empty target is replaced wholesale with the trimmed selection. A non-empty
                // target gets the untrimmed selection spliced in at the caret, so surrounding
                // spaces are kept between words.
                if (WrtbSCTarget.Text.Trim() == "")
                {
                    WrtbSCTarget.Text = rtbPhraseTM.SelectedText.Trim();
                }
                else
                {
                    string temptext = rtbPhraseTM.SelectedText;
                    // Assigning to `SelectedText` replaces any current selection in the target, or
                    // inserts at the caret if nothing is selected.
                    WrtbSCTarget.SelectedText = temptext;
                    SpellCheckHighlight(temptext, initPosition);
                    // Moves the caret to just after the inserted text. For example, a caret at 10
                    // and a 6-character insert leave the caret at 16, ready for further typing.
                    WrtbSCTarget.SelectionStart = initPosition + temptext.Length;
                }

                // Re-evaluates text direction, because the inserted phrase may change whether the
                // target should be right-to-left.
                CheckRightToLeft();
            }
            else
            {
                if (_showTips) ShowMessageBox("Please highlight text first.", CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Runs when the lower-right resource tab strip is clicked. It records which pane has focus
        /// and refocuses according to the selected tab.
        /// </summary>
        private void tabControlRes_Click(object sender, EventArgs e)
        {
            _curFocus = 7; //lower right pane focus
            // Only a click on the tab control itself acts. A click whose sender is some other type
            // leaves everything but `_curFocus` untouched.
            if (sender.GetType() == typeof(TabControl))
            {
                //if any of the dictionaries are selected then just refocus like normal
                if (((TabControl)sender).SelectedTab.Equals(tabGoogle) ||
                    ((TabControl)sender).SelectedTab.Equals(tabOnline) ||
                    ((TabControl)sender).SelectedTab.Equals(tabURL1) ||
                    ((TabControl)sender).SelectedTab.Equals(tabURL2) ||
                    ((TabControl)sender).SelectedTab.Equals(tabURL3) ||
                    ((TabControl)sender).SelectedTab.Equals(tabURL4) ||
                    ((TabControl)sender).SelectedTab.Equals(tabGoogleTranslate))
                {
                    // The browser-style tabs call `ResInt` with the second flag true. Every other
                    // tab except chat calls it with false.
                    ResInt(false, true);
                }
                else if (((TabControl)sender).SelectedTab.Equals(tabChat))
                {
                    // Restores the chat tab caption, which may have been changed elsewhere to
                    // signal activity.
                    tabChat.Text = "Collaboration";
                }
                else
                {
                    ResInt(false, false);
                }

                // Clearing `_lastCell` means the resource-to-target buttons that read it do
                // nothing until a cell is chosen again; their null access is swallowed by their
                // catch.
                _lastCell = null;
            }
        }

        /// <summary>
        /// Rebuilds the tab headings. Any exception is ignored, so the menu item never raises an
        /// error.
        /// </summary>
        private void ShowHideBrowserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                InitTabHeadings();
            }
            catch
            {
            }
        }

        private void btnGoogleBack_Click(object sender, EventArgs e)
        {
            //go back to most recent page
            webBrowserGoogle.GoBack();
        }

        private void btnGoogleForward_Click(object sender, EventArgs e)
        {
            //go forward to next page
            webBrowserGoogle.GoForward();
        }
        /// <summary>
        /// Stores the typed address in `_googleURL` before navigating, so the field keeps the last
        /// requested address even if navigation fails.
        /// </summary>
        private void btnGoogleGo_Click(object sender, EventArgs e)
        {
            //go to the URL in the urlGoogle textbox
            _googleURL = urlGoogle.Text;
            webBrowserGoogle.Navigate(_googleURL);
        }

        /// <summary>
        /// Stores the typed address in `_onlineDictURL` before navigating, in the same way as the
        /// search tab.
        /// </summary>
        private void btnOnlineGo_Click(object sender, EventArgs e)
        {
            //go to the URL in the urlOnline textbox
            _onlineDictURL = urlOnline.Text;
            webBrowserOnlineDict.Navigate(_onlineDictURL);
        }

        private void btnOnlineForward_Click(object sender, EventArgs e)
        {
            //go forward to next page
            webBrowserOnlineDict.GoForward();

        }
        private void btnOnlineBack_Click(object sender, EventArgs e)
        {
            //go back to most recent page
            webBrowserOnlineDict.GoBack();
        }

        /// <summary>
        /// With URLs unlocked, the typed address is saved into slot 1 of the current URL profile
        /// and the browser navigates to the stored value. With URLs locked, it navigates without
        /// changing the profile.
        /// </summary>
        private void btnMyURL1Go_Click(object sender, EventArgs e)
        {
            //if in URL link write mode, then let's take the new URL and store, else just navigate
            if (!_lockURLs)
            {
                // Writes into `_urlList.UrlProfiles[_urlList.CurrentProfile]`. `CurrentProfile`
                // must index an existing profile or this throws.
                _urlList.UrlProfiles[_urlList.CurrentProfile].Url1 = urlMyURL1.Text;
                MywebBrowserURL1.Navigate(_urlList.UrlProfiles[_urlList.CurrentProfile].Url1);
            }
            else
                MywebBrowserURL1.Navigate(urlMyURL1.Text);
        }

        private void btnMyURL1Forward_Click(object sender, EventArgs e)
        {
            //go forward to next page
            MywebBrowserURL1.GoForward();
        }

        private void btnMyURL1Back_Click(object sender, EventArgs e)
        {
            //go back to most recent page
            MywebBrowserURL1.GoBack();
        }

        /// <summary>
        /// Same store-then-navigate rule as slot 1, applied to slot 2 of the current profile.
        /// </summary>
        private void btnMyURL2Go_Click(object sender, EventArgs e)
        {
            //if in URL link write mode, then let's take the new URL and store, else just navigate
            if (!_lockURLs)
            {
                _urlList.UrlProfiles[_urlList.CurrentProfile].Url2 = urlMyURL2.Text;
                MywebBrowserURL2.Navigate(_urlList.UrlProfiles[_urlList.CurrentProfile].Url2);
            }
            else
                MywebBrowserURL2.Navigate(urlMyURL2.Text);
        }

        private void btnMyURL2Forward_Click(object sender, EventArgs e)
        {
            //go forward to next page
            MywebBrowserURL2.GoForward();
        }

        private void btnMyURL2Back_Click(object sender, EventArgs e)
        {
            //go back to most recent page
            MywebBrowserURL2.GoBack();
        }

        private void btnMyURL3Back_Click(object sender, EventArgs e)
        {
            //go back to most recent page
            MywebBrowserURL3.GoBack();
        }

        private void btnMyURL3Forward_Click(object sender, EventArgs e)
        {
            //go forward to next page
            MywebBrowserURL3.GoForward();
        }

        /// <summary>
        /// Same store-then-navigate rule, applied to slot 3 of the current profile.
        /// </summary>
        private void btnMyURL3Go_Click(object sender, EventArgs e)
        {
            //if in URL link write mode, then let's take the new URL and store, else just navigate
            if (!_lockURLs)
            {
                _urlList.UrlProfiles[_urlList.CurrentProfile].Url3 = urlMyURL3.Text;
                MywebBrowserURL3.Navigate(_urlList.UrlProfiles[_urlList.CurrentProfile].Url3);
            }
            else
                MywebBrowserURL3.Navigate(urlMyURL3.Text);
        }

        private void btnMyURL4Back_Click(object sender, EventArgs e)
        {
            //go back to most recent page
            MywebBrowserURL4.GoBack();
        }

        private void btnMyURL4Forward_Click(object sender, EventArgs e)
        {
            //go forward to next page
            MywebBrowserURL4.GoForward();
        }

        /// <summary>
        /// Same store-then-navigate rule, applied to slot 4 of the current profile.
        /// </summary>
        private void btnMyURL4Go_Click(object sender, EventArgs e)
        {
            //if in URL link write mode, then let's take the new URL and store, else just navigate
            if (!_lockURLs)
            {
                _urlList.UrlProfiles[_urlList.CurrentProfile].Url4 = urlMyURL4.Text;
                MywebBrowserURL4.Navigate(_urlList.UrlProfiles[_urlList.CurrentProfile].Url4);
            }
            else
                MywebBrowserURL4.Navigate(urlMyURL4.Text);
        }

        /// <summary>
        /// Advances to the next segment. It pairs the next-segment setter with the forward scroll
        /// check, which `ChangeCurrentSentence` invokes as part of the move.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            ChangeCurrentSentence(new CurrentSentenceSetter(CurrentSentenceSetterNext),
                new ChangeSentenceUnique(CheckScrollForward), 0, true);
        }
        /// <summary>
        /// Moves to the previous segment using the backward setter and backward scroll check.
        /// </summary>
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            ChangeCurrentSentence(new CurrentSentenceSetter(CurrentSentenceSetterPrev),
                new ChangeSentenceUnique(CheckScrollBackward), 0, true);
        }

        /// <summary>
        /// Reuses the Find menu handler so the button and the menu behave identically.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            findToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Opens spell checking for the current document if it has segments.
        /// </summary>
        private void btnSpellCheck_Click(object sender, EventArgs e)
        {
            if (_Documents[_curDoc].Segments.Count > 0)
            {
                // The document is marked unsaved before the dialog opens, because spell checking
                // may change the text and the save prompt must then trigger.
                _Documents[_curDoc].fileSaved = false;  //just in case it's spell checked
                SpellCheckBox();
            }
            else
                ShowMessageBox("Please open a document first", "Spellcheck", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Saves translation memories for the current document. `UpdateCurrentDocument` runs first
        /// so the document is brought up to date before the memories are written.
        /// </summary>
        private void btnSaveTMs_Click(object sender, EventArgs e)
        {
            // `Segments` is null-checked before `Count` is read, so a document with no segment
            // list shows the prompt instead of throwing.
            if (_Documents[_curDoc].Segments != null && _Documents[_curDoc].Segments.Count > 0)
            {
                UpdateCurrentDocument();
                SaveTMs();
            }
            else
            {
                ShowMessageBox("Please start or load a translation first",
                    "Save Translation Memories", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Opens a preview of the translation. The preview type is chosen by the button's current
        /// caption, and any caption other than the four listed falls through to the final branch.
        /// </summary>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            if (_Documents[_curDoc].Segments.Count > 0)
            {
                if (btnPreview.Text == "View Excel")
                {
                    try
                    {
                        // The inner `catch` turns any preview failure into a "not responding"
                        // message. The outer `catch` only sees exceptions thrown while showing
                        // that message.
                        try
						{
                            PreviewExcel();
						}
						catch
						{
                            ShowMessageBox("Excel is not responding to the request to\nshow the preview."
                                + "\n\nPlease try closing Excel and try again.",
                                "Excel Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
                    }
                    catch (Exception ex)
                    {
                        ShowMessageBox(ex.Message, "Excel Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else if (btnPreview.Text == "View Publisher")
                {
                    try
                    {
                        // Same two-level handling as the first branch: the inner `catch` reports
                        // an unresponsive application, the outer one reports anything else by its
                        // message.
                        try
                        {
                            PreviewPublisher();
                        }
                        catch
                        {
                            ShowMessageBox("Publisher is not responding to the request to\nshow the preview."
                                + "\n\nPlease try closing Publisher and try again.",
                                "Publisher Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    catch (Exception ex)
                    {
                        ShowMessageBox(ex.Message, "Publisher Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else if (btnPreview.Text == "View Webpage")
                {
                    // The webpage and XML previews run without a `try`, so their exceptions
                    // propagate to the caller.
                    PreviewWebPage();
                }
                else if (btnPreview.Text == "XML Preview")
                {
                    PreviewXML();
                }
                else    //must be PowerPoint
                {
                    try
                    {
                        // The inner `catch` swallows the preview failure, so the `EndUpdate` call
                        // after it still runs whether or not the preview succeeded.
                        try
                        {
                            PreviewPowerPoint();
                        }
                        catch
                        {
                            ShowMessageBox("PowerPoint is not responding to the request to\nshow the preview."
                                + "\n\nPlease try closing PowerPoint and try again.",
                                "PowerPoint Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        // Ends the batched update on the target preview box, so it repaints after
                        // the preview routine.
                        WrtbTargetPreview.EndUpdate();
                    }
                    catch (Exception ex)
                    {
                        ShowMessageBox(ex.Message, "PowerPoint Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else
            {
                string message = "Please start or load a translation first";
                ShowMessageBox(message, "Status", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Looks up the first term box's text in the resources with mode 1. Focus always returns to
        /// the target editor, even when the box is empty and no lookup runs.
        /// </summary>
        private void btnFind1_Click(object sender, EventArgs e)
        {
            if (txtFirst1.Text != "")
                Resource(txtFirst1.Text, 1, false, false);
            WrtbSCTarget.Focus();
        }

        /// <summary>
        /// Same as the first find button, using the second term box.
        /// </summary>
        private void btnFind2_Click(object sender, EventArgs e)
        {
            if (txtSecond1.Text != "")
                Resource(txtSecond1.Text, 1, false, false);
            WrtbSCTarget.Focus();
        }

        /// <summary>
        /// Same as the first find button, using the third term box.
        /// </summary>
        private void btnFind3_Click(object sender, EventArgs e)
        {
            if (txtThird1.Text != "")
                Resource(txtThird1.Text, 1, false, false);
            WrtbSCTarget.Focus();
        }

        /// <summary>
        /// Looks up the memory term box's text with mode 1. Unlike the other find buttons it leaves
        /// focus where it is.
        /// </summary>
        private void btnFindTM_Click(object sender, EventArgs e)
        {
            if (txtTM.Text != "")
                Resource(txtTM.Text, 1, false, false);
        }

        /// <summary>
        /// Sends the source selection to the resource lookup with mode 0, after clearing the target
        /// placeholder. `_currPane` is set to 1 before the lookup so the lookup can tell which pane
        /// it came from.
        /// </summary>
        private void btnStoR_Click(object sender, EventArgs e)
        {
            if (WrtbSCTarget.Text.Trim() == TRAN_HERE || WrtbSCTarget.Text == "\n") //clear out place holder message and reset text direction
            {
                WrtbSCTarget.Text = "";
                WrtbSCTarget.RightToLeft = WrtbSCTarget.RightToLeftExpected;
            }

            _currPane = 1;
            string strIn = WrtbSource.SelectedText.ToString();
            // An empty source selection skips the lookup, though the placeholder clearing and pane
            // change above have already happened.
            if (strIn != null && strIn != "")
                Resource(strIn, 0, false, false);
        }

        /// <summary>
        /// Copies the source selection into the target editor at the caret, spell-checks the
        /// inserted span, and leaves the caret after it.
        /// </summary>
        private void btnStoT_Click(object sender, EventArgs e)
        {
            if (WrtbSCTarget.Text.Trim() == TRAN_HERE || WrtbSCTarget.Text == "\n") //clear out place holder message and reset text direction
            {
                WrtbSCTarget.Text = "";
                WrtbSCTarget.RightToLeft = WrtbSCTarget.RightToLeftExpected;
            }

            int initPosition = WrtbSCTarget.SelectionStart;

            // If nothing is selected in the source, an empty string replaces any selected target
            // text and the caret stays at `initPosition`.
            WrtbSCTarget.SelectedText = WrtbSource.SelectedText;

            SpellCheckHighlight(WrtbSource.SelectedText, initPosition);
            // The length is read from `WrtbSource.SelectedText` again. This relies on the source
            // selection not changing during the insert. For example, a caret at 4 with a
            // 12-character selection moves to 16.
            WrtbSCTarget.SelectionStart = initPosition + WrtbSource.SelectedText.Length;

        }

        /// <summary>
        /// Copies the first machine term into the target through `_selection`, which
        /// `CopyToSCTarget` consumes. Any exception is discarded.
        /// </summary>
        private void btnRtoT1_Click(object sender, EventArgs e)
        {
            try
            {
                _selection = txtMTTerm1.Text;
                CopyToSCTarget();
            }
            catch
            {
                //do nothing
            }
        }

        /// <summary>
        /// Copies the selected text of the last clicked resource cell. When `_lastCell` is null the
        /// access throws, the catch absorbs it, and nothing is inserted.
        /// </summary>
        private void btnRtoT2_Click(object sender, EventArgs e)
        {
            try
            {
                _selection = _lastCell.SelectedText;
                CopyToSCTarget();
            }
            catch
            {
                //do nothing
            }
        }

        /// <summary>
        /// Identical to the previous handler. It also reads `_lastCell` and does nothing when no
        /// cell is set.
        /// </summary>
        private void btnRtoT3_Click(object sender, EventArgs e)
        {
            try
            {
                _selection = _lastCell.SelectedText;
                CopyToSCTarget();
            }
            catch
            {
                //do nothing
            }
        }

        /// <summary>
        /// Inserts translation memory text into the target at the caret. It prefers a selection in
        /// the memory list box and otherwise uses the single-entry memory term box.
        /// </summary>
        private void btnRtoTTM_Click(object sender, EventArgs e)
        {
            try
            {
                if (WrtbSCTarget.Text.Trim() == TRAN_HERE || WrtbSCTarget.Text == "\n") //clear out place holder message and reset text direction
                {
                    WrtbSCTarget.Text = "";
                    WrtbSCTarget.RightToLeft = WrtbSCTarget.RightToLeftExpected;
                }

                int initPosition = WrtbSCTarget.SelectionStart;

                string phraseTM;
                // An empty selection in `rtbTMBox` selects the fallback. The fallback's text may
                // itself be empty, and then nothing visible is inserted.
                if (rtbTMBox.SelectedText != "")   //take selected text in translation memory rich text box
                {
                    phraseTM = rtbTMBox.SelectedText;
                }
                else //take selected text from single-entry translation memory
                {
                    phraseTM = txtMTTerm2.Text;
                }

                WrtbSCTarget.SelectedText = phraseTM;

                SpellCheckHighlight(phraseTM, initPosition);
                // Moves the caret past the inserted phrase. For example, a caret at 0 with an
                // 8-character phrase ends at 8.
                WrtbSCTarget.SelectionStart = initPosition + phraseTM.Length;

                // Focus returns to the target so the user can keep typing immediately. The whole
                // sequence sits inside a `catch` that discards any error.
                WrtbSCTarget.Focus();
            }
            catch
            {
                //do nothing
            }
        }

        /// <summary>
        /// Applies command code 648 to the target editor, then refreshes the checked state of the
        /// formatting buttons.
        /// </summary>
        private void btnBold_Click(object sender, EventArgs e)
        {
            WrtbSCTarget.Command = 648;
            CheckTargetButtonsChecked();
        }

        /// <summary>
        /// Applies command code 650 to the target editor, then refreshes the formatting buttons.
        /// </summary>
        private void btnItalic_Click(object sender, EventArgs e)
        {
            WrtbSCTarget.Command = 650;
            CheckTargetButtonsChecked();
        }

        /// <summary>
        /// Applies command code 649 to the target editor, then refreshes the formatting buttons.
        /// </summary>
        private void btnUnderline_Click(object sender, EventArgs e)
        {
            WrtbSCTarget.Command = 649;
            CheckTargetButtonsChecked();
        }

        private void btnAddHyperlink_Click(object sender, EventArgs e)
        {
            //get highlighted text as it will become the hyperlink in text
            if (WrtbSCTarget.SelectedText.Trim() != "")
            {
                // `FindHyperlinks` runs before the dialog is created, because the dialog is built
                // from `sentHyperlinks`.
                FindHyperlinks();
                // Transparency is turned on only while the modal dialog is open and is switched
                // back off as soon as it closes.
                SetTransparency(true);
                Hyperlink link = new Hyperlink(sentHyperlinks);
                link.ShowDialog(this);
                SetTransparency(false);

                //have they entered a url?
                if (link.hAddress != "")
                {
                    //save highlighted text since only whole paragraphs can be hyperlinked
                    string s = WrtbSCTarget.SelectedText;
                    // The selection is removed and its saved text is passed to the insert call, so
                    // the link replaces the highlighted words rather than duplicating them.
                    WrtbSCTarget.SelectedText = "";  //you MUST delete this text first!
                    // The saved text becomes the visible link text and `link.hAddress` becomes its
                    // target. The 0 and true arguments are passed through unchanged.
                    WrtbSCTarget.TerInsertHyperlink(s, link.hAddress, 0, true);
                }
            }
            else
            {
                ShowMessageBox("Please highlight the text of the hyperlink in the Target Text box.",
                    "Hyperlink", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Toggles the timer and then refreshes the view modes with the flag set to true.
        /// </summary>
        private void btnPause_Click(object sender, EventArgs e)
        {
            ToggleTimer();

            ViewModes(true);
        }

        /// <summary>
        /// Jumps back to the previous unfinished segment. The `Enabled` check means invoking the
        /// handler while the button is disabled does nothing.
        /// </summary>
        private void tsbPrevUnfin_Click(object sender, EventArgs e)
        {
            if (tsbPrevUnfin.Enabled)
            {
                ChangeCurrentSentence(new CurrentSentenceSetter(CurrentSentenceSetterPrevUnfinished),
                    new ChangeSentenceUnique(CheckScrollBackward), 0, true);
            }
        }

        /// <summary>
        /// Jumps forward to the next unfinished segment, again only while its toolbar button is
        /// enabled.
        /// </summary>
        private void tsbNextUnfin_Click(object sender, EventArgs e)
        {
            if (tsbNextUnfin.Enabled)
            {
                ChangeCurrentSentence(new CurrentSentenceSetter(CurrentSentenceSetterNextUnfinished),
                    new ChangeSentenceUnique(CheckScrollForward), 0, true);
            }
        }

        /// <summary>
        /// Saves the current target text into the segment, propagates it to repeated source
        /// segments if requested, then flips the segment between unfinished and complete and
        /// refreshes highlights and statistics.
        /// </summary>
        private void btnUnfinished_Click(object sender, EventArgs e)
        {
            // Requires a segment list, non-empty source text and at least one segment. Otherwise
            // the user is asked to open a document.
            if (_Documents[_curDoc].Segments != null && _Documents[_curDoc].SrcText != "" && _Documents[_curDoc].Segments.Count > 0)
            {
                // `UpdateTranslation` returns the indices of segments sharing this source. One
                // index means no repetitions; more than one means repeats exist.
                List<int> dups = _Documents[_curDoc].Segments.UpdateTranslation(WrtbSCTarget.Text.ToString(), WrtbSCTarget.Rtf, rtbComments.Rtf, WrtbTargetPreview.Text.ToString(),
                    _Documents[_curDoc].Segments._sentenceCurr, _Documents[_curDoc].TarLocale); //add the text in the target box to the target language list
                // The prompt reports `Count - 1` repetitions. For example, three returned indices
                // produce "Fluency has found 2 source segment repetitions".
                if (dups.Count > 1)
                {
                    // In collaboration mode the prompt is skipped and repetitions are always
                    // updated. Otherwise they are updated only on Yes.
                    if (chkCollaborate.Checked || MessageBox.Show(Form.ActiveForm ?? this, "Fluency has found " + (dups.Count - 1) + " source segment repetitions in this document.\n" +
                        "Would you like to update the corresponding translations?", "Repetitions",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        _Documents[_curDoc].Segments.CheckOtherSentences(WrtbSCTarget.Rtf, _Documents[_curDoc].Segments._sentenceCurr,
                            _Documents[_curDoc].TarLocale, WrtbSCTarget.Text.ToString(), true);
                        // Every returned index, including the current segment, gets its preview
                        // refreshed after `CheckOtherSentences` copies the translation.
                        for (int j = 0; j < dups.Count; j++)  //update each of the duplicates
                            UpdateTargetPreview(dups[j]);
                    }
                    else
                    {
                        UpdateTargetPreview(_Documents[_curDoc].Segments._sentenceCurr);                       
                    }
                }
                else if (dups.Count > 0) //just a regular update of a current sentence
                {
                    UpdateTargetPreview(_Documents[_curDoc].Segments._sentenceCurr);
                }

                //toggle unfinished
                if (_Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Unfinished == false)
                {
                    _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Unfinished = true;

                    if (_accessibilityMode)
                        SpeakText("Segment marked incomplete");
                }
                else if (_Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Unfinished == true)
                {
                    _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Unfinished = false;

                    if (_accessibilityMode)
                        SpeakText("Segment marked complete");
                }

                //update highlight
                UpdateUnfinishedStats();
                // Highlights, the flag and the unfinished state are refreshed after the stats, so
                // each one reflects the toggled value.
                UpdateSentenceHighlight();
                CheckFlag();
                CheckUnfinished();

                //return focus to target textbox and reset background color for new sentence
                WrtbSCTarget.Focus();
                // Resets the tracked background colour to white for the next segment edit.
                _curBackColor = Color.White;
            }
            else
            {
                string message = "Please open a document first.";
                ShowMessageBox(message, "Mark Unfinished", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// After confirmation, marks every segment of the current document complete. The current
        /// target text is saved first, and repetitions are propagated after the flags are cleared.
        /// </summary>
        private void btnAllFinished_Click(object sender, EventArgs e)
        {
            if (_Documents[_curDoc].Segments != null && _Documents[_curDoc].Segments.Count > 0)
            {
                if (ShowMessageBox("This will mark all segments as complete. Do you want to continue?", "All Complete",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // The current translation is saved before the loop, so the edit in progress is
                    // not lost when highlights are cleared.
                    List<int> dups = _Documents[_curDoc].Segments.UpdateTranslation(WrtbSCTarget.Text.ToString(), WrtbSCTarget.Rtf, rtbComments.Rtf, WrtbTargetPreview.Text.ToString(),
                        _Documents[_curDoc].Segments._sentenceCurr, _Documents[_curDoc].TarLocale);
                    ClearAllHighlight();

                    for (int i = 0; i < _Documents[_curDoc].Segments.Count; i++)
                    {
                        // The unfinished counter is decremented only for segments that were
                        // unfinished and only while it is above zero, so it cannot go negative.
                        // For example, 3 unfinished segments with the counter at 3 bring it to 0.
                        if (_Documents[_curDoc].Segments[i].Unfinished && _Documents[_curDoc].Segments._unfinishedSentence > 0)
                        {
                            _Documents[_curDoc].Segments._unfinishedSentence--;
                        }
                        // Every segment is set to finished, whether or not it was counted.
                        _Documents[_curDoc].Segments[i].Unfinished = false; //set all to finished
                    }
                    if (_accessibilityMode)
                        SpeakText("All segments marked complete");

                    //update highlight
                    UpdateSentenceHighlight();
                    CheckUnfinished();
                    CheckFlag();
                    UpdateStats(false);

                    // Dagger highlighting is redrawn in both the source and target preview boxes
                    // once the flags have changed.
                    HighlightDaggers(WrtbSource, false, true);
                    HighlightDaggers(WrtbTargetPreview, false, true);

                    DoTermHighlight();

                    WrtbSource.Update();

                    // Repetitions are handled as in the single-segment toggle, but only after all
                    // segments have been marked complete.
                    if (dups.Count > 1)
                    {
                        if (chkCollaborate.Checked || MessageBox.Show(Form.ActiveForm ?? this, "Fluency has found " + (dups.Count - 1) + " source segment repetitions in this document.\n" +
                            "Would you like to update the corresponding translations?", "Repetitions",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            _Documents[_curDoc].Segments.CheckOtherSentences(WrtbSCTarget.Rtf, _Documents[_curDoc].Segments._sentenceCurr,
                                _Documents[_curDoc].TarLocale, WrtbSCTarget.Text.ToString(), true);
                            for (int j = 0; j < dups.Count; j++)  //update each of the duplicates
                                UpdateTargetPreview(dups[j]);
                        }
                        else
                        {
                            UpdateTargetPreview(_Documents[_curDoc].Segments._sentenceCurr);
                        }
                    }
                    else if (dups.Count > 0) //just a regular update of a current sentence
                    {
                        UpdateTargetPreview(_Documents[_curDoc].Segments._sentenceCurr);
                    }
                }
            }
        }
        #endregion
        #region Browser Pane Code
        /// <summary>
        /// Pressing Enter in URL box 1 acts as its Go button. Suppressing the key stops it from
        /// reaching the text box as a keypress.
        /// </summary>
        private void urlMyURL1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnMyURL1Go_Click(sender, e);
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Pressing Enter in URL box 2 triggers its Go handler and suppresses the key.
        /// </summary>
        private void urlMyURL2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnMyURL2Go_Click(sender, e);
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Pressing Enter in URL box 3 triggers its Go handler and suppresses the key.
        /// </summary>
        private void urlMyURL3_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnMyURL3Go_Click(sender, e);
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Pressing Enter in URL box 4 triggers its Go handler and suppresses the key.
        /// </summary>
        private void urlMyURL4_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnMyURL4Go_Click(sender, e);
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Pressing Enter in the search address box navigates, like its Go button.
        /// </summary>
        private void urlGoogle_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnGoogleGo_Click(sender, e);
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Pressing Enter in the online dictionary address box navigates, like its Go button.
        /// </summary>
        private void urlOnline_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnOnlineGo_Click(sender, e);
                e.SuppressKeyPress = true;
            }
        }

        #endregion
    }
}
