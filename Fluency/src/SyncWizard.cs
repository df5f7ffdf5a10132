/*
 * Runs a WinForms wizard that copies translation memory tables (SQLite, from GetTMConLite) and
 * terminology tables (SQL Server Compact, from GetTermConCE) between this computer and either a
 * tab-separated .sync file or a Fluency server reached through a FluencyServer object. btnOk_Click
 * records the chosen mode in _function and picks a file name where one is needed. It then hides
 * the wizard behind a SyncStatus window and starts SyncbackgroundWorker, whose DoWork runs
 * ExportData, ImportData or Synchronize on the worker thread. Progress and messages come back
 * through ReportProgress to the status window and the taskbar. RunWorkerCompleted closes the
 * status window and then either closes the wizard or shows it again. ExportData and ImportData
 * share one file format: a boolean header line, a table-name line before each table's rows,
 * tab-joined fields with embedded tabs and line breaks encoded as ##t##, ##r## and ##n##, and a
 * trailing row count when rows were written.
 */
using System;
using System.IO;
using System.Data.SqlServerCe;
using System.Data.SQLite;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.WindowsAPICodePack.Taskbar; 

namespace Fluency
{
    public partial class SyncWizard : Form
    {
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Export is checked by default, so pressing OK without changing anything starts an export;
        /// the radio buttons share the form as container, so checking one clears the others.
        /// </summary>
        private System.Windows.Forms.RadioButton rdbExport;
        private System.Windows.Forms.RadioButton rdbImport;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// Progress reporting and cancellation are switched on in InitializeComponent; CancelSync
        /// and Dispose request cancellation, and each work method polls CancellationPending between
        /// tables and rows.
        /// </summary>
        private System.ComponentModel.BackgroundWorker SyncbackgroundWorker;
        /// <summary>
        /// Read on OK into _tmChecked for the import path; ExportData and Synchronize read the
        /// control's Checked value directly.
        /// </summary>
        private System.Windows.Forms.CheckBox cbTMs;
        /// <summary>
        /// Read on OK into _termChecked for the import path; ExportData and Synchronize read the
        /// control's Checked value directly.
        /// </summary>
        private System.Windows.Forms.CheckBox cbTerm;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Created disabled in InitializeComponent and enabled only by the constructor when the
        /// settings flag _tmAndTermServer is set.
        /// </summary>
        private System.Windows.Forms.RadioButton rdbSyncServer;
        #region windows vars

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Mode chosen in btnOk_Click and read by DoWork and RunWorkerCompleted: 1 is export, 2 is
        /// import, and any other value (btnOk_Click sets 3) is server synchronization. The default
        /// 0 is never dispatched, because the worker is started only from btnOk_Click, after this
        /// field has been set.
        /// </summary>
        private int _function = 0;
        /// <summary>
        /// Path picked in the save or open dialog; server synchronization does not use it and
        /// writes its own temp file instead.
        /// </summary>
        private string _filename = "";
        /// <summary>
        /// Line count of the import file from GetCount, set on the UI thread before the worker
        /// starts; ImportData reports it after each flush of buffered rows.
        /// </summary>
        private int _maxImportCount = 0;
        /// <summary>
        /// The main form supplies the database connections, the tip setting, the application
        /// directory and the TM save methods used by the worker code.
        /// </summary>
        private Form1 _mainForm;
        private Enterprise _settings;
        /// <summary>
        /// A new status window is created for each run in btnOk_Click and is closed and disposed in
        /// RunWorkerCompleted.
        /// </summary>
        private SyncStatus _status;
        /// <summary>
        /// Local terminology table for the current import table, against which incoming terms are
        /// matched by Term and Gloss. It stays null until the first non-TM table header is read, so
        /// term lines that come before any such header are ignored.
        /// </summary>
        private DataTable _compareTable;
        /// <summary>
        /// Server object supplied by the caller; Synchronize sends local data through ImportTerms
        /// and ImportTMs and reads server TMs with GetTMDataTable.
        /// </summary>
        private FluencyServer _fsRes;
        /// <summary>
        /// Copies of the two check boxes, taken on the UI thread in btnOk_Click; ImportData reads
        /// these copies instead of the controls.
        /// </summary>
        private bool _tmChecked = false;
        private bool _termChecked = false;
        #endregion

