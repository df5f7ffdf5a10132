/*
 * Shows a source document and its translated target side by side in two rich-text editors, with
 * editing, formatting, hyperlink, table-of-contents, spell-check, zoom and save commands aimed
 * mostly at the target. The constructor restores layout settings from the master form, loads both
 * RTF strings, trims the editor toolbar and replaces the form menu with one built by the target
 * editor; its custom items come back through wrtbTarget_PreProccess. Layout and window settings
 * round-trip through properties on the master form, read in loadConfig and written back in
 * saveConfig on close. The IDualDocSerchable members let a find/replace window read both texts,
 * highlight matches in the source and replace text in the target. Closing either copies the target
 * RTF into the master form's current document or asks the user to confirm leaving without it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.IO;
using SubSystems.TE.Tern;

namespace Fluency
{
    [Obsolete("Use MultiEdit instead", true)]
    public partial class FinalEditReview : Form, IDualDocSerchable
    {
        /// <summary>
        /// Default extension offered by the Save dialog in Save.
        /// </summary>
        string _extension;
        string _filename;
        /// <summary>
        /// Two-letter language code taken from the target locale, used only to look up a Hunspell
        /// dictionary.
        /// </summary>
        string _locale;
        /// <summary>
        /// Set by the "Save Changes and Return" menu item; OnClosing reads it to decide between
        /// storing the target RTF and asking the user to confirm the exit.
        /// </summary>
        public bool _saveChanges = false;
        /// <summary>
        /// Address typed into the hyperlink dialog, written by tempBtn_Click and read by
        /// btnAddHyperlink_Click after ShowDialog returns.
        /// </summary>
        private string _hyperlinkAddress;
        /// <summary>
        /// The hyperlink dialog and its text box are kept in fields so the OK button handler can
        /// reach them.
        /// </summary>
        Form _tempForm;
        TextBox tempbox;
        /// <summary>
        /// Supplies the current document, memory cleanup, SaveTranslation, the application
        /// directory and the saved layout settings; it must be assigned before loadConfig runs.
        /// </summary>
        Form1 _masterForm;
        Enterprise _enter;
        FluencyServer _fsres;

        /// <summary>
        /// Created in wrtbTextBox_KeyDown when a find/replace window is needed; ReplaceAll reports
        /// progress through it, so it has to be set before ReplaceAll is called.
        /// </summary>
        FindReplace _findReplace;

        /// <summary>
        /// Win32 SendMessage, used by the mouse-wheel handlers to scroll the opposite editor.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern int SendMessage(IntPtr hWnd, Int32 wMsg, System.IntPtr wParam, IntPtr lParam);
        
        /// <summary>
        /// Does nothing, not even InitializeComponent, so a form built this way has no controls.
        /// </summary>
        public FinalEditReview()
        {
        }

        /// <summary>
        /// Order matters here: controls are created first, then the master form is stored so
        /// loadConfig can read its settings, and the documents are loaded only after the window
        /// handle exists.
        /// </summary>
        public FinalEditReview(Form1 master, string sourceRTF, string targetRTF, string extension, string filename, 
            string locale, Enterprise enterprise, FluencyServer fsres)
        {
            InitializeComponent();

            _masterForm = master;
            loadConfig();

            //Avoids flashing of windows on open
            Show();
            Visible = false;
            Refresh();

            _extension = extension;
            _filename = filename;
            // Keeps only the language part of the locale, e.g. "en-US" becomes "en"; a locale of
            // two characters or fewer is used as is.
            if (locale.Length > 2)
                _locale = locale.Substring(0, 2);
            else
                _locale = locale;
            LoadRTF(targetRTF, sourceRTF);
            _enter = enterprise;
            _fsres = fsres;

            wrtbTarget.TerSetFlags4(true, 0x2000);
            wrtbTarget.HorzScrollBar = true;
            wrtbSource.HorzScrollBar = true;
            
            //TER TOOLBAR BUTTONS HIDDEN FOR THIS FORM
            wrtbTarget.TerHideToolbarIcon(4, true);
            wrtbTarget.TerHideToolbarIcon(5, true);
            wrtbTarget.TerHideToolbarIcon(6, true);
            wrtbTarget.TerHideToolbarIcon(11, true);
            wrtbTarget.TerHideToolbarIcon(12, true);
            wrtbTarget.TerHideToolbarIcon(27, true);
            wrtbTarget.TerHideToolbarIcon(10, true);
            wrtbTarget.TerHideToolbarIcon(9, true);
            wrtbTarget.TerHideToolbarIcon(7, true);
            wrtbTarget.TerHideToolbarIcon(8, true);
            wrtbTarget.TerHideToolbarIcon(26, true);
            // Rebuilds the toolbar once, after all the icon hide calls above.
            wrtbTarget.TerRecreateToolbar(true);

            wrtbSource.Command = 744;
            wrtbTarget.Command = 744;


            // Runs last, after the toolbar has been configured, and replaces the form's menu.
            BuildMenu();

        }

        private void LoadRTF(string rtfTarget, string rtfSource)
        {
            // Free memory for the target before loading the source because the source is much
            // larger and the target isn't used before it's loaded
            wrtbTarget.Rtf = rtfTarget;
            _masterForm.MemoryCleanup();
            wrtbSource.Rtf = rtfSource;
        }

        /* Method used to contruct rich edit menus */
        private void BuildMenu()
        {
            // The menu comes from the target editor, and the fixed indices below rely on its
            // layout: items 0 to 4 and 10 of the first menu are hidden, as is top-level menu 8.
            Menu = wrtbTarget.BuildMenu();
            Menu.MenuItems[0].MenuItems[0].Visible = false;
            Menu.MenuItems[0].MenuItems[1].Visible = false;
            Menu.MenuItems[0].MenuItems[2].Visible = false;
            Menu.MenuItems[0].MenuItems[3].Visible = false;
            Menu.MenuItems[0].MenuItems[4].Visible = false;
            Menu.MenuItems[0].MenuItems[10].Visible = false;
            Menu.MenuItems[8].Visible = false;
            // Each custom item carries an id from 1000 upward; wrtbTarget_PreProccess dispatches
            // on these ids, while a "-" text with id 0 adds a separator.
            wrtbTarget.TerAddMenuItem(Menu.MenuItems[0], "Manually Align in Alignment Tool", 1006);
            wrtbTarget.TerAddMenuItem(Menu.MenuItems[0], "Save As", 1000);
            wrtbTarget.TerAddMenuItem(Menu.MenuItems[0], "-", 0);
            wrtbTarget.TerAddMenuItem(Menu.MenuItems[0], "Return to Fluency", 1001);
            wrtbTarget.TerAddMenuItem(Menu.MenuItems[0], "Save Changes and Return", 1005);
            wrtbTarget.TerAddMenuItem(Menu.MenuItems[2], "-", 0);
            wrtbTarget.TerAddMenuItem(Menu.MenuItems[2], "Switch Verticle/Horizontal Work Area", 1002);
            wrtbTarget.TerAddMenuItem(Menu.MenuItems[2], "Hide/Show Source Document", 1003);
        }

        //Used for custom menus in the rich text box
        protected void wrtbTarget_PreProccess(Object Sender, int ActionType, int ActionId)
        {
            // Only action type 1 is handled; every other action type, and any id not listed, falls
            // through and nothing happens.
            if (ActionType == 1)
            {
                if (ActionId == 1000)
                    btnSave_Click(Sender, EventArgs.Empty);
                else if (ActionId == 1001)
                    btnCancel_Click(Sender, EventArgs.Empty);
                else if (ActionId == 1002)
                    SwitchView_Click(Sender, EventArgs.Empty);
                else if (ActionId == 1003)
                    btnHide_Click(Sender, EventArgs.Empty);
                else if (ActionId == 1004)
                    Help();
                else if (ActionId == 1005)
                {
                    // The flag is set before Close so that OnClosing stores the target RTF without
                    // prompting.
                    _saveChanges = true;
                    Close();
                }
                else if (ActionId == 1006)
                {
                    SendToAligner();
                }

            }
        }

        private void SendToAligner()
        {
            // The aligner receives only the plain Text of both editors, so formatting is not
            // passed on, together with the locales, domain, client and project of the master
            // form's current document and language names derived from the two locales.
            Align _alignToolForm = new Align(_masterForm, wrtbSource.Text, wrtbTarget.Text, _masterForm._Documents[_masterForm._curDoc].SrcLocale,
                   _masterForm._Documents[_masterForm._curDoc].TarLocale,
                   _masterForm._Documents[_masterForm._curDoc].Domain, _masterForm._Documents[_masterForm._curDoc].Client, _masterForm._Documents[_masterForm._curDoc].Project,
                    LanguageConversion.GetLanguageFromLocale(_masterForm._Documents[_masterForm._curDoc].SrcLocale), LanguageConversion.GetLanguageFromLocale(_masterForm._Documents[_masterForm._curDoc].TarLocale),
                    _enter, _fsres, false);
            // Shown modeless and owned by this form.
            _alignToolForm.Show(this);
        }

        private void wrtbTarget_MouseWheel(object sender, MouseEventArgs e)
        {
            // A negative Delta means the wheel turned toward the user; each notch sends three
            // messages, with wParam 1 for downward and 0 for upward.
            if (e.Delta < 0)
            {
                // The source is scrolled only while its panel is shown, because btnHide_Click can
                // collapse it.
                if (wrtbSource.Visible)
                {
                    SendMessage(wrtbSource.Handle, 277, (IntPtr)1, IntPtr.Zero);
                    SendMessage(wrtbSource.Handle, 277, (IntPtr)1, IntPtr.Zero);
                    SendMessage(wrtbSource.Handle, 277, (IntPtr)1, IntPtr.Zero);
                }
            }
            else
            {
                if (wrtbSource.Visible)
                {
                    SendMessage(wrtbSource.Handle, 277, (IntPtr)0, IntPtr.Zero);
                    SendMessage(wrtbSource.Handle, 277, (IntPtr)0, IntPtr.Zero);
                    SendMessage(wrtbSource.Handle, 277, (IntPtr)0, IntPtr.Zero);
                }
            }
        }

        private void wrtbSource_MouseWheel(object sender, MouseEventArgs e)
        {
            if (e.Delta < 0)
            {
                // The target is never collapsed, so scrolling the source always scrolls the target
                // too.
                SendMessage(wrtbTarget.Handle, 277, (IntPtr)1, IntPtr.Zero);
                SendMessage(wrtbTarget.Handle, 277, (IntPtr)1, IntPtr.Zero);
                SendMessage(wrtbTarget.Handle, 277, (IntPtr)1, IntPtr.Zero);
            }
            else
            {
                SendMessage(wrtbTarget.Handle, 277, (IntPtr)0, IntPtr.Zero);
                SendMessage(wrtbTarget.Handle, 277, (IntPtr)0, IntPtr.Zero);
                SendMessage(wrtbTarget.Handle, 277, (IntPtr)0, IntPtr.Zero);
            }
        }

        //Switch the orientation of the work area
        private void SwitchView_Click(object sender, EventArgs e)
        {
            swapOrientation();
        }

        //Save translation
        private void SaveAs_Click(object sender, EventArgs e)
        {
            Save();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Save();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnTOC_Click(object sender, EventArgs e)
        {
            // ActiveForm can be null when the application is not in the foreground, so the message
            // box falls back to this form as owner.
            if (MessageBox.Show(ActiveForm ?? this, "If no headings are detected, no table will be built.\nBefore inserting the table, place the cursor\nat the appropriate position in the target window.\nAre you ready to insert the table?", "Table of Contents", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                // Inserts the table at the target's cursor position, then repaginates so page
                // numbers reflect the new content.
                wrtbTarget.TerInsertToc2(0, "Junk", 1, 10, true);
                wrtbTarget.TerRepaginate(false);
            }
        }

        //Hide the source document
        private void btnHide_Click(object sender, EventArgs e)
        {
            // Toggles the source panel; the resulting state is saved by saveConfig and restored by
            // loadConfig.
            if (!splitContainerWorkArea.Panel1Collapsed)
            {
                splitContainerWorkArea.Panel1Collapsed = true;
            }
            else
            {
                splitContainerWorkArea.Panel1Collapsed = false;
            }
        }
        #region Save/Cut/Copy/Paste
        private void saveToolStripButton_Click(object sender, EventArgs e)
        {
            Save();
        }

        private void printToolStripButton_Click(object sender, EventArgs e)
        {
            wrtbTarget.TerPrint(true);
        }

        private void cutToolStripButton_Click(object sender, EventArgs e)
        {
            // Cut and Copy act on the target while it has focus, and on the source otherwise.
            if (wrtbTarget.Focused)
                wrtbTarget.Cut();
            else
                wrtbSource.Cut();
        }

        private void copyToolStripButton_Click(object sender, EventArgs e)
        {
            if (wrtbTarget.Focused)
                wrtbTarget.Copy();
            else
                wrtbSource.Copy();
        }

        private void pasteToolStripButton_Click(object sender, EventArgs e)
        {
            // Pasting is only ever done into the target; with any other focus the click does
            // nothing.
            if (wrtbTarget.Focused)
                wrtbTarget.Paste();
        }

        #endregion

        #region Hyperlink
        private void btnAddHyperlink_Click(object sender, EventArgs e)
        {
            // The dialog is built in code on every click.
            _tempForm = new Form();
            tempbox = new TextBox();
            Label tempBoxLabel = new Label();
            Button tempBtn = new Button();
            tempBtn.Text = "OK";
            tempBtn.Left = 240;
            tempBtn.Top = 20;
            tempBtn.Click += new EventHandler(tempBtn_Click);
            tempBoxLabel.Text = "Hyperlink Address: ";
            _tempForm.Controls.Add(tempBoxLabel);
            _tempForm.Controls.Add(tempbox);
            _tempForm.Controls.Add(tempBtn);
            _tempForm.Height = 100;
            _tempForm.Width = 340;
            _tempForm.Icon = Icon;
            _tempForm.Text = "Hyperlink";
            _tempForm.MinimizeBox = false;
            _tempForm.MaximizeBox = false;
            tempbox.Top = 20;
            tempbox.Left = 120;
            tempBoxLabel.Top = 20;
            tempBoxLabel.Left = 10;
            // ShowDialog returns OK only when tempBtn_Click has set it; closing through the title
            // bar gives Cancel and nothing is inserted.
            if (_tempForm.ShowDialog(this) == DialogResult.OK)
            {
                // The current target selection becomes the link text and the typed address becomes
                // the link target.
                wrtbTarget.TerInsertHyperlink(wrtbTarget.SelectedText, _hyperlinkAddress, 0,true);
                wrtbTarget.SelectedText = "";
            }
        }

        private void tempBtn_Click(object sender, EventArgs e)
        {
            // DialogResult is assigned before Close so that ShowDialog in btnAddHyperlink_Click
            // sees OK.
            _tempForm.DialogResult = DialogResult.OK;
            _hyperlinkAddress = tempbox.Text;
            _tempForm.Close();
        }

        #endregion

        #region Control Context Menu Commands
        /// <summary>
        /// The source context menu offers only Copy; the target's menu carries the editing and
        /// formatting commands.
        /// </summary>
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            wrtbSource.Copy();
        }

        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            wrtbTarget.Cut();
        }

        private void copyToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            wrtbTarget.Copy();
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            wrtbTarget.Paste();
        }
        #endregion

        private void Help()
        {
        }

        //Save translation
        private void Save()
        {
            // Any exception from the dialog, the file operations or SaveTranslation ends in the
            // same generic message.
            try
            {
                string saveAs = "";
                SaveFileDialog tempSaveAs = new SaveFileDialog();
                tempSaveAs.DefaultExt = _extension;
                tempSaveAs.Filter = "Microsoft Word (*.doc)|*.doc|Microsoft Word 2007 & 2010 (*.docx)|*.docx|Adobe PDF (*.pdf) |*.pdf|Rich Text (*.rtf) |*.rtf|Text (*.txt)|*.txt|HTML (*.html, *.htm) |*.html;*.htm|All files (*.*)|*.*";
                // The dialog suggests the current document's file name without extension, in the
                // directory of its full path.
                tempSaveAs.FileName = Path.GetFileNameWithoutExtension(_masterForm._Documents[_masterForm._curDoc].CurrentFilename);
                tempSaveAs.InitialDirectory = Path.GetDirectoryName(_masterForm._Documents[_masterForm._curDoc].FullPath);
                tempSaveAs.Title = "Save Translation";
                if (tempSaveAs.ShowDialog(this) == DialogResult.OK)
                {
                    saveAs = tempSaveAs.FileName;

                    // Snapshots the target RTF to a file in the application directory before the
                    // bookmarks are removed, so it can be restored after saving.
                    File.WriteAllText(_masterForm._appDirectory + @"\finaleditrtf.txt", wrtbTarget.Rtf);

                    // Removes both bookmarks of every segment index, e.g. with 3 segments:
                    // segment_0, segment_0_end through segment_2, segment_2_end, so the saved file
                    // is written without them.
                    for (int a = 0; a < _masterForm._Documents[_masterForm._curDoc].Segments.Count; a++)
                    {
                        wrtbTarget.TerDeleteBookmark("segment_" + a.ToString());
                        wrtbTarget.TerDeleteBookmark("segment_" + a.ToString() + "_end");
                    }

                    // The master form writes the file from the target editor's contents.
                    _masterForm.SaveTranslation(saveAs, wrtbTarget, true, true, _masterForm._Documents[_masterForm._curDoc]);

                    // Reloads the snapshot so the editor gets its bookmarks back, then deletes the
                    // file; if SaveTranslation throws, the catch runs instead and neither step
                    // happens.
                    wrtbTarget.Rtf = File.ReadAllText(_masterForm._appDirectory + @"\finaleditrtf.txt");
                    if (File.Exists(_masterForm._appDirectory + @"\finaleditrtf.txt")) File.Delete(_masterForm._appDirectory + @"\finaleditrtf.txt");
                }
            }
            catch
            {
                MessageBox.Show(ActiveForm ?? this, "An unknown error occurred while trying to prepare your document to be saved.\n\nYou may have to save your translation via File > Save As instead.");
            }
        }

        //Run spell check against the target document
        private void btnSpellCheck_Click(object sender, EventArgs e)
        {
            try
            {
                // The dictionary is looked up by the two-letter code kept in _locale; an empty
                // result means spell check is reported as unavailable.
                string hunspell = LanguageConversion.GetHunspellFile(_locale);
                if (hunspell != "")
                {
                    // The checker gets the plain target text and this form, whose public
                    // spell-checker methods below act on the target editor.
                    FinalEditFinalSpellCheck _finalEditSpellCheck = new FinalEditFinalSpellCheck(_masterForm, this, wrtbTarget.Text);
                    _finalEditSpellCheck.Show();
                }
                else
                {
                    MessageBox.Show(ActiveForm ?? this, "Spell Check unavailable in target language");
                }
            }
            catch
            {
            }
        }

        #region Spell Checker Methods

        public void UpdateTranForSpell(int start, int length, string replaceText)
        {
            // Updates are batched between BeginUpdate and EndUpdate; e.g. start 10, length 4
            // replaced by "color" selects 10 to 15 and puts the cursor at 15.
            wrtbTarget.BeginUpdate();
            wrtbTarget.Select(start, length);
            wrtbTarget.SelectedText = replaceText;
            SpellCheckHighlight(start, replaceText.Length);
            wrtbTarget.EndUpdate();
        }

        public void SpellCheckHighlight(int start, int length)
        {
            // The old selection is cleared before the new range is selected, and the cursor is
            // then moved to the range's end.
            ClearHighlight();
            wrtbTarget.Select(start, length);
            wrtbTarget.SetTerCursorPos(start + length, -1, false);
        }

        public void ClearHighlight()
        {
            wrtbTarget.Select(0, 0);
        }

        #endregion

        private void fontToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FontDialog fontDialog = new FontDialog();
            // Reads the font at the current position so the dialog opens with the same face, size
            // and styles.
            int Pos = wrtbTarget.TerGetEffectiveFont();
            string Face;
            int Height;
            int Attributes;

            wrtbTarget.GetFontInfo(Pos, out Face, out Height, out Attributes);
            FontStyle FontAttributes = FontStyle.Regular;
            // The editor's attribute bits map as 2 bold, 1 underline, 4 italic, 8 strikeout; e.g.
            // Attributes 6 becomes Bold | Italic.
            int _bold = Attributes & 2;
            if (_bold != 0) FontAttributes = FontStyle.Bold;
            int _underline = Attributes & 1;
            if (_underline != 0) FontAttributes = FontAttributes | FontStyle.Underline;
            int _italic = Attributes & 4;
            if (_italic != 0) FontAttributes = FontAttributes | FontStyle.Italic;
            int _strike = Attributes & 8;
            if (_strike != 0) FontAttributes = FontAttributes | FontStyle.Strikeout;
            // The editor's height value is passed straight through as the point size.
            Font currFont = new Font(Face, (float)Height, FontAttributes);
            fontDialog.Font = currFont;
            fontDialog.ShowDialog(this);
            // Only a changed face or size is applied; if the dialog is cancelled its Font stays
            // the one set above, so both checks match and nothing changes.
            if (Face != fontDialog.Font.Name) wrtbTarget.SetTerFont(fontDialog.Font.Name, true);
            if (fontDialog.Font.Size != Height) wrtbTarget.SetTerPointSize((int)fontDialog.Font.Size, true);

            // When the dialog style differs from the attribute value, all four styles are set from
            // the dialog, and only the final strikeout call passes true as its last argument.
            if ((int)fontDialog.Font.Style != Attributes)
            {
                int OldAttributes = Attributes;
                //check for bold change
                bool _setOn = ((fontDialog.Font.Style & FontStyle.Bold) != 0);
                wrtbTarget.SetTerCharStyle(2, _setOn, false);
                //check for Underline Style
                _setOn = ((fontDialog.Font.Style & FontStyle.Underline) != 0);
                wrtbTarget.SetTerCharStyle(1, _setOn, false);
                //check for italic
                _setOn = ((fontDialog.Font.Style & FontStyle.Italic) != 0);
                wrtbTarget.SetTerCharStyle(4, _setOn, false);
                //check for strikeout
                _setOn = ((fontDialog.Font.Style & FontStyle.Strikeout) != 0);
                wrtbTarget.SetTerCharStyle(8, _setOn, true);
            }
            return;

        }

        private void textColorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A selection made only of whitespace counts as none and shows the warning instead.
            if (wrtbTarget.SelectedText.Trim() != "")
            {
                ColorDialog predefinedColorDlg = new ColorDialog();
                if (predefinedColorDlg.ShowDialog(this) != DialogResult.OK) return;
                Color _cr = predefinedColorDlg.Color;
                wrtbTarget.SetTerColor(_cr, true);
            }
            else
                MessageBox.Show(ActiveForm ?? this, "Please highlight text to change the color", "Text Color", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void textBackgroundColorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (wrtbTarget.SelectedText.Trim() != "")
            {
                ColorDialog predefinedColorDlg = new ColorDialog();
                if (predefinedColorDlg.ShowDialog(this) != DialogResult.OK) return;
                Color _cr = predefinedColorDlg.Color;
                wrtbTarget.SetTerBkColor(_cr, true);
            }
            else
                MessageBox.Show(ActiveForm ?? this, "Please highlight text to change the background color", "Background Color", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void leftJustifyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            wrtbTarget.SetTerParaFmt(
                1024,
                true,//B* True to set, False to Exclude *
                true);
        }

        private void centerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            wrtbTarget.SetTerParaFmt(
                1,
                true,//B* True to set, False to Exclude *
                true);
        }

        private void rightJustifyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            wrtbTarget.SetTerParaFmt(
                2,
                true,//B* True to set, False to Exclude *
                true);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Starts as Yes so that the save-changes path skips the prompt and goes straight to
            // closing.
            DialogResult _userWindowAnswer = DialogResult.Yes;
            if (_saveChanges)
            {
                //save changes
                _masterForm._Documents[_masterForm._curDoc].PreviewRTF = wrtbTarget.Rtf;
            }
            else
            {
                _userWindowAnswer = MessageBox.Show(ActiveForm ?? this, "You are exiting without saving your changes. Do you want to proceed?", "Save", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }
            if (_userWindowAnswer == DialogResult.Yes)
            {
                //save config
                saveConfig();
                // The editors are disposed only once the close is confirmed; after base.OnClosing
                // the form is closing with them gone.
                wrtbSource.Dispose();
                wrtbTarget.Dispose();
                base.OnClosing(e);
            }
            else
            {
                // Answering No cancels the close and keeps both editors and their contents.
                e.Cancel = true;
            }


        }

        /*Zoom Test*/
        private void ddlZoomSource_Click(object sender, EventArgs e)
        {
            Int32 zoomPercent;
            // "150%" becomes 150 and is applied; text with no number, such as "abc", is ignored
            // and the zoom stays as it was.
            if (Int32.TryParse(ddlZoomSource.Text.ToString().Replace("%", ""), out zoomPercent))
            {
                wrtbSource.TerSetZoom(zoomPercent);
            }
        }

        private void ddlZoomTarget_Click(object sender, EventArgs e)
        {
            Int32 zoomPercent;
            if (Int32.TryParse(ddlZoomTarget.Text.ToString().Replace("%", ""), out zoomPercent))
            {
                wrtbTarget.TerSetZoom(zoomPercent);
            }
        }

        /// <summary>
        /// Runs on every key release, so a typed value is applied as it grows, e.g. "12" and then
        /// "125".
        /// </summary>
        private void ddlZoomSource_KeyUp(object sender, KeyEventArgs e)
        {
            Int32 zoomPercent;
            if (Int32.TryParse(ddlZoomSource.Text.ToString().Replace("%", ""), out zoomPercent))
            {
                wrtbSource.TerSetZoom(zoomPercent);
            }
        }

        private void ddlZoomTarget_KeyUp(object sender, KeyEventArgs e)
        {
            Int32 zoomPercent;
            if (Int32.TryParse(ddlZoomTarget.Text.ToString().Replace("%", ""), out zoomPercent))
            {
                wrtbTarget.TerSetZoom(zoomPercent);
            }
        }

        private void wrtbTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // The editor that raised the event supplies the selection used to seed a new
            // find/replace window.
            WSTRichTextBox target = sender as WSTRichTextBox;
            bool reInitializeForm = false;
            bool findWith = true;

            // Keys are marked handled by default; only the default branch gives them back to the
            // editor.
            e.Handled = true;

            switch (e.KeyData)
            {
                // F3 and Ctrl+F3 both step to the next match in the same way; a missing or
                // unusable window is recreated instead.
                case Keys.F3:
                    {
                        if (_findReplace.IsUsable())
                            _findReplace.MoveNext(true);
                        else
                            reInitializeForm = true;
                    } break;
                case Keys.F3 | Keys.Control:
                    {
                        if (_findReplace.IsUsable())
                            _findReplace.MoveNext(true);
                        else
                            reInitializeForm = true;
                    } break;
                case Keys.F | Keys.Control:
                    {
                        if (!_findReplace.IsUsable()) reInitializeForm = true;
                        else _findReplace.MoveNext(null, true);
                        break;
                    }
                // Ctrl+H opens the window with findWith false, whereas Ctrl+F keeps it true.
                case Keys.H | Keys.Control:
                    {
                        if (!_findReplace.IsUsable()) { reInitializeForm = true; findWith = false; }
                        else _findReplace.MoveNext(null, false);
                        break;
                    }
                default:
                    e.Handled = false; break;
            }

            if (reInitializeForm)
            {
                // The new window starts from the selected text and selection start of the editor
                // that received the key.
                _findReplace = new FindReplace(this, findWith, target.SelectedText, target.SelectionStart);
                _findReplace.Show(this);
            }
        }

        private void setOrientation(Orientation orientation)
        {
            splitContainerWorkArea.Orientation = orientation;
            // The splitter is centred along the split direction, e.g. a width of 983 in vertical
            // orientation gives 491.
            splitContainerWorkArea.SplitterDistance = orientation == Orientation.Vertical
                ? splitContainerWorkArea.Width / 2
                : splitContainerWorkArea.Height / 2;
        }

        private void swapOrientation()
        {
            // Swaps to the other orientation, which also re-centres the splitter.
            setOrientation(splitContainerWorkArea.Orientation == Orientation.Vertical
                ? Orientation.Horizontal
                : Orientation.Vertical);
        }

        private void loadConfig()
        {
            // Each saved setting may be null; the fallbacks are a visible source and a vertical
            // split.
            splitContainerWorkArea.Panel1Collapsed = _masterForm.FinalE_sourceHid ?? false;
            setOrientation(_masterForm.FinalE_splitWorkArea ?? Orientation.Vertical);
            // Location and Size are assigned inside empty catches, so a failing assignment leaves
            // the current value.
            try
            {
                Location = _masterForm.FinalE_windowLocation ?? Location;
            }
            catch { }
            try
            {
                Size = _masterForm.FinalE_windowSize ?? Size;
            } catch { }
            // A saved Minimized state, like a missing one, reopens as Normal.
            WindowState = _masterForm.FinalE_windowState != FormWindowState.Minimized
                ? _masterForm.FinalE_windowState ?? FormWindowState.Normal
                : FormWindowState.Normal;
        }

        /// <summary>
        /// Called from OnClosing before the editors are disposed, so the split container can still
        /// be read.
        /// </summary>
        private void saveConfig()
        {
            _masterForm.FinalE_sourceHid = splitContainerWorkArea.Panel1Collapsed;
            _masterForm.FinalE_splitWorkArea = splitContainerWorkArea.Orientation;
            _masterForm.FinalE_windowLocation = Location;
            _masterForm.FinalE_windowSize = Size;
            _masterForm.FinalE_windowState = WindowState;
        }

        /*****Implements IDualDocSerchable*****/
        public string TargetSelectedText
        {
            get
            {
                return wrtbTarget.SelectedText;
            }
        }

        public int TargetSelectionStart
        {
            get
            {
                return wrtbTarget.SelectionStart;
            }
        }

        public int TargetSelectionLength
        {
            get
            {
                return wrtbTarget.SelectionLength;
            }
        }

        public string SourceText
        {
            get {
                return wrtbSource.Text;
            }
        }

        public string TargetText
        {
            get
            {
                return wrtbTarget.Text;
            }
        }

        /// <summary>
        /// For the source the match is painted yellow, the selection collapsed and the cursor moved
        /// to the start; for the target the match is only selected.
        /// </summary>
        public void FindNextText(int start, int length, bool forSource)
        {
            if (forSource)
            {
                wrtbSource.SelectionStart = start;
                wrtbSource.SelectionLength = length;

                wrtbSource.SelectionBackColor = Color.Yellow;

                wrtbSource.SelectionLength = 0;

                wrtbSource.SetTerCursorPos(start, -1, true);
            }
            else
            {
                wrtbTarget.SelectionStart = start;
                wrtbTarget.SelectionLength = length;
            }
        }

        public void ClearFind(int start, int length, bool forSource)
        {
            if (forSource)
            {
                // Acts only on the source and only within its text, e.g. with 100 characters,
                // start 95 and length 10 nothing is changed.
                if (start > -1 && (start + length) <= wrtbSource.Text.Length && length > 0)
                {
                    wrtbSource.SelectionStart = start;
                    wrtbSource.SelectionLength = length;

                    wrtbSource.SelectionBackColor = Color.White;

                    wrtbSource.SelectionLength = 0;
                }
            }
        }

        public void ClearFindHighlight()
        {
            try
            {
                // Resets the background of the whole source text to white; any exception is
                // ignored.
                wrtbSource.SelectionStart = 0;
                wrtbSource.SelectionLength = wrtbSource.Text.Length;

                wrtbSource.SelectionBackColor = Color.White;

                wrtbSource.SelectionLength = 0;
            }
            catch { }
        }

        public void ReplaceAll(Regex search, string replaceWith, bool inSelectionOnly, out int count)
        {
            count = 0;
            if (inSelectionOnly)
            {
                #region Selection only
                String text = wrtbTarget.SelectedText;
                string newText = text;
                // The original match count caps the loop: it stops once count exceeds it.
                int totalMatches = search.Matches(text).Count;
                Match tempMatch = search.Match(text);
                while (tempMatch.Success)
                {
                    string replacedPart = tempMatch.Result(replaceWith);
                    // Replaces one match at a time, starting at the current match's index, on a
                    // copy of the selected text.
                    newText = search.Replace(newText, replaceWith, 1, tempMatch.Index);//do one replace at a a time (since the selection changes after each replacement)

                    // Searches again from the end of the inserted text so the replacement itself
                    // is skipped; e.g. "a a" with "a" replaced by "bb" gives "bb a", then a search
                    // from 2 finds the match at 3, giving "bb bb".
                    tempMatch = search.Match(newText, tempMatch.Index + replacedPart.Length);//re-match since the selection is different after each replacement

                    count++;
                    _findReplace.UpdateReplacementCount(count);

                    if (count > totalMatches)//how many matches are in the text to begin with (this is enough iterations of search/replace)
                    {
                        break;
                    }
                }
                // The selection in the editor is replaced once, after every replacement has been
                // made on the copy.
                wrtbTarget.SelectedText = newText;//set the selected text to the new text (since replacements were made 1-by-1)

                #endregion
            }
            else
            {
                #region Whole Document
                Match tempMatch = search.Match(wrtbTarget.Text);
                int totalMatches = search.Matches(wrtbTarget.Text).Count;
                while (tempMatch.Success)
                {
                    string replacement = tempMatch.Result(replaceWith);
                    // The editor replaces inside the span of the match, from its index to its last
                    // character inclusive, so formatting outside that span stays in place.
                    Int32 results = wrtbTarget.TerSearchReplace2(tempMatch.Value, replacement,
                        20, tempMatch.Index, (tempMatch.Index + tempMatch.Length -1));

                    // The whole text is searched again after every replacement, from the end of the
                    // inserted text, because offsets after the replaced span shift when the two lengths differ.
                    tempMatch = search.Match(wrtbTarget.Text, tempMatch.Index + replacement.Length);

                    count++;
                    _findReplace.UpdateReplacementCount(count);

                    if (count > totalMatches)//how many matches are in the text to begin with (this is enough iterations of search/replace)
                    {
                        break;
                    }
                }
                #endregion
            }
        }

        public void Replace(string replaceText, string findText, int start)
        {
            // Replaces findText.Length characters at start with replaceText; the text at that
            // position is not compared with findText.
            wrtbTarget.ReplaceText(start, findText.Length, replaceText);
        }
    }
}
