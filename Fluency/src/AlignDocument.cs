using System;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace Fluency
{
	/// <summary>
	/// An alignment: a table of Source/Target pairs (column 0 and 1) with the languages, locales
	/// and TM fields they are saved with. The hidden ID column keeps the rows' order in the grid:
	/// the default view is sorted by it, since a view without a sort ignores InsertAt positions.
	/// Saved as an .apj alignment project with BinaryFormatter.
	/// </summary>
	[Serializable]
	public class AlignDocument
	{
		public DataTable Segments = new DataTable("Segments");
		public string status = "";
		public string filePath = "";
		public string SrcLocale = "", TarLocale = "", Domain = "", Client = "", Project = "", SrcLanguage = "", TarLanguage = "";
		private double _lastKey = -1;

		public AlignDocument()
		{
			Segments.Columns.Add("Source", typeof(string));
			Segments.Columns.Add("Target", typeof(string));
			Segments.Columns.Add("ID", typeof(double));
			Segments.DefaultView.Sort = "ID";
			Segments.TableNewRow += Segments_TableNewRow;
		}

		// New rows, also those the grid adds, go after the last one.
		private void Segments_TableNewRow(object sender, DataTableNewRowEventArgs e)
		{ e.Row["ID"] = ++_lastKey; }

		public int Count { get { return Segments.Rows.Count; } }

		/// <summary>Number of text columns (the ID column is not counted).</summary>
		public int Width { get { return Segments.Columns.Count - 1; } }

		public DataRow this[int row] { get { return Segments.Rows[row]; } }

		public string this[int row, int col]
		{
			get { return Convert.ToString(Segments.Rows[row][col]); }
			set { Segments.Rows[row][col] = value; }
		}

		/// <summary>Number of filled source cells; after CollapseEmptySegments they are the first rows.</summary>
		public int SourceCount { get { return Filled(0); } }
		public int TargetCount { get { return Filled(1); } }

		private int Filled(int col)
		{
			int n = 0;
			for (int i = 0; i < Count; i++)
				if (this[i, col] != "") n++;
			return n;
		}

		public void Add(StringSet seg)
		{ Insert(Count, seg); }

		/// <summary>
		/// Inserts the pair (seg[0], seg[1]; an ID that seg carries is not used) at index; its key
		/// lies between the keys of its neighbours. An index past the end appends.
		/// </summary>
		public void Insert(int index, StringSet seg)
		{
			DataRow row = Segments.NewRow();
			row["Source"] = seg[0] ?? "";
			row["Target"] = seg[1] ?? "";
			if (index < Count)
			{
				double next = (double)Segments.Rows[index]["ID"];
				row["ID"] = ((index > 0 ? (double)Segments.Rows[index - 1]["ID"] : next - 1) + next) / 2;
			}
			Segments.Rows.InsertAt(row, index);
		}

		public int IndexOf(DataRow row)
		{ return Segments.Rows.IndexOf(row); }

		public void RemoveAt(int index)
		{ Segments.Rows.RemoveAt(index); }

		public void Clear()
		{ Segments.Clear(); }

		/// <summary>Numbers the keys 0, 1, 2... in row order again.</summary>
		public void ResetKeys()
		{
			for (int i = 0; i < Count; i++)
				if ((double)Segments.Rows[i]["ID"] != i) Segments.Rows[i]["ID"] = (double)i;
			_lastKey = Count - 1;
		}

		/// <summary>
		/// Moves the filled cells of each column up over the empty ones, keeping their order, then
		/// drops the rows left empty on both sides at the bottom. Source A, "", B beside target
		/// X, Y, "" gives A/X, B/Y.
		/// </summary>
		public void CollapseEmptySegments()
		{
			for (int col = 0; col < Width; col++)
			{
				int filled = 0;
				for (int i = 0; i < Count; i++)
				{
					if (this[i, col] == "") continue;
					if (filled != i)
					{
						this[filled, col] = this[i, col];
						this[i, col] = "";
					}
					filled++;
				}
			}
			while (Count > 0 && this[Count - 1, 0] == "" && this[Count - 1, 1] == "")
				RemoveAt(Count - 1);
		}

		/// <summary>Saves to filePath; without one, asks for it like Save As.</summary>
		public bool Save()
		{
			if (string.IsNullOrEmpty(filePath)) return SaveAlignDocument();
			return Write(filePath);
		}

		public bool SaveAlignDocument()
		{
			using (SaveFileDialog dlg = new SaveFileDialog())
			{
				dlg.DefaultExt = ".apj";
				dlg.Filter = "Align Projects (*.apj)|*.apj|All files (*.*)|*.*";
				dlg.Title = "Save Alignment Project";
				if (!string.IsNullOrEmpty(filePath)) dlg.FileName = Path.GetFileName(filePath);
				if (dlg.ShowDialog() != DialogResult.OK) return false;
				filePath = dlg.FileName;
			}
			return Write(filePath);
		}

		private bool Write(string path)
		{
			try
			{
				using (FileStream stream = new FileStream(path, FileMode.Create))
					new BinaryFormatter().Serialize(stream, this);
				return true;
			}
			catch (Exception ex)
			{
				MessageBox.Show(Form.ActiveForm, "The alignment project could not be saved:\n" + ex.Message, "Save", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		/// <summary>
		/// Asks for an .apj file and opens it. Never null: when cancelled or unreadable the status
		/// says so instead of "File open succeded".
		/// </summary>
		public static AlignDocument OpenAlignDocument()
		{
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				dlg.DefaultExt = ".apj";
				dlg.Filter = "Align Projects (*.apj)|*.apj|All files (*.*)|*.*";
				dlg.Title = "Open Alignment Project";
				if (dlg.ShowDialog() != DialogResult.OK) return new AlignDocument { status = "File open cancelled" };
				return OpenAlignDocument(dlg.FileName);
			}
		}

		public static AlignDocument OpenAlignDocument(string path)
		{
			try
			{
				AlignDocument doc;
				using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
					doc = (AlignDocument)new BinaryFormatter { Binder = new AlignProject.ProjectBinder() }.Deserialize(stream);
				doc.Segments.TableNewRow += doc.Segments_TableNewRow;
				doc.Segments.DefaultView.Sort = "ID";
				// Rows read back count as added, so a deleted row leaves the table at once.
				foreach (DataRow row in doc.Segments.Rows)
					if (row.RowState == DataRowState.Unchanged) row.SetAdded();
				doc.filePath = path;
				doc.status = "File open succeded";
				return doc;
			}
			catch (Exception)
			{
				return new AlignDocument { status = "Error in opening document!" };
			}
		}
	}
}
