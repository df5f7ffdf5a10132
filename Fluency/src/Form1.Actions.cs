using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Web.Services.Protocols;
using System.Data.SqlServerCe;
using System.Data.Common;
using System.Data.SQLite;
using System.Web.Services;
using System.Media;
using System.Deployment.Application;
using System.Drawing.Design;
using System.ComponentModel.Design;

namespace Fluency
{
	public partial class Form1 : Form, IDualDocSerchable
	{
		#region Functions

		/// <summary>
		/// Cancels async operation and readies the BGW
		/// </summary>
		public static BackgroundWorker ResetBackgroundWorker(BackgroundWorker worker, int timeout,
			DoWorkEventHandler doWork, RunWorkerCompletedEventHandler whenDone,
			ProgressChangedEventHandler progressChanged)
		{
			// Cancel any async operations that are in progress.
			worker.CancelAsync();
			// Wait a little bit so that any pending async call has stopped and threads are 
			// closed.
			System.Threading.Thread.Sleep(timeout);
			// If the async'ed call is still running, we'll have to abandon it.  We're going to create
			// a whole new async operation strictly to clean up the old async operation that the user
			// still wants cancelled.  The reason why we still want to clean it up even tho the user
			// does not want that search anymore is to prevent the whole app from locking up because
			// of many hanging async calls.  (For instance, he may have select another source token
			// to lookup, so spawning another BgWorker immediately is a good way to allow the most
			// recent request to actually execute.)
			if (worker.IsBusy)
			{
				// Save the old settings
				bool doesSupportCancellation = worker.WorkerSupportsCancellation;
				// Both flags are copied before disposal so the replacement worker keeps the
				// cancellation and progress behaviour of the one it replaces.
				bool doesReportProgress = worker.WorkerReportsProgress;

				if (worker.IsBusy)
				{
					// A worker still busy after the sleep is dropped rather than waited on.
					// Callers must use the returned instance, since only it carries the passed
					// handlers. The sleep above blocks the calling thread for timeout milliseconds
					// on every call.
					worker.Dispose();

					worker = new BackgroundWorker();
					worker.WorkerSupportsCancellation = doesSupportCancellation;
					worker.WorkerReportsProgress = doesReportProgress;

					worker.DoWork += new DoWorkEventHandler(doWork);
					worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(whenDone);
					// ProgressChanged is wired only when the old worker reported progress and a
					// handler was passed, so a null progressChanged is accepted.
					if (doesReportProgress && progressChanged != null)
						worker.ProgressChanged += new ProgressChangedEventHandler(progressChanged);
				}
			}

			// When the worker stopped within the timeout, the same object comes back with its
			// existing handlers, and the passed handlers are not attached.
			return worker;
		}

		/// <summary>
		/// Runs on the worker thread with e.Argument as the language string, going through the
		/// static _instance form with useLocal true. That means the cached lists are used, or the
		/// server when server mode is on. Any exception yields a null Result, so the completed
		/// handler has to test for null.
		/// </summary>
		public static void GetFiltersBGWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			try
			{
				TransferObject.DocFilters filters = _instance.GetResourceFilters(true, (string)e.Argument);
				e.Result = filters;
			}
			catch
			{
				e.Result = null;
			}
		}

