// Stand-in for Microsoft.Office.Interop.Publisher (the Publisher COM PIA; needs an installed Publisher). A publication file
// holds its text: pages are separated by '\f', text boxes by a blank line, paragraphs by line breaks. Nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Publisher
{
    public enum PbSaveOptions { pbPromptToSaveChanges = 1, pbDoNotSaveChanges = 3 }
    public enum PbFileFormat { pbFilePublication = 1 }

    public class ApplicationClass
    {
        private readonly List<Document> _documents = new List<Document>();

        public Document Open(string filename, bool readOnly, bool addToRecentFiles, PbSaveOptions saveChanges)
        {
            // readOnly, addToRecentFiles and saveChanges are ignored in this stub; Publisher
            // honors them when it opens the file.
            Document doc = new Document(_documents, filename, NetOffice.Tools.OfficeFile.ReadParts(filename, "Open"));
            _documents.Add(doc);
            return doc;
        }

        /// <summary>Closes every open publication without saving.</summary>
        public void Quit() { _documents.Clear(); }
    }

    public class Document
    {
        private readonly List<Document> _owner;
        public string FullName { get; private set; }
        public Pages Pages { get; } = new Pages();
        public View ActiveView { get; } = new View();
        /// <summary>The page written by the last WebPagePreview.</summary>
        public string PreviewFile { get; private set; }

        internal Document(List<Document> owner, string filename, string[] pages)
        {
            _owner = owner;
            FullName = filename;
            foreach (string page in pages)
            {
                Page p = new Page();
                foreach (string box in page.Split(new[] { "\n\n" }, StringSplitOptions.RemoveEmptyEntries))
                    p.Shapes.Items.Add(new Shape(box.Trim('\n').Replace('\n', '\r')));
                Pages.Items.Add(p);
            }
            ActiveView.ActivePage = Pages.Items.FirstOrDefault();
        }

        private IEnumerable<string> PageTexts()
        {
            return Pages.Items.Select(p => string.Join("\n\n", p.Shapes.Items.Where(s => s.TextFrame != null).Select(s => s.TextFrame.TextRange.Text.Replace('\r', '\n'))));
        }

        /// <summary>Writes the text of every page's text boxes to the file.</summary>
        public void SaveAs(string filename, PbFileFormat format, bool addToRecentFiles)
        {
            NetOffice.Tools.OfficeFile.WriteParts(filename, PageTexts());
            FullName = filename;
        }

        public void Close() { _owner.Remove(this); }

        /// <summary>
        /// PreviewFile is no member of Publisher; Publisher's WebPagePreview shows the preview in a
        /// browser rather than recording a file path.
        /// </summary>
        public void WebPagePreview() { PreviewFile = NetOffice.Tools.OfficeFile.WritePreview(FullName, PageTexts()); }
    }

    public class View
    {
        public Page ActivePage { get; set; }
    }

    public class Pages : IEnumerable
    {
        internal readonly List<Page> Items = new List<Page>();
        public int Count { get { return Items.Count; } }
        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    public class Page
    {
        public Shapes Shapes { get; } = new Shapes();
    }

    public class Shapes : IEnumerable
    {
        internal readonly List<Shape> Items = new List<Shape>();
        public int Count { get { return Items.Count; } }
        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    public class Shape
    {
        public TextFrame TextFrame { get; }
        public TextEffectFormat TextEffect { get; }
        public Table Table { get; internal set; }
        public string AlternativeText { get; set; } = "";
        /// <summary>
        /// Height stays 0 for every shape loaded here, while Publisher reports each shape's real
        /// height.
        /// </summary>
        public float Height { get; set; }
        /// <summary>The shapes of a group; a text box is no group, so it has none.</summary>
        public Shapes GroupItems { get; } = new Shapes();
        public MsoTriState HasTextFrame { get { return TextFrame != null ? MsoTriState.msoTrue : MsoTriState.msoFalse; } }
        public MsoTriState HasTable { get { return Table != null ? MsoTriState.msoTrue : MsoTriState.msoFalse; } }
        internal Shape(string text) { TextFrame = new TextFrame(text); }
    }

    public class TextFrame
    {
        public TextRange TextRange { get; }
        internal TextFrame(string text) { TextRange = new TextRange { Text = text }; }
    }

    public class TextEffectFormat
    {
        public string Text { get; set; } = "";
    }

    public class TextRange
    {
        public string Text { get; set; } = "";
        public void Copy() { Microsoft.Office.Interop.Word.OfficeClipboard.SetText(Text); }
        /// <summary>Replaces the text with the clipboard text.</summary>
        public void Paste() { Text = Microsoft.Office.Interop.Word.OfficeClipboard.GetText(); }
    }

    public class Table
    {
        public Columns Columns { get; } = new Columns();
    }

    public class Columns : IEnumerable
    {
        internal readonly List<Column> Items = new List<Column>();
        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    public class Column
    {
        public CellRange Cells { get; } = new CellRange();
    }

    public class CellRange : IEnumerable
    {
        internal readonly List<Cell> Items = new List<Cell>();
        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    public class Cell
    {
        public TextRange TextRange { get; } = new TextRange();
        public bool HasText { get { return TextRange.Text.Length > 0; } }
    }
}
