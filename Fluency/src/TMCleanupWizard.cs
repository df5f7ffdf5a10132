/*
 * Asks which of three TM problems to scan for. Next copies the checkbox states into public fields
 * before the dialog returns, and the caller reads them after ShowDialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Fluency
{
    /// <summary>
    /// First step of the TM scan: which problems to look for. _continue is set by Next.
    /// </summary>
    public class TMCleanupWizard : Form
    {
        /// <summary>
        /// These stay false until Next is clicked, so after Cancel or a plain close, _continue is
        /// false.
        /// </summary>
        public bool _continue, _scanLanguage, _scanRTF, _scanTags;
        private CheckBox cbLanguage = new CheckBox { Text = "Units left untranslated (target empty or the same as the source)", Checked = true },
            cbRTF = new CheckBox { Text = "RTF codes left in the text", Checked = true },
            cbTags = new CheckBox { Text = "Tags of the source missing or extra in the target", Checked = true };

        public TMCleanupWizard()
        {
            Text = "Scan Translation Memories for Problems";
            ClientSize = new Size(420, 150);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            int y = 12;
            // The boxes are stacked 28 pixels apart from y = 12. After the three boxes y is 96, so
            // the buttons sit at 106.
            foreach (CheckBox box in new[] { cbLanguage, cbRTF, cbTags })
            {
                box.SetBounds(12, y, 400, 22);
                Controls.Add(box);
                y += 28;
            }
            Button btnNext = new Button { Text = "Next >", Location = new Point(250, y + 10), DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Text = "Cancel", Location = new Point(335, y + 10), DialogResult = DialogResult.Cancel };
            // The Click handler runs before the dialog closes with OK, so the fields are set by
            // the time ShowDialog returns.
            btnNext.Click += (s, e) =>
            {
                _scanLanguage = cbLanguage.Checked;
                _scanRTF = cbRTF.Checked;
                _scanTags = cbTags.Checked;
                // If no box is checked, the dialog still returns OK but _continue is false, and
                // the caller can tell that nothing was chosen.
                _continue = _scanLanguage || _scanRTF || _scanTags;
            };
            Controls.Add(btnNext);
            Controls.Add(btnCancel);
            AcceptButton = btnNext;
            CancelButton = btnCancel;
        }
    }
}
