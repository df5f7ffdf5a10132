/*
 * Shows the current document's segments in an editable grid and writes target edits back into the
 * document. Each row holds a 1-based number, the source and the target. RTF targets are shown as
 * plain text. When a target cell changes, its text is stored again as both plain text and freshly
 * built RTF, and the document is marked unsaved. Closing the window rebuilds the main window's
 * view, but only if that document is still the current one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Fluency
{
    /// <summary>
    /// Text Grid-View: the current document's segments in a grid, source beside target; an edited target is stored in
    /// its segment (as plain text). When the window closes the main window is rebuilt from the document.
    /// </summary>
    public class TextGridView : Form
    {
        private readonly Form1 _mainForm;
        private readonly Document _doc;
        private readonly DataGridView dgvSegments = new DataGridView();

        public TextGridView(Form1 mainForm)
        {
            _mainForm = mainForm;
            // The document is captured once, so edits go to this instance even if the main window
            // later switches documents.
            _doc = mainForm.CurrentDoc;
            _mainForm.Sense();
            Text = "Text Grid-View - " + _doc.CurrentFilename;
            ClientSize = new Size(900, 600);
            dgvSegments.Dock = DockStyle.Fill;
            dgvSegments.AllowUserToAddRows = dgvSegments.AllowUserToDeleteRows = false;
            dgvSegments.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvSegments.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dgvSegments.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dgvSegments.Columns.Add("Segment", "#");
            dgvSegments.Columns.Add("Source", "Source");
            dgvSegments.Columns.Add("Target", "Target");
            dgvSegments.Columns[0].FillWeight = 10;
            dgvSegments.Columns[0].ReadOnly = dgvSegments.Columns[1].ReadOnly = true;
            using (RichTextBox rtb = new RichTextBox())
                for (int i = 0; i < _doc.Segments.Count; i++)
                {
                    string target = _doc.Segments[i].Target ?? "";
                    // A target starting with "{\rtf" is loaded into the hidden RichTextBox to get
                    // its plain text; any other target, or null as "", is shown as it is.
                    if (target.StartsWith("{\\rtf")) { rtb.Rtf = target; target = rtb.Text; }
                    // Row index equals segment index, and the change handler relies on this to
                    // pick the segment; column 0 shows i + 1.
                    dgvSegments.Rows.Add(i + 1, _doc.Segments[i].Source, target);
                }
            // The handler is attached only after the rows are filled, so it sees edits made after
            // the grid is built.
            dgvSegments.CellValueChanged += dgvSegments_CellValueChanged;
            Controls.Add(dgvSegments);
        }

        private void dgvSegments_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only the target column (index 2) is written back; a negative row index (the header)
            // is ignored.
            if (e.RowIndex < 0 || e.ColumnIndex != 2) return;
            string text = Convert.ToString(dgvSegments.Rows[e.RowIndex].Cells[2].Value);
            using (RichTextBox rtb = new RichTextBox())
            {
                rtb.Text = text;
                // A RichTextBox turns the plain text into RTF; a blank or whitespace-only target
                // is stored with an empty RTF string.
                _doc.Segments.UpdateTranslation(text, text.Trim() == "" ? "" : rtb.Rtf, null, "", e.RowIndex, _doc.TarLocale);
            }
            _doc.fileSaved = false;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // The rebuild is skipped if another document became current meanwhile, so that
            // document's view is left untouched.
            if (_mainForm.CurrentDoc == _doc) _mainForm.RebuildXmlCtrl();
        }
    }
}
