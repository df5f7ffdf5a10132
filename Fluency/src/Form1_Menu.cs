/*
 * Menu, toolbar and drag-and-drop handlers for the main form. They all work on shared state: the
 * open documents in _Documents (the current one at index _curDoc), the loaded _Project, and the
 * collaboration checkbox. Opening a file follows one sequence. Background threads are stopped and
 * the current document's state is stored. A new document slot is added when the current one
 * already has segments. The source is then loaded, the language is detected if no pair is set,
 * translation is started, daggers are highlighted and collaboration is tried. Save prompts use
 * Yes/No/Cancel, and Cancel leaves the documents as they were. Batch edits go through
 * Segments.UpdateTranslation, offer to update repetitions, and then refresh the target preview.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

using System.Data;


using System.Drawing;
using Microsoft.Win32;
using System.Media;

using System.Text.RegularExpressions;
using System.Drawing.Imaging;
using ICSharpCode.SharpZipLib.Zip;


using System.Drawing.Drawing2D;
using BCL.EasyConverterLib.Interop;



namespace Fluency
{
    public partial class Form1
    {
        /// <summary>
        /// Opens the settings dialog for the current document. The language pair and target font
        /// captured before the call are compared with the values read after ShowWindowDialog
        /// returns, and that decides what must be rebuilt.
        /// </summary>
        private void translationFileSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string origPair = "";

            // Settings cannot be changed during collaboration, so the handler returns before
            // touching the document.
            if (chkCollaborate.Checked)
            {
                ShowMessageBox("This option is not available while collaborating.", "Not Available While Collaborating", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Only a document with segments has settings to edit; with zero segments the user gets
            // the information message instead.
            if (_Documents[_curDoc].Segments.Count > 0)
            {
                origPair = _Documents[_curDoc].LanguagePair;
                // The font is captured here so that a font-only change still regenerates the
                // target further down.
                string origFont  = _Documents[_curDoc].TargetFont;
                ShowWindowDialog(new TranslationFileSettings(this, _Documents[_curDoc].LanguagePair, _Documents[_curDoc].SrcLocale, _Documents[_curDoc].TarLocale, _Documents[_curDoc].Domain, _Documents[_curDoc].Client, _Documents[_curDoc].Project, _Documents[_curDoc].FullPath, _enterpriseSettings, _fsRes));

                // A new pair makes every earlier parse stale, so IsParsed is cleared on all
                // segments. The empty catch lets the loop carry on past any segment whose flag
                // cannot be set.
                if (origPair != _Documents[_curDoc].LanguagePair)
                {
                    for (var i = 0; i < _Documents[_curDoc].Segments.Count; i++)
                    {
                        try
                        {
                            _Documents[_curDoc].Segments[i].IsParsed = false;
                        }
                        catch
                        {
                        }
                    }

                    // The old parse connection is closed before _parseCon is replaced. The new
                    // connection is chosen from the abbreviated form of the full pair name and
                    // then opened.
                    CloseParseCon();

                    // Refresh forces the status window to paint before the slow work below blocks
                    // the UI thread.
                    _ldStatus = new LoadStatus("Applying settings...", "");
                    _ldStatus.Show(this);
                    _ldStatus.Refresh();

                    _parseCon = GetDictConCE(LanguageConversion.GetAbbreviatedFromFullPair(_Documents[_curDoc].LanguagePair));

                    OpenParseCon();
                    // Each pane label is built from its locale as "(Language-Country)", with both
                    // parts given a capital first letter by AddCapToFirstLetter.
                    lblSourcePane.Text = "Source Text (" + LanguageConversion.AddCapToFirstLetter(LanguageConversion.GetLanguageFromLocale(_Documents[_curDoc].SrcLocale))
                            + "-" + LanguageConversion.AddCapToFirstLetter(LanguageConversion.GetCountryFromLocale(_Documents[_curDoc].SrcLocale)) + ")";


                    lblTargetPane.Text = "Target Preview (" + LanguageConversion.AddCapToFirstLetter(LanguageConversion.GetLanguageFromLocale(_Documents[_curDoc].TarLocale))
                            + "-" + LanguageConversion.AddCapToFirstLetter(LanguageConversion.GetCountryFromLocale(_Documents[_curDoc].TarLocale)) + ")";

                    // Terminology is reloaded for the new pair before the status window closes.
                    GetUserTerminology();
                    _ldStatus.Close();
                }

                

                // Either a font change or a pair change marks the target as not generated and
                // rebuilds its formatting from the source.
                if (origFont != _Documents[_curDoc].TargetFont || origPair != _Documents[_curDoc].LanguagePair)
                {
                    _Documents[_curDoc].TargetGenerated = false;
                    TranslationFormatInitFromSource();
                }
               
            }
            else
                ShowMessageBox("You must first open an existing translation", "Translation Settings", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Reloads terminology only when _usePersonalTerminology is set; otherwise the click does
        /// nothing.
        /// </summary>
        private void useTerminologytoolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_usePersonalTerminology)
                GetUserTerminology();
        }

        /// <summary>
        /// Reuses the Close Document handler, then unchecks collaboration. The uncheck also runs
        /// when the user cancelled the save prompt.
        /// </summary>
        private void toolStripButtonClose_Click(object sender, EventArgs e)
        {
            closeDocumentToolStripMenuItem_Click(sender, e);
            chkCollaborate.Checked = false;
        }

        /// <summary>
        /// The sender's ToString() text is used as a document file name. The handler acts only when
        /// there is no current document or file name, or when the clicked name differs from the
        /// current one. Because &amp;&amp; binds tighter than ||, the sender != null test guards
        /// only that last comparison.
        /// </summary>
        private void projectDoc_Click(object sender, EventArgs e)
        {
            if (_Documents[_curDoc] == null || _Documents[_curDoc].CurrentFilename == null || _Documents[_curDoc].CurrentFilename == "" || sender != null && sender.ToString() != _Documents[_curDoc].CurrentFilename)
            {
                if (_Project != null && _Project.DocumentList != null)
                {
                    // Finds the project entry whose Second matches the clicked name. Only the
                    // file-name part of its First is joined to ProjectPath to build the path that
                    // is loaded.
                    foreach (StringPair s in _Project.DocumentList)
                    {
                        if (s.Second == sender.ToString())
                        {
                            bool exists = false;
                            // A Window menu item with the same text means the document is already
                            // open, so openItem_Click switches to it instead of loading it a
                            // second time.
                            for (int j = 0; j < windowToolStripMenuItem.DropDownItems.Count; j++)
                            {
                                ToolStripItem tsi = (ToolStripItem)windowToolStripMenuItem.DropDownItems[j];
                                if (tsi.Text == sender.ToString())
                                    exists = true;
                            }

                            if (!exists)
                            {
                                // Buttons and menus are hidden while LoadDocument runs and are
                                // shown again afterwards.
                                HideButtonsAndMenus();
                                LoadDocument(Path.Combine(_Project.ProjectPath, Path.GetFileName(s.First)));
                                ShowButtonsAndMenus();
                            }
                            else
                                openItem_Click(sender, e);



                            // Only the first matching project entry is used; any later entry with
                            // the same name is ignored.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts a transcription project. It is blocked during collaboration.
        /// </summary>
        private void newTranscriptionProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (chkCollaborate.Checked)
            {
                ShowMessageBox("This option is not available while collaborating.", "Not Available While Collaborating", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                // The main form is hidden while the modal transcription dialog runs. On any
                // exception the media player warning is shown and the form is shown again, so it
                // never stays hidden.
                Transcription t = new Transcription(this, _enterpriseSettings, "");
                this.Hide();
                t.ShowDialog(this);
                this.Show();
            }
            catch
            {
                ShowMessageBox("Unable to access Windows Media Player", "Transcription", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.Show();
            }
        }

        /// <summary>
        /// Starts a new project. The save prompt appears only when the current project has a name.
        /// Yes saves first, No skips the save, and Cancel changes nothing. NewProject runs only
        /// when CloseAllDocuments returns false, and collaboration is unchecked just before it.
        /// </summary>
        private void newFluencyProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string DialogCaption = "Save Project";
            string DialogMessage = "Do you want to save your project?";
            MessageBoxButtons Buttons = MessageBoxButtons.YesNoCancel;

            if (_Project.ProjectName != null && _Project.ProjectName != "")
            {
                DialogResult result = ShowMessageBox(DialogMessage, DialogCaption, Buttons, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    SaveProject();
                    if (!CloseAllDocuments())
                    {
                        chkCollaborate.Checked = false;
                        NewProject();
                    }
                }
                else if (result == DialogResult.No)
                {
                    if (!CloseAllDocuments())
                    {
                        chkCollaborate.Checked = false;
                        NewProject();
                    }
                }
                
            }
            else
            {
                if (!CloseAllDocuments())
                {
                    chkCollaborate.Checked = false;
                    NewProject();
                }
            }
        }

        /// <summary>
        /// Collaboration is turned off and background work stopped before the current document's
        /// state is stored. A new blank, editable document is then added, with Begin Translation
        /// to segment what is typed.
        /// </summary>
        private void newFluencyDocumentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            chkCollaborate.Checked = false;

            StopAllThreads();
            UpdateCurrentDocument();
            AddNewDocument();
            HideButtonsAndMenus();
            // The source box becomes editable. After HideButtonsAndMenus, the separator and
            // btnTranslate are made visible again, so the user can start segmenting the typed
            // text.
            WrtbSource.ReadOnly = false;
            BTtoolStripSeparator.Visible = true;
            btnTranslate.Visible = true;
        }

        /// <summary>
        /// Opens a source file through the file dialog path of OpenSourceFile and starts
        /// translating it.
        /// </summary>
        private void openFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
           

            StopAllThreads();

            try
            {
                // An empty current slot is reused. A slot that already has segments is stored
                // first, and a new slot receives the file.
                if (_Documents[_curDoc].Segments.Count > 0)
                {
                    UpdateCurrentDocument();
                    AddNewDocument();
                }

                OpenSourceFile(true, "");
               

                // Translation starts only when non-blank text was loaded and the lower-cased file
                // name does not contain ".ftf". Because the test is Contains, "notes.FTFX" is also
                // excluded, since ".ftf" occurs inside ".ftfx".
                if (_Documents[_curDoc].SrcText != null && _Documents[_curDoc].SrcText.Trim() != "" && !_Documents[_curDoc].CurrentFilename.ToLower().Contains(".ftf"))
                {
                    // Language detection runs only when the pair is still the "Select a language"
                    // placeholder or empty.
                    if (_Documents[_curDoc].LanguagePair == "Select a language" || _Documents[_curDoc].LanguagePair == "")
                        DetectTextLanguage(_Documents[_curDoc].SrcText);

                    StartTranslation();

                    HighlightDaggers(WrtbSource, false);

                    TryCollaboration();
                }
                else if (_Documents[_curDoc].FullPath == null)
                {
                    RemoveCurrentDocument();
                    UpdateCurrentDocument();
                }
            }
            catch (Exception ex)
            {
                // The error type is found by searching the exception text, so an
                // OutOfMemoryException that appears anywhere in ex.ToString() also gets the memory
                // message. Every other error is shown and also sent as a report with the full
                // exception text.
                if (ex.ToString().Contains("System.OutOfMemoryException"))
                    ShowMessageBox("This file is too large or your system does not\nhave enough memory to open it.\n\nTry splitting the document into smaller documents.", CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
               else
                {
                    ShowMessageBox("An unknown error occurred while opening the file.", CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    SendErrorReport("Error in opening document: " + ex.ToString(), false);                    
                }
            }
            
        }

        /// <summary>
        /// Prompts for and opens dropped files as soon as the drag enters the form, not when it is
        /// dropped.
        /// </summary>
        private void Form1_DragEnter(object sender, DragEventArgs e)
        {
             try
             {
                // Only the first file's extension is checked against _supportedFormats; every path
                // in the array is then passed to OpenSourceFile. If the data holds no file list,
                // the cast yields null and s[0] throws, and the outer empty catch absorbs it.
                string[] s = (string[])e.Data.GetData(DataFormats.FileDrop);
                string ext = Path.GetExtension(s[0]);
                if (_supportedFormats.Contains(ext))
                {
                    DialogResult result = ShowMessageBox("Do you want to translate this file(s)?", "Open File(s)?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
               
                    if (result == DialogResult.Yes)
                    {
                       StopAllThreads();       
               
                        try
                        {
                            for (int i = 0; i < s.Length; i++)
                            {
                                // Each file gets its own slot, following the same reuse-or-add
                                // rule as Open File.
                                if (_Documents[_curDoc].Segments.Count > 0)
                                {
                                    UpdateCurrentDocument();
                                    AddNewDocument();
                                }

                                OpenSourceFile(true, s[i]);


                                // Unlike the menu path, this ".ftf" test is case-sensitive and is
                                // followed by no collaboration attempt. Errors here are shown but
                                // not reported.
                                if (_Documents[_curDoc].SrcText != null && _Documents[_curDoc].SrcText.Trim() != "" && !_Documents[_curDoc].CurrentFilename.Contains(".ftf"))
                                {
                                    if (_Documents[_curDoc].LanguagePair == "Select a language" || _Documents[_curDoc].LanguagePair == "")
                                        DetectTextLanguage(_Documents[_curDoc].SrcText);

                                    StartTranslation();

                                    HighlightDaggers(WrtbSource, false);

                                }
                            }
                            
                        }
                        catch (Exception ex)
                        {
                            if (ex.ToString().Contains("System.OutOfMemoryException"))
                                ShowMessageBox("This file is too large or your system does not\nhave enough memory to open it.\n\nTry splitting the document into smaller documents.", CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            else
                                ShowMessageBox("An unknown error occurred while opening the file.", CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                       
                    }
                }
            }
            catch
            {

            }

            // AllowDrop on the source box is set again on every path, including after a swallowed
            // error.
            WrtbSource.AllowDrop = true;

        }

        /// <summary>
        /// Opens a project through LoadProject(""). The caption chosen below decides which save
        /// action a Yes answer takes, and the branches test it with Contains("Project") or
        /// Contains("Translation").
        /// </summary>
        private void openProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StopAllThreads();
            string DialogCaption, DialogMessage;
            // Only a project with a non-null, non-empty name takes the project branch.
            if (_Project != null && !string.IsNullOrEmpty(_Project.ProjectName))
            {
                DialogCaption = "Save Project";
                DialogMessage = "Do you want to save your project?";
            }

            else
            {
                DialogCaption = "Save Translation";
                DialogMessage = "Do you want to save your translation?";
            }
            MessageBoxButtons Buttons = MessageBoxButtons.YesNoCancel;
           
            // The prompt appears only when documents exist and the current one has segments;
            // otherwise the project loads straight away.
            if (_Documents.Count > 0 && _Documents[_curDoc].Segments.Count > 0)
            {
                DialogResult result = ShowMessageBox(DialogMessage, DialogCaption, Buttons, MessageBoxIcon.Question);
                if (result == DialogResult.Yes && DialogCaption.Contains("Project"))
                {
                    SaveProject();
                    if (!CloseAllDocuments())
                    {
                        LoadProject("");
                    }
                }
                else if (result == DialogResult.Yes && DialogCaption.Contains("Translation"))
                {
                    // A document that already has a FullPath is saved in place and added to the
                    // recent list. One without a path goes through SaveDocument with an empty path
                    // and true, and is not added to the recent list.
                    if (_Documents[_curDoc].FullPath != null && _Documents[_curDoc].FullPath != "")
                    {
                        SaveDocument(_Documents[_curDoc], _Documents[_curDoc].FullPath, false);
                        AddToRecent(_Documents[_curDoc].FullPath);
                    }
                    else
                        SaveDocument(_Documents[_curDoc], "", true);

                    // In every branch, the project loads only when CloseAllDocuments returns
                    // false. Cancel loads nothing.
                    if (!CloseAllDocuments())
                    {
                        LoadProject("");
                    }
                }
                else if (result == DialogResult.No)
                {
                    if (!CloseAllDocuments())
                    {
                        LoadProject("");
                    }
                }
            }
            else
            {
                LoadProject("");
            }
        }

        /// <summary>
        /// Loads a saved translation document. The filter's first entry accepts .ftf, .frd and
        /// .ftfx files.
        /// </summary>
        private void openDocumentToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            OpenFileDialog loadDialog = new OpenFileDialog();
            string fileName = "";

            loadDialog.Filter = "Fluency Translation Files (*.ftf,*.ftfx)|*.ftf;*.frd;*.ftfx|All Files (*.*) |*.*";
            loadDialog.Title = "Load Fluency Document";
            loadDialog.InitialDirectory = _saveDirectory;
            DialogResult result = loadDialog.ShowDialog(this);

            if (result == DialogResult.OK)
            {
                fileName = loadDialog.FileName;
                // The chosen folder becomes _saveDirectory, so the next dialog opens there.
                _saveDirectory = Path.GetDirectoryName(fileName);

                // A file that is already open is only switched to by its file name. Any other file
                // is opened and then offered for collaboration.
                if (!string.IsNullOrEmpty(fileName) && DocIsOpen(fileName))
                    SwitchDocument(Path.GetFileName(fileName));
                else
                    if (fileName != "")
                {
                   
                        OpenSourceFile(true, fileName);
                        TryCollaboration();
                }
            }
        }

        /// <summary>
        /// Offers to save the project, closes its documents and hides project menu items. The
        /// project name is kept when the user cancels.
        /// </summary>
        private void closeProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string DialogCaption = "Save Project";
            string DialogMessage = "Do you want to save your project?";
            MessageBoxButtons Buttons = MessageBoxButtons.YesNoCancel;

            // The prompt appears whenever a project object exists with a non-null name, even an
            // empty one.
            if (_Project != null && _Project.ProjectName != null)
            {
                DialogResult result = ShowMessageBox(DialogMessage, DialogCaption, Buttons, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    // The recent-list entry is built as ProjectPath joined with ProjectName plus
                    // ".fpf", and it is added before the project is saved.
                    AddToRecent( Path.Combine(_Project.ProjectPath, _Project.ProjectName + ".fpf") );
                    SaveProject();
                    if (!CloseAllDocuments())
                    {
                        // Project menu items are hidden or disabled and the short title is
                        // restored only when CloseAllDocuments returns false.
                        projectFilesToolStripMenuItem.Visible = false;
                        projectSettingsToolStripMenuItem.Enabled = false;
                        closeProjectToolStripMenuItem.Enabled = false;
                        this.Text = _formTextShort;
                    }
                }
                else if (result == DialogResult.No)
                {
                    if (!CloseAllDocuments())
                    {
                        projectFilesToolStripMenuItem.Visible = false;
                        projectSettingsToolStripMenuItem.Enabled = false;
                        closeProjectToolStripMenuItem.Enabled = false;
                        this.Text = _formTextShort;
                    }
                }

                // This runs for Yes and No. Cancel keeps the project named with its documents open.
                if (result != DialogResult.Cancel)
                    _Project.ProjectName = "";
            }
            // MemoryCleanup runs on every path, including Cancel and the case with no project.
            MemoryCleanup();
        }

        /// <summary>
        /// Closes the current document. An unsaved document with segments gets a save prompt;
        /// Cancel returns before any cleanup.
        /// </summary>
        private void closeDocumentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string DialogCaption = "Save Fluency Translation Document";
            string DialogMessage = "Do you want to save your translation progress?";
            MessageBoxButtons Buttons = MessageBoxButtons.YesNoCancel;

           

            
            if (_Documents[_curDoc].Segments != null && _Documents[_curDoc].Segments.Count > 0 && !_Documents[_curDoc].fileSaved)
            {
               
                DialogResult result = ShowMessageBox(DialogMessage, DialogCaption, Buttons, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    // On Yes, collaboration is turned off and threads are stopped, and the editor
                    // state is stored into the document. Only then is it saved to its FullPath,
                    // marked saved, added to the recent list and removed.
                    chkCollaborate.Checked = false;

                    StopAllThreads();
                    UpdateCurrentDocument();
                    SaveDocument(_Documents[_curDoc], _Documents[_curDoc].FullPath, false);
                    _Documents[_curDoc].fileSaved = true;
                    AddToRecent(_Documents[_curDoc].FullPath);
                    RemoveCurrentDocument();
                }
                else if (result == DialogResult.No)
                {
                    // On No, threads are stopped and the document is removed without saving.
                    StopAllThreads();
                    RemoveCurrentDocument();
                }
                else if (result == DialogResult.Cancel)
                {
                    return;
                }

            }
            else if (!CurrentDoc.IsEmpty() || WrtbSource.ReadOnly)
            {
                chkCollaborate.Checked = false;
                rtbComments.Text = "";
                StopAllThreads();
                RemoveCurrentDocument();
            }

            MemoryCleanup();
        }

        /// <summary>
        /// Saves the current document in place.
        /// </summary>
        private void saveFluencyDocumentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Editor contents are stored into the document first, so the save reflects what is on
            // screen.
            UpdateCurrentDocument();

            // When immediate translation-memory saving is off, the user is asked whether to write
            // the work to the memory before the file is saved.
            if (!_saveTUsImmediately)
            {
                {
                    if (MessageBox.Show(Form.ActiveForm ?? this, "Saving of translation memories has been disabled.\n\nWould you like to save your work to the\ntranslation memory?", 
                                                "Save To Database", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        SaveTMs();
                }
            }

            // The document is saved to its existing FullPath, added to the recent list and marked
            // saved, in that order.
            SaveDocument(_Documents[_curDoc], _Documents[_curDoc].FullPath, false);
            AddToRecent(_Documents[_curDoc].FullPath);
            _Documents[_curDoc].fileSaved = true;
        }

        private void saveFluencyProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveProject();           
        }

        /// <summary>
        /// Toggling the glossary option clears IsParsed on every segment of every open document, so
        /// each one is parsed again.
        /// </summary>
        private void fluencyTermsInGlossToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            for (int j = 0; j < _Documents.Count; j++)
            {
                for (int i = 0; i < _Documents[j].Segments.Count; i++)
                {
                    _Documents[j].Segments[i].IsParsed = false;
                }
            }
        }


        /// <summary>
        /// Switches to the document named by the menu item's text unless it is already current. Any
        /// exception is ignored.
        /// </summary>
        private void openItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (sender.ToString() != _Documents[_curDoc].CurrentFilename)
                    SwitchDocument(sender.ToString());
            }
            catch
            { }
        }

        /// <summary>
        /// Opens a recent-list entry by its path text. An entry that is already open is only
        /// switched to.
        /// </summary>
        private void recentFIleItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (DocIsOpen(sender.ToString()))
                    SwitchDocument(Path.GetFileName(sender.ToString()));
                else
                {
                    // The extension is the text after the last '.', so "c:\docs\report.docx" gives
                    // "docx". Any extension other than exactly "ftf" or "fpf", including "ftfx",
                    // is opened as a source file, following the same steps as Open File.
                    if (sender.ToString().Substring(sender.ToString().LastIndexOf('.') + 1) != "ftf" && sender.ToString().Substring(sender.ToString().LastIndexOf('.') + 1) != "fpf")
                    {
                        if (_Documents[_curDoc].Segments.Count > 0)
                        {
                            UpdateCurrentDocument();
                            AddNewDocument();
                        }

                        OpenSourceFile(true, sender.ToString());


                        if (_Documents[_curDoc].SrcText != null && _Documents[_curDoc].SrcText.Trim() != "")
                        {
                            if (_Documents[_curDoc].LanguagePair == "Select a language" || _Documents[_curDoc].LanguagePair == "")
                                DetectTextLanguage(_Documents[_curDoc].SrcText);

                            StartTranslation();

                            // Unlike the other open paths, both the source and the target preview
                            // are highlighted, with the third argument set to true.
                            HighlightDaggers(WrtbSource, false, true);
                            HighlightDaggers(WrtbTargetPreview, false, true);

                            TryCollaboration();
                        }
                    }
                    else if (sender.ToString().Substring(sender.ToString().LastIndexOf('.') + 1) == "ftf")
                    {
                        // An "ftf" entry is loaded as a saved document with its buttons hidden,
                        // and then offered for collaboration.
                        HideButtonsAndMenus();
                        LoadDocument(sender.ToString());
                        TryCollaboration();
                    }
                    else if (sender.ToString().Substring(sender.ToString().LastIndexOf('.') + 1) == "fpf" && AccountCurrent())
                    {
                        string DialogCaption, DialogMessage;
                        if (_Project != null && !string.IsNullOrEmpty(_Project.ProjectName))
                        {
                            DialogCaption = "Save Project";
                            DialogMessage = "Do you want to save your project?";
                        }
                        else
                        {
                            DialogCaption = "Save Translation";
                            DialogMessage = "Do you want to save your translation?";
                        }
                        MessageBoxButtons Buttons = MessageBoxButtons.YesNoCancel;

                        if (_Documents.Count > 0 && _Documents[_curDoc].Segments.Count > 0)
                        {
                            DialogResult result = ShowMessageBox(DialogMessage, DialogCaption, Buttons, MessageBoxIcon.Question);
                            if (result == DialogResult.Yes && DialogCaption.Contains("Project"))
                            {
                                SaveProject();
                                if (!CloseAllDocuments())
                                {
                                    LoadProject(sender.ToString());
                                }
                            }
                            else if (result == DialogResult.Yes && DialogCaption.Contains("Translation"))
                            {
                                if (_Documents[_curDoc].FullPath != null && _Documents[_curDoc].FullPath != "")
                                {
                                    SaveDocument(_Documents[_curDoc], _Documents[_curDoc].FullPath, false);
                                    AddToRecent(_Documents[_curDoc].FullPath);
                                }
                                else
                                    SaveDocument(_Documents[_curDoc], "", true);

                                if (!CloseAllDocuments())
                                {
                                    LoadProject(sender.ToString());
                                }
                            }
                            else if (result == DialogResult.No)
                            {
                                if (!CloseAllDocuments())
                                {
                                    LoadProject(sender.ToString());
                                }
                            }
                        }
                        else
                        {
                            LoadProject(sender.ToString());
                        }


                        // Buttons and menus are hidden and then shown again after the project
                        // branch, whatever the prompt answer was.
                        HideButtonsAndMenus();

                        ShowButtonsAndMenus();
                    }

                }
            }
            catch (Exception ex)
            {
                // Matches the text "OutOfMemory" anywhere in the exception. Other failures get a
                // generic message and are not reported.
                if(ex.ToString().Contains("OutOfMemory"))
                    ShowMessageBox("Your system does not have enough memory to open this file.", "Insufficient Memory", MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    ShowMessageBox("An unknown error ocurred while trying to open this file.", "File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// The grid window is modeless, so TranslationFormatInitFromSource runs right after it
        /// opens, not after it closes.
        /// </summary>
        private void textGridViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_Documents[_curDoc].Segments.Count > 0)
            {              
                TextGridView gView = new TextGridView(this);
                gView.Show(this);
                TranslationFormatInitFromSource();
            }
        }

        /// <summary>
        /// Fills in every untranslated segment whose source the _notAllNums pattern does not match.
        /// Its source text is copied as its translation.
        /// </summary>
        private void numbersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_Documents.Count > 0 && _Documents[_curDoc].Segments.Count > 0)
            {
                // A hidden rich text box turns the selected plain text into RTF for
                // UpdateTranslation.
                WSTRichTextBox wbSelectionBox = new WSTRichTextBox();
                wbSelectionBox.Visible = false;

                for (int i = 0; i < _Documents[_curDoc].Segments.Count; i++)
                {
                    if (!FluencyRegEx._notAllNums.IsMatch(_Documents[_curDoc].Segments[i].Source) && _Documents[_curDoc].Segments[i].Target == "")
                    {
                        // The segment's range from Start to Start + Length is selected in the
                        // source box, and its text is then used as the new target.
                        WrtbSource.SelectTerText(_Documents[_curDoc].Segments[i].Start, -1, _Documents[_curDoc].Segments[i].Start + _Documents[_curDoc].Segments[i].Length, -1, false);
                        wbSelectionBox.Text = WrtbSource.SelectedText;

                        List<int> repeats = _Documents[_curDoc].Segments.UpdateTranslation(WrtbSource.SelectedText, wbSelectionBox.Rtf, rtbComments.Rtf, WrtbTargetPreview.Text, i, _Documents[_curDoc].TarLocale);

                        // The repeats list includes the segment itself, so 3 entries means 2
                        // repetitions, as the message shows. During collaboration the question is
                        // skipped and all repetitions are updated. With 1 entry only this segment
                        // is refreshed; with 0 entries nothing is refreshed.
                        if (repeats.Count > 1)
                        {
                            if (chkCollaborate.Checked || MessageBox.Show(Form.ActiveForm ?? this, "Fluency has found " + (repeats.Count - 1) + " source segment repetitions in this document.\nWould you like to update the corresponding translations?", "Repetitions", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                _Documents[_curDoc].Segments.CheckOtherSentences(wbSelectionBox.Rtf, i, _Documents[_curDoc].TarLocale, WrtbSource.SelectedText, true);

                                for (int j = 0; j < repeats.Count; j++)
                                    UpdateTargetPreview(repeats[j]);
                            }
                            else
                            {
                                UpdateTargetPreview(i);
                            }
                        }
                        else if (repeats.Count > 0)
                        {
                           UpdateTargetPreview(i);
                        }

                       
                       
                        // The selection is cleared before the next segment is handled.
                        WrtbSource.DeselectTerText(false);
                    }
                }

                WrtbTargetPreview.Refresh();

                try
                {
                    // The current segment's target is loaded into the single-segment editor. An
                    // error, such as an invalid current index, is ignored.
                    WrtbSCTarget.Rtf = _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Target;
                }
                catch
                {
                }
                
            }
        }

        /// <summary>
        /// Copies tag codes from each source into its target. First the editor's current segment is
        /// committed, with the same repetition handling as the numbers command.
        /// </summary>
        private void tagsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_Documents[_curDoc].Segments.Count > 0)
            {
                List<int> repeats = _Documents[_curDoc].Segments.UpdateTranslation(WrtbSCTarget.Text, WrtbSCTarget.Rtf, rtbComments.Rtf, WrtbTargetPreview.Text, _Documents[_curDoc].Segments._sentenceCurr, _Documents[_curDoc].TarLocale);

                if (repeats.Count > 1)
                {
                    if (chkCollaborate.Checked || MessageBox.Show(Form.ActiveForm ?? this, "Fluency has found " + (repeats.Count - 1) + " source segment repetitions in this document.\nWould you like to update the corresponding translations?", "Repetitions", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        _Documents[_curDoc].Segments.CheckOtherSentences(WrtbSCTarget.Rtf, _Documents[_curDoc].Segments._sentenceCurr, _Documents[_curDoc].TarLocale, WrtbSCTarget.Text, true);

                        for (int j = 0; j < repeats.Count; j++)
                            UpdateTargetPreview(repeats[j]);
                    }
                    else
                    {
                        UpdateTargetPreview(_Documents[_curDoc].Segments._sentenceCurr);
                    }
                }
                else if (repeats.Count > 0)
                {
                   UpdateTargetPreview(_Documents[_curDoc].Segments._sentenceCurr);
                }

                bool success = false;

                for (int i = 0; i < _Documents[_curDoc].Segments.Count; i++)
                {
                    try
                    {
                        // Every tag in the source that is not already in the target is appended to
                        // it. The trailing " }" closes the RTF group after the footer has been
                        // stripped.
                        MatchCollection matches = FluencyRegEx._regexTagCodesAll.Matches(_Documents[_curDoc].Segments.GetSourceString(i));
                        foreach (Match m in matches)
                        {
                            // success is set for any tag found in a source, even when it was
                            // already present, so "Tags have been copied" can appear with nothing
                            // appended.
                            success = true;
                            if (!_Documents[_curDoc].Segments[i].Target.Contains(m.Value))
                            {
                                // An empty target on the current segment starts from the editor's
                                // RTF without its footer. An empty target on any other segment
                                // gets the editor's header and leading formatting tags, with no
                                // text. A non-empty target is extended from its own RTF.
                                if (_Documents[_curDoc].Segments[i].Target == "" && i == _Documents[_curDoc].Segments._sentenceCurr)
                                    _Documents[_curDoc].Segments[i].Target = Rtf.StripRTFFooter(WrtbSCTarget.Rtf) + m.Value + " }";
                                else if (_Documents[_curDoc].Segments[i].Target == "" && i != _Documents[_curDoc].Segments._sentenceCurr)
                                    _Documents[_curDoc].Segments[i].Target = Rtf.GetRTFHeader(WrtbSCTarget.Rtf) + Rtf.GetInitialFormattingTags(Rtf.StripRTFHeaderFooter(WrtbSCTarget.Rtf), false, false) + m.Value + " }";
                                else
                                    _Documents[_curDoc].Segments[i].Target = Rtf.StripRTFFooter(_Documents[_curDoc].Segments[i].Target) + m.Value + " }";
                            }
                        }
                    }
                    catch { }

                   
                }
                // The sentence highlight and target formatting are refreshed once after all
                // segments are changed.
                UpdateSentenceHighlight();
                TranslationFormatInitFromSource();

                if (success)
                    ShowMessageBox("Tags have been copied", "Status", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    ShowMessageBox("No tags to copy", "Status", MessageBoxButtons.OK, MessageBoxIcon.Information);
                
                
            }
        }

        private void fileProfileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the project profile window modelessly, working on the source box.
            ProjectProfile pp = new ProjectProfile(this, WrtbSource, _enterpriseSettings, _fsRes);
            pp.Show(this);
        }

        private void manageTMsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only the manager's constructor runs here. Its pair label is built as "Language ->
            // Language" from the source and target locales, each with a capital first letter.
            ManageTM manage_tm = new ManageTM(
                this,
                LanguageConversion.AddCapToFirstLetter(
                    LanguageConversion.GetLanguageFromLocale(_Documents[_curDoc].SrcLocale))
                    + " -> " +
                LanguageConversion.AddCapToFirstLetter(
                    LanguageConversion.GetLanguageFromLocale(_Documents[_curDoc].TarLocale)),
                _enterpriseSettings,
                _fsRes);
        }

        private void manageTerminologyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ManageTerm manage_term = new ManageTerm(
                this,
                LanguageConversion.AddCapToFirstLetter(
                    LanguageConversion.GetLanguageFromLocale(_Documents[_curDoc].SrcLocale))
                    + " -> " +
                LanguageConversion.AddCapToFirstLetter(
                    LanguageConversion.GetLanguageFromLocale(_Documents[_curDoc].TarLocale)),
                _enterpriseSettings,
                _terminologyTable,
                _fsRes);

            // Terminology is reloaded right after the manager's constructor returns, and only when
            // the document has segments.
            if (_Documents[_curDoc].Segments.Count > 0)
                GetUserTerminology();
        }

        private void clearTerminologyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Runs only when segments exist and the source RTF is not empty. It clears both
            // term-tracking lists, resets the whole source background to white, removes term
            // selections and redraws the sentence highlight.
            if (_Documents[_curDoc].Segments != null && _Documents[_curDoc].SrcRtf != "")
            {
                _Documents[_curDoc].TrackTerms.Clear();
                _Documents[_curDoc].TrackTrans.Clear();
                WrtbSource.SelectAll();
                WrtbSource.SelectionBackColor = Color.White;
                WrtbSource.DeselectTerText(true);
                UpdateSentenceHighlight();
            }
        }
        private void alignPreviousTranslationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Alignment is blocked during collaboration; otherwise its settings window opens
            // modelessly.
            if (chkCollaborate.Checked)
            {
                ShowMessageBox("This option is not available while collaborating.", "Not Available While Collaborating", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            AlignSettings alignSettings = new AlignSettings(this, _enterpriseSettings, _fsRes);
            alignSettings.Show(this);
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Exit delegates all save checks and closing to CheckSaveOnClose.
            CheckSaveOnClose();
        }

        private void keyboardShortcutsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The shortcuts window is modeless and owned by the main form.
            KeyboardShortcuts keySC = new KeyboardShortcuts(this);
            keySC.Show(this);
        }

        private void enforcePersonalTerminologyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clicking only persists the configuration through SaveConfig; the option itself is
            // read elsewhere.
            SaveConfig();
        }
    }
}
