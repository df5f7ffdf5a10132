/*
 * Edits a list of segmentation strings in a list box that shows line breaks and tabs escaped.
 * Escaped turns the given rules into display form, and Add and Remove work on that form. OK turns
 * \n and \t back into real characters and replaces _rules, while Cancel leaves _rules as given.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Fluency
{
    /// <summary>
    /// Edits a list of segmentation strings: the rules that end a segment, or the exceptions that don't ("Mr. ").
    /// Line breaks and tabs are shown as \n and \t. _rules keeps the given list unless OK is pressed.
    /// </summary>
    public class SegmentationException : Form
    {
        public string[] _rules;
        private readonly ListBox lstRules = new ListBox();
        private readonly TextBox txtRule = new TextBox();

        public SegmentationException(string title, string[] rules)
        {
            _rules = rules ?? new string[0];
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(330, 300);
            lstRules.SetBounds(10, 10, 220, 240);
            txtRule.SetBounds(10, 260, 220, 20);
            Button add = new Button { Text = "Add", Location = new Point(240, 258) };
            Button remove = new Button { Text = "Remove", Location = new Point(240, 10) };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(240, 190) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(240, 220) };
            Controls.AddRange(new Control[] { lstRules, txtRule, add, remove, ok, cancel });
            CancelButton = cancel;
            lstRules.Items.AddRange(_rules.Select(Escaped).ToArray());
            // Selecting a rule copies it to the text box so it can be changed and added as a new
            // entry.
            lstRules.SelectedIndexChanged += (s, e) => { if (lstRules.SelectedItem != null) txtRule.Text = (string)lstRules.SelectedItem; };
            // Empty text and entries already in the list are not added; the comparison uses the
            // escaped form.
            add.Click += (s, e) => { if (txtRule.Text != "" && !lstRules.Items.Contains(txtRule.Text)) lstRules.Items.Add(txtRule.Text); };
            remove.Click += (s, e) => { if (lstRules.SelectedIndex >= 0) lstRules.Items.RemoveAt(lstRules.SelectedIndex); };
            // OK has DialogResult OK, so this handler runs and then the dialog closes. A rule
            // typed as "Mr.\t" is stored as "Mr." plus a tab.
            ok.Click += (s, e) => _rules = lstRules.Items.Cast<string>().Select(r => r.Replace("\\n", "\n").Replace("\\t", "\t")).ToArray();
        }

        /// <summary>
        /// Backslash forms let line breaks and tabs show on one list line and be typed in a
        /// single-line box.
        /// </summary>
        private static string Escaped(string rule)
        {
            return rule.Replace("\n", "\\n").Replace("\t", "\\t");
        }
    }
}
