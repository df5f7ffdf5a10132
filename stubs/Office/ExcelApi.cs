// Stand-in for NetOffice.ExcelApi (Excel automation through NetOffice; needs an installed Excel). A workbook file holds its
// text: sheets are separated by '\f', rows by line breaks and cells by tabs. Nothing is rendered or converted.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NetOffice.ExcelApi.Enums;
using NetOffice.OfficeApi.Enums;

namespace NetOffice.ExcelApi.Enums
{
    public enum XlFileFormat { xlWorkbookNormal = -4143, xlOpenXMLWorkbook = 51 }
    public enum XlSaveAsAccessMode { xlExclusive = 3 }
    public enum XlSheetVisibility { xlSheetVisible = -1, xlSheetHidden = 0, xlSheetVeryHidden = 2 }
    public enum XlInsertShiftDirection { xlShiftToRight = -4161 }
}

namespace NetOffice.ExcelApi
{
    public class Application : COMObject
    {
        public bool DisplayAlerts { get; set; } = true;
        public Workbooks Workbooks { get; }
        public Application() { Workbooks = new Workbooks(this); }

        /// <summary>Closes every open workbook without saving.</summary>
        public void Quit() { Workbooks.Items.Clear(); }
    }

    public class Workbooks : COMObject, IEnumerable
    {
        internal readonly List<Workbook> Items = new List<Workbook>();
        private readonly Application _app;
        internal Workbooks(Application app) { _app = app; }
        public int Count { get { return Items.Count; } }
        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }

        /// <summary>Opens the file; options follow Excel's order (UpdateLinks, ReadOnly, ...).</summary>
        public Workbook Open(string filename, params object[] options)
        {
            // Only the second option, ReadOnly, is used here. Excel also honours UpdateLinks,
            // passwords and the other options, which this stub ignores.
            Workbook book = new Workbook(filename, NetOffice.Tools.OfficeFile.ReadParts(filename, "Open"), options.Length > 1 && true.Equals(options[1]));
            Items.Add(book);
            book.Application = _app;
            return book;
        }

