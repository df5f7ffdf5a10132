/*
 * Lets the user choose how segments are ordered or filtered and encodes the choice as one string
 * in filter. The constructor decodes the current string to select a radio button and fill its text
 * box. Apply encodes the selection back after checking that a regular expression compiles.
 */
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Fluency
{
    /// <summary>
    /// Segment filter: the order Next/Previous go through the segments (SentenceList._filtered): document order (""),
    /// alphabetical ("alpha"), by length ("length"), segments holding all of some words ("a&amp;&amp;b"), or matching a
    /// regular expression ("&lt;RegEx&gt;pattern&lt;/RegEx&gt;"). filter keeps the old value unless OK is pressed.
    /// </summary>
    public class SegmentFilter : Form
    {
        /// <summary>
        /// Holds "", "alpha", "length", a words text, or a pattern wrapped in RegEx tags.
        /// </summary>
        public string filter;
        private readonly RadioButton rdbNone = new RadioButton { Text = "None (document order)" }, rdbAlpha = new RadioButton { Text = "Alphabetical order" },
            rdbLength = new RadioButton { Text = "Order of length" }, rdbWords = new RadioButton { Text = "Segments with all the words (separate with &&):" },
            rdbRegex = new RadioButton { Text = "Segments matching the regular expression:" };
        private readonly TextBox txtWords = new TextBox(), txtRegex = new TextBox();

        public SegmentFilter(string current)
        {
            filter = current ?? "";
            Text = "Segment Filter";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 225);
            int y = 10;
            // Controls stack 25 pixels apart from y = 10, and text boxes sit indented at x = 30
            // under their option, so the regex box lands at y = 160.
            foreach (Control c in new Control[] { rdbNone, rdbAlpha, rdbLength, rdbWords, txtWords, rdbRegex, txtRegex })
            {
                c.SetBounds(c is TextBox ? 30 : 10, y, c is TextBox ? 310 : 340, 20);
                y += 25;
                Controls.Add(c);
            }
            Button ok = new Button { Text = "OK", Location = new Point(185, 190) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(270, 190) };
            ok.Click += (s, e) => Apply();
            Controls.AddRange(new Control[] { ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            // For <RegEx>\d+</RegEx>, group 1 is \d+. Any other string that is not empty, alpha or
            // length is taken as a words filter.
            Match regex = Regex.Match(filter, "^<RegEx>(.*)</RegEx>$");
            if (filter == "") rdbNone.Checked = true;
            else if (filter == "alpha") rdbAlpha.Checked = true;
            else if (filter == "length") rdbLength.Checked = true;
            else if (regex.Success) { rdbRegex.Checked = true; txtRegex.Text = regex.Groups[1].Value; }
            else { rdbWords.Checked = true; txtWords.Text = filter; }
        }

        private void Apply()
        {
            if (rdbRegex.Checked)
            {
                // The pattern is compiled only to check it. An invalid one shows the parser's
                // message and leaves the dialog open with filter unchanged.
                try { new Regex(txtRegex.Text); }
                catch (System.ArgumentException ex)
                {
                    MessageBox.Show(this, ex.Message, "Segment Filter", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            // Words are trimmed, so " cat && dog " is stored as "cat && dog". An empty regex box
            // falls back to document order.
            filter = rdbAlpha.Checked ? "alpha" : rdbLength.Checked ? "length" : rdbWords.Checked ? txtWords.Text.Trim()
                : rdbRegex.Checked && txtRegex.Text != "" ? "<RegEx>" + txtRegex.Text + "</RegEx>" : "";
            DialogResult = DialogResult.OK;
        }
    }
}
