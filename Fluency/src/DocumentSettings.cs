using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Fluency
{
	/// <summary>
	/// Settings of the current document before it is segmented: language pair, source and target
	/// locales, domain, client and project (the TM filters), dialog text, target font and whether
	/// the document joins the open project. OK writes them into the current document; Yes means
	/// a translation of this file is already open and fileName names it.
	/// </summary>
	public class DocumentSettings : Form
	{
		protected readonly Form1 _main;
		private readonly bool _isProject;
		protected readonly ComboBox cboPair = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 260 };
		protected readonly ComboBox cboSrcLocale = new ComboBox { Width = 80 };
		protected readonly ComboBox cboTarLocale = new ComboBox { Width = 80 };
		protected readonly ComboBox cboDomain = new ComboBox { Width = 260 };
		protected readonly ComboBox cboClient = new ComboBox { Width = 260 };
		protected readonly ComboBox cboProject = new ComboBox { Width = 260 };
		private readonly CheckBox chkDialog = new CheckBox { Text = "Dialog text (speaker: line)", AutoSize = true };
		private readonly CheckBox chkAddToProject = new CheckBox { Text = "Add to the current project", AutoSize = true };
		private readonly Button btnFont = new Button { Text = "Target Font...", AutoSize = true };
		protected readonly TableLayoutPanel table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill, Padding = new Padding(8) };
		private string _targetFont;
		public string fileName = "";

		public DocumentSettings(Form1 main, bool isProject, Enterprise enterprise, FluencyServer fsRes)
			: this(main, isProject, enterprise, fsRes, main._Documents[main._curDoc].Domain, main._Documents[main._curDoc].Client)
		{
		}

		public DocumentSettings(Form1 main, bool isProject, Enterprise enterprise, FluencyServer fsRes, string domain, string client)
		{
			_main = main;
			_isProject = isProject;
			Document doc = main._Documents[main._curDoc];
			Text = "Document Settings" + (string.IsNullOrEmpty(doc.CurrentFilename) ? "" : " - " + doc.CurrentFilename);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;

			AddRow("Language pair:", cboPair);
			AddRow("Source locale:", cboSrcLocale);
			AddRow("Target locale:", cboTarLocale);
			AddRow("Domain:", cboDomain);
			AddRow("Client:", cboClient);
			AddRow("Project:", cboProject);
			AddRow("", chkDialog);
			AddRow("", btnFont);
			if (!isProject && main._Project.ProjectName != null && main._Project.ProjectName != "") AddRow("", chkAddToProject);
			Button ok = new Button { Text = "OK", AutoSize = true };
			Button cancel = new Button { Text = "Cancel", AutoSize = true, DialogResult = DialogResult.Cancel };
			FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true };
			buttons.Controls.AddRange(new Control[] { ok, cancel });
			AddRow("", buttons);
			Controls.Add(table);
			AcceptButton = ok;
			CancelButton = cancel;

			cboPair.Items.AddRange(main._langList.ToArray());
			string pair = doc.LanguagePair;
			if (pair == null || pair == "" || pair == "Select a language")
				pair = main._langList.FirstOrDefault(p => p == main._SrcLang + " -> " + main._TarLang)
					?? main._langList.FirstOrDefault(p => LanguageConversion.GetSourceFromFullPair(p) == main._SrcLang) ?? "";
			Init(pair, doc.SrcLocale, doc.TarLocale, domain, client, doc.Project);
			chkDialog.Checked = doc.IsDialog;
			_targetFont = doc.TargetFont;

			cboPair.SelectedIndexChanged += (s, e) => FillLocales();
			btnFont.Click += btnFont_Click;
			ok.Click += ok_Click;
		}

		protected void AddRow(string label, Control control)
		{
			table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
			table.Controls.Add(control);
		}

		/// <summary>
		/// Shows the given values; the locale lists follow the languages of the pair.
		/// </summary>
		protected void Init(string pair, string srcLocale, string tarLocale, string domain, string client, string project)
		{
			if (pair != "" && !cboPair.Items.Contains(pair)) cboPair.Items.Add(pair);
			cboPair.SelectedItem = pair;
			if (!string.IsNullOrEmpty(srcLocale) && srcLocale.Contains("-")) cboSrcLocale.Text = LanguageConversion.GetCountryFromLocale(srcLocale).ToUpper();
			else if (!string.IsNullOrEmpty(_main._SrcLocale)) cboSrcLocale.Text = _main._SrcLocale;
			if (!string.IsNullOrEmpty(tarLocale) && tarLocale.Contains("-")) cboTarLocale.Text = LanguageConversion.GetCountryFromLocale(tarLocale).ToUpper();
			else if (!string.IsNullOrEmpty(_main._TarLocale)) cboTarLocale.Text = _main._TarLocale;
			FillLocales();

			TransferObject.DocFilters filters = pair == "" ? null : _main.GetResourceFilters(false, LanguageConversion.GetAbbreviatedFromFullPair(pair));
			cboDomain.Items.Clear();
			cboClient.Items.Clear();
			cboProject.Items.Clear();
			if (filters != null)
			{
				cboDomain.Items.AddRange(filters.domain.Distinct().ToArray());
				cboClient.Items.AddRange(filters.client.Distinct().ToArray());
				cboProject.Items.AddRange(filters.project.Distinct().ToArray());
			}
			cboDomain.Text = domain ?? "";
			cboClient.Text = client ?? "";
			cboProject.Text = project ?? "";
		}

		private string LanguageCode(bool source)
		{
			string pair = (string)cboPair.SelectedItem ?? "";
			return pair == "" ? "" : LanguageConversion.GetLanguageCode(source ? LanguageConversion.GetSourceFromFullPair(pair) : LanguageConversion.GetTargetFromFullPair(pair));
		}

		/// <summary>
		/// Offers the countries in which each language of the pair is written, by name (as _SrcLocale/_TarLocale keep them).
		/// </summary>
		private void FillLocales()
		{
			foreach (ComboBox box in new[] { cboSrcLocale, cboTarLocale })
			{
				string code = LanguageCode(box == cboSrcLocale);
				box.Items.Clear();
				box.Items.AddRange(CultureInfo.GetCultures(CultureTypes.SpecificCultures)
					.Where(c => c.Name.StartsWith(code + "-", StringComparison.OrdinalIgnoreCase))
					.Select(c => new RegionInfo(c.Name).EnglishName.ToUpper()).Distinct().OrderBy(r => r).ToArray());
				if (box.Items.Count > 0 && !box.Items.Contains(box.Text)) box.SelectedIndex = 0;
			}
		}

		private void btnFont_Click(object sender, EventArgs e)
		{
			using (FontDialog fd = new FontDialog())
			{
				if (!string.IsNullOrEmpty(_targetFont)) fd.Font = new Font(_targetFont, 10);
				if (fd.ShowDialog(this) == DialogResult.OK) _targetFont = fd.Font.Name;
			}
		}

		protected virtual void ok_Click(object sender, EventArgs e)
		{
			string pair = (string)cboPair.SelectedItem;
			if (string.IsNullOrEmpty(pair))
			{
				MessageBox.Show(this, "Please select a language pair.", "Document Settings", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			Document doc = _main._Documents[_main._curDoc];
			// A translation of this file that is already open is offered instead of a second copy.
			string ftf = Path.GetFileNameWithoutExtension(doc.CurrentFilename ?? "") + ".ftf";
			Document open = _main._Documents.FirstOrDefault(d => d != doc && d.CurrentFilename == ftf);
			if (!_isProject && open != null && MessageBox.Show(this, ftf + " is already open.\n\nSwitch to it instead?", "Document Settings", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				fileName = ftf;
				DialogResult = DialogResult.Yes;
				return;
			}
			doc.LanguagePair = pair;
			doc.SrcLocale = LanguageCode(true) + "-" + LanguageConversion.GetCountryCode(cboSrcLocale.Text.Trim());
			doc.TarLocale = LanguageCode(false) + "-" + LanguageConversion.GetCountryCode(cboTarLocale.Text.Trim());
			doc.Domain = cboDomain.Text.Trim();
			doc.Client = cboClient.Text.Trim();
			doc.Project = cboProject.Text.Trim();
			doc.IsDialog = chkDialog.Checked;
			doc.TargetFont = _targetFont;
			// The choices become the defaults of the next document.
			_main._SrcLang = LanguageConversion.GetSourceFromFullPair(pair);
			_main._TarLang = LanguageConversion.GetTargetFromFullPair(pair);
			_main._SrcLocale = cboSrcLocale.Text.Trim().ToUpper();
			_main._TarLocale = cboTarLocale.Text.Trim().ToUpper();
			_main._addToProject = chkAddToProject.Checked;
			DialogResult = DialogResult.OK;
		}
	}

	/// <summary>
	/// Edit ▸ Translation File Settings: the same settings for a document already being
	/// translated, shown with its stored values.
	/// </summary>
	public class TranslationFileSettings : DocumentSettings
	{
		public TranslationFileSettings(Form1 main, string languagePair, string srcLocale, string tarLocale, string domain, string client, string project, string fullPath, Enterprise enterprise, FluencyServer fsRes)
			: base(main, true, enterprise, fsRes, domain, client)
		{
			Text = "Translation File Settings - " + fullPath;
			Init(languagePair, srcLocale, tarLocale, domain, client, project);
		}
	}
}
