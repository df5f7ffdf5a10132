using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Threading;
using LateBindingApi.Core;
using System.IO;
using Converters;
using System.Drawing.Imaging;
using tern.Logging;
using tern.Utility;
using System.Net.NetworkInformation;
using FluencyCore;
using System.Web.Services.Protocols;
using System.Security.Principal;
using Microsoft.Win32;
using TERNLanguages;
using System.Deployment.Application;
using WordApi = NetOffice.WordApi;
using PowerPointApi = NetOffice.PowerPointApi;
using ExcelApi = NetOffice.ExcelApi;
using System.Reflection;
using XMLMessaging;
using System.Security.Cryptography;
using System.Security.AccessControl;
using System.Speech.Synthesis;
using System.Speech.Recognition;
using System.Management;
using System.Data.Common;
using NHunspell;
using ThreadingTimer = System.Threading.Timer;
using OfficeApi = NetOffice.OfficeApi;
using Tern;
using Interop = NetOffice.ExcelApi;
using ExcelInterop = NetOffice.ExcelApi;


namespace Fluency
{
    public partial class Form1 : Form, IDualDocSerchable
    {
        private void ExportPortableObject(string fileName, Document saveDoc)
        {
            string header = FluencyRegEx.poCommentBlock.Match(saveDoc.FileHeader).Value;
            string starterText = FluencyRegEx.poCommentBlock.Replace(saveDoc.FileHeader, "").Replace("\r", "");
            string[] newLines = starterText.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            // Text goes between quotes with the escapes that the import reads.
            Func<string, string> escape = text => text.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n").Replace("\r", "\\r").Replace("\t", "\\t");
            for (int i = 0; i < newLines.Length; i++)
            {
                newLines[i] = "\"" + escape(newLines[i]) + "\\n\"\n";
            }

            StringBuilder output = new StringBuilder();
            output.AppendLine(header + "msgid \"\"\nmsgstr \"\"\n" + string.Concat(newLines) + "\n");

            using (var temp = new RichTextBox())
            using (var loader = new LoadStatus("Exporting .po...", saveDoc.Segments.Count, 0))
            {
                loader.Show();
                for (int i = 0; i < saveDoc.Segments.Count; i++)
                {
                    loader.UpdateProgressBar(i);
                    if (saveDoc.HeaderIntList[i] < 0)
                    {
                        var seg = saveDoc[i];
                        // The fuzzy flag goes before the notes, which may end with a msgctxt line.
                        if (seg.Unfinished)
                            output.AppendLine("#, fuzzy");
                        try { temp.Rtf = seg.notes; }
                        catch { temp.Text = seg.notes; }
                        output.AppendLine(temp.Text.Trim());
                        output.AppendLine("msgid \"" + escape(seg.Source) + "\"");
                        try { temp.Rtf = seg.Target; }
                        catch { temp.Text = seg.Target; }
                        output.AppendLine("msgstr \"" + escape(temp.Text) + "\"\n");
                    }
                    else
                    {
                        var comments = new List<string>();
                        var sources = new StringSet(2);
                        var targets = new List<string>();
                        bool unfinished = false;
                        for (int j = i; j < saveDoc.Segments.Count; j++)
                        {
                            if (j != i && saveDoc.HeaderIntList[j] < 0)
                                break;
                            try { temp.Rtf = saveDoc[j].notes; }
                            catch { temp.Text = saveDoc[j].notes; }
                            foreach (var comment in temp.Text.Split(new char[] { '\n' }))
                                if (!comments.Contains(comment))
                                    comments.Add(comment);
                            if (i == j)
                                sources[0] = saveDoc[j].Source;
                            else
                                sources[1] = saveDoc[j].Source;
                            try { temp.Rtf = saveDoc[j].Target; }
                            catch { temp.Text = saveDoc[j].Target; }
                            targets.Add(temp.Text);
                            if (saveDoc[j].Unfinished)
                                unfinished = true;
                        }
                        if (unfinished)
                            output.AppendLine("#, fuzzy");
                        output.AppendLine(string.Join("\n", comments.ToArray()));
                        output.AppendLine(string.Format("msgid \"{0}\"", escape(sources[0])));
                        output.AppendLine(string.Format("msgid_plural \"{0}\"", escape(sources[1])));
                        for (int j = 0; j < targets.Count; j++)
                            output.AppendLine(string.Format("msgstr[{0}] \"{1}\"", j, escape(targets[j])));
                        output.AppendLine();
                        i += targets.Count - 1;
                    }
                }
            }

            File.WriteAllText(fileName, output.ToString(), new UTF8Encoding(false));
        }

