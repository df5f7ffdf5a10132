/*
 * Collects a source and a target file with a locale for each, then opens the Simple Edit window.
 * The constructor fills both locale lists with every specific culture name in sorted order.
 * btnOK_Click checks the choices and turns each locale into a capitalised language name through
 * LanguageConversion. It then closes this form and shows the window from
 * MultiEdit.CreateSimpleEdit, owned by the main window.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Fluency
{
    /// <summary>
    /// Tools > Simple Edit / Proofread: the source and target files and their locales, then the Simple Edit window.
    /// </summary>
    public class SimpleEditSettings : System.Windows.Forms.Form
    {
        readonly Form1 _master;
        readonly Enterprise _enterprise;
        readonly FluencyServer _fsRes;
        readonly TextBox _srcFile = new TextBox { Left = 110, Top = 15, Width = 260 }, _tarFile = new TextBox { Left = 110, Top = 75, Width = 260 };
        readonly ComboBox _srcLocale = new ComboBox { Left = 110, Top = 42, Width = 150, DropDownStyle = ComboBoxStyle.DropDownList },
            _tarLocale = new ComboBox { Left = 110, Top = 102, Width = 150, DropDownStyle = ComboBoxStyle.DropDownList };

        public SimpleEditSettings(Form1 master, Enterprise enterprise, FluencyServer fsRes)
        {
            _master = master;
            _enterprise = enterprise;
            _fsRes = fsRes;
            Text = "Simple Edit / Proofread";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(470, 175);
            // Only specific cultures, which name a region as in fr-CA, are offered, sorted by
            // name; both lists are filled from the same array.
            string[] locales = CultureInfo.GetCultures(CultureTypes.SpecificCultures).Select(c => c.Name).OrderBy(n => n).ToArray();
            _srcLocale.Items.AddRange(locales);
            _tarLocale.Items.AddRange(locales);
            Button srcBrowse = new Button { Text = "Browse...", Left = 380, Top = 13 }, tarBrowse = new Button { Text = "Browse...", Left = 380, Top = 73 };
            srcBrowse.Click += (s, e) => Browse(_srcFile);
            tarBrowse.Click += (s, e) => Browse(_tarFile);
            Button ok = new Button { Text = "OK", Left = 290, Top = 140 }, cancel = new Button { Text = "Cancel", Left = 380, Top = 140, DialogResult = DialogResult.Cancel };
            ok.Click += btnOK_Click;
            // Cancel closes the form directly as well as carrying the cancel result.
            cancel.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { new Label { Text = "Source file:", Left = 10, Top = 18, AutoSize = true }, _srcFile, srcBrowse,
                new Label { Text = "Source locale:", Left = 10, Top = 45, AutoSize = true }, _srcLocale,
                new Label { Text = "Target file:", Left = 10, Top = 78, AutoSize = true }, _tarFile, tarBrowse,
                new Label { Text = "Target locale:", Left = 10, Top = 105, AutoSize = true }, _tarLocale, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        void Browse(TextBox box)
        {
            // The filter offers the common document types, with All files as a fallback.
            OpenFileDialog dlg = new OpenFileDialog { Filter = "Documents (*.rtf;*.doc;*.docx;*.txt;*.htm;*.html)|*.rtf;*.doc;*.docx;*.txt;*.htm;*.html|All files (*.*)|*.*" };
            if (dlg.ShowDialog(this) == DialogResult.OK) box.Text = dlg.FileName;
        }

        void btnOK_Click(object sender, EventArgs e)
        {
            // Both paths must name existing files and both locales must be chosen; otherwise the
            // form stays open.
            if (!File.Exists(_srcFile.Text) || !File.Exists(_tarFile.Text) || _srcLocale.SelectedItem == null || _tarLocale.SelectedItem == null)
            {
                MessageBox.Show(this, "Please choose both files and both locales.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            string srcLocale = (string)_srcLocale.SelectedItem, tarLocale = (string)_tarLocale.SelectedItem;
            // A locale such as de-DE becomes a language name with its first letter capitalised.
            string srcLang = LanguageConversion.AddCapToFirstLetter(LanguageConversion.GetLanguageFromLocale(srcLocale));
            string tarLang = LanguageConversion.AddCapToFirstLetter(LanguageConversion.GetLanguageFromLocale(tarLocale));
            // This form closes before the new window is shown. That window is owned by the main
            // window, so it outlives this dialog.
            Close();
            MultiEdit.CreateSimpleEdit(_master, _srcFile.Text, _tarFile.Text, srcLang, tarLang, srcLocale, tarLocale, _enterprise, _fsRes).Show(_master);
        }
    }
}
