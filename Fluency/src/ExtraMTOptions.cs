using System.Windows.Forms;

namespace Fluency
{
    /// <summary>
    /// Preferences > Advanced MT options: edits the search/replace rules run on machine translations (one grid per
    /// MTProcessOptionTable: Search, Replace, Regex, Case Sensitive, Enabled). The tables are changed in place; the
    /// caller accepts the changes on OK and rejects them otherwise.
    /// </summary>
    public class ExtraMTOptions : System.Windows.Forms.Form
    {
        public ExtraMTOptions(Preferences owner, ObjectSet<MTProcessOptionTable> tables)
        {
            Text = "Machine Translation Options";
            BackColor = owner.BackColor;
            ClientSize = new System.Drawing.Size(560, 320);
            TabControl tabs = new TabControl { Left = 5, Top = 5, Width = 550, Height = 275 };
            foreach (MTProcessOptionTable table in tables)
            {
                TabPage page = new TabPage(table.TableName);
                page.Controls.Add(new DataGridView { Dock = DockStyle.Fill, DataSource = table, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill });
                tabs.TabPages.Add(page);
            }
            Button ok = new Button { Text = "OK", Left = 390, Top = 288, DialogResult = DialogResult.OK },
                cancel = new Button { Text = "Cancel", Left = 475, Top = 288, DialogResult = DialogResult.Cancel };
            ok.Click += (s, e) => { foreach (MTProcessOptionTable table in tables) BindingContext[table].EndCurrentEdit(); };
            Controls.AddRange(new Control[] { tabs, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
