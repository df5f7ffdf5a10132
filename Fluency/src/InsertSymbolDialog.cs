using System.Windows.Forms;

namespace Fluency
{
    /// <summary>
    /// All the symbols the editor offers; a double click (or Enter) hands the symbol to the owner:
    /// the target of the main window, or the key shortcut being edited in the preferences.
    /// </summary>
    public class InsertSymbolDialog : System.Windows.Forms.Form
    {
        // Latin-1 and Latin Extended-A letters, punctuation, currency, letter-like, arrows, maths
        static readonly int[][] Ranges = { new[] { 0xA1, 0x17F }, new[] { 0x2010, 0x2027 }, new[] { 0x2030, 0x203A }, new[] { 0x20A0, 0x20BA },
            new[] { 0x2100, 0x2122 }, new[] { 0x2190, 0x2195 }, new[] { 0x2200, 0x2265 } };
        readonly System.Windows.Forms.Form _owner;
        readonly ListBox _symbols = new ListBox { Dock = DockStyle.Fill, MultiColumn = true, ColumnWidth = 32, Font = new System.Drawing.Font("Arial Unicode MS", 14) };

        public InsertSymbolDialog(System.Windows.Forms.Form owner)
        {
            _owner = owner;
            Text = "Insert Symbol";
            ClientSize = new System.Drawing.Size(520, 300);
            ShowInTaskbar = false;
            foreach (int[] r in Ranges)
                for (int c = r[0]; c <= r[1]; c++)
                    if (!char.IsControl((char)c) && !char.IsWhiteSpace((char)c)) _symbols.Items.Add(((char)c).ToString());
            _symbols.DoubleClick += (s, e) => Insert();
            _symbols.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) Insert(); };
            Controls.Add(_symbols);
        }

        void Insert()
        {
            if (_symbols.SelectedItem == null) return;
            string symbol = (string)_symbols.SelectedItem;
            if (_owner is Form1) ((Form1)_owner).InsertSymbolTarget(symbol);
            else if (_owner is Preferences) ((Preferences)_owner).InsertSymbolKeyboard(symbol);
        }
    }
}
