using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Fluency
{
    /// <summary>
    /// Find, Find Next, Replace and Replace All in the source or target column of the ManageTM
    /// grid; the replaced cells are saved with the grid's Save Changes.
    /// </summary>
    public class TMFindReplace : Form
    {
        private ManageTM _parent;
        private TextBox txtFind = new TextBox(), txtReplace = new TextBox();
        private ComboBox ddlColumn = new ComboBox();
        private CheckBox cbCase = new CheckBox { Text = "Match case" }, cbWhole = new CheckBox { Text = "Whole words" };
        private int _row = -1;

        public TMFindReplace(ManageTM parent)
        {
            _parent = parent;
            Text = "Find and Replace";
            ClientSize = new Size(420, 150);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Controls.Add(new Label { Text = "Find what", Location = new Point(10, 13), AutoSize = true });
            Controls.Add(new Label { Text = "Replace with", Location = new Point(10, 41), AutoSize = true });
            Controls.Add(new Label { Text = "Look in", Location = new Point(10, 69), AutoSize = true });
            txtFind.SetBounds(95, 10, 210, 21);
            txtReplace.SetBounds(95, 38, 210, 21);
            ddlColumn.SetBounds(95, 66, 210, 21);
            ddlColumn.DropDownStyle = ComboBoxStyle.DropDownList;
            ddlColumn.Items.AddRange(new object[] { "Source", "Target" });
            ddlColumn.SelectedIndex = 0;
            DataGridViewCell cell = parent.DGVTMs.CurrentCell;
            if (cell != null && parent.DGVTMs.Columns[cell.ColumnIndex].Name.ToLower() == "target") ddlColumn.SelectedIndex = 1;
            cbCase.SetBounds(95, 94, 100, 22);
            cbWhole.SetBounds(200, 94, 105, 22);
            Controls.AddRange(new Control[] { txtFind, txtReplace, ddlColumn, cbCase, cbWhole });
            int y = 8;
            foreach (var action in new Tuple<string, EventHandler>[] { Tuple.Create<string, EventHandler>("Find Next", (s, e) => Next(true)),
                Tuple.Create<string, EventHandler>("Replace", (s, e) => Replace(false)), Tuple.Create<string, EventHandler>("Replace All", (s, e) => Replace(true)),
                Tuple.Create<string, EventHandler>("Close", (s, e) => Close()) })
            {
                Button button = new Button { Text = action.Item1, Location = new Point(320, y), Width = 90 };
                button.Click += action.Item2;
                Controls.Add(button);
                y += 30;
            }
            txtFind.Font = txtReplace.Font = parent.DGVTMs.Font;
        }

        private Regex Search()
        {
            string pattern = Regex.Escape(txtFind.Text);
            if (cbWhole.Checked) pattern = @"\b" + pattern + @"\b";
            return new Regex(pattern, cbCase.Checked ? RegexOptions.None : RegexOptions.IgnoreCase);
        }

        private string Column { get { return ddlColumn.SelectedItem.ToString(); } }

        /// <summary>
        /// Selects the next row whose cell holds the text; false (and a message when told) at the end.
        /// </summary>
        private bool Next(bool tell)
        {
            if (txtFind.Text == "") return false;
            Regex search = Search();
            DataGridView grid = _parent.DGVTMs;
            for (int i = _row + 1; i < grid.Rows.Count; i++)
            {
                object value = grid.Rows[i].Cells[Column].Value;
                if (value != null && search.IsMatch(value.ToString()))
                {
                    _row = i;
                    grid.CurrentCell = grid.Rows[i].Cells[Column];
                    return true;
                }
            }
            _row = -1;
            if (tell) MessageBox.Show(this, "No more matches for \"" + txtFind.Text + "\".", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }

        private void Replace(bool all)
        {
            int count = 0;
            if (all) _row = -1;
            if (_row < 0 && !Next(!all)) return;
            do
            {
                System.Data.DataRow row = ((System.Data.DataRowView)_parent.DGVTMs.Rows[_row].DataBoundItem).Row;
                row[Column] = Search().Replace(row[Column].ToString(), txtReplace.Text.Replace("$", "$$"));
                count++;
            } while (all ? Next(false) : false);
            if (!all) Next(true);
            else MessageBox.Show(this, count + " cell(s) were replaced.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
