/*
 * Cells rebuilds the searched list of (DataRow, column) pairs from the grid on every call, so
 * sorting, filtering and edits show up at once. FindNext walks that list from the cell in _current
 * and records the match position in _pos. Replace works only on the match FindNext left there,
 * after checking it still sits at that position. Option changes and the public reset methods all
 * end in UpdateSearch, which recounts the matches and shows the count in lblStatus.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Fluency
{
	/// <summary>
	/// Find and replace over the cells of an Align window, in the order the grid shows them (so a
	/// filter limits it too): source, target or both columns, optionally only the cells selected
	/// when the search began. Replacements go through Align.GroupOperation, so each is one undo
	/// step. Closing only hides the window; it goes with its Align window.
	/// </summary>
	public class AlignFindReplace : Form
	{
		private readonly Align _align;
		private readonly TextBox txtFind = new TextBox { Width = 260 };
		private readonly TextBox txtReplace = new TextBox { Width = 260 };
		private readonly ComboBox cboLookIn = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 260 };
		private readonly CheckBox chkCase = new CheckBox { Text = "Match case", AutoSize = true };
		private readonly CheckBox chkWord = new CheckBox { Text = "Whole words only", AutoSize = true };
		private readonly CheckBox chkSelection = new CheckBox { Text = "Selected cells only", AutoSize = true, Enabled = false };
		private readonly Label lblStatus = new Label { AutoSize = true };
		/// <summary>
		/// Keyed by DataRow and column, so the scope follows rows when the grid re-sorts; Tuple
		/// equality compares the items, so a fresh Tuple.Create of the same row and column is
		/// found.
		/// </summary>
		private readonly HashSet<Tuple<DataRow, int>> _scope = new HashSet<Tuple<DataRow, int>>();
		// The cell and position of the last match found.
		private Tuple<DataRow, int> _current;
		/// <summary>
		/// Character index of the last match within the text of _current; it means nothing while
		/// _current is null.
		/// </summary>
		private int _pos;

		public AlignFindReplace(Align align)
		{
			_align = align;
			Text = "Find and Replace";
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			StartPosition = FormStartPosition.CenterParent;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			cboLookIn.Items.AddRange(new object[] { "Source and target", "Source", "Target" });
			cboLookIn.SelectedIndex = 0;
			Button find = new Button { Text = "Find Next", AutoSize = true };
			Button replace = new Button { Text = "Replace", AutoSize = true };
			Button replaceAll = new Button { Text = "Replace All", AutoSize = true };
			Button close = new Button { Text = "Close", AutoSize = true };
			FlowLayoutPanel options = new FlowLayoutPanel { AutoSize = true };
			options.Controls.AddRange(new Control[] { chkCase, chkWord, chkSelection });
			FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true };
			buttons.Controls.AddRange(new Control[] { find, replace, replaceAll, close });
			TableLayoutPanel table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill, Padding = new Padding(8) };
			table.Controls.AddRange(new Control[] {
				new Label { Text = "Find what:", AutoSize = true }, txtFind,
				new Label { Text = "Replace with:", AutoSize = true }, txtReplace,
				new Label { Text = "Look in:", AutoSize = true }, cboLookIn,
				new Label(), options, new Label(), buttons, new Label(), lblStatus });
			Controls.Add(table);
			AcceptButton = find;
			CancelButton = close;

			find.Click += (s, e) => FindNext(false);
			replace.Click += (s, e) => Replace();
			replaceAll.Click += (s, e) => ReplaceAll();
			close.Click += (s, e) => Hide();
			// New find text starts again from the top, while option changes keep the current
			// position.
			txtFind.TextChanged += (s, e) => { _current = null; UpdateSearch(); };
			cboLookIn.SelectedIndexChanged += (s, e) => UpdateSearch();
			chkCase.CheckedChanged += (s, e) => UpdateSearch();
			chkWord.CheckedChanged += (s, e) => UpdateSearch();
			chkSelection.CheckedChanged += (s, e) => UpdateSearch();
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				Hide();
			}
			base.OnFormClosing(e);
		}

		/// <summary>
		/// Index 0 maps to SIDE_UNKNOWN, which Cells treats as both columns.
		/// </summary>
		private int LookIn
		{ get { return cboLookIn.SelectedIndex == 1 ? Align.SIDE_SOURCE : cboLookIn.SelectedIndex == 2 ? Align.SIDE_TARGET : Align.SIDE_UNKNOWN; } }

		private Regex Pattern()
		{
			// Escaping makes the find text match literally, so characters such as "." or "(" are
			// not regex syntax.
			string pattern = Regex.Escape(txtFind.Text);
			if (chkWord.Checked) pattern = @"\b" + pattern + @"\b";
			return new Regex(pattern, chkCase.Checked ? RegexOptions.None : RegexOptions.IgnoreCase);
		}

		/// <summary>The cells searched, row by row as the grid shows them.</summary>
		private List<Tuple<DataRow, int>> Cells()
		{
			List<Tuple<DataRow, int>> cells = new List<Tuple<DataRow, int>>();
			foreach (DataGridViewRow gridRow in _align.dgvAlign.Rows)
			{
				DataRowView view = gridRow.DataBoundItem as DataRowView;
				if (view == null) continue;
				// SIDE_SOURCE and SIDE_TARGET double as the column indexes read from each DataRow.
				for (int col = Align.SIDE_SOURCE; col <= Align.SIDE_TARGET; col++)
				{
					Tuple<DataRow, int> cell = Tuple.Create(view.Row, col);
					if ((LookIn == Align.SIDE_UNKNOWN || LookIn == col) && (!chkSelection.Checked || _scope.Contains(cell)))
						cells.Add(cell);
				}
			}
			return cells;
		}

		private static string CellText(Tuple<DataRow, int> cell)
		{ return Convert.ToString(cell.Item1[cell.Item2]); }

		/// <summary>
		/// Goes to the next match after the last one (before it when up), wrapping around once.
		/// </summary>
		public void FindNext(bool up)
		{
			if (txtFind.Text == "") return;
			Regex regex = Pattern();
			List<Tuple<DataRow, int>> cells = Cells();
			// IndexOf gives -1 when the last cell is no longer searched (for example after a
			// filter change), and Max turns that into the first cell.
			int start = Math.Max(_current == null ? 0 : cells.IndexOf(_current), 0);
			// n runs up to Count inclusive, so the starting cell is seen twice, e.g. 3 cells from
			// index 1 down visit 1, 2, 0, 1; the second visit finds matches on the far side of
			// _pos.
			for (int n = 0; cells.Count > 0 && n <= cells.Count; n++)
			{
				// The double modulo keeps the index non-negative going up: start 0, n 1 gives ((-1
				// % 3) + 3) % 3 = 2.
				int i = ((start + (up ? -n : n)) % cells.Count + cells.Count) % cells.Count;
				Match found = null;
				foreach (Match m in regex.Matches(CellText(cells[i])))
				{
					// Only on the first visit to the current cell are matches at or before _pos
					// (at or after, going up) skipped, so the same match is not found again.
					if (n == 0 && cells[i].Equals(_current) && (up ? m.Index >= _pos : m.Index <= _pos)) continue;
					found = m;
					// Going down the first match wins; going up the loop runs on so the last one
					// is kept.
					if (!up) break;
				}
				if (found != null)
				{
					_current = cells[i];
					_pos = found.Index;
					// The grid row bound to the matched DataRow is looked up to move the current
					// cell there and to number the status by grid position.
					foreach (DataGridViewRow gridRow in _align.dgvAlign.Rows)
						if (gridRow.DataBoundItem is DataRowView && ((DataRowView)gridRow.DataBoundItem).Row == _current.Item1)
						{
							_align.dgvAlign.CurrentCell = gridRow.Cells[_current.Item2];
							lblStatus.Text = "Found in row " + (gridRow.Index + 1) + (_current.Item2 == Align.SIDE_SOURCE ? " (source)." : " (target).");
						}
					return;
				}
			}
			_current = null;
			lblStatus.Text = "\"" + txtFind.Text + "\" was not found.";
		}

		/// <summary>Replaces the match found last, then finds the next one.</summary>
		private void Replace()
		{
			if (txtFind.Text == "") return;
			Regex regex = Pattern();
			Tuple<DataRow, int> cell = _current;
			if (cell != null && cell.Item1.RowState != DataRowState.Detached)
			{
				string text = CellText(cell);
				// The start is clamped because the cell may have shrunk since the find; the match
				// must still begin at _pos or nothing is replaced.
				Match m = regex.Match(text, Math.Min(_pos, text.Length));
				if (m.Success && m.Index == _pos)
				{
					// Doubling "$" inserts the replacement literally rather than as a group
					// substitution; count 1 from _pos replaces only this match.
					_align.GroupOperation(Align.ACTION_REPLACE, delegate { cell.Item1[cell.Item2] = regex.Replace(text, txtReplace.Text.Replace("$", "$$"), 1, _pos); });
					// The next search starts after the replacement.
					_pos += txtReplace.Text.Length - 1;
				}
			}
			FindNext(false);
		}

		private void ReplaceAll()
		{
			if (txtFind.Text == "") return;
			Regex regex = Pattern();
			int total = 0;
			List<Tuple<DataRow, int>> cells = Cells();
			// All edits run inside one GroupOperation, so Replace All undoes as one step; the cell
			// list is taken before any text changes.
			_align.GroupOperation(Align.ACTION_REPLACE, delegate
			{
				foreach (Tuple<DataRow, int> cell in cells)
				{
					// Matches are counted before the replace, so total is the number of
					// replacements made.
					int n = regex.Matches(CellText(cell)).Count;
					if (n == 0) continue;
					cell.Item1[cell.Item2] = regex.Replace(CellText(cell), txtReplace.Text.Replace("$", "$$"));
					total += n;
				}
			});
			// Earlier positions no longer hold after the texts changed.
			_current = null;
			lblStatus.Text = total + " replacement(s) made.";
		}

		/// <summary>The alignment changed: counts the matches again.</summary>
		public void UpdateSearch()
		{
			if (txtFind.Text == "")
			{
				lblStatus.Text = "";
				return;
			}
			Regex regex = Pattern();
			int count = 0;
			foreach (Tuple<DataRow, int> cell in Cells())
				count += regex.Matches(CellText(cell)).Count;
			lblStatus.Text = count + " match(es).";
		}

		/// <summary>A new search or a new document: starts again from the top of the whole alignment.</summary>
		public void InvalidateSearch()
		{
			_current = null;
			_scope.Clear();
			// The option stays off and disabled until SearchSelectionChanged supplies a new scope.
			chkSelection.Checked = chkSelection.Enabled = false;
			UpdateSearch();
		}

		/// <summary>Several cells were selected: they become the cells that "Selected cells only" searches.</summary>
		public void SearchSelectionChanged()
		{
			_scope.Clear();
			foreach (DataGridViewCell gridCell in _align.dgvAlign.SelectedCells)
				if (gridCell.OwningRow.DataBoundItem is DataRowView && gridCell.ColumnIndex <= Align.SIDE_TARGET)
					_scope.Add(Tuple.Create(((DataRowView)gridCell.OwningRow.DataBoundItem).Row, gridCell.ColumnIndex));
			// The option becomes available but is not checked.
			chkSelection.Enabled = true;
			UpdateSearch();
		}
	}
}
