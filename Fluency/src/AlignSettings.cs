using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Fluency
{
	/// <summary>
	/// New Alignment Project: the source document, its translation, the language pair with the
	/// locales, and the domain, client and project the pairs are stored with. OK opens the Align
	/// window on the two files.
	/// </summary>
	public class AlignSettings : Form
	{
		private readonly Form1 _main;
		private readonly Enterprise _enterprise;
		private readonly FluencyServer _fsRes;
		private readonly TextBox txtSource = new TextBox { Width = 300 };
		private readonly TextBox txtTarget = new TextBox { Width = 300 };
		private readonly ComboBox cboPair = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 300 };
		private readonly ComboBox cboSrcLocale = new ComboBox { Width = 80 };
		private readonly ComboBox cboTarLocale = new ComboBox { Width = 80 };
		private readonly TextBox txtDomain = new TextBox { Width = 300 };
		private readonly TextBox txtClient = new TextBox { Width = 300 };
		private readonly TextBox txtProject = new TextBox { Width = 300 };
		private readonly TableLayoutPanel table = new TableLayoutPanel { ColumnCount = 3, AutoSize = true, Dock = DockStyle.Fill, Padding = new Padding(8) };

		public AlignSettings(Form1 main, Enterprise enterprise, FluencyServer fsRes)
		{
			_main = main;
			_enterprise = enterprise;
			_fsRes = fsRes;
			Text = "New Alignment Project";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;

			AddRow("Source document:", txtSource, BrowseButton(txtSource));
			AddRow("Translated document:", txtTarget, BrowseButton(txtTarget));
			AddRow("Language pair:", cboPair, null);
			AddRow("Source locale:", cboSrcLocale, null);
			AddRow("Target locale:", cboTarLocale, null);
			AddRow("Domain:", txtDomain, null);
			AddRow("Client:", txtClient, null);
			AddRow("Project:", txtProject, null);
			Button ok = new Button { Text = "OK", AutoSize = true };
			Button cancel = new Button { Text = "Cancel", AutoSize = true };
			FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true };
			buttons.Controls.AddRange(new Control[] { ok, cancel });
			AddRow("", buttons, null);
			Controls.Add(table);
			AcceptButton = ok;
			CancelButton = cancel;

			cboPair.Items.AddRange(main._langList.ToArray());
			cboPair.SelectedItem = main._langList.FirstOrDefault(p => p == main._SrcLang + " -> " + main._TarLang);
			FillLocales();
			cboPair.SelectedIndexChanged += (s, e) => FillLocales();
			ok.Click += ok_Click;
			cancel.Click += (s, e) => Close();
		}

		private void AddRow(string label, Control control, Control extra)
		{
			table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
			table.Controls.Add(control);
			table.Controls.Add(extra ?? new Label { AutoSize = true });
		}

		private Button BrowseButton(TextBox box)
		{
			Button browse = new Button { Text = "Browse...", AutoSize = true };
			browse.Click += delegate
			{
				using (OpenFileDialog dlg = new OpenFileDialog { Title = "Select a document", Filter = "All files (*.*)|*.*" })
					if (dlg.ShowDialog(this) == DialogResult.OK) box.Text = dlg.FileName;
			};
			return browse;
		}

		private string Language(bool source)
		{
			string pair = (string)cboPair.SelectedItem ?? "";
			return pair == "" ? "" : source ? LanguageConversion.GetSourceFromFullPair(pair) : LanguageConversion.GetTargetFromFullPair(pair);
		}

		/// <summary>
		/// Offers the countries in which each language of the pair is written.
		/// </summary>
		private void FillLocales()
		{
			foreach (ComboBox box in new[] { cboSrcLocale, cboTarLocale })
			{
				string code = LanguageConversion.GetLanguageCode(Language(box == cboSrcLocale));
				box.Items.Clear();
				box.Items.AddRange(CultureInfo.GetCultures(CultureTypes.SpecificCultures)
					.Where(c => c.Name.StartsWith(code + "-", StringComparison.OrdinalIgnoreCase))
					.Select(c => c.Name.Substring(c.Name.LastIndexOf('-') + 1).ToUpper()).Distinct().OrderBy(r => r).ToArray());
				if (box.Items.Count > 0) box.SelectedIndex = 0;
			}
		}

		private void ok_Click(object sender, EventArgs e)
		{
			if (!File.Exists(txtSource.Text) || !File.Exists(txtTarget.Text) || cboPair.SelectedItem == null)
			{
				MessageBox.Show(this, "Please select both documents and the language pair.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			string srcLang = Language(true), tarLang = Language(false);
			Align align = new Align(_main, txtSource.Text, txtTarget.Text,
				LanguageConversion.GetLanguageCode(srcLang) + "-" + cboSrcLocale.Text.Trim().ToUpper(),
				LanguageConversion.GetLanguageCode(tarLang) + "-" + cboTarLocale.Text.Trim().ToUpper(),
				txtDomain.Text.Trim(), txtClient.Text.Trim(), txtProject.Text.Trim(), srcLang, tarLang, _enterprise, _fsRes, true);
			align.Show(_main);
			Close();
		}
	}
}
