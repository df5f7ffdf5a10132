using System;
using System.Drawing;
using System.Windows.Forms;

namespace Fluency
{
    /// <summary>
    /// Progress window of long loads: a status line, a detail line and a progress bar. Its update
    /// methods may be called from worker threads.
    /// </summary>
    public class LoadStatus : Form
    {
        private readonly Label _status = new Label();
        private readonly Label _detail = new Label();
        private readonly ProgressBar _bar = new ProgressBar();

        /// <summary>A status without a known length: the bar runs as a marquee.</summary>
        public LoadStatus(string status, string detail) : this(status, 0, 0)
        {
            _detail.Text = detail;
            _bar.Style = ProgressBarStyle.Marquee;
        }

        public LoadStatus(string status, int maximum, int value)
        {
            Text = "Fluency";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(420, 92);
            _status.SetBounds(12, 10, 396, 20);
            _detail.SetBounds(12, 32, 396, 20);
            _bar.SetBounds(12, 58, 396, 22);
            _status.Text = status;
            _bar.Maximum = Math.Max(maximum, 0);
            _bar.Value = Math.Min(Math.Max(value, 0), _bar.Maximum);
            Controls.AddRange(new Control[] { _status, _detail, _bar });
        }

        /// <summary>Run by a status thread that is aborted once the work is done. Mono's modal loop would disable every
        /// window of the program (Windows: those of that thread) and, aborted, leave them so and this one shown.</summary>
        public new DialogResult ShowDialog()
        {
            try { Application.Run(this); }
            catch (System.Threading.ThreadAbortException) { Dispose(); }
            return DialogResult;
        }

        public void UpdateStatus(string status, string detail)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<string, string>(UpdateStatus), status, detail);
                return;
            }
            _status.Text = status;
            _detail.Text = detail;
            Redraw();
        }

        public void UpdateProgressBar(int value)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<int>(UpdateProgressBar), value);
                return;
            }
            _bar.Value = Math.Min(Math.Max(value, 0), _bar.Maximum);
            Redraw();
        }
    }
}