		/// <summary>
		/// Chooses one of three sources: the remote server when _tmAndTermServer is set, or the
		/// cached _common lists when useLocal is true. Otherwise both local databases are read to
		/// refill those caches, and the method calls itself with useLocal true to build the result.
		/// Every path ends by deduplicating all four lists without regard to case and then sorting
		/// them. Only the server path can fill locale.
		/// </summary>
		public TransferObject.DocFilters GetResourceFilters(bool useLocal, string language)
		{
			// Empty lists are created up front so that a failed server call still returns four
			// non-null, empty lists.
			TransferObject.DocFilters filters = new TransferObject.DocFilters();
			filters.client = new List<string>();
			filters.domain = new List<string>();
			filters.locale = new List<string>();
			filters.project = new List<string>();

			if (_enterpriseSettings._tmAndTermServer)
			{
				try
				{
					// The server's object replaces the local one whole; if the call throws, the
					// empty filters built above are kept.
					filters = _fsRes.GetDocFilters(TranslationMemory.PairNormalizer(language));
				}
				catch
				{
					//remoting error
				}
			}
			else if (useLocal)
			{
				filters = new TransferObject.DocFilters();
				filters.client = new List<string>();
				filters.domain = new List<string>();
				filters.locale = new List<string>();
				filters.project = new List<string>();

				//add local strings so they can be seen
				filters.client.AddRange(_commonClients.ToArray());

				// AddRange copies the cache contents, so the cleaning and sorting below change the
				// filters lists and leave the caches as they are.
				filters.domain.AddRange(_commonDomains.ToArray());

				filters.project.AddRange(_commonProjects.ToArray());
			}
			else
			{
				try
				{
					// The caches are reset before any query. If an exception is thrown part way
					// through, they hold only what was read so far, and the recursive call below
					// still publishes that partial set.
					_commonClients = new List<string>();
					_commonDomains = new List<string>();
					_commonProjects = new List<string>();

					SQLiteConnection con = GetTMConLite();
					con.Open();
					SQLiteCommand cmd;
					SQLiteDataReader reader;

					// The memory table is named by the normalized pair plus "TM" and
					// bracket-quoted by QuoteIdentifier; the terminology tables below are named by
					// the raw language string instead.
					cmd = new SQLiteCommand("Select distinct Client from " + QuoteIdentifier(TranslationMemory.PairNormalizer(language) + "TM"), con);
					reader = cmd.ExecuteReader();
					while (reader.Read())
					{
						// Blank and whitespace-only values are skipped. The Contains test checks
						// the still-empty filters lists rather than the caches, so values found in
						// both databases are only merged later by CleanEntries.
						if (reader["Client"] != null && reader["Client"].ToString().Trim() != "" && !filters.client.Contains(reader["Client"].ToString()))
							_commonClients.Add(reader["Client"].ToString());
					}

					cmd = new SQLiteCommand("Select distinct domain from " + QuoteIdentifier(TranslationMemory.PairNormalizer(language) + "TM"), con);
					reader = cmd.ExecuteReader();
					while (reader.Read())
					{
						if (reader["domain"] != null && reader["domain"].ToString().Trim() != "" && !filters.domain.Contains(reader["domain"].ToString()))
							_commonDomains.Add(reader["domain"].ToString());
					}

					cmd = new SQLiteCommand("Select distinct project from " + QuoteIdentifier(TranslationMemory.PairNormalizer(language) + "TM"), con);
					reader = cmd.ExecuteReader();
					while (reader.Read())
					{
						if (reader["project"] != null && reader["project"].ToString().Trim() != "" && !filters.project.Contains(reader["project"].ToString()))
							_commonProjects.Add(reader["project"].ToString());
					}

					con.Close();
					cmd.Dispose();
					con.Dispose();

					// Terminology values are added to the same three caches as the memory values,
					// with one DISTINCT query per column.
					SqlCeConnection conCE = GetTermConCE();
					conCE.Open();
					SqlCeCommand cmdCE = new SqlCeCommand("Select distinct client from " + QuoteIdentifier(language), conCE);
					SqlCeDataReader readerCE = cmdCE.ExecuteReader();
					while (readerCE.Read())
					{
						if (readerCE["client"] != null && readerCE["client"].ToString().Trim() != "" && !filters.client.Contains(readerCE["client"].ToString()))
							_commonClients.Add(readerCE["client"].ToString());
					}

					cmdCE = new SqlCeCommand("Select distinct domain from " + QuoteIdentifier(language), conCE);
					readerCE = cmdCE.ExecuteReader();
					while (readerCE.Read())
					{
						if (readerCE["domain"] != null && readerCE["domain"].ToString().Trim() != "" && !filters.domain.Contains(readerCE["domain"].ToString()))
							_commonDomains.Add(readerCE["domain"].ToString());
					}

					cmdCE = new SqlCeCommand("Select distinct project from " + QuoteIdentifier(language), conCE);
					readerCE = cmdCE.ExecuteReader();
					while (readerCE.Read())
					{
						if (readerCE["project"] != null && readerCE["project"].ToString().Trim() != "" && !filters.project.Contains(readerCE["project"].ToString()))
							_commonProjects.Add(readerCE["project"].ToString());
					}

					readerCE.Close();
					conCE.Close();
					conCE.Dispose();
					con.Dispose();

					// Cleaning keeps the first spelling seen, which is the memory database's when
					// both databases hold the same value in different case.
					_commonClients = CleanEntries(_commonClients);
					_commonDomains = CleanEntries(_commonDomains);
					_commonProjects = CleanEntries(_commonProjects);
				}
				catch
				{
					// failed because the fluency.tm.db3 does not have an entry for this language pair
				}

				// Recursing with useLocal true copies the refreshed caches into a new filters
				// object. That call already cleans and sorts, so the steps below run a second time
				// on data they no longer change.
				filters = GetResourceFilters(true, language);
			}

			// For example, server project values ["beta", "Alpha", "alpha "] become ["beta",
			// "Alpha"] after cleaning and ["Alpha", "beta"] after the default string Sort.
			filters.project = CleanEntries(filters.project);
			filters.locale = CleanEntries(filters.locale);
			filters.domain = CleanEntries(filters.domain);
			filters.client = CleanEntries(filters.client);


			filters.project.Sort();
			filters.locale.Sort();
			filters.domain.Sort();
			filters.client.Sort();

			return filters;
		}

		/// <summary>
		/// Wraps a table name in square brackets and doubles any closing bracket inside it, so
		/// "en]x" becomes "[en]]x]".
		/// </summary>
		private static string QuoteIdentifier(string name)
		{
			return "[" + (name ?? "").Replace("]", "]]") + "]";
		}

		/// <summary>
		/// Keeps the first occurrence of each value, comparing trimmed lowercase forms, and removes
		/// later ones in place. j steps back after RemoveAt so the item shifted into slot j is not
		/// skipped. For ["Acme", " ACME", "Beta", "acme"], i = 0 removes index 1 and then the last
		/// item, leaving ["Acme", "Beta"]. The same list object is returned, and the work grows
		/// with the square of the count.
		/// </summary>
		private List<string> CleanEntries(List<string> filter)
		{
			// to remove similar entries that use different case. i.e. saFlr == safir
			for (int i = 0; i < filter.Count; i++)
				for (int j = 0; j < filter.Count; j++)
					if (j != i)
						if (filter[i].Trim().ToLower() == filter[j].Trim().ToLower())
						{
							filter.RemoveAt(j);
							j--;
						}

			return filter;
		}

		/// <summary>
		/// Paints the range yellow in either the source editor or the target preview. In the
		/// source, the selection is collapsed afterwards. In the target preview, the earlier
		/// selection is saved and put back so the user's own selection survives. Both branches then
		/// move the caret to the match start with SetTerCursorPos.
		/// </summary>
		public void FindNextText(int start, int length, bool forSource)
		{
			if (forSource)
			{
				WrtbSource.SelectionStart = start;
				WrtbSource.SelectionLength = length;
				WrtbSource.SelectionBackColor = System.Drawing.Color.Yellow;
				WrtbSource.SelectionLength = 0;
				WrtbSource.SetTerCursorPos(start, -1, true);
			}
			else
			{
				int tempStart = WrtbTargetPreview.SelectionStart;
				int tempLength = WrtbTargetPreview.SelectionLength;
				WrtbTargetPreview.SelectionStart = start;
				WrtbTargetPreview.SelectionLength = length;
				WrtbTargetPreview.SelectionBackColor = System.Drawing.Color.Yellow;
				WrtbTargetPreview.SelectionStart = tempStart;
				WrtbTargetPreview.SelectionLength = tempLength;
				WrtbTargetPreview.SetTerCursorPos(start, -1, true);
			}
		}

