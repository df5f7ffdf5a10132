using System.Windows.Forms;
using SubSystems.TE.Tern;

namespace Fluency
{
    /// <summary>
    /// The editor control of every pane: the TE Edit control with the project's helpers on top.
    /// </summary>
    public class WSTRichTextBox : TerControl
    {
        protected RightToLeft _rightToLeftExpected = RightToLeft.No;
        int _updates;

        /// <summary>The direction the document's language needs, set when the text direction is switched.</summary>
        public RightToLeft RightToLeftExpected
        {
            get { return _rightToLeftExpected; }
            set { _rightToLeftExpected = value; }
        }

        public bool IsTextEmpty { get { return TextLength == 0; } }

        /// <summary>Holds layout and painting until the matching EndUpdate.</summary>
        public void BeginUpdate()
        {
            if (_updates++ == 0) SuspendLayout();
        }

        public void EndUpdate()
        {
            if (_updates > 0 && --_updates == 0)
            {
                ResumeLayout();
                Invalidate();
            }
        }

        public void Deselect()
        {
            Select(SelectionStart, 0);
        }

        /// <summary>Replaces length characters at start with plain text; returns the new length.</summary>
        public int ReplaceText(int start, int length, string text)
        {
            SelectTerText(start, -1, start + length, -1, false);
            InsertTerText(text, false);
            return text.Length;
        }

        /// <summary>Replaces length characters at start with RTF; returns the length of the text put in,
        /// from the text length before (textLength).</summary>
        public int ReplaceRtf(int start, int length, string rtf, int textLength)
        {
            Select(start, length);
            SelectedRtf = rtf;
            return TextLength - (textLength - length);
        }

        /// <summary>Leaves leading and trailing white space out of the selection.</summary>
        public void TrimSelectedText()
        {
            string s = SelectedText;
            int lead = s.Length - s.TrimStart().Length;
            Select(SelectionStart + lead, s.Trim().Length);
        }
    }
}