        public Workbook _Open(string filename, params object[] options) { return Open(filename, options); }
    }

    public class Workbook : COMObject
    {
        public Application Application { get; internal set; }
        public string FullName { get; private set; }
        public string Name { get { return Path.GetFileName(FullName); } }
        public bool ReadOnly { get; private set; }
        public Sheets Worksheets { get; } = new Sheets();
        public Worksheet ActiveSheet { get; internal set; }
        /// <summary>The page written by the last WebPagePreview.</summary>
        public string PreviewFile { get; private set; }

        internal Workbook(string filename, string[] sheets, bool readOnly)
        {
            FullName = filename;
            ReadOnly = readOnly;
            for (int i = 0; i < sheets.Length; i++)
                Worksheets.Items.Add(new Worksheet(this, "Sheet" + (i + 1), sheets[i]));
            ActiveSheet = Worksheets.Items[0] as Worksheet;
        }

        /// <summary>Writes every sheet to the file; the format and access options are not used by a text file.</summary>
        public void SaveAs(object filename, params object[] options)
        {
            NetOffice.Tools.OfficeFile.WriteParts(filename.ToString(), Worksheets.Items.Select(s => s.ToText()));
            FullName = filename.ToString();
        }

        public void Close(object saveChanges, object filename, object routeWorkbook)
        {
            if (true.Equals(saveChanges))
                SaveAs(filename is string ? filename : FullName);
            Application?.Workbooks.Items.Remove(this);
        }

        /// <summary>Writes the workbook as a web page into the temp folder.</summary>
        public void WebPagePreview()
        {
            // Excel's WebPagePreview shows the workbook in a browser. This stub only writes a page
            // and records its path in PreviewFile, a property Excel's Workbook does not have.
            PreviewFile = NetOffice.Tools.OfficeFile.WritePreview(FullName, Worksheets.Items.Select(s => s.ToText()));
        }
    }

    public class Sheets : COMObject, IEnumerable
    {
        internal readonly List<_Worksheet> Items = new List<_Worksheet>();
        public int Count { get { return Items.Count; } }
        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    public class _Worksheet : COMObject
    {
        internal readonly List<List<string>> Grid;
        internal readonly HashSet<int> HiddenRows = new HashSet<int>(), HiddenColumns = new HashSet<int>();
        private readonly Workbook _book;
        public string Name { get; set; }
        public XlSheetVisibility Visible { get; set; } = XlSheetVisibility.xlSheetVisible;
        public Shapes Shapes { get; } = new Shapes();

        internal _Worksheet(Workbook book, string name, string text)
        {
            _book = book;
            Name = name;
            Grid = Microsoft.Office.Interop.Excel.SheetText.Parse(text);
        }

        internal string ToText() { return Microsoft.Office.Interop.Excel.SheetText.Format(Grid); }
        internal int ColumnCount { get { return Grid.Max(r => r.Count); } }

        public void Activate() { _book.ActiveSheet = this as Worksheet; }

        /// <summary>The smallest block holding every non-empty cell (A1 alone for an empty sheet).</summary>
        public Range UsedRange
        {
            get
            {
                // Only cells with text count here, whereas in Excel cells that are formatted but
                // empty can widen UsedRange too.
                int r1 = int.MaxValue, r2 = 1, c1 = int.MaxValue, c2 = 1;
                for (int r = 0; r < Grid.Count; r++)
                    for (int c = 0; c < Grid[r].Count; c++)
                        if (Grid[r][c] != "")
                        {
                            r1 = Math.Min(r1, r + 1); r2 = Math.Max(r2, r + 1);
                            c1 = Math.Min(c1, c + 1); c2 = Math.Max(c2, c + 1);
                        }
                return r1 == int.MaxValue ? new Range(this, 1, 1, 1, 1, Range.Kind.Cells) : new Range(this, r1, c1, r2, c2, Range.Kind.Cells);
            }
        }

        public Range Cells { get { return new Range(this, 1, 1, Grid.Count, ColumnCount, Range.Kind.Cells); } }
        public Range Rows { get { return new Range(this, 1, 1, Grid.Count, ColumnCount, Range.Kind.Rows); } }
        public Range Columns { get { return new Range(this, 1, 1, Grid.Count, ColumnCount, Range.Kind.Columns); } }
    }

    public class Worksheet : _Worksheet
    {
        internal Worksheet(Workbook book, string name, string text) : base(book, name, text) { }
    }

    /// <summary>A block of cells (1-based, inclusive); enumerating it gives its cells, rows or columns.</summary>
    public class Range : COMObject, IEnumerable
    {
        internal enum Kind { Cells, Rows, Columns }
        private readonly _Worksheet _sheet;
        private readonly int _r1, _c1, _r2, _c2;
        private readonly Kind _kind;

        internal Range(_Worksheet sheet, int r1, int c1, int r2, int c2, Kind kind)
        {
            _sheet = sheet; _r1 = r1; _c1 = c1; _r2 = r2; _c2 = c2; _kind = kind;
        }

        public int Row { get { return _r1; } }
        public int Column { get { return _c1; } }
        public int Count { get { return _kind == Kind.Rows ? _r2 - _r1 + 1 : _kind == Kind.Columns ? _c2 - _c1 + 1 : (_r2 - _r1 + 1) * (_c2 - _c1 + 1); } }
        public Range Rows { get { return new Range(_sheet, _r1, _c1, _r2, _c2, Kind.Rows); } }
        public Range Columns { get { return new Range(_sheet, _r1, _c1, _r2, _c2, Kind.Columns); } }
        public Range Cells { get { return new Range(_sheet, _r1, _c1, _r2, _c2, Kind.Cells); } }
        public Range EntireColumn { get { return new Range(_sheet, 1, _c1, _sheet.Grid.Count, _c2, Kind.Columns); } }

        /// <summary>The cell at row/column counted from this range's first cell.</summary>
        public object this[object row, object column]
        {
            get
            {
                int r = _r1 + Convert.ToInt32(row) - 1, c = _c1 + Convert.ToInt32(column) - 1;
                return new Range(_sheet, r, c, r, c, Kind.Cells);
            }
        }

        public IEnumerator GetEnumerator()
        {
            if (_kind == Kind.Rows)
                for (int r = _r1; r <= _r2; r++) yield return new Range(_sheet, r, _c1, r, _c2, Kind.Cells);
            else if (_kind == Kind.Columns)
                for (int c = _c1; c <= _c2; c++) yield return new Range(_sheet, _r1, c, _r2, c, Kind.Cells);
            else
                for (int r = _r1; r <= _r2; r++)
                    for (int c = _c1; c <= _c2; c++) yield return new Range(_sheet, r, c, r, c, Kind.Cells);
        }

        /// <summary>True when every row (for columns: every column) of the range is hidden.</summary>
        public object Hidden
        {
            get
            {
                return _kind == Kind.Columns ? Enumerable.Range(_c1, _c2 - _c1 + 1).All(_sheet.HiddenColumns.Contains)
                    : Enumerable.Range(_r1, _r2 - _r1 + 1).All(_sheet.HiddenRows.Contains);
            }
            set
            {
                HashSet<int> set = _kind == Kind.Columns ? _sheet.HiddenColumns : _sheet.HiddenRows;
                for (int i = _kind == Kind.Columns ? _c1 : _r1; i <= (_kind == Kind.Columns ? _c2 : _r2); i++)
                    if (Convert.ToBoolean(value)) set.Add(i); else set.Remove(i);
            }
        }

        private string GetCell(int r, int c) { return r <= _sheet.Grid.Count && c <= _sheet.Grid[r - 1].Count ? _sheet.Grid[r - 1][c - 1] : ""; }

        private void SetCell(int r, int c, object value)
        {
            while (_sheet.Grid.Count < r) _sheet.Grid.Add(new List<string>());
            while (_sheet.Grid[r - 1].Count < c) _sheet.Grid[r - 1].Add("");
            _sheet.Grid[r - 1][c - 1] = value == null ? "" : value.ToString();
        }

        /// <summary>A cell's text (null when empty), or for several cells a 1-based [row, column] array.</summary>
        public object Value2
        {
            get
            {
                // Cells are always returned as strings here. Excel returns numbers as double, so
                // "12" reads as 12.0 there.
                if (_r1 == _r2 && _c1 == _c2)
                    return GetCell(_r1, _c1) == "" ? null : GetCell(_r1, _c1);
                Array data = Array.CreateInstance(typeof(object), new[] { _r2 - _r1 + 1, _c2 - _c1 + 1 }, new[] { 1, 1 });
                for (int r = _r1; r <= _r2; r++)
                    for (int c = _c1; c <= _c2; c++)
                        data.SetValue(GetCell(r, c) == "" ? null : GetCell(r, c), r - _r1 + 1, c - _c1 + 1);
                return data;
            }
            set
            {
                Array data = value as Array;
                for (int r = _r1; r <= _r2; r++)
                    for (int c = _c1; c <= _c2; c++)
                        SetCell(r, c, data == null ? value : data.GetValue(r - _r1 + 1, c - _c1 + 1));
            }
        }

        /// <summary>Inserts blank columns before this range's columns, moving the cells to the right.</summary>
        public object Insert(object shift)
        {
            // shift is ignored, and every sheet row long enough gets the blank cells, whatever
            // rows the range covers. In Excel, a range that is not made of entire columns shifts
            // only its own rows, in the direction shift names.
            foreach (List<string> row in _sheet.Grid)
                if (row.Count >= _c1) row.InsertRange(_c1 - 1, Enumerable.Repeat("", _c2 - _c1 + 1));
            return true;
        }
    }

    public class Shapes : COMObject, IEnumerable
    {
        internal readonly List<Shape> Items = new List<Shape>();
        public int Count { get { return Items.Count; } }
        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    public class Shape : COMObject
    {
        public MsoTriState Visible { get; set; } = MsoTriState.msoTrue;
        public string AlternativeText { get; set; } = "";
        public NetOffice.OfficeApi.TextFrame2 TextFrame2 { get; } = new NetOffice.OfficeApi.TextFrame2();
        public TextEffectFormat TextEffect { get; } = new TextEffectFormat();
        public object DrawingObject { get; set; }
    }

    public class TextEffectFormat : COMObject
    {
        public string Text { get; set; } = "";
    }

    public class Button : COMObject
    {
        public string Text { get; set; } = "";
    }
}

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>The text form of a sheet: rows are lines, cells are separated by tabs.</summary>
    internal static class SheetText
    {
        internal static List<List<string>> Parse(string text) { return text.Split('\n').Select(l => l.TrimEnd('\r').Split('\t').ToList()).ToList(); }
        internal static string Format(List<List<string>> grid) { return string.Join("\n", grid.Select(r => string.Join("\t", r))); }
    }
}
