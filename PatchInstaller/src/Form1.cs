/*
 * Installs downloaded patch files for the main application and then exits. At startup it works out
 * the per-user data folder, deletes leftover VirtualStore copies of it and starts a
 * BackgroundWorker. The worker waits for the application's process to end, then copies the Patches
 * folder over the install folder, trying up to four times. Progress goes to the UI as a file count
 * (the bar maximum), a file index (the bar value) or status text. After a successful copy the
 * Patches folder is deleted; every outcome closes the form, which ends Main.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Security.AccessControl;
using System.Threading;
using System.Windows.Forms;


namespace PatchInstaller
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }

    public partial class Form1 : Form
    {
        /// <summary>
        /// LocalUserAppDataPath is normally
        /// ...\AppData\Local\&lt;company&gt;\&lt;product&gt;\&lt;version&gt;, so GetDirectoryName
        /// drops the version folder and leaves the installer's own company\product folder.
        /// </summary>
        private string _path = System.IO.Path.GetDirectoryName(Application.LocalUserAppDataPath);

        /// <summary>
        /// Order matters here: _path must be rewritten before RemoveGhostFiles and the worker use
        /// it.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            // Shows the form before the constructor returns, so the window appears before the
            // folder cleanup, which may take some time, finishes.
            Show();
            _path = System.IO.Path.Combine(_path, "");
            // Swaps this installer's product and company folder names for those of the main
            // application, so _path points at the application's per-user data folder, where
            // CopyFiles and DeleteUpdates look for Patches.
            _path = _path.Replace("PatchInstaller", "Fluency");
            _path = _path.Replace("EvsaVio Translation", "EvsaVio");

            // remove the ghost files
            RemoveGhostFiles();

            updatesBackgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Deletes the vendor folder under the Windows VirtualStore (where file virtualization
        /// redirects writes to protected folders) in Local, then the same relative path under
        /// Roaming. If _path has no AppData\Local segment, nothing is deleted.
        /// </summary>
        private void RemoveGhostFiles()
        {
            string path = _path;

            // first truncate the path
            string tp = "AppData\\Local";
            int i = path.IndexOf(tp, 0);
            if (i > -1)
            {
                // now we found the main folder
                path = path.Substring(0, i + (tp.Length));
                path = System.IO.Path.Combine(path, @"VirtualStore\EvsaVio");
                // Any failure, such as a locked file, is ignored, and the Roaming delete is
                // skipped if the Local delete throws.
                try
                {
                    if (Directory.Exists(path))
                    {
                        Directory.Delete(path, true);
                    }
                // The VirtualStore folder sits in the path, so this targets
                // AppData\Roaming\VirtualStore\..., not the Roaming data folder itself.
                path = path.Replace(@"AppData\Local", @"AppData\Roaming");
                    if (Directory.Exists(path))
                    {
                        Directory.Delete(path, true);
                    }
                }
                catch
                {
                }
            }
        }

        #region "Updates"


        /// <summary>
        /// Runs on the worker thread. It must not touch controls, so all UI updates go through
        /// ReportProgress.
        /// </summary>
        private void updatesBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            InstallUpdates(worker, e);
        }

        /// <summary>
        /// Runs on the UI thread. The user state is either an int (a new bar maximum) or a string
        /// (status text). Casting a string to int throws, and the catch then shows it as the label
        /// instead. For example, ReportProgress(0, 12) sets Maximum to 12, and each later
        /// ReportProgress(i) moves the bar to file i.
        /// </summary>
        private void updatesBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState != null)
            {
                try
                {
                 pbUpdates.Maximum = (int)e.UserState;
                }
                catch
                {
                    lblStatus.Text = (string)e.UserState;
                }
            }
            pbUpdates.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// e.Result is read only when the work was not cancelled; InstallUpdates sets it in every
        /// other case.
        /// </summary>
        private void updatesBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                Close();
                return;
            }
            else if ((bool)e.Result)
            {
                // Removes the Patches folder only after a successful copy. After a failure it
                // stays in place, so a later run can apply it again.
                DeleteUpdates();
                Close();
                return;
            }
            else if (!(bool)e.Result)
            {
                // Any failed copy shows this message, including failures that have nothing to do
                // with the process check.
                System.Windows.Forms.MessageBox.Show("Unable to copy Fluency updates because Fluency is still running.");
                Close();
                return;
            }
        }

        /// <summary>
        /// Waits for the application to exit, then makes up to four copy attempts. Each attempt
        /// runs only if the process is gone at that moment, and each attempt copies every file
        /// again.
        /// </summary>
        private void InstallUpdates(BackgroundWorker worker, DoWorkEventArgs e)
        {
            bool success = false;

            int iWait = 0;
            // Polls every 100 ms, for at most 300 × 100 ms = 30 seconds, and stops early on
            // cancellation.
            while (CheckFluencyOpen() && iWait < 300 && !worker.CancellationPending)
            {
                iWait++;
                System.Threading.Thread.Sleep(100);
            }

            if (!CheckFluencyOpen())
            {
                success = CopyFiles(worker, e);
            }

            // Retries after 100, 300 and 300 ms give files that are still locked after the process
            // has exited a short time to be released.
            if (!success)
            {
                System.Threading.Thread.Sleep(100);
                if (!CheckFluencyOpen())
                {
                    success = CopyFiles(worker, e);
                }
            }

            if (!success)
            {
                System.Threading.Thread.Sleep(300);
                if (!CheckFluencyOpen())
                {
                    success = CopyFiles(worker, e);
                }
            }

            if (!success)
            {
                System.Threading.Thread.Sleep(300);
                if (!CheckFluencyOpen())
                {
                    success = CopyFiles(worker, e);
                }
            }

            //If there was no cancellation. Indicate if the updates were a success
            if (worker.CancellationPending)
            {
                e.Cancel = true;
            }
            else
            {
                if (success)
                {
                    e.Result = true;
                }
                else
                {
                    e.Result = false;
                }
            }
        }

        /// <summary>
        /// Compares lower-cased process names. ProcessName has no .exe extension, so only the exact
        /// name matches, case-insensitively.
        /// </summary>
        private bool CheckFluencyOpen()
        {
            // if a process is running, stop here.
            foreach (Process prs in Process.GetProcesses())
            {
                string strName = String.Empty;
                try { strName = prs.ProcessName.ToLower(); } catch (InvalidOperationException) { } // it ended after the list was taken
                if (strName == "fluency")
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Copies the top-level files of the patch folder into the install folder, then the files
        /// of each known subfolder into the matching subfolder, which is created if needed.
        /// Existing files are overwritten. Subfolders are not searched recursively. Cancellation is
        /// checked only before each folder starts. An exception stops all remaining folders and
        /// makes the result false.
        /// </summary>
        private bool CopyFiles(BackgroundWorker worker, DoWorkEventArgs e)
        {
            string strPath = GetTargetDirectory();

            string strUpdateDir = System.IO.Path.Combine(_path, "Patches");
            string strFromDir = String.Empty;
            string strToDir = String.Empty;
            bool bSuccess = true;

            worker.ReportProgress(0, "Copying updated files...");

            // Falls back to a Patches folder beside this installer's executable when the per-user
            // data folder has none.
            if (!System.IO.Directory.Exists(strUpdateDir))
            {
                strUpdateDir = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), "Patches");
            }
            try
            {
                // application folder
                if (System.IO.Directory.Exists(strUpdateDir) && !worker.CancellationPending)
                {
                    System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(strUpdateDir);
                    System.IO.FileInfo[] rgFiles = di.GetFiles();

                    // Before each folder's loop, the file count becomes the progress bar maximum
                    // and the indices 0 to count−1 move the bar.
                    worker.ReportProgress(0, rgFiles.Length);
                    for (int i = 0; i < rgFiles.Length; i++)
                    {
                        strFromDir = System.IO.Path.Combine(strUpdateDir, rgFiles[i].Name);
                        strToDir = System.IO.Path.Combine(strPath, rgFiles[i].Name);
                        worker.ReportProgress(i);
                        System.IO.File.Copy(strFromDir, strToDir, true);
                        if (!SetAccess(strToDir))
                        {
                            bSuccess = false;
                        }
                    }
                }

                // help files
                if (System.IO.Directory.Exists(System.IO.Path.Combine(strUpdateDir, "Help")) && !worker.CancellationPending)
                {
                    System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(System.IO.Path.Combine(strUpdateDir, "Help"));
                    System.IO.Directory.CreateDirectory(System.IO.Path.Combine(strPath, "Help"));
                    System.IO.FileInfo[] rgFiles = di.GetFiles();
                    worker.ReportProgress(0, rgFiles.Length);
                    for (int i = 0; i < rgFiles.Length; i++)
                    {
                        strFromDir = System.IO.Path.Combine(System.IO.Path.Combine(strUpdateDir, "Help"), rgFiles[i].Name);
                        strToDir = System.IO.Path.Combine(System.IO.Path.Combine(strPath, "Help"), rgFiles[i].Name);
                        worker.ReportProgress(i);
                        System.IO.File.Copy(strFromDir, strToDir, true);
                        if (!SetAccess(strToDir))
                        {
                            bSuccess = false;
                        }
                    }
                }

                // databases
                if (System.IO.Directory.Exists(System.IO.Path.Combine(strUpdateDir, "DB")) && !worker.CancellationPending)
                {
                    System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(System.IO.Path.Combine(strUpdateDir, "DB"));
                    System.IO.Directory.CreateDirectory(System.IO.Path.Combine(strPath, "DB"));
                    System.IO.FileInfo[] rgFiles = di.GetFiles();
                    worker.ReportProgress(0, rgFiles.Length);
                    for (int i = 0; i < rgFiles.Length; i++)
                    {
                        strFromDir = System.IO.Path.Combine(System.IO.Path.Combine(strUpdateDir, "DB"), rgFiles[i].Name);
                        strToDir = System.IO.Path.Combine(System.IO.Path.Combine(strPath, "DB"), rgFiles[i].Name);
                        worker.ReportProgress(i);
                        System.IO.File.Copy(strFromDir, strToDir, true);
                        if (!SetAccess(strToDir, true))
                        {
                            bSuccess = false;
                        }
                    }
                }

                // WP Macros
                if (System.IO.Directory.Exists(System.IO.Path.Combine(strUpdateDir, "WordPerfect")) && !worker.CancellationPending)
                {
                    System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(System.IO.Path.Combine(strUpdateDir, "WordPerfect"));
                    System.IO.Directory.CreateDirectory(System.IO.Path.Combine(strPath, "WordPerfect"));
                    System.IO.FileInfo[] rgFiles = di.GetFiles();
                    worker.ReportProgress(0, rgFiles.Length);
                    for (int i = 0; i < rgFiles.Length; i++)
                    {
                        strFromDir = System.IO.Path.Combine(System.IO.Path.Combine(strUpdateDir, "WordPerfect"), rgFiles[i].Name);
                        strToDir = System.IO.Path.Combine(System.IO.Path.Combine(strPath, "WordPerfect"), rgFiles[i].Name);
                        worker.ReportProgress(i);
                        System.IO.File.Copy(strFromDir, strToDir, true);
                        if (!SetAccess(strToDir))
                        {
                            bSuccess = false;
                        }
                    }
                }

                // tesseract data files
                if (System.IO.Directory.Exists(System.IO.Path.Combine(strUpdateDir, @"SuiteTools\tessdata")) && !worker.CancellationPending)
                {
                    System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(System.IO.Path.Combine(strUpdateDir, @"SuiteTools\tessdata"));
                    System.IO.Directory.CreateDirectory(System.IO.Path.Combine(strPath, @"SuiteTools\tessdata"));
                    System.IO.FileInfo[] rgFiles = di.GetFiles();
                    worker.ReportProgress(0, rgFiles.Length);
                    for (int i = 0; i < rgFiles.Length; i++)
                    {
                        strFromDir = System.IO.Path.Combine(System.IO.Path.Combine(strUpdateDir, @"SuiteTools\tessdata"), rgFiles[i].Name);
                        strToDir = System.IO.Path.Combine(System.IO.Path.Combine(strPath, @"SuiteTools\tessdata"), rgFiles[i].Name);
                        worker.ReportProgress(i);
                        System.IO.File.Copy(strFromDir, strToDir, true);
                        if (!SetAccess(strToDir))
                        {
                            bSuccess = false;
                        }
                    }
                }

                // SuiteTools files
                if (System.IO.Directory.Exists(System.IO.Path.Combine(strUpdateDir, "SuiteTools")) && !worker.CancellationPending)
                {
                    System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(System.IO.Path.Combine(strUpdateDir, "SuiteTools"));
                    System.IO.Directory.CreateDirectory(System.IO.Path.Combine(strPath, "SuiteTools"));
                    System.IO.FileInfo[] rgFiles = di.GetFiles();
                    worker.ReportProgress(0, rgFiles.Length);
                    for (int i = 0; i < rgFiles.Length; i++)
                    {
                        strFromDir = System.IO.Path.Combine(System.IO.Path.Combine(strUpdateDir, "SuiteTools"), rgFiles[i].Name);
                        strToDir = System.IO.Path.Combine(System.IO.Path.Combine(strPath, "SuiteTools"), rgFiles[i].Name);
                        worker.ReportProgress(i);
                        System.IO.File.Copy(strFromDir, strToDir, true);
                        if (!SetAccess(strToDir))
                        {
                            bSuccess = false;
                        }
                    }
                }

                // spellcheck data
                if (System.IO.Directory.Exists(System.IO.Path.Combine(strUpdateDir, @"SpellCheck\Data")) && !worker.CancellationPending)
                {
                    System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(System.IO.Path.Combine(strUpdateDir, @"SpellCheck\Data"));
                    System.IO.Directory.CreateDirectory(System.IO.Path.Combine(strPath, @"SpellCheck\Data"));
                    System.IO.FileInfo[] rgFiles = di.GetFiles();
                    worker.ReportProgress(0, rgFiles.Length);
                    for (int i = 0; i < rgFiles.Length; i++)
                    {
                        strFromDir = System.IO.Path.Combine(System.IO.Path.Combine(strUpdateDir, @"SpellCheck\Data"), rgFiles[i].Name);
                        strToDir = System.IO.Path.Combine(System.IO.Path.Combine(strPath, @"SpellCheck\Data"), rgFiles[i].Name);
                        worker.ReportProgress(i);
                        System.IO.File.Copy(strFromDir, strToDir, true);
                        if (!SetAccess(strToDir, true))
                        {
                            bSuccess = false;
                        }
                    }
                }

                // SpellCheck files
                if (System.IO.Directory.Exists(System.IO.Path.Combine(strUpdateDir, "SpellCheck")) && !worker.CancellationPending)
                {
                    System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(System.IO.Path.Combine(strUpdateDir, "SpellCheck"));
                    System.IO.Directory.CreateDirectory(System.IO.Path.Combine(strPath, "SpellCheck"));
                    System.IO.FileInfo[] rgFiles = di.GetFiles();
                    worker.ReportProgress(0, rgFiles.Length);
                    for (int i = 0; i < rgFiles.Length; i++)
                    {
                        strFromDir = System.IO.Path.Combine(System.IO.Path.Combine(strUpdateDir, "SpellCheck"), rgFiles[i].Name);
                        strToDir = System.IO.Path.Combine(System.IO.Path.Combine(strPath, "SpellCheck"), rgFiles[i].Name);
                        worker.ReportProgress(i);
                        System.IO.File.Copy(strFromDir, strToDir, true);
                        if (!SetAccess(strToDir))
                        {
                            bSuccess = false;
                        }
                    }
                }

                // Publisher files
                if (System.IO.Directory.Exists(System.IO.Path.Combine(strUpdateDir, "Publisher")) && !worker.CancellationPending)
                {
                    System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(System.IO.Path.Combine(strUpdateDir, "Publisher"));
                    System.IO.Directory.CreateDirectory(System.IO.Path.Combine(strPath, "Publisher"));
                    System.IO.FileInfo[] rgFiles = di.GetFiles();
                    worker.ReportProgress(0, rgFiles.Length);
                    for (int i = 0; i < rgFiles.Length; i++)
                    {
                        strFromDir = System.IO.Path.Combine(System.IO.Path.Combine(strUpdateDir, "Publisher"), rgFiles[i].Name);
                        strToDir = System.IO.Path.Combine(System.IO.Path.Combine(strPath, "Publisher"), rgFiles[i].Name);
                        worker.ReportProgress(i);
                        System.IO.File.Copy(strFromDir, strToDir, true);
                        if (!SetAccess(strToDir))
                        {
                            bSuccess = false;
                        }
                    }
                }

            }
            catch
            {
                bSuccess = false;
            }

            return bSuccess;
        }

        /// <summary>
        /// Deletes the whole per-user Patches folder; errors are ignored. The fallback Patches
        /// folder beside the executable is not removed here.
        /// </summary>
        private void DeleteUpdates()
        {
            string strUpdateDir = System.IO.Path.Combine(_path, "Patches");

            //Delete the Patches Folder
            try
            {
                Directory.Delete(strUpdateDir, true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// The first of four fixed install locations that holds the application executable wins;
        /// otherwise the folder of this installer is used. The trailing backslash on the fixed
        /// paths does not matter to Path.Combine.
        /// </summary>
        private string GetTargetDirectory()
        {
            string strPath = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
            if (System.IO.File.Exists(@"C:\Program Files\EvsaVio\Fluency 2011\Fluency.exe"))
            {
                strPath = @"C:\Program Files\EvsaVio\Fluency 2011\";
            }
            else if (System.IO.File.Exists(@"C:\Program Files (x86)\EvsaVio\Fluency 2011\Fluency.exe"))
            {
                strPath = @"C:\Program Files (x86)\EvsaVio\Fluency 2011\";
            }
            else if (System.IO.File.Exists(@"C:\Program Files (x86)\EvsaVio\Fluency\Fluency.exe"))
            {
                strPath = @"C:\Program Files (x86)\EvsaVio\Fluency\";
            }
            else if (System.IO.File.Exists(@"C:\Program Files\EvsaVio\Fluency\Fluency.exe"))
            {
                strPath = @"C:\Program Files\EvsaVio\Fluency\";
            }
            return strPath;
        }

        /// <summary>Gives Users read and execute on the file; full control only where the program writes it (databases, spell check dictionaries).</summary>
        private bool SetAccess(string filename, bool programWrites = false)
        {
            // Every path through this method returns true, so a failed permission change never
            // makes CopyFiles report failure.
            try
            {
                    const string account = @"Users";
                if (File.Exists(filename))
                {
                    FileSecurity fileSecurity = File.GetAccessControl(filename);
                    // Adds an allow rule to the file's existing access list instead of replacing
                    // it.
                    fileSecurity.AddAccessRule(new FileSystemAccessRule(account, programWrites ? FileSystemRights.FullControl : FileSystemRights.ReadAndExecute, AccessControlType.Allow));
                    try
                    {
                        File.SetAccessControl(filename, fileSecurity);
                    }
                    catch
                    {
                        return true;
                    }
                }
        }
            catch
        {
                return true;
            }
            return true;
        }

        /// <summary>
        /// CancelAsync only sets CancellationPending, which the wait loop and CopyFiles check. The
        /// form then closes at once, without waiting for the worker to finish.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            updatesBackgroundWorker.CancelAsync();
            Close();
        }

        #endregion

    }
}
