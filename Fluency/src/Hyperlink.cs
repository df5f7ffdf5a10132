/*
 * Shows a fixed-size dialog whose combo box offers the Second string of each given pair and also
 * takes typed text. Only the OK click copies that text, trimmed, into hAddress.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Fluency
{
    /// <summary>
    /// Asks for a hyperlink address; the links of the current segment are offered in the list.
    /// hAddress is "" when the dialog is cancelled.
    /// </summary>
    public class Hyperlink : System.Windows.Forms.Form
    {
        readonly ComboBox _address = new ComboBox { Left = 120, Top = 15, Width = 260 };
        public string hAddress = "";

        public Hyperlink(List<StringPair> links)
        {
            Text = "Hyperlink";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(400, 85);
            // A null list leaves the choices empty, so the address can only be typed.
            if (links != null)
                foreach (StringPair link in links) _address.Items.Add(link.Second);
            Button ok = new Button { Text = "OK", Left = 220, Top = 50, DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Cancel", Left = 305, Top = 50, DialogResult = DialogResult.Cancel };
            // Text made only of spaces becomes "", the same as a cancelled dialog.
            ok.Click += (s, e) => hAddress = _address.Text.Trim();
            Controls.AddRange(new Control[] { new Label { Text = "Hyperlink Address:", Left = 10, Top = 18, AutoSize = true }, _address, ok, cancel });
            // Enter clicks OK, so it also sets hAddress.
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
