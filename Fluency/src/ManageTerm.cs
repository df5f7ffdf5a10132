/*
 * Provides a window where the user views, filters and edits the terminology of one language pair
 * in a grid, then writes those edits either to a local SQL Server Compact database or to a
 * terminology server. The user picks source and target languages plus optional filters, and Go
 * loads that pair's table through the main form. Go then binds the table to the grid through a
 * filtered BindingSource and subscribes to the table's row events. Those events record pending
 * work in three lists: changed rows, new rows and deleted ids. Save passes the lists to SaveCe or
 * SaveSrvr, depending on the enterprise flag, and each save method replaces the lists with
 * whatever it could not write. Whenever both language lists hold a real language, a background
 * worker fills the client, domain and project filter drop-downs.
 */
namespace Fluency
{
    #region Usings

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlServerCe;
    using System.Windows.Forms;
    using TransferObject;

    #endregion

    /// <summary>
    /// This form allows the user to manage the terminology database in a datagridview.
    /// </summary>
    /// <seealso cref="System.Windows.Forms.Form" />
    public class ManageTerm : Form
    {
        #region Fields

        /// <summary>
        /// The table to display all terminology in
        /// </summary>
        private DataTable _terminologyTable;

        /// <summary>
        /// The owning main form, which supplies the compact-database connection, terminology
        /// loading, filter lists, the shared grid font and the tips flag.
        /// </summary>
        private Form1 _masterForm;

        /// <summary>
        /// Holds the language pair. The constructor stores it in its full "Source -&gt; Target"
        /// form, and Go replaces it with the abbreviated form that names the SQL table in SaveCe
        /// and fills Term.Tablename in SaveSrvr.
        /// </summary>
        private string _currLang;

        /// <summary>
        /// Created anew on each Go so that the row filter built from the filter boxes applies to
        /// the table just loaded.
        /// </summary>
        private BindingSource myBindingSource;

        /// <summary>
        /// Pending edits, held as references to the live DataRow objects, so the save methods read
        /// each row's values as they are at save time rather than at edit time.
        /// </summary>
        private List<DataRow> _changedRows, _newRows;

        /// <summary>
        /// Ids of rows removed from the table, taken from the first column. Both save methods skip
        /// changed rows whose id is in this list, so a row that was edited and then deleted is only
        /// deleted.
        /// </summary>
        private List<int> _deletedRows;

        /// <summary>
        /// When set, SaveCe deletes every row of the current table and skips the per-row updates,
        /// inserts and deletes.
        /// </summary>
        private bool _clearAll = false;

        /// <summary>
        /// Reset to zero by Go and by a save that fully succeeds.
        /// </summary>
        private int _numNewRows;

        /// <summary>
        /// While set, _terminologyTable_RowChanged ignores row events and records no pending edits.
        /// </summary>
        private bool _loading = false;

        /// <summary>
        /// Copied from the settings in the constructor; Save uses it to choose SaveSrvr when true
        /// and SaveCe when false.
        /// </summary>
        private bool _enterprise;

        /// <summary>
        /// Supplies the user name stamped on every server Term, and is passed on to the
        /// import/export window.
        /// </summary>
        private Enterprise _entSettings;

        /// <summary>
        /// Server client whose UpdateTerms, InsertTerms and DeleteTermsFromTable calls report
        /// success only by returning the string "True".
        /// </summary>
        private FluencyServer _fsRes;

        /// <summary>
        /// Cleared after a save that fully succeeds.
        /// </summary>
        private List<int> _addedHashes = new List<int>();

        #endregion

        #region Publics

        /// <summary>
        /// Gets the DGV terms.
        /// </summary>
        /// <value>
        /// The DGV terms.
        /// </value>
        public DataGridView DGVTerms
        {
            // Returns the designer's grid field, giving outside code direct access to the grid and
            // its cells.
            get 
            { 
                return this.dgvTerms; 
            }

            // Replaces only the field that this form's methods read; the control already placed in
            // the form's Controls stays where it is.
            set
            {
                this.dgvTerms = value;
            }
        }

        /// <summary>
        /// Gets the source lang.
        /// </summary>
        /// <value>
        /// The source lang.
        /// </value>
        public string SrcLang
        {
            get 
            { 
                // Reads Text instead of SelectedItem, so the value is whatever the combo box
                // displays.
                return this.ddlSourceLang.Text; 
            }
        }

        /// <summary>
        /// Gets the target lang.
        /// </summary>
        /// <value>
        /// The target lang.
        /// </value>
        public string TarLang
        {
            get
            {
                return this.ddlTargetLang.Text;
            }
        }

        #endregion

        #region Constructors And Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ManageTerm"/> class.
        /// </summary>
        /// <param name="tempForm">The temporary form.</param>
        /// <param name="currLang">The curr lang.</param>
        /// <param name="settings">The settings.</param>
        /// <param name="termTable">The term table.</param>
        /// <param name="fsRes">The fs res.</param>
        public ManageTerm(Form1 tempForm, string currLang, Enterprise settings, DataTable termTable, FluencyServer fsRes)
        {
            // Must run first, because every following line touches controls that
            // InitializeComponent creates.
            this.InitializeComponent();
            // The pending lists exist before any row event can fire, so the handlers never meet a
            // null list.
            this._changedRows = new List<DataRow>();
            this._newRows = new List<DataRow>();
            this._deletedRows = new List<int>();

            this._masterForm = tempForm;

            // Read once here; Save picks the server or the compact path from this flag.
            this._enterprise = settings._tmAndTermServer;

            this._entSettings = settings;

            this.dgvTerms.BackgroundColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.ActiveBorder);
            this._currLang = currLang;
            this._terminologyTable = termTable;
            this._numNewRows = 0;
            this._fsRes = fsRes;

            // The three excluded values stand for "no pair chosen", so in that case the main
            // form's current pair is used instead.
            if (this._currLang != "" && this._currLang != " -> " && this._currLang != "Select a language")
            {
                try
                {
                    // Splits the pair at the arrow. For "English -> French", IndexOf(" ->") is 7,
                    // so the source is "English"; IndexOf("-> ") is 8, plus 3 gives 11, so the
                    // target is "French". Setting both items raises SelectedIndexChanged, and the
                    // second assignment starts the filter fetch once both indexes are above zero.
                    this.ddlSourceLang.SelectedItem = currLang.Substring(0, currLang.IndexOf(" ->"));
                    this.ddlTargetLang.SelectedItem = currLang.Substring(currLang.IndexOf("-> ") + 3);
                    this.dgvTerms.Focus(); ////gives it that highlight look
                }
                catch
                {
                    // Reached when the pair has no arrow, because IndexOf then returns -1 and
                    // Substring throws. Both lists go back to "Select a language" and focus moves
                    // to the source list.
                    this.ddlSourceLang.SelectedIndex = 0;
                    this.ddlTargetLang.SelectedIndex = 0;
                    this.ddlSourceLang.Select();
                }
            }
            else
            {
                try
                {
                    // Uses the main form's current source and target languages when no usable pair
                    // was passed in.
                    this.ddlSourceLang.SelectedItem = this._masterForm._SrcLang;
                    this.ddlTargetLang.SelectedItem = this._masterForm._TarLang;
                    this.dgvTerms.Focus(); ////gives it that highlight look
                }
                catch
                {
                    this.ddlSourceLang.SelectedIndex = 0;
                    this.ddlTargetLang.SelectedIndex = 0;
                    this.ddlSourceLang.Select();
                }
            }
            
            // The grid font is shared through the main form: an existing font is applied here, and
            // when there is none the grid's default is stored so later windows start from the same
            // font.
            if (this._masterForm.TermFont != null)
            {
                this.dgvTerms.RowsDefaultCellStyle.Font = this._masterForm.TermFont;
            }

            else
            {
                this._masterForm.TermFont = this.dgvTerms.RowsDefaultCellStyle.Font;
            }

            // The window shows itself as owned by the main form, so callers only construct it.
            this.Show(Form1.Instance);

