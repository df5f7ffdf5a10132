/*
 * Lets the user browse, filter and edit translation units for one language pair, either from a
 * local SQLite table or from a server, in a grid bound to an in-memory DataTable. Choosing both
 * languages computes the table name in _currLang, clears pending edits and starts filling the
 * Client, Domain and Project lists in the background. Go loads the rows and then calls OnShown,
 * which subscribes the row events on the newly loaded table. From then on, edits and deletions
 * collect in three pending lists until SaveTMChanges sends them to the matching store. The
 * _loading flag keeps row events from being recorded while rows are being loaded.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;
using System.Collections.Generic;

namespace Fluency
{
    public partial class ManageTM : Form
    {
        #region Private Variables
        /// <summary>
        /// Owning main form. It supplies the SQLite connection, the stored grid font, the tips
        /// setting and the filter loaders.
        /// </summary>
        private Form1 _masterForm;
        /// <summary>
        /// Rows currently bound to the grid. Every load replaces it with a new table, so row event
        /// handlers must be attached again after each load.
        /// </summary>
        private DataTable _tms;
        /// <summary>
        /// Existing rows edited since the last save. A row is appended on every change event, so a
        /// row edited twice appears twice and is written twice on save.
        /// </summary>
        private List<DataRow> _changedRows = new List<DataRow>();
        /// <summary>
        /// Rows with no id in column 0 yet. They are inserted on save, but only when both Source
        /// and Target are non-empty.
        /// </summary>
        private List<DataRow> _newRows = new List<DataRow>();
        /// <summary>
        /// Ids from column 0 (the rowid in the local table) of rows deleted since the last save.
        /// Each id is stored once.
        /// </summary>
        private List<int> _deletedRows = new List<int>();
        /// <summary>
        /// When set, SaveLiteTMs skips the edit lists and deletes every row of the current table,
        /// or only the selected pair's rows for the cucutm table.
        /// </summary>
        private bool _clearAll = false;
        /// <summary>
        /// While true, _tms_RowChanged records nothing. It is raised around loads, around clearing
        /// the table and during construction.
        /// </summary>
        private bool _loading = false;
        /// <summary>
        /// Sits between _tms and the grid. A new one is created on each load.
        /// </summary>
        private BindingSource myBindingSource;
        /// <summary>
        /// Public so that TMRepairWizard, which receives this form, can see it. It is reset to
        /// false before that wizard runs, and pending changes are saved afterwards only if it has
        /// become true.
        /// </summary>
        public bool _applyRepairChanges = false;
        private string _srcLang = "";
        private string _tarLang = "";
        /// <summary>
        /// Table name built from the selected pair plus the suffix "TM". It is inserted directly
        /// into every query and statement, and it stays null until both dropdowns hold a real
        /// language.
        /// </summary>
        private string _currLang;
        private FluencyServer _fsRes;
        private Enterprise _entSettings;
        private const int COL_SOURCE = 1;
        private const int COL_TARGET = 2;
        /// <summary>
        /// Used as the divisor for the Source and Target column widths in SetColumns, and passed to
        /// Form1.ResetBackgroundWorker in GetFilters.
        /// </summary>
        private const int COL_CLIENT = 10;
        private const int COL_PROJECT = 7;
        private const int COL_DOMAIN = 6;
        #endregion

        #region Properties
        /// <summary>
        /// Exposes the grid to other forms such as TMFindReplace, which receives this form.
        /// </summary>
        public DataGridView DGVTMs
        {
            get { return dgvTMs; }
            set { dgvTMs = value; }
        }

        /// <summary>
        /// Set from the source dropdown's text by its change handler, or from the main form when no
        /// pair is passed to the constructor.
        /// </summary>
        public string SrcLang
        {
            get { return _srcLang; }
        }

        public string TarLang
        {
            get { return _tarLang; }
        }
        #endregion

        #region Initialization

        /// <summary>
        /// Preselects the language pair either from currLang, written as "Source -&gt; Target", or
        /// from the main form's current pair, and then shows itself owned by Form1.Instance.
        /// Callers do not need to call Show. Setting SelectedItem raises the dropdown change
        /// handlers, and those compute _currLang and start loading the filter lists.
        /// </summary>
        public ManageTM(Form1 masterForm, string currLang, Enterprise settings, FluencyServer fsRes)
        {
            InitializeComponent();
            _masterForm = masterForm;
            _entSettings = settings;
            _fsRes = fsRes;

            // Suppresses row tracking while the dropdowns are set programmatically.
            _loading = true;
            if (currLang != null && currLang != " -> " &&
                currLang != "Select a language" && currLang != " -> ")
            {
                try
                {
                    // Example: for "French -> German", IndexOf(" ->") is 6, giving "French";
                    // IndexOf("-> ") is 7, and 7 + 3 = 10 gives "German". If the arrow is missing,
                    // IndexOf returns -1 and Substring throws, which sends control to the catch
                    // block.
                    ddlSourceLang.SelectedItem = currLang.Substring(0, currLang.IndexOf(" ->"));
                    ddlTargetLang.SelectedItem = currLang.Substring(currLang.IndexOf("-> ") + 3);
                    dgvTMs.Focus();
                }
                catch
                {
                    // Falls back to the "Select a language" placeholder at index 0 and puts focus
                    // on the source dropdown, so the user picks a pair by hand.
                    ddlSourceLang.SelectedIndex = 0;
                    ddlTargetLang.SelectedIndex = 0;
                    ddlSourceLang.Select();
                }
            }
            else
            {
                try
                {
                    // When the main form has no usable pair, SelectedItem stays unset without
                    // throwing, and _srcLang and _tarLang still copy the main form's values.
                    ddlSourceLang.SelectedItem = _masterForm._SrcLang;
                    ddlTargetLang.SelectedItem = _masterForm._TarLang;
                    _srcLang = _masterForm._SrcLang;
                    _tarLang = _masterForm._TarLang;
                    dgvTMs.Focus();
                }
                catch
                {
                    ddlSourceLang.SelectedIndex = 0;
                    ddlTargetLang.SelectedIndex = 0;
                    ddlSourceLang.Select();
                }

            }

            // The grid font is shared with the main form. A saved font is reused here; otherwise
            // the grid's default becomes the shared value.
            if (_masterForm.TMFont != null)
                dgvTMs.Font = _masterForm.TMFont;
            else
                _masterForm.TMFont = dgvTMs.Font;

            Show(Form1.Instance);
            _loading = false;
            if (_masterForm._showTips)
                MessageBox.Show(ActiveForm ?? this, "To display your translation memories, select the\nsource and target languages, add any filters and\nclick on \"Go\".", "Tip", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        #endregion

        #region Private Functions

        /// <summary>
        /// Counts distinct Project values among the loaded rows by taking a distinct projection
        /// with DataView.ToTable(true, "Project"). Example: projects A, A and B give 2. Returns 0
        /// if anything throws, for instance when there is no Project column.
        /// </summary>
        private int NumTMs()
        {
            try
            {
                DataView view = new DataView(_tms);
                DataTable table = view.ToTable(true, "Project");

                return table.Rows.Count;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Builds and runs a SELECT on the local SQLite table named by _currLang, then binds the
        /// result to the grid. When useLimit is false and the failure message mentions memory, it
        /// calls itself once with useLimit true to add LIMIT 750000. The recursive call cannot
        /// recurse again because of the !useLimit test. Any other exception is swallowed, and the
        /// previous binding stays in place.
        /// </summary>
        private void LoadLiteTMs(bool useLimit)
        {
            SQLiteConnection con = _masterForm.GetTMConLite();
            SQLiteCommand cmd = null;
            SQLiteDataAdapter sda = new SQLiteDataAdapter();
            LoadStatus loadWin = new LoadStatus("Loading TMs...", "");
            string filter = "";
            // {0} is replaced by _currLang through string.Format further down. rowid is selected
            // first so that column 0 holds the id used by updates and deletes.
            string selCmd = "SELECT rowid, * FROM {0}";

            // Index 0 is the placeholder, so both dropdowns need a real language. A null _currLang
            // means the change handlers never produced a table name.
            if (ddlSourceLang.SelectedIndex > 0 && ddlTargetLang.SelectedIndex > 0 && _currLang != null)
            {
                loadWin.Show(this);
                loadWin.Refresh();

                // The cucutm table holds several pairs, so its rows are narrowed by locale prefix,
                // which is the language code followed by any region.
                if (_currLang.ToLower() == "cucutm")
                {
                    selCmd += " WHERE srcLocale like '" + LanguageConversion.GetLanguageCode(ddlSourceLang.SelectedItem.ToString()) +
                            "%' And tarLocale like '" + LanguageConversion.GetLanguageCode(ddlTargetLang.SelectedItem.ToString()) + "%' ";
                }

                if (txtSource.Text != "")
                {
                    // MATCH is SQLite's full-text query operator. The term is wrapped in double
                    // quotes and asterisks, and single quotes are doubled by AppDoubler.
                    filter += " and Source MATCH ('\"*" + AppDoubler(txtSource.Text) + "*\"') ";
                }
                if (txtTarget.Text != "")
                {
                    filter += " and Target MATCH ('\"*" + AppDoubler(txtTarget.Text) + "*\"') ";
                }
                if (txtSrcLocale.Text != "")
                    filter += " and SrcLocale like '%" + AppDoubler(txtSrcLocale.Text) + "%'";
                if (txtTarLocale.Text != "")
                    filter += " and TarLocale like '%" + AppDoubler(txtTarLocale.Text) + "%'";
                if (txtProject.Text != "")
                    filter += " and Project like '%" + AppDoubler(txtProject.Text) + "%'";
                if (txtNotes.Text != "")
                    filter += " and Note like '%" + AppDoubler(txtNotes.Text) + "%'";
                if (txtClient.Text != "")
                    filter += " and Client like '%" + AppDoubler(txtClient.Text) + "%'";
                if (txtDomain.Text != "")
                    filter += " and Domain like '%" + AppDoubler(txtDomain.Text) + "%'";

                // Each filter begins with " and ". If no WHERE exists yet, Remove(0, 4) drops the
                // leading " and". Example: " and Project like '%X%'" becomes "SELECT rowid, * FROM
                // {0} WHERE Project like '%X%'". With no filters and no WHERE, the filter is empty
                // and nothing is appended.
                if (!selCmd.Contains("WHERE") && filter.Length > 4)
                    selCmd += " WHERE" + filter.Remove(0, 4);
                else
                    selCmd += filter;
                if (useLimit)
                    selCmd += " LIMIT 750000";

                string sql = string.Format(selCmd, _currLang);
                try
                {
                    // With an empty table name, nothing is queried and any earlier _tms stays
                    // bound.
                    if (_currLang != "")
                    {
                        cmd = new SQLiteCommand(sql, con);
                        sda.SelectCommand = cmd;
                        _tms = new DataTable();
                        sda.Fill(_tms);
                    }
                    if (_tms != null)
                    {
                        loadWin.Refresh();
                        loadWin.Refresh();
                        myBindingSource = new BindingSource();
                        myBindingSource.DataSource = _tms;
                        dgvTMs.DataSource = myBindingSource;
                    }
                    loadWin.Refresh();
                    // Columns exist only after binding. SetColumns and the Source and Target
                    // lookups by name would throw on an empty grid.
                    if (dgvTMs.Columns != null && dgvTMs.ColumnCount > 0)
                    {
                        SetColumns();
                        lblTUs.Text = "Total TUs: " + _tms.Rows.Count;
                        lblCount.Text = "Total TMs: " + NumTMs();
                        dgvTMs.Columns["Source"].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                        dgvTMs.Columns["Target"].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    }
                }
                catch (Exception ex)
                {
                    // Memory failures are detected only by searching the exception text for
                    // "memory".
                    if (ex.ToString().ToLower().Contains("memory") && !useLimit)
                    {
                        MessageBox.Show(ActiveForm ?? this, "You have too many translation units to open in this view.\n\nFluency will now open the first 750,000.", "Too many TUs", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        LoadLiteTMs(true); //load the first 750,000 TUs only
                    }
                }
                // The status window belongs to this call. A recursive retry opens and closes its
                // own window.
                loadWin.Close();
                loadWin.Dispose();
                Show();
                // Row auto-sizing is applied only to small results, below 1000 rows.
                if (dgvTMs.Rows.Count < 1000)
                    autoSizeRowsToolStripMenuItem_Click(this, EventArgs.Empty);
            }
            else
                MessageBox.Show(ActiveForm ?? this, "Please select a language pair from the dropdowns first.", "Select Languages", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Server counterpart of LoadLiteTMs. It builds a query limited to the first 200000 rows
        /// that belong to the configured user name, and fetches it as a DataTable through
        /// FluencyServer.GetTMDataTable. Text filters use Contains with a prefix term and every
        /// value has its single quotes doubled. There is no LIMIT retry: a memory failure only
        /// produces a warning.
        /// </summary>
        private void LoadSrvrTMs()
        {
            LoadStatus loadWin = new LoadStatus("Loading TMs...", "");
            loadWin.Show(this);
            loadWin.Refresh();
            // Any selection passes the index test here, including the placeholder. The real gate
            // is _currLang, which the change handlers set only for two real languages.
            if (ddlSourceLang.SelectedIndex > -1 && ddlTargetLang.SelectedIndex > -1 && _currLang != null)
            {
                string selCmd = "";
                if (_currLang.ToLower() == "cucutm")
                {
                    selCmd = "SELECT TOP 200000 * FROM {0} where srcLocale like '" + LanguageConversion.GetLanguageCode(ddlSourceLang.SelectedItem.ToString()) +
                            "%' And tarLocale like '" + LanguageConversion.GetLanguageCode(ddlTargetLang.SelectedItem.ToString()) + "%' and username = '" + (_entSettings.UserName ?? "").Replace("'", "''") + "' ";
                }
                else
                {
                    selCmd = "SELECT TOP 200000 * FROM {0} where username = '" + (_entSettings.UserName ?? "").Replace("'", "''") + "'";
                }

                if (txtSource.Text != "")
                {
                    // Inside the quoted Contains term, double quotes are doubled as well as single
                    // quotes. The trailing * turns it into a prefix match.
                    selCmd += " and Contains((Source), '\"" + txtSource.Text.Replace("'", "''").Replace("\"", "\"\"") + "*\"')";
                }
                if (txtTarget.Text != "")
                {
                    selCmd += " and Contains((Target), '\"" + txtTarget.Text.Replace("'", "''").Replace("\"", "\"\"") + "*\"')";
                }
                if (txtSrcLocale.Text != "")
                    selCmd += " and SrcLocale like '%" + txtSrcLocale.Text.Replace("'", "''") + "%'";
                if (txtTarLocale.Text != "")
                    selCmd += " and TarLocale like '%" + txtTarLocale.Text.Replace("'", "''") + "%'";
                if (txtDomain.Text != "")
                    selCmd += " and Domain like '%" + txtDomain.Text.Replace("'", "''") + "%'";
                if (txtProject.Text != "")
                    selCmd += " and Project like '%" + txtProject.Text.Replace("'", "''") + "%'";
                if (txtClient.Text != "")
                    selCmd += " and Client like '%" + txtClient.Text.Replace("'", "''") + "%'";
                if (txtNotes.Text != "")
                    selCmd += " and Note like '%" + txtNotes.Text.Replace("'", "''") + "%'";

                string sql = string.Format(selCmd, _currLang);
                try
                {
                    // With an empty table name, the previous _tms is kept.
                    if (_currLang != "")
                    {
                        _tms = _fsRes.GetTMDataTable(sql);                        
                    }
                    if (_tms != null)
                    {
                        loadWin.Refresh();
                        myBindingSource = new BindingSource();
                        myBindingSource.DataSource = _tms;
                        dgvTMs.DataSource = myBindingSource;
                        if (dgvTMs.Columns != null && dgvTMs.ColumnCount > 0)
                        {
                            SetColumns();
                            lblTUs.Text = "Total TUs: " + _tms.Rows.Count;
                            lblCount.Text = "Total TMs: " + NumTMs();

                            dgvTMs.Columns["Source"].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                            dgvTMs.Columns["Target"].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                        }
                    }
                    else
                        _tms = new DataTable("TMs");
                }
                catch (Exception ex)
                {
                    if (ex.ToString().ToLower().Contains("memory"))
                        MessageBox.Show(ActiveForm ?? this, "Your system does not have enough memory to display all\nof your translation memories at once.\n\nPlease try restarting your computer to free up memory or\ncontact support@vendor.example for assistance.", "Not Enough Memory", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                loadWin.Close();
                loadWin.Dispose();
                Show();
                if (dgvTMs.Rows.Count < 1000)
                    autoSizeRowsToolStripMenuItem_Click(this, EventArgs.Empty);
            }
            else
            {
                loadWin.Close();
                loadWin.Dispose();
                MessageBox.Show(ActiveForm ?? this, "Please select a language pair from the dropdowns first.", "Select Languages", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

        }

        /// <summary>
        /// Writes pending edits to the local SQLite table. It updates changed rows by rowid,
        /// inserts new rows and deletes recorded ids, or clears the whole table or pair when
        /// _clearAll is set. It opens and closes its own connection. A transaction is begun only
        /// when more than 50 deletions are pending; otherwise each statement runs separately. An
        /// update failure on a row that is not Deleted closes the connection and rethrows, so
        /// SaveTMChanges shows the error and keeps the pending lists.
        /// </summary>
        private void SaveLiteTMs()
        {
            SQLiteTransaction trans = null;
            string srcLocale = "";
            string tarLocale = "";
            SQLiteConnection con = _masterForm.GetTMConLite();
            con.Open();
            if (_deletedRows.Count > 50)
                trans = con.BeginTransaction();

            if (!_clearAll)
            {
                foreach (DataRow row in _changedRows)
                {
                    try
                    {
                        // Skips rows without an id and rows whose id is also pending deletion,
                        // since the delete pass removes them anyway.
                        if (row[0].ToString() != "" && !_deletedRows.Contains(Convert.ToInt32(row[0].ToString())))
                        {
                            srcLocale = row["SrcLocale"].ToString();
                            tarLocale = row["TarLocale"].ToString();

                            // For the cucutm table, the language part of each locale is replaced
                            // with the selected language's code, keeping any region suffix.
                            // Example: for "fr-CA", the "-CA" from the first '-' onward is
                            // appended to the selected code. Without a '-', the locale becomes
                            // just the code.
                            if (_currLang.ToLower() == "cucutm")
                            {
                                if (srcLocale.Contains("-"))
                                    srcLocale = LanguageConversion.GetLanguageCode(ddlSourceLang.SelectedItem.ToString()) + row["srcLocale"].ToString().Substring(row["srcLocale"].ToString().IndexOf('-'));
                                else
                                    srcLocale = LanguageConversion.GetLanguageCode(ddlSourceLang.SelectedItem.ToString());

                                if (tarLocale.Contains("-"))
                                    tarLocale = LanguageConversion.GetLanguageCode(ddlTargetLang.SelectedItem.ToString()) + row["tarLocale"].ToString().Substring(row["tarLocale"].ToString().IndexOf('-'));
                                else
                                    tarLocale = LanguageConversion.GetLanguageCode(ddlTargetLang.SelectedItem.ToString());
                            }
                            // An empty locale falls back to the code of the selected language.
                            if (srcLocale == "")
                                srcLocale = LanguageConversion.GetLanguageCode(ddlSourceLang.SelectedItem.ToString());
                            if (tarLocale == "")
                                tarLocale = LanguageConversion.GetLanguageCode(ddlTargetLang.SelectedItem.ToString());

                            // All values are concatenated with single quotes doubled. ChangeDate
                            // is set to the current time. The target row is identified by the
                            // rowid column.
                            SQLiteCommand cmd = new SQLiteCommand("update " + _currLang + " set source = '" + row["source"].ToString().Replace("'", "''") +
                            "', target = '" + row["target"].ToString().Replace("'", "''") + "', srcLocale = '" + srcLocale.Replace("'", "''") + "', tarLocale = '" + tarLocale.Replace("'", "''") + "', domain = '" + row["domain"].ToString().Replace("'", "''") +
                            "', project = '" + row["project"].ToString().Replace("'", "''") + "', note = '" + row["note"].ToString().Replace("'", "''") + "', Client = '" + row["client"].ToString().Replace("'", "''") +
                            "', ChangeDate = '" + Utilities.SQLDate(DateTime.Now) + "', PropertyType = '" + row["propertytype"].ToString().Replace("'", "''") + "' where rowid = " + row["rowid"], con);

                            cmd.ExecuteNonQuery();

                        }
                    }
                    catch
                    {
                        // Reading a deleted DataRow's values throws, so a failure for such a row
                        // is ignored. Any other failure aborts the whole save.
                        if (row.RowState != DataRowState.Deleted)
                        {
                            con.Close();
                            con.Dispose();
                            throw;
                        }
                    }
                }

                foreach (DataRow row in _newRows)
                {
                    try
                    {
                        // New rows lacking either text are left out silently. A failing insert is
                        // also skipped silently by the empty catch.
                        if (row["source"].ToString() != "" && row["target"].ToString() != "")
                        {
                            srcLocale = row["srcLocale"].ToString();
                            tarLocale = row["tarlocale"].ToString();

                            if (_currLang.ToLower() == "cucutm")
                            {
                                if (srcLocale.Contains("-"))
                                    srcLocale = LanguageConversion.GetLanguageCode(ddlSourceLang.SelectedItem.ToString()) + row["srcLocale"].ToString().Substring(row["srcLocale"].ToString().IndexOf('-'));
                                else
                                    srcLocale = LanguageConversion.GetLanguageCode(ddlSourceLang.SelectedItem.ToString());

                                if (tarLocale.ToString().Contains("-"))
                                    tarLocale = LanguageConversion.GetLanguageCode(ddlTargetLang.SelectedItem.ToString()) + row["tarLocale"].ToString().Substring(row["tarLocale"].ToString().IndexOf('-'));
                                else
                                    tarLocale = LanguageConversion.GetLanguageCode(ddlTargetLang.SelectedItem.ToString());
                            }
                            if (srcLocale == "")
                                srcLocale = LanguageConversion.GetLanguageCode(ddlSourceLang.SelectedItem.ToString());
                            if (tarLocale == "")
                                tarLocale = LanguageConversion.GetLanguageCode(ddlTargetLang.SelectedItem.ToString());

                            // Both CreationDate and ChangeDate are set to now. The username column
                            // always receives the literal '10000'.
                            SQLiteCommand cmd = new SQLiteCommand("insert into " + _currLang + " (source,target,srcLocale,tarLocale,domain,project,note,username, client, CreationDate, ChangeDate, PropertyType) values ( '" +
                            row["source"].ToString().Replace("'", "''") + "', '" + row["target"].ToString().Replace("'", "''") + "', '" + srcLocale.Replace("'", "''") + "', '" +
                            tarLocale.Replace("'", "''") + "', '" + row["domain"].ToString().Replace("'", "''") + "', '" + row["project"].ToString().Replace("'", "''") +
                            "', '" + row["note"].ToString().Replace("'", "''") + "','10000','" + row["client"].ToString().Replace("'", "''") + "','" +
                            Utilities.SQLDate(DateTime.Now) + "','" + Utilities.SQLDate(DateTime.Now) + "','" + row["PropertyType"].ToString().Replace("'", "''") + "')", con);

                            cmd.ExecuteNonQuery();
                        }
                    }
                    catch { }
                }

                // Deletions run after updates and inserts. Each is a separate DELETE by rowid.
                foreach (int rowID in _deletedRows)
                {
                    SQLiteCommand cmd = new SQLiteCommand("delete from " + _currLang + " where rowid = " + rowID, con);
                    cmd.ExecuteNonQuery();
                }
            }
            else if (_clearAll)
            {
                SQLiteCommand cmd;
                // Clearing the cucutm table removes only rows whose locales start with the
                // selected pair's codes. Any other table is emptied completely.
                if (_currLang.ToLower() == "cucutm")
                {
                    cmd = new SQLiteCommand("delete from " + _currLang +
                                       " WHERE srclocale like '" +
                                       LanguageConversion.GetLanguageCode(ddlSourceLang.SelectedItem.ToString()) +
                                       "%' and tarlocale like '" +
                                       LanguageConversion.GetLanguageCode(ddlTargetLang.SelectedItem.ToString()) +
                                       "%'", con);
                }

                else
                    cmd = new SQLiteCommand("delete from " + _currLang, con);

                cmd.ExecuteNonQuery();
            }
            // Commits only when the transaction was begun, which happens when there were more than
            // 50 deletions.
            if (trans != null)
                trans.Commit();

            con.Close();
            con.Dispose();
        }

        /// <summary>
        /// Packs changed and new rows into a TransferObject and sends them in one
        /// FluencyServer.SaveTMs call, and only when the list is non-empty. Deletions and clear-all
        /// are never sent. The user is told instead that deleting has to be done in another tool,
        /// and the pending lists are still cleared by SaveTMChanges. The return value of SaveTMs is
        /// stored but not examined.
        /// </summary>
        private void SaveSrvrTMs()
        {

            TransferObject.TransferObject to = new TransferObject.TransferObject();
            to.TmList = new List<TransferObject.TM>();
            TransferObject.TM tm;

            foreach (DataRow row in _changedRows)
            {
                #region Changed TMs
                if (row[0].ToString() != "" && !_deletedRows.Contains(Convert.ToInt32(row[0].ToString())))
                {
                    tm = new TransferObject.TM();
                    // A missing or unreadable CreationDate falls back to the current time.
                    try
                    {
                        tm.CreationDate = row["CreationDate"].ToString();
                    }
                    catch
                    {
                        tm.CreationDate = Utilities.SQLDate(DateTime.Now);
                    }
                    tm.ChangeDate = Utilities.SQLDate(DateTime.Now);
                    tm.Client = ItemCleanup(row["client"].ToString());
                    tm.CreationID = ItemCleanup(row["CreationID"].ToString());
                    tm.Domain = ItemCleanup(row["domain"].ToString());
                    tm.Note = ItemCleanup(row["note"].ToString());
                    tm.Project = ItemCleanup(row["project"].ToString());
                    tm.PropertyType = ItemCleanup(row["propertytype"].ToString());
                    tm.Source = ItemCleanup(row["source"].ToString());
                    tm.SrcLocale = ItemCleanup(row["SrcLocale"].ToString());
                    if (tm.SrcLocale == "") tm.SrcLocale = LanguageConversion.GetLanguageCode(ddlSourceLang.SelectedItem.ToString());
                    tm.TableName = _currLang;
                    tm.Target = ItemCleanup(row["Target"].ToString());
                    tm.TarLocale = ItemCleanup(row["TarLocale"].ToString());
                    if (tm.TarLocale == "") tm.TarLocale = LanguageConversion.GetLanguageCode(ddlTargetLang.SelectedItem.ToString());
                    tm.Username = _entSettings.UserName;

                    // Changed rows carry the DictID column as GlobalID. New rows below use 0.
                    tm.GlobalID = Convert.ToInt32(row["DictID"].ToString());
                    to.TmList.Add(tm);
                }
                #endregion

            }
            foreach (DataRow row in _newRows)
            {
                #region New Rows
                try
                {
                    if (row["source"].ToString() != "" && row["target"].ToString() != "")
                    {
                        tm = new TransferObject.TM();
                        tm.CreationDate = Utilities.SQLDate(DateTime.Now);
                        tm.ChangeDate = Utilities.SQLDate(DateTime.Now);
                        tm.Client = ItemCleanup(ItemCleanup(row["client"].ToString()));
                        tm.CreationID = ItemCleanup(row["CreationID"].ToString());
                        tm.Domain = ItemCleanup(row["domain"].ToString());
                        tm.Note = ItemCleanup(row["note"].ToString());
                        tm.Project = ItemCleanup(row["project"].ToString());
                        tm.PropertyType = ItemCleanup(row["propertytype"].ToString());
                        tm.Source = ItemCleanup(row["source"].ToString());
                        tm.SrcLocale = ItemCleanup(row["SrcLocale"].ToString());
                        if (tm.SrcLocale == "") tm.SrcLocale = LanguageConversion.GetLanguageCode(ddlSourceLang.SelectedItem.ToString());
                        tm.TableName = _currLang;
                        tm.Target = ItemCleanup(row["Target"].ToString());
                        tm.TarLocale = ItemCleanup(row["TarLocale"].ToString());
                        if (tm.TarLocale == "") tm.TarLocale = LanguageConversion.GetLanguageCode(ddlTargetLang.SelectedItem.ToString());
                        tm.Username = _entSettings.UserName;

                        tm.GlobalID = 0;
                        to.TmList.Add(tm);
                    }
                }
                catch { }
                #endregion
            }


            string rtn;
            if (to.TmList.Count > 0)
            {
                rtn = _fsRes.SaveTMs(to, true);
            }
            if (_clearAll || _deletedRows.Count > 0)
                MessageBox.Show(ActiveForm ?? this, "Deleting of TMs can only be done via the Fluency Enterprise Tool.");
        }

        /// <summary>
        /// Strips characters through XMLUtilities.SanitizeXmlString and then doubles single quotes
        /// before values go into the server transfer object.
        /// </summary>
        private string ItemCleanup(string text)
        {
            text = XMLUtilities.SanitizeXmlString(text).Replace("'", "''");

            return text;
        }

        /// <summary>
        /// Prepares filter text for the local query by doubling single quotes and trimming. In
        /// server mode, double quotes are doubled as well.
        /// </summary>
        private string AppDoubler(string text)
        {
            text = text.Replace("'", "''").Trim();

            //i have to have another replace " with "" because when querying server they need this
            if (_entSettings._tmAndTermServer)
                text = text.Replace("\"", "\"\"");
            return text;
        }

        #endregion

        #region Overrides
        /// <summary>
        /// Runs base.OnShown first so the Shown event still fires, then subscribes the row events
        /// on the current _tms. Before anything is loaded _tms is null, and the failed subscription
        /// is swallowed. btnGo_Click calls this with null after every load to hook up the new
        /// table.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            try
            {
                _tms.RowDeleting += _tms_RowDeleting;
                _tms.RowChanged += _tms_RowChanged;
            }
            catch { }
        }

        /// <summary>
        /// Sends pending changes to the server or to SQLite, depending on _tmAndTermServer. Only a
        /// successful save clears the three lists and _clearAll, so after a failure the same
        /// changes can be retried. message controls whether a confirmation box is shown. Any
        /// failure outside the save itself is swallowed.
        /// </summary>
        private void SaveTMChanges(bool message)
        {
            try
            {
                LoadStatus saving = new LoadStatus("Saving changes...", "Please wait");
                saving.Show(this);
                try
                {
                    if (_entSettings._tmAndTermServer)
                        SaveSrvrTMs();
                    else
                        SaveLiteTMs();
                }
                catch (Exception ex)
                {
                    saving.Close();
                    MessageBox.Show(ActiveForm ?? this, "The changes could not be saved.\n\n" + ex.Message, "Save Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                _changedRows = new List<DataRow>();
                _newRows = new List<DataRow>();
                _deletedRows = new List<int>();
                _clearAll = false;
                saving.Close();
                if (message)
                    MessageBox.Show(ActiveForm ?? this, "Changes saved.", "Changes Saved", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch { }
        }
        #endregion

        #region Events
        /// <summary>
        /// Sorts every grid edit into the pending lists. A row with an empty id in column 0 is new.
        /// Otherwise the row is existing and is appended to _changedRows.
        /// </summary>
        private void _tms_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            bool exists = false;

            if (!_loading)
            {
                if (e.Row.ItemArray[0] == null || e.Row.ItemArray[0].ToString() == "")
                {
                    // For new rows, an entry whose Source cell is the same object is replaced in
                    // place; otherwise the row is added. The == here compares object references,
                    // not text.
                    for (int i = 0; i < _newRows.Count; i++)
                    {
                        if (e.Row["Source"] == _newRows[i]["Source"])
                        {
                            exists = true;
                            _newRows[i] = e.Row;
                        }

                    }
                    if (!exists) _newRows.Add(e.Row);
                }
                else
                {
                    _changedRows.Add(e.Row);
                }
            }
        }

        /// <summary>
        /// Deleting an unsaved row only drops it from _newRows, because it never reached storage. A
        /// stored row's id is recorded once for the delete pass on save.
        /// </summary>
        private void _tms_RowDeleting(object sender, DataRowChangeEventArgs e)
        {
            if (e.Row[0].ToString() == "")
            {
                _newRows.RemoveAll(r => r == e.Row);
                return;
            }
            int num = Convert.ToInt32(e.Row[0].ToString());
            if (!_deletedRows.Contains(num))
                _deletedRows.Add(num);
        }

        /// <summary>
        /// Empties the loaded table and sets _clearAll, so the next local save deletes the whole
        /// table (or the cucutm pair) instead of applying individual edits. _loading suppresses row
        /// tracking during the clear.
        /// </summary>
        private void btnClearAll_Click(object sender, System.EventArgs e)
        {
            _loading = true;
            if (_tms != null)
                _tms.Clear();
            _clearAll = true;
            if (_tms != null)
            {
                lblTUs.Text = "Total TUs: " + _tms.Rows.Count;
                lblCount.Text = "Total TMs: " + NumTMs();
            }
            else
            {
                lblTUs.Text = "Total TUs: 0";
                lblCount.Text = "Total TMs: 0";
            }
            _loading = false;
        }

        /// <summary>
        /// Runs only when both dropdowns hold a real language. It computes _currLang from the
        /// abbreviated, corrected and normalised pair plus "TM", and retitles the form. It discards
        /// all pending edits without asking and refreshes the filters and labels. Any failure is
        /// swallowed and leaves the earlier _currLang in place.
        /// </summary>
        private void ddlSourceLang_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlSourceLang.SelectedItem != null && ddlSourceLang.SelectedItem.ToString() != "Select a language" &&
                ddlTargetLang.SelectedItem != null && ddlTargetLang.SelectedItem.ToString() != "Select a language")
            {
                try
                {
                    _currLang = TranslationMemory.PairNormalizer(LanguageConversion.LanguageCodeCorrection
                                                                 (LanguageConversion.GetAbbreviatedFromFullPair
                                                                  (ddlSourceLang.SelectedItem + " -> " +
                                                                   ddlTargetLang.SelectedItem))) + "TM";

                    Text = "Manage TMs " + (ddlSourceLang.SelectedItem + " -> " +
                                                                   ddlTargetLang.SelectedItem).Replace("->", "<->");
                    _changedRows.Clear();
                    _newRows.Clear();
                    _deletedRows.Clear();
                    // Only the source field is updated here. The target handler updates _tarLang.
                    _srcLang = ddlSourceLang.Text;
                    GetFilters();
                    SetLabels();
                }
                catch { }
            }
        }

        /// <summary>
        /// Mirror of the source handler. It rebuilds _currLang, retitles the form, clears pending
        /// edits, records _tarLang and refreshes filters and labels.
        /// </summary>
        private void ddlTargetLang_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlSourceLang.SelectedItem != null && ddlSourceLang.SelectedItem.ToString() != "Select a language" &&
                ddlTargetLang.SelectedItem != null && ddlTargetLang.SelectedItem.ToString() != "Select a language")
            {
                try
                {
                    _currLang = TranslationMemory.PairNormalizer(LanguageConversion.LanguageCodeCorrection
                                                                 (LanguageConversion.GetAbbreviatedFromFullPair
                                                                  (ddlSourceLang.SelectedItem + " -> " +
                                                                   ddlTargetLang.SelectedItem))) + "TM";
                    Text = "Manage TMs " + ddlSourceLang.SelectedItem + " <-> " + ddlTargetLang.SelectedItem;
                    _changedRows.Clear();
                    _newRows.Clear();
                    _deletedRows.Clear();
                    _tarLang = ddlTargetLang.Text;
                    GetFilters();
                    SetLabels();
                }
                catch { }
            }
        }

        /// <summary>
        /// Labels the Source and Target filter boxes with language codes. When the pair's
        /// abbreviation does not contain "cucu" and English is the source, the labels are swapped:
        /// the Source box shows the target language's code and the Target box shows "EN". This
        /// matches the column headers set in SetColumns.
        /// </summary>
        private void SetLabels()
        {
            if (ddlSourceLang.SelectedIndex > -1 && ddlTargetLang.SelectedIndex > -1)
            {
                string pair = LanguageConversion.GetAbbreviatedFromFullPair(ddlSourceLang.SelectedItem.ToString() + " -> " +
                                                        ddlTargetLang.SelectedItem.ToString());
                
                if (!pair.ToLower().Contains("cucu") && ddlSourceLang.SelectedItem.ToString() == "English")
                {
                    lblSource.Text = LanguageConversion.GetLanguageCode(ddlTargetLang.SelectedItem.ToString()).ToUpper() + " Text";
                    lblTarget.Text = "EN Text";
                }
                else
                {
                    lblSource.Text = LanguageConversion.GetLanguageCode(ddlSourceLang.SelectedItem.ToString()).ToUpper() + " Text";
                    lblTarget.Text = LanguageConversion.GetLanguageCode(ddlTargetLang.SelectedItem.ToString()).ToUpper() + " Text";
                }
            }
        }

        /// <summary>
        /// Saves with a confirmation message.
        /// </summary>
        private void saveChangesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveTMChanges(true);
        }

        /// <summary>
        /// Asks for confirmation only when edit, insert or delete lists are non-empty; a pending
        /// clear-all is not counted. On Yes, the table and binding source are disposed before the
        /// form closes.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_changedRows.Count > 0 || _newRows.Count > 0 || _deletedRows.Count > 0)
            {
                DialogResult response = MessageBox.Show(ActiveForm ?? this, "Are you sure you want to quit without saving?", "Quit without saving", MessageBoxButtons.YesNo);
                if (response == DialogResult.Yes)
                {
                    try
                    {
                        if (_tms != null)
                            _tms.Dispose();
                        if (myBindingSource != null)
                            myBindingSource.Dispose();
                    }
                    catch { }
                    Close();
                }
            }
            else
                Close();
        }

        /// <summary>
        /// Find and Find and Replace open the same TMFindReplace window, which receives this form.
        /// </summary>
        private void findToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TMFindReplace find = new TMFindReplace(this);
            find.Show(this);
        }

        private void findAndReplaceToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            TMFindReplace find = new TMFindReplace(this);
            find.Show(this);
        }

        /// <summary>
        /// The chosen font is also stored on the main form, so the next ManageTM window starts with
        /// it.
        /// </summary>
        private void fontToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FontDialog font = new FontDialog();
            if (font.ShowDialog() == DialogResult.OK)
            {
                dgvTMs.Font = font.Font;
                _masterForm.TMFont = font.Font;
            }
        }

        /// <summary>
        /// Called from the menu and also from code with null arguments. It resizes every row to fit
        /// its content, without reading the menu item's Checked state. A status window is shown
        /// only above 500 rows. If _tms is null, the exception is swallowed. The finally block
        /// closes and disposes the window if an exception skipped the normal close.
        /// </summary>
        private void autoSizeRowsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LoadStatus loadWin = null;
            try
            {
                if (_tms.Rows.Count > 0)
                {
                    if (dgvTMs.Rows.Count > 500)
                    {
                        loadWin = new LoadStatus("Resizing rows", "");
                        loadWin.Show(this);
                    }
                    dgvTMs.AutoResizeRows();
                    if (dgvTMs.Rows.Count > 500)
                    {
                        loadWin.Close();
                        loadWin.Dispose();
                    }
                }
            }
            catch { }
            finally
            {
                if (loadWin != null && !loadWin.IsDisposed)
                {
                    if (loadWin.Visible)
                        loadWin.Close();
                    loadWin.Dispose();
                }
            }
        }

        /// <summary>
        /// Also the form's AcceptButton, so pressing Enter runs it. Loads from the server or from
        /// SQLite with _loading raised, updates both counters, then calls OnShown(null) so the
        /// freshly created _tms gets its row event handlers.
        /// </summary>
        private void btnGo_Click(object sender, EventArgs e)
        {
            _loading = true;
            if (_entSettings._tmAndTermServer)
                LoadSrvrTMs();
            else
                LoadLiteTMs(false);

            if (_tms != null)
            {
                lblTUs.Text = "Total TUs: " + _tms.Rows.Count;
                lblCount.Text = "Total TMs: " + NumTMs();
            }
            _loading = false;
            OnShown(null);
            dgvTMs.Focus();
        }

        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show(ActiveForm ?? this, "To display your translation memories, select the\nsource and target languages, add any filters and\nclick on \"Go\".", "Tip", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void importExportTranslationMemoriesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Import and export are offered only for local databases. ImpExpTMs runs modally and
            // is disposed afterwards.
            if (_entSettings._tmAndTermServer)
            {
                MessageBox.Show(ActiveForm ?? this, "Import and Export from the Fluency TM & Term Server must\nbe done via the Fluency Server Tool.\n\nTo import to local databases, please disconnect from the server.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                ImpExpTMs ieTMs = new ImpExpTMs(_masterForm, _entSettings, _fsRes);
                ieTMs.ShowDialog();
                ieTMs.Dispose();
            }
        }
        #endregion

        #region Column Visibility Changers
        /// <summary>
        /// CheckOnClick toggles Checked before Click is raised, so every visibility handler simply
        /// reapplies all column settings through SetColumns.
        /// </summary>
        private void sourceTextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetColumns();
        }
        private void targetTextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetColumns();
        }
        private void sourceLocaleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetColumns();
        }

        private void targetLocaleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetColumns();
        }

        private void notesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetColumns();
        }
        private void domainToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetColumns();
        }
        private void projectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetColumns();
        }
        private void clientToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetColumns();
        }
        private void creationDateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetColumns();
        }

        private void changeDateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetColumns();
        }
        private void propertyTypeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetColumns();
        }
        private void creatorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetColumns();
        }
        #endregion

        #region Sets GUIs
        /// <summary>
        /// Applies headers, visibility and widths to the bound columns in three independent try
        /// blocks, so a failure in one does not stop the others. It swaps the Source and Target
        /// headers under the same English rule as SetLabels. Columns outside the allowed list are
        /// hidden. The remaining columns follow the View menu checks, then Source and Target are
        /// widened and rows are auto-sized.
        /// </summary>
        private void SetColumns()
        {
            try
            {
                if (ddlSourceLang.SelectedIndex > -1 && ddlTargetLang.SelectedIndex > -1)
                {
                    string pair = LanguageConversion.GetAbbreviatedFromFullPair(ddlSourceLang.SelectedItem.ToString() + " -> " +
                                                            ddlTargetLang.SelectedItem.ToString());

                    if (!pair.ToLower().Contains("cucu") && ddlSourceLang.SelectedItem.ToString() == "English")
                    {
                        dgvTMs.Columns["Source"].HeaderText = ddlTargetLang.SelectedItem.ToString();
                        dgvTMs.Columns["Target"].HeaderText = "English";
                    }
                    else
                    {
                        dgvTMs.Columns["Source"].HeaderText = ddlSourceLang.SelectedItem.ToString();
                        dgvTMs.Columns["Target"].HeaderText = ddlTargetLang.SelectedItem.ToString();
                    }
                }

                List<string> colNames = new List<string>();
                for (int i = 0; i < dgvTMs.Columns.Count; i++)
                {
                    colNames.Add(dgvTMs.Columns[i].Name);
                }
                //here are the columns we allow: ensures that if they are viewing something like a spam table, we set it to leave that view intact
                string str = "Source Target SrcLocale TarLocale Domain ChangeDate CreationDate CreationID Client Project Note PropertyType";
                // The test is a case-insensitive substring search in the allowed string. Example:
                // "rowid" and "DictID" are not found, so they are hidden.
                foreach (string s in colNames)
                {
                    if (!str.ToLower().Contains(s.ToLower()))
                    {
                        dgvTMs.Columns[s].Visible = false;
                        continue;
                    }
                }

            }
            catch { }
            try
            {
                // Each lookup by name throws if that column is missing, and the rest of this block
                // is then skipped. Example: without a Note column, the Client, date, PropertyType
                // and creator settings are not applied.
                if (sourceTextToolStripMenuItem.Checked)
                {
                    dgvTMs.Columns["Source"].Visible = true;
                }
                else
                {
                    dgvTMs.Columns["Source"].Visible = false;
                }
                if (targetTextToolStripMenuItem.Checked)
                {
                    dgvTMs.Columns["Target"].Visible = true;
                }
                else
                {
                    dgvTMs.Columns["Target"].Visible = false;
                }
                if (sourceLocaleToolStripMenuItem.Checked)
                {
                    dgvTMs.Columns["SrcLocale"].Visible = true;
                }
                else
                {
                    dgvTMs.Columns["SrcLocale"].Visible = false;
                }
                if (targetLocaleToolStripMenuItem.Checked)
                {
                    dgvTMs.Columns["TarLocale"].Visible = true;
                }
                else
                {
                    dgvTMs.Columns["TarLocale"].Visible = false;
                }
                if (domainToolStripMenuItem.Checked)
                {
                    dgvTMs.Columns["Domain"].Visible = true;
                }
                else
                {
                    dgvTMs.Columns["Domain"].Visible = false;
                }
                if (projectToolStripMenuItem.Checked)
                {
                    dgvTMs.Columns["Project"].Visible = true;
                }
                else
                {
                    dgvTMs.Columns["Project"].Visible = false;
                }
                if (notesToolStripMenuItem.Checked)
                {
                    dgvTMs.Columns["Note"].Visible = true;
                }
                else
                {
                    dgvTMs.Columns["Note"].Visible = false;
                }

                if (clientToolStripMenuItem.Checked)
                {
                    dgvTMs.Columns["Client"].Visible = true;
                }
                else
                {
                    dgvTMs.Columns["Client"].Visible = false;
                }
                if (creationDateToolStripMenuItem.Checked)
                {
                    dgvTMs.Columns["CreationDate"].Visible = true;
                }
                else
                {
                    dgvTMs.Columns["CreationDate"].Visible = false;
                }
                if (changeDateToolStripMenuItem.Checked)
                {
                    dgvTMs.Columns["ChangeDate"].Visible = true;
                }
                else
                {
                    dgvTMs.Columns["ChangeDate"].Visible = false;
                }
                if (propertyTypeToolStripMenuItem.Checked)
                {
                    dgvTMs.Columns["PropertyType"].Visible = true;
                }
                else
                {
                    dgvTMs.Columns["PropertyType"].Visible = false;
                }
                if (creatorToolStripMenuItem.Checked)
                {
                    dgvTMs.Columns["CreationID"].Visible = true;
                    dgvTMs.Columns["CreationID"].HeaderText = "Creator";
                }
                else
                    dgvTMs.Columns["CreationID"].Visible = false;
            }
            catch { }
            try
            {
                //adjust the source/target text columns to be larger
                if (dgvTMs.Rows.Count < 100000)
                {
                    // Example: a grid 922 pixels wide gives 922 / 10 = 92 with integer division,
                    // so Source and Target are each 276 pixels wide. This and the row auto-size
                    // are skipped at 100000 rows or more.
                    int wdith = dgvTMs.Width / COL_CLIENT;
                    if (sourceTextToolStripMenuItem.Checked)
                        dgvTMs.Columns["Source"].Width = wdith * 3;
                    if (targetTextToolStripMenuItem.Checked)
                        dgvTMs.Columns["Target"].Width = wdith * 3;

                    autoSizeRowsToolStripMenuItem_Click(null,null);
                }
            }
            catch { }
        }


        #endregion

        #region Filters
        /// <summary>
        /// Loads the Client, Domain and Project suggestions in the background for the abbreviated
        /// pair. If the worker is still running, it is replaced through Form1.ResetBackgroundWorker
        /// before starting. A failure to start is swallowed.
        /// </summary>
        private void GetFilters()
        {
            if (ddlSourceLang.SelectedIndex > 0 && ddlTargetLang.SelectedIndex > 0)
            {
                if (GetFiltersbackgroundWorker.IsBusy)
                    GetFiltersbackgroundWorker = Form1.ResetBackgroundWorker(GetFiltersbackgroundWorker, COL_CLIENT, Form1.GetFiltersBGWorker_DoWork, GetFiltersbackgroundWorker_RunWorkerCompleted, null);
                try
                {
                    GetFiltersbackgroundWorker.RunWorkerAsync(LanguageConversion.GetAbbreviatedFromFullPair(ddlSourceLang.SelectedItem.ToString() + " -> " +
                                                            ddlTargetLang.SelectedItem.ToString()));
                }
                catch { }
            }
        }

        private void GetFiltersbackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The work itself runs in Form1.GetFiltersBGWorker_DoWork, on the worker thread.
            Form1.GetFiltersBGWorker_DoWork(sender, e);
        }

        /// <summary>
        /// Runs after the worker completes. Unless cancelled, it empties the three combos and
        /// refills them from the DocFilters result. A blank first entry lets the user select no
        /// filter. A result of an unexpected type leaves the combos empty.
        /// </summary>
        private void GetFiltersbackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled)
            {
                txtClient.Items.Clear();
                txtDomain.Items.Clear();
                txtProject.Items.Clear();
                if (e.Result != null)
                {
                    try
                    {
                        TransferObject.DocFilters tos = (TransferObject.DocFilters)e.Result;
                        txtClient.Items.Add("");
                        txtDomain.Items.Add("");
                        txtProject.Items.Add("");
                        txtClient.Items.AddRange(tos.client.ToArray());
                        txtDomain.Items.AddRange(tos.domain.ToArray());
                        txtProject.Items.AddRange(tos.project.ToArray());
                    }
                    catch { }
                }
            }
        }

        #endregion

        #region Mass delete wizard
        /// <summary>
        /// Local mode only. It collects the distinct Client, Domain and Project values from the
        /// loaded rows, opens DeleteOptions for the pair, then reloads through btnGo_Click to show
        /// what remains. Before any load, _tms is null and GetOptions throws, which shows the "load
        /// first" message.
        /// </summary>
        private void massDeleteWizardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (_entSettings._tmAndTermServer)
                {
                    MessageBox.Show(ActiveForm ?? this, "This feature is not available when connected to the server.\n\nPlease run this tool in the Fluency Server Tool.", "Feature Not Available", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    List<string> clients = GetOptions("Client");
                    List<string> domains = GetOptions("Domain");
                    List<string> projects = GetOptions("Project");

                    // Replace removes every "TM" in the table name, not only the suffix that the
                    // change handlers appended.
                    DeleteOptions delOpt = new DeleteOptions(_masterForm, _currLang.Replace("TM", ""), ddlSourceLang.SelectedItem.ToString(), ddlTargetLang.SelectedItem.ToString(), clients, domains, projects, true, "Specify Translation Units to Delete");
                    delOpt.ShowDialog(this);

                    btnGo_Click(sender, e);
                }
            }
            catch
            {
                MessageBox.Show(ActiveForm ?? this, "This tool can only be used once TM(s) has been loaded", "Load TM", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Returns the distinct non-empty values of one column, in first-seen order, by a linear
        /// Contains check per row. A missing column makes every row throw, and the result is an
        /// empty list.
        /// </summary>
        private List<string> GetOptions(string column)
        {
            List<string> options = new List<string>();
            for (int i = 0; i < _tms.Rows.Count; i++)
            {
                try
                {
                    if (!options.Contains(_tms.Rows[i][column].ToString() + "") && _tms.Rows[i][column].ToString() + "" != "")
                        options.Add(_tms.Rows[i][column].ToString() + "");
                }
                catch { }
            }
            return options;
        }
        #endregion

        #region Find and Remove Duplicates
        /// <summary>
        /// Local mode only and needs a real pair. It empties the loaded table and asks the main
        /// form to free memory before creating RemoveDuplicatesStatus for the pair. If _tms is
        /// null, the error is swallowed.
        /// </summary>
        private void findAndRemoveDuplicatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (_entSettings._tmAndTermServer)
                    MessageBox.Show(ActiveForm ?? this, "This feature is not available when connected to\na Fluency TM and Term Server.", "Notice", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else
                {
                    if (ddlSourceLang.SelectedIndex > 0 && ddlTargetLang.SelectedIndex > 0)
                    {
                        _tms.Clear();
                        _masterForm.MemoryCleanup(); //tries to free up memory
                        RemoveDuplicatesStatus remDups = new RemoveDuplicatesStatus(_masterForm, ddlSourceLang.SelectedItem.ToString(), ddlTargetLang.SelectedItem.ToString());
                    }
                    else
                    {
                        MessageBox.Show(ActiveForm ?? this, "Please select the language pair you wish to clean up.", "Notice", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            catch { }
        }

        #endregion 

        #region Term Extraction
        /// <summary>
        /// Needs loaded rows. TermMiner receives the loaded table itself together with the table
        /// name and the pair.
        /// </summary>
        private void mineTranslationMemoriesForTerminologyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_tms != null && _tms.Rows.Count > 0)
            {
                TermMiner tm = new TermMiner(_masterForm, _currLang, _entSettings, _fsRes, _tms, ddlSourceLang.SelectedItem.ToString(), ddlTargetLang.SelectedItem.ToString());
                tm.Show(this);
            }
            else
                MessageBox.Show(ActiveForm ?? this, "Please select language pair first", "Load TMs", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        #endregion

        #region Scan for Problems
        /// <summary>
        /// Local mode only. Yes saves first, No continues without saving, and Cancel stops. After
        /// the cleanup wizard, the repair wizard runs only if the cleanup wizard set _continue.
        /// Pending changes are saved only if _applyRepairChanges became true during the repair.
        /// </summary>
        private  void scanForProblemsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_entSettings._tmAndTermServer)
            {
                MessageBox.Show(ActiveForm ?? this, "This feature is not available when connected to\na Fluency TM and Term Server.", "Notice", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                DialogResult save = MessageBox.Show(ActiveForm ?? this, "You should save any changes you have made before proceeding.\n\nSave now?", "Save First?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                _applyRepairChanges = false;
                if (save == DialogResult.Yes)
                {
                    saveChangesToolStripMenuItem_Click(sender, e);
                }
                if (save != DialogResult.Cancel)
                {
                    TMCleanupWizard ms = new TMCleanupWizard();
                    ms.ShowDialog(this);
                    if (ms._continue)
                    {
                        TMRepairWizard tmFix = new TMRepairWizard(ms._scanLanguage, ms._scanRTF, ms._scanTags, ddlSourceLang.SelectedItem.ToString(), ddlTargetLang.SelectedItem.ToString(), _masterForm, this);
                        tmFix.ShowDialog(this);
                        if (_applyRepairChanges)
                            SaveTMChanges(true);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Synchronous version of GetFilters. It calls the main form's GetResourceFilters with
        /// false for the pair while a status window shows, and refills the three combos with a
        /// blank first entry.
        /// </summary>
        private void resetFilterListsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ddlSourceLang.SelectedIndex > 0 && ddlTargetLang.SelectedIndex > 0)
            {
                LoadStatus resetFilter = new LoadStatus("Loading filters from the TM and Term databases.", "");
                resetFilter.Show();
                resetFilter.Refresh();
                txtClient.Items.Clear();
                txtDomain.Items.Clear();
                txtProject.Items.Clear();
                TransferObject.DocFilters tos = _masterForm.GetResourceFilters(false, LanguageConversion.GetAbbreviatedFromFullPair(ddlSourceLang.SelectedItem.ToString() + " -> " +
                                                            ddlTargetLang.SelectedItem.ToString()));
                txtClient.Items.Add("");
                txtDomain.Items.Add("");
                txtProject.Items.Add("");
                txtClient.Items.AddRange(tos.client.ToArray());
                txtDomain.Items.AddRange(tos.domain.ToArray());
                txtProject.Items.AddRange(tos.project.ToArray());
                resetFilter.Close();

            }
        }
    }
}
