/*
 * Checks a web service for patches newer than a given version, downloads them on a background
 * worker, and then tells the main form whether a patch can be installed. The constructor parses
 * the version, shows the form and starts the worker. DownloadUpdates gets the list, writes the
 * release notes and saves each file, while ProgressChanged updates the label and bar on the UI
 * thread. RunWorkerCompleted sets Form1's _installPatch flag from the outcome, and treats an empty
 * update list the same as a cancellation. Manual mode opens the window normally and reports
 * results to the user; otherwise the window stays minimized.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Web;
using System.Windows.Forms;

namespace Fluency
{
    public partial class FluencyUpdateDownloader : Form
    {
        private int _major = 0;
        private int _minor = 0;
        private int _build = 0;
        /// <summary>
        /// The constructor reads only three version parts, so this stays 0 when sent to the
        /// service.
        /// </summary>
        private int _revision = 0;
        private Form1 _mainForm;
        private ProductUpdates _updates;
        private bool _manualInstall = false;

        public FluencyUpdateDownloader(Form1 mainForm, string[] version, bool manualInstall)
            : base()
        {
            InitializeComponent();

            lblStatus.Text = "Checking for updates...";

            if (manualInstall)
            {
                _manualInstall = true;
                this.WindowState = FormWindowState.Normal;
            }

            this.Show();
            // The worker is cancelled on application exit so the download loop stops between
            // files.
            Application.ApplicationExit += new EventHandler(Application_ApplicationExit);

            _mainForm = mainForm;
            // The array needs at least three entries; a part that fails to parse leaves its field
            // at 0.
            Int32.TryParse(version[0].ToString(), out _major);
            Int32.TryParse(version[1].ToString(), out _minor);
            Int32.TryParse(version[2].ToString(), out _build);
            GetUpdates();
        }

        private void Application_ApplicationExit(object sender, EventArgs e)
        {
            backgroundPatchDownloader.CancelAsync();
        }

        private void GetUpdates()
        {
            this.backgroundPatchDownloader.RunWorkerAsync();
        }

        public void Cancel()
        {
            try
            {
                lblStatus.Text = "Stopping updates...";
                backgroundPatchDownloader.CancelAsync();
                this.Close();
            }
            catch { }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                lblStatus.Text = "Stopping updates...";
                backgroundPatchDownloader.CancelAsync();
                this.Close();
            }
            catch { }
        }

        private void backgroundPatchDownloader_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            this.DownloadUpdates(sender, worker, e);
        }

        void backgroundPatchDownloader_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState != null)
            {
                try
                {
                    // The worker sends 56 only once, with an empty string, to switch the label;
                    // any other non-null state is taken as the file count, and a string state
                    // fails the cast and is ignored.
                    if (e.ProgressPercentage == 56)
                        lblStatus.Text = "Downloading updates...";
                    else
                        pbUpdates.Maximum = (int)e.UserState;
                }
                catch { }
            }
            try
            {
                // The offset keeps the bar one step ahead: with 3 files the Maximum is 3, and the
                // loop's reports of 0, 1 and 2 give values 1, 2 and 3. A value above Maximum
                // throws and is ignored.
                pbUpdates.Value = 1 + e.ProgressPercentage;
            }
            catch { }
            this.Update();
        }

        void backgroundPatchDownloader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Cancelled covers a user cancel, an empty update list, and a file reply that was too
            // short.
            if (e.Cancelled)
            {
                _mainForm._installPatch = false;
                if (_manualInstall)
                MessageBox.Show((Form.ActiveForm ?? this), "No new updates found.", "Update Status", MessageBoxButtons.OK, MessageBoxIcon.Information);
                try { Close(); }
                catch { }
            }
            else
            {
                // An exception thrown in DoWork, including one rethrown by WriteOutFile, arrives
                // here.
                if (e.Error != null)
                {
                    _mainForm._installPatch = false;
                    try { Close(); }
                    catch { }
                }
                else
                {
                    _mainForm._installPatch = true;
                    if (_manualInstall)
                        _mainForm.IntializeManualUpdate();

                    try { Close(); }
                    catch { }
                }
            }
        }

        private void DownloadUpdates(object sender, BackgroundWorker worker, DoWorkEventArgs e)
        {
            WSServices services = new WSServices();
            // This runs on the worker thread and reads the main form's fields directly.
            _updates = services.GetUpdateList((int)_mainForm._product, _major, _minor, _build, _revision);
            if (_updates != null && _updates.PatchFiles != null && _updates.PatchFiles.Count > 0)
            {
                worker.ReportProgress(56, "");
                worker.ReportProgress(0, _updates.PatchFiles.Count);
                worker.ReportProgress(0, _updates.Notes);
                WriteOutNotes(_updates.Notes);

                if (_updates.Critical)
                {
                    // The main form's flag is set here, before any file is downloaded.
                    _mainForm._deleteConfig = true;
                }

                worker.ReportProgress(1);

                byte[] data = new byte[1];
                for (int i = 0; i < _updates.PatchFiles.Count; i++)
                {
                    if (!worker.CancellationPending)
                    {
                        data = services.GetFileUpdate(_updates.PatchFiles[i].Length);
                        // A reply under five bytes sets the cancel flag. Nothing later clears it,
                        // so the run completes as cancelled even if later files are written.
                        if (data.Length < 5)
                            e.Cancel = true;
                    }

                    if (!worker.CancellationPending && data.Length > 5)
                    {
                        WriteOutFile(_updates.PatchFiles[i].Word, data);
                    }

                    worker.ReportProgress(i);
                    if (worker.CancellationPending)
                    {
                        break;
                    }
                }

                // If a user cancel is pending, the run is marked cancelled; otherwise a result is
                // stored.
                if (worker.CancellationPending)
                    e.Cancel = true;
                else
                    e.Result = true;
            }
            else
            {
                e.Cancel = true;
            }
        }
        
        private void WriteOutFile(string filename,
            byte[] data)
        {
            string path = "";
            // The name check ignores case. The installer goes next to the executable, and every
            // other file goes to a Patches folder in the parent of the local app-data path.
            if (filename.ToLower() != "patchinstaller.exe")
                path = Path.Combine(Path.GetDirectoryName(Application.LocalUserAppDataPath), "Patches");
            else
                path = Path.GetDirectoryName(Application.ExecutablePath);

			string baseFolder = Path.GetFullPath(path);
			// The trailing separator stops the prefix test from matching a sibling folder, such as
			// Patches2 for Patches.
			if (!baseFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
				baseFolder += Path.DirectorySeparatorChar;

			path = Path.GetFullPath(Path.Combine(path,filename));
			// A name that resolves outside the base folder, for example through "..", is skipped
			// with no error.
			if (!path.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase))
				return;
			
			// The name may hold subfolders, so the target folder is created as needed.
			if (!Directory.Exists(Path.GetDirectoryName(path)))
			{
				Directory.CreateDirectory(Path.GetDirectoryName(path));
			}
            try
            {
                filename = path;
                // FileMode.Create replaces any earlier copy of the file.
                FileStream outFile = new FileStream(
                    filename,
                    FileMode.Create,
                    FileAccess.ReadWrite);
                BinaryWriter outWriter = new BinaryWriter(outFile);
                outWriter.Write(data);
                outWriter.Close();
                outFile.Close();
                FilePermissions.SetAccess(filename);
            }
            catch { throw; }
        }

        private void WriteOutNotes(
           string notes)
        {
            try
            {
                // Each run overwrites UpdateNotes.txt in the executable's folder, and write
                // failures are ignored.
                StreamWriter outFile = new StreamWriter(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "UpdateNotes.txt")
                    , false, Encoding.UTF8);
                outFile.Write(notes);
                outFile.Close();
            }
            catch { }
        }
    }
}
