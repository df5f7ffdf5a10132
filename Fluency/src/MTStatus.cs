/*
 * Small tool window with a caption, a fixed message and a progress bar, which the owner advances
 * through UpdateProgress while a whole-document translation runs.
 */
using System.Windows.Forms;

namespace Fluency
{
    /// <summary>Progress window of a machine translation of the whole document.</summary>
    public class MTStatus : System.Windows.Forms.Form
    {
        readonly ProgressBar _progress = new ProgressBar { Left = 10, Top = 50, Width = 360 };

        public MTStatus(Form1 owner, string caption, string text)
        {
            Text = caption;
            BackColor = owner.BackColor;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(380, 85);
            Controls.AddRange(new Control[] { new Label { Text = text, Left = 10, Top = 10, Width = 360, Height = 35 }, _progress });
        }

        /// <summary>Shows the percent done.</summary>
        public void UpdateProgress(int percent)
        {
            // The bar keeps its default range of 0 to 100, so percent must lie within it; a value
            // outside throws ArgumentOutOfRangeException.
            _progress.Value = percent;
        }
    }
}
