/*
 * Lays a source text and a target text side by side as rows of a DataGridView bound to
 * AlignDoc.Segments, so that each row pairs a source segment with its translation. Texts are cut
 * into segments by Sentence.GetSentences using the SentenceEnd rules and exceptions, and the
 * shorter side is padded with empty cells. Merge, split, reorder, move, cut, paste and delete
 * edits run inside GroupOperation, which sets _inGroupOperation so that the table's row events,
 * handled in Segments_RowChanged, gather AlignChange records into changeSet and push them as one
 * undo step. Undo and redo replay those records through PerformInverseOperation. HeaderText
 * renumbers rows, updates the counts and gates export, which needs equal source and target counts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Fluency
{
    public partial class Align : Form
    {
        /// <summary>
        /// Row count above which Filter, BindData, GroupOperation and BeginGroupOperation show
        /// their progress window; with 300 rows or fewer the window is created but never shown.
        /// </summary>
        public const int LotsOfSegments = 300;
        /// <summary>
        /// Static, so the escaped filter text is shared by every Align window; only Filter writes
        /// or reads these two fields.
        /// </summary>
        private static string sourceText = "";
        private static string targetText = "";

        #region Initializers
        /// <summary>
        /// Builds the form for a new alignment. With loadFiles true, srcFile and tarFile are file
        /// paths read through the main form; otherwise they are the source and target texts
        /// themselves.
        /// </summary>
        public Align(Form1 mainForm, string srcFile, string tarFile, string srcLocale, string tarLocale, string domain, string client, string project, string srcLangauge, string tarLanguage, Enterprise enterprise, FluencyServer fsRes, bool loadFiles)
        {
            _masterForm = mainForm;
            // Each of these setters writes straight to AlignDoc. The first one makes the getter
            // create an empty AlignDocument, and that assignment hooks the table events and
            // creates the find/replace dialog before InitializeComponent has run.
            SrcLocale = srcLocale;
            TarLocale = tarLocale;
            SrcLanguage = srcLangauge;
            TarLanguage = tarLanguage;
            Domain = domain;
            Client = client;
            Project = project;
            _enterprise = enterprise;
            _fsRes = fsRes;
            InitializeComponent();


            // Keeps the designer's caption so SetWindowTitle can rebuild it as caption plus " - "
            // plus the file name.
            WindowTitle = this.Text;

            // Only a saved config file replaces the segmentation settings; without one SentenceEnd
            // stays null until AlignDocuments substitutes defaultSettings, and exceptions stays
            // null.
            if (ConfigAlign.CheckConfigFile())
            {
                ConfigFileAlign config = ConfigAlign.LoadConfig();
                SentenceEnd = config.rules;
                exceptions = config.exceptions;
            }
            dgvAlign.AutoSize = true;
            // Twenty extra pixels leave room for the 1-based row numbers that
            // numberRowsBackgroundWorker writes into the row headers.
            dgvAlign.RowHeadersWidth += 20;

            if (loadFiles)
            {
                // OpenFiles also runs the segmentation. The project path is the source path with
                // its extension swapped, so dir\report.docx gives dir\report.apj, and projectName
                // becomes report.docx, the text after the last backslash.
                OpenFiles(srcFile, tarFile, srcLangauge, tarLanguage);
                AlignDoc.filePath = System.IO.Path.ChangeExtension(srcFile, ".apj");
                projectName = srcFile.Substring(srcFile.LastIndexOf('\\') + 1);
            }
            else
            {
                // The raw texts go into the hidden rich text boxes, which AlignDocuments reads;
                // these boxes are never added to the form.
                rtbSource.Text = srcFile;
                rtbTarget.Text = tarFile;

                // Right-to-left is set only for the languages CheckRightToLeft names; otherwise
                // the boxes keep their default direction.
                if (CheckRightToLeft(srcLangauge))
                {
                    rtbSource.RightToLeft = RightToLeft.Yes;
                }
                if (CheckRightToLeft(tarLanguage))
                {
                    rtbTarget.RightToLeft = RightToLeft.Yes;
                }
                // Segments the two texts into rows, binds the grid and starts a fresh undo
                // history.
                AlignDocuments();
            }
            this.Focus();
        }

        /// <summary>
        /// Builds the form around an existing align project. No locale or language is passed here,
        /// so those come from the document itself.
        /// </summary>
        public Align(Form1 mainForm, Enterprise enterprise, FluencyServer fsRes, AlignDocument project)
        {
            _masterForm = mainForm;
            _enterprise = enterprise;
            _fsRes = fsRes;
            InitializeComponent();

            WindowTitle = this.Text;

            if (ConfigAlign.CheckConfigFile())
            {
                ConfigFileAlign config = ConfigAlign.LoadConfig();
                SentenceEnd = config.rules;
                exceptions = config.exceptions;
            }
            dgvAlign.AutoSize = true;
            dgvAlign.RowHeadersWidth += 20;

            projectName = "Align Project";

            // Assigning AlignDoc hooks the table events and binds the grid when the document's
            // status is the success string. A null project makes AlignDocument.OpenAlignDocument
            // supply one instead.
            if (project != null)
            {
                AlignDoc = project;
            }
            else
                AlignDoc = AlignDocument.OpenAlignDocument();
        }

        /// <summary>
        /// Static, so the automatic tip appears once per process across all Align windows.
        /// </summary>
        private static bool _tipShown = false;
        private void ShowTips(bool fromToolStripItem)
        {
            // && binds tighter than ||: the tip shows when the main form allows tips and none has
            // been shown yet, or whenever the caller asks for it explicitly.
            if (_masterForm.ShowTips && !_tipShown || fromToolStripItem)
            {
                MessageBox.Show(Form.ActiveForm ?? this, "To align two texts:\n1. Use the merge and split buttons to merge rows until the source rows match the target rows.\n2. In the File menu, select an option to either save to a translation memory file or directly to the Fluency translation memory database.", "Tip", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                _tipShown = true;
                HeaderText();
            }
        }

        /// <summary>
        /// Runs on every assignment to AlignDoc. Every status check in this class compares against
        /// the exact string "File open succeded", spelling included. A document reporting anything
        /// else is left unbound, and Show then closes the form.
        /// </summary>
        private void OtherInitilizations()
        {
            // The find/replace dialog is kept across documents and recreated only when it is
            // missing or already disposed.
            if (findReplace == null || findReplace.IsDisposed) findReplace = new AlignFindReplace(this);
            if (AlignDoc != null)
            {
                if (AlignDoc.status == "File open succeded")
                {
                    BindData();
                }
            }
        }

        /// <summary>
        /// A loaded document with filePath dir\report.apj gives the caption followed by " -
        /// report.apj"; an unloaded document or an empty path shows the bare caption.
        /// </summary>
        private void SetWindowTitle()
        {
            if (AlignDoc != null && AlignDoc.status == "File open succeded" && AlignDoc.filePath != "")
                this.Text = WindowTitle + " - " + System.IO.Path.GetFileName(AlignDoc.filePath);
            else
                this.Text = WindowTitle;
        }
        #endregion

        #region DataGridView Helper Methods

        /// <summary>
        /// With cells selected but no whole row selected, Delete blanks those cells through
        /// DeleteSegments and is marked handled so the grid does nothing more. With whole rows
        /// selected the grid deletes them itself, which dgvAlign_UserDeletingRow handles.
        /// </summary>
        private void dgvAlign_KeyDown(object sender, KeyEventArgs e)
        { 
            if (e.KeyCode == Keys.Delete && dgvAlign.SelectedCells.Count > 0)
            {
                if (dgvAlign.SelectedRows.Count < 1)
                {
                    DeleteSegments();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Blanks every selected cell inside one ACTION_DELETE group.
        /// AlignDoc.CollapseEmptySegments then runs within the same group, so a single undo
        /// restores it all.
        /// </summary>
        private void DeleteSegments()
        {
            GroupOperation(ACTION_DELETE, delegate
            {
                for (int i = 0; i < dgvAlign.SelectedCells.Count; i++)
                {
                    // Cells on the grid's new-row line have RowIndex equal to AlignDoc.Count, and
                    // a column index can reach past AlignDoc.Width, so both are skipped.
                    if (dgvAlign.SelectedCells[i].RowIndex < AlignDoc.Count &&
                        dgvAlign.SelectedCells[i].ColumnIndex < AlignDoc.Width)
                        AlignDoc[dgvAlign.SelectedCells[i].RowIndex, dgvAlign.SelectedCells[i].ColumnIndex] = "";
                    // _ldStatus is the window GroupOperation opened; Update repaints it only while
                    // it is visible, that is, for documents above LotsOfSegments rows.
                    if (!_ldStatus.IsDisposed && _ldStatus.Visible)
                        _ldStatus.Update();
                }
                AlignDoc.CollapseEmptySegments();
            });
        }

        /// <summary>
        /// Rebuilds the whole document from the two hidden texts: it clears AlignDoc, segments each
        /// text, pairs the results row by row and resets the undo history.
        /// </summary>
        private void AlignDocuments()
        {
            // When either hidden text is empty, both are refilled from the current rows, one
            // segment per line, so a project opened from file can still be re-segmented.
            if (rtbSource.Text == "" || rtbTarget.Text == "")
            {
                for (int i = 0; i < AlignDoc.Count; i++)
                {
                    if (i < AlignDoc.SourceCount)
                        rtbSource.Text += AlignDoc[i, 0] + "\n";
                    if (i < AlignDoc.TargetCount)
                        rtbTarget.Text += AlignDoc[i, 1] + "\n";
                }
            }
            // Nothing happens unless both texts have content; AlignDoc is then left untouched.
            if (rtbSource.Text != "" && rtbTarget.Text != "")
            {

                try
                {
                    using (LoadStatus ldStatus = new LoadStatus("Loading Document", ""))
                    {
                        ldStatus.Show(this);
                        AlignDoc.Clear();

                        // Falls back to the built-in rule list when no config supplied rules.
                        if (SentenceEnd == null)
                            SentenceEnd = defaultSettings;

                        _sourceC = 0;
                        _targetC = 0;
                        string s = rtbSource.Text;
                        string t = rtbTarget.Text;
                        ldStatus.UpdateStatus("Loading Document", "Segmenting Source");
                        List<string> sourceList = Sentence.GetSentences(s, SentenceEnd, exceptions, true);
                        int sourceCount = sourceList.Count;
                        ldStatus.UpdateStatus("Loading Document", "Segmenting Target");
                        List<string> targetList = Sentence.GetSentences(t, SentenceEnd, exceptions, true);
                        int targetCount = targetList.Count;
                        ldStatus.UpdateStatus("Loading Document", "");
                        // Rows are paired by position and the shorter list is padded: 5 source
                        // sentences and 3 target sentences give 5 rows, the last two with an empty
                        // target cell.
                        int max = (sourceCount > targetCount) ? sourceCount : targetCount;
                        for (int i = 0; i < max; i++)
                        {
                            string src = i < sourceCount ? sourceList[i] : "";
                            string tar = i < targetCount ? targetList[i] : "";
                            // Line breaks become spaces and the ends are trimmed, so each cell
                            // holds a single-line segment.
                            AlignDoc.Add(new StringSet(new string[] {
                                    src.Replace("\n", " ").Replace("\r", " ").Trim(),
                                    tar.Replace("\n", " ").Replace("\r", " ").Trim() }));

                        }
                        // Must be set before BindData and undoInit, which both do nothing unless
                        // status is this exact string.
                        AlignDoc.status = "File open succeded";
                        BindData();
                        dgvAlign.AutoResizeRows();
                        dgvAlign.Refresh();
                        // Replaces the undo stack, dropping any steps recorded while rows were
                        // cleared and added, so the load itself cannot be undone.
                        undoInit();

                    }

                }
                catch (Exception)
                {
                    // The error status makes Show close the form. The exception still goes to the
                    // caller, and OpenFiles turns it into a message box.
                    AlignDoc.status = "Error in opening document!";
                    throw;
                }
            }
        }

        /// <summary>
        /// FormClosing handler. It asks to save unless the status label is empty or already reports
        /// a save or that export. Yes cancels the close when Save returns false, Cancel keeps the
        /// form open, and No closes without saving.
        /// </summary>
        private void align_OnClose(object sender, CancelEventArgs e)
        {
            if (statusToolStripLabel.Text != DocSaved && statusToolStripLabel.Text != "" && statusToolStripLabel.Text != "Files successfully exported to TMX")
            {
                DialogResult result = MessageBox.Show(Form.ActiveForm ?? this, "Would you like to save before closing?", "Quit?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                    e.Cancel = !AlignDoc.Save();
                else if (result == DialogResult.Cancel)
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// While a cell is being edited, the caret position and text are copied to _selectionStart
        /// and _tempS, so Split can still use them once the editor has lost focus. The catch covers
        /// editors that are not a TextBox.
        /// </summary>
        private void dgvAlign_Click(object sender, EventArgs e)
        {
            if (dgvAlign.EditingControl != null)
            {
                try
                {
                    _selectionStart = ((TextBox)(dgvAlign.EditingControl)).SelectionStart;
                    _tempS = ((TextBox)(dgvAlign.EditingControl)).Text;
                }
                catch { }
            }
            else
            {
                // A click outside edit mode leaves no caret to split at, so split is switched off.
                CanSplit = false;
            }
        }
        #endregion

        #region DataGridView Events

        /// <summary>
        /// Attaches a context menu to each new cell editor. With both filter boxes empty, the
        /// editor gets the split and send-to-database menu and split is enabled. While either
        /// filter box holds text, it gets the menu headed by the disabled notice plus cut, copy and
        /// paste.
        /// </summary>
        private void dgvAlign_EditingControlShowing(object sender,
                    DataGridViewEditingControlShowingEventArgs e)
        {
            if (txtTarget.Text == "" && txtSource.Text == "")
            {
                CanSplit = !Filtered;
                e.Control.ContextMenu = editingContextMenu;
            }
            else
            {
                e.Control.ContextMenu = disabledContextMenu;
            }
        }

        /// <summary>
        /// Keeps a multi-cell selection when the clicked cell is part of it; otherwise it selects
        /// the clicked cell alone. It then records the row as oldValue and oldIndex, the
        /// before-state that Segments_RowChanged stores if the row is edited next.
        /// </summary>
        private void dgvAlign_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                bool cellIsSelected;
                // A header click gives index -1, which makes the indexer throw; that case counts
                // as not selected.
                try { cellIsSelected = dgvAlign[e.ColumnIndex, e.RowIndex].Selected; }
                catch { cellIsSelected = false; }
                if (dgvAlign.SelectedCells.Count <= 1 || !cellIsSelected)
                {
                    foreach (DataGridViewCell cell in dgvAlign.SelectedCells)
                    {
                        cell.Selected = false;
                    }
                    try
                    {
                        dgvAlign[e.ColumnIndex, e.RowIndex].Selected = true;
                    }
                    catch { }
                }

                // Any other failure, such as reading row -1 after a header click, is swallowed by
                // the outer catch.
                _mouseLocation = e;
                oldIndex = e.RowIndex;
                oldValue = (StringSet)AlignDoc.Segments.Rows[e.RowIndex].ItemArray;
            }
            catch { }
        }

        /// <summary>
        /// BeginEdit(true) opens the editor with all of its text selected.
        /// </summary>
        private void dgvAlign_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        { dgvAlign.BeginEdit(true); }
        #endregion

        #region AlignEvents

        /// <summary>
        /// A row made by NewRow is still detached, so forwarding it as Add leads
        /// Segments_RowChanged to clear oldValue and record nothing yet.
        /// </summary>
        private void Segments_TableNewRow(object sender, DataTableNewRowEventArgs e)
        { Segments_RowChanged(sender, new System.Data.DataRowChangeEventArgs(e.Row, DataRowAction.Add)); }

        /// <summary>
        /// Also handles RowDeleted. Every row event marks the document unsaved. Commit events and
        /// events before the document has loaded are not recorded. Events raised while undo or redo
        /// replays changes are not recorded either, because PerformInverseOperation builds its own
        /// inverse set.
        /// </summary>
        private void Segments_RowChanged(object sender, System.Data.DataRowChangeEventArgs e)
        {
            _docSaved = false;
            if (e.Action != System.Data.DataRowAction.Commit && AlignDoc.status == "File open succeded")
            {
                if (!_unOrReDoOperationPerformed)
                {
                    if (e.Action == System.Data.DataRowAction.Add)
                    {
                        oldIndex = AlignDoc.IndexOf(e.Row);
                        if (e.Row.RowState == DataRowState.Detached) oldValue = null;
                    }
                    if (changeSet == null || changes == null) undoInit();
                    // Outside a group, each event becomes its own one-change undo step and the
                    // display refreshes at once. Inside a group it is appended to changeSet, which
                    // GroupOperation or EndGroupOperation pushes as one step.
                    if (!_inGroupOperation)
                    {
                        changeSet.Clear();
                        // The record keeps the row as it was before the edit. That copy was
                        // captured by Segments_ColumnChanging or Segments_RowDeleting, which the
                        // table raises before this handler.
                        if (oldValue != null) changeSet.Push(new AlignChange(e.Action, oldValue.Copy(), oldIndex));
                        if (changeSet.Count > 0) changes.PushUndo(changeSet.Flush());
                        HeaderText();
                    }
                    else
                    {
                        if (oldValue != null) changeSet.Push(new AlignChange(e.Action, oldValue.Copy(), oldIndex));
                    }
                    dgvAlign.PerformLayout();
                }
                // _userDeletingRows is false normally and true while the grid deletes
                // user-selected rows. It becomes null once dgvAlign_RowsRemoved has seen rows
                // vanish with that flag unset and no row selected. The next recorded row event
                // then closes the open group and resets the flag to false.
                if (!_userDeletingRows.HasValue)
                {
                    EndGroupOperation();
                    _userDeletingRows = false;
                }
            }
        }

        /// <summary>
        /// Snapshots the row and its position before deletion, so the following RowDeleted event
        /// can record what to restore.
        /// </summary>
        private void Segments_RowDeleting(object sender, DataRowChangeEventArgs e)
        {
            oldValue = (StringSet)e.Row;
            oldIndex = AlignDoc.IndexOf(e.Row);
        }

        /// <summary>
        /// Snapshots the row before a cell value changes; Segments_RowChanged stores this copy as
        /// the undo state.
        /// </summary>
        private void Segments_ColumnChanging(object sender, System.Data.DataColumnChangeEventArgs e)
        {
            oldValue = (StringSet)e.Row;
            oldIndex = AlignDoc.IndexOf(e.Row);
        }

        /// <summary>
        /// Export to TMX and to the database is enabled only when both columns hold the same number
        /// of segments: 12 source and 11 target disables both. It also overwrites the status label,
        /// which align_OnClose reads.
        /// </summary>
        private void UpdateLabels()
        {
            _sourceC = AlignDoc.SourceCount;
            _targetC = AlignDoc.TargetCount;
            if (_sourceC != _targetC)
            {
                saveAsTMToolStripMenuItem.Enabled = false;
                sendToDBToolStripMenuItem.Enabled = false;
                statusToolStripLabel.Text = "Status: Unequal amount of segments detected.";
            }
            else
            {
                saveAsTMToolStripMenuItem.Enabled = true;
                sendToDBToolStripMenuItem.Enabled = true;
                statusToolStripLabel.Text = "Status: Equal amount of segments detected.";
            }
            lblSourceCount.Text = "Source segments: " + _sourceC;
            lblTargetCount.Text = "Target segments: " + _targetC;

        }

        /// <summary>
        /// Sets the null state that Segments_RowChanged acts on.
        /// </summary>
        private void dgvAlign_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            if (dgvAlign.SelectedRows.Count < 1 && !(_userDeletingRows == true))
            {
                _userDeletingRows = null;
            }
        }

        /// <summary>
        /// Skipped during groups and during undo or redo, so it runs once when they finish. A busy
        /// worker cannot be started again, so it is told to restart from the first row instead.
        /// </summary>
        private void HeaderText()
        {
            if (!_inGroupOperation && !_unOrReDoOperationPerformed)
            {
                if (numberRowsBackgroundWorker.IsBusy)
                    _restartNumbering = true;
                else
                    numberRowsBackgroundWorker.RunWorkerAsync();
                UpdateLabels();
                dgvAlign.PerformLayout();
                dgvAlign.Update();
                if (findReplace.Visible) findReplace.UpdateSearch();
            }
        }

        /// <summary>
        /// Runs on a worker thread. Header values are read directly, but each write is marshalled
        /// to the UI thread through Invoke, which waits, so i cannot change during the write.
        /// </summary>
        private void numberRowsBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if(!this.IsDisposed)
                for (int i = 0; (i < dgvAlign.Rows.Count) && (!numberRowsBackgroundWorker.CancellationPending); i++)
                {
                    // A restart request set by HeaderText sends the loop back to row 0, so the
                    // numbers reflect the latest set of rows.
                    if (_restartNumbering)
                    {
                        _restartNumbering = false;
                        i = 0;
                    }
                    try
                    {
                        if ((string)dgvAlign.Rows[i].HeaderCell.Value !=
                            Convert.ToString(i + 1))
                            dgvAlign.Invoke(new MethodInvoker(delegate
                            {
                                // Rows may have been removed between the check above and this
                                // call, hence this bound test and the ArgumentOutOfRangeException
                                // catch.
                                if (i < dgvAlign.RowCount)
                                {
                                    dgvAlign.Rows[i].HeaderCell.Value = Convert.ToString(i + 1);
                                    // An empty strip on each header cell takes the place of the
                                    // grid's context menu on row headers.
                                    dgvAlign.Rows[i].HeaderCell.ContextMenuStrip = new ContextMenuStrip();
                                }
                            }));
                    }
                    catch (ArgumentOutOfRangeException) { }
                }
        }
        #endregion

        /// <summary>
        /// Confirmation is asked only when rows exist and the status does not report a finished
        /// import or export. On Yes, the settings form opens owned by the main form and this form
        /// closes, which still runs the close prompt.
        /// </summary>
        private void newToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            DialogResult result = DialogResult.Yes;
            if (dgvAlign.Rows.Count > 0 && !statusToolStripLabel.Text.Contains("successfully imported")
                && !statusToolStripLabel.Text.Contains("successfully exported"))
                result = MessageBox.Show(Form.ActiveForm ?? this,
                    "Are you sure you want to start a new alignment without finishing the current alignment?",
                    "New", MessageBoxButtons.YesNo);

            if (result == DialogResult.Yes)
            {
                AlignSettings frm = new AlignSettings(_masterForm, _enterprise, _fsRes);
                frm.Show(_masterForm);
                this.Close();
            }
        }

        /// <summary>
        /// Loads each file through the main form's OpenSourceFile, which leaves the document in
        /// WrtbTemp. Its plain text is copied into the hidden boxes before segmenting.
        /// </summary>
        private void OpenFiles(string srcFile, string tarFile, string srcLanguage, string tarLanguage)
        {
            rtbSource.RightToLeft = CheckRightToLeft(srcLanguage) ? RightToLeft.Yes : RightToLeft.No;
            rtbTarget.RightToLeft = CheckRightToLeft(tarLanguage) ? RightToLeft.Yes : RightToLeft.No;
            LoadStatus ldStatus = new LoadStatus("Loading Source document...", "");
            ldStatus.Show(this);
            ldStatus.Refresh();
            try
            {
                _masterForm.OpenSourceFile(false, srcFile);
                // When WrtbTemp holds no RTF, the hidden box keeps its earlier text.
                if (_masterForm.WrtbTemp.Rtf != null && _masterForm.WrtbTemp.Rtf != "")
                {
                    rtbSource.Text = _masterForm.WrtbTemp.Text;
                }
                ldStatus.UpdateStatus("Loading Target document...", "");
                ldStatus.Refresh();
                _masterForm.OpenSourceFile(false, tarFile);
                if (_masterForm.WrtbTemp.Rtf != null && _masterForm.WrtbTemp.Rtf != "")
                {
                    rtbTarget.Text = _masterForm.WrtbTemp.Text;
                }
                // The main form's temporary document references are dropped and its cleanup is run
                // only after both files have been read.
                _masterForm._loadDoc = null;
                _masterForm.WrtbTemp = null;
                _masterForm.MemoryCleanup();
                ldStatus.Close();
                try { ldStatus.Dispose(); }
                catch { }
                AlignDocuments();
            }
            catch (Exception ex)
            {
                // Out-of-memory is detected from the exception text. Every other failure,
                // including one rethrown from AlignDocuments, gets the generic message.
                if (ex.ToString().Contains("OutOfMemory"))
                    MessageBox.Show(Form.ActiveForm ?? this,
                        "Your system does not have enough memory to open this file.",
                        "Insufficient Memory", MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show(Form.ActiveForm ?? this, "An unknown error ocurred while trying to open this file.", "File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void saveAsTMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WriteTMX();
        }

        /// <summary>
        /// The user's answer about formatting codes changes the main form's _cleanCodes only for
        /// this export. The earlier value is restored at the end, even when the save dialog is
        /// cancelled.
        /// </summary>
        private void WriteTMX()
        {
            bool oldSettings = _masterForm._cleanCodes;
            SaveFileDialog tmxSaved = new SaveFileDialog();
            string tmxFileLocation = "";
            tmxSaved.Filter = "TMX files (*.tmx)|*.tmx|XML files (*.xml) |*.xml";
            tmxSaved.Title = "Save TMX File";
            DialogResult result = tmxSaved.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                tmxFileLocation = tmxSaved.FileName;
                String caption = "Remove Fluency Codes from TMs?";
                String message = "Would you like to strip all Fluency Formatting Codes from the exported Translation Memory?\n\nThis will increase compatibility with non-Fluency tools.";
                MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                DialogResult dResult = MessageBox.Show(Form.ActiveForm ?? this, message, caption, buttons, MessageBoxIcon.Question);
                if (dResult == System.Windows.Forms.DialogResult.Yes)
                {
                    _masterForm._cleanCodes = true;
                }
                else if (dResult == System.Windows.Forms.DialogResult.No)
                {
                    _masterForm._cleanCodes = false;
                }

                if (tmxFileLocation != "")
                {
                    List<TMXEntry> entries = new List<TMXEntry>();
                    StringSet row;
                    TMXEntry newEntry;

                    foreach (DataRow segment in AlignDoc.Segments.Rows)
                    {
                        row = (StringSet)segment;
                        // Rows with an empty or null cell on either side are left out, and a row
                        // whose conversion throws is skipped silently.
                        if (row[0] != null && row[0] != "" && row[1] != null && row[1] != "")
                        {
                            try
                            {
                                newEntry = new TMXEntry();
                                newEntry.sLang = LanguageConversion.GetLanguageCode(SrcLanguage);
                                newEntry.tLang.Add(LanguageConversion.GetLanguageCode(TarLanguage));
                                newEntry.srclocale.Add(SrcLocale);
                                newEntry.tarlocale.Add(TarLocale);
                                // Line breaks become spaces and the ends are trimmed, so each TMX
                                // segment is one line.
                                newEntry.sSeg = _masterForm.FluencyCodeCleaner(row[0], SrcLanguage).Replace("\n", " ").Replace("\r", " ").Trim();
                                newEntry.tSeg.Add(_masterForm.FluencyCodeCleaner(row[1], TarLanguage).Replace("\n", " ").Replace("\r", " ").Trim());
                                entries.Add(newEntry);
                            }
                            catch { }
                        }
                    }
                    // When no row is usable, the status shows an error and no file is written.
                    if (entries.Count > 0)
                    {
                        using (ImpExpTMs importExport = new ImpExpTMs())
                        {
                            importExport._mainForm = _masterForm;
                            importExport.WriteTMX(entries, tmxFileLocation);
                            statusToolStripLabel.Text = "Status: Files successfully exported to TMX";
                        }
                    }
                    else
                    {
                        statusToolStripLabel.Text = "Status: Error. Please check file and try again";
                    }
                }
            }
            _masterForm._cleanCodes = oldSettings;
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        { Close(); }

        /// <summary>
        /// Persists the current rules and exceptions on every close. The existing config is loaded
        /// first so its other settings are kept.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            ConfigFileAlign config = new ConfigFileAlign();
            if (ConfigAlign.CheckConfigFile())
                config = ConfigAlign.LoadConfig();
            config.exceptions = exceptions;
            config.rules = SentenceEnd;
            ConfigAlign.SaveConfig(config);
            base.OnClosing(e);
        }

        /// <summary>
        /// Case-insensitive: "Arabic", "HEBREW" and "farsi" return true, and any name outside the
        /// five listed returns false.
        /// </summary>
        private bool CheckRightToLeft(string language)
        {
            bool rightToLeft = false;
            switch (language.ToLower())
            {
                case "arabic":
                    rightToLeft = true;
                    break;
                case "persian":
                    rightToLeft = true;
                    break;
                case "hebrew":
                    rightToLeft = true;
                    break;
                case "farsi":
                    rightToLeft = true;
                    break;
                case "pashto":
                    rightToLeft = true;
                    break;
            }
            return rightToLeft;
        }

        #region Filter

        private void txtFilter_TextChanged(object sender, EventArgs e)
        { Filter(); }

        /// <summary>
        /// Escapes text for a DataView LIKE pattern: [ becomes [[], a ] not produced by that step
        /// becomes []], * and % are bracketed, and ' is doubled. For example, a[b] becomes
        /// a[[]b[]], 50% becomes 50[%] and it's becomes it''s. The lookbehind keeps the ] of [[]
        /// from being escaped a second time.
        /// </summary>
        private string SanitizeFilter(string input)
        { return System.Text.RegularExpressions.Regex.Replace(input.Replace("[", "[[]"), @"(?<!\[)\]", "[]]").Replace("*", "[*]").Replace("%", "[%]").Replace("'", "''"); }

        private void Filter()
        {
            // Filtered is set first, so merge, reorder and the grid menu switch state before the
            // view changes.
            Filtered = (txtSource.Text != "" || txtTarget.Text != "");
            sourceText = SanitizeFilter(txtSource.Text);
            targetText = SanitizeFilter(txtTarget.Text);
            using (_ldStatus = new LoadStatus("Filtering...", ""))
            {
                if (AlignDoc.Count > LotsOfSegments) _ldStatus.Show(this);
                // Both columns always appear in the expression; an empty box leaves only the two
                // wildcards for that column.
                if (Filtered)
                    AlignDoc.Segments.DefaultView.RowFilter = string.Format("Source LIKE '*{0}*' AND Target LIKE '*{1}*'", sourceText, targetText);
                else
                    AlignDoc.Segments.DefaultView.RowFilter = "";
            }
            // RowCount includes the grid's new-row line, so four grid rows report "Found 3
            // matching segments."; exactly one match drops the plural s.
            filterCountToolStripLabel.Text = string.Format("Found {0} matching segment{1}.", dgvAlign.RowCount - 1, dgvAlign.RowCount - 1 == 1 ? "" : "s");
            // Renumbers the visible rows 1 to n, so row numbers count filtered positions, not
            // document positions.
            HeaderText();
        }

        #endregion

        #region Reorder

        /// <summary>
        /// Moves one cell of a column to another position, shifting the cells between them, inside
        /// one ACTION_REORDER group. The numbers come from a modal form built here with two 1-based
        /// lists. They are read as 0-based indexes after the form closes, however it was closed.
        /// </summary>
        private void ReorderSegments(string sourceOrTarget)
        {

            if (AlignDoc.Count != 0)
            {
                Label lbl1 = new Label();
                lbl1.Text = "Current " + sourceOrTarget + " Segment number:";
                ListBox updateIndexLB = new ListBox();
                while (updateIndexLB.Items.Count < AlignDoc.Count) updateIndexLB.Items.Add(updateIndexLB.Items.Count + 1);
                Label lbl2 = new Label();
                lbl2.Text = "Desired " + sourceOrTarget + " Segment Number:";
                ListBox copyToLB = new ListBox();
                while (copyToLB.Items.Count < AlignDoc.Count) copyToLB.Items.Add(copyToLB.Items.Count + 1);
                Button btnSwap = new Button();
                btnSwap.Click += new EventHandler(switchSegs_Click);
                btnSwap.Text = ACTION_REORDER;
                reOrderSegs = new Form();
                reOrderSegs.BackColor = Color.FromKnownColor(KnownColor.ActiveBorder);
                btnSwap.BackColor = Color.FromKnownColor(KnownColor.ButtonHighlight);
                reOrderSegs.Text = "Reorder Segments";
                reOrderSegs.Controls.Add(lbl1);
                reOrderSegs.Controls.Add(updateIndexLB);
                reOrderSegs.Controls.Add(lbl2);
                reOrderSegs.Controls.Add(copyToLB);
                reOrderSegs.Controls.Add(btnSwap);

                lbl1.Left = 70;
                lbl1.Top = 15;
                updateIndexLB.Left = 65;
                updateIndexLB.Top = 38;
                lbl2.Left = 70;
                lbl2.Top = 145;
                copyToLB.Left = 65;
                copyToLB.Top = 168;
                btnSwap.Left = 85;
                btnSwap.Top = 270;
                reOrderSegs.ShowIcon = false;
                reOrderSegs.MaximizeBox = false;
                reOrderSegs.MinimizeBox = false;
                reOrderSegs.Width = reOrderSegs.Width - 40;
                reOrderSegs.Height = 360;
                reOrderSegs.SizeGripStyle = SizeGripStyle.Hide;
                reOrderSegs.MaximumSize = new Size(reOrderSegs.Width, reOrderSegs.Height);
                reOrderSegs.MinimumSize = new Size(reOrderSegs.Width, reOrderSegs.Height);
                DialogResult result = reOrderSegs.ShowDialog(this);
                // Nothing moves unless both lists have a selection and the two selections differ.
                if (updateIndexLB.SelectedIndex != -1 && copyToLB.SelectedIndex != -1 && updateIndexLB.SelectedIndex != copyToLB.SelectedIndex)
                {
                    int curNumber = updateIndexLB.SelectedIndex;
                    int targetNumber = copyToLB.SelectedIndex;
                    reOrderSegs.Dispose();
                    GroupOperation(ACTION_REORDER, delegate
                    {
                        // Moving up with cells A B C D E F, curNumber 4 and targetNumber 1: E goes
                        // to index 1 and B, C and D each shift down one, giving A E B C D F.
                        if (curNumber > targetNumber)
                        {
                            int column = (sourceOrTarget == "Source") ? 0 : 1;
                            string oldValue = AlignDoc[targetNumber, column];
                            string newValue = "";
                            AlignDoc[targetNumber, column] = AlignDoc[curNumber, column];

                            for (int i = targetNumber + 1; i < curNumber + 1; i++)
                            {
                                newValue = AlignDoc[i, column];
                                AlignDoc[i, column] = oldValue;
                                oldValue = newValue;
                                if (!_ldStatus.IsDisposed && _ldStatus.Visible)
                                    _ldStatus.Update();
                            }
                        }
                        else
                        {
                            // Moving down with curNumber 1 and targetNumber 4: B is held, C, D and
                            // E shift up one, and B lands at index 4, giving A C D E B F.
                            int column = (sourceOrTarget == "Source") ? 0 : 1;
                            string tempValue = AlignDoc[curNumber, column];

                            for (int i = curNumber; i < targetNumber; i++)
                            {
                                AlignDoc[i, column] = AlignDoc[i + 1, column];
                                if (!_ldStatus.IsDisposed && _ldStatus.Visible)
                                    _ldStatus.Update();
                            }

                            AlignDoc[targetNumber, column] = tempValue;
                        }
                        // ResetKeys runs inside the group, after all cells have moved.
                        AlignDoc.ResetKeys();
                    });
                }
            }
            else
            {
                MessageBox.Show(Form.ActiveForm ?? this, "Please load files and align");
            }
        }

        /// <summary>
        /// The dialog's button only closes it; ReorderSegments reads the selections once ShowDialog
        /// returns.
        /// </summary>
        private void switchSegs_Click(object sender, EventArgs e)
        { this.reOrderSegs.Close(); }

        /// <summary>
        /// The first selected cell picks the column: column 0 reorders the source and any other
        /// column the target. With no selection, nothing happens.
        /// </summary>
        private void btnReorderS_Click(object sender, EventArgs e)
        {
            if (dgvAlign.SelectedCells != null && dgvAlign.SelectedCells.Count > 0 && dgvAlign.SelectedCells[0].ColumnIndex == 0)
                ReorderSegments("Source");
            else if (dgvAlign.SelectedCells != null && dgvAlign.SelectedCells.Count > 0)
                ReorderSegments("Target");
        }

        private void tsmiReorder_Click(object sender, EventArgs e)
        { this.btnReorderS_Click(sender, e); }
        #endregion

        #region MoveUp/Down

        /// <summary>
        /// Swaps each selected cell with the one above it in the same column, in SelectedCells
        /// order, and skips a cell in row 0. Rows A B C with C selected become A C B.
        /// </summary>
        private void MoveUpOne(int side)
        {
            for (int i = 0; i < dgvAlign.SelectedCells.Count; i++)
            {
                if (dgvAlign.SelectedCells[i].RowIndex != 0)
                {
                    string newValue = AlignDoc[dgvAlign.SelectedCells[i].RowIndex, side];
                    AlignDoc[dgvAlign.SelectedCells[i].RowIndex, side] = AlignDoc[dgvAlign.SelectedCells[i].RowIndex - 1, side];
                    AlignDoc[dgvAlign.SelectedCells[i].RowIndex - 1, side] = newValue;
                    if (!_ldStatus.IsDisposed && _ldStatus.Visible)
                        _ldStatus.Update();
                }
            }
        }

        /// <summary>
        /// Mirror of MoveUpOne: it swaps with the cell below and skips a cell in the last document
        /// row.
        /// </summary>
        private void MoveDownOne(int side)
        {
            for (int x = 0; x < dgvAlign.SelectedCells.Count; x++)
            {
                if (dgvAlign.SelectedCells[x].RowIndex != AlignDoc.Count - 1)
                {
                    string newValue = AlignDoc[dgvAlign.SelectedCells[x].RowIndex, side];
                    AlignDoc[dgvAlign.SelectedCells[x].RowIndex, side] = AlignDoc[dgvAlign.SelectedCells[x].RowIndex + 1, side];
                    AlignDoc[dgvAlign.SelectedCells[x].RowIndex + 1, side] = newValue;
                    if (!_ldStatus.IsDisposed && _ldStatus.Visible)
                        _ldStatus.Update();
                }
            }
        }

        /// <summary>
        /// Runs as one ACTION_MOVE_UP group, so one undo reverses all the swaps; selections
        /// spanning both columns are refused.
        /// </summary>
        private void moveUpOneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int whichCol = CheckColumns();
            if (whichCol != -1)
            {   
                GroupOperation(ACTION_MOVE_UP, delegate { MoveUpOne(whichCol); });
            }
            else
                MessageBox.Show(Form.ActiveForm ?? this, "Please select cells from a single column");
        }

        private void moveDownOneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int whichCol = CheckColumns();
            if (whichCol != -1)
            {
                GroupOperation(ACTION_MOVE_DOWN, delegate { MoveDownOne(whichCol); });
            }
            else
                MessageBox.Show(Form.ActiveForm ?? this, "Please select cells from a single column");
        }
        #endregion

        #region Merge
        /// <summary>
        /// The toolbar and Edit menu merge take the same path as the context menu.
        /// </summary>
        private void btnMergeS_Click(object sender, EventArgs e)
        { tsmiMerge_Click(sender, e); }

        /// <summary>
        /// Merges into the topmost selected cell of column side. Either the other selected cells'
        /// values or, with a single cell, the next row's value are joined onto it. The cells below
        /// are pulled up to close the gap, and the tail is left empty.
        /// </summary>
        private void MergeForward(int side)
        {
            // Use dgvAlign becuase you do not want to merge all cells if filtered
            int myInt = -1;
            int curRow = -1;
            string tempValue = "";
            foreach (DataGridViewCell cell in dgvAlign.SelectedCells)
            {
                // Finds the smallest selected row index, myInt; it stays -1 only when nothing is
                // selected.
                if (cell.RowIndex < myInt || myInt == -1)
                    myInt = cell.RowIndex;
            }
            if (myInt > -1)
            {
                foreach (DataGridViewCell cell in dgvAlign.SelectedCells)
                {
                    if (dgvAlign.SelectedCells.Count > 1)
                    {
                        if (cell.RowIndex != myInt)
                        {
                            // A cell lower than the previous one is appended and a higher one
                            // prepended, so the joined text keeps document order whatever order
                            // SelectedCells returns.
                            if (cell.RowIndex > curRow)
                            {
                                tempValue = tempValue + " " + cell.Value;
                            }
                            else
                            {
                                tempValue = cell.Value + " " + tempValue.Trim();

                            }
                            curRow = cell.RowIndex;
                        }
                    }
                    else if (dgvAlign.Rows.Count > dgvAlign.SelectedCells[0].RowIndex)
                    {
                        tempValue = " " + AlignDoc[(dgvAlign.SelectedCells[dgvAlign.SelectedCells.Count - 1].RowIndex + 1), side];
                    }
                    if (!_ldStatus.IsDisposed && _ldStatus.Visible)
                        _ldStatus.Update();
                }
                // With A B C D and rows 0 to 2 selected in ascending order, tempValue is " B C".
                // Row 0 becomes "A B C", row 1 takes D, and the last two rows become empty.
                AlignDoc[myInt, side] = AlignDoc[myInt, side] + tempValue;
                // With several cells the pull-up step is one less than the selected count; with
                // one cell it is one. Rows with nothing left to pull become "".
                for (int i = myInt + 1; i < AlignDoc.Count; i++)
                {
                    if (dgvAlign.SelectedCells.Count > 1 && i + (dgvAlign.SelectedCells.Count) <= AlignDoc.Count)
                    {
                        AlignDoc[i, side] = AlignDoc[i + (dgvAlign.SelectedCells.Count - 1), side];
                    }
                    else if (dgvAlign.SelectedCells.Count == 1 && i + 1 < AlignDoc.Count)
                        AlignDoc[i, side] = AlignDoc[i + 1, side];
                    else {
                        AlignDoc[i, side] = "";
                    }
                }
            }
        }

        /// <summary>
        /// Joins the single selected cell onto the one above with a space, then pulls the rest of
        /// the column up one row, leaving the last cell empty. Rows A B C with B selected become "A
        /// B", C, "". A cell in row 0 is left alone.
        /// </summary>
        private void MergeBackward(int side)
        {
            bool isFirstMerge = true;
            int endMergeCount = 0;

            // Use dgvAlign becuase you do not want to merge all cells if filtered
            if (dgvAlign.SelectedCells[0].RowIndex - 1 >= 0)
            {
                // On its first pass the two-pass loop records the row above; on the second it
                // performs the join.
                for (int i = 0; i < 2; i++)
                {
                    if (isFirstMerge)
                    {
                        isFirstMerge = false;
                        endMergeCount = dgvAlign.SelectedCells[0].RowIndex - 1;
                    }
                    else
                        AlignDoc[dgvAlign.SelectedCells[0].RowIndex - 1, side] =
                            AlignDoc[dgvAlign.SelectedCells[0].RowIndex - 1, side] +
                            " "+AlignDoc[dgvAlign.SelectedCells[0].RowIndex, side];
                }
                // Starts at the selected row itself, endMergeCount + 1, so that row's old text is
                // replaced by the one below it.
                for (int i = endMergeCount + 1; i < AlignDoc.Count; i++)
                {
                    if (i != AlignDoc.Count - 1)
                    {
                            AlignDoc[i, side] = AlignDoc[i + 1, side];
                    }
                    else
                    {
                            AlignDoc[i, side] = "";
                    }
                    if (!_ldStatus.IsDisposed && _ldStatus.Visible)
                        _ldStatus.Update();
                }
            }
        }
        

        /// <summary>
        /// Merge and CollapseEmptySegments share one ACTION_MERGE group, so one undo restores both.
        /// An exception is swallowed, and whatever changes were recorded before it stay as that
        /// step.
        /// </summary>
        private void tsmiMerge_Click(object sender, EventArgs e)
        {
            try
            {
                int whichCol = CheckColumns();
                if (whichCol != -1)
                {
                    GroupOperation(ACTION_MERGE, delegate { MergeForward(whichCol); AlignDoc.CollapseEmptySegments(); });
                }

                else if (whichCol == -1)
                    MessageBox.Show(Form.ActiveForm ?? this, "Please select cells from a single column");
            }
            catch { }
        }

        /// <summary>
        /// A backward merge needs exactly one selected cell.
        /// </summary>
        private void tsmiMergeB_Click(object sender, EventArgs e)
        {
            try
            {
                int whichCol = CheckColumns();
                if ((whichCol != -1) && (dgvAlign.SelectedCells.Count == 1))
                {
                    GroupOperation(ACTION_MERGE, delegate { MergeBackward(whichCol); AlignDoc.CollapseEmptySegments(); });
                }
                else
                    MessageBox.Show(Form.ActiveForm ?? this, "Please select a single cell");
            }
            catch { }

        }
        #endregion

        #region Split
        private void splitContextMenuItem_Click(object sender, EventArgs e)
        { this.btnSplit_Click(sender, e); }
        /// <summary>
        /// Splits the first selected cell as one ACTION_SPLIT group. With no selection,
        /// SelectedCells[0] throws and the catch leaves everything unchanged.
        /// </summary>
        private void btnSplit_Click(object sender, EventArgs e)
        {
            try
            {
                int whichCol = dgvAlign.SelectedCells[0].ColumnIndex;
                int whichRow = dgvAlign.SelectedCells[0].RowIndex;
                if (whichCol != -1)
                {
                    GroupOperation(ACTION_SPLIT, delegate { Split(whichRow, whichCol); });
                }
                else
                    MessageBox.Show(Form.ActiveForm ?? this, "Please select cells from a single column");
                RebindAfterSplit();
            }
            catch { }
        }

        /// <summary>
        /// Splits the cell at the caret of the open editor (else at the last one recorded by a
        /// click while editing, _tempS and _selectionStart). For example, "Hello world. Bye." with
        /// the caret at 12 leaves "Hello world." here and puts "Bye." in the next row of the same
        /// column. Only this column moves; the other column keeps its rows.
        /// </summary>
        private void Split(int whichRow, int side)
        {
            try
            {
                // A live editor supplies the current caret and text; otherwise the values stored
                // by the last click or mouse press while editing are used.
                if (dgvAlign.EditingControl != null)
                {
                    _selectionStart = ((TextBox)(dgvAlign.EditingControl)).SelectionStart;
                    _tempS = ((TextBox)(dgvAlign.EditingControl)).Text;
                }
                // A caret past the stored text's length makes Substring throw, and the catch ends
                // the split before any row shifts.
                AlignDoc[whichRow, side] = _tempS.Substring(0, _selectionStart).Trim();

                // Shifts column side down by one, from the bottom up to whichRow + 1. A non-empty
                // last cell is first copied into a newly added row, and i++ makes the loop revisit
                // that index. With A1 written to row 0 and B, C below, C goes to a new row 3, row
                // 2 takes B, and row 1 is later overwritten with the second half, A2.
                for (int i = AlignDoc.Count - 1; i > whichRow; i--)
                {
                    if (i == AlignDoc.Count - 1)
                    {
                        // An empty last cell just receives the value above it, so no row is added.
                        if (AlignDoc[i, side] == "")
                            AlignDoc[i, side] = AlignDoc[i - 1, side];
                        else
                        {
                            StringSet newSeg = new StringSet(2);
                            newSeg[side] = AlignDoc[i, side];
                            AlignDoc.Add(newSeg);
                            i++;
                        }
                    }
                    else
                        AlignDoc[i, side] = AlignDoc[i - 1, side];
                    if (!_ldStatus.IsDisposed && _ldStatus.Visible)
                        _ldStatus.Update();
                }
                // The second half goes to the next row, or to a new row when the split row was the
                // last one.
                if (whichRow + 1 < AlignDoc.Count)
                {
                        AlignDoc[whichRow + 1, side] = _tempS.Substring(_selectionStart).Trim();
                }
                else {
                	StringSet newSeg = new StringSet(2);
                	newSeg[side] = _tempS.Substring(_selectionStart).Trim();
                    AlignDoc.Add(newSeg);
                    }
                ((TextBox)(dgvAlign.EditingControl)).Text = AlignDoc[whichRow, side].Trim();
            }
            catch { }
        }

        /// <summary>
        /// Only relays out the grid; any failure is ignored.
        /// </summary>
        private void RebindAfterSplit()
        {
            try
            {
                dgvAlign.PerformLayout();
            }
            catch { }
        }

        #endregion

        #region Binding and Options

        /// <summary>
        /// Binds once per table: only a loaded document whose Segments table is not already the
        /// grid's DataSource. The ID column is hidden and sorting is disabled because edits index
        /// AlignDoc by grid row, which matches only while grid rows stay in document order.
        /// </summary>
        private void BindData()
        {
            using (LoadStatus ldStatus = new LoadStatus("Loading Document", ""))
            {
                if (AlignDoc.status == "File open succeded")
                {
                    if (dgvAlign.DataSource != AlignDoc.Segments)
                    {
                        if (AlignDoc.Count > LotsOfSegments) ldStatus.Show();
                        dgvAlign.DataSource = AlignDoc.Segments;
                        if (dgvAlign.Columns["ID"].Visible) dgvAlign.Columns["ID"].Visible = false;
                        foreach (DataGridViewColumn column in dgvAlign.Columns)
                        {
                            if (column.SortMode != DataGridViewColumnSortMode.NotSortable)
                                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                        }
                        // A new binding starts a fresh undo history and renumbers the rows.
                        undoInit();
                        HeaderText();
                        if (findReplace.Visible) findReplace.InvalidateSearch();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the one column shared by all selected cells, or -1 when they span both columns
        /// or nothing is selected. Cells in column 1, rows 3 and 4, give 1.
        /// </summary>
        private int CheckColumns()
        {
            int column = -1;
            foreach (DataGridViewCell cell in dgvAlign.SelectedCells)
            {
                if (column == -1)
                    column = cell.ColumnIndex;
                else if (column != cell.ColumnIndex)
                {
                    column = -1;
                    break;
                }
            }
            return column;
        }

        /// <summary>
        /// The dialog starts from the hidden source box's font, which is never changed, so it opens
        /// with that font each time.
        /// </summary>
        private void sourceTextFontToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FontDialog fontDialog = new FontDialog();
            fontDialog.Font = rtbSource.Font;
            if (fontDialog.ShowDialog(this) == DialogResult.OK)
            {
                SetFont(0, fontDialog.Font);
            }
        }

        /// <summary>
        /// Sets the font cell by cell on the rows that exist now; rows added later keep the grid's
        /// default style.
        /// </summary>
        private void SetFont(int side, Font font)
        {
            foreach (DataGridViewRow row in dgvAlign.Rows)
            {
                row.Cells[side].Style.Font = font;
            }
        }

        private void targetTextFontToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FontDialog fontDialog = new FontDialog();
            fontDialog.Font = rtbTarget.Font;
            if (fontDialog.ShowDialog(this) == DialogResult.OK)
            {
                SetFont(1, fontDialog.Font);
            }
        }

        /// <summary>
        /// Replaces SentenceEnd with the dialog's result. Re-aligning segments the texts in the
        /// hidden boxes again, which drops all manual edits and the undo history.
        /// </summary>
        private void editSegmentationCharactersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SegmentationException frm = new SegmentationException("Segmentation Rules", SentenceEnd);
            frm.ShowDialog(this);
            SentenceEnd = frm._rules;
            frm.Dispose();
            DialogResult result = MessageBox.Show(Form.ActiveForm ?? this, "Re-align current files?", "Re-align", MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes)
            {
                AlignDocuments();
            }
        }

        /// <summary>
        /// Same flow as the rules editor, applied to the exception list.
        /// </summary>
        private void addToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SegmentationException frm = new SegmentationException("Segmentation Exception", exceptions);
            frm.ShowDialog(this);
            exceptions = frm._rules;
            frm.Dispose();
            DialogResult result = MessageBox.Show(Form.ActiveForm ?? this, "Re-align current files?", "Re-align", MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes)
            {
                AlignDocuments();
            }
        }

        /// <summary>
        /// Assigns defaultSettings to SentenceEnd; the rows are not re-segmented until
        /// AlignDocuments runs again.
        /// </summary>
        private void restoreDefaultSegmentationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show(Form.ActiveForm ?? this, "Are you sure you want to restore default settings? This will clear any exceptions as well.", "Default settings", MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes)
            {
                SentenceEnd = defaultSettings;
            }
        }

        #endregion

        #region Cell Copying and Pasting

        /// <summary>
        /// Copies values into _selection, a clipboard private to this form, in SelectedCells order.
        /// A cell on the new-row line leaves a null entry. Only columns 0 and 1 are accepted.
        /// </summary>
        private void copySelection(int side)
        {
            if (side == 0 || side == 1)
            {
                _selection = new string[dgvAlign.SelectedCells.Count];
                try
                {
                    for (int i = 0; i < dgvAlign.SelectedCells.Count; i++)
                    {
                        if (dgvAlign.SelectedCells[i].RowIndex >= 0)
                            if (dgvAlign.SelectedCells[i].RowIndex < AlignDoc.Count)
                                _selection[i] = AlignDoc[dgvAlign.SelectedCells[i].RowIndex, side];
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Blanks each selected cell of column side in one ACTION_CUT group; unlike DeleteSegments,
        /// empty rows are not collapsed.
        /// </summary>
        private void clearSelection(int side)
        {
            if (side == 0 || side == 1)
            {
                GroupOperation(ACTION_CUT, delegate
                {
                    for (int i = 0; i < dgvAlign.SelectedCells.Count; i++)
                    {
                        if (dgvAlign.SelectedCells[i].RowIndex < AlignDoc.Count)
                            AlignDoc[dgvAlign.SelectedCells[i].RowIndex, side] = "";
                        if (!_ldStatus.IsDisposed && _ldStatus.Visible)
                            _ldStatus.Update();
                    }
                });
            }
        }

        /// <summary>
        /// Pastes _selection into the selected cells pairwise, in SelectedCells order, as one
        /// ACTION_PASTE group. After copying 3 values and selecting 2 cells, it asks first and then
        /// pastes the first 2; any extra selected cells keep their values. Nothing happens before a
        /// copy.
        /// </summary>
        private void pasteSelection(int side)
        {
            if (_selection != null)
            {
                if (side == 0 || side == 1)
                {
                    bool okToPaste = true;
                    if (dgvAlign.SelectedCells.Count < _selection.Length)
                    {
                        DialogResult dr = MessageBox.Show(Form.ActiveForm ?? this, pasteSelectionTooSmallMsg(), "Paste Error", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        if (dr == DialogResult.No)
                            okToPaste = false;
                    }

                    if (okToPaste)
                    {
                        GroupOperation(ACTION_PASTE, delegate
                        {
                            for (int i = 0; i < _selection.Length && i < dgvAlign.SelectedCells.Count; i++)
                            {
                                if (dgvAlign.SelectedCells[i].RowIndex < AlignDoc.Count)
                                    AlignDoc[dgvAlign.SelectedCells[i].RowIndex, side] = _selection[i];
                                if (!_ldStatus.IsDisposed && _ldStatus.Visible)
                                    _ldStatus.Update();
                            }
                        });
                    }
                    dgvAlign.Update();
                }
            }
        }

        /// <summary>
        /// Builds the warning from the destination count and the copied count.
        /// </summary>
        private string pasteSelectionTooSmallMsg()
        {
            return "The destination selection size (" +
                dgvAlign.SelectedCells.Count +
                " cell(s)) is smaller than the copied selection size (" +
                _selection.Length +
                " cells).\nProceeding will cause a potentional loss of cells!  Are you sure you want to continue?";
        }

        /// <summary>
        /// Cut and paste are blocked while filtered; copy is not, because it changes no rows.
        /// </summary>
        private void cMenuCut_Click(object sender, EventArgs e)
        {
            if (!Filtered)
            {
                int whichCol = CheckColumns();
                if (whichCol != -1)
                {
                    copySelection(whichCol);
                    clearSelection(whichCol);
                }
                else
                    MessageBox.Show(Form.ActiveForm ?? this, "Please select cells from a single column");
            }
            else
                MessageBox.Show(Form.ActiveForm ?? this, "Please clear the filter before cutting.");
        }

        private void cMenuCopy_Click(object sender, EventArgs e)
        {
            int whichCol = CheckColumns();
            if (whichCol != -1)
            {
                copySelection(whichCol);
            }
            else
                MessageBox.Show(Form.ActiveForm ?? this, "Please select cells from a single column");
            dgvAlign.Update();
        }

        private void cMenuPaste_Click(object sender, EventArgs e)
        {
            if (!Filtered)
            {
                int whichCol = CheckColumns();
                if (whichCol != -1)
                {
                    pasteSelection(whichCol);
                }
            }
            else
                MessageBox.Show(Form.ActiveForm ?? this, "Please clear the filter before pasting.");
        }

        /// <summary>
        /// The Edit menu entries own the Ctrl+X, Ctrl+C and Ctrl+V shortcuts. They first serve a
        /// focused TextBox, such as a filter box, and otherwise act on grid segments.
        /// </summary>
        private void cutSegmentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ActiveControl is TextBox)
                ((TextBox)ActiveControl).Cut();
            else
                cMenuCut_Click(sender, e);
        }

        private void copySegmentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ActiveControl is TextBox)
                ((TextBox)ActiveControl).Copy();
            else
                cMenuCopy_Click(sender, e);
        }

        private void pasteSegmentssToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ActiveControl is TextBox)
            {
                ((TextBox)ActiveControl).Paste();
            }
            else
                cMenuPaste_Click(sender, e);
        }

        /// <summary>
        /// Used by both editor menus; these handlers act on the text inside the open cell editor.
        /// </summary>
        private void editingContextMenuEditingCut_Click(object sender, EventArgs e)
        { ((TextBox)(dgvAlign.EditingControl)).Cut(); }

        private void editingContextMenuCopy_Click(object sender, EventArgs e)
        { ((TextBox)(dgvAlign.EditingControl)).Copy(); }

        private void editingContextMenuPaste_Click(object sender, EventArgs e)
        { ((TextBox)(dgvAlign.EditingControl)).Paste(); }

        #endregion

        #region Undo/Redo

        /// <summary>
        /// align_OnClose treats this exact status text as already saved.
        /// </summary>
        private const string DocSaved = "Status: Document Saved";
        private const string NO_REDO_ERROR = "No Redo Avaliable";
        private const string NO_UNDO_ERROR = "No Undo Avaliable";
        /// <summary>
        /// These names become the ChangeType of each undo step and decide the inverse type chosen
        /// in PerformInverseOperation.
        /// </summary>
        private const string ACTION_MERGE = "Merge";
        private const string ACTION_SPLIT = "Split";
        private const string ACTION_ADD = "Add";
        private const string ACTION_DELETE = "Delete";
        private const string ACTION_REORDER = "Reorder";
        private const string ACTION_COLLAPSE = "Collapse";
        private const string ACTION_MOVE_UP = "Move up";
        private const string ACTION_MOVE_DOWN = "Move down";
        private const string ACTION_EDIT = "Edit";
        private const string ACTION_PASTE = "Paste";
        private const string ACTION_CUT = "Cut";
        public const string ACTION_REPLACE = "Replace";

        /// <summary>
        /// Column indexes: source is 0 and target is 1, matching the side arguments used throughout
        /// this class.
        /// </summary>
        public const int SIDE_TARGET = 1;
        public const int SIDE_UNKNOWN = -1;
        public const int SIDE_SOURCE = 0;

        private const int DEFAULT_NO_OF_UNDOS = 15;

        /// <summary>
        /// Starts an empty history built with maxUndos (15) and clears the group and deletion
        /// flags. It does nothing until the document has loaded.
        /// </summary>
        private void undoInit()
        {
            if (AlignDoc.status == "File open succeded")
            {
                changes = new ChangesStack<ChangeSet<AlignChange>>(maxUndos);
                changeSet = new ChangeSet<AlignChange>("N/A", "Segment");
                _inGroupOperation = false;
                _userDeletingRows = false;
                HeaderText();
                dgvAlign.Update();
                SetWindowTitle();
            }
        }

        /// <summary>
        /// Applies the inverse of each recorded change and returns a set describing how to reverse
        /// that, which PopUndo or PopRedo receives. A recorded Add removes the row again, a Change
        /// puts back the stored values, and a Delete re-inserts the stored row. Each time, the
        /// current values are kept for the opposite direction.
        /// </summary>
        private ChangeSet<AlignChange> PerformInverseOperation(ChangeSet<AlignChange> changes, bool isUndo)
        {
            ChangeSet<AlignChange> undo = new ChangeSet<AlignChange>();
            int count = 0;
            AlignChange change;
            using (_ldStatus = new LoadStatus("Reverting " + changes.ChangeType + "...", changes.Count, 0))
            {
                // The progress window is shown only for more than 100 changes.
                if (changes.Count > 100) _ldStatus.Show(this);
                undo.ObjectType = "Segment";
                // Names the returned set. Merge and Split swap, Add and Delete swap, and Move up
                // and Move down swap. Cut and Paste gain or lose "Un-", and Replace stays the
                // same. Any other type is named from the row action returned by Peek.
                switch (changes.ChangeType)
                {
                    case ACTION_MERGE: undo.ChangeType = ACTION_SPLIT; break;
                    case ACTION_SPLIT: undo.ChangeType = ACTION_MERGE; break;
                    case ACTION_ADD: undo.ChangeType = ACTION_DELETE; break;
                    case ACTION_DELETE: undo.ChangeType = ACTION_ADD; break;
                    case ACTION_MOVE_DOWN: undo.ChangeType = ACTION_MOVE_UP; break;
                    case ACTION_MOVE_UP: undo.ChangeType = ACTION_MOVE_DOWN; break;
                    case ACTION_CUT: 
                    case ACTION_PASTE:
                        undo.ChangeType = "Un-" + changes.ChangeType;
                        break;
                    case "Un-Paste": 
                    case "Un-Cut":
                        undo.ChangeType = changes.ChangeType.Replace("Un-", "");
                        break;
                    case ACTION_REPLACE: undo.ChangeType = ACTION_REPLACE; break;
                    default:
                        switch (changes.Peek().args)
                        {
                            case DataRowAction.Add: undo.ChangeType = ACTION_DELETE; break;
                            case DataRowAction.Change: undo.ChangeType = ACTION_EDIT; break;
                            case DataRowAction.ChangeCurrentAndOriginal:
                            case DataRowAction.ChangeOriginal:
                            case DataRowAction.Commit:
                            default:
                                // Unexpected row actions stop here only under a debugger;
                                // otherwise they are passed over.
                                if (System.Diagnostics.Debugger.IsAttached) System.Diagnostics.Debugger.Break();
                                break;
                            case DataRowAction.Delete: undo.ChangeType = ACTION_ADD; break;
                            case DataRowAction.Nothing:
                                if (System.Diagnostics.Debugger.IsAttached) System.Diagnostics.Debugger.Break();
                                break;
                            case DataRowAction.Rollback:
                                if (System.Diagnostics.Debugger.IsAttached) System.Diagnostics.Debugger.Break();
                                break;
                        }
                        break;
                }
                foreach (AlignChange alignChange in changes)
                {
                    change = new AlignChange();
                    change.args = alignChange.args;
                    change.index = alignChange.index;
                    switch (alignChange.args)
                    {
                        case DataRowAction.Add:
                            change.args = DataRowAction.Delete;
                            // An index below zero stands for the last row.
                            if (alignChange.index < 0)
                            {
                                change.seg = (StringSet)AlignDoc[AlignDoc.Count - 1];
                                AlignDoc.Segments.Rows[AlignDoc.Count - 1].Delete();
                            }
                            else
                            {
                                change.seg = (StringSet)AlignDoc[alignChange.index];
                                AlignDoc.Segments.Rows[alignChange.index].Delete();
                            }
                            break;
                        case DataRowAction.Change:
                            change.seg = (StringSet)AlignDoc[alignChange.index];
                            // Writes the stored values back over the row and keeps the current
                            // ones for the reverse step.
                            AlignDoc.Segments.Rows[alignChange.index].ItemArray = (object[])alignChange.seg;
                            break;
                        case DataRowAction.Delete:
                            change.args = DataRowAction.Add;
                            // A negative index appends the row; otherwise it is re-inserted at the
                            // recorded position.
                            if (alignChange.index < 0)
                            AlignDoc.Add(alignChange.seg);
                            else
                            AlignDoc.Insert(alignChange.index, alignChange.seg);
                            break;
                        case DataRowAction.Commit:
                            break;
                        case DataRowAction.ChangeCurrentAndOriginal:
                        case DataRowAction.ChangeOriginal:
                        default:
                            if (System.Diagnostics.Debugger.IsAttached) System.Diagnostics.Debugger.Break();
                            break;
                    }

                    undo.Push(change);
                    _ldStatus.UpdateProgressBar(++count);
                }
                dgvAlign.PerformLayout();
            }
            return undo;
        }

        /// <summary>
        /// Applies one undo step; nothing happens when none is left.
        /// </summary>
        private void undo()
        {
            if (changes.CanUndo)
            {
                ChangeSet<AlignChange> uChanges = changes.PeekUndo();
                changes.PopUndo(PerformInverseOperation(uChanges, true));
            }
        }

        /// <summary>
        /// A negative count redoes instead. _unOrReDoOperationPerformed stops the row events raised
        /// here from being recorded and delays HeaderText until the finally block. Asking for 3
        /// steps with 2 available runs two of them; the third call finds nothing.
        /// </summary>
        private void undo(int undos)
        {
            if (undos < 0) { redo(-undos); }
            else
            {
                _unOrReDoOperationPerformed = changes.CanUndo;
                try
                {
                    if (_unOrReDoOperationPerformed)
                    {
                        using (LoadStatus ldStatus = new LoadStatus("Performing " + undos + " Operations", ""))
                        {
                            if (undos > 1) ldStatus.Show(this);
                            for (int i = 0; i < undos; i++)
                            {
                                undo();
                                ldStatus.UpdateStatus("Performing " + undos + " Operations", (undos - i) + " operation(s) left");
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Out-of-memory, detected from the message text, trims the history and retries
                    // the whole count; other exceptions propagate.
                    if (ex.Message.ToString().ToLower().Contains("out of memory"))
                    {
                        changes.Trim(); undo(undos);
                    }
                    else throw;
                    _unOrReDoOperationPerformed = false;
                }
                finally { if (_unOrReDoOperationPerformed) { _unOrReDoOperationPerformed = false; HeaderText(); } }
            }
        }

        /// <summary>
        /// Mirror of undo() for the redo side.
        /// </summary>
        private void redo()
        {
            if (changes.CanRedo)
            {
                ChangeSet<AlignChange> uChanges = changes.PeekRedo();
                changes.PopRedo(PerformInverseOperation(uChanges, false));
            }
        }

        /// <summary>
        /// Mirror of undo(int): a negative count undoes, and row events are not recorded during the
        /// batch.
        /// </summary>
        private void redo(int redos)
        {
            if (redos < 0) { undo(-redos); }
            else
            {
                _unOrReDoOperationPerformed = changes.CanRedo;
                try
                {
                    if (_unOrReDoOperationPerformed)
                    {
                        using (LoadStatus ldStatus = new LoadStatus("Performing " + redos + " Operations", ""))
                        {
                            if (redos > 1) ldStatus.Show();
                            for (int i = 0; i < redos; i++)
                            {
                                redo();
                                ldStatus.UpdateStatus("Performing " + redos + " Operations", (redos - i) + " operation(s) left");
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (ex.Message.ToString().ToLower().Contains("out of memory"))
                    {
                        changes.Trim(); redo(redos);
                    }
                    else throw;
                    _unOrReDoOperationPerformed = false;
                }
                finally { if (_unOrReDoOperationPerformed) { _unOrReDoOperationPerformed = false; HeaderText(); } }
            }
        }

        private void undoContextMenuItem_Click(object sender, EventArgs e)
        { undo(1); }

        private void redoContextMenuItem_Click(object sender, EventArgs e)
        { redo(1); }

        /// <summary>
        /// Ctrl+Z undoes typing in a focused TextBox, such as a filter box, and otherwise undoes
        /// one alignment step.
        /// </summary>
        private void undoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ActiveControl is TextBox)
                ((TextBox)ActiveControl).Undo();
            else
                undo(1);
        }

        private void redoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ActiveControl is TextBox)
                ((TextBox)ActiveControl).Undo();
            else
                redo(1);
        }

        /// <summary>
        /// Open-ended counterpart of GroupOperation. It starts collecting changes and leaves it to
        /// EndGroupOperation to push them, close the progress window and refresh. It suits cases
        /// where the end of the operation arrives in a later event.
        /// </summary>
        public void BeginGroupOperation(string opType)
        {
            _ldStatus = new LoadStatus("Performing Group Operation",
                "Please wait");
            if (AlignDoc.Count > LotsOfSegments && opType != ACTION_REPLACE)
                _ldStatus.Show(this);
            changeSet.Clear(); changeSet.ChangeType = opType; _inGroupOperation = true;
        }

        /// <summary>
        /// Pushes the collected changes as one step when there are any. Segments_RowChanged also
        /// reaches this after the null deletion state.
        /// </summary>
        public void EndGroupOperation()
        {
            if (changeSet.Count > 0) changes.PushUndo(changeSet.Flush());
            _inGroupOperation = false;
            HeaderText();
            if (_ldStatus != null && !_ldStatus.IsDisposed)
            {
                _ldStatus.Close();
                _ldStatus.Dispose();
            }
        }

        /// <summary>
        /// Inserts a pair of empty cells at index as one ACTION_ADD group. If Insert throws
        /// ArgumentOutOfRangeException, the pair is appended instead; other failures are ignored.
        /// </summary>
        private void AddSegment(int index)
        {
            try
            {
                StringSet newItem = new StringSet(2);
                newItem[0] = newItem[1] = "";
                GroupOperation(ACTION_ADD, delegate
                {
                    AlignDoc.Insert(index, newItem);
                });
            }
            catch (Exception ex)
            {
                if (ex is ArgumentOutOfRangeException)
                {
                    try
                    {
                        StringSet newItem = new StringSet(2);
                        newItem[0] = newItem[1] = "";

                        GroupOperation(ACTION_ADD, delegate { AlignDoc.Add(newItem); });
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Uses the cell from the last mouse press. A press outside any cell left _mouseLocation
        /// null, and then nothing is added.
        /// </summary>
        private void addANewSegmentBelowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (_mouseLocation != null)
                {
                    AddSegment(_mouseLocation.RowIndex + 1);
                }
            }
            catch { }
        }

        /// <summary>
        /// Inserts at the pressed row, pushing that row down one.
        /// </summary>
        private void addANewSegmentAboveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (_mouseLocation != null)
                {
                    AddSegment(_mouseLocation.RowIndex);
                }
            }
            catch { }
        }

        /// <summary>
        /// Runs outside GroupOperation, so any row events it raises are recorded by
        /// Segments_RowChanged as individual undo steps.
        /// </summary>
        private void deleteThisSegmentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (_mouseLocation != null)
                {
                    AlignDoc.RemoveAt(_mouseLocation.RowIndex);
                }
            }
            catch { }
        }

        /// <summary>
        /// Captures the caret while editing, as dgvAlign_Click does. On a cell press, it selects
        /// that cell alone unless the cell already belongs to the selection. A right-click
        /// therefore acts on the pressed cell while keeping a multi-cell selection that contains
        /// it.
        /// </summary>
        private void dgvAlign_MouseDown(object sender, MouseEventArgs e)
        {
            if (dgvAlign.EditingControl != null)
            {
                try
                {
                    _selectionStart = ((TextBox)(dgvAlign.EditingControl)).SelectionStart;
                    _tempS =((TextBox)(dgvAlign.EditingControl)).Text;
                }
                catch { }
            }
            else
            {
                CanSplit = false;
            }
            DataGridView.HitTestInfo hit = dgvAlign.HitTest(e.X, e.Y);
            if (hit.Type == DataGridViewHitTestType.Cell)
            {
                _mouseLocation = new DataGridViewCellEventArgs(hit.ColumnIndex, hit.RowIndex);
                if (!dgvAlign[_mouseLocation.ColumnIndex, _mouseLocation.RowIndex].Selected)
                {
                    foreach (DataGridViewCell cell in dgvAlign.SelectedCells)
                    {
                        cell.Selected = false;
                    }
                    dgvAlign[_mouseLocation.ColumnIndex, _mouseLocation.RowIndex].Selected = true;
                }
            }
            else
                _mouseLocation = null;
        }

        /// <summary>
        /// Opens a Delete group unless one is already open, and sets _userDeletingRows to true,
        /// which dgvAlign_RowsRemoved checks.
        /// </summary>
        private void dgvAlign_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            if (!_inGroupOperation) BeginGroupOperation(ACTION_DELETE);
            _userDeletingRows = true;
        }

        /// <summary>
        /// Lists the available redo steps from changes.RedoList. Choosing item k, counted from 0,
        /// redoes k + 1 steps.
        /// </summary>
        private void redoToolStripSplitButton_DropDownOpening(object sender, EventArgs e)
        {
            redoToolStripSplitButton.DropDownItems.Clear();
            if (changes.CanRedo) { foreach (string s in changes.RedoList) redoToolStripSplitButton.DropDownItems.Add(s); }
            else redoToolStripSplitButton.DropDownItems.Add("No redos avaliable");
        }

        /// <summary>
        /// Same for undo: picking the third entry calls undo(3), reversing everything down to that
        /// entry.
        /// </summary>
        private void undoToolStripSplitButton_DropDownOpening(object sender, EventArgs e)
        {
            undoToolStripSplitButton.DropDownItems.Clear();
            if (changes.CanUndo) { foreach (string s in changes.UndoList) undoToolStripSplitButton.DropDownItems.Add(s); }
            else undoToolStripSplitButton.DropDownItems.Add("No undos avaliable");
        }

        private void undoToolStripSplitButton_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (changes.CanUndo)
            {
                // IndexOf gives -1 for an item not in the list, so i stays 0 and nothing runs.
                int i = undoToolStripSplitButton.DropDownItems.IndexOf(e.ClickedItem) + 1;
                if (i > 0) undo(i);
            }
        }

        private void redoToolStripSplitButton_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (changes.CanRedo)
            {
                int i = redoToolStripSplitButton.DropDownItems.IndexOf(e.ClickedItem) + 1;
                if (i > 0) redo(i);
            };
        }

        private void undoToolStripSplitButton_ButtonClick(object sender, EventArgs e)
        { if (changes.CanUndo) undo(1); }

        private void redoToolStripSplitButton_ButtonClick(object sender, EventArgs e)
        { if (changes.CanRedo) redo(1); }

        private void findReplaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!findReplace.Visible)
            {
                findReplace.Show(this);
            }
            else
                findReplace.Focus();
        }

        /// <summary>
        /// Only selections of more than one cell are passed on, for searching within them.
        /// </summary>
        private void dgvAlign_SelectionChanged(object sender, EventArgs e)
        {
            if (findReplace.Visible)
                if (dgvAlign.SelectedCells.Count > 1)
                    findReplace.SearchSelectionChanged();
        }

        /// <summary>
        /// Runs method as one undoable step. It opens _ldStatus, which operations repaint and which
        /// is shown above LotsOfSegments rows except for Replace. It marks the group so row events
        /// gather in changeSet. In finally it pushes whatever was gathered, even if method threw,
        /// then clears the flag and refreshes. Calls must not nest, because an inner call clears
        /// changeSet and the flag.
        /// </summary>
        public void GroupOperation(string action, MethodInvoker method)
        {
            using (_ldStatus = new LoadStatus("Performing " + action, "Please wait"))
            {
                _currentOperation = action;
                if (AlignDoc.Count > LotsOfSegments && 
                    action != ACTION_REPLACE)
                    _ldStatus.Show(this);

                changeSet.Clear(); changeSet.ChangeType = action; _inGroupOperation = true;
                try
                {
                    method.Invoke();
                }
                finally
                {
                    if (changeSet.Count > 0) changes.PushUndo(changeSet.Flush());
                    _inGroupOperation = false; _currentOperation = "";
                    HeaderText();
                }
            }
        }

        /// <summary>
        /// Both items wired to this handler are created disabled, so it runs only if one is
        /// activated anyway. It shows a message and sends an error report through the main form.
        /// </summary>
        private void menuDisabledWhenContextMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show(Form.ActiveForm ?? this, "Ummm, you're not supposted to be able to activate this menu item, how did you do that?",
                "?", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            _masterForm.SendErrorReport("Egads!  Someone clicked the secret button!", false);
        }
        #endregion

        /// <summary>
        /// F3 moves to the next match when the dialog is open and opens the dialog otherwise.
        /// </summary>
        private void findNextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (findReplace.Visible)
                findReplace.FindNext(false);
            else
                findReplace.Show(this);
        }

        /// <summary>
        /// Each click on the File menu reapplies the export rule from UpdateLabels: equal source
        /// and target counts enable both export items.
        /// </summary>
        private void fileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (AlignDoc.TargetCount == AlignDoc.SourceCount)
            {
                saveAsTMToolStripMenuItem.Enabled = true;
                sendToDBToolStripMenuItem.Enabled = true;
            }
            else
            {
                saveAsTMToolStripMenuItem.Enabled = false;
                sendToDBToolStripMenuItem.Enabled = false;
            }
        }
        private void sendToDBToolStripMenuItem_Click(object sender, EventArgs e)
        { btnSendDB_Click(sender, e); }

        /// <summary>
        /// Builds entries as WriteTMX does, but adds domain, client and project, using projectName
        /// when Project is empty. The entries go to the database through ImpExpTMs. Rows with an
        /// empty side are skipped, and an exception from any row abandons the whole send with an
        /// error status.
        /// </summary>
        private void btnSendDB_Click(object sender, EventArgs e)
        {
            try
            {
                List<TMXEntry> entries = new List<TMXEntry>();
                StringSet row;
                TMXEntry newEntry;

                foreach (DataRow segment in AlignDoc.Segments.Rows)
                {
                    row = (StringSet)segment;
                    if (row[0] != "" && row[1] != "")
                    {
                        newEntry = new TMXEntry();
                        newEntry.sLang = LanguageConversion.GetLanguageCode(SrcLanguage);
                        newEntry.tLang.Add(LanguageConversion.GetLanguageCode(TarLanguage));
                        newEntry.srclocale.Add(SrcLocale);
                        newEntry.tarlocale.Add(TarLocale);
                        newEntry.sSeg = _masterForm.FluencyCodeCleaner(row[0].Trim(), SrcLanguage).Replace("\n", " ").Replace("\r", " ");
                        newEntry.tSeg.Add(_masterForm.FluencyCodeCleaner(row[1].Trim(), TarLanguage).Replace("\n", " ").Replace("\r", " "));
                        newEntry.domain = Domain;
                        newEntry.client = Client;
                        newEntry.project = (Project == "") ? projectName : Project;
                        entries.Add(newEntry);
                    }
                }

                if (entries.Count > 0)
                {
                    ImpExpTMs importExport = new ImpExpTMs(_masterForm, _enterprise, _fsRes);
                    importExport.ImportFromTMXEntryList(entries);
                    statusToolStripLabel.Text = "Status: TM successfully imported into DB";
                }
                else
                {
                    statusToolStripLabel.Text = "Status: Error. Please check alignment again.";
                }
            }
            catch
            {
                statusToolStripLabel.Text = "Status: Error. Please check alignment again or export as TMX.";
            }
        }

        /// <summary>
        /// Sends the editor's selected text as a term: column 0 fills the source term and any other
        /// column the target. Outside editing, both terms stay empty.
        /// </summary>
        private void sendToDBContextMenuItem_Click(object sender, EventArgs e)
        {
            string sourceTerm = "";
            string targetTerm = "";
            if (dgvAlign.EditingControl != null)
                if (dgvAlign.SelectedCells[0].ColumnIndex == 0)
                    sourceTerm = ((TextBox)(dgvAlign.EditingControl)).SelectedText;
                else
                    targetTerm = ((TextBox)(dgvAlign.EditingControl)).SelectedText;
            // The main form's current document gets the pair as one string, such as "English ->
            // French", before the term dialog opens.
            _masterForm._Documents[_masterForm._curDoc].LanguagePair = SrcLanguage + " -> " + TarLanguage;
            TrackTerm newForm = new TrackTerm(_masterForm, sourceTerm, targetTerm, false);
            newForm.ShowDialog(this);
        }

        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show(Form.ActiveForm ?? this, "The alignment tool places the source text in the left column and the target text in the right column.\nCorresponding segments in source and target text should be on the same row. To merge, split, or reorder the segments you can either right click on the cells\nand choose from the menu, or use the merge, split, and reorder segment buttons in the bottom left hand corner.\nThe textboxes on the top of the form are for filtering. Merge, split, and reorder are not allowed\n when a filter is applied to the text. To reenable them, clear the filter. \n\nSplitting a segment can only be performed when the cell has been double clicked and the cursor appears in the text. \nPlace the cursor on the new segment break and either right click and select \"Split segment on cursor\" or hit the split button.\n\nWhen you click on the reorder segment option, you will see a dialog box with the segment numbers of whichever column the currently selected cell is in. \n Choose the number of the segment you want to move (the numbers are displayed at the beginning of each row) \n and the segment number you want to move it to, and click Reorder.\n\nOnce you have completed the alignment, click the Export as TMX button in the bottom center of the form,\n and save the TMX to a desired location.", "Help", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// A successful save updates the title and status, so align_OnClose no longer prompts.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _docSaved = AlignDoc.Save();
            if (_docSaved)
            {
                SetWindowTitle();
                statusToolStripLabel.Text = DocSaved;
            }
        }
        /// <summary>
        /// Same as saving, but through AlignDocument's Save As path.
        /// </summary>
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _docSaved = AlignDoc.SaveAlignDocument();
            if (_docSaved)
            {
                SetWindowTitle();
                statusToolStripLabel.Text = DocSaved;
            }
        }
        /// <summary>
        /// A project that did not open is ignored. A good one replaces the document, which rebinds
        /// the grid, and the history is reset.
        /// </summary>
        private void loadAlignProject(AlignDocument project)
        {
            if (project.status == "File open succeded")
            {
                AlignDoc = project;
                undoInit();
            }
        }

        /// <summary>
        /// new, not override: this version runs only when called through an Align reference. It
        /// shows the form and the tip only if the document loaded, and closes the form otherwise.
        /// </summary>
        public new void Show(IWin32Window owner)
        {
            if (AlignDoc.status == "File open succeded")
            {
                base.Show(owner);
                ShowTips(false);
            }
            else
                Close();
        }

        /// <summary>
        /// Same rule for the overload without an owner.
        /// </summary>
        public new void Show()
        {
            if (AlignDoc.status == "File open succeded")
            {
                base.Show();
                ShowTips(false);
            }
            else
                Close();
        }

        private void openAlignProjectToolStripMenuItem_Click(object sender, EventArgs e)
        { loadAlignProject(AlignDocument.OpenAlignDocument()); }

        /// <summary>
        /// Shows the same help text as the Help menu.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        { helpToolStripMenuItem_Click(sender, e); }

    }
}
