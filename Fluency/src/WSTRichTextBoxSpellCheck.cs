/*
 * Extends a rich text editor with accent dead keys, typographic quotes, wave-underline spelling
 * marks and marker-based RTF replacement. OnKeyDown recognises a Ctrl accent chord and stores a
 * pending mark in _surrogate instead of passing the key on. The next printable OnKeyPress consumes
 * that mark to insert a composed or substituted character. With no pending mark, OnKeyPress turns
 * straight quotes into curly ones based on the preceding character. The underline properties read
 * and write the current selection through the Ter font and underline calls, encoding style and
 * colour in one underline colour.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Fluency
{
    public class WSTRichTextBoxSpellCheck : WSTRichTextBox
    {
        /// <summary>
        /// Win32 rich edit message identifiers; 0x0400 is WM_USER, so EM_SETEVENTMASK is WM_USER +
        /// 49.
        /// </summary>
        const int EM_SETCHARFORMAT = 1092;
        const int EM_GETCHARFORMAT = 1082;
        const int SCF_SELECTION = 0x0001;
        const int EM_SETEVENTMASK = 0x0400 + 49;
        const int WM_SETREDRAW = 0x0b;

        /// <summary>
        /// Pending dead-key mark set by OnKeyDown and cleared by OnKeyPress; '\0' means none. It
        /// holds a Unicode combining mark, or '&amp;' or '/' for the ligature and slashed-letter
        /// substitutions.
        /// </summary>
        char _surrogate = '\0';

        // accent keys typed in with Ctrl
        static List<Keys> accentKeys = new List<Keys>(new Keys[] {
            Keys.OemQuotes, // forward accent
            Keys.Oemtilde, // grave
            Keys.Oemtilde | Keys.Shift, // tilde
            Keys.D6 | Keys.Shift, // circumflex
            Keys.OemSemicolon | Keys.Shift, // diaeresis
            Keys.D2 | Keys.Shift, // ring
            Keys.D7 | Keys.Shift, // ampersand
            Keys.Oemcomma, // comma - cedilla
            Keys.OemQuestion // slash
            });

        public WSTRichTextBoxSpellCheck()
        {
        }

        public new string Data
        {
            get { return base.Data; }
            set
            {
                base.Data = value;
            }
        }

        public new RightToLeft RightToLeft
        {
            get { return base.RightToLeft; }
            set
            {
                // Acts only on a change. It records the expected direction, then sets paragraph
                // text flow to 2 for Yes and 1 otherwise, and finally clears the selection.
                if (RightToLeft != value)
                {
                    _rightToLeftExpected = value;
                    TerCommand(tercmd.TXC_SETPARADIRECTIONRTL);
                    TerSetParaTextFlow(false, value == RightToLeft.Yes ? 2 : 1, false);
                    DeselectTerText(true);
                }
            }
        }

        public RightToLeft RightToLeftExpected
        {
            get { return _rightToLeftExpected; }
            set { _rightToLeftExpected = value; }
        }

        /// <summary>
        /// Setting visibility also sets UseWindow to the same value.
        /// </summary>
        public new bool Visible { get { return base.Visible; } set { UseWindow = base.Visible = value; } }

        /// <summary>
        /// Enables spell/gramar error replacements
        /// </summary>
        public void ReplaceRtf(int start, int length, int tLength, string sReplace)
        {
            if (sReplace != null)
            {
                this.Select(start, length);
                // Puts an eight-character marker string over the range start..start+length-1. The
                // RTF is inserted at start, and the marker is then pushed right by the inserted
                // text.
                TerSearchReplace2("", "1zXyZxY1", 4, start, start + length - 1);
                InsertRtfBuf(sReplace, start, -1, false);
                // Selects the eight characters that follow tLength inserted characters, which is
                // the marker, and deletes them. Example: start 10, tLength 5 selects 15 to 23.
                // tLength must equal the plain-text length of sReplace.
                SelectTerText(start + tLength, -1, start + 8 + tLength, -1, false);
                TerDeleteBlock(false);
            }
        }

        /// <summary>
        /// Empty body: calling it leaves the scroll position unchanged.
        /// </summary>
        public void ScrollToCaret()
        {
        }

        public enum UnderlineColor
        { Black = 0, Red = 1, DarkMagenta = 2 }

        public UnderlineStyle SelectionUnderlineStyle
        {
            get
            {
                UnderlineStyle v;
                Color cc;
                int ff = TerGetEffectiveFont();
                // Font parameter 24 supplies the underline colour. Unnamed colours report an ARGB
                // hex string as Name, which is why "ff010101" is compared alongside "Black".
                TerGetFontParam(ff, 24, out cc);
                if (cc.Name != "0" && cc.Name != "ff010101" && cc.Name != "Black") v = UnderlineStyle.Wave; else v = UnderlineStyle.None;
                return v;
            }
            set
            {
                int st, ed, sl, el;
                TerGetSelection(out st, out ed, out sl, out el);
                bool ul;
                if (value == UnderlineStyle.None) ul = false; else ul = true;
                TerSetWaveUnderline(st, ed, el, ul, true);
                // Removing the wave also resets the stored underline colour to Black, so the
                // getters report None and Black together.
                if (!ul) SelectionUnderlineColor = UnderlineColor.Black;
            }
        }

        public UnderlineColor SelectionUnderlineColor
        {
            get
            {
                UnderlineColor v;
                Color cc;
                int ff = TerGetEffectiveFont();
                TerGetFontParam(ff, 24, out cc);
                // Any colour that is neither black nor red, including unexpected ones, reads back
                // as DarkMagenta.
                if (cc.Name == "ff010101" || cc.Name == "Black") v = UnderlineColor.Black; else if (cc.Name == "ffff0000" || cc.Name == "Red") v = UnderlineColor.Red; else v = UnderlineColor.DarkMagenta;
                return v;
            }
            set
            {
                Color cc;
                if (value == UnderlineColor.Black) cc = Color.Black; else if (value == UnderlineColor.Red) cc = Color.Red; else cc = Color.DarkMagenta;
                int st, ed, sl, el;
                TerGetSelection(out st, out ed, out sl, out el);
                // Black is written with the wave flag off, and Red or DarkMagenta with it on.
                // Colour and style are stored together, so setting Black also removes the wave.
                if (cc != Color.Black) TerSetWaveUnderline2(cc, st, ed, el, true, true); else TerSetWaveUnderline2(cc, st, ed, el, false, true);
            }
        }

        /// <summary>
        /// Sequential layout handed to SendMessage by reference. Field order and sizes must match
        /// the native structure, and szFaceName is marshalled as a fixed 32-character array.
        /// </summary>
        struct CHARFORMAT
        {
            public int cbSize;
            public UInt32 dwMask;
            public UInt32 dwEffects;
            public int yHeight;
            public int yOffset;
            public int crTextColor;
            public byte bCharSet;
            public byte bPitchAndFamily;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 32)]
            public char[] szFaceName;
            public short wWeight;
            public short sSpacing;
            public int crBackColor; // Color.ToArgb() -> int
            public int LCID;
            public UInt32 dwReserved;
            public Int16 sStyle; // CFE_AUTOBACKCOLOR
            public Int16 wKerning; //(twip size threshold for kerning)
            public byte bUnderlineType; // Byte
            public byte bAnimation;
            public byte bRevAuthor;
        }

        /// <summary>
        /// Underline types and word under lining
        /// </summary>
        public enum UnderlineStyle
        {
            /// <summary>
            /// None, Normal and Word share value 0 and compare equal. The getter can return only
            /// None or Wave.
            /// </summary>
            None = 0,
            Normal = 0,
            Word = 0,
            Wave = 1
        }

        [DllImport("user32", CharSet = CharSet.Auto)]
        extern static int SendMessage(HandleRef hWnd, int msg, int wParam, ref CHARFORMAT lp);

        [DllImport("user32", CharSet = CharSet.Auto)]
        extern static int SendMessage(HandleRef hWnd, int msg, int wParam, int lParam);

        protected override void OnKeyPress(KeyPressEventArgs ev)
        {
            // Characters below space never reach base.OnKeyPress here. A pending mark stays
            // pending across control characters such as backspace.
            if (_surrogate != '\0' && ev.KeyChar >= ' ')
            {
                string ss;
                if (_surrogate == '&')
                {
                    ss = "";
                    switch (ev.KeyChar)
                    {
                        case 'a':
                            ss = 'æ'.ToString();
                            break;
                        case 'A':
                            ss = 'Æ'.ToString();
                            break;
                        case 'o':
                            ss = 'œ'.ToString();
                            break;
                        case 'O':
                            ss = 'Œ'.ToString();
                            break;
                        case 's':
                            ss = 'ß'.ToString();
                            break;
                        default:
                            // Unknown letters after Ctrl+Shift+7 insert a literal '&' followed by
                            // the letter.
                            ss = _surrogate + "" + ev.KeyChar;
                            break;
                    }
                    SelectedText = ss;
                    _surrogate = '\0';
                    ev.Handled = true;
                }
                else if (_surrogate =='/')
                {
                    ss = "";
                    if (ev.KeyChar == 'o' || ev.KeyChar == 'O') ss = ((ev.KeyChar == 'o') ? 'ø' : 'Ø').ToString(); else ss = _surrogate + "" + ev.KeyChar;
                    SelectedText = ss.Normalize();
                    _surrogate = '\0';
                    ev.Handled = true;
                }
                else
                {
                    // Ctrl+' followed by d or D yields ð or Ð instead of an acute d.
                    if (_surrogate == '\u0301' && (ev.KeyChar == 'd' || ev.KeyChar == 'D')) // crossed d
                    {
                        if (ev.KeyChar == 'd') SelectedText = 'ð'.ToString(); else SelectedText = 'Ð'.ToString();
                    }
                    else
                    {
                        // The base letter comes first, then the combining mark. Normalize composes
                        // them, for example 'e' + U+0301 gives 'é'; without a precomposed form the
                        // two characters stay separate.
                        ss = ev.KeyChar + "" + _surrogate;
                        ss = ss.Normalize();
                        SelectedText = ss;
                    }
                    _surrogate = '\0';
                    // Every pending-mark branch marks the key handled and skips base.OnKeyPress,
                    // so the raw letter is not inserted as well.
                    ev.Handled = true;
                }
            }
            else if (ev.KeyChar >= ' ')
            {
                if (ev.KeyChar == '"' || ev.KeyChar == '\'')
                {
                    char s='\0';
                    bool previous=false;
                    // At the start of the text, SelectionStart - 1 is -1 and the indexer throws,
                    // which counts as whitespace before the caret. Whitespace or the start of the
                    // text selects an opening quote.
                    try { previous = (Text[SelectionStart - 1].ToString().Trim() == ""); }
                    catch (IndexOutOfRangeException)
                    {
                        previous = true;
                    }
                    catch
                    {
                        // Any other failure keeps the straight quote, because s then equals the
                        // key and the curly mapping is skipped.
                        s = ev.KeyChar;
                    }
                    if (s != ev.KeyChar)
                    {
                        if (previous)
                        {
                            if (ev.KeyChar == '"') s = '“';
                            else s = '‘';
                        }
                        else
                        {
                            // After a non-blank character, for example after "word", '"' becomes ”
                            // and '\'' becomes ’.
                            if (ev.KeyChar == '"') s = '”';
                            else s = '’';
                        }
                    }
                    ev.KeyChar = s;
                }
                base.OnKeyPress(ev);
            }
        }

        protected override void OnKeyDown(KeyEventArgs ev)
        {
            // XOR strips Control from KeyData so the lookup matches accentKeys entries. Example:
            // Ctrl+Shift+6 gives D6|Shift, so the pending mark becomes circumflex U+0302.
            if (ev.Control && accentKeys.Contains(ev.KeyData ^ Keys.Control))
            {
                Keys k = ev.KeyData ^ Keys.Control;
                switch (k)
                {
                    case Keys.Oemtilde|Keys.Shift:
                        _surrogate = '\u0303';
                        break;
                    case Keys.D6|Keys.Shift:
                        _surrogate = '\u0302';
                        break;
                    case Keys.OemSemicolon|Keys.Shift:
                        _surrogate = '\u0308';
                        break;
                    case Keys.OemQuotes:
                        _surrogate = '\u0301';
                        break;
                    case Keys.Oemtilde:
                        _surrogate = '\u0300';
                        break;
                    case Keys.OemQuestion:
                        _surrogate = '/';
                        break;
                    case Keys.D2|Keys.Shift:
                        _surrogate = '\u030a';
                        break;
                    case Keys.Oemcomma:
                        _surrogate = '\u0327';
                        break;
                    case Keys.D7|Keys.Shift:
                        _surrogate = '&';
                        break;
                    // An accent chord sets the pending mark and is not passed to base.OnKeyDown.
                    default:
                        break;
                }
            }
            else if (ev.KeyData == (Keys.D6|Keys.Control))
            {
                //ignore
            }
            else 
            {
                // Ctrl+6 without Shift is swallowed by the branch above; every other key reaches
                // the base handler.
                base.OnKeyDown(ev);
            }
        }
    }
}
