using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace Fluency
{
    /// <summary>Updates (downloaded by FluencyUpdateDownloader, installed on exit by PatchInstaller), error reports and registration.</summary>
    public partial class Form1
    {
        private void CancelUpdater()
        {
            if (_updater != null && !_updater.IsDisposed) _updater.Cancel();
        }

        /// <summary>Starts PatchInstaller, which copies the downloaded patches once the program has exited. A critical
        /// update also resets the configuration.</summary>
        private void InstallUpdates()
        {
            _installPatch = false; // Dispose runs twice under Mono: one installer only
            if (_deleteConfig) new ConfigFile().DeleteConfig();
            Process.Start(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "PatchInstaller.exe"));
        }

        /// <summary>After a requested update has downloaded: the notes, then closing to install it.</summary>
        public void IntializeManualUpdate()
        {
            ShowUpdateNotes();
            if (ShowMessageBox("The updates have been downloaded. Fluency needs to close to install them.\n\nClose Fluency now?", "Fluency Updates", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                CloseFluency();
        }

        /// <summary>The notes of the last update downloaded (UpdateNotes.txt beside the program).</summary>
        private void ShowUpdateNotes()
        {
            string notes = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "UpdateNotes.txt");
            ShowMessageBox(File.Exists(notes) ? File.ReadAllText(notes) : "No update notes have been downloaded yet.", "Update Notes", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>Sends an error report to the vendor's service; confirm tells the user (who asked for it) how it went.
        /// Nothing is sent while internet access is disabled.</summary>
        public bool SendErrorReport(string report, bool confirm)
        {
            bool sent = !_disableInternet && new WSServices().SendErrorMessage(report);
            if (confirm)
                (Form.ActiveForm ?? this).ShowMessageBox(sent ? "Thank you. The error report has been sent." : "The error report could not be sent.", "Error Report", MessageBoxButtons.OK, sent ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
            return sent;
        }

        /// <summary>Help > Register/Unregister: registers a key for this computer, or, when registered, gives the
        /// registration up. Only the registration service's SUCCESS changes the stored key.</summary>
        private void registerFluencyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string[] trial = ReadTrialFile();
            string key = trial.Length > 2 ? trial[2] : "";
            FluencyEnums.WSRegistrationResultE result;
            if (_registered)
            {
                if (ShowMessageBox("Do you want to unregister Fluency on this computer?", "Unregister Fluency", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
                result = new WSRegistrationClient().UnRegister(_productType, _hardwareID, key);
                if (result == FluencyEnums.WSRegistrationResultE.SUCCESS) key = "";
            }
            else
            {
                key = Microsoft.VisualBasic.Interaction.InputBox("Please enter your registration key:", "Register Fluency", key, -1, -1).Trim();
                if (key == "") return;
                string email = Microsoft.VisualBasic.Interaction.InputBox("Please enter your e-mail address:", "Register Fluency", "", -1, -1).Trim();
                result = new WSRegistrationClient().Register(_productType, key, _hardwareID, email);
            }
            if (result == FluencyEnums.WSRegistrationResultE.SUCCESS)
            {
                WriteTrialFile(key);
                DetectRegistered();
                ShowMessageBox(_registered ? "Thank you for registering Fluency." : "Fluency is no longer registered on this computer.", "Registration", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            string message;
            switch (result)
            {
                case FluencyEnums.WSRegistrationResultE.INVALID_KEY: message = "The registration key is not valid."; break;
                case FluencyEnums.WSRegistrationResultE.KEY_ALREADY_USED: message = "The registration key is already in use."; break;
                case FluencyEnums.WSRegistrationResultE.INVALID_PRODUCT_ID: message = "The registration key is for another edition of Fluency."; break;
                case FluencyEnums.WSRegistrationResultE.DIFF_HARDWARE: message = "The registration key is registered to another computer."; break;
                default: message = "The registration service could not be reached. Please try again later."; break;
            }
            ShowMessageBox(message, "Registration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
