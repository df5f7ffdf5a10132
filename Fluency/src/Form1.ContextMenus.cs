/*
 * Context-menu and menu handlers for the main window. They format the target editor and the target
 * preview, and move one pane at a time into a shared floating form and back. They send text
 * selected in the TM, concordance, resource, chat and terminology views to the term base, the
 * auto-text list or the target editor. They also run the TM scan, currency and unit conversion,
 * the segmentation dialogs and project settings. The dock handlers share the _windUndock flag and
 * the _undocked form, and _undocked_FormClosing undoes what they did. Currency conversion runs in
 * two steps that share _ConvNum, srcCur and tarCur: the click handler parses and starts an
 * asynchronous rate request, and con_ConversionRateCompleted writes the converted amount.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Security.Principal;
using System.Web.Services;
using LateBindingApi.Core;
using FileAssociations;
using System.Xml.XPath;
using System.Speech.Recognition;
using System.Speech.Synthesis;
using System.Linq;

using Microsoft.Win32;
using System.Deployment.Application;
using Conversions;
using System.Web;
using System.Runtime.Remoting.Contexts;

namespace Fluency
{
    public partial class Form1 : Form, IDualDocSerchable
    {
        #region Event handler/related functions

        #region TextPreview Menu

        /// <summary>
        /// Changes the foreground colour of the text selected in the target preview. It is refused
        /// while collaborating, and it needs a selection that holds more than whitespace.
        /// </summary>
        private void contextTPChangeTextColor_Click(object sender, System.EventArgs e)
        {
            // The collaboration check comes first, so no colour dialog opens while collaborating.
            if (chkCollaborate.Checked)
            {
                ShowMessageBox("This option is not available while collaborating.", "Not Available While Collaborating",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // A selection made only of spaces or line breaks trims to "" and is treated as no
            // selection, so the warning below is shown instead.
            if (WrtbTargetPreview.SelectedText.Trim() != "")
            {
                //Get color color dialog
                ColorDialog clrDialog = new ColorDialog();

                //Show Dialog box for color changes
                // The colour is applied only when the dialog is confirmed with OK.
                if (clrDialog.ShowDialog(this) != DialogResult.OK)
                    return;
                Color clrDialogColor = clrDialog.Color;

                //Set text color
                WrtbTargetPreview.SetTerColor(clrDialogColor, true);
            }
            else
            {
                ShowMessageBox("Please highlight text to change the color", "Text Color",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Same flow as the foreground handler above, but the chosen colour goes to SetTerBkColor
        /// and becomes the background of the preview selection.
        /// </summary>
        private void contextTPTextBKcolor_Click(object sender, System.EventArgs e)
        {
            if (chkCollaborate.Checked)
            {
                ShowMessageBox("This option is not available while collaborating.", "Not Available While Collaborating",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Whitespace-only selections fall through to the warning, as in the foreground
            // handler.
            if (WrtbTargetPreview.SelectedText.Trim() != "")
            {
                //Get background color colordialog
                ColorDialog clrDialog = new ColorDialog();

                //Show Dialog box for background color changes
                if (clrDialog.ShowDialog(this) != DialogResult.OK)
                    return;
                Color clrDialogColor = clrDialog.Color;

                //Set text background color
                WrtbTargetPreview.SetTerBkColor(clrDialogColor, true);
            }
            else
            {
                ShowMessageBox("Please highlight text to change the background color", "Background Color",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region Source Undock/dock

        /// <summary>
        /// Undocks the source editor, or docks it again. _windUndock is shared by all dock
        /// handlers, so only one pane can float at a time. The clicked item's text switches to
        /// "Dock"; clicking it again closes _undocked, and its FormClosing handler puts the pane
        /// back. A different item clicked while something floats still reads "Undock" and only gets
        /// the notice.
        /// </summary>
        private void dockSource_Click(object sender, System.EventArgs e)
        {
            if (!_windUndock)
            {
                //Reinitialize undock panel if needed.
                if (_undocked.IsDisposed)
                {
                    // A form opened with Show is disposed when it closes, so a fresh floating form
                    // is built after each close. Both handlers must be attached again: FormClosing
                    // redocks the pane and SizeChanged rearranges the resources layout.
                    _undocked = new Form();
                    _undocked.Icon = this.Icon;
                    _undocked.FormClosing += new FormClosingEventHandler(_undocked_FormClosing);
                    _undocked.SizeChanged += new EventHandler(ResPane_SizeChanged);
                }

                // A WinForms control has only one parent, so adding WrtbSource here takes it out
                // of splitWork.Panel1. Collapsing that panel then hides the empty space.
                _undocked.Controls.Add(WrtbSource);
                _undocked.Text = "Source Text";
                splitWork.Panel1Collapsed = true;
                (sender as ToolStripMenuItem).Text = "Dock";
                // The flag is set before Show, so any dock click made after this point takes the
                // Dock or notice branch.
                _windUndock = true;
                // The main form is passed as owner, so the floating pane belongs to it.
                _undocked.Show(this);
            }
            else if ((sender as ToolStripMenuItem).Text == "Dock")//If there is already undocked window, close it.
            {
                _undocked.Close();
            }
            else
            {
                ShowMessageBox("Only one pane may be undocked at a time", "Notice",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Rearranges the resources pane to fit the floating window. This only happens when
        /// splitResources is the undocked control. A wider window sets both splitters side by side;
        /// a taller one stacks them. A square window changes nothing.
        /// </summary>
        void ResPane_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                //Change orientation of resource and tm panels
                object cntrl = _undocked.Controls[0];
                // The floating form holds one control, so Controls[0] tells which pane it holds.
                // Any exception, such as an empty Controls collection or a splitter distance out
                // of range, is swallowed by the catch below.
                if (cntrl.Equals(splitResources))
                {
                    if (_undocked.Width > _undocked.Height)
                    {
                        // The flip only happens when the current orientation doesn't match, so a
                        // resize that keeps the same shape does not reset the splitters each time.
                        if (splitGlossandTMs.Orientation == Orientation.Horizontal)
                        {
                            splitResources.Orientation = Orientation.Vertical;
                            // Example: a 900-pixel-wide splitResources gets its splitter at 450,
                            // giving each side half.
                            splitResources.SplitterDistance = (splitResources.Size.Width / 2);

                            splitGlossandTMs.Orientation = Orientation.Vertical;
                            splitGlossandTMs.SplitterDistance = (splitGlossandTMs.Size.Width / 2);
                        }
                    }
                    else if (_undocked.Width < _undocked.Height)
                    {
                        if (splitGlossandTMs.Orientation == Orientation.Vertical)
                        {
                            splitResources.Orientation = Orientation.Horizontal;
                            // The first panel gets more than half of the height. Example: a height
                            // of 900 gives (int)(900 / 1.8) = 500.
                            splitResources.SplitterDistance = (int)((double)splitResources.Size.Height / 1.8);

                            splitGlossandTMs.Orientation = Orientation.Horizontal;
                            splitGlossandTMs.SplitterDistance = (splitGlossandTMs.Size.Height / 2);
                        }
                    }
                }
            }
            catch { }

        }
        #endregion

        #region Target Undock/dock

        /// <summary>
        /// Undocks the target editor group splitTarComment. Without swapped panes it sits in
        /// splitTarget.Panel2, so that panel collapses. When panes are swapped, it sits in Panel1
        /// and Panel1 collapses, matching how _undocked_FormClosing lays them back.
        /// </summary>
        private void dockTarget_Click(object sender, System.EventArgs e)
        {
            if (!_windUndock)
            {
                //Reinitialize undock panel if needed.
                if (_undocked.IsDisposed)
                {
                    _undocked = new Form();
                    _undocked.Icon = this.Icon;
                    _undocked.FormClosing += new FormClosingEventHandler(_undocked_FormClosing);
                    _undocked.SizeChanged += new EventHandler(ResPane_SizeChanged);
                }

                _undocked.Controls.Add(splitTarComment);
                _undocked.Text = "Target Text";

                // The panel chosen here must be the one that held splitTarComment. Collapsing the
                // other one would hide the preview instead.
                if (!swapDisplayPanesToolStripMenuItem.Checked)
                    splitTarget.Panel2Collapsed = true;
                else
                    splitTarget.Panel1Collapsed = true;
                (sender as ToolStripMenuItem).Text = "Dock";
                _windUndock = true;
                _undocked.Show(this);
            }
            else if ((sender as ToolStripMenuItem).Text == "Dock")//If there is already undocked window, close it.
            {
                _undocked.Close();
            }
            else
            {
                ShowMessageBox("Only one pane may be undocked at a time", "Notice",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Undocks the target preview container toolStripContainerTP. Without swapped panes it
        /// lives in splitTarget.Panel1, which is collapsed; with swapped panes Panel2 is collapsed.
        /// </summary>
        private void dockTP_Click(object sender, System.EventArgs e)
        {
            if (!_windUndock)
            {
                //Reinitialize undock panel if needed.
                if (_undocked.IsDisposed)
                {
                    _undocked = new Form();
                    _undocked.Icon = this.Icon;
                    _undocked.FormClosing += new FormClosingEventHandler(_undocked_FormClosing);
                    _undocked.SizeChanged += new EventHandler(ResPane_SizeChanged);
                }

                // Moving the container here removes it from splitTarget. _undocked_FormClosing
                // later clears and rebuilds both panels of splitTarget.
                _undocked.Controls.Add(toolStripContainerTP);
                if (!swapDisplayPanesToolStripMenuItem.Checked)
                    splitTarget.Panel1Collapsed = true;
                else
                    splitTarget.Panel2Collapsed = true;
                _undocked.Text = "Target Preview";
                (sender as ToolStripMenuItem).Text = "Dock";
                _windUndock = true;
                _undocked.Show(this);
            }
            else if ((sender as ToolStripMenuItem).Text == "Dock")//If there is already undocked window, close it.
            {
                _undocked.Close();
            }
            else
            {
                ShowMessageBox("Only one pane may be undocked at a time", "Notice",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion

        #region Resource Undock/dock

        /// <summary>
        /// Undocks the whole resources area splitResources from splitMaster.Panel2. The concordance
        /// and terminology Undock items also route here, passing their own menu item as sender, so
        /// that item is the one whose text becomes "Dock".
        /// </summary>
        private void dockResource_Click(object sender, System.EventArgs e)
        {
            if (!_windUndock)
            {
                //Reinitialize undock panel if needed.
                if (_undocked.IsDisposed)
                {
                    _undocked = new Form();
                    _undocked.Icon = this.Icon;
                    _undocked.FormClosing += new FormClosingEventHandler(_undocked_FormClosing);
                    _undocked.SizeChanged += new EventHandler(ResPane_SizeChanged);
                }

                _undocked.Controls.Add(splitResources);
                splitMaster.Panel2Collapsed = true;
                _undocked.Text = "Resources";

                // The grow buttons stay disabled while the resources float. _undocked_FormClosing
                // enables them again when the pane returns.
                btnGoogleGrow.Enabled = false;
                btnMyURL1Grow.Enabled = false;
                btnMyURL2Grow.Enabled = false;
                btnMyURL3Grow.Enabled = false;
                btnMyURL4Grow.Enabled = false;
                btnOnlineGrow.Enabled = false;
                (sender as ToolStripMenuItem).Text = "Dock";

                _windUndock = true;
                _undocked.Show(this);
            }
            else if ((sender as ToolStripMenuItem).Text == "Dock")//If there is already undocked window, close it.
            {
                (sender as ToolStripMenuItem).Text = "Undock";
                // The text is reset before closing, but _undocked_FormClosing also sets all five
                // dock items back to "Undock".
                _undocked.Close();
            }
            else
                ShowMessageBox("Only one pane may be undocked at a time", "Notice",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion

        #region TM Rich Text box stuff
        /// <summary>
        /// Forwards to the shared Copy handler with the same sender and arguments.
        /// </summary>
        private void contextTMCopy_Click(object sender, System.EventArgs e)
        {
            Copy(sender, e);
        }

        private void contextTMAddToDB_Click(object sender, System.EventArgs e)
        {
            // Uses the TM box selection as the source term and the target editor selection as its
            // translation. Any failure while adding is ignored.
            try { AddTermTrackTerm(rtbTMBox.SelectedText, WrtbSCTarget.SelectedText); }
            catch { }
        }

        private void contextTMaddToAutoText_Click(object sender, System.EventArgs e)
        {
            AddToAutoText(sender, e);
        }

        /// <summary>
        /// Opens the TM entry under the mouse for editing. This only runs when not connected to the
        /// TM and term server. Nothing happens while _mouseCharPosition is negative.
        /// </summary>
        private void contextMenuTMEditTU_Click(object sender, System.EventArgs e)
        {
            if (!_enterpriseSettings._tmAndTermServer)
            {
                try
                {
                    if (_mouseCharPosition > -1)
                    {
                        // GetTMPos picks the index into _stdSearchResults.tmItems. An index out of
                        // range throws, and the catch below ends the handler quietly.
                        int iTMnum = GetTMPos();

                        TMX oTMX = new TMX();
                        oTMX.Id = _stdSearchResults.tmItems[iTMnum].id;
                        oTMX.Pair = _stdSearchResults.tmItems[iTMnum].pair;

                        // GetTMX fills the TMX from its Id and Pair. Only a result whose Id is not
                        // negative is opened.
                        oTMX = GetTMX(oTMX);
                        if (oTMX.Id > -1 && !_enterpriseSettings._tmAndTermServer)
                        {
                            // The TM list is refreshed after the modal editor closes, so the
                            // edited unit shows up.
                            ShowWindowDialog(new TMEdit(this, oTMX));
                            btnRefreshTMs_Click(sender, e);
                        }
                        else if (_enterpriseSettings._tmAndTermServer)
                            ShowMessageBox("Directly editing a translation unit is supported while\nconnected to the server.", "Option Not Allowed",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                catch { }
            }
            else
            {
                ShowMessageBox("This option is not available when connected to a server.", "Option Not Allowed",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion

        #region Source text rich text box events

        private void contextSourceEditSourceText_Click(object sender, System.EventArgs e)
        {
            // Forwards to the Edit Source Text menu handler.
            editSourceTextToolStripMenuItem_Click(sender, e);
        }

        private void contextSourceAddAutoText_Click(object sender, System.EventArgs e)
        {
            AddToAutoText(sender, e);
        }

        private void contextSourceAddTerm_Click(object sender, System.EventArgs e)
        {
            // The source editor selection becomes the term, and the target editor selection its
            // translation. Errors are swallowed.
            try { AddTermTrackTerm(WrtbSource.SelectedText, WrtbSCTarget.SelectedText); }
            catch { }
        }
        #endregion

        #region Target text rich text box events

        private void ContextTargetAddToAutoText_Click(object sender, System.EventArgs e)
        {
            AddToAutoText(sender, e);
        }

        private void contextTargetAddTerm_Click(object sender, System.EventArgs e)
        {
            // Same pairing as the source menu: source editor selection as term, target editor
            // selection as translation, not the other way round.
            try { AddTermTrackTerm(WrtbSource.SelectedText, WrtbSCTarget.SelectedText); }
            catch { }
        }

        private void contextTargetPreviewAddTerm_Click(object sender, System.EventArgs e)
        {
            // Here the translation comes from the target preview selection, not from the target
            // editor.
            try { AddTermTrackTerm(WrtbSource.SelectedText, WrtbTargetPreview.SelectedText); }
            catch { }
        }

        /// <summary>
        /// Changes the font of the target editor. This only runs when a document with at least one
        /// segment is loaded. With no selection, the whole text is selected, so the change covers
        /// all of it. The current effective font seeds the dialog, and only the parts the user
        /// changed are written back.
        /// </summary>
        private void contextTargetFont_Click(object sender, System.EventArgs e)
        {
            if (_Documents.Count != 0 && _Documents[_curDoc].Segments.Count > 0)
            {
                if (_showTips)
                    ShowMessageBox("Font changes made here will not affect the Target Preview.", "Font Changes", MessageBoxButtons.OK, MessageBoxIcon.Information);

                try
                {
                    // An empty selection is widened to the whole text.
                    if (WrtbSCTarget.SelectedText == "")
                        WrtbSCTarget.SelectAll();

                    FontDialog fntDialog = new FontDialog();
                    int iEffFont = WrtbSCTarget.TerGetEffectiveFont();

                    string fontName; int fontSize; int fontStyle;
                    WrtbSCTarget.GetFontInfo(iEffFont, out fontName, out fontSize, out fontStyle);

                    //FontStyle is the structure used to store bold and italic attributes. This structure was chosen rather than integers for their possible values - 1 and 3 (1='FOB' and 3='FOBI' where F=font O=outline B=bold I=italic)- which would be difficult to keep track of and modify if other styles were added to the program.
                    FontStyle style = FontStyle.Regular;

                    // The style value is a bit mask: 2 is bold, 1 underline, 4 italic, 8
                    // strikeout. Example: 6 gives Bold and Italic, and 3 gives Bold and Underline.
                    int styleB = fontStyle & 2;
                    if (styleB != 0)
                        style = FontStyle.Bold;

                    int styleU = fontStyle & 1;
                    if (styleU != 0)
                        style |= FontStyle.Underline;

                    int styleI = fontStyle & 4;
                    if (styleI != 0)
                        style |= FontStyle.Italic;

                    int styleS = fontStyle & 8;
                    if (styleS != 0)
                        style |= FontStyle.Strikeout;

                    Font iFont = new Font(fontName, (float)fontSize, style);

                    //Set dialog font to current font of document
                    fntDialog.Font = iFont;

                    //Show Dialog box
                    fntDialog.ShowDialog(this);

                    // The name and size are applied only when they differ from what the editor
                    // reported.
                    if (fontName != fntDialog.Font.Name)
                        WrtbSCTarget.SetTerFont(fntDialog.Font.Name, true);
                    if (fntDialog.Font.Size != fontSize)
                        WrtbSCTarget.SetTerPointSize((int)fntDialog.Font.Size, true);
                    // When the style differs, each of the four attributes is written explicitly,
                    // using the same bit values as the decoding above.
                    if ((int)fntDialog.Font.Style != fontStyle)
                    {
                        bool _bold = ((fntDialog.Font.Style & FontStyle.Bold) != 0);
                        WrtbSCTarget.SetTerCharStyle(2, _bold, false);

                        bool _under = ((fntDialog.Font.Style & FontStyle.Underline) != 0);
                        WrtbSCTarget.SetTerCharStyle(1, _under, false);

                        bool _ital = ((fntDialog.Font.Style & FontStyle.Italic) != 0);
                        WrtbSCTarget.SetTerCharStyle(4, _ital, false);

                        bool _strk = ((fntDialog.Font.Style & FontStyle.Strikeout) != 0);
                        WrtbSCTarget.SetTerCharStyle(8, _strk, true);
                    }

                    // After formatting, the selection collapses to the start and the control's own
                    // Font is set to the chosen font.
                    WrtbSCTarget.Select(0, 0);
                    WrtbSCTarget.Font = fntDialog.Font;
                }
                catch (Exception returned)
                {
                    // The error text is checked case-insensitively for "truetype". Only that case
                    // shows a warning; every other exception is dropped.
                    if (returned.ToString().ToLower().Contains("truetype"))
                        ShowMessageBox("Only True type fonts are supported in this window.", "Warning",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Sets the foreground colour in the target editor. An empty selection is widened to the
        /// whole text first. If the whole text is only whitespace, nothing happens and no message
        /// is shown.
        /// </summary>
        private void contextTargetChangeTextColor_Click(object sender, System.EventArgs e)
        {
            if (_showTips)
                ShowMessageBox("Color changes made here will not affect the Target Preview.", "Font Changes", MessageBoxButtons.OK, MessageBoxIcon.Information);

            if (WrtbSCTarget.SelectedText == "")
                WrtbSCTarget.SelectAll();

            if (WrtbSCTarget.SelectedText.Trim() != "")
            {
                //Show Dialog box for color changes
                ColorDialog clrDialog = new ColorDialog();
                // Cancelling the dialog leaves the text unchanged.
                if (clrDialog.ShowDialog(this) != DialogResult.OK)
                    return;
                Color clrDialogColor = clrDialog.Color;

                //Set text color
                WrtbSCTarget.SetTerColor(clrDialogColor, true);

            }
        }

        /// <summary>
        /// Background version of the colour handler above. It uses the same tip, the same
        /// select-all on an empty selection, and the same silent skip for whitespace-only text.
        /// </summary>
        private void contextTargetChangeTextBackroundColor_Click(object sender, System.EventArgs e)
        {
            if (_showTips)
                ShowMessageBox("Color changes made here will not affect the Target Preview.", "Font Changes", MessageBoxButtons.OK, MessageBoxIcon.Information);

            if (WrtbSCTarget.SelectedText == "")
                WrtbSCTarget.SelectAll();

            if (WrtbSCTarget.SelectedText.Trim() != "")
            {
                //Show Dialog box for background color changes
                ColorDialog clrDialog = new ColorDialog();
                if (clrDialog.ShowDialog(this) != DialogResult.OK)
                    return;
                Color clrDialogColor = clrDialog.Color;

                //Set text background color
                WrtbSCTarget.SetTerBkColor(clrDialogColor, true);

            }
        }
        #endregion

        #region Resource Data Grid Stuff
        private void contextResourcesCopy_Click(object sender, System.EventArgs e)
        {
            // Forwards to the shared Copy handler.
            Copy(sender, e);
        }

        /// <summary>
        /// Inserts text from whichever resource view has focus into the target editor, replacing
        /// its selection. The grids are checked in order: first, second, then third. The first
        /// selected cell's value is trimmed before insertion. The chat log selection is inserted as
        /// it is, without trimming.
        /// </summary>
        private void contextResourcesInsertSelected_Click(object sender, System.EventArgs e)
        {
            string text = "";
            if (dgvFirst2.Focused && dgvFirst2.SelectedCells != null && dgvFirst2.SelectedCells.Count > 0)
            {
                text = dgvFirst2.SelectedCells[0].Value.ToString().Trim();
                WrtbSCTarget.SelectedText = text;
            }
            else if (dgvSecond2.Focused && dgvSecond2.SelectedCells != null && dgvSecond2.SelectedCells.Count > 0)
            {
                text = dgvSecond2.SelectedCells[0].Value.ToString().Trim();
                WrtbSCTarget.SelectedText = text;
            }
            else if (dgvThird2.Focused && dgvThird2.SelectedCells != null && dgvThird2.SelectedCells.Count > 0)
            {
                text = dgvThird2.SelectedCells[0].Value.ToString().Trim();
                WrtbSCTarget.SelectedText = text;
            }
            else if (rtbChatLog.Focused)
            {
                WrtbSCTarget.SelectedText = rtbChatLog.SelectedText;
            }
        }

        /// <summary>
        /// Adds the focused view's text to the term base with an empty translation. It draws on the
        /// three grids, the chat log selection or the TM box selection, in that order. Any failure,
        /// such as a null cell value, is swallowed.
        /// </summary>
        private void contextResourcesAddTerm_Click(object sender, System.EventArgs e)
        {
            try
            {
                string text = "";
                if (dgvFirst2.Focused && dgvFirst2.SelectedCells != null && dgvFirst2.SelectedCells.Count > 0)
                {
                    text = dgvFirst2.SelectedCells[0].Value.ToString();
                    AddTermTrackTerm(text, "");
                }
                else if (dgvSecond2.Focused && dgvSecond2.SelectedCells != null && dgvSecond2.SelectedCells.Count > 0)
                {
                    text = dgvSecond2.SelectedCells[0].Value.ToString();
                    AddTermTrackTerm(text, "");
                }
                else if (dgvThird2.Focused && dgvThird2.SelectedCells != null && dgvThird2.SelectedCells.Count > 0)
                {
                    text = dgvThird2.SelectedCells[0].Value.ToString();
                    AddTermTrackTerm(text, "");
                }
                else if (rtbChatLog.Focused)
                {
                    AddTermTrackTerm(rtbChatLog.SelectedText, "");
                }
                else if (rtbTMBox.Focused)
                {
                    AddTermTrackTerm(rtbTMBox.SelectedText, "");
                }
            }
            catch { }
        }

        private void contextResourcesAddAutoText_Click(object sender, System.EventArgs e)
        {
            AddToAutoText(sender, e);
        }
        #endregion

        #region TM Concordance
        private void contextMenuConcordanceCopy_Click(object sender, System.EventArgs e)
        {
            // Forwards to the shared Copy handler.
            Copy(sender, e);
        }

        private void contextMenuConcordanceInsert_Click(object sender, System.EventArgs e)
        {
            // Replaces the target editor selection with the concordance selection, which may be
            // empty.
            WrtbSCTarget.SelectedText = rtbTMBox.SelectedText;
        }

        /// <summary>
        /// Opens the concordance entry under the mouse for editing. This only works when not
        /// connected to the server. The entry index is found by counting the headers that follow
        /// the mouse position.
        /// </summary>
        private void contextMenuConcordanceEdit_Click(object sender, System.EventArgs e)
        {
            if (!_enterpriseSettings._tmAndTermServer)
            {
                // Matches a line break followed by a bracketed number, for example "\n[12]".
                Regex rx = new Regex("\\n\\[[0-9]+\\]");//Matches [525]

                try
                {
                    if (_mouseCharPosition > -1)
                    {
                        MatchCollection matchList = rx.Matches(rtbTMBox.Text.Trim());

                        int iTMnum = -1;
                        // The first header at or after the mouse position gives the index.
                        // Example: with headers at 40 and 95, a mouse position of 30 gives 0, 60
                        // gives 1, and 120 matches none.
                        for (int i = 0; i < matchList.Count; i++)
                        {
                            if (_mouseCharPosition <= matchList[i].Index)
                            {
                                iTMnum = i;
                                break;
                            }
                        }
                        // With no header after the mouse, the last result is used. If tmItems is
                        // empty, this gives -1, the lookup below throws, and the catch ends the
                        // handler.
                        if (iTMnum == -1)
                            iTMnum = _concSearchResult.tmItems.Count - 1;

                        TMX tmx = new TMX();
                        tmx.Id = _concSearchResult.tmItems[iTMnum].id;
                        tmx.Pair = _concSearchResult.tmItems[iTMnum].pair;


                        tmx = GetTMX(tmx);
                        // Unlike the TM edit handler, the results are not refreshed after this
                        // editor closes.
                        if (tmx.Id > -1)
                        {
                            ShowWindowDialog(new TMEdit(this, tmx));
                        }
                    }
                }
                catch { }
            }
            else
            {
                ShowMessageBox("This option is not available when connected to a server.", "Option Not Allowed",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void contextMenuConcordanceAutoText_Click(object sender, System.EventArgs e)
        {
            // Forwards to the shared auto-text handler.
            AddToAutoText(sender, e);
        }

        private void contextMenuConcordanceAddTerm_Click(object sender, System.EventArgs e)
        {
            // Concordance selection as term, target editor selection as translation. Errors are
            // swallowed.
            try { AddTermTrackTerm(rtbTMBox.SelectedText, WrtbSCTarget.SelectedText); }
            catch { }
        }

        private void contextMenuConcordanceUndock_Click(object sender, System.EventArgs e)
        {
            // Undocks the whole resources area through dockResource_Click. This menu item becomes
            // the one reading "Dock".
            dockResource_Click(sender, e);
        }
        #endregion
        #region TerminologyDataGrid Context Menu

        /// <summary>
        /// Reset panel on forms close
        /// </summary>
        void _undocked_FormClosing(object sender, System.EventArgs e)
        {
            //Re-add removed controls of undocked panel(s)

            object cntrl = (sender as Form).Controls[0];//Only one control allowed to be undocked at a time
            // The closing floating form holds exactly one control, which decides how the layout is
            // rebuilt. For both target panes, both panels of splitTarget are cleared and refilled
            // in the order given by the swap setting. The source editor and resources go back to
            // their own panels. Anything that matches none of the first three falls into the last
            // branch.
            if (cntrl.Equals(toolStripContainerTP))
            {
                //Re-add panels back to split tar container.
                splitTarget.Panel1.Controls.Clear();
                // Clearing both panels before adding back gives the same children and order
                // whichever target pane floated. The status strips are taken out and re-added with
                // their panes.
                splitTarget.Panel2.Controls.Clear();
                if (!swapDisplayPanesToolStripMenuItem.Checked)
                {
                    splitTarget.Panel1.Controls.Add(toolStripContainerTP);
                    splitTarget.Panel1.Controls.Add(statusStripPrevious);
                    splitTarget.Panel2.Controls.Add(splitTarComment);
                    splitTarget.Panel2.Controls.Add(statusStripTarget);
                }
                else
                {
                    splitTarget.Panel2.Controls.Add(toolStripContainerTP);
                    splitTarget.Panel2.Controls.Add(statusStripPrevious);
                    splitTarget.Panel1.Controls.Add(splitTarComment);
                    splitTarget.Panel1.Controls.Add(statusStripTarget);
                }

                // Both panels are uncollapsed, because the undock step collapsed whichever one
                // held the pane.
                splitTarget.Panel1Collapsed = false; splitTarget.Panel2Collapsed = false;
            }
            else if (cntrl.Equals(WrtbSource))
            {
                splitWork.Panel1Collapsed = false;
                splitWork.Panel1.Controls.Clear();
                splitWork.Panel1.Controls.Add(WrtbSource);
                splitWork.Panel1.Controls.Add(statusStripSource);
            }
            else if (cntrl.Equals(splitResources))
            {
                // The grow buttons disabled by dockResource_Click are enabled again here.
                splitMaster.Panel2.Controls.Add(splitResources);
                splitMaster.Panel2Collapsed = false;
                btnGoogleGrow.Enabled = true;
                btnMyURL1Grow.Enabled = true;
                btnMyURL2Grow.Enabled = true;
                btnMyURL3Grow.Enabled = true;
                btnMyURL4Grow.Enabled = true;
                btnOnlineGrow.Enabled = true;
            }
            else//splitTarComment
            {
                splitTarget.Panel1Collapsed = false; splitTarget.Panel2Collapsed = false;
                splitTarget.Panel1.Controls.Clear();
                splitTarget.Panel2.Controls.Clear();
                if (!swapDisplayPanesToolStripMenuItem.Checked)
                {
                    splitTarget.Panel1.Controls.Add(toolStripContainerTP);
                    splitTarget.Panel1.Controls.Add(statusStripPrevious);
                    splitTarget.Panel2.Controls.Add(splitTarComment);
                    splitTarget.Panel2.Controls.Add(statusStripTarget);
                }
                else
                {
                    splitTarget.Panel2.Controls.Add(toolStripContainerTP);
                    splitTarget.Panel2.Controls.Add(statusStripPrevious);
                    splitTarget.Panel1.Controls.Add(splitTarComment);
                    splitTarget.Panel1.Controls.Add(statusStripTarget);
                }
            }

            // All five dock items are reset, since the closing form doesn't record which item
            // undocked it. Clearing _windUndock then lets any pane be undocked again.
            dock1.Text = "Undock"; dock2.Text = "Undock"; dock3.Text = "Undock"; dock4.Text = "Undock"; dock5.Text = "Undock";
            _windUndock = false;
            ViewModes(false);
        }

        private void contextTerminologyCopy_Click(object sender, System.EventArgs e)
        {
            // Forwards to the shared Copy handler.
            Copy(sender, e);
        }


        /// <summary>
        /// Inserts the first selected glossary cell into the target editor, scanning rows from the
        /// top. In the same row, column 0 wins over column 1. Only the first hit is used. A null
        /// value throws, and the catch ignores it.
        /// </summary>
        private void contextTerminologyInsert_Click(object sender, System.EventArgs e)
        {
            try
            {
                for (int iRow = 0; iRow < dgvGloss.Rows.Count; iRow++)
                {
                    if (dgvGloss.Rows[iRow].Cells[0].Selected) { WrtbSCTarget.SelectedText = dgvGloss.Rows[iRow].Cells[0].Value.ToString(); break; }
                    else if (dgvGloss.Rows[iRow].Cells[1].Selected) { WrtbSCTarget.SelectedText = dgvGloss.Rows[iRow].Cells[1].Value.ToString(); break; }
                }
            }
            catch { }
        }

        /// <summary>
        /// Opens the term editor for the first glossary row with a selected cell in column 0 or 1.
        /// </summary>
        private void contextTerminologyEditTerm_Click(object sender, System.EventArgs e)
        {
            try
            {
                string name = "";
                string value = "";
                bool editable = false;

                for (int iRow = 0; iRow < dgvGloss.Rows.Count; iRow++)
                {
                    if (dgvGloss.Rows[iRow].Cells[0].Selected || dgvGloss.Rows[iRow].Cells[1].Selected)
                    {
                        name = dgvGloss.Rows[iRow].Cells[0].Value.ToString();
                        // Only the first "; "-separated translation is edited. Example: "casa;
                        // hogar" gives "casa". An empty cell yields no parts, the index throws,
                        // and the catch ends the handler.
                        value = (dgvGloss.Rows[iRow].Cells[1].Value.ToString().Split(new string[] { "; " }, StringSplitOptions.RemoveEmptyEntries)[0]);
                        // Only rows whose translation cell is coloured LightBlue or LightGreen are
                        // passed as editable.
                        if (dgvGloss.Rows[iRow].Cells[1].Style.BackColor == Color.LightBlue
                            || dgvGloss.Rows[iRow].Cells[1].Style.BackColor == Color.LightGreen)
                            editable = true;
                        break;
                    }
                }

                // The dialog caption shows the language pair as the capitalised source language,
                // "->", then the capitalised target language, both taken from the current
                // document's locales.
                if (name != "")
                {
                    ShowWindowDialog(new EditTerm(this, name.Trim(), value.Trim(), editable, _enterpriseSettings, _fsRes,
                        LanguageConversion.AddCapToFirstLetter(LanguageConversion.GetLanguageFromLocale(_Documents[_curDoc].SrcLocale))
                        + " -> " + LanguageConversion.AddCapToFirstLetter(LanguageConversion.GetLanguageFromLocale(_Documents[_curDoc].TarLocale))));

                    // The terminology view is refreshed after the dialog, but only when the
                    // document has segments.
                    if (_Documents[_curDoc].Segments.Count > 0)
                        GetUserTerminology();
                }
            }
            catch { }
        }

        private void contextTerminologyUndock_Click(object sender, System.EventArgs e)
        {
            // Undocks the whole resources area, making this item the one that reads "Dock".
            dockResource_Click(sender, e);
        }
        #endregion
        #endregion

        /// <summary>
        /// Runs a TM scan over the whole current document. It is refused while collaborating, and
        /// it needs a loaded document with segments.
        /// </summary>
        private void scanAllTextForTMMatchesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Disable during collaboration
            if (chkCollaborate.Checked)
            {
                ShowMessageBox("This option is not available while collaborating.\n\nYou should run this feature first before beginning\ncollaboration.", "Not Available While Collaborating",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (_Documents.Count > 0 && _Documents[_curDoc].Segments.Count > 0)
            {
                // ScanForTMs returns the updated document, which replaces the entry in _Documents.
                // The target editor is then reloaded from the current segment's Target RTF, so
                // scan results for this sentence appear.
                _Documents[_curDoc] = ScanForTMs(_tmPrePopPercent, _Documents[_curDoc], false, true, false);
                WrtbSCTarget.Rtf = _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Target;

                // The target is only reformatted from the source when _foundTMfromScan is set.
                if (_foundTMfromScan)//Only reinitialize if there was a TM match from _docTMRes.
                    TranslationFormatInitFromSource();
            }
            else
                ShowMessageBox("Please load a document first", "Notice",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Converts a currency amount selected in the source editor into the target locale's
        /// currency. It does nothing but show a notice when internet access is disabled in
        /// preferences.
        /// </summary>
        private void convertCurToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!_disableInternet)
            {
                //Try to get number from selected text
                try
                {
                    //Will only return the first number/string that is covered by the regular expression
                    //will handle appropriately for current culture.
                    string currency = FluencyRegEx._currency.Match(WrtbSource.SelectedText).Value;

                    //Count separators to see if they're out of place.

                    int cComma = 0;//Commas
                    int cDot = 0;//Dots
                    // The dot and comma counts feed the separator check below.
                    foreach (char c in Utilities.ConvertToList<char>(currency)) { if (c == '.') cDot++; else if (c == ',') cComma++; }//Count the chars


                    // The number is normalised to the comma-thousands, dot-decimal form.
                    // "1.234,56" has its dot before its comma and becomes "1,234.56". "1.234.567"
                    // has several dots, more than its commas, and becomes "1,234,567". "#" holds
                    // the dots while the commas are swapped.
                    if (currency.IndexOf(".") < currency.IndexOf(",") && currency.IndexOf(".") > -1 && currency.IndexOf(",") > -1 || (cDot > 1 && cDot > cComma))
                    {
                        // A string like "1,234.56" is left alone: its dot comes after its comma
                        // and it has one dot.
                        currency = currency.Replace(".", "#");
                        currency = currency.Replace(",", ".");
                        currency = currency.Replace("#", ",");
                    }

                    //Convert the FormatIntoNum
                    _ConvNum = Convert.ToDouble(currency);

                    //Proceed to try to convert the currency
                    net.webservicex.www.CurrencyConvertor objWebService = new net.webservicex.www.CurrencyConvertor();
                    objWebService.UseDefaultCredentials = true;
                    objWebService.ConversionRateCompleted += new net.webservicex.www.ConversionRateCompletedEventHandler(con_ConversionRateCompleted);


                    //Gets the foreign currency code from the country code.
                    srcCur = LanguageConversion.GetCurrencyCodeFromCountryName(LanguageConversion.GetCountryFromCode(LanguageConversion.GetLanguageCodeFromLocale(_Documents[_curDoc].SrcLocale)));
                    tarCur = LanguageConversion.GetCurrencyCodeFromCountryName(LanguageConversion.GetCountryFromCode(LanguageConversion.GetLanguageCodeFromLocale(_Documents[_curDoc].TarLocale)));
                    // The rate arrives later in con_ConversionRateCompleted, which reads _ConvNum
                    // set above.
                    objWebService.ConversionRateAsync(srcCur, tarCur);

                }
                catch (FormatException)
                {
                    if (WrtbSource.SelectedText == "")
                        ShowMessageBox("Please select some text before trying this", "No Text Selected", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        ShowMessageBox("Selected text either doen't contain numbers or is in the wrong format!", CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch
                {
                    ShowMessageBox("Please select valid text with numbers.", CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                ShowMessageBox("Internet Access has been disabled in Tools > Preferences > General Settings", "Access Disabled", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Turns the returned rate into the converted amount in the target editor. A rate of 0
        /// writes nothing. Otherwise _ConvNum times the rate is rounded to 2 decimals and formatted
        /// as currency for the target locale. Example: 12.5 at a rate of 2 gives 25, shown as
        /// "$25.00" for en-US.
        /// </summary>
        private void con_ConversionRateCompleted(object sender, net.webservicex.www.ConversionRateCompletedEventArgs e)
        {
            try
            {

                CultureInfo crm = new CultureInfo(CurrentDoc.TarLocale);
                // Reading e.Result throws when the call failed. The empty catch below drops that,
                // so a failed request shows nothing.
                rate = e.Result;
                //Add returned amount to current textbox
                if (rate != 0)
                {
                    double cRate = (_ConvNum * rate);
                    double cTotal = cRate;
                    // An empty or whitespace-only target is replaced by the amount. Otherwise the
                    // amount is appended to the end of the existing text.
                    if (WrtbSCTarget.Text.Trim() == "")
                    {
                        WrtbSCTarget.Text = Math.Round(cTotal, 2).ToString("C", CultureInfo.CreateSpecificCulture(CurrentDoc.TarLocale));
                    }
                    else
                    {
                        WrtbSCTarget.Text += Math.Round(cTotal, 2).ToString("C", crm);
                    }
                }
            }
            catch
            { }// Problem with internet access
        }

        /// <summary>
        /// Converts a measurement selected in the source editor and puts the result in place of the
        /// target editor selection. Text with no recognised unit, or a value of zero or less, is
        /// ignored, and any exception is swallowed.
        /// </summary>
        private void convertMetricEnglishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                UnitConversion.UnitConversion uc = new UnitConversion.UnitConversion();

                string conv = WrtbSource.SelectedText;

                //Get Unit from selected text.
                string unit = uc.GetUnit(conv);

                decimal value =uc.GetValue(conv);

                // Both conditions are needed; a missing unit or a value of zero or less returns
                // without touching the target.
                if (unit != "" && value>0)
                {
                    conv = uc.AutoConvert(unit, value);
                    WrtbSCTarget.SelectedText = conv;
                }
                else
                    return;


            }
            catch { }
        }

        private void segmentationRulesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog edits _sentBreak, and only OK stores its _rules back. Cancel keeps the
            // old rules.
            SegmentationException sExcept = new SegmentationException("Segmentation Rules", _sentBreak);
            DialogResult dRes = ShowWindowDialog(sExcept);
            if (dRes == DialogResult.OK)
            {
                _sentBreak = sExcept._rules;
            }
        }

        private void segmentationExceptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same as the rules dialog, but titled "Exception" and bound to _sentExcept.
            SegmentationException sExcept = new SegmentationException("Exception", _sentExcept);
            DialogResult dRes = ShowWindowDialog(sExcept);
            if (dRes == DialogResult.OK)
            {
                _sentExcept = sExcept._rules;
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // Starts a new document, then unchecks collaboration.
            newFluencyDocumentToolStripMenuItem_Click(sender, e);
            chkCollaborate.Checked = false;//reset  
        }

        /// <summary>
        /// Edit Project Settings.
        /// </summary>
        private void projectSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A null or empty ProjectName means no project is open. A false result from
            // CheckCollaboration also stops the handler before anything is saved.
            if (_Project.ProjectName != null && _Project.ProjectName != "" && CheckCollaboration())
            {
                //Save first as Edit Project References Fusiom relies on the project file to be present.
                SaveCurrentProject();
                ShowWindowDialog(new EditProjectSettings(this, _Project, _enterpriseSettings, _fsRes));
            }
        }

    }
}