		/// <summary>
		/// Works on an off-screen WSTRichTextBox holding a copy of the target RTF, and writes the
		/// RTF back only when a match is found. Only the first occurrence is replaced. With
		/// caseSensistive false, only the copied text is lowered and searchText is not.
		/// </summary>
		public void UpdateTargetTextFromReplace(string searchText, string newText, bool caseSensistive)
		{
			WSTRichTextBox replacer = new WSTRichTextBox();
			replacer.Rtf = this.WrtbSCTarget.Rtf;
			string text = "";

			if (caseSensistive)
				text = replacer.Text;
			else
				text = replacer.Text.ToLower();

			int index = text.IndexOf(searchText);
			if (index > -1)
			{
				replacer.ReplaceText(index, searchText.Length, newText);
				this.WrtbSCTarget.Rtf = replacer.Rtf;
			}
		}

		/// <summary>
		/// Resets the background of the whole target preview to white and leaves the caret at the
		/// start; any exception from the editor is swallowed.
		/// </summary>
		public void ClearFindHighlight()
		{
			try
			{
				WrtbTargetPreview.SelectionStart = 0;
				WrtbTargetPreview.SelectionLength = WrtbTargetPreview.Text.Length;
				WrtbTargetPreview.SelectionBackColor = Color.White;
				WrtbTargetPreview.SelectionLength = 0;
			}
			catch { }
		}

		/// <summary>
		/// Undoes one FindNextText highlight by painting the same range white. A range is used only
		/// when start is not negative, length is positive and start + length fits the text. For
		/// example, start 5 and length 4 need at least 9 characters.
		/// </summary>
		public void ClearFind(int start, int length, bool forSource)
		{
			if ((forSource && (start > -1 && (start + length) <= WrtbSource.Text.Length) && length > 0))
			{
				WrtbSource.SelectionStart = start;
				WrtbSource.SelectionLength = length;
				WrtbSource.SelectionBackColor = System.Drawing.Color.White;
				WrtbSource.SelectionLength = 0;
			}
			else if (start > -1 && (start + length) <= WrtbTargetPreview.Text.Length && length > 0)
			{
				// The target preview's selection is saved and restored as in FindNextText, so
				// clearing a highlight leaves the user's selection in place.
				int tempStart = WrtbTargetPreview.SelectionStart;
				int tempLength = WrtbTargetPreview.SelectionLength;
				WrtbTargetPreview.SelectionStart = start;
				WrtbTargetPreview.SelectionLength = length;
				WrtbTargetPreview.SelectionBackColor = System.Drawing.Color.White;
				WrtbTargetPreview.SelectionStart = tempStart;
				WrtbTargetPreview.SelectionLength = tempLength;
			}
		}

		/// <summary>
		/// Runs only when AccountCurrent allows it. A fresh Project is created, and threads,
		/// documents, stats, tabs and the parse connection are reset before the modal
		/// ProjectSettings dialog opens. After the dialog closes, _Project.DocumentList decides
		/// whether anything loads.
		/// </summary>
		public void NewProject()
		{
			if (!AccountCurrent()) return;
			//We need to first show the Project Settings and ask the user to
			//specify source and target files to ensure that we have valid files
			//at the end of the wizard.
			try
			{
				_Project = new Project();
				StopAllThreads();
				ClearDocuments();
				UpdateUnfinishedStats();
				CheckFlag();
				HideButtonsAndMenus();
				InitTabHeadings();
				CloseParseCon();

				if (_enterpriseSettings == null)
				{
					// Settings and the server object are created on demand because ProjectSettings
					// receives both. The server is built here with false as its second argument,
					// while PassEnterprise passes _registered.
					_enterpriseSettings = new Enterprise();
				}

				if (_fsRes == null)
					_fsRes = new FluencyServer(_enterpriseSettings, false);

				ProjectSettings projectsettings = new ProjectSettings(this, _enterpriseSettings, _fsRes);
				projectsettings.ShowDialog();

				// A null or empty document list leaves the project menus unchanged and loads no
				// document.
				if (_Project.DocumentList != null && _Project.DocumentList.Count > 0)
				{
					projectFilesToolStripMenuItem.Visible = true;
					projectSettingsToolStripMenuItem.Enabled = true;
					closeProjectToolStripMenuItem.Enabled = true;
					saveFluencyProjectToolStripMenuItem.Enabled = true;
					// The recent-files entry is the project path joined with the project name plus
					// ".fpf", so a project named Demo in folder Work gives Work\Demo.fpf.
					AddToRecent(Path.Combine(_Project.ProjectPath, _Project.ProjectName + ".fpf"));

					// The First value of the list's first entry is what LoadDocument receives to
					// open the first document.
					string selectedIndex = _Project.DocumentList[0].First;
					LoadDocument(selectedIndex);
					this.Text = _formTextShort + " - " + _Project.ProjectName;
				}
			}
			catch { }
		}

