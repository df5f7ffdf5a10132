/*
 * Builds the main window of a translation editor: source, target and target-preview text panes,
 * glossary, concordance and web-browser resource tabs, a chat tab, and the toolbars, menus and
 * status strips around them. It also creates the background workers the form uses. Each context
 * menu gets its items in display order and an Opening handler. Click handlers are wired straight
 * to Form1 methods, and several controls share one handler. The remaining control setup is
 * delegated to the InitializeComponentPart methods.
 */
using System;
using System.Collections.Generic;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Threading;
using System.Linq;
using System.IO;
using System.Web;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.ComponentModel;
using System.Resources;
using System.Data.SqlServerCe;
using System.Web.Services;
using Microsoft.Win32;
using NHunspell;
using FluencyCore;
using System.IO.Compression;
using Microsoft.Office.Core;
using BCL.EasyConverterLib.Interop;
using ICSharpCode.SharpZipLib.Zip;
using System.Windows.Forms.Design;

namespace Fluency
{
    public partial class Form1 : Form, IDualDocSerchable
    {
        /// <summary>
        /// Builds the whole main window. Every control field is constructed at the top, before any
        /// property is set, so the four InitializeComponentPart calls at the end can reference any
        /// of them. Moving a construction into a later part would let earlier setup code reach a
        /// null field. Layout is suspended on each container first, so the parts run with layout
        /// deferred.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.contextMenuSource = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextSourceCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.copySelectedTextToTargetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextSourcePaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
            this.contextSourceAddTerm = new System.Windows.Forms.ToolStripMenuItem();
            this.contextSourceAddAutoText = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator49 = new System.Windows.Forms.ToolStripSeparator();
            this.viewFontToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator35 = new System.Windows.Forms.ToolStripSeparator();
            this.contextSourceConvertMetric = new System.Windows.Forms.ToolStripMenuItem();
            this.contextSourceCurrency = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator41 = new System.Windows.Forms.ToolStripSeparator();
            this.contextSourceEditSource = new System.Windows.Forms.ToolStripMenuItem();
            this.dock1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTipMain = new System.Windows.Forms.ToolTip(this.components);
            this.btnRtoTTM = new System.Windows.Forms.Button();
            this.contextMenuTarget = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextTargetCut = new System.Windows.Forms.ToolStripMenuItem();
            this.contextTargetCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.contextTargetPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
            this.contextTargetAddTerm = new System.Windows.Forms.ToolStripMenuItem();
            this.contextTargetAddAutoText = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator50 = new System.Windows.Forms.ToolStripSeparator();
            this.contextTargetFont = new System.Windows.Forms.ToolStripMenuItem();
            this.contextTargetChangeTextColor = new System.Windows.Forms.ToolStripMenuItem();
            this.contextTargetChangeTextBackroundColor = new System.Windows.Forms.ToolStripMenuItem();
            this.dock2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator42 = new System.Windows.Forms.ToolStripSeparator();
            this.chkConTarget = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtChatFileUser = new System.Windows.Forms.TextBox();
            this.btnChatSendFile = new System.Windows.Forms.Button();
            this.btnRtoT2 = new System.Windows.Forms.Button();
            this.btnRtoT3 = new System.Windows.Forms.Button();
            this.chkFuzzy = new System.Windows.Forms.CheckBox();
            this.txtChatUser = new System.Windows.Forms.TextBox();
            this.chkCollaborate = new System.Windows.Forms.CheckBox();
            this.btnRtoT1 = new System.Windows.Forms.Button();
            this.btnSendTM = new System.Windows.Forms.Button();
            this.btnMyMemory = new System.Windows.Forms.Button();
            this.contextMenuTargetPreview = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextTPCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator39 = new System.Windows.Forms.ToolStripSeparator();
            this.contextTPAddAutoText = new System.Windows.Forms.ToolStripMenuItem();
            this.contextTargetPreviewAddTermsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addCommentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator46 = new System.Windows.Forms.ToolStripSeparator();
            this.contextTPFont = new System.Windows.Forms.ToolStripMenuItem();
            this.contextTPChangeTextColor = new System.Windows.Forms.ToolStripMenuItem();
            this.contextTPTextBKcolor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator43 = new System.Windows.Forms.ToolStripSeparator();
            this.dock3 = new System.Windows.Forms.ToolStripMenuItem();
            this.contextTMCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator28 = new System.Windows.Forms.ToolStripSeparator();
            this.contextTMAddTerm = new System.Windows.Forms.ToolStripMenuItem();
            this.contextTMAddAutoText = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStripGloss = new System.Windows.Forms.StatusStrip();
            this.btnRefreshGloss = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStripTM = new System.Windows.Forms.StatusStrip();
            this.btnRefreshTMs = new System.Windows.Forms.ToolStripStatusLabel();
            this.parseTextBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblSegmentsLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblSentences = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblCurSegment = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblUnfinished = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblComplete = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblBotPerc = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblWordsLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblSourceCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblWordCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblSourceComplete = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblTargetCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblTargetWord = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblSpeed = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.lbTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newFluencyDocumentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newFluencyProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newTranscriptionProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openDocumentToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.openProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.projectFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.saveTranslationAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editAndSaveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFluencyDocumentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFluencyProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.importRTFTableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportFileAsRTFTableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorProject = new System.Windows.Forms.ToolStripSeparator();
            this.pageSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printPreviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.recentFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator30 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.projectSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.translationFileSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator31 = new System.Windows.Forms.ToolStripSeparator();
            this.undoCtrlZToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redoCtrlHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.findToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.replaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator34 = new System.Windows.Forms.ToolStripSeparator();
            this.segmentationRulesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.segmentationExceptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.segmentFilterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator52 = new System.Windows.Forms.ToolStripSeparator();
            this.editAutoTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator37 = new System.Windows.Forms.ToolStripSeparator();
            this.editSourceTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearFromTargetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearEverythingFromTargetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showTargetPreviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showAllResourcesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showTMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showGlossTabtoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showOtherResourcestoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showInsertSymbolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.translationStatisticsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showWhitespaceCharactersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showNotestoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showLineNumbersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator26 = new System.Windows.Forms.ToolStripSeparator();
            this.zoomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ddlZoomSource = new System.Windows.Forms.ToolStripComboBox();
            this.zoomTargetPreviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ddlzoomTargetPreview = new System.Windows.Forms.ToolStripComboBox();
            this.zoomTargetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ddlzoomTarget = new System.Windows.Forms.ToolStripComboBox();
            this.tMGlossaryAndResourceTextZoomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ddlZoomResource = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeperator1112 = new System.Windows.Forms.ToolStripSeparator();
            this.showHiddenTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator32 = new System.Windows.Forms.ToolStripSeparator();
            this.swapDisplayPanesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sourceTargetPageModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.formatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autoCorrectTargetTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator33 = new System.Windows.Forms.ToolStripSeparator();
            this.targetPreviewFontToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator38 = new System.Windows.Forms.ToolStripSeparator();
            this.sourceBackgroundColorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setResourcesFontToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setTagColorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spellCheckOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addSpellcheckDictionaryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetDefaultToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spellingCheckToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator45 = new System.Windows.Forms.ToolStripSeparator();
            this.copyAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sourceToTargetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tagsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.numbersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mtTranslatetoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.automaticWordTitrationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mergeFTFDocumentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.transcriptionToolStripMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.fileProfileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showProjectStatisticsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.documentStatisticsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.projectCalculatorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cvtPDFtoRTFStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cvtRTFtoPDFStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textGridViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.simpleEditProofreadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generateQualityAssuranceReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.trackChangesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator40 = new System.Windows.Forms.ToolStripSeparator();
            this.desktopLaptopSynchronizationWizardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.preferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemTerminologySettings = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.manageTerminologyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemImpExpTerminology = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator27 = new System.Windows.Forms.ToolStripSeparator();
            this.trackHighlightedTermToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editTrackTerms = new System.Windows.Forms.ToolStripMenuItem();
            this.clearTrackTermsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.translationMemoriesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuTranslationMemoryPreferences = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.manageTMsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importTMXToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scanAllTextForTMMatchesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.alignPreviousTranslationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openAlignmentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.windowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.documentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.keyboardShortcutsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.userManualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tutorialsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendSupportEmailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator44 = new System.Windows.Forms.ToolStripSeparator();
            this.registerFluencyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator54 = new System.Windows.Forms.ToolStripSeparator();
            this.checkForFluencyUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateNotesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButtonClose = new System.Windows.Forms.ToolStripButton();
            this.tEstToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.btnNew = new System.Windows.Forms.ToolStripButton();
            this.openToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.btnPrint = new System.Windows.Forms.ToolStripButton();
            this.btnCut = new System.Windows.Forms.ToolStripButton();
            this.btnCopy = new System.Windows.Forms.ToolStripButton();
            this.btnPaste = new System.Windows.Forms.ToolStripButton();
            this.helpToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.btnMerge = new System.Windows.Forms.ToolStripButton();
            this.btnSplit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.btnAddTermToDB = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparatorTimer = new System.Windows.Forms.ToolStripSeparator();
            this.btnPause = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparatorSaveTMs = new System.Windows.Forms.ToolStripSeparator();
            this.btnSaveTMs = new System.Windows.Forms.ToolStripButton();
            this.BTtoolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.btnTranslate = new System.Windows.Forms.ToolStripButton();
            this.stopSourceEditToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.previewToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.btnPreview = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSpellCheck = new System.Windows.Forms.ToolStripButton();
            this.toolStripSpellCheck = new System.Windows.Forms.ToolStripSeparator();
            this.lblSpellCheck = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.lblZoomAll = new System.Windows.Forms.ToolStripLabel();
            this.ddlZoomAll = new System.Windows.Forms.ToolStripComboBox();
            this.btnRefresh = new System.Windows.Forms.ToolStripButton();
            this.FlowtoolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.btnFluencyFlow = new System.Windows.Forms.ToolStripButton();
            this.toolStripContainerMaster = new System.Windows.Forms.ToolStripContainer();
            this.splitMaster = new System.Windows.Forms.SplitContainer();
            this.splitWork = new System.Windows.Forms.SplitContainer();
            this.wrtbSource = new WSTRichTextBox();
            this.statusStripSource = new System.Windows.Forms.StatusStrip();
            this.lblSourcePane = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitTarget = new System.Windows.Forms.SplitContainer();
            this.toolStripContainerTP = new System.Windows.Forms.ToolStripContainer();
            this.wrtbTargetPreview = new WSTRichTextBox();
            this.statusStripPrevious = new System.Windows.Forms.StatusStrip();
            this.lblTargetPane = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitTarComment = new System.Windows.Forms.SplitContainer();
            this.targetPanel = new System.Windows.Forms.Panel();
            this.toolStripContainerTarget = new System.Windows.Forms.ToolStripContainer();
            this.toolStripSymbols = new System.Windows.Forms.ToolStrip();
            this.wrtbSCTarget = new WSTRichTextBoxSpellCheck();
            this.toolStripEdit = new System.Windows.Forms.ToolStrip();
            this.btnPrevious = new System.Windows.Forms.ToolStripButton();
            this.btnNext = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.btnPreviousEmpty = new System.Windows.Forms.ToolStripButton();
            this.btnNextEmpty = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator55 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCopySource = new System.Windows.Forms.ToolStripButton();
            this.btnMTSource = new System.Windows.Forms.ToolStripButton();
            this.btnCopyTags = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator29 = new System.Windows.Forms.ToolStripSeparator();
            this.btnUndo = new System.Windows.Forms.ToolStripButton();
            this.btnRedo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator58 = new System.Windows.Forms.ToolStripSeparator();
            this.btnBold = new System.Windows.Forms.ToolStripButton();
            this.btnItalic = new System.Windows.Forms.ToolStripButton();
            this.btnUnderline = new System.Windows.Forms.ToolStripButton();
            this.btnStrikethrough = new System.Windows.Forms.ToolStripButton();
            this.tsbSuperscript = new System.Windows.Forms.ToolStripButton();
            this.tsbSubscript = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.btnAddHyperlink = new System.Windows.Forms.ToolStripButton();
            this.btnInsertSymbolDialog = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparatorUnfin = new System.Windows.Forms.ToolStripSeparator();
            this.btnAllIncomplete = new System.Windows.Forms.ToolStripButton();
            this.btnUnfinished = new System.Windows.Forms.ToolStripButton();
            this.tsbPrevUnfin = new System.Windows.Forms.ToolStripButton();
            this.tsbNextUnfin = new System.Windows.Forms.ToolStripButton();
            this.btnAllFinished = new System.Windows.Forms.ToolStripButton();
            this.rtbComments = new System.Windows.Forms.RichTextBox();
            this.statusStripComment = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStripTarget = new System.Windows.Forms.StatusStrip();
            this.lblInputPane = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitResources = new System.Windows.Forms.SplitContainer();
            this.splitGlossandTMs = new System.Windows.Forms.SplitContainer();
            this.panelTMs = new System.Windows.Forms.Panel();
            this.rtbPhraseTM = new System.Windows.Forms.RichTextBox();
            this.contextMenuTM = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuTMEditTU = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator51 = new System.Windows.Forms.ToolStripSeparator();
            this.dock5 = new System.Windows.Forms.ToolStripMenuItem();
            this.splitGlossary = new System.Windows.Forms.SplitContainer();
            this.dgvGloss = new System.Windows.Forms.DataGridView();
            this.Source = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Gloss = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuTerminology = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextTerminologyCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.contextTerminologyInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator53 = new System.Windows.Forms.ToolStripSeparator();
            this.contextTerminologyEditTerm = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator57 = new System.Windows.Forms.ToolStripSeparator();
            this.contextTerminologyUndock = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControlRes = new System.Windows.Forms.TabControl();
            this.contextMenuResources = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.googleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.onlineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.myURL1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.myURL2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.myURL3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.myURL4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.googleTranslateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.contextResourcesCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.contextResourcesInsertSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator47 = new System.Windows.Forms.ToolStripSeparator();
            this.contextResourcesAddTerm = new System.Windows.Forms.ToolStripMenuItem();
            this.contextResourcesAddAutoText = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator48 = new System.Windows.Forms.ToolStripSeparator();
            this.dock4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tabGlossary = new System.Windows.Forms.TabPage();
            this.panelDGVFirst2 = new System.Windows.Forms.Panel();
            this.dgvFirst2 = new System.Windows.Forms.DataGridView();
            this.lblMTProvider = new System.Windows.Forms.Label();
            this.txtMTTerm1 = new System.Windows.Forms.TextBox();
            this.lblPinyin = new System.Windows.Forms.Label();
            this.txtPinyin = new System.Windows.Forms.RichTextBox();
            this.btnFind1 = new System.Windows.Forms.Button();
            this.lblFirst1 = new System.Windows.Forms.Label();
            this.txtFirst1 = new System.Windows.Forms.TextBox();
            this.tabDefinition = new System.Windows.Forms.TabPage();
            this.panelDGVSecond2 = new System.Windows.Forms.Panel();
            this.dgvSecond2 = new System.Windows.Forms.DataGridView();
            this.btnFind2 = new System.Windows.Forms.Button();
            this.txtSecond1 = new System.Windows.Forms.TextBox();
            this.lblSecond1 = new System.Windows.Forms.Label();
            this.tabMisc = new System.Windows.Forms.TabPage();
            this.panelDGVThird2 = new System.Windows.Forms.Panel();
            this.dgvThird2 = new System.Windows.Forms.DataGridView();
            this.btnFind3 = new System.Windows.Forms.Button();
            this.txtThird1 = new System.Windows.Forms.TextBox();
            this.lblThird1 = new System.Windows.Forms.Label();
            this.tabConcordance = new System.Windows.Forms.TabPage();
            this.panelrtbTMBox = new System.Windows.Forms.Panel();
            this.rtbTMBox = new System.Windows.Forms.RichTextBox();
            this.contextMenuConcordance = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuConcordanceCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuConcordanceInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator36 = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuConcordanceEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuConcordanceAddTerm = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuConcordanceAutoText = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator56 = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuConcordanceUndock = new System.Windows.Forms.ToolStripMenuItem();
            this.label3 = new System.Windows.Forms.Label();
            this.txtMTTerm2 = new System.Windows.Forms.TextBox();
            this.btnFindTM = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtTM = new System.Windows.Forms.TextBox();
            this.tabGoogle = new System.Windows.Forms.TabPage();
            this.toolStripGoogle = new System.Windows.Forms.ToolStripContainer();
            this.webBrowserGoogle = new System.Windows.Forms.WebBrowser();
            this.toolStripToolbarGoogle = new System.Windows.Forms.ToolStrip();
            this.btnGoogleBack = new System.Windows.Forms.ToolStripButton();
            this.btnGoogleForward = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.urlGoogle = new System.Windows.Forms.ToolStripTextBox();
            this.btnGoogleGo = new System.Windows.Forms.ToolStripButton();
            this.btnGoogleGrow = new System.Windows.Forms.ToolStripButton();
            this.tabOnline = new System.Windows.Forms.TabPage();
            this.toolStripContainerOnline = new System.Windows.Forms.ToolStripContainer();
            this.webBrowserOnlineDict = new System.Windows.Forms.WebBrowser();
            this.toolStripToolbarOnline = new System.Windows.Forms.ToolStrip();
            this.btnOnlineBack = new System.Windows.Forms.ToolStripButton();
            this.btnOnlineForward = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.urlOnline = new System.Windows.Forms.ToolStripTextBox();
            this.btnOnlineGo = new System.Windows.Forms.ToolStripButton();
            this.btnOnlineGrow = new System.Windows.Forms.ToolStripButton();
            this.tabURL1 = new System.Windows.Forms.TabPage();
            this.toolStripContainerURL1 = new System.Windows.Forms.ToolStripContainer();
            this.MywebBrowserURL1 = new System.Windows.Forms.WebBrowser();
            this.MyURL1toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnMyURL1Back = new System.Windows.Forms.ToolStripButton();
            this.btnMyURL1Forward = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.urlMyURL1 = new System.Windows.Forms.ToolStripTextBox();
            this.btnMyURL1Go = new System.Windows.Forms.ToolStripButton();
            this.btnMyURL1Grow = new System.Windows.Forms.ToolStripButton();
            this.tabURL2 = new System.Windows.Forms.TabPage();
            this.toolStripContainerURL2 = new System.Windows.Forms.ToolStripContainer();
            this.MywebBrowserURL2 = new System.Windows.Forms.WebBrowser();
            this.MyURL2toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.btnMyURL2Back = new System.Windows.Forms.ToolStripButton();
            this.btnMyURL2Forward = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
            this.urlMyURL2 = new System.Windows.Forms.ToolStripTextBox();
            this.btnMyURL2Go = new System.Windows.Forms.ToolStripButton();
            this.btnMyURL2Grow = new System.Windows.Forms.ToolStripButton();
            this.tabURL3 = new System.Windows.Forms.TabPage();
            this.toolStripContainerURL3 = new System.Windows.Forms.ToolStripContainer();
            this.MywebBrowserURL3 = new System.Windows.Forms.WebBrowser();
            this.MyURL3toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnMyURL3Back = new System.Windows.Forms.ToolStripButton();
            this.btnMyURL3Forward = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel6 = new System.Windows.Forms.ToolStripLabel();
            this.urlMyURL3 = new System.Windows.Forms.ToolStripTextBox();
            this.btnMyURL3Go = new System.Windows.Forms.ToolStripButton();
            this.btnMyURL3Grow = new System.Windows.Forms.ToolStripButton();
            this.tabURL4 = new System.Windows.Forms.TabPage();
            this.toolStripContainer4 = new System.Windows.Forms.ToolStripContainer();
            this.MywebBrowserURL4 = new System.Windows.Forms.WebBrowser();
            this.MyURL4toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnMyURL4Back = new System.Windows.Forms.ToolStripButton();
            this.btnMyURL4Forward = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel7 = new System.Windows.Forms.ToolStripLabel();
            this.urlMyURL4 = new System.Windows.Forms.ToolStripTextBox();
            this.btnMyURL4Go = new System.Windows.Forms.ToolStripButton();
            this.btnMyURL4Grow = new System.Windows.Forms.ToolStripButton();
            this.tabGoogleTranslate = new System.Windows.Forms.TabPage();
            this.webBrowserGoogleTranslate = new System.Windows.Forms.WebBrowser();
            this.tabChat = new System.Windows.Forms.TabPage();
            this.rdbMasterTranslator = new System.Windows.Forms.RadioButton();
            this.btnChatHelp = new System.Windows.Forms.Button();
            this.ddlChatRoom = new System.Windows.Forms.ComboBox();
            this.txtChatMessage = new System.Windows.Forms.TextBox();
            this.btnChatConnect = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.rtbChatLog = new System.Windows.Forms.RichTextBox();
            this.toolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator25 = new System.Windows.Forms.ToolStripSeparator();
            this.findConcordancebackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.initializeTranPreviewbackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.mtBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.saveBackupbackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.biMTBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.mtTermBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.GetTerminologybackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.TULookupBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.ExtendedInfobackgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.ExtendedInfobackgroundWorker2 = new System.ComponentModel.BackgroundWorker();
            this.ExtendedInfobackgroundWorker3 = new System.ComponentModel.BackgroundWorker();
            this.MyMemorybackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerTextAnalyzer = new System.ComponentModel.BackgroundWorker();
            this.toolTipTernControl = new System.Windows.Forms.ToolTip(this.components);
            this.collaborationBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            contextMenuSource.SuspendLayout();
            contextMenuTarget.SuspendLayout();
            contextMenuTargetPreview.SuspendLayout();
            statusStripGloss.SuspendLayout();
            statusStripTM.SuspendLayout();
            statusStrip1.SuspendLayout();
            menuStrip1.SuspendLayout();
            toolStripMain.SuspendLayout();
            toolStripContainerMaster.ContentPanel.SuspendLayout();
            toolStripContainerMaster.TopToolStripPanel.SuspendLayout();
            toolStripContainerMaster.SuspendLayout();
            splitMaster.Panel1.SuspendLayout();
            splitMaster.Panel2.SuspendLayout();
            splitMaster.SuspendLayout();
            splitWork.Panel1.SuspendLayout();
            splitWork.Panel2.SuspendLayout();
            splitWork.SuspendLayout();
            statusStripSource.SuspendLayout();
            splitTarget.Panel1.SuspendLayout();
            splitTarget.Panel2.SuspendLayout();
            splitTarget.SuspendLayout();
            toolStripContainerTP.ContentPanel.SuspendLayout();
            toolStripContainerTP.SuspendLayout();
            statusStripPrevious.SuspendLayout();
            splitTarComment.Panel1.SuspendLayout();
            splitTarComment.Panel2.SuspendLayout();
            splitTarComment.SuspendLayout();
            targetPanel.SuspendLayout();
            toolStripContainerTarget.BottomToolStripPanel.SuspendLayout();
            toolStripContainerTarget.ContentPanel.SuspendLayout();
            toolStripContainerTarget.TopToolStripPanel.SuspendLayout();
            toolStripContainerTarget.SuspendLayout();
            toolStripEdit.SuspendLayout();
            statusStripComment.SuspendLayout();
            statusStripTarget.SuspendLayout();
            splitResources.Panel1.SuspendLayout();
            splitResources.Panel2.SuspendLayout();
            splitResources.SuspendLayout();
            splitGlossandTMs.Panel1.SuspendLayout();
            splitGlossandTMs.Panel2.SuspendLayout();
            splitGlossandTMs.SuspendLayout();
            panelTMs.SuspendLayout();
            contextMenuTM.SuspendLayout();
            splitGlossary.Panel2.SuspendLayout();
            splitGlossary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGloss)).BeginInit();
            contextMenuTerminology.SuspendLayout();
            tabControlRes.SuspendLayout();
            contextMenuResources.SuspendLayout();
            tabGlossary.SuspendLayout();
            panelDGVFirst2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFirst2)).BeginInit();
            tabDefinition.SuspendLayout();
            panelDGVSecond2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSecond2)).BeginInit();
            tabMisc.SuspendLayout();
            panelDGVThird2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvThird2)).BeginInit();
            tabConcordance.SuspendLayout();
            panelrtbTMBox.SuspendLayout();
            contextMenuConcordance.SuspendLayout();
            tabGoogle.SuspendLayout();
            toolStripGoogle.ContentPanel.SuspendLayout();
            toolStripGoogle.TopToolStripPanel.SuspendLayout();
            toolStripGoogle.SuspendLayout();
            toolStripToolbarGoogle.SuspendLayout();
            tabOnline.SuspendLayout();
            toolStripContainerOnline.ContentPanel.SuspendLayout();
            toolStripContainerOnline.TopToolStripPanel.SuspendLayout();
            toolStripContainerOnline.SuspendLayout();
            toolStripToolbarOnline.SuspendLayout();
            tabURL1.SuspendLayout();
            toolStripContainerURL1.ContentPanel.SuspendLayout();
            toolStripContainerURL1.TopToolStripPanel.SuspendLayout();
            toolStripContainerURL1.SuspendLayout();
            MyURL1toolStrip1.SuspendLayout();
            tabURL2.SuspendLayout();
            toolStripContainerURL2.ContentPanel.SuspendLayout();
            toolStripContainerURL2.TopToolStripPanel.SuspendLayout();
            toolStripContainerURL2.SuspendLayout();
            MyURL2toolStrip2.SuspendLayout();
            tabURL3.SuspendLayout();
            toolStripContainerURL3.ContentPanel.SuspendLayout();
            toolStripContainerURL3.TopToolStripPanel.SuspendLayout();
            toolStripContainerURL3.SuspendLayout();
            MyURL3toolStrip1.SuspendLayout();
            tabURL4.SuspendLayout();
            toolStripContainer4.ContentPanel.SuspendLayout();
            toolStripContainer4.TopToolStripPanel.SuspendLayout();
            toolStripContainer4.SuspendLayout();
            MyURL4toolStrip1.SuspendLayout();
            tabGoogleTranslate.SuspendLayout();
            tabChat.SuspendLayout();
            SuspendLayout();
            //
            // contextMenuSource
            //
            this.contextMenuSource.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextSourceCopy,
            this.copySelectedTextToTargetToolStripMenuItem,
            this.contextSourcePaste,
            this.toolStripSeparator22,
            this.contextSourceAddTerm,
            this.contextSourceAddAutoText,
            this.toolStripSeparator49,
            this.viewFontToolStripMenuItem,
            this.toolStripSeparator35,
            this.contextSourceConvertMetric,
            this.contextSourceCurrency,
            this.toolStripSeparator41,
            this.contextSourceEditSource,
            this.dock1});
            this.contextMenuSource.Name = "contextMenuStrip1";
            this.contextMenuSource.Size = new System.Drawing.Size(226, 248);
            this.contextMenuSource.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuSource_Opening);
            //
            // contextSourceCopy
            //
            this.contextSourceCopy.Name = "contextSourceCopy";
            this.contextSourceCopy.Size = new System.Drawing.Size(225, 22);
            this.contextSourceCopy.Text = "Copy     (Ctrl + C)";
            this.contextSourceCopy.Click += new System.EventHandler(this.copyCtrlCToolStripMenuItem_Click);
            //
            // copySelectedTextToTargetToolStripMenuItem
            //
            this.copySelectedTextToTargetToolStripMenuItem.Name = "copySelectedTextToTargetToolStripMenuItem";
            this.copySelectedTextToTargetToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.copySelectedTextToTargetToolStripMenuItem.Text = "Copy Selected Text to Target";
            this.copySelectedTextToTargetToolStripMenuItem.Click += new System.EventHandler(this.copySelectedTextToTargetToolStripMenuItem_Click);
            //
            // contextSourcePaste
            //
            this.contextSourcePaste.Name = "contextSourcePaste";
            this.contextSourcePaste.Size = new System.Drawing.Size(225, 22);
            this.contextSourcePaste.Text = "Paste    (Ctrl + P)";
            this.contextSourcePaste.Click += new System.EventHandler(this.contextMenuTargetPaste_Click);
            //
            // toolStripSeparator22
            //
            this.toolStripSeparator22.Name = "toolStripSeparator22";
            this.toolStripSeparator22.Size = new System.Drawing.Size(222, 6);
            //
            // contextSourceAddTerm
            //
            this.contextSourceAddTerm.Name = "contextSourceAddTerm";
            this.contextSourceAddTerm.Size = new System.Drawing.Size(225, 22);
            this.contextSourceAddTerm.Text = "Add Term(s) to Database";
            this.contextSourceAddTerm.Click += new System.EventHandler(this.contextSourceAddTerm_Click);
            //
            // contextSourceAddAutoText
            //
            this.contextSourceAddAutoText.Name = "contextSourceAddAutoText";
            this.contextSourceAddAutoText.Size = new System.Drawing.Size(225, 22);
            this.contextSourceAddAutoText.Text = "Add to AutoText";
            this.contextSourceAddAutoText.Click += new System.EventHandler(this.contextSourceAddAutoText_Click);
            //
            // toolStripSeparator49
            //
            this.toolStripSeparator49.Name = "toolStripSeparator49";
            this.toolStripSeparator49.Size = new System.Drawing.Size(222, 6);
            //
            // viewFontToolStripMenuItem
            //
            this.viewFontToolStripMenuItem.Name = "viewFontToolStripMenuItem";
            this.viewFontToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.viewFontToolStripMenuItem.Text = "You should not see this text";
            //
            // toolStripSeparator35
            //
            this.toolStripSeparator35.Name = "toolStripSeparator35";
            this.toolStripSeparator35.Size = new System.Drawing.Size(222, 6);
            //
            // contextSourceConvertMetric
            //
            this.contextSourceConvertMetric.Name = "contextSourceConvertMetric";
            this.contextSourceConvertMetric.Size = new System.Drawing.Size(225, 22);
            this.contextSourceConvertMetric.Text = "Convert Metric <> English";
            this.contextSourceConvertMetric.ToolTipText = "Convert the highlighed text Metric <> English and insert into Target Text";
            this.contextSourceConvertMetric.Click += new System.EventHandler(this.convertMetricEnglishToolStripMenuItem_Click);
            //
            // contextSourceCurrency
            //
            this.contextSourceCurrency.Name = "contextSourceCurrency";
            this.contextSourceCurrency.Size = new System.Drawing.Size(225, 22);
            this.contextSourceCurrency.Text = "Currency Converter";
            this.contextSourceCurrency.Click += new System.EventHandler(this.convertCurToolStripMenuItem_Click);
            //
            // toolStripSeparator41
            //
            this.toolStripSeparator41.Name = "toolStripSeparator41";
            this.toolStripSeparator41.Size = new System.Drawing.Size(222, 6);
            //
            // contextSourceEditSource
            //
            this.contextSourceEditSource.Name = "contextSourceEditSource";
            this.contextSourceEditSource.Size = new System.Drawing.Size(225, 22);
            this.contextSourceEditSource.Text = "Edit Source Text";
            this.contextSourceEditSource.Click += new System.EventHandler(this.contextSourceEditSourceText_Click);
            //
            // dock1
            //
            this.dock1.Name = "dock1";
            this.dock1.Size = new System.Drawing.Size(225, 22);
            this.dock1.Text = "Undock";
            this.dock1.Click += new System.EventHandler(this.dockSource_Click);
            //
            // toolTipMain
            //
            this.toolTipMain.AutomaticDelay = 250;
            this.toolTipMain.IsBalloon = true;
            //
            // btnRtoTTM
            //
            this.btnRtoTTM.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRtoTTM.BackgroundImage")));
            this.btnRtoTTM.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnRtoTTM.Location = new System.Drawing.Point(429, 16);
            this.btnRtoTTM.Name = "btnRtoTTM";
            this.btnRtoTTM.Size = new System.Drawing.Size(24, 23);
            this.btnRtoTTM.TabIndex = 75;
            this.toolTipMain.SetToolTip(this.btnRtoTTM, "Send highlighted text to Target Text (Ctrl + D)");
            this.btnRtoTTM.UseVisualStyleBackColor = true;
            this.btnRtoTTM.Click += new System.EventHandler(this.btnRtoTTM_Click);
            //
            // contextMenuTarget
            //
            this.contextMenuTarget.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextTargetCut,
            this.contextTargetCopy,
            this.contextTargetPaste,
            this.toolStripSeparator23,
            this.contextTargetAddTerm,
            this.contextTargetAddAutoText,
            this.toolStripSeparator50,
            this.contextTargetFont,
            this.contextTargetChangeTextColor,
            this.contextTargetChangeTextBackroundColor,
            this.dock2,
            this.toolStripSeparator42});
            this.contextMenuTarget.Name = "contextMenuStrip2";
            this.contextMenuTarget.Size = new System.Drawing.Size(249, 220);
            this.toolTipMain.SetToolTip(this.contextMenuTarget, "Automatically convert the highlighted text " +
        "");
            this.contextMenuTarget.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuTarget_Opening);
            //
            // contextTargetCut
            //
            this.contextTargetCut.Name = "contextTargetCut";
            this.contextTargetCut.Size = new System.Drawing.Size(248, 22);
            this.contextTargetCut.Text = "Cut        (Ctrl + X)";
            this.contextTargetCut.Click += new System.EventHandler(this.cutToolStripMenuItem1_Click);
            //
            // contextTargetCopy
            //
            this.contextTargetCopy.Name = "contextTargetCopy";
            this.contextTargetCopy.Size = new System.Drawing.Size(248, 22);
            this.contextTargetCopy.Text = "Copy     (Ctrl + C)";
            this.contextTargetCopy.Click += new System.EventHandler(this.copyCtrlCToolStripMenuItem_Click);
            //
            // contextTargetPaste
            //
            this.contextTargetPaste.Name = "contextTargetPaste";
            this.contextTargetPaste.Size = new System.Drawing.Size(248, 22);
            this.contextTargetPaste.Text = "Paste    (Ctrl + P)";
            this.contextTargetPaste.Click += new System.EventHandler(this.contextMenuTargetPaste_Click);
            //
            // toolStripSeparator23
            //
            this.toolStripSeparator23.Name = "toolStripSeparator23";
            this.toolStripSeparator23.Size = new System.Drawing.Size(245, 6);
            //
            // contextTargetAddTerm
            //
            this.contextTargetAddTerm.Name = "contextTargetAddTerm";
            this.contextTargetAddTerm.Size = new System.Drawing.Size(248, 22);
            this.contextTargetAddTerm.Text = "Add Term(s) to Database";
            this.contextTargetAddTerm.Click += new System.EventHandler(this.contextTargetAddTerm_Click);
            //
            // contextTargetAddAutoText
            //
            this.contextTargetAddAutoText.Name = "contextTargetAddAutoText";
            this.contextTargetAddAutoText.Size = new System.Drawing.Size(248, 22);
            this.contextTargetAddAutoText.Text = "Add to AutoText";
            this.contextTargetAddAutoText.Click += new System.EventHandler(this.ContextTargetAddToAutoText_Click);
            //
            // toolStripSeparator50
            //
            this.toolStripSeparator50.Name = "toolStripSeparator50";
            this.toolStripSeparator50.Size = new System.Drawing.Size(245, 6);
            //
            // contextTargetFont
            //
            this.contextTargetFont.Name = "contextTargetFont";
            this.contextTargetFont.Size = new System.Drawing.Size(248, 22);
            this.contextTargetFont.Text = "Font...";
            this.contextTargetFont.Click += new System.EventHandler(this.contextTargetFont_Click);
            //
            // contextTargetChangeTextColor
            //
            this.contextTargetChangeTextColor.Name = "contextTargetChangeTextColor";
            this.contextTargetChangeTextColor.Size = new System.Drawing.Size(248, 22);
            this.contextTargetChangeTextColor.Text = "Change Text Color...";
            this.contextTargetChangeTextColor.Click += new System.EventHandler(this.contextTargetChangeTextColor_Click);
            //
            // contextTargetChangeTextBackroundColor
            //
            this.contextTargetChangeTextBackroundColor.Name = "contextTargetChangeTextBackroundColor";
            this.contextTargetChangeTextBackroundColor.Size = new System.Drawing.Size(248, 22);
            this.contextTargetChangeTextBackroundColor.Text = "Change Text Background Color...";
            this.contextTargetChangeTextBackroundColor.Click += new System.EventHandler(this.contextTargetChangeTextBackroundColor_Click);
            //
            // dock2
            //
            this.dock2.Name = "dock2";
            this.dock2.Size = new System.Drawing.Size(248, 22);
            this.dock2.Text = "Undock";
            this.dock2.Click += new System.EventHandler(this.dockTarget_Click);
            //
            // toolStripSeparator42
            //
            this.toolStripSeparator42.Name = "toolStripSeparator42";
            this.toolStripSeparator42.Size = new System.Drawing.Size(245, 6);
            //
            // chkConTarget
            //
            this.chkConTarget.AutoSize = true;
            this.chkConTarget.Location = new System.Drawing.Point(170, 48);
            this.chkConTarget.Name = "chkConTarget";
            this.chkConTarget.Size = new System.Drawing.Size(94, 17);
            this.chkConTarget.TabIndex = 78;
            this.chkConTarget.Text = "Search Target";
            this.toolTipMain.SetToolTip(this.chkConTarget, "Search Target Translation Memories");
            this.chkConTarget.UseVisualStyleBackColor = true;
            //
            // label6
            //
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(413, 142);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(23, 13);
            this.label6.TabIndex = 11;
            this.label6.Text = "To:";
            this.toolTipMain.SetToolTip(this.label6, "Put the users name you want to send the file to in the \"To\" field and then click" +
        " on \"Send File\" to selec the file to send.");
            //
            // txtChatFileUser
            //
            this.txtChatFileUser.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.txtChatFileUser.Enabled = false;
            this.txtChatFileUser.Location = new System.Drawing.Point(416, 158);
            this.txtChatFileUser.Name = "txtChatFileUser";
            this.txtChatFileUser.Size = new System.Drawing.Size(82, 20);
            this.txtChatFileUser.TabIndex = 10;
            this.toolTipMain.SetToolTip(this.txtChatFileUser, "Put the users name you want to send the file to in the \"To\" field and then click" +
        " on \"Send File\" to selec the file to send.");
            //
            // btnChatSendFile
            //
            this.btnChatSendFile.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.btnChatSendFile.Enabled = false;
            this.btnChatSendFile.Location = new System.Drawing.Point(333, 156);
            this.btnChatSendFile.Name = "btnChatSendFile";
            this.btnChatSendFile.Size = new System.Drawing.Size(75, 23);
            this.btnChatSendFile.TabIndex = 9;
            this.btnChatSendFile.Text = "Send File";
            this.toolTipMain.SetToolTip(this.btnChatSendFile, "Put the users name you want to send the file to in the \"To\" field and then click" +
        " on \"Send File\" to selec the file to send.");
            this.btnChatSendFile.UseVisualStyleBackColor = true;
            this.btnChatSendFile.Click += new System.EventHandler(this.btnChatSendFile_Click);
            //
            // btnRtoT2
            //
            this.btnRtoT2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRtoT2.BackgroundImage")));
            this.btnRtoT2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnRtoT2.Location = new System.Drawing.Point(378, 16);
            this.btnRtoT2.Name = "btnRtoT2";
            this.btnRtoT2.Size = new System.Drawing.Size(24, 23);
            this.btnRtoT2.TabIndex = 74;
            this.btnRtoT2.UseVisualStyleBackColor = true;
            this.toolTipMain.SetToolTip(this.btnRtoT2, "Send highlighted text to Target Text (Ctrl + D)");
            this.btnRtoT2.Click += new System.EventHandler(this.btnRtoT2_Click);
            //
            // btnRtoT3
            //
            this.btnRtoT3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRtoT3.BackgroundImage")));
            this.btnRtoT3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnRtoT3.Location = new System.Drawing.Point(378, 16);
            this.btnRtoT3.Name = "btnRtoT3";
            this.btnRtoT3.Size = new System.Drawing.Size(24, 23);
            this.btnRtoT3.TabIndex = 74;
            this.btnRtoT3.UseVisualStyleBackColor = true;
            this.toolTipMain.SetToolTip(this.btnRtoT3, "Send highlighted text to Target Text (Ctrl + D)");
            this.btnRtoT3.Click += new System.EventHandler(this.btnRtoT3_Click);
            //
            // chkFuzzy
            //
            this.chkFuzzy.AutoSize = true;
            this.chkFuzzy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkFuzzy.Location = new System.Drawing.Point(11, 11);
            this.chkFuzzy.Name = "chkFuzzy";
            this.chkFuzzy.Size = new System.Drawing.Size(122, 17);
            this.chkFuzzy.TabIndex = 7;
            this.chkFuzzy.Text = "Use Fuzzy Matching";
            this.toolTipMain.SetToolTip(this.chkFuzzy, "Allow other words to appear in between my words");
            this.chkFuzzy.UseVisualStyleBackColor = true;
            //
            // txtChatUser
            //
            this.txtChatUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtChatUser.Location = new System.Drawing.Point(398, 11);
            this.txtChatUser.MaxLength = 15;
            this.txtChatUser.Name = "txtChatUser";
            this.txtChatUser.Size = new System.Drawing.Size(100, 20);
            this.txtChatUser.TabIndex = 1;
            this.toolTipMain.SetToolTip(this.txtChatUser, "Chat room name/nickname/callsign");
            //
            // chkCollaborate
            //
            this.chkCollaborate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkCollaborate.AutoSize = true;
            this.chkCollaborate.Location = new System.Drawing.Point(336, 102);
            this.chkCollaborate.Name = "chkCollaborate";
            this.chkCollaborate.Size = new System.Drawing.Size(123, 17);
            this.chkCollaborate.TabIndex = 12;
            this.chkCollaborate.Text = "Enable Collaboration";
            this.toolTipMain.SetToolTip(this.chkCollaborate, "Collaborate with everyone else who is in this room on the same file. The first pe" +
        "rson to start a translation will be the master translator.");
            this.chkCollaborate.UseVisualStyleBackColor = true;
            this.chkCollaborate.CheckedChanged += new System.EventHandler(this.chkCollaborate_CheckedChanged);
            //
            // btnRtoT1
            //
            this.btnRtoT1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRtoT1.BackgroundImage")));
            this.btnRtoT1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnRtoT1.Location = new System.Drawing.Point(419, 16);
            this.btnRtoT1.Name = "btnRtoT1";
            this.btnRtoT1.Size = new System.Drawing.Size(24, 23);
            this.btnRtoT1.TabIndex = 73;
            this.btnRtoT1.UseVisualStyleBackColor = true;
            this.toolTipMain.SetToolTip(this.btnRtoT1, "Send machine translation text to Target Text (Ctrl + D)");
            this.btnRtoT1.Click += new System.EventHandler(this.btnRtoT1_Click);
            //
            // btnSendTM
            //
            this.btnSendTM.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSendTM.BackgroundImage")));
            this.btnSendTM.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSendTM.Location = new System.Drawing.Point(174, 7);
            this.btnSendTM.Name = "btnSendTM";
            this.btnSendTM.Size = new System.Drawing.Size(24, 23);
            this.btnSendTM.TabIndex = 2;
            this.btnSendTM.UseVisualStyleBackColor = true;
            this.toolTipMain.SetToolTip(this.btnSendTM, "Send highlighted text to Target Text");
            this.btnSendTM.Click += new System.EventHandler(this.btnSendTM_Click);
            //
            // btnMyMemory
            //
            this.btnMyMemory.Image = ((System.Drawing.Image)(resources.GetObject("btnMyMemory.Image")));
            this.btnMyMemory.Location = new System.Drawing.Point(145, 7);
            this.btnMyMemory.Name = "btnMyMemory";
            this.btnMyMemory.Size = new System.Drawing.Size(23, 23);
            this.btnMyMemory.TabIndex = 8;
            this.toolTipMain.SetToolTip(this.btnMyMemory, "Find more matches from online sources");
            this.btnMyMemory.UseVisualStyleBackColor = true;
            this.btnMyMemory.Visible = false;
            this.btnMyMemory.Click += new System.EventHandler(this.btnMyMemory_Click);
            //
            // contextMenuTargetPreview
            //
            this.contextMenuTargetPreview.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextTPCopy,
            this.toolStripSeparator39,
            this.contextTPAddAutoText,
            this.contextTargetPreviewAddTermsToolStripMenuItem,
            this.addCommentToolStripMenuItem,
            this.toolStripSeparator46,
            this.contextTPFont,
            this.contextTPChangeTextColor,
            this.contextTPTextBKcolor,
            this.toolStripSeparator43,
            this.dock3});
            this.contextMenuTargetPreview.Name = "contextMenuStrip1";
            this.contextMenuTargetPreview.Size = new System.Drawing.Size(249, 198);
            this.contextMenuTargetPreview.Opening += new System.ComponentModel.CancelEventHandler(this.contextTargetPreview_Opening);
            //
            // contextTPCopy
            //
            this.contextTPCopy.Name = "contextTPCopy";
            this.contextTPCopy.Size = new System.Drawing.Size(248, 22);
            this.contextTPCopy.Text = "Copy  (Ctrl + C)";
            this.contextTPCopy.Click += new System.EventHandler(this.contextTPCopy_Click);
            //
            // toolStripSeparator39
            //
            this.toolStripSeparator39.Name = "toolStripSeparator39";
            this.toolStripSeparator39.Size = new System.Drawing.Size(245, 6);
            //
            // contextTPAddAutoText
            //
            this.contextTPAddAutoText.Name = "contextTPAddAutoText";
            this.contextTPAddAutoText.Size = new System.Drawing.Size(248, 22);
            this.contextTPAddAutoText.Text = "Add to AutoText";
            this.contextTPAddAutoText.Click += new System.EventHandler(this.contextTPAddAutoText_Click);
            //
            // contextTargetPreviewAddTermsToolStripMenuItem
            //
            this.contextTargetPreviewAddTermsToolStripMenuItem.Name = "contextTargetPreviewAddTermsToolStripMenuItem";
            this.contextTargetPreviewAddTermsToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
            this.contextTargetPreviewAddTermsToolStripMenuItem.Text = "Add Term(s) to Database";
            this.contextTargetPreviewAddTermsToolStripMenuItem.Click += new System.EventHandler(this.contextTargetPreviewAddTerm_Click);
            //
            // addCommentToolStripMenuItem
            //
            this.addCommentToolStripMenuItem.Name = "addCommentToolStripMenuItem";
            this.addCommentToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
            this.addCommentToolStripMenuItem.Text = "Add Comment";
            this.addCommentToolStripMenuItem.Click += new System.EventHandler(this.addCommentToolStripMenuItem_Click);
            //
            // toolStripSeparator46
            //
            this.toolStripSeparator46.Name = "toolStripSeparator46";
            this.toolStripSeparator46.Size = new System.Drawing.Size(245, 6);
            //
            // contextTPFont
            //
            this.contextTPFont.Name = "contextTPFont";
            this.contextTPFont.Size = new System.Drawing.Size(248, 22);
            this.contextTPFont.Text = "Font...";
            this.contextTPFont.Click += new System.EventHandler(this.contextTPFont_Click);
            //
            // contextTPChangeTextColor
            //
            this.contextTPChangeTextColor.Name = "contextTPChangeTextColor";
            this.contextTPChangeTextColor.Size = new System.Drawing.Size(248, 22);
            this.contextTPChangeTextColor.Text = "Change Text Color...";
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
            InitializeComponentPart5();
        }


        /// <summary>
        /// Before it shows, contextMenuSource_Opening runs with a CancelEventArgs, so that handler
        /// can cancel the menu or adjust its fourteen items.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuSource;
        /// <summary>
        /// The source and target menus share copyCtrlCToolStripMenuItem_Click for Copy.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem contextSourceCopy;
        /// <summary>
        /// This item is wired to contextMenuTargetPaste_Click, the target menu's Paste handler, so
        /// a change there affects both panes.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem contextSourcePaste;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator22;
        private System.Windows.Forms.ToolStripMenuItem contextSourceAddTerm;
        private System.Windows.Forms.ToolStripMenuItem contextSourceAddAutoText;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator35;
        /// <summary>
        /// Its tooltip says the highlighted text is converted Metric &lt;&gt; English and inserted
        /// into the Target Text, through convertMetricEnglishToolStripMenuItem_Click.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem contextSourceConvertMetric;
        private System.Windows.Forms.ToolStripMenuItem contextSourceCurrency;
        /// <summary>
        /// Balloon-style tooltip with a 250 ms AutomaticDelay, shared by the buttons, chat controls
        /// and check boxes; one tooltip is also set on contextMenuTarget.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTipMain;
        private System.Windows.Forms.ToolStripMenuItem copySelectedTextToTargetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contextSourceEditSource;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator41;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator49;
        /// <summary>
        /// Unlike its neighbours, it gets no Click handler in InitializeComponent.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem viewFontToolStripMenuItem;
        /// <summary>
        /// Its stretched background image comes from the form's resources, and its tooltip gives
        /// Ctrl + D as the shortcut.
        /// </summary>
        private System.Windows.Forms.Button btnRtoTTM;
        /// <summary>
        /// contextMenuTarget_Opening runs before it shows; its Cut item goes to
        /// cutToolStripMenuItem1_Click.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuTarget;
        private System.Windows.Forms.ToolStripMenuItem contextTargetCut;
        private System.Windows.Forms.ToolStripMenuItem contextTargetCopy;
        private System.Windows.Forms.ToolStripMenuItem contextTargetPaste;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator23;
        private System.Windows.Forms.ToolStripMenuItem contextTargetAddTerm;
        private System.Windows.Forms.ToolStripMenuItem contextTargetAddAutoText;
        private System.Windows.Forms.ToolStripMenuItem contextTargetFont;
        private System.Windows.Forms.ToolStripMenuItem contextTargetChangeTextBackroundColor;
        private System.Windows.Forms.ToolStripMenuItem contextTargetChangeTextColor;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator50;
        /// <summary>
        /// dock1 (source menu) and dock2 (target menu) both read "Undock" but call dockSource_Click
        /// and dockTarget_Click respectively.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem dock1;
        private System.Windows.Forms.ToolStripMenuItem dock2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator42;
        private System.Windows.Forms.CheckBox chkConTarget;

        private System.Windows.Forms.Label label6;
        /// <summary>
        /// It starts disabled along with btnChatSendFile.
        /// </summary>
        private System.Windows.Forms.TextBox txtChatFileUser;
        private System.Windows.Forms.Button btnChatSendFile;
        /// <summary>
        /// btnRtoT2 and btnRtoT3 share Location (378, 16) and TabIndex 74 but have separate Click
        /// handlers.
        /// </summary>
        private System.Windows.Forms.Button btnRtoT2;
        private System.Windows.Forms.Button btnRtoT3;
        /// <summary>
        /// Its font is set explicitly to 8.25 pt Microsoft Sans Serif rather than inherited; its
        /// tooltip describes allowing other words between the searched words.
        /// </summary>
        private System.Windows.Forms.CheckBox chkFuzzy;
        /// <summary>
        /// MaxLength caps the nickname at 15 characters.
        /// </summary>
        private System.Windows.Forms.TextBox txtChatUser;
        /// <summary>
        /// chkCollaborate_CheckedChanged runs on every change of Checked, whether made by the user
        /// or by code.
        /// </summary>
        private System.Windows.Forms.CheckBox chkCollaborate;
        /// <summary>
        /// Its tooltip names machine-translation text, while btnRtoT2, btnRtoT3 and btnRtoTTM name
        /// highlighted text; all four list Ctrl + D.
        /// </summary>
        private System.Windows.Forms.Button btnRtoT1;
        private System.Windows.Forms.Button btnSendTM;
        /// <summary>
        /// It starts with Visible = false, so its click handler cannot fire until the button is
        /// shown.
        /// </summary>
        private System.Windows.Forms.Button btnMyMemory;
        /// <summary>
        /// Its Name string, "contextMenuStrip1", is the same as contextMenuSource's, so a lookup by
        /// Name cannot tell the two apart.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuTargetPreview;
        private System.Windows.Forms.ToolStripMenuItem contextTPCopy;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator39;
        private System.Windows.Forms.ToolStripMenuItem contextTPAddAutoText;
        private System.Windows.Forms.ToolStripMenuItem contextTargetPreviewAddTermsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addCommentToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator46;
        private System.Windows.Forms.ToolStripMenuItem contextTPFont;
        private System.Windows.Forms.ToolStripMenuItem contextTPChangeTextColor;
    }
}
