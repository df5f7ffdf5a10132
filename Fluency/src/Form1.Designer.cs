using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Resources;
using System.Speech.Recognition;
using System.Speech.Synthesis;
using System.Web;
using System.Windows.Forms;
using BCL.EasyConverterLib.Interop;
using BSI.ExcelAPI;
using BSI.PowerPointAPI;
using BSI.WordAPI;
using Fluency.BaseClasses;
using Fluency.Context;
using Microsoft.Office.Interop.Word;
using Microsoft.WindowsAPICodePack.Dialogs;
using SQLite_methods;
using WSLanguages;
using tern.Response;
using System.Xml;
using System.Runtime.ExceptionServices;
using Wordnik;
using ICSharpCode.SharpZipLib.Zip;
using OfficialOrganizationCalculator;
using System.Speech.Synthesis;
using System.Speech.Recognition;
using ResourceDownload;
using Nuance.OmniPage.CSDK.Objects;
using ActiveBatchProcessing;
using FileAssociations;
using PowerPointAPI;

namespace Fluency
{
     public partial class Form1 : Form, IDualDocSerchable
    {
        #region InitializeComponentPart2 
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.contextTPChangeTextColor.Click += new System.EventHandler(this.contextTPChangeTextColor_Click);
            this.contextTPTextBKcolor.Name = "contextTPTextBKcolor";
            this.contextTPTextBKcolor.Size = new System.Drawing.Size(248, 22);
            this.contextTPTextBKcolor.Text = "Change Text Background Color...";
            this.contextTPTextBKcolor.Click += new System.EventHandler(this.contextTPTextBKcolor_Click);
            this.toolStripSeparator43.Name = "toolStripSeparator43";
            this.toolStripSeparator43.Size = new System.Drawing.Size(245, 6);
            // 
            // dock3
            // 
            this.dock3.Name = "dock3";
            this.dock3.Size = new System.Drawing.Size(248, 22);
            this.dock3.Text = "Undock";
            this.dock3.Click += new System.EventHandler(this.dockTP_Click);
            // 
            // contextTMCopy
            // 
            this.contextTMCopy.Name = "contextTMCopy";
            this.contextTMCopy.Size = new System.Drawing.Size(205, 22);
            this.contextTMCopy.Text = "Copy     (Ctrl + C)";
            this.contextTMCopy.Click += new System.EventHandler(this.contextTMCopy_Click);
            // 
            // toolStripSeparator28
            // 
            this.toolStripSeparator28.Name = "toolStripSeparator28";
            this.toolStripSeparator28.Size = new System.Drawing.Size(202, 6);
            // 
            // contextTMAddTerm
            // 
            this.contextTMAddTerm.Name = "contextTMAddTerm";
            this.contextTMAddTerm.Size = new System.Drawing.Size(205, 22);
            this.contextTMAddTerm.Text = "Add Term(s) to Database";
            this.contextTMAddTerm.Click += new System.EventHandler(this.contextTMAddToDB_Click);
            // 
            // contextTMAddAutoText
            // 
            this.contextTMAddAutoText.Name = "contextTMAddAutoText";
            this.contextTMAddAutoText.Size = new System.Drawing.Size(205, 22);
            this.contextTMAddAutoText.Text = "Add to AutoText";
            this.contextTMAddAutoText.Click += new System.EventHandler(this.contextTMaddToAutoText_Click);
            // 
            // statusStripGloss
            // 
            this.statusStripGloss.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.statusStripGloss.Dock = System.Windows.Forms.DockStyle.Top;
            this.statusStripGloss.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnRefreshGloss});
            this.statusStripGloss.Location = new System.Drawing.Point(0, 0);
            this.statusStripGloss.Name = "statusStripGloss";
            this.statusStripGloss.Size = new System.Drawing.Size(220, 22);
            this.statusStripGloss.SizingGrip = false;
            this.statusStripGloss.TabIndex = 61;
            this.statusStripGloss.Text = "statusStrip3";
            // 
            // btnRefreshGloss
            // 
            this.btnRefreshGloss.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnRefreshGloss.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Top;
            this.btnRefreshGloss.BorderStyle = System.Windows.Forms.Border3DStyle.Raised;
            this.btnRefreshGloss.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRefreshGloss.IsLink = true;
            this.btnRefreshGloss.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.btnRefreshGloss.LinkColor = System.Drawing.Color.Black;
            this.btnRefreshGloss.Name = "btnRefreshGloss";
            this.btnRefreshGloss.Size = new System.Drawing.Size(68, 17);
            this.btnRefreshGloss.Text = "Terminology";
            this.btnRefreshGloss.ToolTipText = "Reparse the current segment";
            this.btnRefreshGloss.VisitedLinkColor = System.Drawing.Color.Black;
            this.btnRefreshGloss.Click += new System.EventHandler(this.ReparseTerminology);
            // 
            // statusStripTM
            // 
            this.statusStripTM.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.statusStripTM.Dock = System.Windows.Forms.DockStyle.Top;
            this.statusStripTM.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnRefreshTMs});
            this.statusStripTM.Location = new System.Drawing.Point(0, 0);
            this.statusStripTM.Name = "statusStripTM";
            this.statusStripTM.Size = new System.Drawing.Size(271, 22);
            this.statusStripTM.SizingGrip = false;
            this.statusStripTM.TabIndex = 62;
            this.statusStripTM.Text = "statusStrip3";
            // 
            // btnRefreshTMs
            // 
            this.btnRefreshTMs.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnRefreshTMs.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Top;
            this.btnRefreshTMs.BorderStyle = System.Windows.Forms.Border3DStyle.Raised;
            this.btnRefreshTMs.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRefreshTMs.IsLink = true;
            this.btnRefreshTMs.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.btnRefreshTMs.LinkColor = System.Drawing.Color.Black;
            this.btnRefreshTMs.Name = "btnRefreshTMs";
            this.btnRefreshTMs.Size = new System.Drawing.Size(111, 17);
            this.btnRefreshTMs.Text = "Translation Memories";
            this.btnRefreshTMs.ToolTipText = "Re-run the TM search on the current segment";
            this.btnRefreshTMs.VisitedLinkColor = System.Drawing.Color.Black;
            this.btnRefreshTMs.Click += new System.EventHandler(this.btnRefreshTMs_Click);
            // 
            // parseTextBackgroundWorker
            // 
            this.parseTextBackgroundWorker.WorkerReportsProgress = true;
            this.parseTextBackgroundWorker.WorkerSupportsCancellation = true;
            this.parseTextBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.parseTextBackgroundWorker_DoWork);
            this.parseTextBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.parseTextBackgroundWorker_RunWorkerCompleted);
            this.parseTextBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.parseTextBackgroundWorker_ProgressChanged);
            //
            // printDialog1
            //
            this.printDialog1.AllowCurrentPage = true;
            this.printDialog1.AllowSelection = true;
            this.printDialog1.AllowSomePages = true;
            this.printDialog1.UseEXDialog = true;
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblSegmentsLabel,
            this.lblSentences,
            this.lblCurSegment,
            this.lblUnfinished,
            this.lblComplete,
            this.lblBotPerc,
            this.lblWordsLabel,
            this.lblSourceCount,
            this.lblWordCount,
            this.lblSourceComplete,
            this.lblTargetCount,
            this.lblTargetWord,
            this.lblSpeed,
            this.lblTime,
            this.lbTime});
            this.statusStrip1.Location = new System.Drawing.Point(0, 709);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1013, 22);
            this.statusStrip1.TabIndex = 60;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lblSegmentsLabel
            // 
            this.lblSegmentsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.lblSegmentsLabel.Name = "lblSegmentsLabel";
            this.lblSegmentsLabel.Size = new System.Drawing.Size(91, 17);
            this.lblSegmentsLabel.Text = "     Segments";
            this.lblSegmentsLabel.Visible = false;
            // 
            // lblSentences
            // 
            this.lblSentences.Name = "lblSentences";
            this.lblSentences.Size = new System.Drawing.Size(46, 17);
            this.lblSentences.Text = "Total: 0";
            this.lblSentences.Visible = false;
            // 
            // lblCurSegment
            // 
            this.lblCurSegment.Name = "lblCurSegment";
            this.lblCurSegment.Size = new System.Drawing.Size(59, 17);
            this.lblCurSegment.Text = "Current: 0";
            this.lblCurSegment.Visible = false;
            // 
            // lblUnfinished
            // 
            this.lblUnfinished.Name = "lblUnfinished";
            this.lblUnfinished.Size = new System.Drawing.Size(79, 17);
            this.lblUnfinished.Text = " Unfinished: 0";
            this.lblUnfinished.Visible = false;
            // 
            // lblComplete
            // 
            this.lblComplete.Name = "lblComplete";
            this.lblComplete.Size = new System.Drawing.Size(62, 17);
            this.lblComplete.Text = "Complete:";
            this.lblComplete.Visible = false;
            // 
            // lblBotPerc
            // 
            this.lblBotPerc.ForeColor = System.Drawing.Color.Navy;
            this.lblBotPerc.Name = "lblBotPerc";
            this.lblBotPerc.Size = new System.Drawing.Size(23, 17);
            this.lblBotPerc.Text = "0%";
            this.lblBotPerc.Visible = false;
            // 
            // lblWordsLabel
            // 
            this.lblWordsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.lblWordsLabel.Name = "lblWordsLabel";
            this.lblWordsLabel.Size = new System.Drawing.Size(87, 17);
            this.lblWordsLabel.Text = "          Words";
            this.lblWordsLabel.Visible = false;
            // 
            // lblSourceCount
            // 
            this.lblSourceCount.Name = "lblSourceCount";
            this.lblSourceCount.Size = new System.Drawing.Size(46, 17);
            this.lblSourceCount.Text = "Source:";
            this.lblSourceCount.Visible = false;
            // 
            // lblWordCount
            // 
            this.lblWordCount.ForeColor = System.Drawing.Color.Navy;
            this.lblWordCount.Name = "lblWordCount";
            this.lblWordCount.Size = new System.Drawing.Size(13, 17);
            this.lblWordCount.Text = "0";
            this.lblWordCount.Visible = false;
            // 
            // lblSourceComplete
            // 
            this.lblSourceComplete.Name = "lblSourceComplete";
            this.lblSourceComplete.Size = new System.Drawing.Size(74, 17);
            this.lblSourceComplete.Text = "Translated: 0";
            this.lblSourceComplete.Visible = false;
            // 
            // lblTargetCount
            // 
            this.lblTargetCount.Name = "lblTargetCount";
            this.lblTargetCount.Size = new System.Drawing.Size(44, 17);
            this.lblTargetCount.Text = "Target:";
            this.lblTargetCount.Visible = false;
            // 
            // lblTargetWord
            // 
            this.lblTargetWord.ForeColor = System.Drawing.Color.Navy;
            this.lblTargetWord.Name = "lblTargetWord";
            this.lblTargetWord.Size = new System.Drawing.Size(13, 17);
            this.lblTargetWord.Text = "0";
            this.lblTargetWord.Visible = false;
            // 
            // lblSpeed
            // 
            this.lblSpeed.ForeColor = System.Drawing.Color.Black;
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Size = new System.Drawing.Size(66, 17);
            this.lblSpeed.Text = "Per Hour: 0";
            this.lblSpeed.Visible = false;
            // 
            // lblTime
            // 
            this.lblTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(159, 17);
            this.lblTime.Text = "          Translation time: ";
            this.lblTime.Visible = false;
            // 
            // lbTime
            // 
            this.lbTime.ForeColor = System.Drawing.Color.Navy;
            this.lbTime.Name = "lbTime";
            this.lbTime.Size = new System.Drawing.Size(49, 17);
            this.lbTime.Text = "00:00:00";
            this.lbTime.Visible = false;
            // 
            // menuStrip1
            // 
            this.menuStrip1.GripMargin = new System.Windows.Forms.Padding(2);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.formatToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.toolStripMenuItem2,
            this.translationMemoriesToolStripMenuItem,
            this.windowToolStripMenuItem,
            this.helpToolStripMenuItem,
            this.toolStripButtonClose,
            this.tEstToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1013, 24);
            this.menuStrip1.TabIndex = 57;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.projectFilesToolStripMenuItem,
            this.toolStripSeparator5,
            this.closeToolStripMenuItem,
            this.closeProjectToolStripMenuItem,
            this.toolStripSeparator6,
            this.saveTranslationAsToolStripMenuItem,
            this.editAndSaveAsToolStripMenuItem,
            this.saveFluencyDocumentToolStripMenuItem,
            this.saveFluencyProjectToolStripMenuItem,
            this.toolStripSeparator4,
            this.importRTFTableToolStripMenuItem,
            this.exportFileAsRTFTableToolStripMenuItem,
            this.toolStripSeparatorProject,
            this.pageSetupToolStripMenuItem,
            this.printToolStripMenuItem,
            this.printPreviewToolStripMenuItem,
            this.toolStripSeparator8,
            this.recentFilesToolStripMenuItem,
            this.toolStripSeparator30,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newFluencyDocumentToolStripMenuItem,
            this.newFluencyProjectToolStripMenuItem,
            this.newTranscriptionProjectToolStripMenuItem});
            this.newToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("newToolStripMenuItem.Image")));
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.newToolStripMenuItem.Text = "&New";
            // 
            // newFluencyDocumentToolStripMenuItem
            // 
            this.newFluencyDocumentToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("newFluencyDocumentToolStripMenuItem.Image")));
            this.newFluencyDocumentToolStripMenuItem.Name = "newFluencyDocumentToolStripMenuItem";
            this.newFluencyDocumentToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.newFluencyDocumentToolStripMenuItem.Text = "Fluency &Document";
            this.newFluencyDocumentToolStripMenuItem.Click += new System.EventHandler(this.newFluencyDocumentToolStripMenuItem_Click);
            // 
            // newFluencyProjectToolStripMenuItem
            // 
            this.newFluencyProjectToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("newFluencyProjectToolStripMenuItem.Image")));
            this.newFluencyProjectToolStripMenuItem.Name = "newFluencyProjectToolStripMenuItem";
            this.newFluencyProjectToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.newFluencyProjectToolStripMenuItem.Text = "Fluency &Project";
            this.newFluencyProjectToolStripMenuItem.Click += new System.EventHandler(this.newFluencyProjectToolStripMenuItem_Click);
            // 
            // newTranscriptionProjectToolStripMenuItem
            // 
            this.newTranscriptionProjectToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("newTranscriptionProjectToolStripMenuItem.Image")));
            this.newTranscriptionProjectToolStripMenuItem.Name = "newTranscriptionProjectToolStripMenuItem";
            this.newTranscriptionProjectToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.newTranscriptionProjectToolStripMenuItem.Text = "&Transcription Project";
            this.newTranscriptionProjectToolStripMenuItem.Click += new System.EventHandler(this.newTranscriptionProjectToolStripMenuItem_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openFileToolStripMenuItem,
            this.openDocumentToolStripMenuItem1,
            this.openProjectToolStripMenuItem});
            this.openToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openToolStripMenuItem.Image")));
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.openToolStripMenuItem.Text = "&Open";
            // 
            // openFileToolStripMenuItem
            // 
            this.openFileToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openFileToolStripMenuItem.Image")));
            this.openFileToolStripMenuItem.Name = "openFileToolStripMenuItem";
            this.openFileToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.openFileToolStripMenuItem.Text = "&Source File";
            this.openFileToolStripMenuItem.ToolTipText = "Open Source File to be translated";
            this.openFileToolStripMenuItem.Click += new System.EventHandler(this.openFileToolStripMenuItem_Click);
            // 
            // openDocumentToolStripMenuItem1
            // 
            this.openDocumentToolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("openDocumentToolStripMenuItem1.Image")));
            this.openDocumentToolStripMenuItem1.Name = "openDocumentToolStripMenuItem1";
            this.openDocumentToolStripMenuItem1.Size = new System.Drawing.Size(224, 22);
            this.openDocumentToolStripMenuItem1.Text = "Fluency &Translation File (.ftf)";
            this.openDocumentToolStripMenuItem1.ToolTipText = "Open a previously started translation";
            this.openDocumentToolStripMenuItem1.Click += new System.EventHandler(this.openDocumentToolStripMenuItem1_Click);
            // 
            // openProjectToolStripMenuItem
            // 
            this.openProjectToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openProjectToolStripMenuItem.Image")));
            this.openProjectToolStripMenuItem.Name = "openProjectToolStripMenuItem";
            this.openProjectToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.openProjectToolStripMenuItem.Text = "Fluency &Project File (.fpf)";
            this.openProjectToolStripMenuItem.ToolTipText = "Open a project containing many files to be translated";
            this.openProjectToolStripMenuItem.Click += new System.EventHandler(this.openProjectToolStripMenuItem_Click);
            // 
            // projectFilesToolStripMenuItem
            // 
            this.projectFilesToolStripMenuItem.Name = "projectFilesToolStripMenuItem";
            this.projectFilesToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.projectFilesToolStripMenuItem.Text = "Pro&ject Files...";
            this.projectFilesToolStripMenuItem.Visible = false;
            this.projectFilesToolStripMenuItem.Click += new System.EventHandler(this.projectFilesToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(205, 6);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.closeToolStripMenuItem.Text = "&Close";
            this.closeToolStripMenuItem.ToolTipText = "Close the current document";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeDocumentToolStripMenuItem_Click);
            // 
            // closeProjectToolStripMenuItem
            // 
            this.closeProjectToolStripMenuItem.Enabled = false;
            this.closeProjectToolStripMenuItem.Name = "closeProjectToolStripMenuItem";
            this.closeProjectToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.closeProjectToolStripMenuItem.Text = "C&lose Project";
            this.closeProjectToolStripMenuItem.ToolTipText = "Close the current project";
            this.closeProjectToolStripMenuItem.Click += new System.EventHandler(this.closeProjectToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(205, 6);
            // 
            // saveTranslationAsToolStripMenuItem
            // 
            this.saveTranslationAsToolStripMenuItem.Enabled = false;
            this.saveTranslationAsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveTranslationAsToolStripMenuItem.Image")));
            this.saveTranslationAsToolStripMenuItem.Name = "saveTranslationAsToolStripMenuItem";
            this.saveTranslationAsToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.saveTranslationAsToolStripMenuItem.Text = "&Save As";
            this.saveTranslationAsToolStripMenuItem.ToolTipText = "Save your completed translation";
            this.saveTranslationAsToolStripMenuItem.Click += new System.EventHandler(this.saveTranslationAsToolStripMenuItem_Click);
            // 
            // editAndSaveAsToolStripMenuItem
            // 
            this.editAndSaveAsToolStripMenuItem.Enabled = false;
            this.editAndSaveAsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("editAndSaveAsToolStripMenuItem.Image")));
            this.editAndSaveAsToolStripMenuItem.Name = "editAndSaveAsToolStripMenuItem";
            this.editAndSaveAsToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.editAndSaveAsToolStripMenuItem.Text = "&Final Edit and Save As";
            this.editAndSaveAsToolStripMenuItem.ToolTipText = "Provides additional editing features not available in the current view";
            this.editAndSaveAsToolStripMenuItem.Click += new System.EventHandler(this.editAndSaveAsToolStripMenuItem_Click);
            // 
            // saveFluencyDocumentToolStripMenuItem
            // 
            this.saveFluencyDocumentToolStripMenuItem.Enabled = false;
            this.saveFluencyDocumentToolStripMenuItem.Image = global::Fluency.Properties.Resources.saveHS;
            this.saveFluencyDocumentToolStripMenuItem.Name = "saveFluencyDocumentToolStripMenuItem";
            this.saveFluencyDocumentToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.saveFluencyDocumentToolStripMenuItem.Text = "Save &Translation Progress";
            this.saveFluencyDocumentToolStripMenuItem.ToolTipText = "Save Fluency Translation File";
            this.saveFluencyDocumentToolStripMenuItem.Click += new System.EventHandler(this.saveFluencyDocumentToolStripMenuItem_Click);
            // 
            // saveFluencyProjectToolStripMenuItem
            // 
            this.saveFluencyProjectToolStripMenuItem.Enabled = false;
            this.saveFluencyProjectToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveFluencyProjectToolStripMenuItem.Image")));
            this.saveFluencyProjectToolStripMenuItem.Name = "saveFluencyProjectToolStripMenuItem";
            this.saveFluencyProjectToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.saveFluencyProjectToolStripMenuItem.Text = "Sa&ve Project";
            this.saveFluencyProjectToolStripMenuItem.ToolTipText = "Save the current project progress";
            this.saveFluencyProjectToolStripMenuItem.Visible = false;
            this.saveFluencyProjectToolStripMenuItem.Click += new System.EventHandler(this.saveFluencyProjectToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(205, 6);
            // 
            // importRTFTableToolStripMenuItem
            // 
            this.importRTFTableToolStripMenuItem.Name = "importRTFTableToolStripMenuItem";
            this.importRTFTableToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.importRTFTableToolStripMenuItem.Text = "Import Fluency &Work File";
            this.importRTFTableToolStripMenuItem.ToolTipText = "Import a generic RTF file with source and target text";
            this.importRTFTableToolStripMenuItem.Click += new System.EventHandler(this.importRTFTableToolStripMenuItem_Click);
            // 
            // exportFileAsRTFTableToolStripMenuItem
            // 
            this.exportFileAsRTFTableToolStripMenuItem.Name = "exportFileAsRTFTableToolStripMenuItem";
            this.exportFileAsRTFTableToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.exportFileAsRTFTableToolStripMenuItem.Text = "Export Fluency Wo&rk File";
            this.exportFileAsRTFTableToolStripMenuItem.ToolTipText = "Export a generic RTF file with source and target text";
            this.exportFileAsRTFTableToolStripMenuItem.Click += new System.EventHandler(this.exportFileAsRTFTableToolStripMenuItem_Click);
            // 
            // toolStripSeparatorProject
            // 
            this.toolStripSeparatorProject.Name = "toolStripSeparatorProject";
            this.toolStripSeparatorProject.Size = new System.Drawing.Size(205, 6);
            // 
            // pageSetupToolStripMenuItem
            // 
            this.pageSetupToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("pageSetupToolStripMenuItem.Image")));
            this.pageSetupToolStripMenuItem.Name = "pageSetupToolStripMenuItem";
            this.pageSetupToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.pageSetupToolStripMenuItem.Text = "Pa&ge Setup...";
            this.pageSetupToolStripMenuItem.Click += new System.EventHandler(this.pageSetupToolStripMenuItem_Click);
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("printToolStripMenuItem.Image")));
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.printToolStripMenuItem.Text = "&Print";
            this.printToolStripMenuItem.ToolTipText = "Print Target Preview";
            this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            // 
            // printPreviewToolStripMenuItem
            // 
            this.printPreviewToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("printPreviewToolStripMenuItem.Image")));
            this.printPreviewToolStripMenuItem.Name = "printPreviewToolStripMenuItem";
            this.printPreviewToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.printPreviewToolStripMenuItem.Text = "Print Preview...";
            this.printPreviewToolStripMenuItem.Click += new System.EventHandler(this.printPreviewToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(205, 6);
            // 
            // recentFilesToolStripMenuItem
            // 
            this.recentFilesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem8});
            this.recentFilesToolStripMenuItem.Name = "recentFilesToolStripMenuItem";
            this.recentFilesToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.recentFilesToolStripMenuItem.Text = "Recent Fi&les";
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem8.Text = "toolStripMenuItem8";
            // 
            // toolStripSeparator30
            // 
            this.toolStripSeparator30.Name = "toolStripSeparator30";
            this.toolStripSeparator30.Size = new System.Drawing.Size(205, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.projectSettingsToolStripMenuItem,
            this.translationFileSettingsToolStripMenuItem,
            this.toolStripSeparator31,
            this.undoCtrlZToolStripMenuItem,
            this.redoCtrlHToolStripMenuItem,
            this.toolStripSeparator11,
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.toolStripSeparator10,
            this.findToolStripMenuItem,
            this.replaceToolStripMenuItem,
            this.toolStripSeparator34,
            this.segmentationRulesToolStripMenuItem,
            this.segmentationExceptionsToolStripMenuItem,
            this.segmentFilterToolStripMenuItem,
            this.toolStripSeparator52,
            this.editAutoTextToolStripMenuItem,
            this.toolStripSeparator37,
            this.editSourceTextToolStripMenuItem,
            this.clearFromTargetToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.editToolStripMenuItem.Text = "&Edit";
            // 
            // projectSettingsToolStripMenuItem
            // 
            this.projectSettingsToolStripMenuItem.Enabled = false;
            this.projectSettingsToolStripMenuItem.Name = "projectSettingsToolStripMenuItem";
            this.projectSettingsToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.projectSettingsToolStripMenuItem.Text = "Pro&ject File Settings";
            this.projectSettingsToolStripMenuItem.Click += new System.EventHandler(this.projectSettingsToolStripMenuItem_Click);
            // 
            // translationFileSettingsToolStripMenuItem
            // 
            this.translationFileSettingsToolStripMenuItem.Name = "translationFileSettingsToolStripMenuItem";
            this.translationFileSettingsToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.translationFileSettingsToolStripMenuItem.Text = "Tra&nslation File Settings";
            this.translationFileSettingsToolStripMenuItem.Click += new System.EventHandler(this.translationFileSettingsToolStripMenuItem_Click);
            // 
            // toolStripSeparator31
            // 
            this.toolStripSeparator31.Name = "toolStripSeparator31";
            this.toolStripSeparator31.Size = new System.Drawing.Size(204, 6);
            // 
            // undoCtrlZToolStripMenuItem
            // 
            this.undoCtrlZToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("undoCtrlZToolStripMenuItem.Image")));
            this.undoCtrlZToolStripMenuItem.Name = "undoCtrlZToolStripMenuItem";
            this.undoCtrlZToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.undoCtrlZToolStripMenuItem.Text = "&Undo         (Ctrl + Z)";
            this.undoCtrlZToolStripMenuItem.Click += new System.EventHandler(this.undoCtrlZToolStripMenuItem_Click);
            // 
            // redoCtrlHToolStripMenuItem
            // 
            this.redoCtrlHToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("redoCtrlHToolStripMenuItem.Image")));
            this.redoCtrlHToolStripMenuItem.Name = "redoCtrlHToolStripMenuItem";
            this.redoCtrlHToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.redoCtrlHToolStripMenuItem.Text = "&Redo         (Ctrl + Y)";
            this.redoCtrlHToolStripMenuItem.Click += new System.EventHandler(this.redoCtrlHToolStripMenuItem_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(204, 6);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("cutToolStripMenuItem.Image")));
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.cutToolStripMenuItem.Text = "C&ut           (Ctrl + X)";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("copyToolStripMenuItem.Image")));
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.copyToolStripMenuItem.Text = "&Copy        (Ctrl + C)";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("pasteToolStripMenuItem.Image")));
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.pasteToolStripMenuItem.Text = "&Paste        (Ctrl + V)";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(204, 6);
            // 
            // findToolStripMenuItem
            // 
            this.findToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("findToolStripMenuItem.Image")));
            this.findToolStripMenuItem.Name = "findToolStripMenuItem";
            this.findToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.findToolStripMenuItem.Text = "&Find          (Ctrl + F)";
            this.findToolStripMenuItem.Click += new System.EventHandler(this.findToolStripMenuItem_Click);
            // 
            // replaceToolStripMenuItem
            // 
            this.replaceToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("replaceToolStripMenuItem.Image")));
            this.replaceToolStripMenuItem.Name = "replaceToolStripMenuItem";
            this.replaceToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.replaceToolStripMenuItem.Text = "R&eplace    (Ctrl + H)";
            this.replaceToolStripMenuItem.Click += new System.EventHandler(this.replaceToolStripMenuItem_Click);
            // 
            // toolStripSeparator34
            // 
            this.toolStripSeparator34.Name = "toolStripSeparator34";
            this.toolStripSeparator34.Size = new System.Drawing.Size(204, 6);
            // 
            // segmentationRulesToolStripMenuItem
            // 
            this.segmentationRulesToolStripMenuItem.Name = "segmentationRulesToolStripMenuItem";
            this.segmentationRulesToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.segmentationRulesToolStripMenuItem.Text = "Segmentation R&ules";
            this.segmentationRulesToolStripMenuItem.Click += new System.EventHandler(this.segmentationRulesToolStripMenuItem_Click);
            // 
            // segmentationExceptionsToolStripMenuItem
            // 
            this.segmentationExceptionsToolStripMenuItem.Name = "segmentationExceptionsToolStripMenuItem";
            this.segmentationExceptionsToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.segmentationExceptionsToolStripMenuItem.Text = "Segmentation E&xceptions";
            this.segmentationExceptionsToolStripMenuItem.Click += new System.EventHandler(this.segmentationExceptionsToolStripMenuItem_Click);
            // 
            // segmentFilterToolStripMenuItem
            // 
            this.segmentFilterToolStripMenuItem.Name = "segmentFilterToolStripMenuItem";
            this.segmentFilterToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.segmentFilterToolStripMenuItem.Text = "Se&gment Filter";
            this.segmentFilterToolStripMenuItem.Click += new System.EventHandler(this.segmentFilterToolStripMenuItem_Click);
            // 
            // toolStripSeparator52
            // 
            this.toolStripSeparator52.Name = "toolStripSeparator52";
            this.toolStripSeparator52.Size = new System.Drawing.Size(204, 6);
            // 
            // editAutoTextToolStripMenuItem
            // 
            this.editAutoTextToolStripMenuItem.Name = "editAutoTextToolStripMenuItem";
            this.editAutoTextToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.editAutoTextToolStripMenuItem.Text = "Edit &AutoText";
            this.editAutoTextToolStripMenuItem.Click += new System.EventHandler(this.editAutoTextToolStripMenuItem_Click);
            // 
            // toolStripSeparator37
            // 
            this.toolStripSeparator37.Name = "toolStripSeparator37";
            this.toolStripSeparator37.Size = new System.Drawing.Size(204, 6);
            // 
            // editSourceTextToolStripMenuItem
            // 
            this.editSourceTextToolStripMenuItem.Name = "editSourceTextToolStripMenuItem";
            this.editSourceTextToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.editSourceTextToolStripMenuItem.Text = "E&dit Source Text";
            this.editSourceTextToolStripMenuItem.Click += new System.EventHandler(this.editSourceTextToolStripMenuItem_Click);
            // 
            // clearFromTargetToolStripMenuItem
            // 
            this.clearFromTargetToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearToolStripMenuItem,
            this.clearEverythingFromTargetToolStripMenuItem});
            this.clearFromTargetToolStripMenuItem.Name = "clearFromTargetToolStripMenuItem";
            this.clearFromTargetToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.clearFromTargetToolStripMenuItem.Text = "C&lear from Target";
            // 
            // clearToolStripMenuItem
            // 
            this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
            this.clearToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.clearToolStripMenuItem.Text = "&Source";
            this.clearToolStripMenuItem.ToolTipText = "Remove source segments from the Target Preview";
            this.clearToolStripMenuItem.Click += new System.EventHandler(this.clearToolStripMenuItem_Click);
            // 
            // clearEverythingFromTargetToolStripMenuItem
            // 
            this.clearEverythingFromTargetToolStripMenuItem.Name = "clearEverythingFromTargetToolStripMenuItem";
            this.clearEverythingFromTargetToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.clearEverythingFromTargetToolStripMenuItem.Text = "&Everything";
            this.clearEverythingFromTargetToolStripMenuItem.Click += new System.EventHandler(this.clearEverythingFromTargetToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showTargetPreviewToolStripMenuItem,
            this.showAllResourcesToolStripMenuItem,
            this.showTMToolStripMenuItem,
            this.showGlossTabtoolStripMenuItem,
            this.showOtherResourcestoolStripMenuItem,
			this.showInsertSymbolsToolStripMenuItem,
			this.translationStatisticsToolStripMenuItem,
            this.showWhitespaceCharactersToolStripMenuItem,
            this.showNotestoolStripMenuItem,
            this.showLineNumbersToolStripMenuItem,
            this.toolStripSeparator26,
            this.zoomToolStripMenuItem,
            this.ddlZoomSource,
            this.zoomTargetPreviewToolStripMenuItem,
            this.ddlzoomTargetPreview,
            this.zoomTargetToolStripMenuItem,
            this.ddlzoomTarget,
            this.tMGlossaryAndResourceTextZoomToolStripMenuItem,
            this.ddlZoomResource,
            this.toolStripSeperator1112,
            this.showHiddenTextToolStripMenuItem,
            this.toolStripSeparator32,
            this.swapDisplayPanesToolStripMenuItem,
            this.sourceTargetPageModeToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.viewToolStripMenuItem.Text = "&View";
            // 
            // showTargetPreviewToolStripMenuItem
            // 
            this.showTargetPreviewToolStripMenuItem.Checked = true;
            this.showTargetPreviewToolStripMenuItem.CheckOnClick = true;
            this.showTargetPreviewToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showTargetPreviewToolStripMenuItem.Name = "showTargetPreviewToolStripMenuItem";
            this.showTargetPreviewToolStripMenuItem.Size = new System.Drawing.Size(279, 22);
            this.showTargetPreviewToolStripMenuItem.Text = "Show Target &Preview";
            this.showTargetPreviewToolStripMenuItem.ToolTipText = "Target Preview (enables faster responses)";
            this.showTargetPreviewToolStripMenuItem.Click += new System.EventHandler(this.hideTargetPreviewToolStripMenuItem_Click);
            // 
            // showAllResourcesToolStripMenuItem
            // 
            this.showAllResourcesToolStripMenuItem.Checked = true;
            this.showAllResourcesToolStripMenuItem.CheckOnClick = true;
            this.showAllResourcesToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showAllResourcesToolStripMenuItem.Name = "showAllResourcesToolStripMenuItem";
            this.showAllResourcesToolStripMenuItem.Size = new System.Drawing.Size(279, 22);
            this.showAllResourcesToolStripMenuItem.Text = "Show &All Resources";
            this.showAllResourcesToolStripMenuItem.Click += new System.EventHandler(this.hideAllResources_Click);
            // 
            // showTMToolStripMenuItem
            // 
            this.showTMToolStripMenuItem.Checked = true;
            this.showTMToolStripMenuItem.CheckOnClick = true;
            this.showTMToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showTMToolStripMenuItem.Name = "showTMToolStripMenuItem";
            this.showTMToolStripMenuItem.Size = new System.Drawing.Size(279, 22);
            this.showTMToolStripMenuItem.Text = "Show Translation &Memories";
            this.showTMToolStripMenuItem.Click += new System.EventHandler(this.hideGlossToolStripMenuItem_Click);
            // 
            // showGlossTabtoolStripMenuItem
            // 
            this.showGlossTabtoolStripMenuItem.Checked = true;
            this.showGlossTabtoolStripMenuItem.CheckOnClick = true;
            this.showGlossTabtoolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showGlossTabtoolStripMenuItem.Name = "showGlossTabtoolStripMenuItem";
            this.showGlossTabtoolStripMenuItem.Size = new System.Drawing.Size(279, 22);
            this.showGlossTabtoolStripMenuItem.Text = "Show &Terminology";
            this.showGlossTabtoolStripMenuItem.Click += new System.EventHandler(this.hideTMTabtoolStripMenuItem_Click);
            // 
            // showOtherResourcestoolStripMenuItem
            // 
            this.showOtherResourcestoolStripMenuItem.Checked = true;
            this.showOtherResourcestoolStripMenuItem.CheckOnClick = true;
            this.showOtherResourcestoolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showOtherResourcestoolStripMenuItem.Name = "showOtherResourcestoolStripMenuItem";
            this.showOtherResourcestoolStripMenuItem.Size = new System.Drawing.Size(279, 22);
            this.showOtherResourcestoolStripMenuItem.Text = "Show &Web Resources";
            this.showOtherResourcestoolStripMenuItem.Click += new System.EventHandler(this.hideOtherResourcestoolStripMenuItem_Click);
			// 
			// showInsertSymbolsToolStripMenuItem
			// 
			this.showInsertSymbolsToolStripMenuItem.Checked = true;
			this.showInsertSymbolsToolStripMenuItem.CheckOnClick = true;
			this.showInsertSymbolsToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.showInsertSymbolsToolStripMenuItem.Name = "showInsertSymbolsToolStripMenuItem";
			this.showInsertSymbolsToolStripMenuItem.Size = new System.Drawing.Size(279, 22);
			this.showInsertSymbolsToolStripMenuItem.Text = "Show &Insert Symbols";
			this.showInsertSymbolsToolStripMenuItem.Click += new System.EventHandler(this.hideInsertSymbolsToolStripMenuItem_Click);
			// 
			// translationStatisticsToolStripMenuItem
			// 
			this.translationStatisticsToolStripMenuItem.Checked = true;
			this.translationStatisticsToolStripMenuItem.CheckOnClick = true;
			this.translationStatisticsToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.translationStatisticsToolStripMenuItem.Name = "translationStatisticsToolStripMenuItem";
			this.translationStatisticsToolStripMenuItem.Size = new System.Drawing.Size(279, 22);
			this.translationStatisticsToolStripMenuItem.Text = "Show Translation &Statistics";
			this.translationStatisticsToolStripMenuItem.Click += new System.EventHandler(this.translationStatisticsToolStripMenuItem_Click);
			// 
			// showWhitespaceCharactersToolStripMenuItem
            // 
            this.showWhitespaceCharactersToolStripMenuItem.CheckOnClick = true;
            this.showWhitespaceCharactersToolStripMenuItem.Name = "showWhitespaceCharactersToolStripMenuItem";
            this.showWhitespaceCharactersToolStripMenuItem.Size = new System.Drawing.Size(279, 22);
            this.showWhitespaceCharactersToolStripMenuItem.Text = "Show &Whitespace Characters";
            this.showWhitespaceCharactersToolStripMenuItem.Click += new System.EventHandler(this.showWhitespaceCharactersToolStripMenuItem_Click);
            // 
            // showNotestoolStripMenuItem
            // 
            this.showNotestoolStripMenuItem.CheckOnClick = true;
            this.showNotestoolStripMenuItem.Name = "showNotestoolStripMenuItem";
            this.showNotestoolStripMenuItem.Size = new System.Drawing.Size(279, 22);
            this.showNotestoolStripMenuItem.Text = "Show &Notes";
            this.showNotestoolStripMenuItem.Click += new System.EventHandler(this.showCommentstoolStripMenuItem_Click);
            // 
            // showLineNumbersToolStripMenuItem
            // 
            this.showLineNumbersToolStripMenuItem.CheckOnClick = true;
            this.showLineNumbersToolStripMenuItem.Name = "showLineNumbersToolStripMenuItem";
            this.showLineNumbersToolStripMenuItem.Size = new System.Drawing.Size(279, 22);
            this.showLineNumbersToolStripMenuItem.Text = "Show &Line Numbers";
            this.showLineNumbersToolStripMenuItem.Visible = false;
            this.showLineNumbersToolStripMenuItem.Click += new System.EventHandler(this.showLineNumbersToolStripMenuItem_Click);
            // 
            // toolStripSeparator26
            // 
            this.toolStripSeparator26.Name = "toolStripSeparator26";
            this.toolStripSeparator26.Size = new System.Drawing.Size(276, 6);
            // 
            // zoomToolStripMenuItem
            // 
            this.zoomToolStripMenuItem.Name = "zoomToolStripMenuItem";
            this.zoomToolStripMenuItem.Size = new System.Drawing.Size(279, 22);
            this.zoomToolStripMenuItem.Text = "Source Text Zoom";
            this.zoomToolStripMenuItem.ToolTipText = "Set the Zoom on Source Text and Target Preview";
            // 
            // ddlZoomSource
            // 
            this.ddlZoomSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlZoomSource.Items.AddRange(new object[] {
            "500%",
            "400%",
            "300%",
            "200%",
            "150%",
            "125%",
            "100%",
            "90%",
            "85%",
            "75%",
            "50%",
            "25%",
            "10%"});
            this.ddlZoomSource.Name = "ddlZoomSource";
            this.ddlZoomSource.Size = new System.Drawing.Size(75, 23);
            this.ddlZoomSource.ToolTipText = "Set the Zoom on Source Text and Target Preview";
            this.ddlZoomSource.SelectedIndexChanged += new System.EventHandler(this.ddlZoom_Click);
            this.ddlZoomSource.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ddlZoom_KeyUp);
            // 
            // zoomTargetPreviewToolStripMenuItem
            // 
            this.zoomTargetPreviewToolStripMenuItem.Name = "zoomTargetPreviewToolStripMenuItem";
            this.zoomTargetPreviewToolStripMenuItem.Size = new System.Drawing.Size(279, 22);
            this.zoomTargetPreviewToolStripMenuItem.Text = "Target Preview Zoom";
            // 
            // ddlzoomTargetPreview
            // 
            this.ddlzoomTargetPreview.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlzoomTargetPreview.Items.AddRange(new object[] {
            "500%",
            "400%",
            "300%",
            "200%",
            "150%",
            "125%",
            "100%",
            "90%",
            "85%",
            "75%",
            "50%",
            "25%",
            "10%"});
            this.ddlzoomTargetPreview.Name = "ddlzoomTargetPreview";
            this.ddlzoomTargetPreview.Size = new System.Drawing.Size(75, 23);
            this.ddlzoomTargetPreview.SelectedIndexChanged += new System.EventHandler(this.ddlZoom3_Click);
            this.ddlzoomTargetPreview.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ddlZoom3_KeyUp);
            // 
            // zoomTargetToolStripMenuItem
            // 
            this.zoomTargetToolStripMenuItem.Name = "zoomTargetToolStripMenuItem";
            this.zoomTargetToolStripMenuItem.Size = new System.Drawing.Size(279, 22);
            this.zoomTargetToolStripMenuItem.Text = "Target Text Zoom";
            // 
            // ddlzoomTarget
            // 
            this.ddlzoomTarget.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlzoomTarget.Items.AddRange(new object[] {
            "500%",
            "400%",
            "300%",
            "200%",
            "150%",
            "125%",
            "100%",
            "90%",
            "85%",
            "75%",
            "50%",
            "25%",
            "10%"});
            this.ddlzoomTarget.Name = "ddlzoomTarget";
            this.ddlzoomTarget.Size = new System.Drawing.Size(75, 23);
            this.ddlzoomTarget.Text = "100%";
            this.ddlzoomTarget.SelectedIndexChanged += new System.EventHandler(this.ddlZoom4_Click);
            this.ddlzoomTarget.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ddlZoom4_KeyUp);
            // 
            // tMGlossaryAndResourceTextZoomToolStripMenuItem
            // 
            this.tMGlossaryAndResourceTextZoomToolStripMenuItem.Name = "tMGlossaryAndResourceTextZoomToolStripMenuItem";
            this.tMGlossaryAndResourceTextZoomToolStripMenuItem.Size = new System.Drawing.Size(279, 22);
            this.tMGlossaryAndResourceTextZoomToolStripMenuItem.Text = "TM, Glossary, and Resource Text Zoom";
            // 
            // ddlZoomResource
            // 
            this.ddlZoomResource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlZoomResource.Items.AddRange(new object[] {
            "500%",
            "400%",
            "300%",
            "200%",
            "150%",
            "125%",
            "100%",
            "90%",
            "85%",
            "75%",
            "50%",
            "25%",
            "10%"});
            this.ddlZoomResource.Name = "ddlZoomResource";
            this.ddlZoomResource.Size = new System.Drawing.Size(75, 23);
            this.ddlZoomResource.Text = "100%";
            this.ddlZoomResource.SelectedIndexChanged += new System.EventHandler(this.ddlZoomResource_SelectedIndexChanged);
            this.ddlZoomResource.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ddlZoomResource_KeyUp);
            // 
            // toolStripSeperator1112
            // 
            this.toolStripSeperator1112.Name = "toolStripSeperator1112";
            this.toolStripSeperator1112.Size = new System.Drawing.Size(276, 6);
            // 
            // showHiddenTextToolStripMenuItem
            // 
            this.showHiddenTextToolStripMenuItem.Name = "showHiddenTextToolStripMenuItem";
            this.showHiddenTextToolStripMenuItem.Size = new System.Drawing.Size(279, 22);
            this.showHiddenTextToolStripMenuItem.Text = "Show Hidden Source Text ¶";
            this.showHiddenTextToolStripMenuItem.ToolTipText = "¶ Show hidden text in the Source Text window";
            this.showHiddenTextToolStripMenuItem.Click += new System.EventHandler(this.showHiddenTextToolStripMenuItem_Click);
            // 
            // toolStripSeparator32
            // 
            this.toolStripSeparator32.Name = "toolStripSeparator32";
            this.toolStripSeparator32.Size = new System.Drawing.Size(276, 6);
            // 
            // swapDisplayPanesToolStripMenuItem
            // 
            this.swapDisplayPanesToolStripMenuItem.Name = "swapDisplayPanesToolStripMenuItem";
            this.swapDisplayPanesToolStripMenuItem.Size = new System.Drawing.Size(279, 22);
            this.swapDisplayPanesToolStripMenuItem.Text = "Switch &Vertical/Horizontal Work Area";
            this.swapDisplayPanesToolStripMenuItem.Click += new System.EventHandler(this.swapDisplayPanesToolStripMenuItem_Click);
            // 
            // sourceTargetPageModeToolStripMenuItem
            // 
            this.sourceTargetPageModeToolStripMenuItem.CheckOnClick = true;
            this.sourceTargetPageModeToolStripMenuItem.Name = "sourceTargetPageModeToolStripMenuItem";
            this.sourceTargetPageModeToolStripMenuItem.Size = new System.Drawing.Size(279, 22);
            this.sourceTargetPageModeToolStripMenuItem.Text = "So&urce/Target Page Mode";
            this.sourceTargetPageModeToolStripMenuItem.Click += new System.EventHandler(this.sourceTargetPageModeToolStripMenuItem_Click);
            // 
            // formatToolStripMenuItem
            // 
            this.formatToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.autoCorrectTargetTextToolStripMenuItem,
            this.toolStripSeparator33,
            this.targetPreviewFontToolStripMenuItem,
            this.toolStripSeparator38,
            this.sourceBackgroundColorToolStripMenuItem,
            this.setResourcesFontToolStripMenuItem,
            this.setTagColorToolStripMenuItem});
            this.formatToolStripMenuItem.Name = "formatToolStripMenuItem";
            this.formatToolStripMenuItem.Size = new System.Drawing.Size(57, 20);
            this.formatToolStripMenuItem.Text = "&Format";
            // 
            // autoCorrectTargetTextToolStripMenuItem
            // 
            this.autoCorrectTargetTextToolStripMenuItem.CheckOnClick = true;
            this.autoCorrectTargetTextToolStripMenuItem.Name = "autoCorrectTargetTextToolStripMenuItem";
            this.autoCorrectTargetTextToolStripMenuItem.Size = new System.Drawing.Size(301, 22);
            this.autoCorrectTargetTextToolStripMenuItem.Text = "&Auto Correct Target Text";
            this.autoCorrectTargetTextToolStripMenuItem.ToolTipText = "Remove extra line returns and double spaces from the text before moving to the ne" +
    "xt sentence.";
            // 
            // toolStripSeparator33
            // 
            this.toolStripSeparator33.Name = "toolStripSeparator33";
            this.toolStripSeparator33.Size = new System.Drawing.Size(298, 6);
            // 
            // targetPreviewFontToolStripMenuItem
            // 
            this.targetPreviewFontToolStripMenuItem.Name = "targetPreviewFontToolStripMenuItem";
            this.targetPreviewFontToolStripMenuItem.Size = new System.Drawing.Size(301, 22);
            this.targetPreviewFontToolStripMenuItem.Text = "Re&vert Target Preview Formatting";
            this.targetPreviewFontToolStripMenuItem.Click += new System.EventHandler(this.targetPreviewFontToolStripMenuItem_Click);
            // 
            // toolStripSeparator38
            // 
            this.toolStripSeparator38.Name = "toolStripSeparator38";
            this.toolStripSeparator38.Size = new System.Drawing.Size(298, 6);
            // 
            // sourceBackgroundColorToolStripMenuItem
            // 
            this.sourceBackgroundColorToolStripMenuItem.Name = "sourceBackgroundColorToolStripMenuItem";
            this.sourceBackgroundColorToolStripMenuItem.Size = new System.Drawing.Size(301, 22);
            this.sourceBackgroundColorToolStripMenuItem.Text = "Source/Target Preview &Background Color...";
            this.sourceBackgroundColorToolStripMenuItem.Click += new System.EventHandler(this.sourceBackgroundColorToolStripMenuItem_Click);
            // 
            // setResourcesFontToolStripMenuItem
            // 
            this.setResourcesFontToolStripMenuItem.Name = "setResourcesFontToolStripMenuItem";
            this.setResourcesFontToolStripMenuItem.Size = new System.Drawing.Size(301, 22);
            this.setResourcesFontToolStripMenuItem.Text = "Set &Resources Font...";
            this.setResourcesFontToolStripMenuItem.Click += new System.EventHandler(this.setResourcesFontToolStripMenuItem_Click);
            // 
            // setTagColorToolStripMenuItem
            // 
            this.setTagColorToolStripMenuItem.Name = "setTagColorToolStripMenuItem";
            this.setTagColorToolStripMenuItem.Size = new System.Drawing.Size(301, 22);
            this.setTagColorToolStripMenuItem.Text = "Set &Tag Color...";
            this.setTagColorToolStripMenuItem.Click += new System.EventHandler(this.setTagColorToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.spellCheckOptionsToolStripMenuItem,
            this.spellingCheckToolStripMenuItem,
            this.toolStripSeparator45,
            this.copyAllToolStripMenuItem,
            this.mtTranslatetoolStripMenuItem,
            this.automaticWordTitrationToolStripMenuItem,
            this.mergeFTFDocumentsToolStripMenuItem,
            this.toolStripSeparator18,
            this.transcriptionToolStripMenu,
            this.fileProfileToolStripMenuItem,
            this.showProjectStatisticsToolStripMenuItem,
            this.documentStatisticsToolStripMenuItem,
            this.projectCalculatorToolStripMenuItem,
            this.cvtPDFtoRTFStripMenuItem,
            this.cvtRTFtoPDFStripMenuItem,
            this.textGridViewToolStripMenuItem,
            this.simpleEditProofreadToolStripMenuItem,
            this.generateQualityAssuranceReportToolStripMenuItem,
            this.trackChangesToolStripMenuItem,
            this.toolStripSeparator40,
            this.desktopLaptopSynchronizationWizardToolStripMenuItem,
            this.toolStripSeparator12,
            this.preferencesToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.toolsToolStripMenuItem.Text = "&Tools";
            // 
            // spellCheckOptionsToolStripMenuItem
            // 
            this.spellCheckOptionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addSpellcheckDictionaryToolStripMenuItem,
            this.resetDefaultToolStripMenuItem});
            this.spellCheckOptionsToolStripMenuItem.Name = "spellCheckOptionsToolStripMenuItem";
            this.spellCheckOptionsToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.spellCheckOptionsToolStripMenuItem.Text = "Spell C&heck Options";
            // 
            // addSpellcheckDictionaryToolStripMenuItem
            // 
            this.addSpellcheckDictionaryToolStripMenuItem.Name = "addSpellcheckDictionaryToolStripMenuItem";
            this.addSpellcheckDictionaryToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.addSpellcheckDictionaryToolStripMenuItem.Text = "Add Spellcheck Dictionary";
            this.addSpellcheckDictionaryToolStripMenuItem.Visible = false;
            this.addSpellcheckDictionaryToolStripMenuItem.Click += new System.EventHandler(this.addSpellcheckDictionaryToolStripMenuItem_Click);
            // 
            // resetDefaultToolStripMenuItem
            // 
            this.resetDefaultToolStripMenuItem.Name = "resetDefaultToolStripMenuItem";
            this.resetDefaultToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.resetDefaultToolStripMenuItem.Text = "Reset dictionary defaults";
            this.resetDefaultToolStripMenuItem.Click += new System.EventHandler(this.resetDefaultToolStripMenuItem_Click);
            // 
            // spellingCheckToolStripMenuItem
            // 
            this.spellingCheckToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("spellingCheckToolStripMenuItem.Image")));
            this.spellingCheckToolStripMenuItem.Name = "spellingCheckToolStripMenuItem";
            this.spellingCheckToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.spellingCheckToolStripMenuItem.Text = "&Final Spell Check";
            this.spellingCheckToolStripMenuItem.ToolTipText = "Spell check each segment";
            this.spellingCheckToolStripMenuItem.Click += new System.EventHandler(this.spellingCheckToolStripMenuItem_Click);
            // 
            // toolStripSeparator45
            // 
            this.toolStripSeparator45.Name = "toolStripSeparator45";
            this.toolStripSeparator45.Size = new System.Drawing.Size(263, 6);
            // 
            // copyAllToolStripMenuItem
            // 
            this.copyAllToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sourceToTargetToolStripMenuItem,
            this.tagsToolStripMenuItem,
            this.numbersToolStripMenuItem});
            this.copyAllToolStripMenuItem.Name = "copyAllToolStripMenuItem";
            this.copyAllToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.copyAllToolStripMenuItem.Text = "&Copy to Target Options - All";
            // 
            // sourceToTargetToolStripMenuItem
            // 
            this.sourceToTargetToolStripMenuItem.Name = "sourceToTargetToolStripMenuItem";
            this.sourceToTargetToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.sourceToTargetToolStripMenuItem.Text = "Source";
            this.sourceToTargetToolStripMenuItem.Click += new System.EventHandler(this.sourceToTargetToolStripMenuItem_Click);
            // 
            // tagsToolStripMenuItem
            // 
            this.tagsToolStripMenuItem.Name = "tagsToolStripMenuItem";
            this.tagsToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.tagsToolStripMenuItem.Text = "Tags";
            this.tagsToolStripMenuItem.Click += new System.EventHandler(this.tagsToolStripMenuItem_Click);
            // 
            // numbersToolStripMenuItem
            // 
            this.numbersToolStripMenuItem.Name = "numbersToolStripMenuItem";
            this.numbersToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.numbersToolStripMenuItem.Text = "Numbers";
            this.numbersToolStripMenuItem.Click += new System.EventHandler(this.numbersToolStripMenuItem_Click);
            // 
            // mtTranslatetoolStripMenuItem
            // 
            this.mtTranslatetoolStripMenuItem.Name = "mtTranslatetoolStripMenuItem";
            this.mtTranslatetoolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.mtTranslatetoolStripMenuItem.Text = "&Machine Translate - All";
            this.mtTranslatetoolStripMenuItem.ToolTipText = "Use Google Translate to translate all the text";
            this.mtTranslatetoolStripMenuItem.Click += new System.EventHandler(this.mtTranslatetoolStripMenuItem_Click);
            // 
            // automaticWordTitrationToolStripMenuItem
            // 
            this.automaticWordTitrationToolStripMenuItem.Name = "automaticWordTitrationToolStripMenuItem";
            this.automaticWordTitrationToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.automaticWordTitrationToolStripMenuItem.Text = "C&ompared Machine Translation - All";
            this.automaticWordTitrationToolStripMenuItem.ToolTipText = "Fluency will compare the translations of Bing and Google and keep the matches.";
            this.automaticWordTitrationToolStripMenuItem.Visible = false;
            this.automaticWordTitrationToolStripMenuItem.Click += new System.EventHandler(this.automaticWordTitrationToolStripMenuItem_Click);
            // 
            // mergeFTFDocumentsToolStripMenuItem
            // 
            this.mergeFTFDocumentsToolStripMenuItem.Name = "mergeFTFDocumentsToolStripMenuItem";
            this.mergeFTFDocumentsToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.mergeFTFDocumentsToolStripMenuItem.Text = "Merge FTF Doc&uments";
            this.mergeFTFDocumentsToolStripMenuItem.Visible = false;
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            this.toolStripSeparator18.Size = new System.Drawing.Size(263, 6);
            // 
            // transcriptionToolStripMenu
            // 
            this.transcriptionToolStripMenu.Image = ((System.Drawing.Image)(resources.GetObject("transcriptionToolStripMenu.Image")));
            this.transcriptionToolStripMenu.Name = "transcriptionToolStripMenu";
            this.transcriptionToolStripMenu.Size = new System.Drawing.Size(266, 22);
            this.transcriptionToolStripMenu.Text = "&Transcription / OCR";
            this.transcriptionToolStripMenu.Click += new System.EventHandler(this.newTranscriptionProjectToolStripMenuItem_Click);
            // 
            // fileProfileToolStripMenuItem
            // 
            this.fileProfileToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("fileProfileToolStripMenuItem.Image")));
            this.fileProfileToolStripMenuItem.Name = "fileProfileToolStripMenuItem";
            this.fileProfileToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.fileProfileToolStripMenuItem.Text = "&Document/Project Profiler";
            this.fileProfileToolStripMenuItem.Click += new System.EventHandler(this.fileProfileToolStripMenuItem_Click);
            // 
            // showProjectStatisticsToolStripMenuItem
            // 
            this.showProjectStatisticsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("showProjectStatisticsToolStripMenuItem.Image")));
            this.showProjectStatisticsToolStripMenuItem.Name = "showProjectStatisticsToolStripMenuItem";
            this.showProjectStatisticsToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.showProjectStatisticsToolStripMenuItem.Text = "&Project Statistics";
            this.showProjectStatisticsToolStripMenuItem.Click += new System.EventHandler(this.showProjectStatisticsToolStripMenuItem_Click);
            // 
            // documentStatisticsToolStripMenuItem
            // 
            this.documentStatisticsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("documentStatisticsToolStripMenuItem.Image")));
            this.documentStatisticsToolStripMenuItem.Name = "documentStatisticsToolStripMenuItem";
            this.documentStatisticsToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.documentStatisticsToolStripMenuItem.Text = "Document Statistics";
            this.documentStatisticsToolStripMenuItem.Click += new System.EventHandler(this.documentStatisticsToolStripMenuItem_Click);
            // 
            // projectCalculatorToolStripMenuItem
            // 
            this.projectCalculatorToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("projectCalculatorToolStripMenuItem.Image")));
            this.projectCalculatorToolStripMenuItem.Name = "projectCalculatorToolStripMenuItem";
            this.projectCalculatorToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.projectCalculatorToolStripMenuItem.Text = "&Bid Calculator";
            this.projectCalculatorToolStripMenuItem.Click += new System.EventHandler(this.projectCalculatorToolStripMenuItem_Click);
            // 
            // cvtPDFtoRTFStripMenuItem
            // 
            this.cvtPDFtoRTFStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("cvtPDFtoRTFStripMenuItem.Image")));
            this.cvtPDFtoRTFStripMenuItem.Name = "cvtPDFtoRTFStripMenuItem";
            this.cvtPDFtoRTFStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.cvtPDFtoRTFStripMenuItem.Text = "Convert from &PDF";
            this.cvtPDFtoRTFStripMenuItem.Click += new System.EventHandler(this.cvtPDFtoRTFStripMenuItem_Click);
            // 
            // cvtRTFtoPDFStripMenuItem
            // 
            this.cvtRTFtoPDFStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("cvtRTFtoPDFStripMenuItem.Image")));
            this.cvtRTFtoPDFStripMenuItem.Name = "cvtRTFtoPDFStripMenuItem";
            this.cvtRTFtoPDFStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.cvtRTFtoPDFStripMenuItem.Text = "Con&vert to PDF";
            this.cvtRTFtoPDFStripMenuItem.Visible = false;
            this.cvtRTFtoPDFStripMenuItem.Click += new System.EventHandler(this.cvtRTFtoPDFStripMenuItem_Click);
            // 
            // textGridViewToolStripMenuItem
            // 
            this.textGridViewToolStripMenuItem.Name = "textGridViewToolStripMenuItem";
            this.textGridViewToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.textGridViewToolStripMenuItem.Text = "Text &Grid-View";
            this.textGridViewToolStripMenuItem.Visible = false;
            this.textGridViewToolStripMenuItem.Click += new System.EventHandler(this.textGridViewToolStripMenuItem_Click);
            // 
            // simpleEditProofreadToolStripMenuItem
            // 
            this.simpleEditProofreadToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("simpleEditProofreadToolStripMenuItem.Image")));
            this.simpleEditProofreadToolStripMenuItem.Name = "simpleEditProofreadToolStripMenuItem";
            this.simpleEditProofreadToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.simpleEditProofreadToolStripMenuItem.Text = "&Simple Edit / Proofread";
            this.simpleEditProofreadToolStripMenuItem.Visible = false;
            this.simpleEditProofreadToolStripMenuItem.Click += new System.EventHandler(this.simpleEditProofreadToolStripMenuItem_Click);
            // 
            // generateQualityAssuranceReportToolStripMenuItem
            // 
            this.generateQualityAssuranceReportToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("generateQualityAssuranceReportToolStripMenuItem.Image")));
        }
        #endregion
    }
}
