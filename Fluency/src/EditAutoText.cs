/*
 * Shows the main window's AutoText list in a two-column grid for editing. When OK is clicked, it
 * replaces that list with the grid's rows and saves the configuration, while Cancel closes without
 * touching it. The Click handler runs before the OK DialogResult closes the form, so the list is
 * stored by the time ShowDialog returns.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Fluency
{
    /// <summary>
    /// Edit AutoText: the entries of the main window's _autoText, each the letters typed and the text they bring up.
    /// OK stores the grid in _autoText and saves the configuration.
    /// </summary>
    public class EditAutoText : Form
    {
        private readonly Form1 _mainForm;
        private readonly DataGridView dgvAutoText = new DataGridView();

        public EditAutoText(Form1 mainForm)
        {
            _mainForm = mainForm;
            Text = "Edit AutoText";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(520, 340);
            dgvAutoText.SetBounds(10, 10, 500, 285);
            dgvAutoText.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvAutoText.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvAutoText.Columns.Add("Letters", "Letters Typed");
            dgvAutoText.Columns.Add("Text", "AutoText");
            // With the other column at the default weight of 100, the text column gets 300 of 400
            // parts, three quarters of the width.
            dgvAutoText.Columns[1].FillWeight = 300;
            foreach (StringPair p in _mainForm._autoText) dgvAutoText.Rows.Add(p.First, p.Second);
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(350, 305), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(435, 305), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            ok.Click += (s, e) => Store();
            Controls.AddRange(new Control[] { dgvAutoText, ok, cancel });
            CancelButton = cancel;
        }

        private void Store()
        {
            // Commits a cell still being edited so the last typed value is read.
            dgvAutoText.EndEdit();
            // Empty cells read as "". The letters are trimmed but the text is not, and a row
            // missing either is dropped, so " ty " with "thank you" is stored as "ty", while "ab"
            // with no text disappears.
            _mainForm._autoText = dgvAutoText.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                .Select(r => new StringPair(System.Convert.ToString(r.Cells[0].Value).Trim(), System.Convert.ToString(r.Cells[1].Value)))
                .Where(p => p.First != "" && p.Second != "").ToList();
            _mainForm.SaveConfig();
        }
    }
}
