/*
 * Two dialogs that create or extend a project. The base form builds a two-column TableLayoutPanel
 * through AddRow, label then control. AddButtons must come last because it puts the table on the
 * form and sets the accept and cancel buttons. On OK, Finish checks the input, sets the main
 * window's project name and folder, creates the folder, has CreateDocuments make a translation
 * file for each existing source, and saves the project. EditProjectSettings rebuilds the table
 * without the name row, lists the project's documents, and narrows Finish to files not yet in the
 * project.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Fluency
{
	/// <summary>
	/// New project wizard: name and folder of the project, its source files, domain and client.
	/// OK creates one translation file per source in the project folder (each with its own
	/// document settings) and the project file.
	/// </summary>
	public class ProjectSettings : Form
	{
		protected readonly Form1 _main;
		protected readonly Enterprise _enterprise;
		protected readonly FluencyServer _fsRes;
		private readonly TextBox txtName = new TextBox { Width = 300 };
		private readonly TextBox txtFolder = new TextBox { Width = 300 };
		protected readonly TextBox txtDomain = new TextBox { Width = 300 };
		protected readonly TextBox txtClient = new TextBox { Width = 300 };
		protected readonly ListBox lstFiles = new ListBox { Width = 300, Height = 120, HorizontalScrollbar = true };
		/// <summary>
		/// Every AddRow adds two cells, so each label shares a row with its control.
		/// </summary>
		protected readonly TableLayoutPanel table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill, Padding = new Padding(8) };

		public ProjectSettings(Form1 main, Enterprise enterprise, FluencyServer fsRes)
		{
			_main = main;
			_enterprise = enterprise;
			_fsRes = fsRes;
			Text = "New Fluency Project";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			Button browse = new Button { Text = "Browse...", AutoSize = true };
			browse.Click += (s, e) =>
			{
				using (FolderBrowserDialog fb = new FolderBrowserDialog { SelectedPath = txtFolder.Text })
					if (fb.ShowDialog(this) == DialogResult.OK) txtFolder.Text = fb.SelectedPath;
			};
			// The folder starts as the main window's save directory.
			txtFolder.Text = main._saveDirectory;
			AddRow("Project name:", txtName);
			AddRow("Project folder:", txtFolder);
			AddRow("", browse);
			AddFileRows();
			AddRow("Domain:", txtDomain);
			AddRow("Client:", txtClient);
			AddButtons();
		}

		protected void AddRow(string label, Control control)
		{
			// An empty label keeps a button row in the control column.
			table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
			table.Controls.Add(control);
		}

		/// <summary>
		/// Source file list with Add and Remove.
		/// </summary>
		protected void AddFileRows()
		{
			Button add = new Button { Text = "Add Files...", AutoSize = true };
			Button remove = new Button { Text = "Remove", AutoSize = true };
			add.Click += (s, e) =>
			{
				// Paths already listed are skipped, so the same source is not added twice.
				using (OpenFileDialog open = new OpenFileDialog { Multiselect = true, Filter = _main.GetFileFilters(false), Title = "Add Source Files" })
					if (open.ShowDialog(this) == DialogResult.OK) lstFiles.Items.AddRange(open.FileNames.Where(f => !lstFiles.Items.Contains(f)).ToArray());
			};
			remove.Click += (s, e) => RemoveFile();
			FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true };
			buttons.Controls.AddRange(new Control[] { add, remove });
			AddRow("Files:", lstFiles);
			AddRow("", buttons);
		}

		/// <summary>
		/// Virtual so that the edit dialog can also drop the file from the project.
		/// </summary>
		protected virtual void RemoveFile()
		{
			if (lstFiles.SelectedItem != null) lstFiles.Items.Remove(lstFiles.SelectedItem);
		}

		protected void AddButtons()
		{
			Button ok = new Button { Text = "OK", AutoSize = true };
			Button cancel = new Button { Text = "Cancel", AutoSize = true, DialogResult = DialogResult.Cancel };
			// OK has no DialogResult of its own, so the dialog stays open when Finish rejects the
			// input.
			ok.Click += (s, e) => Finish();
			FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true };
			buttons.Controls.AddRange(new Control[] { ok, cancel });
			AddRow("", buttons);
			// The table joins the form only here, which is why AddButtons follows all the other
			// rows.
			Controls.Add(table);
			AcceptButton = ok;
			CancelButton = cancel;
		}

		/// <summary>
		/// Creates the translation file of each listed source that is not yet in the project.
		/// </summary>
		protected void CreateDocuments()
		{
			Project project = _main._Project;
			// Listed paths that no longer exist are skipped without a message; the filtered list
			// is copied before the loop.
			foreach (string file in lstFiles.Items.Cast<string>().Where(f => File.Exists(f)).ToList())
			{
				Document doc = _main.CreateProjectDocuments(file, false, "", "", "", "", txtDomain.Text.Trim(), txtClient.Text.Trim(), "", "", "", "", "", false);
				// Only a document with at least one segment is recorded in the project, and its
				// language pair is added once.
				if (doc.Segments.Count > 0)
				{
					project.DocumentList.Add(new StringPair(doc.FullPath, doc.CurrentFilename));
					if (!project.LanguageList.Contains(doc.LanguagePair)) project.LanguageList.Add(doc.LanguagePair);
				}
			}
		}

		protected virtual void Finish()
		{
			string name = txtName.Text.Trim();
			// The name must also be a valid file name: "Spec/v2" is rejected because of the slash.
			if (name == "" || name.IndexOfAny(Path.GetInvalidFileNameChars()) > -1 || txtFolder.Text.Trim() == "" || lstFiles.Items.Count == 0)
			{
				MessageBox.Show(this, "Please give a project name, a folder and at least one source file.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			Project project = _main._Project;
			project.ProjectName = name;
			project.ProjectPath = txtFolder.Text.Trim();
			// CreateDirectory does nothing when the folder already exists.
			Directory.CreateDirectory(project.ProjectPath);
			CreateDocuments();
			_main.SaveProject();
			// Setting DialogResult closes the modal dialog with OK.
			DialogResult = DialogResult.OK;
		}
	}

	/// <summary>
	/// Edit ▸ Project File Settings: adds source files to the open project or takes translation
	/// files out of it (the files stay on disk).
	/// </summary>
	public class EditProjectSettings : ProjectSettings
	{
		private readonly Project _project;

		public EditProjectSettings(Form1 main, Project project, Enterprise enterprise, FluencyServer fsRes)
			: base(main, enterprise, fsRes)
		{
			_project = project;
			Text = "Project File Settings - " + project.ProjectName;
			// The base constructor's rows are discarded and rebuilt: the folder becomes a
			// read-only label and there is no name row.
			table.Controls.Clear();
			AddRow("Project folder:", new Label { Text = project.ProjectPath, AutoSize = true });
			AddFileRows();
			// The list opens with the first path of each project entry, which is the translation
			// file's full path.
			lstFiles.Items.AddRange(project.DocumentList.Select(s => s.First).ToArray());
			AddRow("Domain:", txtDomain);
			AddRow("Client:", txtClient);
			AddButtons();
		}

		protected override void RemoveFile()
		{
			string file = lstFiles.SelectedItem as string;
			// The entry leaves the project list at once, before OK, and Cancel does not bring it
			// back; the file itself stays on disk.
			_project.DocumentList.RemoveAll(s => s.First == file);
			base.RemoveFile();
		}

		protected override void Finish()
		{
			// Paths already in the project are taken out of the list first, so CreateDocuments
			// only handles newly added sources; no input check runs here.
			lstFiles.Items.Cast<string>().Where(f => _project.DocumentList.Any(s => s.First == f)).ToList().ForEach(f => lstFiles.Items.Remove(f));
			CreateDocuments();
			_main.SaveProject();
			DialogResult = DialogResult.OK;
		}
	}
}