        /// <summary>
        /// The settings also supply the user name used by Synchronize; the server option stays
        /// disabled unless _tmAndTermServer is set.
        /// </summary>
        public SyncWizard(Form1 mainForm, Enterprise settings, FluencyServer fsRes)
        {
            InitializeComponent();
            _mainForm = mainForm;
            _settings = settings;
            _fsRes = fsRes;

            if (settings._tmAndTermServer)
                rdbSyncServer.Enabled = true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Requests cancellation of a running worker before the form is torn down; the empty
            // catch keeps a failure here from stopping the rest of disposal.
            try{if (SyncbackgroundWorker.IsBusy)SyncbackgroundWorker.CancelAsync();}catch{}
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Designer layout code that places the controls. It also wires the OK and Cancel clicks,
        /// hooks DoWork, ProgressChanged and RunWorkerCompleted on the worker, and enables its
        /// progress reporting and cancellation.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SyncWizard));
            this.panel1 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.rdbExport = new System.Windows.Forms.RadioButton();
            this.rdbImport = new System.Windows.Forms.RadioButton();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SyncbackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.cbTMs = new System.Windows.Forms.CheckBox();
            this.cbTerm = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.rdbSyncServer = new System.Windows.Forms.RadioButton();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(-4, -2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(423, 87);
            this.panel1.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(16, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(298, 17);
            this.label3.TabIndex = 2;
            this.label3.Text = "Use this wizard to synchronize your Computers";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label2.Location = new System.Drawing.Point(29, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(307, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "and Terminologies with another computer or a Fluency TM";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(29, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(302, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Use this wizard to synchronize your Translation Memories";
            // 
            // rdbExport
            // 
            this.rdbExport.AutoSize = true;
            this.rdbExport.Checked = true;
            this.rdbExport.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbExport.Location = new System.Drawing.Point(56, 110);
            this.rdbExport.Name = "rdbExport";
            this.rdbExport.Size = new System.Drawing.Size(258, 17);
            this.rdbExport.TabIndex = 1;
            this.rdbExport.TabStop = true;
            this.rdbExport.Text = "Export my data to another computer (Backup)";
            this.rdbExport.UseVisualStyleBackColor = true;
            // 
            // rdbImport
            // 
            this.rdbImport.AutoSize = true;
            this.rdbImport.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbImport.Location = new System.Drawing.Point(56, 133);
            this.rdbImport.Name = "rdbImport";
            this.rdbImport.Size = new System.Drawing.Size(256, 17);
            this.rdbImport.TabIndex = 2;
            this.rdbImport.TabStop = true;
            this.rdbImport.Text = "Import data from another computer (Restore)";
            this.rdbImport.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(222, 246);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(303, 246);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // SyncbackgroundWorker
            // 
            this.SyncbackgroundWorker.WorkerReportsProgress = true;
            this.SyncbackgroundWorker.WorkerSupportsCancellation = true;
            this.SyncbackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.SyncbackgroundWorker_DoWork);
            this.SyncbackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.SyncbackgroundWorker_RunWorkerCompleted);
            this.SyncbackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.SyncbackgroundWorker_ProgressChanged);
            // 
            // cbTMs
            // 
            this.cbTMs.AutoSize = true;
            this.cbTMs.Checked = true;
            this.cbTMs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbTMs.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbTMs.Location = new System.Drawing.Point(56, 215);
            this.cbTMs.Name = "cbTMs";
            this.cbTMs.Size = new System.Drawing.Size(120, 17);
            this.cbTMs.TabIndex = 5;
            this.cbTMs.Text = "Export/Import TMs";
            this.cbTMs.UseVisualStyleBackColor = true;
            // 
            // cbTerm
            // 
            this.cbTerm.AutoSize = true;
            this.cbTerm.Checked = true;
            this.cbTerm.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbTerm.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbTerm.Location = new System.Drawing.Point(56, 192);
            this.cbTerm.Name = "cbTerm";
            this.cbTerm.Size = new System.Drawing.Size(163, 17);
            this.cbTerm.TabIndex = 6;
            this.cbTerm.Text = "Export/Import Terminology";
            this.cbTerm.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(29, 60);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "and Term Server.";
            // 
            // rdbSyncServer
            // 
            this.rdbSyncServer.AutoSize = true;
            this.rdbSyncServer.Enabled = false;
            this.rdbSyncServer.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbSyncServer.Location = new System.Drawing.Point(56, 156);
            this.rdbSyncServer.Name = "rdbSyncServer";
            this.rdbSyncServer.Size = new System.Drawing.Size(266, 17);
            this.rdbSyncServer.TabIndex = 7;
            this.rdbSyncServer.TabStop = true;
            this.rdbSyncServer.Text = "Synchronize with a Fluency TM and Term Server";
            this.rdbSyncServer.UseVisualStyleBackColor = true;
            // 
            // SyncWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(390, 281);
            this.Controls.Add(this.rdbSyncServer);
            this.Controls.Add(this.cbTerm);
            this.Controls.Add(this.cbTMs);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.rdbImport);
            this.Controls.Add(this.rdbExport);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SyncWizard";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Desktop/Laptop Synchroization Wizard";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #region UI Methods
        /// <summary>
        /// The button is also the form's CancelButton, so pressing Esc closes the wizard the same
        /// way.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Starts one of the three runs. The check box states are copied first so that the worker
        /// thread reads stored values. For export and import, cancelling the file dialog returns
        /// with nothing started and the wizard still visible. Otherwise the wizard hides behind a
        /// new status window until RunWorkerCompleted.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            _tmChecked = cbTMs.Checked;
            _termChecked = cbTerm.Checked;
            if (rdbExport.Checked)
            {
                // The tip appears only in server mode with the main form's tips switched on, and
                // notes that export reads the local databases only.
                if (_settings._tmAndTermServer && _mainForm._showTips)
                {
                    MessageBox.Show(Form.ActiveForm ?? this
                        , "This option will only export TMs from your local computer databases", "Tip", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                _function = 1;
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Title = "Fluency Sync Filename";
                sfd.Filter = "Fluency Sync File (*.sync) | *.sync|All Files (*.*) | *.*";
                if (sfd.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    _filename = sfd.FileName;
                    _status = new SyncStatus(this, "Exporting data...");
                    _status.Show();
                    // The wizard is hidden rather than closed, so RunWorkerCompleted can show it
                    // again after a cancelled or failed run.
                    this.Hide();
                    SyncbackgroundWorker.RunWorkerAsync();
                }
            }
            else if (rdbImport.Checked)
            {
                _function = 2;
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Title = "Open Fluency Sync File";
                ofd.Filter = "Fluency Sync File (*.sync) | *.sync|All Files (*.*) | *.*";
                if (ofd.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    _filename = ofd.FileName;
                    _status = new SyncStatus(this, "Opening file...");
                    _status.Show();
                    _status.UpdateValue(0);
                    this.Hide();                   
                    // Counts the file's lines on the UI thread before the worker starts; GetCount
                    // runs a second time for the status maximum. Example: a header line, one table
                    // line, 10 rows and the count line give 13.
                    _maxImportCount = GetCount(); 
                    _status.SetMax(GetCount());
                    SyncbackgroundWorker.RunWorkerAsync();
                }
            }
            else
            {
                // Any other choice, in practice the server option, needs no file, so the worker
                // starts at once.
                _function = 3;
                _status = new SyncStatus(this, "Retrieving data from server...");
                _status.Show();
                _status.UpdateValue(0);
                this.Hide();
                SyncbackgroundWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Counts lines by reading _filename to its end with a default StreamReader. An empty file
        /// gives 0, and a missing file makes the StreamReader constructor throw inside btnOk_Click.
        /// </summary>
        private int GetCount()
        {
            StreamReader sr = new StreamReader(_filename);
            string line = "";
            int count = 0;
            while ((line = sr.ReadLine()) != null)
            {
                count++;
            }
            return count;
        }
        /// <summary>
        /// Only sets the worker's cancellation flag; the running method stops at its next
        /// CancellationPending check, and RunWorkerCompleted then sees the run as cancelled when
        /// e.Cancel was set.
        /// </summary>
        public void CancelSync()
        {
            SyncbackgroundWorker.CancelAsync();
        }
        #endregion

        #region background worker

        /// <summary>
        /// Runs on the worker thread. An exception escaping the called method reaches
        /// RunWorkerCompleted as e.Error.
        /// </summary>
        private void SyncbackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            if (_function == 2) //import
                ImportData(worker, e);
            else if (_function == 1)//export
                ExportData(worker, e);
            else
                Synchronize(worker, e);
        }

        /// <summary>
        /// Runs on the UI thread. The number goes to the status window unchanged and to the taskbar
        /// against a maximum of 100. The message changes only when UserState is non-empty, so calls
        /// that report a number alone keep the previous text.
        /// </summary>
        private void SyncbackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            _status.UpdateValue(e.ProgressPercentage);
            Form1.SetTaskBarProgress(e.ProgressPercentage, 100);
            if (e.UserState != null && e.UserState.ToString() != "")
            {
                _status.UpdateMessage(e.UserState.ToString());
                _status.Refresh();
            }
        }

        /// <summary>
        /// Runs on the UI thread once DoWork returns, and closes the status window in every case. A
        /// run that was neither cancelled nor failed shows a message matching _function and closes
        /// the wizard. A cancelled or failed run shows any error text and brings the wizard back so
        /// the user can choose again; that Show call is guarded by Form.IsUsable and an empty
        /// catch.
        /// </summary>
        private void SyncbackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Form1.SetTaskBarProgressState(TaskbarProgressBarState.NoProgress);
            _status.Close();
            _status.Dispose();
            if (!e.Cancelled && e.Error == null)
            {
                string msg = "";
                if (_function == 2) msg = "Import complete.";
                else if (_function == 1) msg = "Export complete.";
                else msg = "Synchronization complete.";
                MessageBox.Show(Form.ActiveForm ?? this, msg);
                this.Close();
            }
            else
            {
                if (e.Error != null)
                    MessageBox.Show(Form.ActiveForm ?? this, e.Error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                try { if (Form.IsUsable(this)) this.Show(); }
                catch { }
            }
            // The taskbar reset is repeated after any message box has been dismissed.
            Form1.SetTaskBarProgressState(TaskbarProgressBarState.NoProgress);
        }
        #endregion

        #region import methods
        //Imports data from another computer's export file. Will update or add terminology or translation memories depending on whether the user checked those boxes.
        private void ImportData(System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e)
        {
            // Reads the .sync file in one pass and buffers rows per table: TM rows go to tmList,
            // and term rows are split into termList (new) and updateList (already present
            // locally). The buffers are saved whenever a tab-free line appears or when more than
            // 300000 lines have passed since the last save. The trailing count line written by
            // ExportData has no tab, so it triggers the save of the last table's rows.
            string line = "";
            string table = "";
            int count = 0;
            List<TMX> tmList = new List<TMX>();
            List<TermImportData> termList = new List<TermImportData>();
            List<TermImportData> updateList = new List<TermImportData>(); ;

            // Sets the opening message; later calls that pass a line number alone only move the
            // bar.
            worker.ReportProgress(0, "Synchronizing data...");
            try
            {
                StreamReader reader = new StreamReader(_filename, System.Text.Encoding.UTF8);
                int lineCount = 0;
                // ExportData writes true.ToString() as the first line. A first line that does not
                // convert to a boolean shows an error through ShowMessageBox and requests
                // cancellation; the loop then sees CancellationPending on the first line it reads,
                // sets e.Cancel and stops before any data is stored.
                string fileVersion = reader.ReadLine();// get file version
                try
                {
                    bool oldMatch = Convert.ToBoolean(fileVersion);
                }
                catch (Exception)
                {
                    ShowMessageBox("This is a Fluency 2013 Sync file and it cannot be read by Fluency 2011.", "Sync File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    SyncbackgroundWorker.CancelAsync();
                }
                while ((line = reader.ReadLine()) != null)
                {
                    lineCount++;
                    count++;

                    // Periodic save: once more than 300000 lines have been read since the last
                    // save, the buffered rows of the current table are written even though the
                    // table has not ended, which bounds memory on large files. count restarts at
                    // 0, while lineCount keeps growing for progress.
                    if (count > 300000) // flush data
                    {
                        if ((updateList.Count > 0 || tmList.Count > 0 || termList.Count > 0)
                            && table != "")
                        {
                            // A table whose name ends in "tm", in any case, is a translation
                            // memory; every other table is terminology.
                            if (table.ToLower().EndsWith("tm"))
                            {
                                // TM rows are handed to the main form's InsertIntoLiteTMDB with
                                // the CheckExisting, MergeDuplicate and RunUnlocked flags set, and
                                // the list is then replaced so that the next batch starts empty.
                                SaveTUItems saveData = new SaveTUItems();
                                saveData.CheckExisting = true;
                                saveData.MergeDuplicate = true;
                                saveData.RunUnlocked = true;
                                saveData.TmList = tmList;
                                saveData.UpdateList = null;
                                worker.ReportProgress(tmList.Count, "Synchronizing data...");
                                _mainForm.InsertIntoLiteTMDB(worker, e, saveData);
                                worker.ReportProgress(_maxImportCount, "Reading data for " + table.ToUpper() + "...");
                                tmList = new List<TMX>();

                            }
                            else
                            {
                                // New terms are inserted and matched terms updated, each in its
                                // own transaction, and each list is replaced after it has been
                                // saved.
                                if (termList.Count > 0)
                                {
                                    worker.ReportProgress(termList.Count, "Adding new terms...");
                                    InsertTerms(termList, table, worker);//Insert only
                                    termList = new List<TermImportData>();
                                }
                                if (updateList.Count > 0)
                                {
                                    worker.ReportProgress(updateList.Count, "Updating terms...");
                                    UpdateTerms(updateList, table, worker);
                                    updateList = new List<TermImportData>();
                                }
                                worker.ReportProgress(_maxImportCount, "Reading data for " + table.ToUpper() + "...");
                            }
                        }
                        count = 0;
                    }

                    // Check for cancellation
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        break;
                    }
                    // A line without a tab is a header, either a table name or the trailing count,
                    // and it ends the previous table. The buffered rows are saved before the table
                    // variable changes, because that save uses the old table name.
                    if (!line.Trim().Contains("\t"))//The table name
                    {
                        #region flush data already indexed
                        if ((updateList.Count > 0 || tmList.Count > 0 || termList.Count > 0)
                            && table != "")
                        {
                            if (table.ToLower().EndsWith("tm"))
                            {
                                SaveTUItems saveData = new SaveTUItems();
                                saveData.CheckExisting = true;
                                saveData.MergeDuplicate = true;
                                saveData.RunUnlocked = true;
                                saveData.TmList = tmList;
                                saveData.UpdateList = null;
                                worker.ReportProgress(tmList.Count, "Synchronizing data...");
                                _mainForm.InsertIntoLiteTMDB(worker, e, saveData);
                                worker.ReportProgress(_maxImportCount, "Reading data for " + table.ToUpper() + "...");
                                tmList = new List<TMX>();

                            }
                            else
                            {
                                if (termList.Count > 0)
                                {
                                    worker.ReportProgress(termList.Count, "Adding new terms...");
                                    InsertTerms(termList, table, worker);//Insert only
                                    termList = new List<TermImportData>();
                                }
                                if (updateList.Count > 0)
                                {
                                    worker.ReportProgress(updateList.Count, "Updating terms...");
                                    UpdateTerms(updateList, table, worker);
                                    updateList = new List<TermImportData>();
                                }
                                worker.ReportProgress(_maxImportCount, "Reading data for " + table.ToUpper() + "...");
                            }
                        }
                        #endregion

                        // Only lines of 4 to 8 characters that do not match FluencyRegEx._nums
                        // become the current table; other tab-free lines trigger the save but
                        // leave the table unchanged. For a terminology table, the local copy is
                        // loaded here so that the later data lines of the table are matched
                        // against it.
                        if (line.Length > 3 && line.Length < 9 && !FluencyRegEx._nums.IsMatch(line))//Table/tablename
                        {
                            table = line;
                            if (!table.ToLower().EndsWith("tm"))
                            {
                                _compareTable = GetTermTable(table);
                            }
                        }
                    }
                    else//data
                    {
                        if (table.ToLower().EndsWith("tm") && _tmChecked)
                        {

                            // The current table name becomes the unit's pair.
                            TMX tmx = GetTMXFromLine(line, table);
                            tmList.Add(tmx);

                        }
                        else if (_compareTable != null && _termChecked)
                        {
                            // A line that is too short makes GetTermFromLine return null, and it
                            // is skipped. A local row with the same Term and Gloss supplies its ID
                            // in Security, which UpdateTerms uses as its WHERE key; with no match
                            // the term is queued for insert. Example: incoming Term "cat" with
                            // Gloss "chat" and a local row with ID 17 goes to updateList with
                            // Security "17".
                            TermImportData term = GetTermFromLine(line);
                            try
                            {
                                if (term != null)
                                {
                                    DataRow[] row = _compareTable.Select("Term = '" + Utilities.AppDoubler(term.Term) +
                                        "' and Gloss = '" + Utilities.AppDoubler(term.Gloss) + "'");
                                    if (row.Length > 0)
                                    {
                                        term.Security = row[0]["ID"].ToString();
                                        updateList.Add(term);
                                    }
                                    else
                                    {
                                        termList.Add(term);
                                    }
                                }
                            }
                            catch { System.Console.Write("Error"); };
                        }
                    }


                    // Reports the line number with no message; the status maximum was set to the
                    // file's line count before the worker started.
                    worker.ReportProgress(lineCount);
                }
            }
            
            catch
            {
                // Rethrows so the error reaches RunWorkerCompleted as e.Error and is shown to the
                // user.
                throw;
            }
        }

        /// <summary>
        /// Insert into or update a translation memory
        /// </summary>
        private void InsertTMs(List<TMX> tmList, string tableName, bool isUpdate, System.ComponentModel.BackgroundWorker worker)
        {
            // Writes TM units to one SQLite table inside a single transaction. With isUpdate, each
            // unit overwrites the row whose rowid equals its CreationID; otherwise it is appended
            // with username '10000' and both dates set to now. A row that throws is skipped so the
            // others still commit, and cancellation ends the loop while rows already written are
            // still committed.
            SQLiteConnection con = _mainForm.GetTMConLite();
            SQLiteCommand com = null;
            con.Open();
            SQLiteTransaction tran = con.BeginTransaction();

            worker.ReportProgress(0, "Updating database...");
            foreach (TMX match in tmList)
            {
                if (worker.CancellationPending)
                {
                    break;
                }
                try // Attempt to update the match in the case of a dupe
                {
                    if (isUpdate)
                    {
                        // The table name cannot be a parameter, so it is quoted by
                        // QuoteLiteIdentifier; all values are passed as parameters.
                        com = new SQLiteCommand("Update " + QuoteLiteIdentifier(tableName)
                            + " SET source = @source, target = @target, srclocale = @srclocale, tarlocale = @tarlocale, domain = @domain"
                            + ", project = @project, note = @note, ChangeDate = @changedate, Client = @client, PropertyType = @propertytype where rowid = @rowid", con);
                        com.Parameters.AddWithValue("@source", match.Source);
                        com.Parameters.AddWithValue("@target", match.Target);
                        com.Parameters.AddWithValue("@srclocale", match.SrcLocale);
                        com.Parameters.AddWithValue("@tarlocale", match.TarLocale);
                        com.Parameters.AddWithValue("@domain", match.Domain);
                        com.Parameters.AddWithValue("@project", match.Project);
                        com.Parameters.AddWithValue("@note", match.Note);
                        com.Parameters.AddWithValue("@changedate", Utilities.SQLDate(DateTime.Now));
                        com.Parameters.AddWithValue("@client", match.Client);
                        com.Parameters.AddWithValue("@propertytype", match.PropertyType);
                        com.Parameters.AddWithValue("@rowid", match.CreationID);
                        com.ExecuteNonQuery();
                    }
                    else
                    {
                        com = new SQLiteCommand("INSERT INTO " + QuoteLiteIdentifier(tableName)
                            + " (source,target,username,srclocale, tarlocale, domain, project, note, CreationDate, ChangeDate, Client, PropertyType) Values ("
                            + "@source, @target, '10000', @srclocale, @tarlocale, @domain, @project, @note, @creationdate, @changedate, @client, @propertytype)", con);
                        com.Parameters.AddWithValue("@source", match.Source);
                        com.Parameters.AddWithValue("@target", match.Target);
                        com.Parameters.AddWithValue("@srclocale", match.SrcLocale);
                        com.Parameters.AddWithValue("@tarlocale", match.TarLocale);
                        com.Parameters.AddWithValue("@domain", match.Domain);
                        com.Parameters.AddWithValue("@project", match.Project);
                        com.Parameters.AddWithValue("@note", match.Note);
                        com.Parameters.AddWithValue("@creationdate", Utilities.SQLDate(DateTime.Now));
                        com.Parameters.AddWithValue("@changedate", Utilities.SQLDate(DateTime.Now));
                        com.Parameters.AddWithValue("@client", match.Client);
                        com.Parameters.AddWithValue("@propertytype", match.PropertyType);
                        com.ExecuteNonQuery();
                    }
                }
                catch { System.Console.Write("Error"); }
            }
            tran.Commit();
            con.Close();
            con.Dispose();
            com.Dispose();
        }

        /// <summary>
        /// Get a translation memory match from a line of text
        /// </summary>
        /// <param name="line">A line of text, created by another computer</param>
        /// <param name="table">The language pair for this translation memory</param>
        /// <returns></returns>
        private TMX GetTMXFromLine(string line, string table)
        {
            TMX match = new TMX();
            string[] arr = line.Split('\t');
            try
            {
                // Column positions follow the "RowID, *" order of the exported TM table, and
                // indices 0, 3, 9, 12 and 13 are not read. A line with fewer than 15 fields makes an
                // index throw, and null is returned.
                match.Source = ConvertTabs(arr[1]);
                match.Target = ConvertTabs(arr[2]);
                match.SrcLocale = ConvertTabs(arr[4]);
                match.TarLocale = ConvertTabs(arr[5]);
                match.Project = ConvertTabs(arr[7]);
                match.Domain = ConvertTabs(arr[6]);
                match.Client = ConvertTabs(arr[10]);
                match.Note = ConvertTabs(arr[8]);
                // The pair is the table name taken from the most recent header line.
                match.Pair = table;
                // The creation date falls back to the current time when the field does not
                // convert.
                try { match.CreationDate = Convert.ToDateTime(ConvertTabs(arr[11])); }
                catch { match.CreationDate = DateTime.Now; }
                match.PropertyType = ConvertTabs(arr[14]);
            }
            catch { match = null; }
            return match;
        }

        /// <summary>
        /// Get a term from a line of text
        /// </summary>
        /// <param name="line">A line of text, possibly from another computer</param>
        /// <returns></returns>
        private TermImportData GetTermFromLine(string line)
        {
            // Field positions follow the local terminology table's column order as written by
            // GetStringFromDataRow, and indices 0, 4 and 10 are not read. A line with fewer than
            // 16 fields throws on an index and returns null.
            TermImportData match = new TermImportData();
            string[] arr = line.Split('\t');
            try
            {
                match.Term = ConvertTabs(arr[1]);
                match.Gloss = ConvertTabs(arr[2]);
                match.Definition = ConvertTabs(arr[3]);
                match.Locale = ConvertTabs(arr[6]);
                match.Domain = ConvertTabs(arr[7]);
                match.Client = ConvertTabs(arr[11]);
                match.Notes = ConvertTabs(arr[13]);
                match.PoS = ConvertTabs(arr[8]);
                match.Project = ConvertTabs(arr[5]);
                match.Source = ConvertTabs(arr[12]);
                match.SrcLang = ConvertTabs(arr[14]);
                match.TarLang = ConvertTabs(arr[15]);
                match.TermType = ConvertTabs(arr[9]);
            }
            catch { match = null; }
            return match;
        }

        /// <summary>
        /// Convert the encoded symbols back to tabs and line breaks
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private string ConvertTabs(string text)
        {
            // Reverses the encoding applied by GetStringFromDataRow and Synchronize. Example:
            // "a##t##b##r####n##c" becomes "a", tab, "b", CR, LF, "c".
            return text.Replace("##t##", "\t").Replace("##r##", "\r").Replace("##n##", "\n");
        }

        #endregion

        #region export methods
        //Export data to a file stream for sync with another computer.
        private void ExportData(System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e)
        {
            // Writes the .sync file that ImportData reads. Any existing file is deleted first, and
            // a failure to delete it is ignored. Each non-empty table is written as its name
            // followed by one line per row. The TM tables come first, then the terminology tables
            // derived from the same list.
            List<string> tableList = GetTableList();
            DataTable dt = new DataTable();
            DataRow row;
            int count = 0;
            try
            {
                if (File.Exists(_filename))
                    File.Delete(_filename);
            }
            catch { }
            StreamWriter sw = File.CreateText(_filename);
            // The boolean header checked by ImportData's first-line conversion.
            sw.WriteLine(true.ToString());

            #region TMs
            if (cbTMs.Checked)
            {
                for (int i = 0; i < tableList.Count; i++) // goes through tables
                {
                    // Progress here is the raw table index; the terminology loop below adds 40 to
                    // its own index.
                    worker.ReportProgress(i);
                    // Check for cancellation
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        break;
                    }
                    dt = GetTMTable(tableList[i]);
                    if (dt.Rows.Count > 0)
                    {
                        // The DataTable carries the table name set in GetTMTable, so this line
                        // becomes the header ImportData uses to pick the table.
                        sw.WriteLine(dt.TableName);
                        for (int j = 0; j < dt.Rows.Count; j++) // goes through rows of table
                        {
                            count++;
                            row = dt.Rows[j];
                            sw.WriteLine(GetStringFromDataRow(row));

                        }
                    }
                }
            }
            #endregion
            #region Terminology
            if (cbTerm.Checked)
            {
                // ModifyTableList changes tableList in place, which is why the TM loop above has
                // to run first. Example: "FrEnTM" becomes "FrEn" and "EnFr" is appended, so both
                // names are read as terminology tables; a name with no such table yields an empty
                // DataTable and is skipped.
                var termList = ModifyTableList(tableList);
                for (int i = 0; i < termList.Count; i++) // goes through tables
                {
                    worker.ReportProgress(i + 40);
                    // Check for cancellation
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        break;
                    }

                    dt = GetTermTable(termList[i]);
                    if (dt.Rows.Count > 0)
                    {
                        sw.WriteLine(dt.TableName);
                        for (int j = 0; j < dt.Rows.Count; j++) // goes through rows of table
                        {
                            count++;
                            row = dt.Rows[j];
                            sw.WriteLine(GetStringFromDataRow(row));

                        }
                    }
                }
            }
            #endregion
            // The count line is written only when rows were written and the run was not cancelled;
            // being tab-free, it is the line that makes ImportData save the last table.
            if (count > 0 && !worker.CancellationPending)
            {
                #region write count
                worker.ReportProgress(0, "Writing to file...");
                sw.WriteLine(count.ToString());
                sw.Flush(); sw.Close(); sw.Dispose();
                #endregion
            }
        }

        /// <summary>
        /// Get a list of translation memory table names
        /// </summary>
        /// <returns></returns>
        private List<string> GetTableList()
        {
            // Lists the names in sqlite_master that match none of the three LIKE patterns. The
            // result serves as the TM table list for export and sync, and as the input to
            // ModifyTableList for terminology names.
            List<string> tableList = new List<string>();
            SQLiteConnection con = _mainForm.GetTMConLite();
            SQLiteCommand com = new SQLiteCommand("SELECT name FROM sqlite_master where name NOT LIKE '%sqlite_%' and name NOT LIKE '%content%' and name NOT LIKE '%_seg%';", con);
            con.Open();
            SQLiteDataReader dr = com.ExecuteReader();

            while (dr.Read())
            {
                tableList.Add(dr["name"].ToString());
            }
            con.Close();
            return tableList;
        }

        /// <summary>
        /// Modifies a list of table names 
        /// </summary>
        /// <param name="tableList"></param>
        /// <returns></returns>
        private List<string> ModifyTableList(List<string> tableList)
        {
            // For each original entry, removes every "TM" from the name and stores the result back
            // in place. Unless that result is "CuCu", it also appends a second name made by
            // dropping the last two characters and prefixing "En". The loop stops at the original
            // count, so appended names are not processed again. Example: ["FrEnTM", "CuCuTM"]
            // becomes ["FrEn", "CuCu", "EnFr"]; "ThaiEnTM" gives "ThaiEn", and the derived
            // "EnThai" is shortened to "EnTh".
            string line;
            int count = tableList.Count;
            for (int i = 0; i < count; i++) // goes through tables
            {
                line = tableList[i].Replace("TM", "");
                tableList[i] = line;

                if (tableList[i] != "CuCu")
                {
                    line = line.Substring(0, line.Length - 2); // remove the last two characters of the lang pair
                    line = "En" + line; // add en to the front of the lang pair
                    if (line == "EnThai")
                        line = "EnTh";
                    tableList.Add(line);
                }
            }

            return tableList;
        }

        //Prepares a data row to be written to disk
        private string GetStringFromDataRow(DataRow row)
        {
            // Prefixes each column with a tab and encodes tabs, CR and LF inside values, then
            // TrimStart removes the first tab. Example: the row (5, "a" tab "b", "c") becomes "5",
            // tab, "a##t##b", tab, "c". TrimStart also strips any leading whitespace of the first
            // value, which for TM rows is the rowid.
            string line = "";
            for (int i = 0; i < row.ItemArray.Length; i++)
            {
                line = line + "\t" + row[i].ToString().Replace("\t", "##t##").Replace("\r", "##r##").Replace("\n", "##n##");
            }
            return line.TrimStart();
        }
        #endregion

        #region sync

        /// <summary>
        /// Synchronize this computer with server databases
        /// </summary>
        /// <param name="worker"></param>
        /// <param name="e"></param>
        private void Synchronize(BackgroundWorker worker, DoWorkEventArgs e)
        {
            // Pushes local data to the server and then pulls server data into the local databases,
            // in four phases that each depend on their check box: local terms out, local TMs out,
            // server terms in and server TMs in. On cancellation, the current phase stops, and
            // each later phase still starts and breaks at its own first check.
            SaveTUItems saveData = new SaveTUItems();
            List<string> tableList = GetTableList();

            // A second GetTableList call is needed because ModifyTableList changes its argument;
            // tableList keeps the TM names.
            List<string> termList = ModifyTableList(GetTableList());
            DataTable dt = new DataTable();
            DataTable compareTable = new DataTable();
            List<TermImportData> termImportList = new List<TermImportData>();
            List<TermImportData> updateTermList = new List<TermImportData>();
            List<TMX> tmList = new List<TMX>();
            TermImportData tid = new TermImportData();
            TMX tmx = new TMX();
            TransferObject.TransferObject to = new TransferObject.TransferObject();
            TransferObject.Term term = new TransferObject.Term();
            TransferObject.TM tm = new TransferObject.TM();

            #region setup env

            // Temp file in the application directory. The TM phase reopens it for each table with
            // overwrite, so it holds only one table's lines at a time.
            string tempFile = System.IO.Path.Combine(_mainForm._appDirectory, "TMSync.txt");
            StreamWriter sw = new StreamWriter(tempFile, false, System.Text.Encoding.UTF8);
            #endregion

            #region Terminology from local to remote
            if (cbTerm.Checked)
            {
                for (int i = 0; i < termList.Count; i++) // goes through tables
                {
                    worker.ReportProgress(0, "Gathering " + termList[i].ToUpper() + " terminology...");
                    dt = GetTermTable(termList[i]);
                    // A fresh list for each table, so each ImportTerms call carries the terms of
                    // one table, each tagged with Tablename.
                    to.TermList = new List<TransferObject.Term>();
                    // Check for cancellation
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        break;
                    }
                    for (int j = 0; j < dt.Rows.Count; j++) // goes through rows of table
                    {
                        term = new TransferObject.Term();
                        // Each text field goes through Utilities.TIN and
                        // XMLUtilities.SanitizeXmlString. Definition, Notes and Source also have
                        // tabs and line breaks encoded as in the file format. Security is sent
                        // empty and Username comes from the settings.
                        term.tErm = XMLUtilities.SanitizeXmlString(Utilities.TIN(dt.Rows[j]["Term"].ToString(), 0));
                        term.Gloss = XMLUtilities.SanitizeXmlString(Utilities.TIN(dt.Rows[j]["Gloss"].ToString(), 0));
                        term.Definition = XMLUtilities.SanitizeXmlString(Utilities.TIN(dt.Rows[j]["Definition"].ToString().Replace("\t", "##t##")
                            .Replace("\r", "##r##").Replace("\n", "##n##"), 0));
                        term.Domain = XMLUtilities.SanitizeXmlString(Utilities.TIN(dt.Rows[j]["Domain"].ToString(), 50));
                        term.Locale = XMLUtilities.SanitizeXmlString(Utilities.TIN(dt.Rows[j]["Locale"].ToString(), 50));
                        term.Project = XMLUtilities.SanitizeXmlString(Utilities.TIN(dt.Rows[j]["Project"].ToString(), 50));
                        term.Pos = XMLUtilities.SanitizeXmlString(Utilities.TIN(dt.Rows[j]["PoS"].ToString(), 10));
                        term.TermType = XMLUtilities.SanitizeXmlString(Utilities.TIN(dt.Rows[j]["TermType"].ToString(), 15));
                        term.Notes = XMLUtilities.SanitizeXmlString(Utilities.TIN(dt.Rows[j]["Notes"].ToString().Replace("\t", "##t##")
                            .Replace("\r", "##r##").Replace("\n", "##n##"), 2000));
                        term.Client = XMLUtilities.SanitizeXmlString(Utilities.TIN(dt.Rows[j]["Client"].ToString(), 200));
                        term.Source = XMLUtilities.SanitizeXmlString(Utilities.TIN(dt.Rows[j]["Source"].ToString()
                            .Replace("\t", "##t##").Replace("\r", "##r##").Replace("\n", "##n##"), 0));
                        term.Username = _settings.UserName;
                        term.SrcLang = dt.Rows[j]["SrcLang"].ToString();
                        term.TarLang = dt.Rows[j]["TarLang"].ToString();
                        term.Tablename = termList[i];
                        term.Security = "";
                        to.TermList.Add(term);
                        // Check for cancellation
                        if (worker.CancellationPending)
                        {
                            e.Cancel = true;
                            break;
                        }
                    }
                    // Tables without rows are not sent.
                    if (to.TermList.Count > 0)
                    {
                        worker.ReportProgress(0, "Sending " + termList[i].ToUpper() + " terminology to server...");
                        _fsRes.ImportTerms(to);
                    }
                }
            }
            #endregion

            string query;
            // dateTime is reused below as the TryParse target for server dates.
            DateTime dateTime = DateTime.Now;

            #region translation memories from local to remote
            if (cbTMs.Checked)
            {
                for (int i = 0; i < tableList.Count; i++) // goes through tables
                {
                    worker.ReportProgress(0, "Gathering " + tableList[i].ToUpper() + " translation memories...");
                    dt = GetTMTable(tableList[i]);
                    // Check for cancellation
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        break;
                    }
                    // The Close in the try block first closes the writer opened during setup and
                    // later the previous table's writer; the empty catch covers a writer that is
                    // already closed.
                    if (dt.Rows.Count > 0)
                    {
                        // create stream file
                        try { sw.Close(); }
                        catch { }
                        sw = new StreamWriter(tempFile, false, System.Text.Encoding.UTF8);

                        for (int j = 0; j < dt.Rows.Count; j++) // goes through rows of table
                        {

                            tm = new TransferObject.TM();
                            tm.Domain = ItemCleanup(dt.Rows[j]["Domain"].ToString());
                            tm.GlobalID = 0;
                            tm.Note = ItemCleanup(dt.Rows[j]["Note"].ToString().Replace("\t", "##t##")
                                .Replace("\r", "##r##").Replace("\n", "##n##"));
                            tm.Project = ItemCleanup(dt.Rows[j]["Project"].ToString());
                            tm.Security = "";
                            tm.Source = ItemCleanup(dt.Rows[j]["Source"].ToString()
                                .Replace("\t", "##t##").Replace("\r", "##r##").Replace("\n", "##n##"));
                            tm.SrcLocale = ItemCleanup(dt.Rows[j]["SrcLocale"].ToString());
                            tm.TableName = tableList[i];
                            tm.Target = ItemCleanup(dt.Rows[j]["Target"].ToString()
                                .Replace("\t", "##t##").Replace("\r", "##r##").Replace("\n", "##n##"));
                            tm.TarLocale = ItemCleanup(dt.Rows[j]["TarLocale"].ToString());
                            tm.Username = _settings.UserName;
                            tm.Client = ItemCleanup(dt.Rows[j]["Client"].ToString());
                            tm.CreationDate = dt.Rows[j]["CreationDate"].ToString();
                            tm.ChangeDate = dt.Rows[j]["ChangeDate"].ToString();
                            tm.PropertyType = ItemCleanup(dt.Rows[j]["PropertyType"].ToString().Replace("\t", "##t##")
                                .Replace("\r", "##r##").Replace("\n", "##n##"));
                            
                            // Write to file
                            sw.WriteLine(tm.TableName + "\t" + tm.Username + "\t" + tm.Source + "\t" + tm.SrcLocale + "\t" +
                                tm.Target + "\t" + tm.TarLocale + "\t" + tm.Client + "\t" + tm.Domain + "\t" + tm.Project + 
                                "\t" + tm.CreationDate + "\t" + tm.ChangeDate + "\t" + tm.PropertyType + "\t" + tm.Note);
                            // Check for cancellation
                            if (worker.CancellationPending)
                            {
                                e.Cancel = true;
                                break;
                            }
                        }
                        sw.Close();
                        // The whole file is read back and sent as to.Query. A read failure shows a
                        // message, and empty text is sent.
                        to.Query = ReadUnicodeText(tempFile, false);
                        worker.ReportProgress(0, "Sending " + tableList[i].ToUpper() + " translation memories to server...");
                        _fsRes.ImportTMs(to, false);
                    }
                }
            }
            #endregion

            #region Terminology from server to local
            if (cbTerm.Checked)
            {
                for (int i = 0; i < termList.Count; i++) // goes through tables
                {
                    worker.ReportProgress(0, "Retrieving " + termList[i].ToUpper() + " terminology from server...");
                    // Check for cancellation
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        break;
                    }
                    // The comparison table comes from the main form's GetManageTerminology for the
                    // full pair name given by LanguageConversion. Each of its rows is looked up in
                    // the local table by Term and Gloss. On a hit the local ID goes into Security,
                    // so UpdateTerms overwrites that local row with the fetched values; on a miss
                    // the row becomes an insert.
                    compareTable = _mainForm.GetManageTerminology(LanguageConversion.GetFullPair(termList[i]));
                    dt = GetTermTable(termList[i]);
                    termImportList = new List<TermImportData>();
                    updateTermList = new List<TermImportData>();
                    for (int j = 0; j < compareTable.Rows.Count; j++) // goes through rows of table
                    {
                        // Check for cancellation
                        if (worker.CancellationPending)
                        {
                            e.Cancel = true;
                            break;
                        }
                        DataRow[] row = dt.Select("Term = '" + Utilities.AppDoubler(compareTable.Rows[j]["Term"].ToString()) +
                            "' and Gloss = '" + Utilities.AppDoubler(compareTable.Rows[j]["Gloss"].ToString()) + "'");
                        if (row.Length > 0)
                        {
                            tid = new TermImportData();
                            tid.Security = row[0]["ID"].ToString();
                            tid.Client = compareTable.Rows[j]["Client"].ToString();
                            tid.Definition = compareTable.Rows[j]["Definition"].ToString();
                            tid.Domain = compareTable.Rows[j]["Domain"].ToString();
                            tid.Gloss = compareTable.Rows[j]["Gloss"].ToString();
                            tid.Locale = compareTable.Rows[j]["Locale"].ToString();
                            tid.Notes = compareTable.Rows[j]["Notes"].ToString();
                            tid.PoS = compareTable.Rows[j]["PoS"].ToString();
                            tid.Project = compareTable.Rows[j]["Project"].ToString();
                            tid.Source = compareTable.Rows[j]["Source"].ToString();
                            tid.SrcLang = compareTable.Rows[j]["SrcLang"].ToString();
                            tid.TarLang = compareTable.Rows[j]["TarLang"].ToString();
                            tid.Term = compareTable.Rows[j]["Term"].ToString();
                            tid.TermType = compareTable.Rows[j]["TermType"].ToString();
                            updateTermList.Add(tid);
                        }
                        else
                        {
                            tid = new TermImportData();
                            tid.Client = compareTable.Rows[j]["Client"].ToString();
                            tid.Definition = compareTable.Rows[j]["Definition"].ToString();
                            tid.Domain = compareTable.Rows[j]["Domain"].ToString();
                            tid.Gloss = compareTable.Rows[j]["Gloss"].ToString();
                            tid.Locale = compareTable.Rows[j]["Locale"].ToString();
                            tid.Notes = compareTable.Rows[j]["Notes"].ToString();
                            tid.PoS = compareTable.Rows[j]["PoS"].ToString();
                            tid.Project = compareTable.Rows[j]["Project"].ToString();
                            tid.Source = compareTable.Rows[j]["Source"].ToString();
                            tid.SrcLang = compareTable.Rows[j]["SrcLang"].ToString();
                            tid.TarLang = compareTable.Rows[j]["TarLang"].ToString();
                            tid.Term = compareTable.Rows[j]["Term"].ToString();
                            tid.TermType = compareTable.Rows[j]["TermType"].ToString();
                            termImportList.Add(tid);
                        }


                    }
                    // Inserts run before updates, and each one is skipped once cancellation is
                    // pending.
                    if (termImportList.Count > 0 || updateTermList.Count > 0)
                    {
                        worker.ReportProgress(0, "Merging " + termList[i].ToUpper() + " terminology...");
                        if (!worker.CancellationPending)
                            InsertTerms(termImportList, termList[i], worker);
                        if (!worker.CancellationPending)
                            UpdateTerms(updateTermList, termList[i], worker);
                    }
                }
            }
            #endregion

