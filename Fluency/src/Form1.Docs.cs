using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Fluency
{
	/// <summary>
	/// Open documents of the main window: the temporary import box, the document list and the
	/// Window menu, switching, loading and saving translation files, and the recent files list.
	/// </summary>
	public partial class Form1
	{
		private const int MAX_RECENT_FILES = 10;

		public WSTRichTextBox WrtbTemp { get { return _wrtbTemp; } set { _wrtbTemp = value; } }

		/// <summary>
		/// Every importer fills a fresh temporary box; the previous one is dropped.
		/// </summary>
		private void SetWRTBTemp()
		{
			if (_wrtbTemp != null) _wrtbTemp.Dispose();
			_wrtbTemp = new WSTRichTextBox();
		}

		private void SetWRTBTempText(string text)
		{
			WrtbTemp.Text = text;
		}

		/// <summary>
		/// Records one inline or skeleton code of the document being imported.
		/// </summary>
		private void AddCodeRow(string code, string text)
		{
			_loadDoc.CodeTable.Rows.Add(code, text);
		}

		/// <summary>
		/// Tip shown after importing a tagged format: the codes stand for the file's markup.
		/// </summary>
		private void FileMessage()
		{
			if (_showTips && _isSource)
				ShowMessageBox("The markup of this file has been replaced with codes such as #1# and $2$.\nCopy each $n$ code into your translation where it belongs;\nthe #n# codes are kept outside the segments and restored when you save.", "Tip", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Stores the editors' state in the current document: the translation of the current
		/// segment and the preview, or the typed source of a document not yet segmented.
		/// </summary>
		private void UpdateCurrentDocument()
		{
			if (_Documents[_curDoc].Segments.Count > 0)
				SaveCurrentProject();
			else if (!WrtbSource.ReadOnly)
			{
				_Documents[_curDoc].SrcRtf = WrtbSource.Rtf;
				_Documents[_curDoc].SrcText = WrtbSource.Text;
			}
		}

		private void AddNewDocument()
		{
			_Documents.Add(new Document());
			_curDoc = _Documents.Count - 1;
			ShowCurrentDocument();
		}

		/// <summary>
		/// Loads the panes, captions and dictionary connection of the current document.
		/// </summary>
		private void ShowCurrentDocument()
		{
			Document doc = _Documents[_curDoc];
			ShowPreviewButton(doc);
			WrtbSource.Text = "";
			WrtbTargetPreview.Text = "";
			WrtbSCTarget.Text = "";
			rtbComments.Text = "";
			if (!string.IsNullOrEmpty(doc.SrcRtf)) WrtbSource.Rtf = doc.SrcRtf;
			if (!string.IsNullOrEmpty(doc.PreviewRTF)) WrtbTargetPreview.Rtf = doc.PreviewRTF;
			foreach (ToolStripItem item in windowToolStripMenuItem.DropDownItems)
				if (item is ToolStripMenuItem && item.Tag is Document) ((ToolStripMenuItem)item).Checked = item.Tag == doc;
			if (doc.Segments.Count > 0)
			{
				SentenceClass seg = doc.Segments[doc.Segments._sentenceCurr];
				if (!string.IsNullOrEmpty(seg.Target)) WrtbSCTarget.Rtf = seg.Target;
				ShowComments(seg);
				CloseParseCon();
				_parseCon = GetDictConCE(LanguageConversion.GetAbbreviatedFromFullPair(doc.LanguagePair));
				OpenParseCon();
				lblSourcePane.Text = "Source Text (" + LanguageConversion.AddCapToFirstLetter(LanguageConversion.GetLanguageFromLocale(doc.SrcLocale)) + "-" + LanguageConversion.AddCapToFirstLetter(LanguageConversion.GetCountryFromLocale(doc.SrcLocale)) + ")";
				lblTargetPane.Text = "Target Preview (" + LanguageConversion.AddCapToFirstLetter(LanguageConversion.GetLanguageFromLocale(doc.TarLocale)) + "-" + LanguageConversion.AddCapToFirstLetter(LanguageConversion.GetCountryFromLocale(doc.TarLocale)) + ")";
				WrtbSource.ReadOnly = true;
				ShowButtonsAndMenus();
				CheckUnfinished();
				CheckFlag();
				UpdateSentenceHighlight();
				Text = (_Project.ProjectName != null && _Project.ProjectName != "" ? _formTextShort + " - " + _Project.ProjectName : _formTextShort) + " - " + doc.CurrentFilename;
			}
			else
			{
				HideButtonsAndMenus();
				SetStatsStatus(true, 0, 0, 0, 0, 0, 0, "00:00:00");
				Text = _formTextShort;
			}
		}

		/// <summary>
		/// The Preview button shows for a segmented document of a format btnPreview_Click
		/// previews, with the text it goes by (any other text it takes for PowerPoint).
		/// </summary>
		private void ShowPreviewButton(Document doc)
		{
			string format = doc.Segments.Count > 0 ? doc.DefaultFileFormat : "";
			btnPreview.Visible = Regex.IsMatch(format, "^(xls[xm]?|pub|html|xml|(ppt|pps)x?)$");
			btnPreview.Text = Regex.IsMatch(format, "^xls[xm]?$") ? "View Excel" : format == "pub" ? "View Publisher" : format == "html" ? "View Webpage" : format == "xml" ? "XML Preview" : "View PowerPoint";
		}

		/// <summary>
		/// Adds the current document to the Window menu.
		/// </summary>
		private void AddToDocumentList()
		{
			if (!string.IsNullOrEmpty(_Documents[_curDoc].CurrentFilename))
				AddToDocumentList(_Documents[_curDoc], true);
		}

		/// <summary>
		/// Adds the open document with this path to the Window menu; isCurrent checks it.
		/// </summary>
		private void AddToDocumentList(string fullPath, bool isCurrent)
		{
			Document doc = _Documents.FirstOrDefault(d => d.FullPath == fullPath);
			if (doc != null) AddToDocumentList(doc, isCurrent);
		}

		/// <summary>
		/// Window menu item of an open document: its file name, wired to openItem_Click.
		/// </summary>
		private void AddToDocumentList(Document doc, bool isCurrent)
		{
			if (windowToolStripMenuItem.DropDownItems.Cast<ToolStripItem>().Any(i => i.Tag == doc)) return;
			ToolStripMenuItem item = new ToolStripMenuItem(doc.CurrentFilename, null, openItem_Click);
			item.Tag = doc;
			item.Checked = isCurrent;
			windowToolStripMenuItem.DropDownItems.Add(item);
			_openFiles.Add(doc.FullPath);
		}

		private void RemoveFromDocumentList(Document doc)
		{
			foreach (ToolStripItem item in windowToolStripMenuItem.DropDownItems.Cast<ToolStripItem>().Where(i => i.Tag == doc).ToList())
				windowToolStripMenuItem.DropDownItems.Remove(item);
			_openFiles.Remove(doc.FullPath);
			_Project.OpenDocuments.Remove(doc.FullPath);
		}

		private bool DocIsOpen(string path)
		{
			return _Documents.Any(d => string.Equals(d.FullPath, path, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// Makes the open document with this file name or path current. False when none is open.
		/// </summary>
		private bool SwitchDocument(string name)
		{
			int index = _Documents.FindIndex(d => d.CurrentFilename == name || string.Equals(d.FullPath, name, StringComparison.OrdinalIgnoreCase));
			if (index < 0) return false;
			if (index != _curDoc)
			{
				StopAllThreads();
				UpdateCurrentDocument();
				_curDoc = index;
				if (_Project.ProjectName != null && _Project.ProjectName != "") _Project.CurDoc = index;
				ShowCurrentDocument();
			}
			return true;
		}

		private void RemoveCurrentDocument()
		{
			RemoveFromDocumentList(_Documents[_curDoc]);
			_Documents.RemoveAt(_curDoc);
			if (_Documents.Count == 0) _Documents.AddNew();
			if (_curDoc > _Documents.Count - 1) _curDoc = _Documents.Count - 1;
			ShowCurrentDocument();
		}

		private void ClearDocuments()
		{
			foreach (Document doc in _Documents) RemoveFromDocumentList(doc);
			_Documents.Clear();
			_Documents.AddNew();
			_curDoc = 0;
			ShowCurrentDocument();
		}

		/// <summary>
		/// Offers to save each changed document, then closes them all. True means the user
		/// cancelled and everything stays open.
		/// </summary>
		private bool CloseAllDocuments()
		{
			StopAllThreads();
			UpdateCurrentDocument();
			foreach (Document doc in _Documents)
			{
				if (doc.Segments.Count > 0 && !doc.fileSaved)
				{
					DialogResult result = ShowMessageBox("Do you want to save your translation progress for " + doc.CurrentFilename + "?", "Save Fluency Translation Document", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
					if (result == DialogResult.Cancel) return true;
					if (result == DialogResult.Yes)
					{
						SaveDocument(doc, doc.FullPath, false);
						AddToRecent(doc.FullPath);
					}
				}
			}
			ClearDocuments();
			return false;
		}

		/// <summary>
		/// Opens a translation file (.ftf, .ftfx, .frd) into a new document, or into the current
		/// one while it is still empty.
		/// </summary>
		private void LoadDocument(string path)
		{
			if (!AccountCurrent()) return;
			_loadingDocument = true;
			Document doc = new Document().LoadFTF(path, out path);
			if (doc != null)
			{
				if (_Documents[_curDoc].Segments.Count > 0)
				{
					UpdateCurrentDocument();
					_Documents.Add(doc);
					_curDoc = _Documents.Count - 1;
				}
				else
				{
					RemoveFromDocumentList(_Documents[_curDoc]);
					_Documents[_curDoc] = doc;
				}
				doc.fileSaved = true;
				if (_Project.ProjectName != null && _Project.ProjectName != "" && !_Project.OpenDocuments.Contains(doc.FullPath)) _Project.OpenDocuments.Add(doc.FullPath);
				AddToDocumentList(doc, true);
				ShowCurrentDocument();
				if (doc.Segments.Count > 0)
				{
					if (string.IsNullOrEmpty(doc.PreviewRTF)) TranslationFormatInitFromSource();
					if (_usePersonalTerminology) GetUserTerminology();
					TimerMode = true;
				}
				AddToRecent(doc.FullPath);
			}
			_loadingDocument = false;
		}

		/// <summary>
		/// Saves a document as a translation file (.ftf). An empty path, or askForName, asks
		/// for the file; a document still named after its source gets the .ftf extension.
		/// </summary>
		private void SaveDocument(Document doc, string path, bool askForName)
		{
			if (askForName || string.IsNullOrEmpty(path))
			{
				SaveFileDialog dlg = new SaveFileDialog();
				dlg.Filter = "Fluency Translation Files (*.ftf)|*.ftf";
				dlg.Title = "Save Fluency Document";
				dlg.InitialDirectory = _saveDirectory;
				dlg.FileName = Path.GetFileNameWithoutExtension(doc.CurrentFilename ?? "") + ".ftf";
				if (dlg.ShowDialog(this) != DialogResult.OK) return;
				path = dlg.FileName;
				_saveDirectory = Path.GetDirectoryName(path);
			}
			if (Path.GetExtension(path).ToLower() != ".ftf") path = Path.ChangeExtension(path, ".ftf");
			string oldPath = doc.FullPath;
			doc.FullPath = path;
			doc.CurrentFilename = Path.GetFileName(path);
			foreach (ToolStripItem item in windowToolStripMenuItem.DropDownItems)
				if (item.Tag == doc) item.Text = doc.CurrentFilename;
			if (oldPath != path) _openFiles.Remove(oldPath);
			if (doc.SaveFTF(path, _renderingPreview))
			{
				doc.fileSaved = true;
				if (_Project.ProjectName != null && _Project.ProjectName != "") UpdateProjectStats(doc, ref _Project);
			}
		}

		/// <summary>
		/// Moves a document into the project folder, saved there under its own file name.
		/// </summary>
		private Document MoveDocument(Document doc, string folder)
		{
			SaveDocument(doc, Path.Combine(folder, Path.GetFileName(doc.FullPath)), false);
			return doc;
		}

		private void AddToRecent(string path)
		{
			if (string.IsNullOrEmpty(path)) return;
			_recentDocs.RemoveAll(p => string.Equals(p, path, StringComparison.OrdinalIgnoreCase));
			_recentDocs.Insert(0, path);
			if (_recentDocs.Count > MAX_RECENT_FILES) _recentDocs.RemoveRange(MAX_RECENT_FILES, _recentDocs.Count - MAX_RECENT_FILES);
			PopulateRecent();
			try
			{
				SHAddToRecentDocs(ShellAddToRecentDocsFlags.SHARD_PATHA, path);
			}
			catch { }
		}

		/// <summary>
		/// Pair code of a document (for example "EnFr"), used to pick its TM and dictionaries.
		/// </summary>
		public string GetAbbreviatedFromDoc(Document doc)
		{
			return LanguageConversion.GetAbbreviatedFromFullPair(doc.LanguagePair);
		}

		/// <summary>
		/// Guesses the source language of the text; the document settings dialog offers it.
		/// </summary>
		private void DetectTextLanguage(string text)
		{
			if (_languageDetect == null) _languageDetect = new WSLanguages.NGramLangID();
			string locale = _languageDetect.Detect(text);
			if (locale == "") return;
			_SrcLang = LanguageConversion.AddCapToFirstLetter(LanguageConversion.GetLanguageFromLocale(locale));
			_SrcLocale = LanguageConversion.GetCountryFromLocale(locale).ToUpper();
		}

		private void btnTranslate_Click(object sender, EventArgs e)
		{
			StopAllThreads();
			UpdateCurrentDocument();
			if (_Documents[_curDoc].SrcText != null && _Documents[_curDoc].SrcText.Trim() != "")
			{
				btnTranslate.Visible = false;
				BTtoolStripSeparator.Visible = false;
				if (_Documents[_curDoc].LanguagePair == "Select a language" || _Documents[_curDoc].LanguagePair == "")
					DetectTextLanguage(_Documents[_curDoc].SrcText);
				StartTranslation();
			}
		}

		private void openToolStripButton_Click(object sender, EventArgs e)
		{
			openFileToolStripMenuItem_Click(sender, e);
		}
	}
}
