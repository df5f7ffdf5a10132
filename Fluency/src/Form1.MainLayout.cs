using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Speech.Synthesis;
using System.Threading;
using System.Web;
using System.Windows.Forms;

using Fluency.BaseComponents;
using Fluency.Data;
using Fluency.DataStructs;
using Fluency.Main;
using Fluency.ServiceComponents;
using Fluency.SubClasses;
using static Fluency.Utilities;

using Fluency.ApplicationPacks;
using SubSystems.TE;

using Timer = System.Windows.Forms.Timer;
using FluencyObjects = Fluency.ApplicationPacks.FluencyObjects;
using System.Linq;

namespace Fluency
{
	public partial class Form1 : Form, IDualDocSerchable
    {
        /// <summary>
        /// Initialization function for some UI elements which needs to be initialized as part of main Form1 initialization
        /// </summary>
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));

            #region Tools Menu Item
            generateQualityAssuranceReportToolStripMenuItem.Name = "generateQualityAssuranceReportToolStripMenuItem";
            generateQualityAssuranceReportToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            generateQualityAssuranceReportToolStripMenuItem.Text = "Generate &Quality Assurance Report";
            generateQualityAssuranceReportToolStripMenuItem.Click += new System.EventHandler(this.generateQualityAssuranceReportToolStripMenuItem_Click);
            // 
            // trackChangesToolStripMenuItem
            // 
            this.trackChangesToolStripMenuItem.CheckOnClick = true;
            this.trackChangesToolStripMenuItem.Name = "trackChangesToolStripMenuItem";
            this.trackChangesToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.trackChangesToolStripMenuItem.Text = "Track Changes";
            this.trackChangesToolStripMenuItem.Visible = false;
            this.trackChangesToolStripMenuItem.Click += new System.EventHandler(this.trackChangesToolStripMenuItem_Click);
            // 
            // toolStripSeparator40
            // 
            this.toolStripSeparator40.Name = "toolStripSeparator40";
            this.toolStripSeparator40.Size = new System.Drawing.Size(263, 6);
            // 
            // desktopLaptopSynchronizationWizardToolStripMenuItem
            // 
            this.desktopLaptopSynchronizationWizardToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("desktopLaptopSynchronizationWizardToolStripMenuItem.Image")));
            this.desktopLaptopSynchronizationWizardToolStripMenuItem.Name = "desktopLaptopSynchronizationWizardToolStripMenuItem";
            this.desktopLaptopSynchronizationWizardToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.desktopLaptopSynchronizationWizardToolStripMenuItem.Text = "S&ynchronization Wizard";
            this.desktopLaptopSynchronizationWizardToolStripMenuItem.ToolTipText = "Synchronize your TMs and Terminologies between computers.  Can also be used as a b" +
    "ackup system.";
            this.desktopLaptopSynchronizationWizardToolStripMenuItem.Click += new System.EventHandler(this.desktopLaptopSynchronizationWizardToolStripMenuItem_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(263, 6);
            // 
            // preferencesToolStripMenuItem
            // 
            this.preferencesToolStripMenuItem.Name = "preferencesToolStripMenuItem";
            this.preferencesToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.preferencesToolStripMenuItem.Text = "P&references";
            this.preferencesToolStripMenuItem.Click += new System.EventHandler(this.preferencesToolStripMenuItem_Click);
            #endregion

            #region Terminology Menu Item
            this.toolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            toolStripMenuItemTerminologySettings,
            toolStripSeparator7,
            manageTerminologyToolStripMenuItem,
            toolStripMenuItemImpExpTerminology,
            toolStripSeparator27,
            trackHighlightedTermToolStripMenuItem,
            editTrackTerms,
            clearTrackTermsToolStripMenuItem});
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(87, 20);
            this.toolStripMenuItem2.Text = "Terminolog&y";
            // 
            // toolStripMenuItemTerminologySettings
            // 
            this.toolStripMenuItemTerminologySettings.Name = "toolStripMenuItemTerminologySettings";
            this.toolStripMenuItemTerminologySettings.Size = new System.Drawing.Size(219, 22);
            this.toolStripMenuItemTerminologySettings.Text = "Terminology &Preferences...";
            this.toolStripMenuItemTerminologySettings.Click += new System.EventHandler(this.toolStripMenuItemTerminologySettings_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(216, 6);
            // 
            // manageTerminologyToolStripMenuItem
            // 
            this.manageTerminologyToolStripMenuItem.Name = "manageTerminologyToolStripMenuItem";
            this.manageTerminologyToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            this.manageTerminologyToolStripMenuItem.Text = "&Manage Terminology";
            this.manageTerminologyToolStripMenuItem.Click += new System.EventHandler(this.manageTerminologyToolStripMenuItem_Click);
            // 
            // toolStripMenuItemImpExpTerminology
            // 
            this.toolStripMenuItemImpExpTerminology.Name = "toolStripMenuItemImpExpTerminology";
            this.toolStripMenuItemImpExpTerminology.Size = new System.Drawing.Size(219, 22);
            this.toolStripMenuItemImpExpTerminology.Text = "&Import/Export Terminology";
            this.toolStripMenuItemImpExpTerminology.Click += new System.EventHandler(this.ImpExpTerminologytoolStripMenuItem_Click);
            // 
            // toolStripSeparator27
            // 
            this.toolStripSeparator27.Name = "toolStripSeparator27";
            this.toolStripSeparator27.Size = new System.Drawing.Size(216, 6);
            // 
            // trackHighlightedTermToolStripMenuItem
            // 
            this.trackHighlightedTermToolStripMenuItem.Name = "trackHighlightedTermToolStripMenuItem";
            this.trackHighlightedTermToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            this.trackHighlightedTermToolStripMenuItem.Text = "&Track Term(s)";
            this.trackHighlightedTermToolStripMenuItem.ToolTipText = "Track a term(s) throughout my document";
            this.trackHighlightedTermToolStripMenuItem.Click += new System.EventHandler(this.trackHighlightedTermToolStripMenuItem_Click);
            // 
            // editTrackTerms
            // 
            this.editTrackTerms.Name = "editTrackTerms";
            this.editTrackTerms.Size = new System.Drawing.Size(219, 22);
            this.editTrackTerms.Text = "&Edit Tracked Terms";
            this.editTrackTerms.Click += new System.EventHandler(this.editTrackedTerms_Click);
            // 
            // clearTrackTermsToolStripMenuItem
            // 
            this.clearTrackTermsToolStripMenuItem.Name = "clearTrackTermsToolStripMenuItem";
            this.clearTrackTermsToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            this.clearTrackTermsToolStripMenuItem.Text = "&Clear Highlighted Term(s)";
            this.clearTrackTermsToolStripMenuItem.Click += new System.EventHandler(this.clearTerminologyToolStripMenuItem_Click);
            #endregion

            #region Translation Memory Menu Item
            this.translationMemoriesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            toolStripMenuTranslationMemoryPreferences,
            toolStripSeparator14,
            manageTMsToolStripMenuItem,
            importTMXToolStripMenuItem,
            scanAllTextForTMMatchesToolStripMenuItem,
            toolStripSeparator19,
            alignPreviousTranslationToolStripMenuItem,
            openAlignmentToolStripMenuItem});
            this.translationMemoriesToolStripMenuItem.Name = "translationMemoriesToolStripMenuItem";
            this.translationMemoriesToolStripMenuItem.Size = new System.Drawing.Size(134, 20);
            this.translationMemoriesToolStripMenuItem.Text = "Translation &Memories";
            // 
            // toolStripMenuTranslationMemoryPreferences
            // 
            this.toolStripMenuTranslationMemoryPreferences.Name = "toolStripMenuTranslationMemoryPreferences";
            this.toolStripMenuTranslationMemoryPreferences.Size = new System.Drawing.Size(266, 22);
            this.toolStripMenuTranslationMemoryPreferences.Text = "Translation Memory &Preferences...";
            this.toolStripMenuTranslationMemoryPreferences.ToolTipText = "Maximum TMs to display in the Resources.";
            this.toolStripMenuTranslationMemoryPreferences.Click += new System.EventHandler(this.toolStripMenuTranslationMemoryPreferences_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(263, 6);
            // 
            // manageTMsToolStripMenuItem
            // 
            this.manageTMsToolStripMenuItem.Name = "manageTMsToolStripMenuItem";
            this.manageTMsToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.manageTMsToolStripMenuItem.Text = "&Manage Translation Memories";
            this.manageTMsToolStripMenuItem.Click += new System.EventHandler(this.manageTMsToolStripMenuItem_Click);
            // 
            // importTMXToolStripMenuItem
            // 
            this.importTMXToolStripMenuItem.Name = "importTMXToolStripMenuItem";
            this.importTMXToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.importTMXToolStripMenuItem.Text = "&Import/Export Translation Memories";
            this.importTMXToolStripMenuItem.Click += new System.EventHandler(this.importTMtoolStripMenuItem_Click);
            // 
            // scanAllTextForTMMatchesToolStripMenuItem
            // 
            this.scanAllTextForTMMatchesToolStripMenuItem.Name = "scanAllTextForTMMatchesToolStripMenuItem";
            this.scanAllTextForTMMatchesToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.scanAllTextForTMMatchesToolStripMenuItem.Text = "&Translate using TM matches";
            this.scanAllTextForTMMatchesToolStripMenuItem.Click += new System.EventHandler(this.scanAllTextForTMMatchesToolStripMenuItem_Click);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            this.toolStripSeparator19.Size = new System.Drawing.Size(263, 6);
            // 
            // alignPreviousTranslationToolStripMenuItem
            // 
            this.alignPreviousTranslationToolStripMenuItem.Name = "alignPreviousTranslationToolStripMenuItem";
            this.alignPreviousTranslationToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.alignPreviousTranslationToolStripMenuItem.Text = "New &Alignment Project...";
            this.alignPreviousTranslationToolStripMenuItem.ToolTipText = "Create TMX based upon previous translations";
            this.alignPreviousTranslationToolStripMenuItem.Click += new System.EventHandler(this.alignPreviousTranslationToolStripMenuItem_Click);
            // 
            // openAlignmentToolStripMenuItem
            // 
            this.openAlignmentToolStripMenuItem.Name = "openAlignmentToolStripMenuItem";
            this.openAlignmentToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.openAlignmentToolStripMenuItem.Text = "&Open Alignment Project...";
            this.openAlignmentToolStripMenuItem.Click += new System.EventHandler(this.openAlignmentToolStripMenuItem_Click);
            #endregion

            #region Window Menu Item
            this.windowToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.documentsToolStripMenuItem,
            this.toolStripSeparator15});
            this.windowToolStripMenuItem.Name = "windowToolStripMenuItem";
            this.windowToolStripMenuItem.Size = new System.Drawing.Size(63, 20);
            this.windowToolStripMenuItem.Text = "&Window";
            // 
            // documentsToolStripMenuItem
            // 
            this.documentsToolStripMenuItem.Name = "documentsToolStripMenuItem";
            this.documentsToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.documentsToolStripMenuItem.Text = "Documents";
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(132, 6);
            #endregion

            #region Help Menu Item
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.keyboardShortcutsToolStripMenuItem,
            this.toolStripSeparator13,
            this.userManualToolStripMenuItem,
            this.tutorialsToolStripMenuItem,
            this.sendSupportEmailToolStripMenuItem,
            this.toolStripSeparator44,
            this.registerFluencyToolStripMenuItem,
            this.toolStripSeparator54,
            this.checkForFluencyUpdatesToolStripMenuItem,
            this.updateNotesToolStripMenuItem,
            this.toolStripSeparator1,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // keyboardShortcutsToolStripMenuItem
            // 
            this.keyboardShortcutsToolStripMenuItem.Name = "keyboardShortcutsToolStripMenuItem";
            this.keyboardShortcutsToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.keyboardShortcutsToolStripMenuItem.Text = "&Keyboard and Mouse Shortcuts";
            this.keyboardShortcutsToolStripMenuItem.Click += new System.EventHandler(this.keyboardShortcutsToolStripMenuItem_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(236, 6);
            // 
            // userManualToolStripMenuItem
            // 
            this.userManualToolStripMenuItem.Name = "userManualToolStripMenuItem";
            this.userManualToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.userManualToolStripMenuItem.Text = "User &Manual";
            this.userManualToolStripMenuItem.ToolTipText = "View and Search the Fluency User\'s Manual";
            this.userManualToolStripMenuItem.Click += new System.EventHandler(this.userManualToolStripMenuItem_Click);
            // 
            // tutorialsToolStripMenuItem
            // 
            this.tutorialsToolStripMenuItem.Name = "tutorialsToolStripMenuItem";
            this.tutorialsToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.tutorialsToolStripMenuItem.Text = "Video &Tutorials";
            this.tutorialsToolStripMenuItem.Click += new System.EventHandler(this.tutorialsToolStripMenuItem_Click);
            // 
            // sendSupportEmailToolStripMenuItem
            // 
            this.sendSupportEmailToolStripMenuItem.Name = "sendSupportEmailToolStripMenuItem";
            this.sendSupportEmailToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.sendSupportEmailToolStripMenuItem.Text = "&Send Support Email";
            this.sendSupportEmailToolStripMenuItem.Click += new System.EventHandler(this.sendSupportEmailToolStripMenuItem_Click);
            // 
            // toolStripSeparator44
            // 
            this.toolStripSeparator44.Name = "toolStripSeparator44";
            this.toolStripSeparator44.Size = new System.Drawing.Size(236, 6);
            // 
            // registerFluencyToolStripMenuItem
            // 
            this.registerFluencyToolStripMenuItem.Name = "registerFluencyToolStripMenuItem";
            this.registerFluencyToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.registerFluencyToolStripMenuItem.Text = "&Register/Unregister Fluency";
            this.registerFluencyToolStripMenuItem.Click += new System.EventHandler(this.registerFluencyToolStripMenuItem_Click);
            // 
            // toolStripSeparator54
            // 
            this.toolStripSeparator54.Name = "toolStripSeparator54";
            this.toolStripSeparator54.Size = new System.Drawing.Size(236, 6);
            // 
            // checkForFluencyUpdatesToolStripMenuItem
            // 
            this.checkForFluencyUpdatesToolStripMenuItem.Name = "checkForFluencyUpdatesToolStripMenuItem";
            this.checkForFluencyUpdatesToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.checkForFluencyUpdatesToolStripMenuItem.Text = "&Check for Fluency Updates";
            this.checkForFluencyUpdatesToolStripMenuItem.Click += new System.EventHandler(this.checkForFluencyUpdatesToolStripMenuItem_Click);
            // 
            // updateNotesToolStripMenuItem
            // 
            this.updateNotesToolStripMenuItem.Name = "updateNotesToolStripMenuItem";
            this.updateNotesToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.updateNotesToolStripMenuItem.Text = "&View Update Notes";
            this.updateNotesToolStripMenuItem.Visible = false;
            this.updateNotesToolStripMenuItem.Click += new System.EventHandler(this.updateNotesToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(236, 6);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.aboutToolStripMenuItem.Text = "&About Fluency";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);

            #endregion

            #region toolStripButtonClose
            this.toolStripButtonClose.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonClose.BackColor = System.Drawing.Color.Transparent;
            this.toolStripButtonClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.toolStripButtonClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonClose.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripButtonClose.ForeColor = System.Drawing.Color.Black;
            this.toolStripButtonClose.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonClose.Image")));
            this.toolStripButtonClose.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonClose.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.toolStripButtonClose.Name = "toolStripButtonClose";
            this.toolStripButtonClose.Size = new System.Drawing.Size(23, 17);
            this.toolStripButtonClose.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.toolStripButtonClose.ToolTipText = "Close Current Document";
            this.toolStripButtonClose.Click += new System.EventHandler(this.toolStripButtonClose_Click);
            #endregion

            #region tEstToolStripMenuItem
            tEstToolStripMenuItem.Name = "tEstToolStripMenuItem";
            tEstToolStripMenuItem.Size = new System.Drawing.Size(12, 20);
            tEstToolStripMenuItem.Visible = false;
            #endregion

            #region printPreviewDialog1
            // 
            // printPreviewDialog1.AutoScrollMargin
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            // 
            // printPreviewDialog1.AutoScrollMinSize
            // 
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            // 
            // printPreviewDialog1.ClientSize
            // 
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(398, 298);
            printPreviewDialog1.Document = this.printDocument1;
            printPreviewDialog1.Enabled = true;
            printPreviewDialog1.Icon = (Icon)(resources.GetObject("printPreviewDialog1.Icon"));
            printPreviewDialog1.Name = "printPreviewDialog1";
            printPreviewDialog1.Visible = false;
            #endregion

            #region toolStripMain
            toolStripMain.Dock = System.Windows.Forms.DockStyle.None;
            toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnNew,
            this.openToolStripButton,
            this.btnSave,
            this.btnPrint,
            this.btnCut,
            this.btnCopy,
            this.btnPaste,
            this.helpToolStripButton,
            this.toolStripSeparator21,
            this.btnMerge,
            this.btnSplit,
            this.toolStripSeparator20,
            this.btnAddTermToDB,
            this.toolStripSeparatorTimer,
            this.btnPause,
            this.toolStripSeparatorSaveTMs,
            this.btnSaveTMs,
            this.BTtoolStripSeparator,
            this.btnTranslate,
            this.stopSourceEditToolStripButton,
            this.previewToolStripSeparator,
            this.btnPreview,
            this.toolStripSeparator2,
            this.btnSpellCheck,
            this.toolStripSpellCheck,
            this.lblSpellCheck,
            this.toolStripSeparator9,
            this.lblZoomAll,
            this.ddlZoomAll,
            this.btnRefresh,
            this.FlowtoolStripSeparator,
            this.btnFluencyFlow});
            toolStripMain.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            toolStripMain.Location = new System.Drawing.Point(3, 0);
            toolStripMain.Name = "toolStripMain";
            toolStripMain.Size = new System.Drawing.Size(618, 25);
            toolStripMain.TabIndex = 10;
            toolStripMain.Text = "toolStrip1";
            //
            // btnNew
            // 
            this.btnNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNew.Image = ((System.Drawing.Image)(resources.GetObject("btnNew.Image")));
            this.btnNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(23, 22);
            this.btnNew.Text = "&New";
            this.btnNew.ToolTipText = "New Document";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // openToolStripButton
            // 
            this.openToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.openToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("openToolStripButton.Image")));
            this.openToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.openToolStripButton.Name = "openToolStripButton";
            this.openToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.openToolStripButton.Text = "&Open";
            this.openToolStripButton.Click += new System.EventHandler(this.openToolStripButton_Click);
            // 
            // btnSave
            // 
            this.btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(23, 22);
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPrint.Image = ((System.Drawing.Image)(resources.GetObject("btnPrint.Image")));
            this.btnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(23, 22);
            this.btnPrint.Text = "&Print";
            this.btnPrint.ToolTipText = "Print Target Preview";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnCut
            // 
            this.btnCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCut.Image = ((System.Drawing.Image)(resources.GetObject("btnCut.Image")));
            this.btnCut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCut.Name = "btnCut";
            this.btnCut.Size = new System.Drawing.Size(23, 22);
            this.btnCut.Text = "C&ut";
            this.btnCut.Click += new System.EventHandler(this.btnCut_Click);
            // 
            // btnCopy
            // 
            this.btnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCopy.Image = ((System.Drawing.Image)(resources.GetObject("btnCopy.Image")));
            this.btnCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(23, 22);
            this.btnCopy.Text = "&Copy";
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // btnPaste
            // 
            this.btnPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPaste.Image = ((System.Drawing.Image)(resources.GetObject("btnPaste.Image")));
            this.btnPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPaste.Name = "btnPaste";
            this.btnPaste.Size = new System.Drawing.Size(23, 22);
            this.btnPaste.Text = "&Paste";
            this.btnPaste.Click += new System.EventHandler(this.btnPaste_Click);
            // 
            // helpToolStripButton
            // 
            this.helpToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.helpToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("helpToolStripButton.Image")));
            this.helpToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.helpToolStripButton.Name = "helpToolStripButton";
            this.helpToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.helpToolStripButton.Text = "He&lp";
            this.helpToolStripButton.ToolTipText = "User Manual";
            this.helpToolStripButton.Click += new System.EventHandler(this.helpToolStripButton_Click);
            //
            // toolStripSeparator21
            // 
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            this.toolStripSeparator21.Size = new System.Drawing.Size(6, 25);
            // 
            // btnMerge
            // 
            this.btnMerge.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMerge.Enabled = false;
            this.btnMerge.Image = ((System.Drawing.Image)(resources.GetObject("btnMerge.Image")));
            this.btnMerge.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMerge.Name = "btnMerge";
            this.btnMerge.Size = new System.Drawing.Size(23, 22);
            this.btnMerge.Text = "Merge highlighted segments";
            this.btnMerge.Click += new System.EventHandler(this.btnMerge_Click);
            // 
            // btnSplit
            // 
            this.btnSplit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSplit.Enabled = false;
            this.btnSplit.Image = ((System.Drawing.Image)(resources.GetObject("btnSplit.Image")));
            this.btnSplit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSplit.Name = "btnSplit";
            this.btnSplit.Size = new System.Drawing.Size(23, 22);
            this.btnSplit.Text = "Split highlighted segment";
            this.btnSplit.Click += new System.EventHandler(this.btnSplit_Click);
            // 
            // toolStripSeparator20
            // 
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            this.toolStripSeparator20.Size = new System.Drawing.Size(6, 25);
            // 
            // btnAddTermToDB
            // 
            this.btnAddTermToDB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAddTermToDB.Enabled = false;
            this.btnAddTermToDB.Image = ((System.Drawing.Image)(resources.GetObject("btnAddTermToDB.Image")));
            this.btnAddTermToDB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddTermToDB.Name = "btnAddTermToDB";
            this.btnAddTermToDB.Size = new System.Drawing.Size(23, 22);
            this.btnAddTermToDB.Text = "toolStripButton1";
            this.btnAddTermToDB.ToolTipText = "Add highlighted Source Term(s) to Personal Terminology";
            this.btnAddTermToDB.Click += new System.EventHandler(this.toolStripButtonAddTermToDB_Click);
            //
            // toolStripSeparatorTimer
            // 
            this.toolStripSeparatorTimer.Name = "toolStripSeparatorTimer";
            this.toolStripSeparatorTimer.Size = new System.Drawing.Size(6, 25);
            // 
            // btnPause
            // 
            this.btnPause.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPause.Enabled = false;
            this.btnPause.Image = ((System.Drawing.Image)(resources.GetObject("btnPause.Image")));
            this.btnPause.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new System.Drawing.Size(23, 22);
            this.btnPause.ToolTipText = "Pause/Continue Translation Timer";
            this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
            // 
            // toolStripSeparatorSaveTMs
            // 
            this.toolStripSeparatorSaveTMs.Name = "toolStripSeparatorSaveTMs";
            this.toolStripSeparatorSaveTMs.Size = new System.Drawing.Size(6, 25);
            // 
            // btnSaveTMs
            // 
            this.btnSaveTMs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSaveTMs.Enabled = false;
            this.btnSaveTMs.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSaveTMs.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveTMs.Image")));
            this.btnSaveTMs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSaveTMs.Name = "btnSaveTMs";
            this.btnSaveTMs.Size = new System.Drawing.Size(60, 22);
            this.btnSaveTMs.Text = "Save TMs";
            this.btnSaveTMs.ToolTipText = "Save all to Translation Memories";
            this.btnSaveTMs.Click += new System.EventHandler(this.btnSaveTMs_Click);
            // 
            // BTtoolStripSeparator
            // 
            this.BTtoolStripSeparator.Name = "BTtoolStripSeparator";
            this.BTtoolStripSeparator.Size = new System.Drawing.Size(6, 25);
            this.BTtoolStripSeparator.Visible = false;
            // 
            // btnTranslate
            // 
            this.btnTranslate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btnTranslate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnTranslate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTranslate.Image = ((System.Drawing.Image)(resources.GetObject("btnTranslate.Image")));
            this.btnTranslate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnTranslate.Name = "btnTranslate";
            this.btnTranslate.Size = new System.Drawing.Size(93, 22);
            this.btnTranslate.Text = "Begin Translation";
            this.btnTranslate.Visible = false;
            this.btnTranslate.Click += new System.EventHandler(this.btnTranslate_Click);
            // 
            // stopSourceEditToolStripButton
            // 
            this.stopSourceEditToolStripButton.BackColor = System.Drawing.Color.LightCoral;
            this.stopSourceEditToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.stopSourceEditToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("stopSourceEditToolStripButton.Image")));
            this.stopSourceEditToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.stopSourceEditToolStripButton.Name = "stopSourceEditToolStripButton";
            this.stopSourceEditToolStripButton.Size = new System.Drawing.Size(110, 22);
            this.stopSourceEditToolStripButton.Text = "End Editing Source";
            this.stopSourceEditToolStripButton.Visible = false;
            this.stopSourceEditToolStripButton.Click += new System.EventHandler(this.stopSourceEditToolStripButton_Click);
            // 
            // previewToolStripSeparator
            // 
            this.previewToolStripSeparator.Name = "previewToolStripSeparator";
            this.previewToolStripSeparator.Size = new System.Drawing.Size(6, 25);
            this.previewToolStripSeparator.Visible = false;
            // 
            // btnPreview
            // 
            this.btnPreview.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnPreview.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPreview.Image = ((System.Drawing.Image)(resources.GetObject("btnPreview.Image")));
            this.btnPreview.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(49, 22);
            this.btnPreview.Text = "Preview";
            this.btnPreview.Visible = false;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            //
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // btnSpellCheck
            // 
            this.btnSpellCheck.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSpellCheck.Enabled = false;
            this.btnSpellCheck.Image = ((System.Drawing.Image)(resources.GetObject("btnSpellCheck.Image")));
            this.btnSpellCheck.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSpellCheck.Name = "btnSpellCheck";
            this.btnSpellCheck.Size = new System.Drawing.Size(23, 22);
            this.btnSpellCheck.Text = "toolStripButton1";
            this.btnSpellCheck.ToolTipText = "Run Spell Check";
            this.btnSpellCheck.Click += new System.EventHandler(this.btnSpellCheck_Click);
            // 
            // toolStripSpellCheck
            // 
            this.toolStripSpellCheck.Name = "toolStripSpellCheck";
            this.toolStripSpellCheck.Size = new System.Drawing.Size(6, 25);
            // 
            // lblSpellCheck
            // 
            this.lblSpellCheck.Enabled = false;
            this.lblSpellCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSpellCheck.Name = "lblSpellCheck";
            this.lblSpellCheck.Size = new System.Drawing.Size(94, 22);
            this.lblSpellCheck.Text = "Spell Check: none";
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 25);
            // 
            // lblZoomAll
            // 
            this.lblZoomAll.Enabled = false;
            this.lblZoomAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblZoomAll.Name = "lblZoomAll";
            this.lblZoomAll.Size = new System.Drawing.Size(34, 22);
            this.lblZoomAll.Text = "Zoom";

            this.ddlZoomAll.Enabled = false;
            this.ddlZoomAll.Items.AddRange(new object[] {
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
            this.ddlZoomAll.Name = "ddlZoomAll";
            this.ddlZoomAll.Size = new System.Drawing.Size(75, 25);
            this.ddlZoomAll.Text = "100%";
            this.ddlZoomAll.SelectedIndexChanged += new System.EventHandler(this.ddlZoom2_Click);
            this.ddlZoomAll.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ddlZoom2_KeyUp);
            // 
            // btnRefresh
            // 
            this.btnRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnRefresh.DoubleClickEnabled = true;
            this.btnRefresh.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRefresh.Image = ((System.Drawing.Image)(resources.GetObject("btnRefresh.Image")));
            this.btnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(89, 22);
            this.btnRefresh.Text = "Refresh Preview";
            this.btnRefresh.ToolTipText = "Refresh Target Preview";
            this.btnRefresh.Visible = false;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // FlowtoolStripSeparator
            // 
            this.FlowtoolStripSeparator.Name = "FlowtoolStripSeparator";
            this.FlowtoolStripSeparator.Size = new System.Drawing.Size(6, 25);
            this.FlowtoolStripSeparator.Visible = false;
            // 
            // btnFluencyFlow
            // 
            this.btnFluencyFlow.Image = ((System.Drawing.Image)(resources.GetObject("btnFluencyFlow.Image")));
            this.btnFluencyFlow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFluencyFlow.Name = "btnFluencyFlow";
            this.btnFluencyFlow.Size = new System.Drawing.Size(93, 22);
            this.btnFluencyFlow.Text = "FluencyFlow";
            this.btnFluencyFlow.Visible = false;
            this.btnFluencyFlow.Click += new System.EventHandler(this.btnFluencyFlow_Click);

            #endregion
            
            #region Master Toolbar, Container

            // 
            // toolStripContainerMaster
            // 
            this.toolStripContainerMaster.ContentPanel.Controls.Add(this.splitMaster);
            this.toolStripContainerMaster.ContentPanel.Size = new System.Drawing.Size(1013, 660);
            this.toolStripContainerMaster.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainerMaster.LeftToolStripPanelVisible = false;
            this.toolStripContainerMaster.Location = new System.Drawing.Point(0, 24);
            this.toolStripContainerMaster.Name = "toolStripContainerMaster";
            this.toolStripContainerMaster.RightToolStripPanelVisible = false;
            this.toolStripContainerMaster.Size = new System.Drawing.Size(1013, 685);
            this.toolStripContainerMaster.TabIndex = 97;
            this.toolStripContainerMaster.Text = "toolStripContainer1";

            // 
            // toolStripContainerMaster.TopToolStripPanel
            // 
            this.toolStripContainerMaster.TopToolStripPanel.Controls.Add(this.toolStripMain);
            #endregion
            
            #region SplitContainers (Workspace, Resources, Target, Comments)
            // 
            // splitMaster
            // 
            this.splitMaster.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.splitMaster.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMaster.Location = new System.Drawing.Point(0, 0);
            this.splitMaster.Name = "splitMaster";
            this.splitMaster.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitMaster.Panel1
            // 
            this.splitMaster.Panel1.Controls.Add(this.splitWork);
            // 
            // splitMaster.Panel2
            // 
            this.splitMaster.Panel2.Controls.Add(this.splitResources);
            this.splitMaster.Size = new System.Drawing.Size(1013, 660);
            this.splitMaster.SplitterDistance = 403;
            this.splitMaster.TabIndex = 96;
            // 	Workspace (Source, Target)
            // 
            // splitWork
            //
            this.splitWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitWork.Location = new System.Drawing.Point(0, 0);
            this.splitWork.Name = "splitWork";
            // 
            // splitWork.Panel1
            // 
            this.splitWork.Panel1.Controls.Add(this.wrtbSource);
            this.splitWork.Panel1.Controls.Add(this.statusStripSource);
            //
            // splitWork.Panel2
            // 
            this.splitWork.Panel2.Controls.Add(this.splitTarget);
            this.splitWork.Size = new System.Drawing.Size(1013, 403);
            this.splitWork.SplitterDistance = 513;
            this.splitWork.TabIndex = 0;
            // 
            // wrtbSource
            // 
            #region wrtbSource
            this.wrtbSource.AllowDrop = true;
            this.wrtbSource.BorderMargin = true;
            this.wrtbSource.Command = 0;
            this.wrtbSource.ContextMenuStrip = this.contextMenuSource;
            this.wrtbSource.Data = "";
            this.wrtbSource.DictPath = "";
            this.wrtbSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wrtbSource.DoClassCleanup = false;
            this.wrtbSource.DocxData = null;
            this.wrtbSource.FindReplaceInterfaceProvided = true;
            this.wrtbSource.FittedView = false;
            this.wrtbSource.Font = new System.Drawing.Font("Arial", 10F);
            this.wrtbSource.HorzScrollBar = true;
            this.wrtbSource.HtmlAddOnKey = "";
            this.wrtbSource.InServer = false;
            this.wrtbSource.InWebPage = false;
            this.wrtbSource.Location = new System.Drawing.Point(0, 22);
            this.wrtbSource.Name = "wrtbSource";
            this.wrtbSource.PageMode = true;
            this.wrtbSource.PrintViewMode = true;
            this.wrtbSource.ReadOnly = false;
            this.wrtbSource.ReadOnlyMode = false;
            this.wrtbSource.Rtf = "";
            this.wrtbSource.RTFOutput = true;
            this.wrtbSource.SelectedRtf = "";
            this.wrtbSource.SelectedText = "";
            this.wrtbSource.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            this.wrtbSource.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            this.wrtbSource.SelectionLength = 0;
            this.wrtbSource.SelectionStart = 0;
            this.wrtbSource.ShowRuler = false;
            this.wrtbSource.ShowStatusBar = false;
            this.wrtbSource.ShowToolBar = false;
            this.wrtbSource.ShowVertRuler = false;
            this.wrtbSource.Size = new System.Drawing.Size(513, 381);
            this.wrtbSource.SpellTimeDllFolder = "";
            this.wrtbSource.SpellTimeKey = "";
            this.wrtbSource.TabIndex = 62;
            this.wrtbSource.TernKey = "TERN-LICENSE-KEY";
            this.wrtbSource.UseWindow = true;
            this.wrtbSource.VertScrollBar = true;
            this.wrtbSource.WordWrap = true;
            this.wrtbSource.Preprocess += new SubSystems.TE.Tern.EventPreprocess(this.wrtbSource_Preprocess);
            this.wrtbSource.ReadOnlyChanged += new System.EventHandler(this.wrtbSource_ReadOnlyChanged);
            this.wrtbSource.MouseUp += new System.Windows.Forms.MouseEventHandler(this.wrtbSource_MouseUp);
            this.wrtbSource.KeyDown += new System.Windows.Forms.KeyEventHandler(this.wrtbSource_KeyDown);
            this.wrtbSource.MouseHover += new System.EventHandler(this.wrtbSource_MouseHover);
            this.wrtbSource.LostFocus += new System.EventHandler(this.wrtbSource_LostFocus);
            this.wrtbSource.MouseDown += new System.Windows.Forms.MouseEventHandler(this.wrtbSource_MouseDown);
            this.wrtbSource.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.wrtbSource_MouseDoubleClick);
            #endregion
            // 
            // statusStripSource
            // 
            #region statusStripSource
            this.statusStripSource.AllowMerge = false;
            this.statusStripSource.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.statusStripSource.Dock = System.Windows.Forms.DockStyle.Top;
            this.statusStripSource.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblSourcePane});
            this.statusStripSource.Location = new System.Drawing.Point(0, 0);
            this.statusStripSource.Name = "statusStripSource";
            this.statusStripSource.Size = new System.Drawing.Size(513, 22);
            this.statusStripSource.SizingGrip = false;
            this.statusStripSource.TabIndex = 63;
            this.statusStripSource.Text = "statusStrip2";
            // 
            // lblSourcePane
            // 
            this.lblSourcePane.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.lblSourcePane.BorderStyle = System.Windows.Forms.Border3DStyle.Bump;
            this.lblSourcePane.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSourcePane.Name = "lblSourcePane";
            this.lblSourcePane.Size = new System.Drawing.Size(80, 17);
            this.lblSourcePane.Text = "Source Text";
            #endregion

            // 
            // splitTarget
            // 
            #region splitTarget
            this.splitTarget.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitTarget.Location = new System.Drawing.Point(0, 0);
            this.splitTarget.Name = "splitTarget";
            this.splitTarget.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitTarget.Panel1
            // 
            this.splitTarget.Panel1.Controls.Add(this.toolStripContainerTP);
            this.splitTarget.Panel1.Controls.Add(this.statusStripPrevious);
            // 
            // splitTarget.Panel2
            // 
            this.splitTarget.Panel2.Controls.Add(this.splitTarComment);
            this.splitTarget.Panel2.Controls.Add(this.statusStripTarget);
            this.splitTarget.Size = new System.Drawing.Size(496, 403);
            this.splitTarget.SplitterDistance = 211;
            this.splitTarget.TabIndex = 0;
            this.splitTarget.Tag = "";
            #endregion

            #region Target Preview
            // 
            // toolStripContainerTP
            // 
            // 
            // toolStripContainerTP.ContentPanel
            // 
            this.toolStripContainerTP.BottomToolStripPanelVisible = false;
            this.toolStripContainerTP.ContentPanel.Controls.Add(this.wrtbTargetPreview);
            this.toolStripContainerTP.ContentPanel.Size = new System.Drawing.Size(496, 164);
            this.toolStripContainerTP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainerTP.LeftToolStripPanelVisible = false;
            this.toolStripContainerTP.Location = new System.Drawing.Point(0, 22);
            this.toolStripContainerTP.Name = "toolStripContainerTP";
            this.toolStripContainerTP.RightToolStripPanelVisible = false;
            this.toolStripContainerTP.Size = new System.Drawing.Size(496, 189);
            this.toolStripContainerTP.TabIndex = 93;
            this.toolStripContainerTP.Text = "toolStripContainer1";
            //
            // wrtbTargetPreview
            // 
            #region wrtbTargetPreview
            this.wrtbTargetPreview.BorderMargin = true;
            this.wrtbTargetPreview.Command = 0;
            this.wrtbTargetPreview.ContextMenuStrip = this.contextMenuTargetPreview;
            this.wrtbTargetPreview.Data = "";
            this.wrtbTargetPreview.DictPath = "";
            this.wrtbTargetPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wrtbTargetPreview.DoClassCleanup = false;
            this.wrtbTargetPreview.DocxData = null;
            this.wrtbTargetPreview.FindReplaceInterfaceProvided = true;
            this.wrtbTargetPreview.FittedView = false;
            this.wrtbTargetPreview.Font = new System.Drawing.Font("Arial", 10F);
            this.wrtbTargetPreview.HorzScrollBar = true;
            this.wrtbTargetPreview.HtmlAddOnKey = "";
            this.wrtbTargetPreview.InServer = false;
            this.wrtbTargetPreview.InWebPage = false;
            this.wrtbTargetPreview.Location = new System.Drawing.Point(0, 0);
            this.wrtbTargetPreview.Name = "wrtbTargetPreview";
            this.wrtbTargetPreview.PageMode = true;
            this.wrtbTargetPreview.PrintViewMode = true;
            this.wrtbTargetPreview.ReadOnly = true;
            this.wrtbTargetPreview.ReadOnlyMode = true;
            this.wrtbTargetPreview.Rtf = "";
            this.wrtbTargetPreview.RTFOutput = true;
            this.wrtbTargetPreview.SelectedRtf = "";
            this.wrtbTargetPreview.SelectedText = "";
            this.wrtbTargetPreview.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            this.wrtbTargetPreview.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            this.wrtbTargetPreview.SelectionLength = 0;
            this.wrtbTargetPreview.SelectionStart = 0;
            this.wrtbTargetPreview.ShowRuler = false;
            this.wrtbTargetPreview.ShowStatusBar = false;
            this.wrtbTargetPreview.ShowToolBar = false;
            this.wrtbTargetPreview.ShowVertRuler = false;
            this.wrtbTargetPreview.Size = new System.Drawing.Size(496, 164);
            this.wrtbTargetPreview.SpellTimeDllFolder = "";
            this.wrtbTargetPreview.SpellTimeKey = "";
            this.wrtbTargetPreview.TabIndex = 90;
            this.wrtbTargetPreview.TernKey = "TERN-LICENSE-KEY";
            this.wrtbTargetPreview.UseWindow = true;
            this.wrtbTargetPreview.VertScrollBar = true;
            this.wrtbTargetPreview.WordWrap = true;
            this.wrtbTargetPreview.Preprocess += new SubSystems.TE.Tern.EventPreprocess(this.wrtbTargetPreview_Preprocess);
            this.wrtbTargetPreview.DoubleClick += new System.EventHandler(this.wrtbTargetPreview_DoubleClick);
            this.wrtbTargetPreview.KeyDown += new KeyEventHandler(this.wrtbTargetPreview_KeyDown);
            this.wrtbTargetPreview.LostFocus += new System.EventHandler(this.wrtbTargetPreview_LostFocus);
            this.wrtbTargetPreview.MouseClick += new MouseEventHandler(wrtbTargetPreview_MouseClick);
            #endregion
            //
            // statusStripPrevious
            // 
            #region statusStripPrevious
            this.statusStripPrevious.AllowMerge = false;
            this.statusStripPrevious.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.statusStripPrevious.Dock = System.Windows.Forms.DockStyle.Top;
            this.statusStripPrevious.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblTargetPane});
            this.statusStripPrevious.Location = new System.Drawing.Point(0, 0);
            this.statusStripPrevious.Name = "statusStripPrevious";
            this.statusStripPrevious.Size = new System.Drawing.Size(496, 22);
            this.statusStripPrevious.SizingGrip = false;
            this.statusStripPrevious.TabIndex = 91;
            this.statusStripPrevious.Text = "statusStrip4";
            // 
            // lblTargetPane
            // 
            this.lblTargetPane.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.lblTargetPane.BorderStyle = System.Windows.Forms.Border3DStyle.Bump;
            this.lblTargetPane.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTargetPane.Name = "lblTargetPane";
            this.lblTargetPane.Size = new System.Drawing.Size(99, 17);
            this.lblTargetPane.Text = "Target Preview";
            #endregion

            //
            // splitTarComment
            // 
            #region splitTarComment
            this.splitTarComment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitTarComment.Location = new System.Drawing.Point(0, 22);
            this.splitTarComment.Name = "splitTarComment";
            this.splitTarComment.Orientation = System.Windows.Forms.Orientation.Horizontal;
            //
            // splitTarComment.Panel1
            // 
            this.splitTarComment.Panel1.Controls.Add(this.targetPanel);
            //
            // splitTarComment.Panel2
            // 
            this.splitTarComment.Panel2.Controls.Add(this.rtbComments);
            this.splitTarComment.Panel2.Controls.Add(this.statusStripComment);
            this.splitTarComment.Panel2Collapsed = true;
            this.splitTarComment.Size = new System.Drawing.Size(496, 166);
            this.splitTarComment.SplitterDistance = 92;
            this.splitTarComment.TabIndex = 2;
            #endregion

            // 
            // targetPanel
            // 
            #region targetPanel
            this.targetPanel.Controls.Add(this.toolStripContainerTarget);
            this.targetPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.targetPanel.Location = new System.Drawing.Point(0, 0);
            this.targetPanel.Name = "targetPanel";
            this.targetPanel.Size = new System.Drawing.Size(496, 166);
            this.targetPanel.TabIndex = 1;
            #endregion

            // 
            // toolStripContainerTarget
            // 
            #region toolStripContainerTarget
            // 
            // toolStripContainerTarget.BottomToolStripPanel
            // 
            this.toolStripContainerTarget.BottomToolStripPanel.Controls.Add(this.toolStripSymbols);
            // 
            // toolStripContainerTarget.ContentPanel
            // 
            this.toolStripContainerTarget.ContentPanel.Controls.Add(this.wrtbSCTarget);
            this.toolStripContainerTarget.ContentPanel.Size = new System.Drawing.Size(496, 166);
            this.toolStripContainerTarget.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainerTarget.LeftToolStripPanelVisible = false;
            this.toolStripContainerTarget.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainerTarget.Name = "toolStripContainerTarget";
            this.toolStripContainerTarget.RightToolStripPanelVisible = false;
            this.toolStripContainerTarget.Size = new System.Drawing.Size(496, 166);
            this.toolStripContainerTarget.TabIndex = 1;
            this.toolStripContainerTarget.Text = "toolStripContainer1";
            // 
            // toolStripContainerTarget.TopToolStripPanel
            // 
            this.toolStripContainerTarget.TopToolStripPanel.Controls.Add(this.toolStripEdit);
            #endregion
            //
            // toolStripSymbols
            //
            #region toolStripSymbols
            this.toolStripSymbols.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripSymbols.Location = new System.Drawing.Point(3, 0);
            this.toolStripSymbols.Name = "toolStripSymbols";
            this.toolStripSymbols.Size = new System.Drawing.Size(111, 25);
            this.toolStripSymbols.TabIndex = 0;
            this.toolStripSymbols.Visible = false;
            #endregion
            //
            // wrtbSCTarget
            // 
            #region wrtbSCTarget
            this.wrtbSCTarget.AllowDrop = true;
            this.wrtbSCTarget.BorderMargin = true;
            this.wrtbSCTarget.Command = 0;
            this.wrtbSCTarget.ContextMenuStrip = this.contextMenuTarget;
            this.wrtbSCTarget.Data = "";
            this.wrtbSCTarget.DictPath = "";
            this.wrtbSCTarget.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wrtbSCTarget.DoClassCleanup = false;
            this.wrtbSCTarget.DocxData = null;
            this.wrtbSCTarget.Enabled = false;
            this.wrtbSCTarget.FindReplaceInterfaceProvided = true;
            this.wrtbSCTarget.FittedView = true;
            this.wrtbSCTarget.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wrtbSCTarget.HorzScrollBar = false;
            this.wrtbSCTarget.HtmlAddOnKey = "";
            this.wrtbSCTarget.ImeMode = System.Windows.Forms.ImeMode.On;
            this.wrtbSCTarget.InServer = false;
            this.wrtbSCTarget.InWebPage = false;
            this.wrtbSCTarget.Location = new System.Drawing.Point(0, 0);
            this.wrtbSCTarget.Name = "wrtbSCTarget";
            this.wrtbSCTarget.PageMode = false;
            this.wrtbSCTarget.PrintViewMode = true;
            this.wrtbSCTarget.ReadOnly = false;
            this.wrtbSCTarget.ReadOnlyMode = false;
            this.wrtbSCTarget.RightToLeftExpected = System.Windows.Forms.RightToLeft.No;
            this.wrtbSCTarget.Rtf = "";
            this.wrtbSCTarget.RTFOutput = true;
            this.wrtbSCTarget.SelectedRtf = "";
            this.wrtbSCTarget.SelectedText = "";
            this.wrtbSCTarget.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            this.wrtbSCTarget.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            this.wrtbSCTarget.SelectionLength = 0;
            this.wrtbSCTarget.SelectionStart = 0;
            this.wrtbSCTarget.SelectionUnderlineColor = WSTRichTextBoxSpellCheck.UnderlineColor.Black;
            this.wrtbSCTarget.SelectionUnderlineStyle = WSTRichTextBoxSpellCheck.UnderlineStyle.None;
            this.wrtbSCTarget.ShowRuler = false;
            this.wrtbSCTarget.ShowStatusBar = false;
            this.wrtbSCTarget.ShowToolBar = false;
            this.wrtbSCTarget.ShowVertRuler = false;
            this.wrtbSCTarget.Size = new System.Drawing.Size(496, 166);
            this.wrtbSCTarget.SpellTimeDllFolder = "";
            this.wrtbSCTarget.SpellTimeKey = "";
            this.wrtbSCTarget.TabIndex = 53;
            this.wrtbSCTarget.TabStop = false;
            this.wrtbSCTarget.TernKey = "TERN-LICENSE-KEY";
            this.wrtbSCTarget.UseWindow = true;
            this.wrtbSCTarget.VertScrollBar = true;
            this.wrtbSCTarget.WordWrap = true;
            this.wrtbSCTarget.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.wrtbSCTarget_KeyPress);
            this.wrtbSCTarget.MouseWheel += new System.Windows.Forms.MouseEventHandler(Mouse_Wheel);
            this.wrtbSCTarget.Preprocess += new SubSystems.TE.Tern.EventPreprocess(this.wrtbSCTarget_Preprocess);
            this.wrtbSCTarget.MouseUp += new System.Windows.Forms.MouseEventHandler(this.wrtbSCTarget_MouseUp);
            this.wrtbSCTarget.KeyDown += new System.Windows.Forms.KeyEventHandler(this.wrtbSCTarget_KeyDown);
            this.wrtbSCTarget.LostFocus += new System.EventHandler(this.wrtbSCTarget_LostFocus);
            this.wrtbSCTarget.MouseClick += new System.Windows.Forms.MouseEventHandler(this.wrtbSCTarget_MouseClick);
            this.wrtbSCTarget.KeyUp += new System.Windows.Forms.KeyEventHandler(this.wrtbSCTarget_KeyUp);
            #endregion
            //
            // toolStripEdit
            // 
            #region toolStripEdit
            this.toolStripEdit.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnPrevious,
            this.btnNext,
            this.toolStripSeparator17,
            this.btnPreviousEmpty,
            this.btnNextEmpty,
            this.toolStripSeparator55,
            this.btnCopySource,
            this.btnMTSource,
            this.btnCopyTags,
            this.toolStripSeparator29,
            this.btnUndo,
            this.btnRedo,
            this.toolStripSeparator58,
            this.btnBold,
            this.btnItalic,
            this.btnUnderline,
            this.btnStrikethrough,
            this.tsbSuperscript,
            this.tsbSubscript,
            this.toolStripSeparator16,
            this.btnAddHyperlink,
            this.btnInsertSymbolDialog,
            this.toolStripSeparatorUnfin,
            this.btnAllIncomplete,
            this.btnUnfinished,
            this.tsbPrevUnfin,
            this.tsbNextUnfin,
            this.btnAllFinished});
            this.toolStripEdit.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStripEdit.Location = new System.Drawing.Point(3, 0);
            this.toolStripEdit.Name = "toolStripEdit";
            this.toolStripEdit.Size = new System.Drawing.Size(565, 25);
            this.toolStripEdit.TabIndex = 46;
            this.toolStripEdit.Visible = false;
            // 
            // btnPrevious
            // 
            this.btnPrevious.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPrevious.Image = ((System.Drawing.Image)(resources.GetObject("btnPrevious.Image")));
            this.btnPrevious.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(23, 22);
            this.btnPrevious.Text = "Previous Sentence";
            this.btnPrevious.ToolTipText = "Previous Sentence (Ctrl + Up Arrow)";
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // btnNext
            // 
            this.btnNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNext.Image = ((System.Drawing.Image)(resources.GetObject("btnNext.Image")));
            this.btnNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(23, 22);
            this.btnNext.Text = "Next Sentence";
            this.btnNext.ToolTipText = "Next Sentence (Ctrl + Down Arrow)";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            this.toolStripSeparator17.Size = new System.Drawing.Size(6, 25);
            // 
            // btnPreviousEmpty
            // 
            this.btnPreviousEmpty.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPreviousEmpty.Image = ((System.Drawing.Image)(resources.GetObject("btnPreviousEmpty.Image")));
            this.btnPreviousEmpty.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPreviousEmpty.Name = "btnPreviousEmpty";
            this.btnPreviousEmpty.Size = new System.Drawing.Size(23, 22);
            this.btnPreviousEmpty.Text = "Previous Empty";
            this.btnPreviousEmpty.ToolTipText = "Jump to Previous empty segment";
            this.btnPreviousEmpty.Visible = false;
            this.btnPreviousEmpty.Click += new System.EventHandler(this.btnPreviousEmpty_Click);
            // 
            // btnNextEmpty
            // 
            this.btnNextEmpty.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNextEmpty.Image = ((System.Drawing.Image)(resources.GetObject("btnNextEmpty.Image")));
            this.btnNextEmpty.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNextEmpty.Name = "btnNextEmpty";
            this.btnNextEmpty.Size = new System.Drawing.Size(23, 22);
            this.btnNextEmpty.Text = "Next Empty";
            this.btnNextEmpty.ToolTipText = "Jump to Next empty segment";
            this.btnNextEmpty.Visible = false;
            this.btnNextEmpty.Click += new System.EventHandler(this.btnNextEmpty_Click);
            // 
            // toolStripSeparator55
            // 
            this.toolStripSeparator55.Name = "toolStripSeparator55";
            this.toolStripSeparator55.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator55.Visible = false;
            // 
            // btnCopySource
            // 
            this.btnCopySource.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCopySource.Image = ((System.Drawing.Image)(resources.GetObject("btnCopySource.Image")));
            this.btnCopySource.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCopySource.Name = "btnCopySource";
            this.btnCopySource.Size = new System.Drawing.Size(25, 22);
            this.btnCopySource.Text = "CS";
            this.btnCopySource.ToolTipText = "Copy the current Source segment to Target (Ctrl + Shift + S)";
            this.btnCopySource.Click += new System.EventHandler(this.btnCopySource_Click);
            // 
            // btnMTSource
            // 
            this.btnMTSource.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnMTSource.Image = ((System.Drawing.Image)(resources.GetObject("btnMTSource.Image")));
            this.btnMTSource.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMTSource.Name = "btnMTSource";
            this.btnMTSource.Size = new System.Drawing.Size(29, 22);
            this.btnMTSource.Text = "MT";
            this.btnMTSource.ToolTipText = "Machine Translate the current segment (Ctrl + Shift + M)";
            this.btnMTSource.Click += new System.EventHandler(this.btnMTSource_Click);
            // 
            // btnCopyTags
            // 
            this.btnCopyTags.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCopyTags.Image = ((System.Drawing.Image)(resources.GetObject("btnCopyTags.Image")));
            this.btnCopyTags.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCopyTags.Name = "btnCopyTags";
            this.btnCopyTags.Size = new System.Drawing.Size(26, 22);
            this.btnCopyTags.Text = "CT";
            this.btnCopyTags.ToolTipText = "Copy the next $ # tag from the current segment in Source Text to Target Text (Ctrl" +
    " + Shift + C)";
            this.btnCopyTags.Click += new System.EventHandler(this.btnCopyTags_Click);
            // 
            // toolStripSeparator29
            // 
            this.toolStripSeparator29.Name = "toolStripSeparator29";
            this.toolStripSeparator29.Size = new System.Drawing.Size(6, 25);
            // 
            // btnUndo
            // 
            this.btnUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnUndo.Image = ((System.Drawing.Image)(resources.GetObject("btnUndo.Image")));
            this.btnUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUndo.Name = "btnUndo";
            this.btnUndo.Size = new System.Drawing.Size(23, 22);
            this.btnUndo.ToolTipText = "Undo";
            this.btnUndo.Click += new System.EventHandler(this.btnUndo_Click);
            // 
            // btnRedo
            // 
            this.btnRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnRedo.Image = ((System.Drawing.Image)(resources.GetObject("btnRedo.Image")));
            this.btnRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRedo.Name = "btnRedo";
            this.btnRedo.Size = new System.Drawing.Size(23, 22);
            this.btnRedo.ToolTipText = "Redo";
            this.btnRedo.Click += new System.EventHandler(this.btnRedo_Click);
            // 
            // toolStripSeparator58
            // 
            this.toolStripSeparator58.Name = "toolStripSeparator58";
            this.toolStripSeparator58.Size = new System.Drawing.Size(6, 25);
            // 
            // btnBold
            // 
            this.btnBold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnBold.Image = ((System.Drawing.Image)(resources.GetObject("btnBold.Image")));
            this.btnBold.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnBold.Name = "btnBold";
            this.btnBold.Size = new System.Drawing.Size(23, 22);
            this.btnBold.Text = "B";
            this.btnBold.ToolTipText = "Bold (Ctrl + B)";
            this.btnBold.Click += new System.EventHandler(this.btnBold_Click);
            // 
            // btnItalic
            // 
            this.btnItalic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnItalic.Image = ((System.Drawing.Image)(resources.GetObject("btnItalic.Image")));
            this.btnItalic.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnItalic.Name = "btnItalic";
            this.btnItalic.Size = new System.Drawing.Size(23, 22);
            this.btnItalic.Text = "I";
            this.btnItalic.ToolTipText = "Italic (Ctrl + I)";
            this.btnItalic.Click += new System.EventHandler(this.btnItalic_Click);
            // 
            // btnUnderline
            // 
            this.btnUnderline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnUnderline.Image = ((System.Drawing.Image)(resources.GetObject("btnUnderline.Image")));
            this.btnUnderline.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUnderline.Name = "btnUnderline";
            this.btnUnderline.Size = new System.Drawing.Size(23, 22);
            this.btnUnderline.Text = "U";
            this.btnUnderline.ToolTipText = "Underline (Ctrl + U)";
            this.btnUnderline.Click += new System.EventHandler(this.btnUnderline_Click);
            // 
            // btnStrikethrough
            // 
            this.btnStrikethrough.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnStrikethrough.Image = ((System.Drawing.Image)(resources.GetObject("btnStrikethrough.Image")));
            this.btnStrikethrough.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnStrikethrough.Name = "btnStrikethrough";
            this.btnStrikethrough.Size = new System.Drawing.Size(23, 22);
            this.btnStrikethrough.Text = "toolStripButton1";
            this.btnStrikethrough.ToolTipText = "Strikethrough";
            this.btnStrikethrough.Click += new System.EventHandler(this.btnStrikethrough_Click);
            // 
            // tsbSuperscript
            // 
            this.tsbSuperscript.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSuperscript.Image = ((System.Drawing.Image)(resources.GetObject("tsbSuperscript.Image")));
            this.tsbSuperscript.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSuperscript.Name = "tsbSuperscript";
            this.tsbSuperscript.Size = new System.Drawing.Size(23, 22);
            this.tsbSuperscript.ToolTipText = "Superscript";
            this.tsbSuperscript.Click += new System.EventHandler(this.tsbSuperscript_Click);
            // 
            // tsbSubscript
            // 
            this.tsbSubscript.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSubscript.Image = ((System.Drawing.Image)(resources.GetObject("tsbSubscript.Image")));
            this.tsbSubscript.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSubscript.Name = "tsbSubscript";
            this.tsbSubscript.Size = new System.Drawing.Size(23, 22);
            this.tsbSubscript.ToolTipText = "Subscript";
            this.tsbSubscript.Click += new System.EventHandler(this.tsbSubscript_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new System.Drawing.Size(6, 25);
            // 
            // btnAddHyperlink
            // 
            this.btnAddHyperlink.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAddHyperlink.Image = ((System.Drawing.Image)(resources.GetObject("btnAddHyperlink.Image")));
            this.btnAddHyperlink.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddHyperlink.Name = "btnAddHyperlink";
            this.btnAddHyperlink.Size = new System.Drawing.Size(23, 22);
            this.btnAddHyperlink.Text = "Add hyperlink";
            this.btnAddHyperlink.ToolTipText = "Make hyperlink";
            this.btnAddHyperlink.Click += new System.EventHandler(this.btnAddHyperlink_Click);
            #endregion
            #endregion
            #endregion
        }
    }
}
