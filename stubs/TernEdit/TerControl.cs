// Stand-in for the Sub Systems TE Edit rich-text control (SubSystems.TE / SubSystems.TE.Tern), which can't be had here.
// A System.Windows.Forms.RichTextBox with only the Ter*/SetTer*/GetTer* members and properties the project calls, each working
// on the RichTextBox: positions (line = paragraph, column = offset in it; column -1 = the line number is an absolute position),
// char styles, fonts, colours, zoom, search/replace, RTF in/out. Fields, bookmarks, comments, hyperlinks, hidden text and wave
// underlines are kept as marked text ranges that follow the edits. Tables are rows of tab-separated cells, as RichEdit shows them.
// What only draws in the original (toolbar icons, rulers, page view, licence key, flags) keeps the value it is given.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SubSystems.TE.Tern
{
    /// <summary>Raised before a command runs: ActionType 1 = command/menu/key, 4 = mouse click.</summary>
    public delegate void EventPreprocess(object Sender, int ActionType, int ActionId);

    public class TerControl : RichTextBox
    {
        public static class tercmd
        {
            public const int TXC_SETPARADIRECTIONRTL = 881;
        }

        public enum TER_FLAGS5
        {
            xTER_FLAGS5_DISABLE_REPEAT_TABLE_ROW_INFO = 0x2000000
        }

        // char style bits as GetFontInfo/SetTerCharStyle use them
        const int ULINE = 1, BOLD = 2, ITALIC = 4, STRIKE = 8, SUPSCR = 0x20, SUBSCR = 0x40, HIDDEN = 0x200;
        const int MarkField = 1, MarkBookmark = 2, MarkComment = 3, MarkLink = 4, MarkHidden = 5, MarkWave = 6;

        class Mark
        {
            public int Kind, Type, Start, Length, Id;
            public string Name = "", Text = "", Author = "";
            public Color Color;
        }

        class FontEntry
        {
            public Font Font;
            public Color Fore, Back, Wave;
            public int Bits;
        }

        readonly List<Mark> _marks = new List<Mark>();
        readonly List<FontEntry> _fonts = new List<FontEntry>();
        readonly HashSet<int> _checked = new HashSet<int>();
        readonly Dictionary<int, bool> _hiddenIcons = new Dictionary<int, bool>();
        readonly int[] _flags = new int[8];
        int _lastLength, _commentId, _command, _pages = 1, _pagesBefore = 1, _currentField = -1;
        bool _ignore;

        public event EventPreprocess Preprocess;

        // Values the real control draws or checks with; the stand-in keeps them.
        public bool BorderMargin { get; set; }
        public string DictPath { get; set; }
        public bool DoClassCleanup { get; set; }
        public byte[] DocxData { get; set; }
        public bool FindReplaceInterfaceProvided { get; set; }
        public bool FittedView { get; set; }
        public string HtmlAddOnKey { get; set; }
        public bool InServer { get; set; }
        public bool InWebPage { get; set; }
        public bool PageMode { get; set; }
        public bool PrintViewMode { get; set; }
        public bool RTFOutput { get; set; }
        public bool ShowRuler { get; set; }
        public bool ShowStatusBar { get; set; }
        public bool ShowToolBar { get; set; }
        public bool ShowVertRuler { get; set; }
        public string SpellTimeDllFolder { get; set; }
        public string SpellTimeKey { get; set; }
        public string TernKey { get; set; }
        public bool UseWindow { get; set; }
        public int MaxUndo { get; private set; }
        public bool Tracking { get; private set; }

        public bool ReadOnlyMode { get { return ReadOnly; } set { ReadOnly = value; } }
        public bool HorzScrollBar { get { return (ScrollBars & RichTextBoxScrollBars.Horizontal) != 0; } set { SetBar(RichTextBoxScrollBars.Horizontal, value); } }
        public bool VertScrollBar { get { return (ScrollBars & RichTextBoxScrollBars.Vertical) != 0; } set { SetBar(RichTextBoxScrollBars.Vertical, value); } }

        void SetBar(RichTextBoxScrollBars bar, bool on)
        {
            ScrollBars = on ? (ScrollBars | bar) : (ScrollBars & ~bar);
        }

        /// <summary>The document: RTF out; RTF or plain text in.</summary>
        public string Data
        {
            get { return Rtf; }
            set { if (value != null && value.StartsWith("{\\rtf")) Rtf = value; else Text = value ?? ""; }
        }

        /// <summary>Setting a command runs it, as TerCommand does.</summary>
        public int Command { get { return _command; } set { TerCommand(value); } }

        #region commands, keys, menu
        public void TerCommand(int id)
        {
            _command = id;
            _ignore = false;
            Preprocess?.Invoke(this, 1, id);
            if (!_ignore) RunCommand(id);
        }

        public void TerIgnoreCommand() { _ignore = true; }

        /// <summary>True while the toggle command id is on.</summary>
        public bool TerMenuSelect2(int id) { return _checked.Contains(id); }

        void RunCommand(int id)
        {
            switch (id)
            {
                case 625: Select(0, 0); Select(0, TextLength); break; // Mono's SelectAll, and a Select whose old end is on the last line, can leave nothing selected on a text ending in a paragraph mark
                case 648: SetTerCharStyle(BOLD, !HasStyle(BOLD), true); break;
                case 649: SetTerCharStyle(ULINE, !HasStyle(ULINE), true); break;
                case 650: SetTerCharStyle(ITALIC, !HasStyle(ITALIC), true); break;
                case 651: SetTerCharStyle(STRIKE, !HasStyle(STRIKE), true); break;
                case 652: SetTerCharStyle(SUPSCR, !HasStyle(SUPSCR), true); break;
                case 653: SetTerCharStyle(SUBSCR, !HasStyle(SUBSCR), true); break;
                case 744: PageMode = !PageMode; break;
                case 746: SelectedText = "\u00AD"; break;
                case tercmd.TXC_SETPARADIRECTIONRTL: RightToLeft = RightToLeft == RightToLeft.Yes ? RightToLeft.No : RightToLeft.Yes; break;
                default: if (!_checked.Remove(id)) _checked.Add(id); break;
            }
        }

        bool HasStyle(int bit)
        {
            string f; int s, bits;
            GetFontInfo(TerGetEffectiveFont(), out f, out s, out bits);
            return (bits & bit) != 0;
        }

        static int KeyCommand(Keys k)
        {
            switch (k)
            {
                case Keys.Up: return 602;
                case Keys.Down: return 603;
                case Keys.Delete: return 606;
                case Keys.Back: return 607;
                case Keys.Control | Keys.A: return 625;
                case Keys.Control | Keys.B: return 648;
                case Keys.Control | Keys.U: return 649;
                case Keys.Control | Keys.I: return 650;
                case Keys.Control | Keys.F: return 633;
                case Keys.Control | Keys.H: return 636;
                case Keys.Enter: return 670;
                case Keys.PageUp: return 715;
                case Keys.PageDown: return 716;
                default: return 0;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            int id = KeyCommand(e.KeyData);
            if (id != 0)
            {
                // the key's own RichTextBox action is the command's action unless a handler ignores it
                _ignore = false;
                Preprocess?.Invoke(this, 1, id);
                if (_ignore) { e.Handled = true; e.SuppressKeyPress = true; return; }
                if (id == 625 || (id >= 648 && id <= 650)) { RunCommand(id); e.Handled = e.SuppressKeyPress = true; return; }
            }
            base.OnKeyDown(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Preprocess?.Invoke(this, 4, 0);
            if (!Focused) Focus();
            base.OnMouseDown(e);
        }

        public MainMenu BuildMenu()
        {
            string[][] menus = {
                new[] { "&File", "&New|0", "&Open...|0", "&Save|0", "Save &As...|0", "&Close|0", "-|0", "Page &Mode|744", "&Print...|830", "-|0", "Select &All|625", "E&xit|0" },
                new[] { "&Edit", "Cu&t|831", "&Copy|832", "&Paste|833", "Select &All|625", "-|0", "&Find...|633", "&Replace...|636" },
                new[] { "&View", "Page Mode|744" },
                new[] { "&Insert" },
                new[] { "F&ont", "&Bold|648", "&Underline|649", "&Italic|650", "&Strikethrough|651", "Su&perscript|652", "Su&bscript|653" },
                new[] { "&Paragraph", "Right to Left|" + tercmd.TXC_SETPARADIRECTIONRTL },
                new[] { "&Table" },
                new[] { "&Other" },
                new[] { "&Help" } };
            MainMenu menu = new MainMenu();
            foreach (string[] m in menus)
            {
                MenuItem top = menu.MenuItems.Add(m[0]);
                for (int i = 1; i < m.Length; i++)
                {
                    string[] p = m[i].Split('|');
                    TerAddMenuItem(top, p[0], int.Parse(p[1]));
                }
            }
            return menu;
        }

        public void TerAddMenuItem(MenuItem parent, string text, int id)
        {
            MenuItem item = parent.MenuItems.Add(text);
            if (id != 0) item.Click += (s, e) => { if (id == 830) TerPrint(true); else if (id == 831) Cut(); else if (id == 832) Copy(); else if (id == 833) Paste(); else TerCommand(id); };
        }

        public void TerHideToolbarIcon(int id, bool hide) { _hiddenIcons[id] = hide; }
        public void TerRecreateToolbar(bool show) { ShowToolBar = show; }
        #endregion

        #region flags, zoom, undo, pages, print
        public void TerSetFlags(bool set, int flags) { SetFlags(1, set, flags); }
        public void TerSetFlags2(bool set, int flags) { SetFlags(2, set, flags); }
        public void TerSetFlags3(bool set, int flags) { SetFlags(3, set, flags); }
        public void TerSetFlags4(bool set, int flags) { SetFlags(4, set, flags); }
        public void TerSetFlags5(bool set, int flags) { SetFlags(5, set, flags); }
        public void TerSetFlags7(bool set, int flags) { SetFlags(7, set, flags); }
        void SetFlags(int word, bool set, int flags) { _flags[word] = set ? _flags[word] | flags : _flags[word] & ~flags; }

        public void TerSetZoom(int percent) { ZoomFactor = Math.Max(2, Math.Min(6399, percent)) / 100f; }
        public void TerSetMaxUndo(int count) { MaxUndo = count; }

        /// <summary>Pages are split by form feeds (\page); page-number fields get their page again.</summary>
        public void TerRepaginate(bool repaint)
        {
            _pagesBefore = _pages;
            _pages = Text.Count(c => c == '\f') + 1;
        }

        public void TerGetPageCount(out int before, out int now)
        {
            TerRepaginate(false);
            before = _pagesBefore;
            now = _pages;
        }

        public void TerUpdateDynField(bool repaint)
        {
            TerRepaginate(false);
            foreach (Mark m in _marks.Where(x => x.Kind == MarkField && (x.Type == 1 || x.Type == 5)).ToList())
            {
                string value = m.Type == 1 ? (Text.Substring(0, m.Start).Count(c => c == '\f') + 1).ToString() : _pages.ToString();
                Replace(m.Start, m.Length, value);
            }
        }

        public void TerPrint(bool dialog)
        {
            PrintDocument doc = new PrintDocument();
            int next = 0;
            doc.PrintPage += (s, e) =>
            {
                string rest = Text.Substring(next);
                int chars, lines;
                e.Graphics.MeasureString(rest, Font, e.MarginBounds.Size, StringFormat.GenericTypographic, out chars, out lines);
                e.Graphics.DrawString(rest.Substring(0, chars), Font, Brushes.Black, e.MarginBounds, StringFormat.GenericTypographic);
                next += chars;
                e.HasMorePages = chars > 0 && next < Text.Length;
            };
            if (dialog)
            {
                using (PrintDialog pd = new PrintDialog { Document = doc })
                    if (pd.ShowDialog(this) != DialogResult.OK) return;
            }
            doc.Print();
        }
        #endregion

        #region positions and selection
        /// <summary>Start of each paragraph (line) in Text.</summary>
        List<int> LineStarts()
        {
            List<int> starts = new List<int> { 0 };
            string t = Text;
            for (int i = 0; i < t.Length; i++) if (t[i] == '\n') starts.Add(i + 1);
            return starts;
        }

        public int TerRowColToAbs(int line, int col)
        {
            if (col < 0) return line;
            List<int> starts = LineStarts();
            return Math.Min(TextLength, starts[Math.Max(0, Math.Min(line, starts.Count - 1))] + col);
        }

        public void TerAbsToRowCol(int abs, out int line, out int col)
        {
            List<int> starts = LineStarts();
            line = 0;
            while (line + 1 < starts.Count && starts[line + 1] <= abs) line++;
            col = abs - starts[line];
        }

        public void SelectTerText(int startLine, int startCol, int endLine, int endCol, bool repaint = true)
        {
            int s = TerRowColToAbs(startLine, startCol), e = TerRowColToAbs(endLine, endCol);
            Select(Math.Min(s, e), Math.Abs(e - s));
        }

        public void DeselectTerText(bool repaint) { Select(SelectionStart, 0); }

        public void SetTerCursorPos(int line, int col, bool repaint) { Select(TerRowColToAbs(line, col), 0); }

        /// <summary>col -1 in: the first value is the absolute position; otherwise line and column.</summary>
        public void GetTerCursorPos(out int lineOrAbs, ref int col)
        {
            if (col == -1) { lineOrAbs = SelectionStart; return; }
            TerAbsToRowCol(SelectionStart, out lineOrAbs, out col);
        }

        public void TerGetSelection(out int start, out int end, out int startLine, out int endLine)
        {
            int c;
            start = SelectionStart;
            end = SelectionStart + SelectionLength;
            TerAbsToRowCol(start, out startLine, out c);
            TerAbsToRowCol(end, out endLine, out c);
        }

        public string TerGetTextSel() { return SelectedText; }

        public void TerTextPosToPix(int kind, int line, int col, out int x, out int y)
        {
            Point p = GetPositionFromCharIndex(line < 0 ? SelectionStart : TerRowColToAbs(line, col));
            x = p.X;
            y = p.Y;
        }

        public void TerGetLineInfo(int line, out int offset, out int width, out int hMargin, out int x, out int height, out int indent, out int firstBits, out int lastBits)
        {
            List<int> starts = LineStarts();
            offset = starts[Math.Min(line, starts.Count - 1)];
            int end = line + 1 < starts.Count ? starts[line + 1] - 1 : TextLength;
            Point a = GetPositionFromCharIndex(offset), b = GetPositionFromCharIndex(end);
            x = a.X;
            width = b.X - a.X;
            hMargin = RightMargin;
            height = Font.Height;
            indent = a.X;
            firstBits = MarkBits(offset);
            lastBits = MarkBits(Math.Max(offset, end - 1));
        }
        #endregion

        #region text edits
        bool _own;

        /// <summary>Replaces start..start+length with text; marks move with it (a mark whose text is replaced keeps the new text).</summary>
        void Replace(int start, int length, string text)
        {
            _own = true;
            Select(start, length);
            SelectedText = text;
            _own = false;
            _lastLength = TextLength;
            ShiftMarks(start, length, text.Length);
        }

        void ShiftMarks(int start, int removed, int inserted)
        {
            int cut = start + removed;
            foreach (Mark m in _marks.ToList())
            {
                int s = m.Start, e = m.Start + m.Length;
                if (e <= start) continue;
                if (s >= cut) { m.Start += inserted - removed; continue; }
                m.Start = Math.Min(s, start);
                if (m.Length == 0) continue;
                m.Length = (e > cut ? e + inserted - removed : start + inserted) - m.Start;
                if (m.Length <= 0 && m.Kind != MarkBookmark) _marks.Remove(m);
            }
        }

        public void InsertTerText(string text, bool repaint) { Replace(SelectionStart, SelectionLength, text); }

        public void InsertRtfBuf(string rtf, int line, int col, bool repaint)
        {
            Select(TerRowColToAbs(line, col), 0);
            SelectedRtf = rtf;
        }

        public void TerDeleteBlock(bool repaint) { Replace(SelectionStart, SelectionLength, ""); }

        /// <summary>flags 2: find search from start, returns its position or -1; flags 4: replace the range start..end
        /// (end inclusive, 0 = to the end), the whole range when search is "", else each search in it; returns the count.</summary>
        public int TerSearchReplace2(string search, string replace, int flags, int start, int end)
        {
            if (end <= 0 || end >= TextLength) end = TextLength - 1;
            if ((flags & 4) == 0)
                return search == "" || start >= TextLength ? -1 : Text.IndexOf(search, Math.Max(0, start), StringComparison.Ordinal);
            if (search == "")
            {
                Replace(start, end - start + 1, replace);
                return 1;
            }
            int count = 0;
            for (int at = Text.IndexOf(search, start, StringComparison.Ordinal); at >= 0 && at + search.Length <= end + 1; at = Text.IndexOf(search, at + replace.Length, StringComparison.Ordinal))
            {
                Replace(at, search.Length, replace);
                end += replace.Length - search.Length;
                count++;
            }
            return count;
        }

        /// <summary>Mono's RichTextBox leaves the caret at the old end of a selection replaced by nothing, and then fails to insert
        /// there: the caret goes after the text put in, and nothing put in where nothing is selected changes nothing.</summary>
        public override string SelectedText
        {
            get { return base.SelectedText; }
            set
            {
                int at = SelectionStart;
                if (SelectionLength > 0 || !string.IsNullOrEmpty(value)) base.SelectedText = value;
                Select(at + (value ?? "").Length, 0);
            }
        }

        /// <summary>Mono's RichTextBox fails on an empty RTF before the control has a caret: an empty one just clears the selection.
        /// No selection reads as an empty RTF (Mono's gives a whole empty document).</summary>
        public new string SelectedRtf
        {
            get { return SelectionLength == 0 ? "" : Written(base.SelectedRtf, SelectedText, SelectionStart); }
            set
            {
                if (string.IsNullOrEmpty(value)) { SelectedText = ""; return; }
                // the links of the text replaced give way to those of the RTF; other marks follow the edit
                List<Mark> links;
                string rtf = Read(value, out links);
                int at = SelectionStart, removed = SelectedText.Length, before = TextLength;
                _marks.RemoveAll(m => m.Kind == MarkLink && m.Start >= at && m.Start + m.Length <= at + removed);
                _own = true;
                if (removed > 0) SelectedText = ""; // Mono inserts at the old end when the deletion re-flows a wrapped line
                base.SelectedRtf = rtf;
                _own = false;
                ShiftMarks(at, removed, TextLength - before + removed);
                links.ForEach(m => m.Start += at);
                _marks.AddRange(links);
            }
        }

        /// <summary>The document's RTF into a file, as Rtf writes it.</summary>
        public new void SaveFile(string path) { System.IO.File.WriteAllText(path, Rtf); }

        /// <summary>Setting the RTF replaces the document: its links are read and the undo history starts afresh.</summary>
        public new string Rtf
        {
            get { return Written(base.Rtf, Text, 0); }
            set
            {
                List<Mark> links;
                string rtf = Read(value, out links);
                _marks.Clear(); _lastLength = 0; base.Rtf = rtf; _lastLength = TextLength;
                _marks.AddRange(links);
                ClearUndo();
            }
        }

        /// <summary>Setting the text replaces the document too: the undo history starts afresh (an empty document through Rtf: Mono's redo
        /// after clearing by Text brings the replaced text back).</summary>
        public override string Text
        {
            get { return base.Text; }
            set { if (string.IsNullOrEmpty(value)) Rtf = @"{\rtf1\ansi }"; else base.Text = value; ClearUndo(); }
        }

        /// <summary>The RTF of text (which starts at start) as the TE control writes it, its links as HYPERLINK fields.</summary>
        string Written(string rtf, string text, int start)
        {
            List<Mark> links = _marks.Where(m => m.Kind == MarkLink && m.Start >= start && m.Start + m.Length <= start + text.Length).OrderBy(m => m.Start).ToList();
            if (links.Count == 0) return Plain(rtf, text);
            using (RichTextBox copy = new RichTextBox { Rtf = Plain(rtf, text) })
            {
                // each link's text between \uE000 and \uE001, which become the field's start and end; both take the formatting of the
                // link's first char, so the formatting that holds at the link's start goes before the field's group (its bold, italic
                // and underline written out: a control word, not text, comes before the group) and what changes after the link after it
                Font[] fonts = new Font[links.Count];
                for (int i = links.Count - 1; i >= 0; i--)
                {
                    copy.Select(links[i].Start - start, 1);
                    fonts[i] = copy.SelectionFont;
                    Color color = copy.SelectionColor;
                    foreach (string mark in new[] { "\uE001", "\uE000" })
                    {
                        int at = links[i].Start - start + (mark == "\uE001" ? links[i].Length : 0);
                        copy.Select(at, 0);
                        copy.SelectedText = mark;
                        copy.Select(at, 1);
                        copy.SelectionFont = fonts[i];
                        copy.SelectionColor = color;
                    }
                }
                int n = 0;
                return Regex.Replace(Plain(copy.Rtf, copy.Text), @"\\u-8192\?", x => (fonts[n].Bold ? "\\b" : "\\b0") + (fonts[n].Italic ? "\\i" : "\\i0") + (fonts[n].Underline ? "\\ul" : "\\ul0") +
                    "{\\field{\\*\\fldinst HYPERLINK \"" + links[n++].Name + "\"}{\\fldrslt ").Replace("\\u-8191?", "}}");
            }
        }

        /// <summary>Mono's writer puts a char above 255 as \' and all its hex digits (read back as \'XX and text) and ends with a
        /// \par that the text does not hold: such chars are written as \uN? and that \par goes.</summary>
        static string Plain(string rtf, string text)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            int at = 0;
            foreach (char c in text.Where(c => c > 127))
            {
                string hex = "\\'" + ((int)c).ToString("X");
                int i = rtf.IndexOf(hex, at, StringComparison.Ordinal);
                if (i < 0) break;
                sb.Append(rtf, at, i - at).Append(c > 255 ? "\\u" + (short)c + "?" : hex);
                at = i + hex.Length;
            }
            rtf = sb.Append(rtf, at, rtf.Length - at).ToString();
            MatchCollection pars = Regex.Matches(rtf, @"\\par\b");
            return pars.Count > text.Count(c => c == '\n') ? rtf.Remove(pars[pars.Count - 1].Index, 4) : rtf;
        }

        /// <summary>RTF in: each HYPERLINK field is read as its result, which becomes a link mark (links, from the RTF's first char).</summary>
        static string Read(string rtf, out List<Mark> links)
        {
            links = new List<Mark>();
            List<string> addresses = new List<string>();
            System.Text.StringBuilder plain = new System.Text.StringBuilder(), marked = new System.Text.StringBuilder();
            int at = 0;
            foreach (Match m in Regex.Matches(rtf, @"\{\\field\s*\{\\\*\\fldinst\s*\{?[^{}]*?HYPERLINK\s+""([^""]*)""[^{}]*\}?\}\s*\{\\fldrslt\s?"))
            {
                if (m.Index < at) continue;
                int end = m.Index + m.Length, depth = 2, result = end;
                for (; depth > 0 && end < rtf.Length; end++)
                    if (rtf[end] == '\\') end++;
                    else if (rtf[end] == '{') depth++;
                    else if (rtf[end] == '}' && --depth == 1) result = end;
                string inner = rtf.Substring(m.Index + m.Length, result - m.Index - m.Length);
                plain.Append(rtf, at, m.Index - at).Append("{{").Append(inner).Append("}}");
                marked.Append(rtf, at, m.Index - at).Append("{\\u-8192?{").Append(inner).Append("}\\u-8191?}");
                addresses.Add(m.Groups[1].Value);
                at = end;
            }
            if (addresses.Count == 0) return rtf;
            using (RichTextBox copy = new RichTextBox { Rtf = marked.Append(rtf, at, rtf.Length - at).ToString() })
            {
                string t = copy.Text;
                foreach (string address in addresses)
                {
                    int s = t.IndexOf('\uE000'), e = t.IndexOf('\uE001');
                    links.Add(new Mark { Kind = MarkLink, Name = address, Start = s, Length = e - s - 1 });
                    t = t.Remove(e, 1).Remove(s, 1);
                }
            }
            return plain.Append(rtf, at, rtf.Length - at).ToString();
        }

        /// <summary>Marked ranges follow typing and edits: text put in or taken out before them moves them.</summary>
        protected override void OnTextChanged(EventArgs e)
        {
            int delta = TextLength - _lastLength;
            _lastLength = TextLength;
            if (!_own && delta > 0) ShiftMarks(SelectionStart - delta, 0, delta);
            else if (!_own && delta < 0) ShiftMarks(SelectionStart, -delta, 0);
            base.OnTextChanged(e);
        }
        #endregion

        #region fonts, styles, colours, paragraphs
        /// <summary>Applies a change to every run of the selection (char by char where the formatting is mixed).</summary>
        void EachRun(Action apply)
        {
            int s = SelectionStart, l = SelectionLength;
            if (SelectionFont != null || l <= 1) { apply(); return; }
            for (int i = s; i < s + l; i++)
            {
                Select(i, 1);
                apply();
            }
            Select(s, l);
        }

        public void SetTerFont(string face, bool repaint) { EachRun(() => SelectionFont = new Font(face, (SelectionFont ?? Font).Size, (SelectionFont ?? Font).Style)); }
        public void SetTerPointSize(int size, bool repaint) { EachRun(() => SelectionFont = new Font((SelectionFont ?? Font).FontFamily, size, (SelectionFont ?? Font).Style)); }
        public void SetTerColor(Color color, bool repaint) { SelectionColor = color; }
        public void SetTerBkColor(Color color, bool repaint) { SelectionBackColor = color; }

        /// <summary>style 0 (normal) clears every style; otherwise the style bits are set or cleared.</summary>
        public void SetTerCharStyle(int style, bool on, bool repaint)
        {
            if (style == 0) { EachRun(() => SelectionFont = new Font(SelectionFont ?? Font, FontStyle.Regular)); SelectionCharOffset = 0; MarkRange(MarkHidden, false); return; }
            FontStyle fs = (style & ULINE) != 0 ? FontStyle.Underline : 0;
            if ((style & BOLD) != 0) fs |= FontStyle.Bold;
            if ((style & ITALIC) != 0) fs |= FontStyle.Italic;
            if ((style & STRIKE) != 0) fs |= FontStyle.Strikeout;
            if (fs != 0) EachRun(() => { Font f = SelectionFont ?? Font; SelectionFont = new Font(f, on ? f.Style | fs : f.Style & ~fs); });
            if ((style & (SUPSCR | SUBSCR)) != 0) SelectionCharOffset = !on ? 0 : (style & SUPSCR) != 0 ? 4 : -4;
            if ((style & HIDDEN) != 0) MarkRange(MarkHidden, on);
        }

        void MarkRange(int kind, bool on, Color color = default(Color))
        {
            int s = SelectionStart, e = s + SelectionLength;
            foreach (Mark m in _marks.Where(m => m.Kind == kind && m.Start < e && m.Start + m.Length > s).ToList())
            {
                _marks.Remove(m);
                if (m.Start < s) _marks.Add(new Mark { Kind = kind, Start = m.Start, Length = s - m.Start, Color = m.Color });
                if (m.Start + m.Length > e) _marks.Add(new Mark { Kind = kind, Start = e, Length = m.Start + m.Length - e, Color = m.Color });
            }
            if (on && e > s) _marks.Add(new Mark { Kind = kind, Start = s, Length = e - s, Color = color });
        }

        int MarkBits(int pos)
        {
            return _marks.Any(m => m.Kind == MarkHidden && m.Start <= pos && pos < m.Start + m.Length) ? HIDDEN : 0;
        }

        /// <summary>Font id of the formatting at pos: an entry of the font table, added when new.</summary>
        int FontAt(int pos, bool useSelection)
        {
            int s = SelectionStart, l = SelectionLength;
            if (!useSelection) Select(pos, TextLength > pos ? 1 : 0);
            Font f = Font;
            Color fore = ForeColor, back = BackColor;
            int offset = 0;
            // Mono's selection getters fail where the selection reaches past the last character: the control's own font then answers.
            try { f = SelectionFont ?? Font; fore = SelectionColor; back = SelectionBackColor; offset = SelectionCharOffset; } catch (NullReferenceException) { }
            int bits = (f.Bold ? BOLD : 0) | (f.Underline ? ULINE : 0) | (f.Italic ? ITALIC : 0) | (f.Strikeout ? STRIKE : 0)
                | (offset > 0 ? SUPSCR : offset < 0 ? SUBSCR : 0) | MarkBits(pos);
            Mark wave = _marks.FirstOrDefault(m => m.Kind == MarkWave && m.Start <= pos && pos < m.Start + m.Length);
            Color waveColor = wave != null ? wave.Color : Color.Black;
            if (!useSelection) Select(s, l);
            int id = _fonts.FindIndex(x => x.Font.Equals(f) && x.Fore == fore && x.Back == back && x.Bits == bits && x.Wave == waveColor);
            if (id >= 0) return id;
            _fonts.Add(new FontEntry { Font = f, Fore = fore, Back = back, Bits = bits, Wave = waveColor });
            return _fonts.Count - 1;
        }

        public int TerGetEffectiveFont() { return FontAt(SelectionStart, true); }
        public int TerGetCurFont(int line, int col) { return FontAt(TerRowColToAbs(line, col), false); }

        /// <summary>-1: the control's own font and colours; else the font table entry.</summary>
        public void TerSetEffectiveFont(int id)
        {
            FontEntry f = id >= 0 && id < _fonts.Count ? _fonts[id] : new FontEntry { Font = Font, Fore = ForeColor, Back = BackColor };
            SelectionFont = f.Font;
            SelectionColor = f.Fore;
            SelectionBackColor = f.Back;
        }

        FontEntry Entry(int id) { return _fonts[Math.Max(0, Math.Min(id, _fonts.Count - 1))]; }

        public void GetFontInfo(int id, out string face, out int pointSize, out int styleBits)
        {
            if (_fonts.Count == 0) TerGetEffectiveFont();
            FontEntry f = Entry(id);
            face = f.Font.Name;
            pointSize = (int)Math.Round(f.Font.SizeInPoints);
            styleBits = f.Bits;
        }

        /// <summary>param 24: the wave underline colour (black = none).</summary>
        public void TerGetFontParam(int id, int param, out Color color)
        {
            if (_fonts.Count == 0) TerGetEffectiveFont();
            FontEntry f = Entry(id);
            color = param == 24 ? f.Wave : f.Fore;
        }

        public void TerGetTextColor(int id, out Color textColor, out Color highlight)
        {
            FontEntry f = Entry(id);
            textColor = f.Fore;
            highlight = f.Back;
        }

        /// <summary>Paragraph styles of the RTF style sheet: id and name.</summary>
        Dictionary<int, string> StyleSheet()
        {
            Dictionary<int, string> styles = new Dictionary<int, string>();
            Match sheet = Regex.Match(base.Rtf, @"\{\\stylesheet(.*?)\}\s*\}(?!\s*\{\\s)", RegexOptions.Singleline);
            foreach (Match m in Regex.Matches(sheet.Success ? sheet.Value : "", @"\{[^{}]*?\\s(\d+)\b[^{}]*?\s([^\\{};]+);\}"))
                styles[int.Parse(m.Groups[1].Value)] = m.Groups[2].Value.Trim();
            if (!styles.ContainsKey(0)) styles[0] = "Normal";
            return styles;
        }

        public int TerGetStyleId(string name)
        {
            foreach (KeyValuePair<int, string> s in StyleSheet()) if (string.Equals(s.Value, name, StringComparison.OrdinalIgnoreCase)) return s.Key;
            return -1;
        }

        /// <summary>The RichTextBox keeps no character style per run: every run is in the Normal style (0).</summary>
        public int TerGetFontStyleId(int id) { return 0; }

        public int TerGetStyleInfo(int styleId, out string name, out int pointSize)
        {
            Dictionary<int, string> sheet = StyleSheet();
            name = sheet.ContainsKey(styleId) ? sheet[styleId] : "";
            pointSize = (int)Math.Round(Font.SizeInPoints);
            return sheet.ContainsKey(styleId) ? styleId : -1;
        }

        /// <summary>Finds from line/col the next char that has (found) or lacks (!found) the style bits.</summary>
        public bool TerLocateStyleChar(int style, bool found, ref int line, ref int col, bool repaint)
        {
            if (found && (style & (ULINE | BOLD | ITALIC | STRIKE | SUPSCR | SUBSCR | HIDDEN)) == 0) return false; // no font here has other bits
            int s = SelectionStart, l = SelectionLength;
            for (int pos = TerRowColToAbs(line, col); pos < TextLength; pos++)
            {
                string f; int size, bits;
                GetFontInfo(FontAt(pos, false), out f, out size, out bits);
                if (((bits & style) != 0) == found)
                {
                    TerAbsToRowCol(pos, out line, out col);
                    Select(s, l);
                    return true;
                }
            }
            Select(s, l);
            return false;
        }

        /// <summary>flags: 1024 left, 1 centre, 2 right.</summary>
        public void SetTerParaFmt(int flags, bool set, bool repaint)
        {
            SelectionAlignment = !set || flags == 1024 ? HorizontalAlignment.Left : flags == 1 ? HorizontalAlignment.Center : HorizontalAlignment.Right;
        }

        /// <summary>flow 2 = right to left, 1 = left to right.</summary>
        public void TerSetParaTextFlow(bool all, int flow, bool repaint) { RightToLeft = flow == 2 ? RightToLeft.Yes : RightToLeft.No; }

        public void TerSetListBullet(bool on, int type, int level, int start, string text, string font, bool repaint) { SelectionBullet = on; }

        public bool TerSetWaveUnderline(int start, int end, int endLine, bool on, bool repaint) { return TerSetWaveUnderline2(Color.Red, start, end, endLine, on, repaint); }

        public bool TerSetWaveUnderline2(Color color, int start, int end, int endLine, bool on, bool repaint)
        {
            int s = SelectionStart, l = SelectionLength;
            Select(start, end - start);
            MarkRange(MarkWave, on, color);
            Select(s, l);
            return end > start;
        }
        #endregion

        #region fields, bookmarks, comments, hyperlinks, tracking
        Mark Add(int kind, int type, string name, string text)
        {
            Mark m = new Mark { Kind = kind, Type = type, Name = name ?? "", Text = text ?? "", Start = SelectionStart, Length = SelectionLength };
            _marks.Add(m);
            return m;
        }

        void InsertMarked(int kind, int type, string name, string text)
        {
            int at = SelectionStart;
            SelectedText = text;
            Select(at, text.Length);
            Add(kind, type, name, "").Length = text.Length; // Mono's SelectionLength can count one more before a word
            Select(at + text.Length, 0);
        }

        /// <summary>Inserts a field's text at the caret, marked with its type (1 page number, 5 page count).</summary>
        public void TerInsertDynamicField(int type, string text, string code, bool repaint) { InsertMarked(MarkField, type, code, text ?? ""); }

        int FieldCharType(int pos)
        {
            Mark m = _marks.FirstOrDefault(x => x.Kind == MarkField && x.Start <= pos && pos < x.Start + x.Length);
            return m == null ? -1 : m.Type;
        }

        /// <summary>From line/col, finds the next char that is (found) or is not (!found) in a field of the type.</summary>
        public bool TerLocateFieldChar(int type, string code, bool found, ref int line, ref int col, bool repaint)
        {
            for (int pos = TerRowColToAbs(line, col); pos < TextLength; pos++)
                if ((FieldCharType(pos) == type) == found)
                {
                    TerAbsToRowCol(pos, out line, out col);
                    return true;
                }
            if (found) return false;
            TerAbsToRowCol(TextLength, out line, out col);
            return true;
        }

        /// <summary>Selects the next field of the type after the caret; it becomes the current field.</summary>
        public bool TerLocateField(int type, string code, bool fromStart, bool repaint)
        {
            int from = fromStart ? 0 : SelectionStart;
            Mark m = _marks.Where(x => x.Kind == MarkField && x.Type == type && x.Start >= from && (code == "" || x.Name == code)).OrderBy(x => x.Start).FirstOrDefault();
            _currentField = _marks.IndexOf(m);
            if (m != null) Select(m.Start, m.Length);
            return m != null;
        }

        /// <summary>property 1: the field code (format); otherwise its text.</summary>
        public void TerGetField(int line, int col, int property, out string value)
        {
            Mark m = _currentField >= 0 && _currentField < _marks.Count ? _marks[_currentField] : null;
            value = m == null ? "" : property == 1 ? m.Name : Text.Substring(m.Start, m.Length);
        }

        public void TerDeleteField(bool repaint)
        {
            if (_currentField < 0 || _currentField >= _marks.Count) return;
            Mark m = _marks[_currentField];
            _marks.Remove(m);
            Replace(m.Start, m.Length, "");
            _currentField = -1;
        }

        /// <summary>The RichTextBox has no header or footer: every position is in the body (0).</summary>
        public int TerGetHdrFtrPos(int lineOrAbs) { return 0; }
        public int TerHdrFtrExists(int section) { return 0; }

        /// <summary>Inserts at the caret a table of contents of the paragraphs in heading styles fromLevel..toLevel
        /// (named "heading N" or after the prefix given), marked as a TOC field.</summary>
        public void TerInsertToc2(int kind, string stylePrefix, int fromLevel, int toLevel, bool repaint)
        {
            Dictionary<int, string> sheet = StyleSheet();
            List<string> lines = new List<string>();
            foreach (string para in Regex.Split(base.Rtf, @"\\par\b"))
            {
                Match s = Regex.Match(para, @"\\s(\d+)\b");
                if (!s.Success || !sheet.ContainsKey(int.Parse(s.Groups[1].Value))) continue;
                Match level = Regex.Match(sheet[int.Parse(s.Groups[1].Value)], @"^(heading|" + Regex.Escape(stylePrefix) + @")\s*(\d+)$", RegexOptions.IgnoreCase);
                if (!level.Success || int.Parse(level.Groups[2].Value) < fromLevel || int.Parse(level.Groups[2].Value) > toLevel) continue;
                string text = Regex.Replace(Regex.Replace(para, @"\{\\\*[^{}]*\}|\\[a-z]+-?\d* ?|[{}]", ""), @"\s+", " ").Trim();
                if (text != "") lines.Add(text);
            }
            if (lines.Count > 0) InsertMarked(MarkField, 6, "TOC", string.Join("\n", lines) + "\n");
        }

        public void TerInsertBookmark(int line, int col, string name)
        {
            Select(TerRowColToAbs(line, col), 0);
            Add(MarkBookmark, 0, name, "");
        }

        public bool TerPosBookmark(string name, bool repaint)
        {
            Mark m = _marks.FirstOrDefault(x => x.Kind == MarkBookmark && x.Name == name);
            if (m != null) Select(m.Start, 0);
            return m != null;
        }

        public void TerDeleteBookmark(string name) { _marks.RemoveAll(x => x.Kind == MarkBookmark && x.Name == name); }

        /// <summary>Marks the selection with a comment; comments are numbered from 1. dialog: the text is asked of the user
        /// (Cancel adds none). Its author and text show as the tip of the commented text.</summary>
        public void TerApplyComment(bool dialog, string author, string initials, string text, bool repaint)
        {
            if (dialog && (text = AskComment(text)) == null) return;
            Add(MarkComment, 0, initials, text).Id = ++_commentId;
            _marks[_marks.Count - 1].Author = author;
        }

        string AskComment(string text)
        {
            using (Form f = new Form { Text = "Comment", ClientSize = new Size(300, 130), FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
            {
                TextBox box = new TextBox { Multiline = true, Text = text, Bounds = new Rectangle(10, 10, 280, 80) };
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(130, 100, 75, 23) }, cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(215, 100, 75, 23) };
                f.Controls.AddRange(new Control[] { box, ok, cancel });
                f.AcceptButton = ok;
                f.CancelButton = cancel;
                return f.ShowDialog(this) == DialogResult.OK ? box.Text : null;
            }
        }

        ToolTip _tip;

        protected override void OnMouseMove(MouseEventArgs e)
        {
            int pos = GetCharIndexFromPosition(e.Location);
            Mark m = _marks.FirstOrDefault(x => x.Kind == MarkComment && x.Start <= pos && pos < x.Start + x.Length);
            string tip = m == null ? "" : string.IsNullOrEmpty(m.Author) ? m.Text : m.Author + ": " + m.Text;
            if (_tip == null) _tip = new ToolTip { ShowAlways = true };
            if (_tip.GetToolTip(this) != tip) _tip.SetToolTip(this, tip);
            base.OnMouseMove(e);
        }

        /// <summary>modify: new author/text for comment id; otherwise the comment is removed. False when there is none.</summary>
        public bool TerEditComment(bool modify, int id, string author, string initials, string text, bool repaint)
        {
            Mark m = _marks.FirstOrDefault(x => x.Kind == MarkComment && x.Id == id);
            if (m == null) return false;
            if (!modify) _marks.Remove(m);
            else { m.Author = author; m.Name = initials; m.Text = text; }
            return true;
        }

        public void TerInsertHyperlink(string text, string address, int kind, bool repaint)
        {
            int at = SelectionStart;
            InsertMarked(MarkLink, kind, address, text);
            Select(at, text.Length);
            SelectionColor = Color.Blue;
            SetTerCharStyle(ULINE, true, false);
            Select(at + text.Length, 0);
        }

        /// <summary>Links the selection to the address; "" removes the links from it.</summary>
        public void TerApplyHyperlink(string address, bool repaint)
        {
            MarkRange(MarkLink, address != "");
            if (address != "") _marks[_marks.Count - 1].Name = address;
        }

        public void TerEnableTracking(bool on, string author, bool useColor, int insertStyle, Color insertColor, int deleteStyle, Color deleteColor) { Tracking = on; }

        /// <summary>The RichTextBox holds no revisions: the text shown is the accepted text, and tracking ends.</summary>
        public void TerAcceptChanges(bool all, bool selectionOnly, bool repaint) { Tracking = false; }
        #endregion

        #region tables: rows of tab-separated cells
        /// <summary>Each table: the consecutive lines that hold a tab.</summary>
        List<List<int>> Tables(List<int> starts)
        {
            string t = Text;
            List<List<int>> tables = new List<List<int>>();
            List<int> run = null;
            for (int i = 0; i < starts.Count; i++)
            {
                int end = i + 1 < starts.Count ? starts[i + 1] - 1 : t.Length;
                if (t.IndexOf('\t', starts[i], end - starts[i]) >= 0)
                {
                    if (run == null) tables.Add(run = new List<int>());
                    run.Add(i);
                }
                else run = null;
            }
            return tables;
        }

        int[] CellBounds(int line, int cell, List<int> starts)
        {
            int end = line + 1 < starts.Count ? starts[line + 1] - 1 : TextLength;
            string[] cells = Text.Substring(starts[line], end - starts[line]).Split('\t');
            if (cell >= cells.Length) return null;
            int s = starts[line];
            for (int i = 0; i < cell; i++) s += cells[i].Length + 1;
            return new[] { s, cells[cell].Length, cells.Length };
        }

        public bool TerPosTable(int table, int row, int cell, int pos, bool repaint)
        {
            List<int> starts = LineStarts();
            List<List<int>> tables = Tables(starts);
            if (table < 0 || table >= tables.Count || row < 0 || row >= tables[table].Count || cell < 0) return false;
            int[] b = CellBounds(tables[table][row], cell, starts);
            if (b == null) return false;
            Select(b[0] + Math.Min(pos, b[1]), 0);
            return true;
        }

        public void TerGetTablePos(out int table, out int row, out int cell)
        {
            List<int> starts = LineStarts();
            List<List<int>> tables = Tables(starts);
            int line, col;
            TerAbsToRowCol(SelectionStart, out line, out col);
            table = tables.FindIndex(x => x.Contains(line));
            row = table < 0 ? -1 : tables[table].IndexOf(line);
            cell = table < 0 ? -1 : Text.Substring(starts[line], col).Count(c => c == '\t');
        }

        public void TerSelectCellText(bool repaint)
        {
            int table, row, cell;
            TerGetTablePos(out table, out row, out cell);
            if (table < 0) return;
            int line, col;
            TerAbsToRowCol(SelectionStart, out line, out col);
            int[] b = CellBounds(line, cell, LineStarts());
            Select(b[0], b[1]);
        }

        public int TerGetRowCellCount(bool repaint)
        {
            int line, col;
            TerAbsToRowCol(SelectionStart, out line, out col);
            int[] b = CellBounds(line, 0, LineStarts());
            return b[2] > 1 ? b[2] : 0;
        }
        #endregion
    }
}