		/// <summary>
		/// A named project gets a Yes/No/Cancel prompt. Without a name, the current document is
		/// updated and the documents are closed with no prompt here. CloseAllDocuments returns
		/// whether closing should be cancelled, and CloseFluency runs only when nothing cancelled.
		/// </summary>
		public void CheckSaveOnClose()
		{
			bool cancelClosing = false;
			string caption = CAPTION_FLUENCY;
			string textOption1 = "Do you want to save your current project?";
			if (_Project.ProjectName != null && _Project.ProjectName != "")
			{
				MessageBoxButtons buttonsConfirm = MessageBoxButtons.YesNoCancel;
				DialogResult resultConfirm = System.Windows.Forms.MessageBox.Show(Form.ActiveForm ?? this, textOption1, caption, buttonsConfirm);
				if (resultConfirm == System.Windows.Forms.DialogResult.Yes)
				{
					// Saving comes before CloseAllDocuments so the project is written while its
					// documents are still open.
					SaveProject();
					cancelClosing = CloseAllDocuments();
				}
				else if (resultConfirm == System.Windows.Forms.DialogResult.No)
				{
					cancelClosing = CloseAllDocuments();
				}
				else if (resultConfirm == System.Windows.Forms.DialogResult.Cancel)
				{
					cancelClosing = true;
				}
			}
			else
			{
				UpdateCurrentDocument();
				cancelClosing = CloseAllDocuments();
			}
			if (!cancelClosing)
				CloseFluency();
		}

		/// <summary>
		/// Shuts down in a fixed order: the updater is cancelled, then chat is closed, the source
		/// editor cleared, the current document marked saved and the backup deleted. Other windows
		/// are closed last, and then Application.Exit is called. The two blocks swallow their own
		/// exceptions, so a chat failure does not stop the exit.
		/// </summary>
		public void CloseFluency()
		{
			CancelUpdater();
			try
			{
				if (_chatConnected)
				{
					// The flag is cleared before the streams close, so it reads false even if one
					// Close throws and the rest are skipped.
					this._chatConnected = false;
					_swCollabChatSender.Close();
					_collabChatClient.Close();
					_srCollabChatReceiver.Close();
				}
			}
			catch { }

			try
			{
				WrtbSource.Clear();
				// An exception anywhere in this block skips the remaining steps, including
				// Application.Exit.
				_Documents[_curDoc].fileSaved = true;
				DeleteBackupFile();
				CloseAllWindows();
				System.Windows.Forms.Application.Exit();
			}
			catch { }
		}

		private void CloseAllWindows()
		{
			try
			{
				// OpenForms is copied into an array first because closing a form removes it from
				// that collection, and changing a collection during foreach throws.
				Form[] openForms = new Form[Application.OpenForms.Count];
				((ICollection)Application.OpenForms).CopyTo(openForms, 0);
				foreach (Form form in openForms)
				{
					if (form != this)
					{
						try
						{
							form.Close();
						}
						catch { }
					}
				}
				// Jump list tasks are cleared only when both the taskbar and jump list objects
				// exist.
				if (taskBar != null && jumpList != null)
				{
					jumpList.ClearAllUserTasks();
				}
			}
			catch { }
		}

		/// <summary>
		/// Rebuilds OrderedTabList from tab names. A list shorter than RTabTemp is padded: an empty
		/// one takes all of RTabTemp, and otherwise missing RTabTemp names are appended in RTabTemp
		/// order. This padding changes the caller's list. For example, given RTabTemp[3] and
		/// RTabTemp[0], the list continues with RTabTemp[1], RTabTemp[2], RTabTemp[4] and so on.
		/// </summary>
		public void ReOrderTabs(List<string> tabName)
		{
			OrderedTabList = new List<TabPage>();
			if (tabName.Count < RTabTemp.Length)
			{
				if (tabName.Count < 1)
					tabName.AddRange(RTabTemp);
				else
				{
					for (int i = 0; i < RTabTemp.Length; i++)
					{
						if (!tabName.Contains(RTabTemp[i]))
							tabName.Add(RTabTemp[i]);
					}
				}
			}

			// The glossary, definition and misc tabs are put first whenever their literal names
			// are absent from the list.
			if (!tabName.Contains("Extended Glossary"))
				OrderedTabList.Add(tabGlossary);
			if (!tabName.Contains("Term Definition"))
				OrderedTabList.Add(tabDefinition);
			if (!tabName.Contains("Misc"))
				OrderedTabList.Add(tabMisc);

			// Each name is matched to a tab by its index in RTabTemp, 0 to 11; names not found
			// there add nothing.
			foreach (string item in tabName)
			{
				if (item == RTabTemp[0])
					OrderedTabList.Add(tabGlossary);
				else if (item == RTabTemp[1])
					OrderedTabList.Add(tabDefinition);
				else if (item == RTabTemp[2])
					OrderedTabList.Add(tabMisc);
				else if (item == RTabTemp[3])
					OrderedTabList.Add(tabConcordance);
				else if (item == RTabTemp[4])
					OrderedTabList.Add(tabGoogle);
				else if (item == RTabTemp[5])
					OrderedTabList.Add(tabOnline);
				else if (item == RTabTemp[6])
					OrderedTabList.Add(tabURL1);
				else if (item == RTabTemp[7])
					OrderedTabList.Add(tabURL2);
				else if (item == RTabTemp[8])
					OrderedTabList.Add(tabURL3);
				else if (item == RTabTemp[9])
					OrderedTabList.Add(tabURL4);
				else if (item == RTabTemp[10])
					OrderedTabList.Add(tabGoogleTranslate);
				else if (item == RTabTemp[11])
					OrderedTabList.Add(tabChat);
			}
		}

