using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Fluency
{
	/// <summary>
	/// Opening and saving projects (.fpf): the project file and the translation files it lists.
	/// </summary>
	public partial class Form1
	{
		/// <summary>
		/// Saves the project's open documents and the project file, and refreshes the
		/// Window ▸ Documents list.
		/// </summary>
		public void SaveProject()
		{
			if (_Project.ProjectName == null || _Project.ProjectName == "") return;
			UpdateCurrentDocument();
			foreach (Document doc in _Documents)
			{
				if (doc.Segments.Count > 0 && _Project.DocumentList.Any(s => Path.GetFileName(s.First) == doc.CurrentFilename))
					SaveDocument(doc, doc.FullPath, false);
			}
			_Project.CurDoc = _curDoc;
			try
			{
				_Project.Save();
			}
			catch (Exception ex)
			{
				ShowMessageBox("Unable to save the project file.\n\n" + ex.Message, CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			PopulateProjectDocuments();
		}

		/// <summary>
		/// Lists the project's documents under Window ▸ Documents (opened by projectDoc_Click).
		/// </summary>
		private void PopulateProjectDocuments()
		{
			documentsToolStripMenuItem.DropDownItems.Clear();
			foreach (StringPair s in _Project.DocumentList)
				documentsToolStripMenuItem.DropDownItems.Add(new ToolStripMenuItem(s.Second, null, projectDoc_Click));
		}

		/// <summary>
		/// Opens a project file (asked for when path is empty) and the document last worked on.
		/// </summary>
		private void LoadProject(string path)
		{
			if (!AccountCurrent()) return;
			if (path == "")
			{
				OpenFileDialog open = new OpenFileDialog();
				open.Filter = "Fluency Project Files (*.fpf)|*.fpf|All Files (*.*) |*.*";
				open.Title = "Open Fluency Project";
				open.InitialDirectory = _saveDirectory;
				if (open.ShowDialog(this) != DialogResult.OK) return;
				path = open.FileName;
				_saveDirectory = Path.GetDirectoryName(path);
			}
			_loadingProject = true;
			try
			{
				_Project = Project.Load(path);
				projectFilesToolStripMenuItem.Visible = true;
				projectSettingsToolStripMenuItem.Enabled = true;
				closeProjectToolStripMenuItem.Enabled = true;
				saveFluencyProjectToolStripMenuItem.Enabled = true;
				PopulateProjectDocuments();
				AddToRecent(path);
				if (_Project.DocumentList.Count > 0)
					ProjectFileOpen(_Project.DocumentList[_Project.CurDoc < _Project.DocumentList.Count ? _Project.CurDoc : 0].First);
				Text = _formTextShort + " - " + _Project.ProjectName;
			}
			catch (Exception ex)
			{
				ShowMessageBox("Fluency was unable to open the project " + Path.GetFileName(path) + ".\n\n" + ex.Message, CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			_loadingProject = false;
		}
	}
}