            #region translation memories from server to local
            if (cbTMs.Checked)
            {
                for (int i = 0; i < tableList.Count; i++) // goes through tables
                {
                    // Asks only for rows whose username equals this user's name, passed through
                    // Utilities.AppDoubler inside single quotes; string.Format then places the
                    // table name at {0}.
                    query = "SELECT * FROM {0} where username = '" + Utilities.AppDoubler(_settings.UserName) + "'";
                    query = string.Format(query, tableList[i]);
                    worker.ReportProgress(0, "Retrieving " + tableList[i].ToUpper() + " from server...");

                    #region import entries from server

                    // A null result skips the table. Cancellation is checked only after this call
                    // returns.
                    DataTable tmpTable = _fsRes.GetTMDataTable(query);

                    tmList = new List<TMX>();
                    // Check for cancellation
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        break;
                    }
                    if (tmpTable != null)
                    {
                        for (int j = 0; j < tmpTable.Rows.Count; j++) // goes through rows of table
                        {
                            tmx = new TMX();
                            // When the server value does not parse, TryParse leaves dateTime at
                            // DateTime.MinValue, and the unit is stored with the time of saving.
                            DateTime.TryParse(tmpTable.Rows[j]["ChangeDate"].ToString(), out dateTime);
                            tmx.ChangeDate = dateTime;
                            tmx.Client = tmpTable.Rows[j]["Client"].ToString();
                            DateTime.TryParse(tmpTable.Rows[j]["CreationDate"].ToString(), out dateTime);
                            tmx.CreationDate = dateTime;
                            // CreationID is copied from the fetched row along with the other
                            // fields.
                            tmx.CreationID = tmpTable.Rows[j]["CreationID"].ToString();
                            tmx.Domain = tmpTable.Rows[j]["Domain"].ToString();
                            tmx.Note = tmpTable.Rows[j]["Note"].ToString();
                            // Pair is the table name, so the row is looked up as one of a stored table.
                            tmx.Pair = tableList[i];
                            tmx.Project = tmpTable.Rows[j]["Project"].ToString();
                            tmx.PropertyType = tmpTable.Rows[j]["PropertyType"].ToString();
                            tmx.Source = tmpTable.Rows[j]["Source"].ToString();
                            tmx.SrcLocale = tmpTable.Rows[j]["SrcLocale"].ToString();
                            tmx.Target = tmpTable.Rows[j]["Target"].ToString();
                            tmx.TarLocale = tmpTable.Rows[j]["TarLocale"].ToString();
                            tmList.Add(tmx);
                            // Check for cancellation
                            if (worker.CancellationPending)
                            {
                                e.Cancel = true;
                                break;
                            }
                        }
                        if (tmList.Count > 0)
                        {
                            worker.ReportProgress(0, "Merging " + tableList[i].ToUpper() + " translation memories...");
                            if (!worker.CancellationPending)
                            {
                                // The batch is saved through the main form's
                                // SaveTMsBackgroundMethod with a null first argument and the same
                                // three flags as the file import.
                                saveData = new SaveTUItems();
                                saveData.UpdateList = null;
                                saveData.TmList = tmList;
                                saveData.RunUnlocked = true;
                                saveData.MergeDuplicate = true;
                                saveData.CheckExisting = true;
                                _mainForm.SaveTMsBackgroundMethod(null, saveData);
                            }
                        }
                    }
                    #endregion
                }
            }
            #endregion

