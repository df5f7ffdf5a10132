/*
 * Finds and deletes repeated translation units for one language pair in the SQLite translation
 * memory, showing progress in a small window that does not block the rest of the program. The
 * constructor asks for a quick or full scan and starts a BackgroundWorker. On the worker thread,
 * LoadTUs reads the pair's table into _tms and runs SearchTMSQuick or SearchTMS for every row,
 * collecting the rowids of later copies into _rowIDToDelete. DeleteDuplicates then removes those
 * rows in one transaction. ProgressChanged and RunWorkerCompleted run on the UI thread to move the
 * bar and to report the count before the window closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data.SQLite;

namespace Fluency
{
    public class RemoveDuplicatesStatus : Form
    {
        private Button btnCancel;
        private BackgroundWorker RemoveDuplicatesBackgroundWorker;
        private ProgressBar pbProgress;
        private Label label1;
        private Label lblStatus;
        /// <summary>
        /// Every row read by LoadTUs, including its rowid; each row is compared against the whole
        /// table, so the table stays loaded for the entire scan.
        /// </summary>
        private DataTable _tms;
        private Form1 _masterForm;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The worker is set to report progress and accept cancellation, which the ReportProgress
        /// and CancelAsync calls below depend on; the Cancel button is also the form's
        /// CancelButton, so pressing Escape raises the same click handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RemoveDuplicatesStatus));
            this.btnCancel = new System.Windows.Forms.Button();
            this.RemoveDuplicatesBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.pbProgress = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(220, 50);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // RemoveDuplicatesBackgroundWorker
            // 
            this.RemoveDuplicatesBackgroundWorker.WorkerReportsProgress = true;
            this.RemoveDuplicatesBackgroundWorker.WorkerSupportsCancellation = true;
            this.RemoveDuplicatesBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.RemoveDuplicatesBackgroundWorker_DoWork);
            this.RemoveDuplicatesBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.RemoveDuplicatesBackgroundWorker_RunWorkerCompleted);
            this.RemoveDuplicatesBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.RemoveDuplicatesBackgroundWorker_ProgressChanged);
            // 
            // pbProgress
            // 
            this.pbProgress.Location = new System.Drawing.Point(29, 85);
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Size = new System.Drawing.Size(474, 23);
            this.pbProgress.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(103, 114);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(331, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "You may continue to work while this process runs in the background.";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(147, 24);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(206, 13);
            this.lblStatus.TabIndex = 3;
            this.lblStatus.Text = "Status: Locating duplicate translation units";
            // 
            // RemoveDuplicatesStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(531, 136);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pbProgress);
            this.Controls.Add(this.btnCancel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(547, 174);
            this.MinimumSize = new System.Drawing.Size(547, 174);
            this.Name = "RemoveDuplicatesStatus";
            this.Text = "Removing Duplicate Translation Units...";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Full language names; LoadTUs and DeleteDuplicates join them as "source -&gt; target" to
        /// derive the same table name.
        /// </summary>
        private string _source = "";
        private string _target = "";
        /// <summary>
        /// Rowids gathered over the whole scan; Contains checks keep each id once, and the final
        /// Count is the number the completion message reports.
        /// </summary>
        private List<int> _rowIDToDelete = new List<int>(); // list of tus to delete
        /// <summary>
        /// True picks the exact-equality candidate filter in LoadTUs; false picks the wider
        /// containment filter.
        /// </summary>
        private bool _quickPass = false;

        public RemoveDuplicatesStatus(Form1 masterform, string source, string target)
        {
            this.InitializeComponent();
            _source = source;
            _target = target;
            _masterForm = masterform;
            // The form is shown before the question box so the box has an owner; because it is not
            // modal, the caller keeps working.
            this.Show();
            DialogResult result = MessageBox.Show(Form.ActiveForm ?? this,"Would you like to run a quick scan?" +
                "\n\nYes - Quick scan" +
                "\nNo - Full scan", "Quick Scan?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

            if (result == DialogResult.Yes)
                _quickPass = true;
            // Cancel on the question starts nothing and leaves this window open; No runs the full
            // scan.
            if (result != DialogResult.Cancel)
                StartProcess();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // This only requests a stop: LoadTUs checks CancellationPending after each row, and
            // the deletion phase never checks it.
            this.RemoveDuplicatesBackgroundWorker.CancelAsync();
        }

        private void StartProcess()
        {
            // The worker starts only when idle, so two runs never fill the shared _rowIDToDelete
            // list at once.
            if (!RemoveDuplicatesBackgroundWorker.IsBusy)
            {
                RemoveDuplicatesBackgroundWorker.RunWorkerAsync();
            }
            else if (RemoveDuplicatesBackgroundWorker.IsBusy)
            {
                MessageBox.Show(Form.ActiveForm ?? this, "Remove duplicates process is already running.", "Notice",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBox.Show(Form.ActiveForm ?? this, "Please select the language pair you wish to clean up.", "Notice",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Background Worker Do Work. Start with our methods and delete them.
        /// </summary>
        private void RemoveDuplicatesBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = RemoveDuplicatesBackgroundWorker;
            LoadTUs(worker, e);
        }
        private void RemoveDuplicatesBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // UserState carries a total (an int from LoadTUs, a string from DeleteDuplicates);
            // going through ToString and TryParse handles both and resets the bar's Maximum for
            // the next phase, while plain reports only move Value.
            if (e.UserState != null)
            {
                int count = 0;
                int.TryParse(e.UserState.ToString(), out count);
                pbProgress.Maximum = count;
            }
            else
                pbProgress.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Loads the TUS from the database
        /// </summary>
        private void LoadTUs(BackgroundWorker worker, DoWorkEventArgs e)
        {
            SQLiteConnection tmCon = _masterForm.GetTMConLite();
            SQLiteCommand com = null;
            SQLiteDataAdapter da = new SQLiteDataAdapter();
            DataRow[] rows = null;
            string sourceTU = "";
            string targetTU = "";
            try
            {
                string sql = "";

                // rowid is selected explicitly because SQLite's SELECT * leaves it out, and
                // DeleteDuplicates targets rows by it.
                sql = "SELECT rowid, * FROM {0}";
                // The table name is the normalized abbreviated pair plus TM; it is formatted into
                // the SQL because table names cannot be passed as parameters.
                string tm = TranslationMemory.PairNormalizer(LanguageConversion.GetAbbreviatedFromFullPair(_source + " -> " + _target))  + "TM";
                // For cucuTM, matched in any letter case, rows are narrowed to those whose
                // srcLocale and tarLocale begin with each language's code, the code followed by %
                // being the LIKE pattern.
                if (tm.ToLower() == "cucutm")
                    sql = sql + " where srcLocale like @srcLocale And tarLocale like @tarLocale ";
                string query = string.Format(sql, tm);

                try
                {
                    if (tm != "")
                    {
                        com = new SQLiteCommand(query, tmCon);
                        if (tm.ToLower() == "cucutm")
                        {
                            com.Parameters.AddWithValue("@srcLocale", LanguageConversion.GetLanguageCode(_source) + "%");
                            com.Parameters.AddWithValue("@tarLocale", LanguageConversion.GetLanguageCode(_target) + "%");
                        }
                        da.SelectCommand = com;
                        _tms = new DataTable();
                        // Fill opens and closes a closed connection itself, so no explicit Open is
                        // needed in this phase.
                        da.Fill(_tms);
                    }
                }
                catch (Exception ex)
                {
                    // Only failures whose text mentions memory get a retry; any other error leaves
                    // _tms null, so the loop and deletion are skipped and the run reports 0
                    // matches.
                    if (ex.ToString().ToLower().Contains("memory"))
                    {
                        MessageBox.Show(Form.ActiveForm ?? this, "You have too many translation units to process them all at once." +
                            "\n\nYou will want to run this process multiple times.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        sql = "SELECT rowid, * FROM {0}";

                        tm = TranslationMemory.PairNormalizer(LanguageConversion.GetAbbreviatedFromFullPair(_source + " -> " + _target)) + "TM";
                        if (tm.ToLower() == "cucutm")
                            sql = sql + " where srcLocale like @srcLocale And tarLocale like @tarLocale ";
                        // The retry reads at most 300000 rows, so duplicates outside that window
                        // remain until the process is run again.
                        sql = sql + " limit 300000";
                        query = string.Format(sql, tm);

                        if (tm != "")
                        {
                            com = new SQLiteCommand(query, tmCon);
                            if (tm.ToLower() == "cucutm")
                            {
                                com.Parameters.AddWithValue("@srcLocale", LanguageConversion.GetLanguageCode(_source) + "%");
                                com.Parameters.AddWithValue("@tarLocale", LanguageConversion.GetLanguageCode(_target) + "%");
                            }
                            da.SelectCommand = com;
                            _tms = new DataTable();
                            da.Fill(_tms);
                        }
                    }
                }

                if (_tms != null)
                {
                    // The total rides in UserState, so the bar's Maximum is set before the per-row
                    // reports arrive.
                    worker.ReportProgress(0, _tms.Rows.Count);

                    // Each row acts as a probe for its own text across the whole table, so a group
                    // of copies is visited once per member; the Contains checks in the search
                    // methods stop ids from being queued twice.
                    for (var i = 0; i < _tms.Rows.Count; i++)
                    {
                        try
                        {
                            worker.ReportProgress(i);

                            sourceTU = _tms.Rows[i]["Source"].ToString();
                            targetTU = _tms.Rows[i]["Target"].ToString();
                            if (_quickPass)
                            {
                                // Quick pass: the candidates are rows whose text equals the
                                // trimmed text, with single quotes doubled so the value stays a
                                // valid DataTable expression literal.
                                rows = _tms.Select("Source = '" + sourceTU.Replace("'", "''").Trim() + "' and Target = '" + targetTU.Replace("'", "''").Trim() + "'");
                                SearchTMSQuick(rows, sourceTU, targetTU);
                                rows = null;
                            }
                            else
                            {
                                // Full pass: the candidates are rows containing the trimmed text
                                // anywhere, a wider set that SearchTMS narrows to exact matches
                                // after trimming and lower-casing.
                                rows = _tms.Select("Source like '%" + sourceTU.Replace("'", "''").Trim() + "%' and Target like '%" + targetTU.Replace("'", "''").Trim() + "%'");
                                SearchTMS(rows, sourceTU, targetTU);
                                rows = null;
                            }

                            if (worker.CancellationPending)
                            {
                                break;
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failing row is skipped rather than ending the scan; a memory
                            // failure also runs the main form's cleanup before the next row.
                            if (ex.ToString().ToLower().Contains("memory"))
                                _masterForm.MemoryCleanup();
                        }
                    }
                }

                // Returning here skips DeleteDuplicates, so cancelling during the scan deletes
                // nothing.
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                DeleteDuplicates(worker);
            }
            catch
            {
                // Any failure outside the per-row handling marks the run as cancelled, so the
                // completion handler shows the cancel message.
                e.Cancel = true;
            }

            // This is still set after the catch above; RunWorkerCompleted checks Cancelled first,
            // so it reads this value only on runs that were not cancelled.
            e.Result = "Good";
        }

        /// <summary>
        /// Search through found rows to see if it is an exact match or not
        /// </summary>
        private void SearchTMS(DataRow[] rows, string src, string tar)
        {
            try
            {
                bool foundOriginal = false;
                int foundOriginalLocation = 0;
                int rowid = 0;

                // A single candidate is the probe row itself, so at least two candidates are
                // needed before a duplicate can exist.
                if (rows.Length > 1)
                {
                    for (var i = 0; i < rows.Length; i++)
                    {
                        if (src.Trim().ToLower() == rows[i]["Source"].ToString().ToLower().Trim() && tar.Trim().ToLower() == rows[i]["Target"].ToString().ToLower().Trim())
                        {
                            foundOriginal = true;
                            // The first exactly matching candidate is the copy that is kept; the
                            // second loop resumes just after it.
                            foundOriginalLocation = i + 1;
                            break;
                        }
                    }

                    //Count how many matches there are after source.
                    if (foundOriginal)
                    {
                        // Example: candidates with rowids 5, 9 and 12 all match, giving
                        // foundOriginalLocation 1, so 9 and 12 are queued and 5 survives; probing
                        // from 9 or 12 later finds the same first match and adds nothing new.
                        for (var j = foundOriginalLocation; j < rows.Length; j++)
                        {
                            // The id is parsed before the text comparison; a value that does not
                            // parse becomes 0.
                            int.TryParse(rows[j]["RowID"].ToString(), out rowid);

                            if (src.Trim().ToLower() == rows[j]["Source"].ToString().ToLower().Trim() && tar.Trim().ToLower() == rows[j]["Target"].ToString().ToLower().Trim())
                            {
                                if (!_rowIDToDelete.Contains(rowid))
                                    _rowIDToDelete.Add(rowid);
                            }
                        }
                    }
                }
            }
            catch
            {
                //Don't care
            }
        }

        /// <summary>
        /// Quick  pass, assumes it is an exact match. Useful when you have hundreds of thousands of translation units
        /// </summary>
        private void SearchTMSQuick(DataRow[] rows, string src, string tar)
        {
            try
            {
                bool foundOriginal = false;
                int foundOriginalLocation = 0;
                int rowid = 0;

                // The keep-first logic is the same as in SearchTMS; only the candidate rows passed
                // in differ.
                if (rows.Length > 1)
                {
                    for (var i = 0; i < rows.Length; i++)
                    {
                        if (src.Trim().ToLower() == rows[i]["Source"].ToString().ToLower().Trim() && tar.Trim().ToLower() == rows[i]["Target"].ToString().ToLower().Trim())
                        {
                            foundOriginal = true;
                            foundOriginalLocation = i + 1;
                            break;
                        }
                    }

                    //Count how many matches there are after source.
                    if (foundOriginal)
                    {
                        for (var j = foundOriginalLocation; j < rows.Length; j++)
                        {
                            int.TryParse(rows[j]["RowID"].ToString(), out rowid);

                            if (src.Trim().ToLower() == rows[j]["Source"].ToString().ToLower().Trim() && tar.Trim().ToLower() == rows[j]["Target"].ToString().ToLower().Trim())
                            {
                                if (!_rowIDToDelete.Contains(rowid))
                                    _rowIDToDelete.Add(rowid);
                            }
                        }
                    }
                }
            }
            catch
            {
                //Don't care
            }
        }

        /// <summary>
        /// Deletes the duplicates from our saved translation units
        /// </summary>
        private void DeleteDuplicates(BackgroundWorker worker)
        {
            // An empty list means no connection is opened and the bar is left as it is.
            if (_rowIDToDelete.Count > 0)
            {
                SQLiteConnection tmCon = _masterForm.GetTMConLite();
                SQLiteCommand com = null;
                SQLiteDataAdapter da = new SQLiteDataAdapter();

                // Passing the count as UserState resets the bar's Maximum for the delete phase,
                // whose per-id reports then run from 0.
                worker.ReportProgress(0, _rowIDToDelete.Count.ToString());

                string sql = "";

                // Each rowid is appended to this prefix; the ids are ints, so the appended text is
                // always numeric.
                sql = "Delete FROM {0} WHERE RowID = ";
                string tm = TranslationMemory.PairNormalizer(LanguageConversion.GetAbbreviatedFromFullPair(_source + " -> " + _target))  + "TM";
                string query = string.Format(sql, tm);

                try
                {
                    tmCon.Open();
                    // Every delete runs inside this one transaction and becomes permanent only at
                    // Commit, after the last id has been processed.
                    SQLiteTransaction tmTrans = tmCon.BeginTransaction();

                    for (var k = 0; k < _rowIDToDelete.Count; k++)
                    {
                        com = new SQLiteCommand(query + _rowIDToDelete[k].ToString(), tmCon);
                        com.ExecuteNonQuery();

                        // Report progress
                        worker.ReportProgress(k);
                    }

                    tmTrans.Commit();
                    tmCon.Close();
                }
                catch
                {
                    //don't care
                }
            }
        }

        private void RemoveDuplicatesBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Result is read only when the run was not cancelled, because BackgroundWorker
                // throws on reading it after a cancellation; the figure shown is the number of
                // rowids collected.
                if (!e.Cancelled && e.Result.ToString() == "Good")
                {
                    MessageBox.Show(Form.ActiveForm ?? this, _rowIDToDelete.Count + " matches have been removed", "Report", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (e.Cancelled)
                {
                    // Next, handle the case where the user canceled the operation.
                    MessageBox.Show(Form.ActiveForm ?? this, "Search Canceled.", "Report", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

                // The window closes after either message.
                Close();
            }
            catch
            {
                //Don't Care
            }
        }
    }
}