        private void trackChangesToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void documentStatisticsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UpdateStats(true);
        }

        private void chkCollaborate_CheckedChanged(object sender, EventArgs e)
        {
            if (chkCollaborate.Checked && _chatConnected)
            {
                if (_Documents.Count > 1)
                {
                    ShowMessageBox("Synchronization will only work with one file loaded. Please close your other documents before conintuing via the Window menu.", "Too Many Documents Open", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    saveTranslationAsToolStripMenuItem.Enabled = false;
                    editAndSaveAsToolStripMenuItem.Enabled = false;
                    saveFluencyDocumentToolStripMenuItem.Enabled = false;
                    importRTFTableToolStripMenuItem.Enabled = false;
                    exportFileAsRTFTableToolStripMenuItem.Enabled = false;

                    Collaboration collab;

                    if (_Documents[_curDoc] != null && _Documents[_curDoc].Segments != null &&
                        _Documents[_curDoc].Segments.Count > 0)
                    {
                        if (ShowMessageBox("Would you like to request a group document from the master translator?", "Begin Collaboration", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            _isCollaborationMaster = false;
                            rdbMasterTranslator.Checked = false;
                            collab = new Collaboration();
                            collab.OperationType = Collaboration.Operation.REQUEST_DOC;
                            collab.Username = txtChatUser.Text;
                            SendCollaboration(collab);
                        }
                        else
                        {
                            TryCollaboration();
                        }

                    }
                    else
                    {
                        if (ShowMessageBox("Would you like to request a group document from the master translator?", "Load Group Document", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            _isCollaborationMaster = false;
                            rdbMasterTranslator.Checked = false;
                            collab = new Collaboration();
                            collab.OperationType = Collaboration.Operation.REQUEST_DOC;
                            collab.Username = txtChatUser.Text;
                            SendCollaboration(collab);
                        }
                    }
                } //end else
            }
            else if (chkCollaborate.Checked)
            {
                ShowMessageBox("Please provide the username, select a room, and click on \"Connect\" first.", "Not Connected", MessageBoxButtons.OK, MessageBoxIcon.Error);
                chkCollaborate.Checked = false;
            }
            else if (_chatConnected)
            {
                collaborationBackgroundWorker.CancelAsync();
                _isCollaborationMaster = false;
                rdbMasterTranslator.Checked = false;
                SendChatMessage("is no longer collaborating.");

                ShowMessageBox("You are no longer collaborating with the other translators.", "Stop Collaboration", MessageBoxButtons.OK, MessageBoxIcon.Information);
                //Enable Save options to continue.
                saveTranslationAsToolStripMenuItem.Enabled = true;
                editAndSaveAsToolStripMenuItem.Enabled = true;
                saveFluencyDocumentToolStripMenuItem.Enabled = true;
                importRTFTableToolStripMenuItem.Enabled = true;
                exportFileAsRTFTableToolStripMenuItem.Enabled = true;
            }
        }

        private void toolStripMenuItemTerminologySettings_Click(object sender, EventArgs e) {
            if (_enterpriseSettings == null)
                _enterpriseSettings = new Enterprise();
            if (_fsRes == null)
                _fsRes = new FluencyServer(_enterpriseSettings, _registered);
            ShowWindowDialog(new Preferences(this, _enterpriseSettings, _fsRes, _registered, true));
            ApplyPreferenceChanges();
        }

        private void toolStripMenuTranslationMemoryPreferences_Click(object sender, EventArgs e)
        {
            ShowWindowDialog(new Preferences(this, _enterpriseSettings, _fsRes, _registered, true));
            ApplyPreferenceChanges();
        }

        private void projectFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_Project != null && CheckCollaboration())
            {
                SetTransparency(true);
                ProjectStatistics ps = new ProjectStatistics(_Project.Stats, this, _Project.ProjectName);
                ps.ShowDialog(this);
                SetTransparency(false);
                if (ps.openFilenames != null && ps.openFilenames.Count > 0)
                {
                    ProjectFilesOpen(ps.openFilenames);
                }
                SaveProject();
            }
        }

        private void importRTFTableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (chkCollaborate.Checked) ShowMessageBox("This option is not available while collaborating.", "Not Available While Collaborating", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            else
            {
                ImportWorkFile();
            }
        }

        private void exportFileAsRTFTableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ExportWorkFile();
        }