		/// <summary>
		/// Loads transcribed RTF into the source editor and starts translating it. When the current
		/// document already has segments, it is stored through UpdateCurrentDocument and a new
		/// document is added first, so the incoming text does not replace existing work.
		/// </summary>
		public void PassTranscription(string sourceRTF)
		{
			string _sourceRTF = sourceRTF;

			if (_Documents[_curDoc].Segments.Count > 0)
			{
				//if there are open project, create a new document and show it
				UpdateCurrentDocument();
				AddNewDocument();
				try
				{
					// Text the editor rejects as RTF is loaded as plain text instead, so a
					// malformed RTF string still appears.
					WrtbSource.Rtf = _sourceRTF;
				}
				catch
				{
					WrtbSource.Text = _sourceRTF;
				}
			}
			else
			{
				//put this as the first doc
				try
				{
					WrtbSource.Rtf = _sourceRTF;
				}
				catch
				{
					WrtbSource.Text = _sourceRTF;
				}
			}
			// Language is detected from the loaded plain text before any document field is set or
			// translation starts.
			DetectTextLanguage(WrtbSource.Text);
			// These fields are reached through _curDoc after AddNewDocument, so they go to
			// whichever document is current then. The path is Newfile.rtf on the user's desktop.
			_Documents[_curDoc].FullPath = System.Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory).ToString() + "\\Newfile.rtf";
			_Documents[_curDoc].CurrentFilename = "Newfile.rtf";
			_Documents[_curDoc].SrcRtf = WrtbSource.Rtf;
			_Documents[_curDoc].SrcText = WrtbSource.Text;
			StartTranslation();
		}

		/// <summary>
		/// Accepts plain text, converts it to RTF through a throwaway RichTextBox, and loads it the
		/// same way PassTranscription does. It sets no file name and starts no translation; it only
		/// shows the translate button and its separator.
		/// </summary>
		public void PassProfiler(string source)
		{
			System.Windows.Forms.RichTextBox content = new System.Windows.Forms.RichTextBox();
			content.Text = source;
			string _source = content.Rtf;
			content.Dispose();


			if (_Documents[_curDoc].Segments.Count > 0)
			{
				//if there are open project, create a new document and show it
				UpdateCurrentDocument();
				AddNewDocument();
				try
				{
					WrtbSource.Rtf = _source;
				}
				catch
				{
					WrtbSource.Text = _source;
				}
			}
			else
			{
				//put this as the first doc
				try
				{
					WrtbSource.Rtf = _source;
				}
				catch
				{
					WrtbSource.Text = _source;
				}

			}

			BTtoolStripSeparator.Visible = true;
			btnTranslate.Visible = true;
		}

		/// <summary>
		/// Stores the settings and creates a new FluencyServer only in server mode; if that
		/// constructor throws, the previous _fsRes stays in place.
		/// </summary>
		public void PassEnterprise(Enterprise settings)
		{
			_enterpriseSettings = settings;
			if (_enterpriseSettings._tmAndTermServer)
			{
				try
				{
					_fsRes = new FluencyServer(_enterpriseSettings, this._registered);
				}
				catch { }
			}
		}

		public void InsertSymbolTarget(string symbol)
		{
			WrtbSCTarget.SelectedText = symbol;
		}
		#endregion

		#region Welcome Actions

		/// <summary>
		/// Polls for _welCen up to 20 times at 100 ms, about two seconds, and blocks the calling
		/// thread while doing so. If it appears, it is closed and disposed and the open-file
		/// handler runs; otherwise nothing happens. The methods below repeat this wait with a
		/// different final action.
		/// </summary>
		public void StTran()
		{
			int i = 0;
			while (i < 20 && _welCen == null)
			{
				System.Threading.Thread.Sleep(100);
				i++;
			}
			if (_welCen != null)
			{
				_welCen.Close();
				_welCen.Dispose();
				openFileToolStripMenuItem_Click(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Same wait, ending with openDocumentToolStripMenuItem1_Click.
		/// </summary>
		public void OpTran()
		{
			int i = 0;
			while (i < 20 && _welCen == null)
			{ System.Threading.Thread.Sleep(100); i++; }
			if (_welCen != null)
			{ _welCen.Close(); _welCen.Dispose(); openDocumentToolStripMenuItem1_Click(this, EventArgs.Empty); }
		}

		/// <summary>
		/// Same wait, ending with importTMtoolStripMenuItem_Click.
		/// </summary>
		public void ImTM()
		{
			int i = 0;
			while (i < 20 && _welCen == null) { System.Threading.Thread.Sleep(100); i++; }
			if (_welCen != null) { _welCen.Close(); _welCen.Dispose(); importTMtoolStripMenuItem_Click(this, EventArgs.Empty); }
		}

		/// <summary>
		/// Same wait, ending with ImpExpTerminologytoolStripMenuItem_Click.
		/// </summary>
		public void ImTerm()
		{
			int i = 0; while (i < 20 && _welCen == null) { System.Threading.Thread.Sleep(100); i++; }
			if (_welCen != null)
			{ _welCen.Close(); _welCen.Dispose(); ImpExpTerminologytoolStripMenuItem_Click(this, EventArgs.Empty); }
		}
		public void WtTut()
		{ int i = 0; while (i < 20 && _welCen == null) { System.Threading.Thread.Sleep(100); i++; } if (_welCen != null) { _welCen.Close(); _welCen.Dispose();  tutorialsToolStripMenuItem_Click(this, EventArgs.Empty); } }
		public void WtNP()
		{ int i = 0; while (i < 20 && _welCen == null) { System.Threading.Thread.Sleep(100); i++; } if (_welCen != null) { _welCen.Close(); _welCen.Dispose(); NewProject(); } }
		/// <summary>
		/// Same wait, with LoadProject receiving an empty string.
		/// </summary>
		public void WtOpP()
		{ int i = 0; while (i < 20 && _welCen == null) { System.Threading.Thread.Sleep(100); i++; } if (_welCen != null) { _welCen.Close(); _welCen.Dispose(); LoadProject(""); } }
		public void WtTrF()
		{ int i = 0; while (i < 20 && _welCen == null) { System.Threading.Thread.Sleep(100); i++; } if (_welCen != null) { _welCen.Close(); _welCen.Dispose(); newTranscriptionProjectToolStripMenuItem_Click(this, EventArgs.Empty); } }
		/// <summary>
		/// Returns GetDictConCE's connection for the pair abbreviation unchanged; it is not opened
		/// here.
		/// </summary>
		public SqlCeConnection GetCon(string abbLangPair)
		{
			SqlCeConnection tempCon = GetDictConCE(abbLangPair);
			return tempCon;
		}
		#endregion

		#region Properties

		/// <summary>
		/// These read-only properties report live editor state. The Target ones read
		/// WrtbTargetPreview, not the WrtbSCTarget editor changed by InsertSymbolTarget and
		/// UpdateTargetTextFromReplace.
		/// </summary>
		public string TargetSelectedText
		{
			get
			{
				return WrtbTargetPreview.SelectedText;
			}
		}

		public int TargetSelectionStart
		{
			get
			{
				return WrtbTargetPreview.SelectionStart;
			}
		}

		public int TargetSelectionLength
		{
			get
			{
				return WrtbTargetPreview.SelectionLength;
			}
		}

		public string SourceText
		{
			get
			{
				return WrtbSource.Text;
			}
		}

		public string TargetText
		{
			get
			{
				return WrtbTargetPreview.Text;
			}
		}

		#endregion

		#region Custom Tran
		/// <summary>
		/// Walks the current sentence's source through _segment, choosing a prefix length for
		/// AsianCuParser on each pass. Under 10 characters, the whole remainder is used if a fuzzy
		/// terminology hit on the first three characters occurs (tried only above 5 characters),
		/// otherwise three. At 10 or more, a hit gives 10 and otherwise three. So a 7-character
		/// segment with a hit runs AsianCuParser(7), and a 4-character one always gets
		/// AsianCuParser(3). The method returns true when it returns.
		/// </summary>
		private bool AsCustomTran()
		{
			string tempPhrase = "";
			int length = 0;
			int wrtbLength = 0;
			bool transComplete = false;
			_segment = _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Source;
			wrtbLength = _segment.Length;
			if ((wrtbLength) < 1)
			{
				transComplete = true;
			}
			while (!transComplete)
			{
				AsianAlpha(_segment);
				tempPhrase = "";
				if (_segment.Length < 10)
				{
					length = _segment.Length;
					if (length > 5)
					{ //use personal terminology to quick check
						// Substring(0, 3) is reached only with more than 5 characters here, or 10
						// or more below, so it never runs past the end.
						if (_usePersonalTerminology && _terminologyTable != null && _terminologyTable.Rows.Count > 0)
							tempPhrase = FuzzyTerminologyMatch(_segment.Substring(0, 3));
					}
					if (tempPhrase != "")
						length = AsianCuParser(length);
					else
						length = AsianCuParser(3);
				}
				else
				{
					//use personal terminology to quick check
					if (_usePersonalTerminology && _terminologyTable != null && _terminologyTable.Rows.Count > 0)
						tempPhrase = FuzzyTerminologyMatch(_segment.Substring(0, 3));
					if (tempPhrase != "")
						length = AsianCuParser(10);
					else
						length = AsianCuParser(3);
				}
				// This is the loop's only exit, so each pass must shorten _segment; AsianCuParser
				// drops one character itself when no prefix matches.
				if (_segment.Length == 0)
				{
					transComplete = true;
				}
			}
			return transComplete;
		}
		/// <summary>
		/// Looks up the longest prefix first. The prefix of _segment is cut to at most length
		/// characters and shortened by one until ExactTerminologyMatch returns text, which
		/// CaptureParse receives with the matched prefix and its length. For "ABC" with only "AB"
		/// in the terminology, "ABC" fails, "AB" matches and 2 is returned. An empty _segment
		/// returns 0 with no change.
		/// </summary>
		private int AsianCuParser(int length)
		{
			string strTemp = "";
			string source = "";
			bool tranComplete = false;
			if (_segment.Length < length)
				length = _segment.Length;
			strTemp = _segment.Substring(0, length);
			if (strTemp.Length > 0)
			{
				while (!tranComplete)
				{

					// When personal terminology is off or empty, source stays empty, so the prefix
					// shrinks to one character and is handled as unmatched.
					if (_usePersonalTerminology && _terminologyTable != null && _terminologyTable.Rows.Count > 0)
					{ source = ExactTerminologyMatch(strTemp); }
					if (source != "")
					{
						CaptureParse(source, strTemp, length);
						tranComplete = true;
					}
					else
						if (length == 1)
						{
							tranComplete = true;
							// An unmatched single character gets empty gloss and parse marks and
							// source marks for length 1, and is then removed from _segment.
							_Documents[_curDoc].Segments.UpdateGlossMarks(strTemp.Substring(0, 1), "");
							_Documents[_curDoc].Segments.UpdateParseMarks(strTemp.Substring(0, 1), "");
							_Documents[_curDoc].Segments.UpdateSourceMarks(length, true);
							if (_segment.Length > 0)
								_segment = _segment.Remove(0, 1);
						}
						else
						{
							length -= 1;
							strTemp = strTemp.Substring(0, length);
						}
				}
			}
			return length;
		}
		#endregion

		#region LoadDoc
		/// <summary>
		/// Loads a file into the hidden WrtbTemp editor and normalizes it in a fixed order. Tracked
		/// changes are accepted and date fields replaced with text. Then page-number and other
		/// field characters are flattened, bilingual documents converted, and field spans handed to
		/// ExtractFieldsAsBookmarks. Any exception in these steps shows an open-error message
		/// instead of propagating.
		/// </summary>
		public void LoadDocRTF(string filename, bool isSource)
		{
			_ldStatus.Refresh();
			if (System.IO.File.Exists(filename))
			{

				FileInfo info = new FileInfo(filename);
				int startLine = 0;
				int startCol = 0;
				// Files over 5,000,000 bytes whose extension does not contain "rtf" get a warning
				// when tips are on, and always switch on the target preview menu check.
				if (info.Length > 5000000 && _showTips && !Path.GetExtension(filename).ToLower().Contains("rtf"))
					System.Windows.Forms.MessageBox.Show(Form.ActiveForm ?? this, "It is recommended that you split very large files into smaller files.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				if (info.Length > 5000000 && !Path.GetExtension(filename).ToLower().Contains("rtf"))
					showTargetPreviewToolStripMenuItem.Checked = true;
				try
				{
					WrtbTemp.LoadFile(filename);
					WrtbTemp.TerEnableTracking(false, "", true, -1, Color.AliceBlue, -1, Color.Aquamarine);
					WrtbTemp.TerAcceptChanges(true, false, false);
					WrtbTemp.SetTerCharStyle((int)TerCharStyle.Normal,false,false);
					WrtbTemp.DeselectTerText(false);

					string tempString;
					int fieldStart, fieldStartAbs;
					// A date field whose TerGetHdrFtrPos is 0 and whose TerFieldProperty.Format
					// string is not blank is deleted, and that string is inserted in its place.
					while (WrtbTemp.TerLocateField((int)TerField.TypeDate, "", false, false))
					{
						WrtbTemp.TerGetField(-1, -1, (int)TerFieldProperty.Format, out tempString);
						fieldStart = 0;
						fieldStartAbs = 0;
						WrtbTemp.GetTerCursorPos(out fieldStartAbs, ref fieldStart);
						if (WrtbTemp.TerGetHdrFtrPos(fieldStartAbs) == 0 && tempString.Trim() != "")
						{
							WrtbTemp.TerDeleteField(false);
							WrtbTemp.InsertTerText(tempString, false);
						}
					}

					// Page-number characters where TerGetHdrFtrPos is 0 are cut out and
					// re-inserted after TerSetEffectiveFont(-1); the search then resumes after the
					// inserted text. For other positions the search moves on to the next line.
					while (WrtbTemp.TerLocateFieldChar((int)TerFieldCharType.PageNum, null, true, ref startLine, ref startCol, true))
					{
						if (WrtbTemp.TerGetHdrFtrPos(startLine) == 0)
						{
							WrtbTemp.TerRepaginate(false);
							WrtbTemp.SelectTerText(startLine, startCol, startLine, startCol + 1, false);
							tempString = WrtbTemp.SelectedText;
							WrtbTemp.TerDeleteBlock(false);
							WrtbTemp.SetTerCursorPos(startLine, startCol, false);
							WrtbTemp.TerSetEffectiveFont(-1);
							WrtbTemp.InsertTerText(tempString, false);
							startCol += WrtbTemp.SelectedText.Length;
						}
						else
							startLine++;
					}
					int tempStart, tempEnd;
					// Default field characters are handled in pairs. The next one is searched from
					// one column further on, the text between the two is deleted and re-inserted
					// as plain text, and the search resumes at the second. A first character with
					// no partner ends the loop.
					while (WrtbTemp.TerLocateFieldChar((int)TerFieldCharType.Default, null, true, ref startLine, ref startCol, true))
					{
						tempStart = startLine;
						tempEnd = startCol+1;
						if (WrtbTemp.TerLocateFieldChar((int)TerFieldCharType.Default, null, true, ref tempStart, ref tempEnd, true))
						{
							WrtbTemp.SelectTerText(startLine, startCol, tempStart, tempEnd, false);
							tempString = WrtbTemp.TerGetTextSel();
							WrtbTemp.TerDeleteBlock(false);
							WrtbTemp.SetTerCursorPos(startLine, startCol, false);
							WrtbTemp.TerSetEffectiveFont(-1);
							WrtbTemp.InsertTerText(tempString, false);
							startLine = tempStart;
							startCol = tempEnd;
						}
						else
						{
							break;
						}
					}
					
					int max = 0;
					bool isValidBi = false;
					// Up to 10 attempts are made. isValidBi turns true on the first attempt that
					// throws nothing, whether or not the text was bilingual, and only then are
					// fields turned into bookmarks. After 10 failures the buffer is cleared.
					while (!isValidBi && max < 10)
					{
						try
						{
							// Conversion happens only when the text matches
							// FluencyRegEx._regexbiStart and the extension is not ".rtf". All text
							// is first set hidden, and then Data is replaced by
							// OpenBilingualWord's result.
							if (FluencyRegEx._regexbiStart.IsMatch(WrtbTemp.Text) && (Path.GetExtension(filename).ToLower()) != ".rtf")
							{
								WrtbTemp.SelectAll();
								WrtbTemp.SetTerCharStyle((int)TerCharStyle.Hidden,false,false);
								WrtbTemp.Data = OpenBilingualWord(WrtbTemp);
								WrtbTemp.Deselect();
							}
							isValidBi = true;
							MemoryCleanup();
						}
						catch { }
						max++;
					}
					if (isValidBi)
					{
						ExtractFieldsAsBookmarks(ref startLine, ref startCol);
					}
					else
					{
						WrtbTemp.Clear();
					}
				}
				catch
				{
					System.Windows.Forms.MessageBox.Show(Form.ActiveForm ?? this, "An error occured while trying to open " + filename + "\n\nPlease check that this is a valid file.", "Doc Open Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				MemoryCleanup();
			}
			else
			{
				System.Windows.Forms.MessageBox.Show(Form.ActiveForm ?? this, "Unable to locate: " + Path.GetFileName(filename), CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			// The tip shows whenever tips are on and _wrtbTemp contains either marker, which
			// ExtractFieldsAsBookmarks writes over page-number and page-count fields.
			if (_showTips && (_wrtbTemp.Text.Contains(PAGE_NUM_MARKER) || _wrtbTemp.Text.Contains(PAGE_COUNT_MARKER)))
				ShowMessageBox("This document contains dynamic fields such as page numbers. These\nfields have been temporarily replaced with tags such as: $PG_NUM$.\nTo preserve these dynamic fields, simply copy the tags along with\nthe translation into the Target window.", "Tip",
				MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Rewrites field spans in WrtbTemp in three passes that share StartLine and StartCol. Both
		/// are reset to 0 at entry, so the caller's values are ignored but receive the final
		/// position. Each table-of-contents span is deleted, and a FL_TABLE_OF_CONTENTS bookmark is
		/// placed only where the first one began. TerSetFlags with TerFieldModify.Table is set true
		/// before each edit and false after it.
		/// </summary>
		private void ExtractFieldsAsBookmarks(ref int StartLine, ref int StartCol)
		{
			StartLine = 0;
			StartCol = 0;
			bool isFirst = true;
			int tempStart, lastStartLine, lastStartCol, lineLength;
			while (WrtbTemp.TerLocateFieldChar((int)TerFieldCharType.TofC, null, true, ref StartLine, ref StartCol, true))
			{
				WrtbTemp.TerSetFlags(true, (int)TerFieldModify.Table);
				tempStart = WrtbTemp.TerRowColToAbs(StartLine, StartCol);
				lastStartLine = StartLine;
				lastStartCol = StartCol;
				// A second lookup from the same start, with false as the third argument, gives the
				// position used as the block's end; both ends are converted to absolute positions
				// for SelectTerText.
				WrtbTemp.TerLocateFieldChar((int)TerFieldCharType.TofC, null, false, ref lastStartLine, ref lastStartCol, true);
				lineLength = WrtbTemp.TerRowColToAbs(lastStartLine, lastStartCol);
				WrtbTemp.SelectTerText(tempStart, -1, lineLength, -1, false);
				WrtbTemp.TerDeleteBlock(false);
				if (isFirst)
				{
					WrtbTemp.TerInsertBookmark(StartLine, StartCol, "FL_TABLE_OF_CONTENTS");
					isFirst = false;
				}
				WrtbTemp.TerSetFlags(false, (int)TerFieldModify.Table);
				_ldStatus.UpdateStatus("Analyzing document...", "");
			}

			// StartLine and StartCol are not reset here, so the page-number pass continues where
			// the contents pass stopped, and the page-count pass continues where this one stops.
			WrtbTemp.Select(0, 0);
			int headerNum;
			while (_wrtbTemp.TerLocateFieldChar((int)TerFieldCharType.PageNum, null, true, ref StartLine, ref StartCol, true))
			{
				_wrtbTemp.TerSetFlags(true, (int)TerFieldModify.Table);
				tempStart = _wrtbTemp.TerRowColToAbs(StartLine, StartCol);
				lastStartLine = StartLine;
				lastStartCol = StartCol;
				_wrtbTemp.TerLocateFieldChar((int)TerFieldCharType.PageNum, null, false, ref lastStartLine, ref lastStartCol, true);
				lineLength = _wrtbTemp.TerRowColToAbs(lastStartLine, lastStartCol);
				_wrtbTemp.SelectTerText(tempStart, -1, lineLength, -1, false);
				// The field's current text is kept when it parses as a number, so "12" records 12
				// and "xii" records -1. Values go to _loadDoc.HeaderIntList in the order the
				// fields are found, and PAGE_NUM_MARKER replaces the span.
				if (!Int32.TryParse(_wrtbTemp.SelectedText, out headerNum))
					headerNum = -1;
				_wrtbTemp.SelectedText = PAGE_NUM_MARKER;
				_wrtbTemp.TerDeleteBlock(false);
				_wrtbTemp.TerSetFlags(false, (int)TerFieldModify.Table);
				_ldStatus.UpdateStatus("Analyzing document...", "");
				this._loadDoc.HeaderIntList.Add(headerNum);
			}
			while (_wrtbTemp.TerLocateFieldChar((int)TerFieldCharType.HeaderOrFooterPageCount, null, true, ref StartLine, ref StartCol, true))
			{
				_wrtbTemp.TerSetFlags(true, (int)TerFieldModify.Table);
				tempStart = _wrtbTemp.TerRowColToAbs(StartLine, StartCol);
				lastStartLine = StartLine;
				lastStartCol = StartCol;
				_wrtbTemp.TerLocateFieldChar((int)TerFieldCharType.HeaderOrFooterPageCount, null, false, ref lastStartLine, ref lastStartCol, true);
				lineLength = _wrtbTemp.TerRowColToAbs(lastStartLine, lastStartCol);
				_wrtbTemp.SelectTerText(tempStart, -1, lineLength, -1, false);
				if (!Int32.TryParse(_wrtbTemp.SelectedText, out headerNum))
					headerNum = -1;
				// Page counts are recorded the same way into _loadDoc.PPTIndentLevel, with
				// PAGE_COUNT_MARKER replacing the selection and no TerDeleteBlock call.
				_wrtbTemp.SelectedText = PAGE_COUNT_MARKER;
				_wrtbTemp.TerSetFlags(false, (int)TerFieldModify.Table);
				_ldStatus.UpdateStatus("Analyzing document...", "");
				this._loadDoc.PPTIndentLevel.Add(headerNum);
			}

			// Headers stores the result of TerHdrFtrExists(-1) for the processed buffer.
			this._loadDoc.Headers = WrtbTemp.TerHdrFtrExists(-1);
			_ldStatus.Refresh();
		}
		#endregion
	}
}
