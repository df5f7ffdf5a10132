using System;
using System.Drawing;
using System.Windows.Forms;

namespace Fluency
{
    /// <summary>
    /// Warns that a committed segment breaks the terminology rules (a tracked or personal term
    /// whose translation is missing from the target). "Mark Unfinished" sets the main form's
    /// _decision, which flags the segment; "Ignore" leaves it as it is.
    /// </summary>
    public class RulesViolation : Form
    {
        private readonly Form1 _mainForm;

        public RulesViolation(Form1 mainForm, string title, string violation)
        {
            _mainForm = mainForm;
            Text = "Terminology Rules";
            Size = new Size(420, 200);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            TextBox details = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Text = violation };
            Label heading = new Label { Dock = DockStyle.Top, Height = 24, Text = title, Font = new Font(Font, FontStyle.Bold) };
            Button mark = new Button { Text = "Mark Unfinished", Dock = DockStyle.Right, Width = 110, DialogResult = DialogResult.Yes };
            Button ignore = new Button { Text = "Ignore", Dock = DockStyle.Right, DialogResult = DialogResult.No };
            mark.Click += (s, e) => _mainForm._decision = true;
            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 28 };
            buttons.Controls.Add(mark);
            buttons.Controls.Add(ignore);
            Controls.Add(details);
            Controls.Add(heading);
            Controls.Add(buttons);
            AcceptButton = mark;
            CancelButton = ignore;
        }
    }
}