        private void mergeFTFDocumentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (chkCollaborate.Checked) ShowMessageBox("This option is not available while collaborating.", "Not Available While Collaborating", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        private void setResourcesFontToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                FontDialog fd = new FontDialog();
                if (fd.ShowDialog(this) == DialogResult.OK)
                {
                    _curFont = fd.Font;
                    SetResourceFont();
                }
            }
            catch { }
        }

        private void clearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_Documents != null && _Documents.Count > 0 && CheckCollaboration())
            {
                WSTRichTextBox temp = new WSTRichTextBox();

                temp.Visible = false;
                int count = 0;
                for (int s = 0; s < _Documents[_curDoc].Segments.Count; s++)
                {

                    try
                    {
                        temp.Rtf = _Documents[_curDoc].Segments[s].Target;
                    }
                    catch
                    {
                        temp.Text = _Documents[_curDoc].Segments[s].Target;
                    }

                    if (temp.Text.Trim() == _Documents[_curDoc].Segments[s].Source.Trim())
                    {
                        _Documents[_curDoc].Segments[s].Target = "";
                        _Documents[_curDoc].Segments[s].targetCount = 0;
                        count++;

                    }
                    UpdateTargetPreview(s);
                }
                ShowMessageBox(count + " segments cleaned", "Cleaned Segments", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
        }

        private void simpleEditProofreadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (chkCollaborate.Checked) ShowMessageBox("This option is not available while collaborating.", "Not Available While Collaborating", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            else
            {
                SimpleEditSettings editSettings = new SimpleEditSettings(this, _enterpriseSettings, _fsRes);

                editSettings.Show(this);
            }

        }

        private void updateNotesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetTransparency(true);
            ShowUpdateNotes();
            SetTransparency(false);
        }

        private void highlightAllPersonalTerminologyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_highlightTerminology)
            {
                UpdateTrackedTerms();
            }
            else
            {
                clearTerminologyToolStripMenuItem_Click(sender, e);
            }

        }

        private void desktopLaptopSynchronizationWizardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MemoryCleanup();
            SyncWizard sw = new SyncWizard(this, _enterpriseSettings, _fsRes);
            sw.Show(this);
        }


        private void generateQualityAssuranceReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_Documents[_curDoc].Segments != null && _Documents[_curDoc].Segments.Count > 0)
            {
                QAView qav = new QAView(this, _Documents, _enterpriseSettings, _fsRes);
                qav.Show(this);
            }
            else
            {
                ShowMessageBox("Please open a document first", "Notice", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void toolStripButtonAddTermToDB_Click(object sender, EventArgs e) {
            SetTransparency(true);
            AddTermTrackTerm(WrtbSource.SelectedText, WrtbSCTarget.SelectedText);
            SetTransparency(false);
        }

        private void enforceTrackedTermsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveConfig();
        }

        private void checkForFluencyUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (_chkUpdates && !_disableInternet)
                {
                    string title = "Fluency Updates";
                    string text = "Fluency will now check for updates and install them.\nIf updates are found, Fluency will need to close in order to install them.\n\nDo you want to continue?";
                    MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                    DialogResult result = ShowMessageBox(text, title, buttons, MessageBoxIcon.Information);
                    if (result == DialogResult.Yes)
                    {
                        string[] versionNumber = System.Windows.Forms.Application.ProductVersion.Split(Convert.ToChar("."));
                        if (_updater != null && _updater.Visible)
                            _updater.WindowState = FormWindowState.Normal;
                        else
                        {
                            _updater = new FluencyUpdateDownloader(this, versionNumber, true);
                        }
                    }
                }
                else
                {
                    ShowMessageBox("Updates or Internet access have been disabled in Preferences", "Updates blocked", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch { }
        }

        private void sourceBackgroundColorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ColorDialog fd = new ColorDialog();

            if (!(fd.ShowDialog(this) == DialogResult.Cancel))
            {
                WrtbSource.BackColor = fd.Color;
                WrtbTargetPreview.BackColor = fd.Color;
            }
        }

        private void showProjectStatisticsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_Project != null && _Project.ProjectName != null && _Project.ProjectName != "" && _Project.Stats != null && _Project.Stats.Count > 0)
            {
                SetTransparency(true);
                ProjectStatistics ps = new ProjectStatistics(_Project.Stats, this, _Project.ProjectName);
                ps.ShowDialog(this);
                SetTransparency(false);
                if (ps.openFilenames != null && ps.openFilenames.Count > 0)
                    ProjectFilesOpen(ps.openFilenames);
            }
            else if (_Project != null && _Project.ProjectName != null && _Project.ProjectName != "")
            {
                ShowMessageBox("You must begin translation for statistics to display.", "Tip", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                ShowMessageBox("You are currently not working with a project.\n\nUse File > New > Fluency Project to create a project", "Tip", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void segmentFilterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetTransparency(true);
            SegmentFilter f = new SegmentFilter(_Documents[_curDoc].Segments._filtered);
            f.ShowDialog(this);
            SetTransparency(false);
            _Documents[_curDoc].Segments._filtered = f.filter;
            f.Dispose();
        }

        private void sourceTargetPageModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WrtbSource.Command = 744;
            WrtbTargetPreview.Command = 744;
            SaveConfig();
        }

        private void editAutoTextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetTransparency(true);
            EditAutoText h = new EditAutoText(this);
            h.ShowDialog(this);
            SetTransparency(false);
        }

        private void addSpellcheckDictionaryToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Copies the spellcheck dictionaries from the .backup file and puts them into the active dictionary directory.
        /// </summary>
        public void resetDefaultToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ShowMessageBox("This will erase all the terms you have added to the spellcheck dictionary. Do you want to proceed?", "Reset Spellcheck", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                string thePath = "";
                string data = "SpellCheck\\data\\";
                DirectoryInfo dir = null;

                try
                {
                    string appDataPath = ApplicationDeployment.CurrentDeployment.DataDirectory;
                    thePath = appDataPath + "\\" + data;
                    dir = new DirectoryInfo(thePath);
                }
                catch (InvalidDeploymentException)
                {

                }

                if (dir == null || !dir.Exists)
                {
                    var assemblyFolder = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                    thePath = assemblyFolder + "\\" + data;
                    dir = new DirectoryInfo(thePath);

                    if (!dir.Exists)
                    {
                        throw new Exception("Path does not exist: " + thePath);
                    }
                }

                FileInfo fi;
                foreach (var file in dir.GetFiles())
                {
                    fi = file;
                    if (fi.FullName.Contains(".backup"))
                    {
                        File.Copy(fi.FullName, fi.FullName.Substring(0, fi.FullName.IndexOf(".backup")), true);
                    }
                }
            }
        }

        private void ddlZoom3_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int temp;
                if (Int32.TryParse(ddlzoomTargetPreview.Text.ToString().Replace("%", ""), out temp))
                {
                    WrtbTargetPreview.TerSetZoom(temp);
                }
            }
        }

        private void ddlZoom4_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int temp;
                if (Int32.TryParse(ddlzoomTarget.Text.ToString().Replace("%", ""), out temp))
                {
                    WrtbSCTarget.TerSetZoom(temp);
                }
            }
        }

        private void ddlZoomResource_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int temp = 10;
                float fontSize = temp;
                if (Int32.TryParse(ddlZoomResource.Text.ToString().Replace("%", ""), out temp))
                {
                    switch (temp)
                    {
                        case 500:
                            fontSize = 40;
                            break;
                        case 400:
                            fontSize = 30;
                            break;
                        case 300:
                            fontSize = 25;
                            break;
                        case 200:
                            fontSize = 20;
                            break;
                        case 150:
                            fontSize = 15;
                            break;
                        case 125:
                            fontSize = 13;
                            break;
                        case 100:
                            fontSize = 10;
                            break;
                        case 90:
                            fontSize = 9;
                            break;
                        case 85:
                            fontSize = 8.5f;
                            break;
                        case 75:
                            fontSize = 7.5f;
                            break;
                        case 50:
                        case 25:
                        case 10:
                            fontSize = 5;
                            break;
                    }
                    Font newFont = new Font(_curFont.FontFamily, fontSize, _curFont.Style);
                    _curFont = newFont;
                }
                SetResourceFont();

            }
        }

        private void ddlZoom2_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int temp;
                if (Int32.TryParse(ddlZoomAll.Text.ToString().Replace("%", ""), out temp))
                {
                    WrtbSource.TerSetZoom(temp);
                    WrtbTargetPreview.TerSetZoom(temp);
                    WrtbSCTarget.TerSetZoom(temp);
                }
            }
        }

        private void ddlZoom_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int temp;
                if (Int32.TryParse(ddlZoomSource.Text.ToString().Replace("%", ""), out temp))
                {
                    WrtbSource.TerSetZoom(temp);
                }
            }
        }

        private void editSourceTextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (chkCollaborate.Checked) ShowMessageBox("This option is not available while collaborating.", "Not Available While Collaborating", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            else
            {
                if (!_Documents[_curDoc].DisableFlexibility)
                {
                    _Documents[_curDoc].fileSaved = false;
                    _editSource = true;
                    EnableUndo();
                    if (_showTips)
                    {
                        ShowMessageBox("Please only edit text in the active segment within the Source Text window.\n\nClick on the End Editing Source button in the main toolbar when done to resume document translation.\n\nPlease do not edit outside of the active segment.", "Tip", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    WrtbSource.ReadOnly = false;
                    WrtbSource.Focus();
                    stopSourceEditToolStripButton.Visible = true;
                    BTtoolStripSeparator.Visible = true;

                }
                else
                {
                    ShowMessageBox("This function is not available for this file type", "Notice", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private void targetPreviewFontToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_Documents.Count > 0 && _Documents[_curDoc].Segments.Count > 0 && CheckCollaboration())
            {

                if (ShowMessageBox("Do you want to revert to the original formatting?", "Preview Revert", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    _Documents[_curDoc].TargetGenerated = false;
                    TranslationFormatInitFromSource();
                }
            }
        }

        private void addCommentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WrtbTargetPreview.TerApplyComment(true, _creationID, "", "", false);
        }

        #region Context Menus
        private void contextMenuSource_Opening(object sender, CancelEventArgs e)
        {
            if ((sender as ContextMenuStrip).SourceControl.Name != "wrtbSource")
            {
                if (contextMenuSource.Items.Count > 8)
                {
                    try
                    {
                        contextMenuSource.Items.RemoveAt(contextMenuSource.Items.Count - 1);
                    }
                    catch { }
                }
            }
            else
            {
                contextMenuSource.Items.Add(dock1);

                try
                {
                    var fontIndex = WrtbSource.TerGetEffectiveFont();
                    string fontName;
                    int fontSize, fontColor;
                    WrtbSource.GetFontInfo(fontIndex, out fontName, out fontSize, out fontColor);
                    FontStyle style = FontStyle.Regular;
                    int fontBold = fontColor & 2; if (fontBold != 0) style = FontStyle.Bold;
                    int fontUnderl = fontColor & 1; if (fontUnderl != 0) style |= FontStyle.Underline;
                    int fontItal = fontColor & 4; if (fontItal != 0) style |= FontStyle.Italic;
                    int fontStrike = fontColor & 8; if (fontStrike != 0) style |= FontStyle.Strikeout;
                    var thefont = new Font(fontName, (float)fontSize, style);
                    viewFontToolStripMenuItem.Text = "Font: " + fontName.ToString() + " | " + style.ToString() + " | " + fontSize.ToString();
                }
                catch { }
            }
        }

        private void contextMenuTarget_Opening(object sender, CancelEventArgs e)
        {
            WrtbSCTarget.BeginUpdate();
            if (WrtbSCTarget.SelectedText.Trim() == "")
            {
                int pos = WrtbSCTarget.GetCharIndexFromPosition(WrtbSCTarget.PointToClient(MousePosition));
                int origStart = 0, origLength = 0;
                bool unselectNeeded = false;

                if (pos < WrtbSCTarget.SelectionStart || pos > WrtbSCTarget.SelectionStart + WrtbSCTarget.SelectionLength)
                {
                    WrtbSCTarget.SelectionStart = pos;
                    WrtbSCTarget.SelectionLength = 1;
                    unselectNeeded = true;
                }
                else
                {
                    origStart = WrtbSCTarget.SelectionStart;
                    origLength = WrtbSCTarget.SelectionLength;
                    WrtbSCTarget.SelectionStart = pos;
                    WrtbSCTarget.SelectionLength = 1;
                }


                if (WrtbSCTarget.SelectionUnderlineStyle != 0 && WrtbSCTarget.SelectionUnderlineStyle != WSTRichTextBoxSpellCheck.UnderlineStyle.None)
                {
                    while (contextMenuTarget.Items.Count > 11)
                    {
                        contextMenuTarget.Items.RemoveAt(11);
                    }
                    GetSpellSuggestions();
                }
                else
                {
                    while (contextMenuTarget.Items.Count > 11)
                    {
                        contextMenuTarget.Items.RemoveAt(11);
                    }
                    GetThesaurusSuggestions();
                }
                if (unselectNeeded)
                {
                    WrtbSCTarget.SelectionLength = 0;
                }
                else
                {
                    WrtbSCTarget.SelectionStart = origStart;
                    WrtbSCTarget.SelectionLength = origLength;
                }
            }
            else
            {
                while (contextMenuTarget.Items.Count > 11)
                {
                    contextMenuTarget.Items.RemoveAt(11);
                }
            }

            WrtbSCTarget.EndUpdate();


        }

        private void contextTargetPreview_Opening(object sender, CancelEventArgs e)
        {
            if ((sender as ContextMenuStrip).SourceControl.Name != "wrtbTargetPreview")
            {
                if (contextMenuTargetPreview.Items.Count > 6)
                {
                    try
                    {
                        contextMenuTargetPreview.Items.RemoveAt(contextMenuTargetPreview.Items.Count - 1);
                    }
                    catch { }
                }
            }
            else
            {
                contextMenuTargetPreview.Items.Add(dock3);
            }
        }

        private void contextMenuResources_Opening(object sender, CancelEventArgs e)
        {
        }

        private void contextTPCopy_Click(object sender, EventArgs e)
        {
            Copy(sender, e);
        }

        private void contextTPAddAutoText_Click(object sender, EventArgs e)
        {
            AddToAutoText(sender, e);
        }

        private void contextTPFont_Click(object sender, EventArgs e)
        {
            if (_Documents.Count != 0 && _Documents[_curDoc].Segments.Count > 0 && CheckCollaboration())
            {
                try
                {
                    WrtbTargetPreview.ReadOnly = false;
                    FontDialog f = new FontDialog();
                    var fontIndex = WrtbTargetPreview.TerGetEffectiveFont();
                    string fontName;
                    int fontSize, fontColor;
                    WrtbTargetPreview.GetFontInfo(fontIndex, out fontName, out fontSize, out fontColor);
                    FontStyle style = FontStyle.Regular;
                    int fontBold = fontColor & 2; if (fontBold != 0) style = FontStyle.Bold;
                    int fontUnderl = fontColor & 1; if (fontUnderl != 0) style |= FontStyle.Underline;
                    int fontItal = fontColor & 4; if (fontItal != 0) style |= FontStyle.Italic;
                    int fontStrike = fontColor & 8; if (fontStrike != 0) style |= FontStyle.Strikeout;
                    var thefont = new Font(fontName, (float)fontSize, style);
                    f.Font = thefont;
                    f.ShowDialog(this);
                    if (fontName != f.Font.Name)
                        WrtbTargetPreview.SetTerFont(f.Font.Name, true);
                    if (f.Font.Size != fontSize)
                        WrtbTargetPreview.SetTerPointSize((int)f.Font.Size, true);
                    if ((int)f.Font.Style != fontColor)
                    {
                        var origStyle = fontColor;
                        var bold = (f.Font.Style & FontStyle.Bold) == 0 ? false : true;
                        WrtbTargetPreview.SetTerCharStyle(2, bold, false);
                        var uline = (f.Font.Style & FontStyle.Underline) == 0 ? false : true;
                        WrtbTargetPreview.SetTerCharStyle(1, uline, false);
                        var italic = (f.Font.Style & FontStyle.Italic) == 0 ? false : true;
                        WrtbTargetPreview.SetTerCharStyle(4, italic, false);
                        var strike = (f.Font.Style & FontStyle.Strikeout) == 0 ? false : true;
                        WrtbTargetPreview.SetTerCharStyle(8, strike, true);

                    }
                    WrtbTargetPreview.ReadOnly = true;
                    _Documents[_curDoc].TarRtf = WrtbTargetPreview.Rtf;
                    WrtbTargetPreview.Refresh();
                }
                catch (Exception ex)
                {
                    if (ex.ToString().ToLower().Contains("truetype"))
                    {
                        ShowMessageBox("Only True type fonts are supported in this window.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }

        }
        #endregion
    }
}
