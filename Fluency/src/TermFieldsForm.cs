using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Fluency
{
    /// <summary>
    /// A small dialog with one box for each field of a term (the columns of the term tables) and a
    /// row of buttons; TrackTerm and EditTerm build on it.
    /// </summary>
    public class TermFieldsForm : Form
    {
        protected static readonly string[] FieldNames = { "Term", "Gloss", "Definition", "Locale", "Domain", "Client", "Project", "PoS", "TermType", "Source", "Notes" };
        private static readonly string[] Captions = { "Term", "Translation", "Extended Glossary", "Target Locale", "Domain", "Client", "Project", "Part of Speech", "Term Type", "Source", "Notes" };

        protected readonly Dictionary<string, TextBox> Fields = new Dictionary<string, TextBox>();
        private readonly FlowLayoutPanel _buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };

        protected TermFieldsForm(string title)
        {
            Text = title;
            Size = new Size(440, 390);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            TableLayoutPanel grid = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(6) };
            grid.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110));
            grid.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            for (int i = 0; i < FieldNames.Length; i++)
            {
                grid.Controls.Add(new Label { Text = Captions[i], AutoSize = true, Anchor = AnchorStyles.Left });
                Fields[FieldNames[i]] = new TextBox { Dock = DockStyle.Fill };
                grid.Controls.Add(Fields[FieldNames[i]]);
            }
            Controls.Add(grid);
            Controls.Add(_buttons);
        }

        /// <summary>The trimmed text of a field.</summary>
        protected string this[string name]
        {
            get { return Fields[name].Text.Trim(); }
        }

        /// <summary>Buttons line up from the right in the order they are added.</summary>
        protected void AddButton(string text, EventHandler click)
        {
            Button button = new Button { Text = text, AutoSize = true };
            button.Click += click;
            _buttons.Controls.Add(button);
        }

        /// <summary>A term needs its text, and its translation when it goes to the database.</summary>
        protected bool HasTerm(bool needGloss)
        {
            if (this["Term"] == "" || (needGloss && this["Gloss"] == ""))
            {
                MessageBox.Show(this, needGloss ? "Please enter the term and its translation." : "Please enter the term.", "Notice");
                return false;
            }
            return true;
        }
    }
}
