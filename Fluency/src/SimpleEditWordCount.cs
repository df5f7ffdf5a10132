/*
 * Shows two counts in a read-only grid and closes on its single OK button. The caller passes the
 * source and target word and character counts, and the dialog does not work anything out itself.
 * Each count ends up in the row and column the constructor puts it in.
 */
using System.Windows.Forms;

namespace Fluency
{
    /// <summary>
    /// Words and characters of the source and target documents of Simple Edit / Final Edit.
    /// </summary>
    public class SimpleEditWordCount : System.Windows.Forms.Form
    {
        public SimpleEditWordCount(int sourceWords, int sourceChars, int targetWords, int targetChars)
        {
            Text = "Word Count";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(300, 130);
            DataGridView grid = new DataGridView { Dock = DockStyle.Top, Height = 90, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            // The first column has an empty header because its cells are only the row labels
            // "Source" and "Target".
            grid.Columns.Add("Document", "");
            grid.Columns.Add("Words", "Words");
            grid.Columns.Add("Characters", "Characters");
            grid.Rows.Add("Source", sourceWords, sourceChars);
            grid.Rows.Add("Target", targetWords, targetChars);
            Button ok = new Button { Text = "OK", Left = 210, Top = 98, DialogResult = DialogResult.OK };
            Controls.AddRange(new Control[] { grid, ok });
            // OK is both the accept and the cancel button, so Enter and Esc each close the dialog
            // with DialogResult.OK.
            AcceptButton = CancelButton = ok;
        }
    }
}