            // Falls back to this window as owner when no form of the application is active.
            if (_masterForm._showTips) MessageBox.Show(Form.ActiveForm ?? this, "To display your terminology, select the source and\ntarget languages, add any filters and click on \"Go\".", "Tip", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion

        #region Methods

        #region Persistence Methods
        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Form.Shown" /> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.EventArgs" /> that contains the event data.</param>
        protected override void OnShown(EventArgs e)
        {
            // The base call raises the Shown event before the row handlers are attached.
            base.OnShown(e);
            try
            {
                // Attaches to whatever table _terminologyTable holds at the moment. Go calls this
                // method again after loading a table so that edits in the new table are tracked
                // too. When the field is null, the exception is swallowed and nothing is tracked.
                this._terminologyTable.RowChanged += this._terminologyTable_RowChanged;
                this._terminologyTable.RowDeleting += this._terminologyTable_RowDeleting; 
            }
            catch
            {
            }
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Form.Closed" /> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs" /> that contains the event data.</param>
        protected override void OnClosed(EventArgs e)
        {
            // The main form reloads its user terminology only when its current document has
            // segments, so edits made here show up there.
            if (this._masterForm.CurrentDoc.Segments.Count > 0)
            {
                this._masterForm.GetUserTerminology();
            }

            base.OnClosed(e);
        }

        /// <summary>
        /// Saves to the compact database. Returns false when a statement failed; its rows stay
        /// pending.
        /// </summary>
        private bool SaveCe()
        {
            // A new connection is taken on each save; it is closed and disposed at the end of this
            // method.
            SqlCeConnection connection = this._masterForm.GetTermConCE();
            connection.Open();

            SqlCeCommand cmd;
            // The order is updates, then inserts, then deletes. Each statement has its own try, so
            // a failing row is kept pending for the next save and the rest still run; there is no
            // transaction, and statements that succeeded stay written.
            List<DataRow> unsavedChanges = new List<DataRow>(), unsavedNewRows = new List<DataRow>();
            List<int> unsavedDeletes = new List<int>();
            // The clear-all path and the per-row path are exclusive, so a clear-all save ignores
            // all three pending lists.
            if (!this._clearAll)
            {
                DataRow row;

                foreach (DataRow dataRow in this._changedRows)
                {
                    row = dataRow;

                    try
                    {
                        // Rows without an id, or whose id is waiting to be deleted, are skipped.
                        // They do not go into unsavedChanges, so they leave the pending list.
                        if (row[0].ToString() != "" && !this._deletedRows.Contains(Convert.ToInt32(row[0].ToString())))
                        {
                            // The table name is concatenated into the SQL text because it cannot
                            // be a parameter; all cell values go in as parameters.
                            cmd =
                                new SqlCeCommand(
                                    "UPDATE " + this._currLang
                                    + " SET term = @term, definition = @definition, gloss = @gloss, domain = @domain,"
                                    + " locale = @locale, project = @project, PoS = @pos,"
                                    + " termType = @termtype, Client = @client, Source = @source, Notes = @notes WHERE id = @id",
                                    connection);
                            cmd.Parameters.AddWithValue("@term", row["term"].ToString());
                            cmd.Parameters.AddWithValue("@gloss", row["gloss"].ToString());
                            cmd.Parameters.AddWithValue("@definition", row["definition"].ToString());
                            cmd.Parameters.AddWithValue("@locale", Utilities.TIN(row["locale"].ToString(), 50));
                            cmd.Parameters.AddWithValue("@domain", Utilities.TIN(row["domain"].ToString(), 50));
                            cmd.Parameters.AddWithValue("@project", Utilities.TIN(row["project"].ToString(), 50));
                            cmd.Parameters.AddWithValue("@pos", Utilities.TIN(row["PoS"].ToString(), 10));
                            cmd.Parameters.AddWithValue("@termtype", Utilities.TIN(row["termType"].ToString(), 15));
                            cmd.Parameters.AddWithValue("@client", Utilities.TIN(row["Client"].ToString(), 200));
                            cmd.Parameters.AddWithValue("@source", Utilities.TIN(row["Source"].ToString(), 2000));
                            cmd.Parameters.AddWithValue("@notes", Utilities.TIN(row["Notes"].ToString(), 2000));
                            // The raw id cell is passed without conversion and selects the single
                            // row to update.
                            cmd.Parameters.AddWithValue("@id", row["id"]);
                            cmd.ExecuteNonQuery();
                        }
                    }
                    catch
                    {
                        unsavedChanges.Add(row);
                    }
                }

                foreach (DataRow dataRow in this._newRows)
                {
                    row = dataRow;
                    // Inserts happen only when the loaded table has rows. Otherwise each new row
                    // is neither written nor kept in unsavedNewRows, so it leaves the pending
                    // list.
                    if (this._terminologyTable.Rows.Count > 0)
                    {
                        try
                        {
                            // A new row with an empty term is dropped from the pending list
                            // without being written.
                            if (row["term"].ToString() != "")
                            {
                                // The username column receives the fixed literal '10000' rather
                                // than a parameter.
                                cmd =
                                    new SqlCeCommand(
                                        "insert into " + this._currLang
                                        + " (term,definition,gloss,domain,locale,project,PoS,TermType,username, client, source, notes, SrcLang, TarLang) "
                                        +
                                        "values (@term, @definition, @gloss, @domain, @locale, @project, @pos, @termtype, '10000', @client, @source, @notes, @srclang, @tarlang)",
                                        connection);
                                cmd.Parameters.AddWithValue("@term", row["term"].ToString());
                                cmd.Parameters.AddWithValue("@gloss", row["gloss"].ToString());
                                cmd.Parameters.AddWithValue("@definition", row["definition"].ToString());
                                cmd.Parameters.AddWithValue("@locale", Utilities.TIN(row["locale"].ToString(), 50));
                                cmd.Parameters.AddWithValue("@domain", Utilities.TIN(row["domain"].ToString(), 50));
                                cmd.Parameters.AddWithValue("@project", Utilities.TIN(row["project"].ToString(), 50));
                                cmd.Parameters.AddWithValue("@pos", Utilities.TIN(row["PoS"].ToString(), 10));
                                cmd.Parameters.AddWithValue("@termtype", Utilities.TIN(row["termType"].ToString(), 15));
                                cmd.Parameters.AddWithValue("@client", Utilities.TIN(row["Client"].ToString(), 200));
                                cmd.Parameters.AddWithValue("@source", Utilities.TIN(row["Source"].ToString(), 2000));
                                cmd.Parameters.AddWithValue("@notes", Utilities.TIN(row["Notes"].ToString(), 2000));
                                // Both language columns are derived from _currLang, not from the
                                // row, so every new row is stamped with the pair loaded by Go.
                                cmd.Parameters.AddWithValue(
                                    "@srclang",
                                    LanguageConversion.GetLanguageCode(
                                        LanguageConversion.GetSourceFromAbreviated(this._currLang)));
                                cmd.Parameters.AddWithValue(
                                    "@tarlang",
                                    LanguageConversion.GetLanguageCode(
                                        LanguageConversion.GetTargetFromAbreviated(this._currLang)));
                                cmd.ExecuteNonQuery();
                            }
                        }
                        catch
                        {
                            unsavedNewRows.Add(row);
                        }
                    }
                }

                // Deletes run last. An id that fails to delete stays pending, and the next save
                // retries it.
                foreach (int item in this._deletedRows)
                {
                    try
                    {
                        cmd = new SqlCeCommand("delete from " + this._currLang + " where id = @id", connection);
                        cmd.Parameters.AddWithValue("@id", item);
                        cmd.ExecuteNonQuery();
                    }
                    catch
                    {
                        unsavedDeletes.Add(item);
                    }
                }
            }
            else if (this._clearAll)
            {
                // With no WHERE clause, this removes every row in the current pair's table. It is
                // not wrapped in a try, so a failure escapes this method before the connection is
                // closed.
                cmd = new SqlCeCommand("delete from " + this._currLang, connection);
                cmd.ExecuteNonQuery();
            }

            // Close then Dispose release the connection that GetTermConCE handed out.
            connection.Close();
            connection.Dispose();
            // The pending lists are replaced by the failures collected above, so a later save
            // retries exactly those rows and ids.
            this._changedRows = unsavedChanges;
            this._newRows = unsavedNewRows;
            this._deletedRows = unsavedDeletes;
            // Reports success only when all three failure lists are empty. For example, one failed
            // insert and no other failures returns false.
            return unsavedChanges.Count + unsavedNewRows.Count + unsavedDeletes.Count == 0;
        }

        /// <summary>
        /// Saves changes to server. Returns false when the server did not take a batch; its rows
        /// stay pending.
        /// </summary>
        private bool SaveSrvr()
        {
            // Unlike SaveCe, each kind of edit goes to the server as one batch, so a failed batch
            // keeps its whole pending list rather than single rows.
            List<DataRow> unsavedChanges = new List<DataRow>(), unsavedNewRows = new List<DataRow>();
            List<int> unsavedDeletes = new List<int>();
            // One transfer object is reused for the three batches; its TermList is replaced
            // between them.
            global::TransferObject.TransferObject to = new global::TransferObject.TransferObject();
            to.TermList = new List<Term>();
            Term term;

            DataRow row;
            foreach (DataRow dataRow in this._changedRows)
            {
                row = dataRow;
                try
                {
                    // Same skip rule as SaveCe: rows without an id or already queued for deletion
                    // are left out of the batch.
                    if (row[0].ToString() != "" && !this._deletedRows.Contains(Convert.ToInt32(row[0].ToString())))
                    {
                        term = new Term();
                        term.Client = ItemCleanup(Utilities.TIN(row["client"].ToString(), 200));
                        // Definition, Gloss and Term have their single quotes doubled after
                        // sanitizing. For example, "l'eau" is sent as "l''eau", while the other
                        // fields are sent without doubling.
                        term.Definition = ItemCleanup(row["Definition"].ToString()).Replace("'", "''");
                        term.Domain = ItemCleanup(Utilities.TIN(row["domain"].ToString(), 50));
                        term.Gloss = ItemCleanup(row["Gloss"].ToString()).Replace("'", "''");
                        term.Locale = ItemCleanup(Utilities.TIN(row["Locale"].ToString(), 50));
                        term.Notes = ItemCleanup(Utilities.TIN(row["notes"].ToString(), 2000));
                        term.Pos = ItemCleanup(Utilities.TIN(row["POS"].ToString(), 10));
                        term.Project = ItemCleanup(Utilities.TIN(row["project"].ToString(), 50));
                        term.Security = "";
                        term.Source = ItemCleanup(Utilities.TIN(row["source"].ToString(), 50));
                        // For updates the language codes come from the row's own SrcLang and
                        // TarLang columns; for inserts they are derived from _currLang.
                        term.SrcLang = ItemCleanup(row["SrcLang"].ToString());
                        term.TarLang = ItemCleanup(row["TarLang"].ToString());
                        term.Tablename = Utilities.TIN(this._currLang, 50);
                        term.tErm = ItemCleanup(row["Term"].ToString()).Replace("'", "''");
                        term.TermType = ItemCleanup(Utilities.TIN(row["TermType"].ToString(), 15));
                        // Every term carries the enterprise user name from the settings.
                        term.Username = this._entSettings.UserName;
                        try
                        {
                            // An id that will not convert leaves GlobalID at whatever value Term
                            // gives it by default, and the term is still sent.
                            term.GlobalID = Convert.ToInt32(row["ID"].ToString());
                        }
                        catch
                        {
                        }

                        // A row that throws while being built is left out of the batch, and the
                        // empty catch hides the error.
                        to.TermList.Add(term);
                    }
                }
                catch
                {
                }
            }

            // The server is called only when the batch has terms. With an empty batch,
            // unsavedChanges stays empty and the pending changes are dropped.
            if (to.TermList.Count > 0 && this._fsRes.UpdateTerms(to) != "True")
            {
                // Keeps the same list instance, including rows that were skipped while building
                // the batch, so all of them are retried next time.
                unsavedChanges = this._changedRows;
            }

            // A fresh list, so the insert batch does not resend the update terms.
            to.TermList = new List<Term>();

            foreach (DataRow dataRow in this._newRows)
            {
                row = dataRow;
                try
                {
                    // A new row is sent only when both Term and Gloss are filled. SaveCe requires
                    // only Term.
                    if (row["Term"].ToString() != "" && row["Gloss"].ToString() != "")
                    {
                        term = new Term();
                        term.Client = ItemCleanup(Utilities.TIN(row["client"].ToString(), 200));
                        term.Definition = ItemCleanup(row["Definition"].ToString()).Replace("'", "''");
                        term.Domain = ItemCleanup(Utilities.TIN(row["domain"].ToString(), 50));
                        term.Gloss = ItemCleanup(row["Gloss"].ToString()).Replace("'", "''");
                        term.Locale = ItemCleanup(Utilities.TIN(row["Locale"].ToString(), 50));
                        term.Notes = ItemCleanup(Utilities.TIN(row["notes"].ToString(), 2000));
                        term.Pos = ItemCleanup(Utilities.TIN(row["POS"].ToString(), 10));
                        term.Project = ItemCleanup(Utilities.TIN(row["project"].ToString(), 50));
                        term.Security = "";
                        term.Source = ItemCleanup(Utilities.TIN(row["source"].ToString(), 2000));
                        // The language codes come from the current pair via LanguageConversion, so
                        // every new term is stamped with the pair loaded by Go.
                        term.SrcLang = LanguageConversion.GetLanguageCode(
                            LanguageConversion.GetSourceFromAbreviated(this._currLang));
                        term.TarLang = LanguageConversion.GetLanguageCode(
                            LanguageConversion.GetTargetFromAbreviated(this._currLang));
                        term.Tablename = Utilities.TIN(this._currLang, 50);
                        term.tErm = ItemCleanup(row["Term"].ToString()).Replace("'", "''");
                        term.TermType = ItemCleanup(Utilities.TIN(row["TermType"].ToString(), 15));
                        term.Username = this._entSettings.UserName;
                        to.TermList.Add(term);
                    }
                }
                catch
                {
                }
            }

            // When the batch is empty, no call is made and unsavedNewRows stays empty, so the
            // pending new rows are cleared.
            if (to.TermList.Count > 0)
            {
                string cmdStatus = this._fsRes.InsertTerms(to);
                if (cmdStatus != "True")
                {
                    unsavedNewRows = this._newRows;
                }
            }

            to.TermList = new List<Term>();
            // A delete carries only the table name and the global id.
            foreach (int item in this._deletedRows)
            {
                term = new Term();
                try
                {
                    term.Tablename = this._currLang;
                    term.GlobalID = item;
                    to.TermList.Add(term);
                }
                catch
                {
                }
            }

            if (to.TermList.Count > 0)
            {
                // Shown as an owned status window only during the delete call, then closed and
                // disposed whatever the result.
                LoadStatus ls = new LoadStatus("Synchronizing terms with server", "");
                ls.Show(this);
                string cmdStatus = this._fsRes.DeleteTermsFromTable(to);
                ls.Close();
                ls.Dispose();
                if (cmdStatus != "True")
                {
                    unsavedDeletes = this._deletedRows;
                }
            }

            // As in SaveCe, the pending lists become whatever could not be written.
            this._changedRows = unsavedChanges;
            this._newRows = unsavedNewRows;
            this._deletedRows = unsavedDeletes;
            // True only when no batch failed.
            return unsavedChanges.Count + unsavedNewRows.Count + unsavedDeletes.Count == 0;
        }

        /// <summary>
        /// Items the cleanup.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        private string ItemCleanup(string text)
        {
            // Every text field bound for the server passes through XMLUtilities.SanitizeXmlString
            // before any quote doubling.
            text = XMLUtilities.SanitizeXmlString(text);
            return text;
        }
        #endregion

        #region Events Handlers

        /// <summary>
        /// Terms the name of the terminology table row changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Data.DataRowChangeEventArgs"/> instance containing the event data.</param>
        private void _terminologyTable_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            bool valueExists = false;
            // No edits are recorded while _loading is set.
            if (!this._loading)
            {
                // An empty first column marks a row not yet stored, so it counts as new; a row
                // with an id counts as changed.
                if (e.Row.ItemArray[0] == null || e.Row.ItemArray[0].ToString() == "")
                {
                    // Check to see if it is already in the grid, if so show a message.
                    int i;
                    try
                    {
                        // The warning shown by this loop does not stop the row from being recorded
                        // as new below.
                        for (i = 0; i < this.dgvTerms.Rows.Count; i++)
                        {
                            try
                            {
                                if (!string.IsNullOrEmpty(Convert.ToString(e.Row["Term"]))
                                    && Convert.ToString(e.Row["Term"]) == Convert.ToString(this.dgvTerms["Term", i].Value))
                                {
                                    MessageBox.Show(
                                        Form.ActiveForm ?? this,
                                        "The Term \"" + Convert.ToString(e.Row["Term"])
                                        + "\" is already in your terminology.",
                                        "Term Already Exists",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);

                                    // Stops after the first grid row with an equal term, so at
                                    // most one warning appears per event.
                                    break;
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch
                    {
                    }

                    // valueExists is set when the comparison on the next line holds for an entry,
                    // and that entry is then overwritten by this row.
                    for (i = 0; i < this._newRows.Count; i++)
                    {
                        if (e.Row["Term"] == this._newRows[i]["Term"])
                        {
                            valueExists = true;
                            this._newRows[i] = e.Row;
                        }
                    }

                    // When no entry matched, the row joins the pending inserts.
                    if (!valueExists)
                    {
                        this._newRows.Add(e.Row);
                    }
                }
                else
                {
                    // Appended on every change event with no duplicate check, so a row edited
                    // twice appears twice and SaveCe updates it twice.
                    this._changedRows.Add(e.Row);
                }
            }
        }

        /// <summary>
        /// Terms the name of the terminology table row deleting.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Data.DataRowChangeEventArgs"/> instance containing the event data.</param>
        private void _terminologyTable_RowDeleting(object sender, DataRowChangeEventArgs e)
        {
            // Rows whose first column is DBNull have no stored id, so removing them needs no
            // database delete.
            if (!(e.Row[0] is DBNull))
            {
                // The id is read now, because the row's values are no longer reachable once the
                // deletion completes.
                int id = Convert.ToInt32(e.Row[0].ToString());
                // Keeps each id once, even when the event fires more than once for the same row.
                if (!this._deletedRows.Contains(id))
                {
                    this._deletedRows.Add(id);
                }
            }
        }

        /// <summary>
        /// Helps the tool strip menu item click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show(
                Form.ActiveForm ?? this,
                "To display your terminology, select the source and\ntarget languages, add any filters and click on \"Go\".",
                "Tip",
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
        }

        /// <summary>
        /// Fonts the tool strip menu item click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void fontToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A new dialog on each click. Cancel leaves both the grid and the shared font
            // unchanged.
            FontDialog fd = new FontDialog();
            if (fd.ShowDialog() == DialogResult.OK)
            {
                // The grid and the main form both receive the font, so the next term window starts
                // with it.
                this.dgvTerms.RowsDefaultCellStyle.Font = fd.Font;
                this._masterForm.TermFont = fd.Font;
            }
        }

        /// <summary>
        /// Finds the and replace tool strip menu item1 click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void findAndReplaceToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The find-and-replace window receives this form and is shown as owned, without
            // blocking this form.
            TermFindReplace tfr = new TermFindReplace(this);
            tfr.Show(this);
        }

        /// <summary>
        /// Imports the export terminology tool strip menu item click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void importExportTerminologyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opened modally, so this form waits until import or export is finished.
            ImpExpTerm istf = new ImpExpTerm(this._masterForm, this._entSettings, this._fsRes);
            istf.ShowDialog();
        }

        /// <summary>
        /// Saves the changes tool strip menu item click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void saveChangesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool saved;
            // The enterprise flag picks the path; both paths return true only when nothing is left
            // pending.
            if (this._enterprise)
            {
                saved = this.SaveSrvr();
            }
            else
            {
                saved = this.SaveCe();
            }

            // A save method leaves pending only what it could not write; the confirmation is shown
            // and the pending lists are reset only when everything was written.
            if (!saved)
            {
                MessageBox.Show(Form.ActiveForm ?? this, "Some changes could not be saved. They are still pending.", "Save Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Reached only after a full success, when every pending list is already empty; the two
            // counters are reset here too.
            this._changedRows = new List<DataRow>();
            this._newRows = new List<DataRow>();
            this._deletedRows = new List<int>();
            this._numNewRows = 0;
            this._addedHashes = new List<int>();
            MessageBox.Show(Form.ActiveForm ?? this, "Changes saved.", "Changes Saved", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Exits the tool strip menu item click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The question appears only when some list still holds edits, and answering No keeps
            // the window open.
            if (this._changedRows.Count > 0 || this._newRows.Count > 0 || this._deletedRows.Count > 0)
            {
                DialogResult diag = MessageBox.Show(Form.ActiveForm ?? this, "Are you sure you want to quit without saving?", "Quit without saving", MessageBoxButtons.YesNo);

                if (diag == DialogResult.Yes)
                {
                    this.Close();
                }
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// Handles the Click event of the btnGo control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void btnGo_Click(object sender, EventArgs e)
        {
            try
            {
                // Checks only that an item is chosen, so index 0, "Select a language", passes this
                // test.
                if (this.ddlSourceLang.SelectedIndex > -1 && this.ddlTargetLang.SelectedIndex > -1)
                {
                    LoadStatus ls = new LoadStatus("Retrieving terminology...", "");
                    ls.Show();
                    ls.Refresh();

                    // Builds the full-name pair, for example "English -> French", which is what
                    // GetManageTerminology expects.
                    this._currLang = this.ddlSourceLang.SelectedItem + " -> " + this.ddlTargetLang.SelectedItem;

                    // Replaces the table. Edits recorded against the previous table are cleared a
                    // few lines below.
                    this._terminologyTable = this._masterForm.GetManageTerminology(this._currLang);

                    // From here on, _currLang holds the abbreviated pair that the save methods use
                    // as the table name.
                    this._currLang = LanguageConversion.LanguageCodeCorrection(
                        LanguageConversion.GetAbbreviatedFromFullPair(this._currLang));

                    // Any pending edits are dropped without asking, because they belong to the
                    // table just replaced.
                    this._changedRows.Clear();
                    this._newRows.Clear();
                    this._deletedRows.Clear();
                    this._numNewRows = 0;

                    // Calls OnShown again so that the new table's row events feed the pending
                    // lists.
                    this.OnShown(EventArgs.Empty);
                    this.dgvTerms.Focus(); ////gives it that highlight look

                    // A null table skips binding, so the grid keeps showing its previous data
                    // source.
                    if (this._terminologyTable != null)
                    {
                        string filterString = string.Empty;
                        // Each filled box adds " and <column> like '%text%'". For example, Term
                        // "car" and Gloss "auto" give " and term like '%car%' and gloss like
                        // '%auto%'".
                        if (this.txtTerm.Text != string.Empty)
                        {
                            filterString = filterString + " and term like '%" + Utilities.AppDoubler(this.txtTerm.Text) + "%'";
                        }

                        if (this.txtGloss.Text != string.Empty)
                        {
                            filterString = filterString + " and gloss like '%" + Utilities.AppDoubler(this.txtGloss.Text) + "%'";
                        }

                        if (this.txtLocale.Text != string.Empty)
                        {
                            filterString = filterString + " and locale like '%" + Utilities.AppDoubler(this.txtLocale.Text) + "%'";
                        }

                        if (this.txtDefinition.Text != string.Empty)
                        {
                            filterString = filterString + " and definition like '%" + Utilities.AppDoubler(this.txtDefinition.Text) + "%'";
                        }

                        if (this.txtDomain.Text != string.Empty)
                        {
                            filterString = filterString + " and Domain like '%" + Utilities.AppDoubler(this.txtDomain.Text) + "%'";
                        }

                        if (this.txtPOS.Text != string.Empty)
                        {
                            filterString = filterString + " and PoS like '%" + Utilities.AppDoubler(this.txtPOS.Text) + "%'";
                        }

                        if (this.txtTermType.Text != string.Empty)
                        {
                            filterString = filterString + " and TermType like '%" + Utilities.AppDoubler(this.txtTermType.Text) + "%'";
                        }

                        // Project and Client are trimmed before the empty check, so whitespace
                        // alone adds no clause; the other boxes are not trimmed.
                        if (this.txtProject.Text.Trim() != string.Empty)
                        {
                            filterString = filterString + " and Project like '%" + Utilities.AppDoubler(this.txtProject.Text) + "%'";
                        }

                        if (this.txtClient.Text.Trim() != string.Empty)
                        {
                            filterString = filterString + " and Client like '%" + Utilities.AppDoubler(this.txtClient.Text) + "%'";
                        }

                        // A new binding source per Go, so no filter from an earlier search carries
                        // over.
                        this.myBindingSource = new BindingSource();
                        this.myBindingSource.DataSource = this._terminologyTable;

                        // Removes the leading " and ", which is five characters, so the example
                        // becomes "term like '%car%' and gloss like '%auto%'". Any clause is
                        // longer than five characters, and with no clauses the filter stays unset.
                        if (filterString.Length > 5)
                        {
                            filterString = filterString.Remove(0, 5);
                            this.myBindingSource.Filter = filterString;
                        }

                        // Binding through the BindingSource lets the filter limit the visible rows
                        // while the table keeps all of them for saving.
                        this.dgvTerms.DataSource = this.myBindingSource;
                        
                        // Column visibility is applied only once binding has produced columns.
                        if (this.dgvTerms.Columns != null && this.dgvTerms.ColumnCount > 0)
                        {
                            this.SetColumns();
                        }

                        // The grid adds an empty row for new entries by default, so it is
                        // subtracted. An empty result shows "Total Terms: 0".
                        this.lblCount.Text = "Total Terms: " + (this.dgvTerms.Rows.Count - 1);
                    }

                    // Closes the status window on the normal path; the outer catch hides any
                    // failure in the steps above.
                    ls.Close();
                }
                else
                {
                    MessageBox.Show(
                        this, "Please select the source and target languages first.", "No Languages Selected",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch
            {
            }
        } 
        #endregion

        #region Tool-Strip

        /// <summary>
        /// Sources the lang ddl selected index changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ddlSourceLang_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Filters are fetched only when both lists hold a real language. _currLang keeps the
            // pair Go loaded, since pending edits belong to that table.
            if (this.ddlSourceLang.SelectedIndex > 0 && this.ddlTargetLang.SelectedIndex > 0)
            {
                try
                {
                    this.GetFilters();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Targets the lang Ddl selected index changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ddlTargetLang_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is "Select a language", so both lists must hold a real language before
            // filters are fetched.
            if (this.ddlSourceLang.SelectedIndex > 0 && this.ddlTargetLang.SelectedIndex > 0)
            {
                try
                {
                    this.GetFilters();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Terms the tool strip menu item click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void termToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each View menu item toggles its check on click before Click fires, so SetColumns
            // reads the new state. All eleven View handlers do the same.
            this.SetColumns();
        }

        /// <summary>
        /// Glosses the tool strip menu item click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void glossToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.SetColumns();
        }

        /// <summary>
        /// Definitions the tool strip menu item click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void definitionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.SetColumns();
        }

        /// <summary>
        /// Clients the tool strip menu item click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void clientToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.SetColumns();
        }

        /// <summary>
        /// Domainses the tool strip menu item click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void domaintoolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.SetColumns();
        }

        /// <summary>
        /// Localeses the tool strip menu item click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void localeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.SetColumns();
        }

        /// <summary>
        /// Noteses the tool strip menu item click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void notesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.SetColumns();
        }

        /// <summary>
        /// Terms the type tool strip menu item click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void termTypeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.SetColumns();
        }

        /// <summary>
        /// Sources the tool strip menu item click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void sourceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.SetColumns();
        }

        /// <summary>
        /// Projects the tool strip menu item click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void projectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.SetColumns();
        }

        /// <summary>
        /// Partses the of speech tool strip menu item click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void partOfSpeechToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.SetColumns();
        }

        /// <summary>
        /// Sets the columns.
        /// </summary>
        private void SetColumns()
        {
            // First hide what shouldn't be seen
            try
            {
                // Column names are collected first, so the loop below hides columns without
                // walking the collection it changes.
                List<string> allColHeaders = new List<string>();
                for (int a = 0; a < this.dgvTerms.Columns.Count; a++)
                {
                    allColHeaders.Add(this.dgvTerms.Columns[a].Name);
                }

                // Matching is by case-insensitive substring of this string. For example, a column
                // named "Type" stays visible because "termtype" contains it, while "id" or
                // "SrcLang" would be hidden.
                string set = "Term Gloss Definition Project POS Client Domain TermType Locale Notes Source";
                foreach (string s in allColHeaders)
                {
                    // Only columns absent from the set are hidden here; the second block decides
                    // the visibility of the listed ones.
                    if (!set.ToLower().Contains(s.ToLower()))
                    {
                        this.dgvTerms.Columns[s].Visible = false;
                    }
                }
            }
            catch
            {
            }

            // Second, show what should be seen
            try
            {
                // Each column follows its View menu check. If any named column is missing, the
                // exception skips every later line of this block.
                this.dgvTerms.Columns["Term"].Visible = this.termToolStripMenuItem.Checked;
                this.dgvTerms.Columns["Gloss"].Visible = this.glossToolStripMenuItem.Checked;
                this.dgvTerms.Columns["Definition"].Visible = this.definitionToolStripMenuItem.Checked;
                // The Definition column is always shown as "Extended Glossary", matching the "Ext.
                // Gloss" filter label.
                if (this.dgvTerms.Columns["Definition"].HeaderText != "Extended Glossary")
                {
                    this.dgvTerms.Columns["Definition"].HeaderText = "Extended Glossary";
                }

                this.dgvTerms.Columns["Project"].Visible = this.projectToolStripMenuItem.Checked;
                this.dgvTerms.Columns["POS"].Visible = this.partOfSpeechToolStripMenuItem.Checked;
                this.dgvTerms.Columns["Client"].Visible = this.clientToolStripMenuItem.Checked;
                this.dgvTerms.Columns["Domain"].Visible = this.domaintoolStripMenuItem.Checked;
                this.dgvTerms.Columns["Locale"].Visible = this.localeToolStripMenuItem.Checked;
                if (this.dgvTerms.Columns["Locale"].HeaderText != "Target Locale")
                {
                    this.dgvTerms.Columns["Locale"].HeaderText = "Target Locale";
                }

                this.dgvTerms.Columns["Notes"].Visible = this.notesToolStripMenuItem.Checked;
                this.dgvTerms.Columns["TermType"].Visible = this.termTypeToolStripMenuItem.Checked;
                this.dgvTerms.Columns["Source"].Visible = this.sourceToolStripMenuItem.Checked;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Masses the delete wizard tool strip menu item click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void massDeleteWizardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The wizard is offered only client, domain and project values that appear in the
                // table loaded by Go.
                List<string> clients = this.GetOptions("Client");
                List<string> domains = this.GetOptions("Domain");
                List<string> projects = this.GetOptions("Project");

                // Receives the current abbreviated pair and the displayed language names. A null
                // selected item throws, and the catch below silently cancels the wizard.
                DeleteOptions dtf = new DeleteOptions(
                    this._masterForm,
                    this._currLang,
                    this.ddlSourceLang.SelectedItem.ToString(),
                    this.ddlTargetLang.SelectedItem.ToString(),
                    clients,
                    domains,
                    projects,
                    false,
                    "Specify Terminology to Delete");
                dtf.ShowDialog(this);
                // After the modal wizard closes, Go reloads the table so the grid reflects any
                // removed terms; this also clears the pending edits.
                this.btnGo_Click(sender, e);
            }
            catch
            {
            }
        }
        
        /// <summary>
        /// Gets the options.
        /// </summary>
        /// <param name="column">The column.</param>
        /// <returns></returns>
        private List<string> GetOptions(string column)
        {
            // Collects the distinct non-empty values of one column, in the order they first
            // appear.
            List<string> temp = new List<string>();
            for (int i = 0; i < this._terminologyTable.Rows.Count; i++)
            {
                try
                {
                    // A row that throws, for example because the column does not exist, is
                    // skipped, so an unknown column gives an empty list.
                    if (!temp.Contains(this._terminologyTable.Rows[i][column].ToString())
                        && this._terminologyTable.Rows[i][column].ToString() != "")
                        temp.Add(this._terminologyTable.Rows[i][column].ToString());
                }
                catch
                {
                }
            }

            // A null table throws in the loop condition before any row is read, so the caller's
            // catch handles that case.
            return temp;
        }

        /// <summary>
        /// Gets the filters.
        /// </summary>
        private void GetFilters()
        {
            // Repeats the callers' check, so a direct call is also ignored while either list shows
            // "Select a language".
            if (this.ddlSourceLang.SelectedIndex > 0 && this.ddlTargetLang.SelectedIndex > 0)
            {
                // A worker still running is swapped for one built by Form1.ResetBackgroundWorker
                // with the same work and completion handlers, so the new request does not wait for
                // the old one.
                if (this.GetFilterbackgroundWorker.IsBusy)
                {
                    this.GetFilterbackgroundWorker = Form1.ResetBackgroundWorker(
                        this.GetFilterbackgroundWorker, 10, Form1.GetFiltersBGWorker_DoWork, this.GetFilterbackgroundWorker_RunWorkerCompleted, null);
                }

                try
                {
                    // The worker gets the abbreviated pair. If starting fails, the exception is
                    // swallowed and the drop-downs keep their items.
                    this.GetFilterbackgroundWorker.RunWorkerAsync(
                        LanguageConversion.GetAbbreviatedFromFullPair(
                            this.ddlSourceLang.SelectedItem + " -> " + this.ddlTargetLang.SelectedItem));
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Handles the DoWork event of the GetFilterbackgroundWorker control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.DoWorkEventArgs" /> instance containing the event data.</param>
        private void GetFilterbackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Delegates to the main form's static routine, which produces the filter values for
            // the pair in e.Argument.
            Form1.GetFiltersBGWorker_DoWork(sender, e);
        }

        /// <summary>
        /// Handles the RunWorkerCompleted event of the GetFilterbackgroundWorker control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.RunWorkerCompletedEventArgs" /> instance containing the event data.</param>
        private void GetFilterbackgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // On cancellation the current drop-down items are left as they are.
            if (!e.Cancelled)
            {
                this.txtClient.Items.Clear();
                this.txtDomain.Items.Clear();
                this.txtProject.Items.Clear();

                // The lists are cleared even when there is no result, so a null result leaves the
                // drop-downs empty.
                if (e.Result != null)
                {
                    try
                    {
                        // A result of another type throws here. The catch then leaves the lists
                        // empty, or partly filled if a later line fails.
                        DocFilters docFilters = (DocFilters)e.Result;
                        // The empty first item lets the user pick "no filter" again after choosing
                        // a value.
                        this.txtClient.Items.Add(string.Empty);
                        this.txtDomain.Items.Add(string.Empty);
                        this.txtProject.Items.Add(string.Empty);

                        this.txtClient.Items.AddRange(docFilters.client.ToArray());
                        this.txtDomain.Items.AddRange(docFilters.domain.ToArray());
                        this.txtProject.Items.AddRange(docFilters.project.ToArray());
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Resets the filter lists tool strip menu item click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void resetFilterListsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Does nothing unless both lists hold a real language.
            if (this.ddlSourceLang.SelectedIndex > 0 && this.ddlTargetLang.SelectedIndex > 0)
            {
                LoadStatus ls = new LoadStatus("Loading filters from the TM and Term databases.", "");
                ls.Show();
                ls.Refresh();

                this.txtClient.Items.Clear();
                this.txtDomain.Items.Clear();
                this.txtProject.Items.Clear();

                // Runs on the UI thread, unlike GetFilters, so the window waits while the status
                // window is shown.
                DocFilters df = this._masterForm.GetResourceFilters(
                    false, LanguageConversion.GetAbbreviatedFromFullPair(this.ddlSourceLang.SelectedItem + " -> " + this.ddlTargetLang.SelectedItem));

                // Same layout as the worker's result: an empty entry first, then the fetched
                // values.
                this.txtClient.Items.Add(string.Empty);
                this.txtDomain.Items.Add(string.Empty);
                this.txtProject.Items.Add(string.Empty);

                this.txtClient.Items.AddRange(df.client.ToArray());
                this.txtDomain.Items.AddRange(df.domain.ToArray());
                this.txtProject.Items.AddRange(df.project.ToArray());
                ls.Close();
            }
        } 
        #endregion
    #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Bound to myBindingSource by Go; its row edits reach _terminologyTable and, through the
        /// row events, the pending lists.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvTerms;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// Lists the same language names as the source list, with "Select a language" at index 0,
        /// which the handlers treat as no choice.
        /// </summary>
        private System.Windows.Forms.ComboBox ddlTargetLang;
        private System.Windows.Forms.ComboBox ddlSourceLang;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtTerm;
        private System.Windows.Forms.TextBox txtDefinition;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtLocale;
        private System.Windows.Forms.Label lblTerm;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtGloss;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtPOS;
        private System.Windows.Forms.TextBox txtTermType;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ToolStripMenuItem showHideFieldsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem termToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem glossToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem definitionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem projectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clientToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem domaintoolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem localeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem partOfSpeechToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem notesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem termTypeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sourceToolStripMenuItem;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem massDeleteWizardToolStripMenuItem;
        /// <summary>
        /// Supports cancellation; GetFilters may replace this instance when it is still busy.
        /// </summary>
        private System.ComponentModel.BackgroundWorker GetFilterbackgroundWorker;
        /// <summary>
        /// Filled with an empty entry and the fetched client values whenever the filters are
        /// loaded; Go reads its Text to build the Client clause.
        /// </summary>
        private System.Windows.Forms.ComboBox txtClient;
        private System.Windows.Forms.ComboBox txtProject;
        private System.Windows.Forms.ComboBox txtDomain;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importExportTerminologyToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem saveChangesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem findAndReplaceToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem formatToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fontToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.Button btnGo;
        private System.Windows.Forms.StatusStrip statusStrip1;
        /// <summary>
        /// Updated by Go with the number of visible terms.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel lblCount;
        private System.Windows.Forms.ToolStripMenuItem resetFilterListsToolStripMenuItem;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container; the controls placed in Controls are released by the
            // base Form dispose.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManageTerm));
            this.dgvTerms = new System.Windows.Forms.DataGridView();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importExportTerminologyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.saveChangesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.findAndReplaceToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.formatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fontToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showHideFieldsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.termToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.glossToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.definitionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.projectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clientToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.domaintoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.localeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.partOfSpeechToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.notesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.termTypeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sourceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.massDeleteWizardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetFilterListsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.ddlTargetLang = new System.Windows.Forms.ComboBox();
            this.ddlSourceLang = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnGo = new System.Windows.Forms.Button();
            this.txtClient = new System.Windows.Forms.ComboBox();
            this.txtProject = new System.Windows.Forms.ComboBox();
            this.txtDomain = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtPOS = new System.Windows.Forms.TextBox();
            this.txtTermType = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtTerm = new System.Windows.Forms.TextBox();
            this.txtDefinition = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtLocale = new System.Windows.Forms.TextBox();
            this.lblTerm = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtGloss = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.GetFilterbackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblCount = new System.Windows.Forms.ToolStripStatusLabel();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTerms)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvTerms
            // 
            this.dgvTerms.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                                   | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dgvTerms.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTerms.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvTerms.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTerms.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvTerms.Location = new System.Drawing.Point(0, 133);
            this.dgvTerms.Name = "dgvTerms";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 8F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTerms.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvTerms.Size = new System.Drawing.Size(877, 256);
            this.dgvTerms.TabIndex = 11;
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
                this.fileToolStripMenuItem,
                this.editToolStripMenuItem,
                this.formatToolStripMenuItem,
                this.showHideFieldsToolStripMenuItem,
                this.toolsToolStripMenuItem,
                this.helpToolStripMenuItem
            });
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(877, 24);
            this.menuStrip1.TabIndex = 27;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
                this.importExportTerminologyToolStripMenuItem,
                this.toolStripSeparator1,
                this.saveChangesToolStripMenuItem,
                this.exitToolStripMenuItem
            });
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // importExportTerminologyToolStripMenuItem
            // 
            this.importExportTerminologyToolStripMenuItem.Name = "importExportTerminologyToolStripMenuItem";
            this.importExportTerminologyToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.importExportTerminologyToolStripMenuItem.Text = "Import / Export Terminology";
            this.importExportTerminologyToolStripMenuItem.Click += new System.EventHandler(this.importExportTerminologyToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(222, 6);
            // 
            // saveChangesToolStripMenuItem
            // 
            this.saveChangesToolStripMenuItem.Name = "saveChangesToolStripMenuItem";
            this.saveChangesToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.saveChangesToolStripMenuItem.Text = "Save Changes";
            this.saveChangesToolStripMenuItem.Click += new System.EventHandler(this.saveChangesToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
                this.findAndReplaceToolStripMenuItem1
            });
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.editToolStripMenuItem.Text = "Edit";
            // 
            // findAndReplaceToolStripMenuItem1
            // 
            this.findAndReplaceToolStripMenuItem1.Name = "findAndReplaceToolStripMenuItem1";
            this.findAndReplaceToolStripMenuItem1.Size = new System.Drawing.Size(164, 22);
            this.findAndReplaceToolStripMenuItem1.Text = "Find and Replace";
            this.findAndReplaceToolStripMenuItem1.Click += new System.EventHandler(this.findAndReplaceToolStripMenuItem1_Click);
            // 
            // formatToolStripMenuItem
            // 
            this.formatToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
                this.fontToolStripMenuItem
            });
            this.formatToolStripMenuItem.Name = "formatToolStripMenuItem";
            this.formatToolStripMenuItem.Size = new System.Drawing.Size(57, 20);
            this.formatToolStripMenuItem.Text = "Format";
            // 
            // fontToolStripMenuItem
            // 
            this.fontToolStripMenuItem.Name = "fontToolStripMenuItem";
            this.fontToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.fontToolStripMenuItem.Text = "Font";
            this.fontToolStripMenuItem.Click += new System.EventHandler(this.fontToolStripMenuItem_Click);
            // 
            // showHideFieldsToolStripMenuItem
            // 
            this.showHideFieldsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
                this.termToolStripMenuItem,
                this.glossToolStripMenuItem,
                this.definitionToolStripMenuItem,
                this.projectToolStripMenuItem,
                this.clientToolStripMenuItem,
                this.domaintoolStripMenuItem,
                this.localeToolStripMenuItem,
                this.partOfSpeechToolStripMenuItem,
                this.notesToolStripMenuItem,
                this.termTypeToolStripMenuItem,
                this.sourceToolStripMenuItem
            });
            this.showHideFieldsToolStripMenuItem.Name = "showHideFieldsToolStripMenuItem";
            this.showHideFieldsToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.showHideFieldsToolStripMenuItem.Text = "View";
            // 
            // termToolStripMenuItem
            // 
            this.termToolStripMenuItem.Checked = true;
            this.termToolStripMenuItem.CheckOnClick = true;
            this.termToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.termToolStripMenuItem.Name = "termToolStripMenuItem";
            this.termToolStripMenuItem.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.termToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.termToolStripMenuItem.Text = "Term";
            this.termToolStripMenuItem.Click += new System.EventHandler(this.termToolStripMenuItem_Click);
            // 
            // glossToolStripMenuItem
            // 
            this.glossToolStripMenuItem.Checked = true;
            this.glossToolStripMenuItem.CheckOnClick = true;
            this.glossToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.glossToolStripMenuItem.Name = "glossToolStripMenuItem";
            this.glossToolStripMenuItem.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.glossToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.glossToolStripMenuItem.Text = "Gloss";
            this.glossToolStripMenuItem.Click += new System.EventHandler(this.glossToolStripMenuItem_Click);
            // 
            // definitionToolStripMenuItem
            // 
            this.definitionToolStripMenuItem.Checked = true;
            this.definitionToolStripMenuItem.CheckOnClick = true;
            this.definitionToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.definitionToolStripMenuItem.Name = "definitionToolStripMenuItem";
            this.definitionToolStripMenuItem.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.definitionToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.definitionToolStripMenuItem.Text = "Definition";
            this.definitionToolStripMenuItem.Click += new System.EventHandler(this.definitionToolStripMenuItem_Click);
            // 
            // projectToolStripMenuItem
            // 
            this.projectToolStripMenuItem.Checked = true;
            this.projectToolStripMenuItem.CheckOnClick = true;
            this.projectToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.projectToolStripMenuItem.Name = "projectToolStripMenuItem";
            this.projectToolStripMenuItem.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.projectToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.projectToolStripMenuItem.Text = "Project";
            this.projectToolStripMenuItem.Click += new System.EventHandler(this.projectToolStripMenuItem_Click);
            // 
            // clientToolStripMenuItem
            // 
            this.clientToolStripMenuItem.Checked = true;
            this.clientToolStripMenuItem.CheckOnClick = true;
            this.clientToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.clientToolStripMenuItem.Name = "clientToolStripMenuItem";
            this.clientToolStripMenuItem.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.clientToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.clientToolStripMenuItem.Text = "Client";
            this.clientToolStripMenuItem.Click += new System.EventHandler(this.clientToolStripMenuItem_Click);
            // 
            // domaintoolStripMenuItem
            // 
            this.domaintoolStripMenuItem.Checked = true;
            this.domaintoolStripMenuItem.CheckOnClick = true;
            this.domaintoolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.domaintoolStripMenuItem.Name = "domaintoolStripMenuItem";
            this.domaintoolStripMenuItem.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.domaintoolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.domaintoolStripMenuItem.Text = "Domain";
            this.domaintoolStripMenuItem.Click += new System.EventHandler(this.domaintoolStripMenuItem_Click);
            // 
            // localeToolStripMenuItem
            // 
            this.localeToolStripMenuItem.CheckOnClick = true;
            this.localeToolStripMenuItem.Name = "localeToolStripMenuItem";
            this.localeToolStripMenuItem.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.localeToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.localeToolStripMenuItem.Text = "Locale";
            this.localeToolStripMenuItem.Click += new System.EventHandler(this.localeToolStripMenuItem_Click);
            // 
            // partOfSpeechToolStripMenuItem
            // 
            this.partOfSpeechToolStripMenuItem.CheckOnClick = true;
            this.partOfSpeechToolStripMenuItem.Name = "partOfSpeechToolStripMenuItem";
            this.partOfSpeechToolStripMenuItem.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.partOfSpeechToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.partOfSpeechToolStripMenuItem.Text = "Part of Speech";
            this.partOfSpeechToolStripMenuItem.Click += new System.EventHandler(this.partOfSpeechToolStripMenuItem_Click);
            // 
            // notesToolStripMenuItem
            // 
            this.notesToolStripMenuItem.CheckOnClick = true;
            this.notesToolStripMenuItem.Name = "notesToolStripMenuItem";
            this.notesToolStripMenuItem.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.notesToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.notesToolStripMenuItem.Text = "Notes";
            this.notesToolStripMenuItem.Click += new System.EventHandler(this.notesToolStripMenuItem_Click);
            // 
            // termTypeToolStripMenuItem
            // 
            this.termTypeToolStripMenuItem.CheckOnClick = true;
            this.termTypeToolStripMenuItem.Name = "termTypeToolStripMenuItem";
            this.termTypeToolStripMenuItem.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.termTypeToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.termTypeToolStripMenuItem.Text = "Term Type";
            this.termTypeToolStripMenuItem.Click += new System.EventHandler(this.termTypeToolStripMenuItem_Click);
            // 
            // sourceToolStripMenuItem
            // 
            this.sourceToolStripMenuItem.CheckOnClick = true;
            this.sourceToolStripMenuItem.Name = "sourceToolStripMenuItem";
            this.sourceToolStripMenuItem.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.sourceToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.sourceToolStripMenuItem.Text = "Source";
            this.sourceToolStripMenuItem.Click += new System.EventHandler(this.sourceToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
                this.massDeleteWizardToolStripMenuItem,
                this.resetFilterListsToolStripMenuItem
            });
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.toolsToolStripMenuItem.Text = "Tools";
            // 
            // massDeleteWizardToolStripMenuItem
            // 
            this.massDeleteWizardToolStripMenuItem.Name = "massDeleteWizardToolStripMenuItem";
            this.massDeleteWizardToolStripMenuItem.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.massDeleteWizardToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.massDeleteWizardToolStripMenuItem.Text = "Remove Terms Wizard";
            this.massDeleteWizardToolStripMenuItem.Click += new System.EventHandler(this.massDeleteWizardToolStripMenuItem_Click);
            // 
            // resetFilterListsToolStripMenuItem
            // 
            this.resetFilterListsToolStripMenuItem.Name = "resetFilterListsToolStripMenuItem";
            this.resetFilterListsToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.resetFilterListsToolStripMenuItem.Text = "Refresh Filter Lists";
            this.resetFilterListsToolStripMenuItem.Click += new System.EventHandler(this.resetFilterListsToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(15, 20);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(92, 13);
            this.label8.TabIndex = 39;
            this.label8.Text = "Source Language";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(277, 20);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(89, 13);
            this.label7.TabIndex = 38;
            this.label7.Text = "Target Language";
            // 
            // ddlTargetLang
            // 
            this.ddlTargetLang.FormattingEnabled = true;
            this.ddlTargetLang.Items.AddRange(new object[]
            {
                "Select a language", "Abkhazian", "Afar", "Afrikaans", "Akan", "Albanian", "Amharic", "Arabic",
                "Aragonese", "Armenian", "Assamese", "Avaric", "Avestan", "Aymara", "Azerbaijani", "Bambara",
                "Bashkir", "Basque", "Belarusian", "Bengali", "Bihari", "Bislama", "Bokmal", "Bosnian", "Breton",
                "Bulgarian", "Burmese", "Catalan", "Central Khmer", "Chamorro", "Chechen", "Chichewa",
                "Chinese Simplified", "Chinese Traditional", "Church Slavic", "Chuvash", "Cornish", "Corsican",
                "Cree", "Croatian", "Czech", "Danish", "Dari", "Divehi", "Dutch", "Dzongkha", "English",
                "Esperanto", "Estonian", "Ewe", "Faroese", "Farsi", "Fijian", "Finnish", "French", "Fulah",
                "Gaelic", "Galician", "Ganda", "Georgian", "German", "Greek", "Guarani", "Gujarati", "Haitian",
                "Hausa", "Hebrew", "Herero", "Hindi", "Hiri Motu", "Hungarian", "Icelandic", "Ido", "Igbo",
                "Indonesian", "Interlingua", "Interlingue", "Inuktitut", "Inupiaq", "Irish", "Italian", "Japanese",
                "Javanese", "Kalaallisut", "Kannada", "Kanuri", "Kashmiri", "Kazakh", "Kikuyu", "Kinyarwanda",
                "Kirghiz", "Komi", "Kongo", "Korean", "Kuanyama", "Kurdish", "Lao", "Latin", "Latvian",
                "Limburgan", "Lingala", "Lithuanian", "Luba-Katanga", "Luxembourgish", "Macedonian", "Malagasy",
                "Malay", "Malayalam", "Maltese", "Manx", "Maori", "Marathi", "Marshallese", "Mongolian", "Nauru",
                "Navajo", "Ndebele", "Ndonga", "Nepali", "Northern Sotho", "Norwegian Bokmål", "Norwegian Nynorsk",
                "Occitan", "Ojibwa", "Oriya", "Oromo", "Ossetian", "Pali", "Panjabi", "Pashto", "Persian", "Polish",
                "Portuguese", "Quechua", "Romanian", "Romansh", "Rundi", "Russian", "Sami", "Samoan", "Sango",
                "Sanskrit", "Sardinian", "Serbian", "Shona", "Sichuan Yi", "Sindhi", "Sinhala", "Slovak",
                "Slovenian", "Somali", "Sotho", "Spanish", "Sundanese", "Swahili", "Swati", "Swedish", "Tagalog",
                "Tahitian", "Tajik", "Tamil", "Tatar", "Telugu", "Thai", "Tibetan", "Tigrinya", "Tonga", "Tsonga",
                "Tswana", "Turkish", "Turkmen", "Twi", "Uighur", "Ukrainian", "Urdu", "Uzbek", "Venda",
                "Vietnamese", "Volapük", "Walloon", "Welsh", "Western Frisian", "Wolof", "Xhosa", "Yiddish",
                "Yoruba", "Zhuang", "Zulu"
            });
            this.ddlTargetLang.Location = new System.Drawing.Point(372, 17);
            this.ddlTargetLang.Name = "ddlTargetLang";
            this.ddlTargetLang.Size = new System.Drawing.Size(150, 21);
            this.ddlTargetLang.TabIndex = 37;
            this.ddlTargetLang.SelectedIndexChanged += new System.EventHandler(this.ddlTargetLang_SelectedIndexChanged);
            // 
            // ddlSourceLang
            // 
            this.ddlSourceLang.FormattingEnabled = true;
            this.ddlSourceLang.Items.AddRange(new object[]
            {
                "Select a language", "Abkhazian", "Afar", "Afrikaans", "Akan", "Albanian", "Amharic", "Arabic",
                "Aragonese", "Armenian", "Assamese", "Avaric", "Avestan", "Aymara", "Azerbaijani", "Bambara",
                "Bashkir", "Basque", "Belarusian", "Bengali", "Bihari", "Bislama", "Bokmal", "Bosnian", "Breton",
                "Bulgarian", "Burmese", "Catalan", "Central Khmer", "Chamorro", "Chechen", "Chichewa",
                "Chinese Simplified", "Chinese Traditional", "Church Slavic", "Chuvash", "Cornish", "Corsican",
                "Cree", "Croatian", "Czech", "Danish", "Dari", "Divehi", "Dutch", "Dzongkha", "English",
                "Esperanto", "Estonian", "Ewe", "Faroese", "Farsi", "Fijian", "Finnish", "French", "Fulah",
                "Gaelic", "Galician", "Ganda", "Georgian", "German", "Greek", "Guarani", "Gujarati", "Haitian",
                "Hausa", "Hebrew", "Herero", "Hindi", "Hiri Motu", "Hungarian", "Icelandic", "Ido", "Igbo",
                "Indonesian", "Interlingua", "Interlingue", "Inuktitut", "Inupiaq", "Irish", "Italian", "Japanese",
                "Javanese", "Kalaallisut", "Kannada", "Kanuri", "Kashmiri", "Kazakh", "Kikuyu", "Kinyarwanda",
                "Kirghiz", "Komi", "Kongo", "Korean", "Kuanyama", "Kurdish", "Lao", "Latin", "Latvian",
                "Limburgan", "Lingala", "Lithuanian", "Luba-Katanga", "Luxembourgish", "Macedonian", "Malagasy",
                "Malay", "Malayalam", "Maltese", "Manx", "Maori", "Marathi", "Marshallese", "Mongolian", "Nauru",
                "Navajo", "Ndebele", "Ndonga", "Nepali", "Northern Sotho", "Norwegian Bokmål", "Norwegian Nynorsk",
                "Occitan", "Ojibwa", "Oriya", "Oromo", "Ossetian", "Pali", "Panjabi", "Pashto", "Persian", "Polish",
                "Portuguese", "Quechua", "Romanian", "Romansh", "Rundi", "Russian", "Sami", "Samoan", "Sango",
                "Sanskrit", "Sardinian", "Serbian", "Shona", "Sichuan Yi", "Sindhi", "Sinhala", "Slovak",
                "Slovenian", "Somali", "Sotho", "Spanish", "Sundanese", "Swahili", "Swati", "Swedish", "Tagalog",
                "Tahitian", "Tajik", "Tamil", "Tatar", "Telugu", "Thai", "Tibetan", "Tigrinya", "Tonga", "Tsonga",
                "Tswana", "Turkish", "Turkmen", "Twi", "Uighur", "Ukrainian", "Urdu", "Uzbek", "Venda",
                "Vietnamese", "Volapük", "Walloon", "Welsh", "Western Frisian", "Wolof", "Xhosa", "Yiddish",
                "Yoruba", "Zhuang", "Zulu"
            });
            this.ddlSourceLang.Location = new System.Drawing.Point(110, 17);
            this.ddlSourceLang.Name = "ddlSourceLang";
            this.ddlSourceLang.Size = new System.Drawing.Size(150, 21);
            this.ddlSourceLang.TabIndex = 36;
            this.ddlSourceLang.SelectedIndexChanged += new System.EventHandler(this.ddlSourceLang_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnGo);
            this.groupBox1.Controls.Add(this.txtClient);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.txtProject);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.txtDomain);
            this.groupBox1.Controls.Add(this.ddlTargetLang);
            this.groupBox1.Controls.Add(this.ddlSourceLang);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txtPOS);
            this.groupBox1.Controls.Add(this.txtTermType);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.txtTerm);
            this.groupBox1.Controls.Add(this.txtDefinition);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtLocale);
            this.groupBox1.Controls.Add(this.lblTerm);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtGloss);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(12, 30);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(853, 97);
            this.groupBox1.TabIndex = 40;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Terminology Filters";
            // 
            // btnGo
            // 
            this.btnGo.Location = new System.Drawing.Point(777, 15);
            this.btnGo.Name = "btnGo";
            this.btnGo.Size = new System.Drawing.Size(64, 23);
            this.btnGo.TabIndex = 50;
            this.btnGo.Text = "Go";
            this.btnGo.UseVisualStyleBackColor = true;
            this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
            // 
            // txtClient
            // 
            this.txtClient.FormattingEnabled = true;
            this.txtClient.Location = new System.Drawing.Point(588, 44);
            this.txtClient.Name = "txtClient";
            this.txtClient.Size = new System.Drawing.Size(108, 21);
            this.txtClient.TabIndex = 49;
            // 
            // txtProject
            // 
            this.txtProject.FormattingEnabled = true;
            this.txtProject.Location = new System.Drawing.Point(433, 68);
            this.txtProject.Name = "txtProject";
            this.txtProject.Size = new System.Drawing.Size(99, 21);
            this.txtProject.TabIndex = 48;
            // 
            // txtDomain
            // 
            this.txtDomain.FormattingEnabled = true;
            this.txtDomain.Location = new System.Drawing.Point(433, 44);
            this.txtDomain.Name = "txtDomain";
            this.txtDomain.Size = new System.Drawing.Size(99, 21);
            this.txtDomain.TabIndex = 47;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(549, 47);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(33, 13);
            this.label10.TabIndex = 46;
            this.label10.Text = "Client";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(713, 71);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(58, 13);
            this.label6.TabIndex = 44;
            this.label6.Text = "Term Type";
            // 
            // txtPOS
            // 
            this.txtPOS.Location = new System.Drawing.Point(632, 68);
            this.txtPOS.Name = "txtPOS";
            this.txtPOS.Size = new System.Drawing.Size(64, 20);
            this.txtPOS.TabIndex = 41;
            // 
            // txtTermType
            // 
            this.txtTermType.Location = new System.Drawing.Point(777, 68);
            this.txtTermType.Name = "txtTermType";
            this.txtTermType.Size = new System.Drawing.Size(64, 20);
            this.txtTermType.TabIndex = 43;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(552, 71);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(78, 13);
            this.label9.TabIndex = 42;
            this.label9.Text = "Part of Speech";
            // 
            // txtTerm
            // 
            this.txtTerm.Location = new System.Drawing.Point(77, 44);
            this.txtTerm.Name = "txtTerm";
            this.txtTerm.Size = new System.Drawing.Size(131, 20);
            this.txtTerm.TabIndex = 29;
            // 
            // txtDefinition
            // 
            this.txtDefinition.Location = new System.Drawing.Point(77, 68);
            this.txtDefinition.Name = "txtDefinition";
            this.txtDefinition.Size = new System.Drawing.Size(131, 20);
            this.txtDefinition.TabIndex = 30;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(384, 71);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 13);
            this.label5.TabIndex = 40;
            this.label5.Text = "Project";
            // 
            // txtLocale
            // 
            this.txtLocale.Location = new System.Drawing.Point(260, 68);
            this.txtLocale.Name = "txtLocale";
            this.txtLocale.Size = new System.Drawing.Size(100, 20);
            this.txtLocale.TabIndex = 32;
            // 
            // lblTerm
            // 
            this.lblTerm.AutoSize = true;
            this.lblTerm.Location = new System.Drawing.Point(40, 47);
            this.lblTerm.Name = "lblTerm";
            this.lblTerm.Size = new System.Drawing.Size(31, 13);
            this.lblTerm.TabIndex = 33;
            this.lblTerm.Text = "Term";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 71);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 13);
            this.label1.TabIndex = 34;
            this.label1.Text = "Ext. Gloss";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(222, 71);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(39, 13);
            this.label4.TabIndex = 38;
            this.label4.Text = "Locale";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(384, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 13);
            this.label2.TabIndex = 35;
            this.label2.Text = "Domain";
            // 
            // txtGloss
            // 
            this.txtGloss.Location = new System.Drawing.Point(260, 44);
            this.txtGloss.Name = "txtGloss";
            this.txtGloss.Size = new System.Drawing.Size(100, 20);
            this.txtGloss.TabIndex = 37;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(222, 47);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(33, 13);
            this.label3.TabIndex = 36;
            this.label3.Text = "Gloss";
            // 
            // GetFilterbackgroundWorker
            // 
            this.GetFilterbackgroundWorker.WorkerSupportsCancellation = true;
            this.GetFilterbackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.GetFilterbackgroundWorker_DoWork);
            this.GetFilterbackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.GetFilterbackgroundWorker_RunWorkerCompleted);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
                this.lblCount
            });
            this.statusStrip1.Location = new System.Drawing.Point(0, 390);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(877, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 41;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lblCount
            // 
            this.lblCount.BackColor = System.Drawing.Color.Transparent;
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(82, 17);
            this.lblCount.Text = "Total Terms: 0";
            // 
            // ManageTerm
            // 
            this.AcceptButton = this.btnGo;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(877, 412);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.dgvTerms);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(885, 416);
            this.Name = "ManageTerm";
            this.Text = "Term Manager";
            ((System.ComponentModel.ISupportInitialize)(this.dgvTerms)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
