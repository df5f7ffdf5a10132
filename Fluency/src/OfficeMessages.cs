/*
 * OfficeMessage is a fixed-size tip dialog with a title, a wrapped tip text and an OK button.
 * PPMessage, PubMessage and XLSMessage only pass their own title and text to its constructor, one
 * for each kind of Office source.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Fluency
{
    /// <summary>Tip window shown after an Office file has been opened as a source (when tips are on).</summary>
    public class OfficeMessage : Form
    {
        public OfficeMessage(string title, string tip)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            // The chained assignment sets all three properties to false.
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 190);
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(330, 152) };
            // The label has a fixed 396 by 130 area with no scrolling, so a tip passed in must fit
            // that space.
            Controls.Add(new Label { Text = tip, Location = new Point(12, 12), Size = new Size(396, 130) });
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }

    public class PPMessage : OfficeMessage
    {
        /// <summary>
        /// Each subclass's text uses "\n\n" to leave a blank line between its two paragraphs in the
        /// label.
        /// </summary>
        public PPMessage() : base("PowerPoint Tip", "The text of every slide, table cell and note is shown in the source pane, one text box after another; " +
            "each paragraph is a line.\n\nTranslate it line by line: when saving, Fluency writes each translated line into the paragraph it came from " +
            "and keeps the formatting of the target text. Use Preview to play the translated presentation.") { }
    }

    public class PubMessage : OfficeMessage
    {
        public PubMessage() : base("Publisher Tip", "The text of every page, text box, WordArt and table cell of the publication is shown in the source pane, " +
            "one shape after another.\n\nWhen saving, Fluency writes the translation into a copy of the original publication, shape by shape. " +
            "Use Preview to see the translated publication as a web page.") { }
    }

    public class XLSMessage : OfficeMessage
    {
        public XLSMessage() : base("Excel Tip", "The text boxes of the chosen worksheets come first, then one line for each non-empty cell of the chosen " +
            "columns.\n\nWhen saving, Fluency writes the translation into a copy of the workbook, in place of the source or beside it " +
            "as chosen when importing. Use Preview to see the translated workbook.") { }
    }
}
