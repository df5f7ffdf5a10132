/*
 * Progress window that SyncWizard shows while its worker runs: the wizard passes in progress
 * values and messages, and the Cancel button asks the wizard to stop.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Fluency
{
    /// <summary>
    /// Progress window of the Synchronization Wizard while its worker runs: a message and a progress bar
    /// (0 to 100 unless SetMax sets another end); Cancel asks the wizard to stop.
    /// </summary>
    public class SyncStatus : Form
    {
        private readonly SyncWizard _wizard;
        private readonly Label _message = new Label();
        private readonly ProgressBar _bar = new ProgressBar();
        private readonly Button _cancel = new Button();

        public SyncStatus(SyncWizard wizard, string message)
        {
            _wizard = wizard;
            Text = "Synchronization";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(420, 96);
            _message.SetBounds(12, 10, 396, 20);
            _bar.SetBounds(12, 34, 396, 22);
            _cancel.SetBounds(333, 64, 75, 23);
            _message.Text = message;
            _cancel.Text = "Cancel";
            // The button is disabled before CancelSync runs, so a second click cannot request
            // cancellation again.
            _cancel.Click += delegate { _cancel.Enabled = false; _message.Text = "Cancelling..."; _wizard.CancelSync(); };
            Controls.AddRange(new Control[] { _message, _bar, _cancel });
        }

        public void SetMax(int max)
        {
            // A negative maximum becomes 0.
            _bar.Maximum = Math.Max(max, 0);
        }

        public void UpdateValue(int value)
        {
            // ProgressBar.Value throws outside its range, so values are clamped to 0 through
            // Maximum; with Maximum 100, 150 shows 100 and -5 shows 0.
            _bar.Value = Math.Min(Math.Max(value, 0), _bar.Maximum);
        }

        public void UpdateMessage(string message)
        {
            _message.Text = message;
        }
    }
}