            // Closes whichever writer is current; errors here are ignored.
            try { sw.Close(); }
            catch { }
        }
        #endregion

        #region data maintainence
        /// <summary>
        /// Insert into a terminology database table
        /// </summary>
        /// <param name="termList"></param>
        /// <param name="tableName"></param>
        /// <param name="worker"></param>
        private void InsertTerms(List<TermImportData> termList, string tableName, System.ComponentModel.BackgroundWorker worker)
        {
            // Inserts each term into the named SQL Server Compact table inside one transaction,
            // with UserName stored as the literal '10000'. A row that throws is skipped and the
            // others still commit, and cancellation ends the loop while inserted rows are still
            // committed. The table name is bracket-quoted because it cannot be a parameter.
            SqlCeConnection con = _mainForm.GetTermConCE();
            SqlCeCommand com = null;
            con.Open();
            SqlCeTransaction tran = con.BeginTransaction();
            worker.ReportProgress(0, "Updating database...");
            foreach (TermImportData term in termList)
            {
                if (worker.CancellationPending)
                {
                    break;
                }
                try
                {
                    com = new SqlCeCommand("INSERT into " + QuoteCeIdentifier(tableName) +
                        " (Term, Gloss, Definition, UserName, Locale, Domain, Project, PoS, TermType, Client, Source, Notes, SrcLang, TarLang) " +
                        "values (@term, @gloss, @definition, '10000', @locale, @domain, @project, @pos, @termtype, @client, @source, @notes, @srclang, @tarlang)", con);
                    com.Parameters.AddWithValue("@term", term.Term);
                    com.Parameters.AddWithValue("@gloss", term.Gloss);
                    com.Parameters.AddWithValue("@definition", term.Definition);
                    com.Parameters.AddWithValue("@locale", term.Locale);
                    com.Parameters.AddWithValue("@domain", term.Domain);
                    com.Parameters.AddWithValue("@project", term.Project);
                    com.Parameters.AddWithValue("@pos", term.PoS);
                    com.Parameters.AddWithValue("@termtype", term.TermType);
                    com.Parameters.AddWithValue("@client", term.Client);
                    com.Parameters.AddWithValue("@source", term.Source);
                    com.Parameters.AddWithValue("@notes", term.Notes);
                    com.Parameters.AddWithValue("@srclang", term.SrcLang);
                    com.Parameters.AddWithValue("@tarlang", term.TarLang);
                    com.ExecuteNonQuery();
                }
                catch { System.Console.Write("Error"); }
            }
            tran.Commit();
            con.Close();
        }

        /// <summary>
        /// Update a terminology database table
        /// </summary>
        /// <param name="termList"></param>
        /// <param name="tableName"></param>
        /// <param name="worker"></param>
        private void UpdateTerms(List<TermImportData> termList, string tableName, System.ComponentModel.BackgroundWorker worker)
        {
            // Overwrites local rows by ID, using the Security value that ImportData and
            // Synchronize set from the Term/Gloss match. It follows the same transaction, skip and
            // cancellation rules as InsertTerms. The parsed integer is written directly into the
            // WHERE clause, so Security "17" gives WHERE ID = 17.
            SqlCeConnection con = _mainForm.GetTermConCE();
            SqlCeCommand com = null;
            con.Open();
            SqlCeTransaction tran = con.BeginTransaction();
            int id = -1;
            foreach (TermImportData term in termList)
            {
                if (worker.CancellationPending)
                {
                    break;
                }
                try
                {
                    id = -1;
                    int.TryParse(term.Security, out id);
                    if (id > -1)
                    {
                        com = new SqlCeCommand("UPDATE " + QuoteCeIdentifier(tableName) +
                           " SET Term = @term, Gloss = @gloss, Definition = @definition, UserName = 10000, Locale = @locale, Domain = @domain, Project = @project, PoS = @pos, TermType = @termtype, Client = @client, Source = @source," +
                           "Notes = @notes, SrcLang = @srclang, TarLang = @tarlang WHERE ID = " + id + "", con);
                        com.Parameters.AddWithValue("@term", term.Term);
                        com.Parameters.AddWithValue("@gloss", term.Gloss);
                        com.Parameters.AddWithValue("@definition", term.Definition);
                        com.Parameters.AddWithValue("@locale", term.Locale);
                        com.Parameters.AddWithValue("@domain", term.Domain);
                        com.Parameters.AddWithValue("@project", term.Project);
                        com.Parameters.AddWithValue("@pos", term.PoS);
                        com.Parameters.AddWithValue("@termtype", term.TermType);
                        com.Parameters.AddWithValue("@client", term.Client);
                        com.Parameters.AddWithValue("@source", term.Source);
                        com.Parameters.AddWithValue("@notes", term.Notes);
                        com.Parameters.AddWithValue("@srclang", term.SrcLang);
                        com.Parameters.AddWithValue("@tarlang", term.TarLang);
                        com.ExecuteNonQuery();
                    }
                }
                catch { System.Console.Write("Error"); }
            }
            tran.Commit();
            con.Close();
        }
        #endregion

        #region other methods
        /// <summary>
        /// Reads the whole file, detecting its encoding from a byte order mark. On failure it shows
        /// a message, told apart by searching the exception text for OutOfMemoryException, and
        /// returns an empty string.
        /// </summary>
        public string ReadUnicodeText(string filename, bool prompt)
        {
            string text = "";
            try
            {
                StreamReader reader = new StreamReader(filename, true);
                text = reader.ReadToEnd();
                reader.Close();
                reader.Dispose();
            }
            catch (Exception ex)
            {
                if (ex.ToString().Contains("System.OutOfMemoryException")) MessageBox.Show(Form.ActiveForm ?? this, "This file is too large and cannot be opened.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                else MessageBox.Show(Form.ActiveForm ?? this, "Unable to open file.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            return text;
        }

        /// <summary>
        /// Turns null into an empty string before SanitizeXmlString is called on it.
        /// </summary>
        private string ItemCleanup(string text)
        {
            if(text == null)
                text = "";
            text = XMLUtilities.SanitizeXmlString(text);
            return text;
        }

        /// <summary>
        /// Example: a]b becomes [a]]b], and null gives [].
        /// </summary>
        private static string QuoteCeIdentifier(string name)
        {
            return "[" + (name ?? "").Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Example: a"b becomes "a""b" wrapped in double quotes, and null gives a pair of double
        /// quotes.
        /// </summary>
        private static string QuoteLiteIdentifier(string name)
        {
            return "\"" + (name ?? "").Replace("\"", "\"\"") + "\"";
        }
        #endregion

        #region database methods
        /// <summary>
        /// Get a translation memory table
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        private DataTable GetTMTable(string tableName)
        {
            DataTable dtFinal = new DataTable();
            SQLiteConnection con = _mainForm.GetTMConLite();

            SQLiteCommand com = null;
            SQLiteDataAdapter da = new SQLiteDataAdapter();
            // RowID is selected first, so column 0 of every exported TM row is the SQLite rowid,
            // which GetTMXFromLine skips. The DataTable is named after the
            // table so ExportData can write dt.TableName as the header line.
            string query = string.Format("Select RowID, * from {0}", QuoteLiteIdentifier(tableName));
            // Any query error is swallowed, and the result is a DataTable with no rows, which
            // ExportData and Synchronize skip through their row-count checks.
            try
            {
                com = new SQLiteCommand(query, con);
                da.SelectCommand = com;
                dtFinal = new DataTable(tableName);
                da.Fill(dtFinal);
            }
            catch (Exception)
            {
                System.Console.Write("Error");
            }
            return dtFinal;
        }

        /// <summary>
        /// Get a terminology table
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        private DataTable GetTermTable(string tableName)
        {
            // Same pattern against SQL Server Compact. All columns are selected, so exported lines
            // follow the table's own column order and the ID column is available for Term/Gloss
            // matching; a table that cannot be read gives an empty DataTable.
            DataTable dtFinal = new DataTable();
            SqlCeConnection con = _mainForm.GetTermConCE();

            SqlCeCommand com = null;
            SqlCeDataAdapter da = new SqlCeDataAdapter();
            string query = string.Format("Select * from {0}", QuoteCeIdentifier(tableName));
            try
            {
                com = new SqlCeCommand(query, con);
                da.SelectCommand = com;
                dtFinal = new DataTable(tableName);
                da.Fill(dtFinal);
            }
            catch { System.Console.Write("Error"); }
            return dtFinal;
        }
        #endregion
    }
}
