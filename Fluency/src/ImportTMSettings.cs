/*
 * Dialog that collects the source and target languages and a free-text domain for an import,
 * filling both drop-downs from the main form's language pairs. On OK it writes language codes into
 * the owning ImpExpTMs, using each code as the locale as well, and keeps the domain in _domain for
 * the caller to read after the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Fluency
{
    /// <summary>
    /// Asks for the languages (and optionally the domain) of a bilingual Word file being imported;
    /// OK sets the languages and locales of the importing ImpExpTMs.
    /// </summary>
    public class ImportTMSettings : Form
    {
        /// <summary>
        /// Read by the caller after OK; it stays empty when no domain is typed.
        /// </summary>
        public string _domain = "";
        private ImpExpTMs _owner;
        private ComboBox ddlSource = new ComboBox(), ddlTarget = new ComboBox();
        private TextBox txtDomain = new TextBox();

        public ImportTMSettings(ImpExpTMs owner)
        {
            _owner = owner;
            Text = "Import Settings";
            ClientSize = new Size(330, 150);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            int y = 12;
            // Each row puts a label and its control at height y and then moves down 30 pixels, so
            // the rows sit at 12, 42 and 72 and the buttons below them at 107.
            foreach (var row in new[] { Tuple.Create("Source language", (Control)ddlSource), Tuple.Create("Target language", (Control)ddlTarget), Tuple.Create("Domain", (Control)txtDomain) })
            {
                Controls.Add(new Label { Text = row.Item1, Location = new Point(10, y + 3), AutoSize = true });
                row.Item2.SetBounds(120, y, 200, 21);
                Controls.Add(row.Item2);
                y += 30;
            }
            foreach (ComboBox box in new[] { ddlSource, ddlTarget })
            {
                box.DropDownStyle = ComboBoxStyle.DropDownList;
                // Each _langList entry holds two languages joined by " -> ". Splitting on it and
                // skipping languages already present lists each language once.
                foreach (string pair in Form1.Instance._langList)
                    foreach (string language in pair.Split(new string[] { " -> " }, StringSplitOptions.None))
                        if (!box.Items.Contains(language)) box.Items.Add(language);
            }
            // A current language that is not in the list leaves the box unselected.
            ddlSource.SelectedItem = Form1.Instance._SrcLang;
            ddlTarget.SelectedItem = Form1.Instance._TarLang;
            Button btnOK = new Button { Text = "OK", Location = new Point(160, y + 5), DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Text = "Cancel", Location = new Point(245, y + 5), DialogResult = DialogResult.Cancel };
            btnOK.Click += btnOK_Click;
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // If either language is unselected, the owner's fields are left as they were.
            if (ddlSource.SelectedItem == null || ddlTarget.SelectedItem == null)
                return;
            _owner._srcLang = LanguageConversion.GetLanguageCode(ddlSource.SelectedItem.ToString());
            _owner._tarLang = LanguageConversion.GetLanguageCode(ddlTarget.SelectedItem.ToString());
            _owner._srcLocale = _owner._srcLang;
            _owner._tarLocale = _owner._tarLang;
            _domain = txtDomain.Text;
        }
    }
}
