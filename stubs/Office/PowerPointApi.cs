// Stand-in for NetOffice.PowerPointApi (PowerPoint automation through NetOffice; needs an installed PowerPoint). A presentation
// file holds its text: slides are separated by '\f', text boxes by a blank line, paragraphs by line breaks. Nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NetOffice.OfficeApi.Enums;
using NetOffice.PowerPointApi.Enums;

namespace NetOffice.PowerPointApi.Enums
{
    public enum PpSaveAsFileType { ppSaveAsPresentation = 1, ppSaveAsShow = 7, ppSaveAsDefault = 11, ppSaveAsOpenXMLShow = 28 }
}

namespace NetOffice.PowerPointApi
{
    public class Application : COMObject
    {
        public Presentations Presentations { get; } = new Presentations();
        public SlideShowWindows SlideShowWindows { get; } = new SlideShowWindows();
        public NetOffice.OfficeApi.Assistant Assistant { get; } = new NetOffice.OfficeApi.Assistant();
        /// <summary>The version of PowerPoint this stand-in behaves like (2016 and later).</summary>
        public string Version { get { return "16.0"; } }
        /// <summary>
        /// With no presentation open this gives null; PowerPoint raises an error instead, and it
        /// gives the presentation in the active window, not the last one opened.
        /// </summary>
        public _Presentation ActivePresentation { get { return Presentations.Items.LastOrDefault(); } }

        public void Quit() { Presentations.Items.Clear(); }
    }

    public class Presentations : COMObject, IEnumerable
    {
        internal readonly List<_Presentation> Items = new List<_Presentation>();
        public int Count { get { return Items.Count; } }
        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }

        /// <summary>
        /// readOnly, untitled and withWindow are ignored in this stub; PowerPoint honors them, for
        /// example by opening the file read-only or without a window.
        /// </summary>
        public _Presentation Open(string fileName, MsoTriState readOnly, MsoTriState untitled, MsoTriState withWindow)
        {
            _Presentation pres = new _Presentation(this, fileName, NetOffice.Tools.OfficeFile.ReadParts(fileName, "Open"));
            Items.Add(pres);
            return pres;
        }
    }

    public class _Presentation : COMObject
    {
        private readonly Presentations _owner;
        public string FullName { get; private set; }
        public Slides Slides { get; } = new Slides();
        public SlideShowSettings SlideShowSettings { get; }
        public MsoLanguageID DefaultLanguageID { get; set; } = MsoLanguageID.msoLanguageIDEnglishUS;

        internal _Presentation(Presentations owner, string fileName, string[] slides)
        {
            _owner = owner;
            FullName = fileName;
            SlideShowSettings = new SlideShowSettings(this);
            foreach (string slide in slides)
            {
                Slide s = new Slide();
                foreach (string box in slide.Split(new[] { "\n\n" }, StringSplitOptions.RemoveEmptyEntries))
                    s.Shapes.Items.Add(new Shape(box.Trim('\n').Replace('\n', '\r')));
                Slides.Items.Add(s);
            }
        }

        /// <summary>Writes the text of every slide's text boxes to the file (the file type does not change a text file).</summary>
        public void SaveAs(string fileName, PpSaveAsFileType fileFormat, MsoTriState embedTrueTypeFonts)
        {
            NetOffice.Tools.OfficeFile.WriteParts(fileName, Slides.Items.Select(s => string.Join("\n\n",
                s.Shapes.Items.Where(sh => sh.TextFrame != null).Select(sh => sh.TextFrame.Text.Replace('\r', '\n')))));
            FullName = fileName;
        }

        public void Close() { _owner.Items.Remove(this); }
    }

    public class Slides : COMObject, IEnumerable
    {
        internal readonly List<Slide> Items = new List<Slide>();
        public int Count { get { return Items.Count; } }
        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    public class Slide : COMObject
    {
        public Shapes Shapes { get; } = new Shapes();
        /// <summary>
        /// The notes page here never has any shapes; in PowerPoint a notes page holds a slide image
        /// and a notes placeholder.
        /// </summary>
        public SlideRange NotesPage { get; } = new SlideRange();
    }

    /// <summary>The notes page of a slide.</summary>
    public class SlideRange : COMObject
    {
        public Shapes Shapes { get; } = new Shapes();
    }

    public class Shapes : COMObject, IEnumerable
    {
        internal readonly List<Shape> Items = new List<Shape>();
        public int Count { get { return Items.Count; } }
        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    public class Shape : COMObject
    {
        public TextFrame TextFrame { get; }
        public Table Table { get; internal set; }
        /// <summary>
        /// Top, Left and Width stay 0 for every shape loaded here, while PowerPoint reports each
        /// shape's real position and size.
        /// </summary>
        public float Top { get; set; }
        public float Left { get; set; }
        public float Width { get; set; }
        public MsoTriState HasTextFrame { get { return TextFrame != null ? MsoTriState.msoTrue : MsoTriState.msoFalse; } }
        public MsoTriState HasTable { get { return Table != null ? MsoTriState.msoTrue : MsoTriState.msoFalse; } }
        internal Shape(string text) { TextFrame = new TextFrame { Text = text }; }
    }

    public class TextFrame : COMObject
    {
        /// <summary>The frame's text, paragraphs separated by '\r' as PowerPoint keeps them.</summary>
        internal string Text = "";
        public MsoTriState HasText { get { return Text.Length > 0 ? MsoTriState.msoTrue : MsoTriState.msoFalse; } }
        public TextRange TextRange { get { return new TextRange(this, 0, -1); } }
    }

    /// <summary>A run of a frame's text (0-based start inside; Start is 1-based as in PowerPoint); length -1 runs to the frame's end.</summary>
    public class TextRange : COMObject
    {
        private readonly TextFrame _frame;
        private readonly int _start;
        private int _length;
        /// <summary>
        /// Each TextRange gets its own new Font, so formatting set through one range is lost at
        /// once, and Size always starts at 18; PowerPoint applies and reports the text's actual
        /// formatting.
        /// </summary>
        public Font Font { get; } = new Font();
        public MsoLanguageID LanguageID { get; set; }
        internal TextRange(TextFrame frame, int start, int length) { _frame = frame; _start = start; _length = length; }

        public int Start { get { return _start + 1; } }
        public int Length { get { return _length < 0 ? _frame.Text.Length - _start : _length; } }

        public string Text
        {
            get { return _frame.Text.Substring(_start, Length); }
            set { _frame.Text = _frame.Text.Remove(_start, Length).Insert(_start, value); if (_length >= 0) _length = value.Length; }
        }

        /// <summary>Paragraph start (1-based) without its paragraph mark; past the last paragraph the last one is given.</summary>
        public TextRange Paragraphs(int start, int length)
        {
            string[] paras = Text.Split('\r');
            // The length argument is ignored, so exactly one paragraph comes back; PowerPoint
            // returns as many paragraphs as length asks for.
            int index = Math.Min(start, paras.Length) - 1, pos = _start;
            for (int i = 0; i < index; i++) pos += paras[i].Length + 1;
            return new TextRange(_frame, pos, paras[index].Length);
        }

        public TextRange Characters(int start, int length)
        {
            int s = Math.Min(start - 1, Length);
            return new TextRange(_frame, _start + s, Math.Min(length, Length - s));
        }
    }

    public class Font : COMObject
    {
        public MsoTriState Bold { get; set; }
        public MsoTriState Italic { get; set; }
        public MsoTriState Underline { get; set; }
        public MsoTriState Subscript { get; set; }
        public MsoTriState Superscript { get; set; }
        public float Size { get; set; } = 18;
    }

    public class Table : COMObject
    {
        public Rows Rows { get; } = new Rows();
    }

    public class Rows : COMObject, IEnumerable
    {
        internal readonly List<Row> Items = new List<Row>();
        public int Count { get { return Items.Count; } }
        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    public class Row : COMObject
    {
        public CellRange Cells { get; } = new CellRange();
    }

    public class CellRange : COMObject, IEnumerable
    {
        internal readonly List<Cell> Items = new List<Cell>();
        public int Count { get { return Items.Count; } }
        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    public class Cell : COMObject
    {
        public Shape Shape { get; internal set; }
    }

    public class SlideShowSettings : COMObject
    {
        private readonly _Presentation _pres;
        internal SlideShowSettings(_Presentation pres) { _pres = pres; }

        /// <summary>Starts the show. Nothing is rendered here, so the show is over at once and leaves no open window.</summary>
        public SlideShowWindow Run() { return new SlideShowWindow(_pres); }
    }

    public class SlideShowWindow : COMObject
    {
        public _Presentation Presentation { get; }
        internal SlideShowWindow(_Presentation pres) { Presentation = pres; }
    }

    public class SlideShowWindows : COMObject, IEnumerable
    {
        internal readonly List<SlideShowWindow> Items = new List<SlideShowWindow>();
        public int Count { get { return Items.Count; } }
        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }
}
