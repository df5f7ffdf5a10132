using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Fluency
{
    /// <summary>
    /// Import options of a CSV or tab-delimited term file: which of its columns are imported (in
    /// file order they are term, definition, gloss, domain, locale, PoS, project, notes, term type)
    /// and which rows are left out, chosen on a preview of the file.
    /// </summary>
    public class TabCSVImport : Form
    {
        /// <summary>The 1-based numbers of the chosen columns, in file order.</summary>
        public List<int> columns = new List<int>();
        /// <summary>The 0-based numbers of the rows left out.</summary>
        public List<int> excludeRow = new List<int>();
        public bool canceled = true;

        private const int PREVIEW_ROWS = 50;
        private readonly DataGridView _preview = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, RowHeadersVisible = false };
        private readonly CheckedListBox _columnList = new CheckedListBox { Dock = DockStyle.Left, Width = 180, CheckOnClick = true };

        public TabCSVImport(string text, char[] separators)
        {
            Text = "Import Options";
            Size = new Size(720, 420);
            StartPosition = FormStartPosition.CenterParent;
            string[] rows = (text ?? "").Replace("\r", "").Split('\n');
            int count = 0;
            foreach (string row in rows)
                count = Math.Max(count, row.Split(separators).Length);
            _preview.Columns.Add(new DataGridViewCheckBoxColumn { Name = "Exclude", HeaderText = "Leave out", Width = 70 });
            for (int c = 1; c <= count; c++)
            {
                _preview.Columns.Add("C" + c, "Column " + c);
                _preview.Columns[c].ReadOnly = true;
                _columnList.Items.Add("Column " + c, c <= 9);
            }
            for (int r = 0; r < rows.Length && r < PREVIEW_ROWS; r++)
            {
                List<object> cells = new List<object> { false };
                cells.AddRange(rows[r].Split(separators));
                _preview.Rows.Add(cells.ToArray());
            }
            Label help = new Label { Dock = DockStyle.Top, Height = 32, Text = "Tick 2 to 9 columns; in file order they are read as term, definition, gloss, domain, locale, PoS, project, notes, term type. Tick the rows to leave out (such as a heading row)." };
            Button ok = new Button { Text = "Import", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 28 };
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);
            Controls.Add(_preview);
            Controls.Add(_columnList);
            Controls.Add(help);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            FormClosing += TabCSVImport_FormClosing;
        }

        private void TabCSVImport_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
                return;
            columns.Clear();
            foreach (int index in _columnList.CheckedIndices)
                columns.Add(index + 1);
            if (columns.Count < 2 || columns.Count > 9)
            {
                MessageBox.Show(this, "Please select between 2 and 9 columns to import.");
                e.Cancel = true;
                return;
            }
            excludeRow.Clear();
            foreach (DataGridViewRow row in _preview.Rows)
                if (Convert.ToBoolean(row.Cells[0].Value))
                    excludeRow.Add(row.Index);
            canceled = false;
        }
    }
}
