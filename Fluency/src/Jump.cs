/*
 * Dialog that asks for a segment number and leaves it in _jumpNumber when it closes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Fluency
{
    /// <summary>Jump to segment (Ctrl+Shift+J): _jumpNumber is the 1-based segment number entered, 0 when cancelled.</summary>
    public class Jump : Form
    {
        public int _jumpNumber;
        private readonly NumericUpDown numSegment = new NumericUpDown();

        public Jump()
        {
            Text = "Jump to Segment";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(250, 75);
            Controls.Add(new Label { Text = "Segment number:", Location = new Point(10, 14), Width = 100 });
            numSegment.SetBounds(115, 10, 120, 20);
            numSegment.Minimum = 1;
            // A Minimum of 1 means an OK answer is never 0, so 0 can mark a cancel. A Maximum of
            // int.MaxValue keeps the decimal Value within int for the cast below.
            numSegment.Maximum = int.MaxValue;
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(79, 42) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(160, 42) };
            Controls.AddRange(new Control[] { numSegment, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            // Selecting the shown number on opening lets the user type over it at once.
            Shown += (s, e) => numSegment.Select(0, numSegment.Text.Length);
            // Any close other than OK, including Esc and the title-bar button, stores 0.
            FormClosed += (s, e) => _jumpNumber = DialogResult == DialogResult.OK ? (int)numSegment.Value : 0;
        }
    }
}
