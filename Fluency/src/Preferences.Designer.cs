using System;
using System.Drawing;
using System.Threading;
using Fluency.Properties;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;


namespace Fluency
{
	public partial class Preferences : Form
	{
		/// <summary>
		/// Builds the dialog's controls; layout is suspended until every control is added.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Preferences));
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.Settings = new System.Windows.Forms.TabPage();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.chkAccessibility = new System.Windows.Forms.CheckBox();
			this.ddlTTSVoice = new System.Windows.Forms.ComboBox();
			this.label33 = new System.Windows.Forms.Label();
			this.ddlTTSspeed = new System.Windows.Forms.ComboBox();
			this.label30 = new System.Windows.Forms.Label();
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.chkDisableAll = new System.Windows.Forms.CheckBox();
			this.chkUpdates = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.txtCreationID = new System.Windows.Forms.TextBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label63 = new System.Windows.Forms.Label();
			this.btnRepColor = new System.Windows.Forms.Button();
			this.chkUpdateDuplicates = new System.Windows.Forms.CheckBox();
			this.cbSourcePreview = new System.Windows.Forms.CheckBox();
			this.cbCopyResourceClipboard = new System.Windows.Forms.CheckBox();
			this.ddlDateFormat = new System.Windows.Forms.ComboBox();
			this.cbConvertDates = new System.Windows.Forms.CheckBox();
			this.cbDecimals = new System.Windows.Forms.CheckBox();
			this.chkEnableHoverOver = new System.Windows.Forms.CheckBox();
			this.cbLanguageExten = new System.Windows.Forms.CheckBox();
			this.cbEnforcePunctuation = new System.Windows.Forms.CheckBox();
			this.cbNumberMatching = new System.Windows.Forms.CheckBox();
			this.cbMicrosoft = new System.Windows.Forms.CheckBox();
			this.cbNumber = new System.Windows.Forms.CheckBox();
			this.chkShowWelcome = new System.Windows.Forms.CheckBox();
			this.chkTips = new System.Windows.Forms.CheckBox();
			this.chkSpCheck = new System.Windows.Forms.CheckBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.txtBackup = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.lstTabControl = new System.Windows.Forms.ListBox();
			this.btnUp = new System.Windows.Forms.Button();
			this.btnDown = new System.Windows.Forms.Button();
			this.TermTM = new System.Windows.Forms.TabPage();
			this.groupBox10 = new System.Windows.Forms.GroupBox();
			this.label29 = new System.Windows.Forms.Label();
			this.cbTermOrder = new System.Windows.Forms.CheckBox();
			this.btnSetTerminologyDB = new System.Windows.Forms.Button();
			this.txtTerminologyDBLocation = new System.Windows.Forms.TextBox();
			this.lblTermDB = new System.Windows.Forms.Label();
			this.cbShowEmpty = new System.Windows.Forms.CheckBox();
			this.cbAutoInsertTerminology = new System.Windows.Forms.CheckBox();
			this.cbSuggestTerminology = new System.Windows.Forms.CheckBox();
			this.cbHighlightTerms = new System.Windows.Forms.CheckBox();
			this.cbTrackTermsCaseSensistive = new System.Windows.Forms.CheckBox();
			this.cbEnforceTerminology = new System.Windows.Forms.CheckBox();
			this.cbEnforceTrackedTerms = new System.Windows.Forms.CheckBox();
			this.cbUsePersonalTerminology = new System.Windows.Forms.CheckBox();
			this.cbUseFluencyTerminology = new System.Windows.Forms.CheckBox();
			this.cbCopySourceIfNoMatch = new System.Windows.Forms.GroupBox();
			this.btnSetTMDBlocation = new System.Windows.Forms.Button();
			this.txtTMDBLocation = new System.Windows.Forms.TextBox();
			this.lblTMDB = new System.Windows.Forms.Label();
			this.label49 = new System.Windows.Forms.Label();
			this.label50 = new System.Windows.Forms.Label();
			this.cbCopySource = new System.Windows.Forms.CheckBox();
			this.label51 = new System.Windows.Forms.Label();
			this.label52 = new System.Windows.Forms.Label();
			this.btnTMHighlightLow = new System.Windows.Forms.Button();
			this.btnTMHighlightMedium = new System.Windows.Forms.Button();
			this.btnTMHighlightHigh = new System.Windows.Forms.Button();
			this.label47 = new System.Windows.Forms.Label();
			this.label46 = new System.Windows.Forms.Label();
			this.label45 = new System.Windows.Forms.Label();
			this.label44 = new System.Windows.Forms.Label();
			this.btnTMColorLow = new System.Windows.Forms.Button();
			this.label43 = new System.Windows.Forms.Label();
			this.cbTMLookup = new System.Windows.Forms.CheckBox();
			this.label37 = new System.Windows.Forms.Label();
			this.btnTMColorMedium = new System.Windows.Forms.Button();
			this.cbEnforceTMs = new System.Windows.Forms.CheckBox();
			this.label28 = new System.Windows.Forms.Label();
			this.txtTMChar = new System.Windows.Forms.TextBox();
			this.cbSaveInstantTU = new System.Windows.Forms.CheckBox();
			this.ddlPrePopPercent = new System.Windows.Forms.ComboBox();
			this.btnTMColorHigh = new System.Windows.Forms.Button();
			this.label16 = new System.Windows.Forms.Label();
			this.ddlTMResults = new System.Windows.Forms.ComboBox();
			this.label24 = new System.Windows.Forms.Label();
			this.cbFormattingCodes = new System.Windows.Forms.CheckBox();
			this.Shortcuts = new System.Windows.Forms.TabPage();
			this.ckbxDashes = new System.Windows.Forms.CheckBox();
			this.ddlIMEMode = new System.Windows.Forms.ComboBox();
			this.label55 = new System.Windows.Forms.Label();
			this.btnKeyCutsInsert = new System.Windows.Forms.Button();
			this.label27 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lbShortcuts = new System.Windows.Forms.ListBox();
			this.btnSCutRemove = new System.Windows.Forms.Button();
			this.btnSCutAdd = new System.Windows.Forms.Button();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtInsert = new System.Windows.Forms.TextBox();
			this.ddlKey = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.rdbAltShift = new System.Windows.Forms.RadioButton();
			this.rdbAlt = new System.Windows.Forms.RadioButton();
			this.Google = new System.Windows.Forms.TabPage();
			this.groupBoxWeb2 = new System.Windows.Forms.GroupBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.txtGoogle = new System.Windows.Forms.TextBox();
			this.groupBoxWeb1 = new System.Windows.Forms.GroupBox();
			this.cbScriptErrors = new System.Windows.Forms.CheckBox();
			this.cbLockURLs = new System.Windows.Forms.CheckBox();
			this.btnSaveURLChanges = new System.Windows.Forms.Button();
			this.txtURL1 = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtURLProfileName = new System.Windows.Forms.TextBox();
			this.label23 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.btnDeleteURLProfile = new System.Windows.Forms.Button();
			this.label19 = new System.Windows.Forms.Label();
			this.btnAddProfile = new System.Windows.Forms.Button();
			this.txtURL2 = new System.Windows.Forms.TextBox();
			this.ddlURLProfile = new System.Windows.Forms.ComboBox();
			this.label20 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.txtURL3 = new System.Windows.Forms.TextBox();
			this.txtURL4Name = new System.Windows.Forms.TextBox();
			this.txtURL4 = new System.Windows.Forms.TextBox();
			this.txtURL3Name = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.txtURL2Name = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.txtURL1Name = new System.Windows.Forms.TextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.PDFConversion = new System.Windows.Forms.TabPage();
			this.groupBox11 = new System.Windows.Forms.GroupBox();
			this.chkPDFMergeText = new System.Windows.Forms.CheckBox();
			this.chkPDFRemoveHiddenText = new System.Windows.Forms.CheckBox();
			this.rdbPDFPleading = new System.Windows.Forms.RadioButton();
			this.chkPDFConnectHyphenated = new System.Windows.Forms.CheckBox();
			this.rdbPDFMultiCol = new System.Windows.Forms.RadioButton();
			this.label61 = new System.Windows.Forms.Label();
			this.label58 = new System.Windows.Forms.Label();
			this.label62 = new System.Windows.Forms.Label();
			this.txtPDFTimeout = new System.Windows.Forms.TextBox();
			this.label60 = new System.Windows.Forms.Label();
			this.rdbPDFSingleCol = new System.Windows.Forms.RadioButton();
			this.chkPDFAdjustFont = new System.Windows.Forms.CheckBox();
			this.chkPDFAdjustspacing = new System.Windows.Forms.CheckBox();
			this.label34 = new System.Windows.Forms.Label();
			this.chkPDFDetectHeader = new System.Windows.Forms.CheckBox();
			this.txtPDFImage = new System.Windows.Forms.TextBox();
			this.chkPDFShrinkFonts = new System.Windows.Forms.CheckBox();
			this.chkPDFExtractHyperlinks = new System.Windows.Forms.CheckBox();
			this.chkPDFExtractImages = new System.Windows.Forms.CheckBox();
			this.chkPDFExtractText = new System.Windows.Forms.CheckBox();
			this.chkPDFMergeParagraphs = new System.Windows.Forms.CheckBox();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.rdbPDFConvertReflow = new System.Windows.Forms.RadioButton();
			this.rdbPDFConvertTabs = new System.Windows.Forms.RadioButton();
			this.rdbPDFConvertTextboxes = new System.Windows.Forms.RadioButton();
			this.rdbPDFConvertDefault = new System.Windows.Forms.RadioButton();
			this.OCRandMTSettings = new System.Windows.Forms.TabPage();
			this.lblAdvMTNote = new System.Windows.Forms.Label();
			this.btnAdvMT = new System.Windows.Forms.Button();
			this.pnlGoogleAPI = new System.Windows.Forms.GroupBox();
			this.txtGoogleAPIKey = new System.Windows.Forms.TextBox();
			this.label59 = new System.Windows.Forms.Label();
			this.chkUseMT = new System.Windows.Forms.CheckBox();
			this.groupBoxGen1 = new System.Windows.Forms.GroupBox();
			this.rdbMyMemory = new System.Windows.Forms.RadioButton();
			this.rdbGoogle = new System.Windows.Forms.RadioButton();
			this.rdbBing = new System.Windows.Forms.RadioButton();
			this.rdbSystran = new System.Windows.Forms.RadioButton();
			this.groupBoxAbbyy = new System.Windows.Forms.GroupBox();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.label38 = new System.Windows.Forms.Label();
			this.label41 = new System.Windows.Forms.Label();
			this.txtAbbSrvType = new System.Windows.Forms.TextBox();
			this.txtAbbSrvLogin = new System.Windows.Forms.TextBox();
			this.label40 = new System.Windows.Forms.Label();
			this.txtAbbSrvDomain = new System.Windows.Forms.TextBox();
			this.txtAbbSrvPassword = new System.Windows.Forms.TextBox();
			this.label39 = new System.Windows.Forms.Label();
			this.label42 = new System.Windows.Forms.Label();
			this.label35 = new System.Windows.Forms.Label();
			this.ddlWorkflows = new System.Windows.Forms.ComboBox();
			this.txtABBYYName = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.btnConfirmABBYY = new System.Windows.Forms.Button();
			this.pnlSystranSettings = new System.Windows.Forms.GroupBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label36 = new System.Windows.Forms.Label();
			this.label48 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.label53 = new System.Windows.Forms.Label();
			this.textBox3 = new System.Windows.Forms.TextBox();
			this.textBox4 = new System.Windows.Forms.TextBox();
			this.label54 = new System.Windows.Forms.Label();
			this.txtSystranURL = new System.Windows.Forms.TextBox();
			this.label25 = new System.Windows.Forms.Label();
			this.FluencyServer = new System.Windows.Forms.TabPage();
			this.groupBoxEnt2 = new System.Windows.Forms.GroupBox();
			this.txtCollabDataPort = new System.Windows.Forms.TextBox();
			this.lblCollabPort = new System.Windows.Forms.Label();
			this.txtCollabChatPort = new System.Windows.Forms.TextBox();
			this.lable500 = new System.Windows.Forms.Label();
			this.txtCollabServer = new System.Windows.Forms.TextBox();
			this.label56 = new System.Windows.Forms.Label();
			this.btnChgPass = new System.Windows.Forms.Button();
			this.groupBoxEnt1 = new System.Windows.Forms.GroupBox();
			this.label57 = new System.Windows.Forms.Label();
			this.txtEntUserPassword = new System.Windows.Forms.TextBox();
			this.txtServerPort = new System.Windows.Forms.TextBox();
			this.label32 = new System.Windows.Forms.Label();
			this.txtEntServiceURI = new System.Windows.Forms.TextBox();
			this.txtEntUserLogin = new System.Windows.Forms.TextBox();
			this.label31 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.btnTestEntURI = new System.Windows.Forms.Button();
			this.chkTMTermServer = new System.Windows.Forms.CheckBox();
			this.btnOkSettings = new System.Windows.Forms.Button();
			this.btnCancelSettings = new System.Windows.Forms.Button();
			this.btnApplySettings = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.ColorPicker = new System.Windows.Forms.ColorDialog();
			this.tabControl1.SuspendLayout();
			this.Settings.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox9.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.TermTM.SuspendLayout();
			this.groupBox10.SuspendLayout();
			this.cbCopySourceIfNoMatch.SuspendLayout();
			this.Shortcuts.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.Google.SuspendLayout();
			this.groupBoxWeb2.SuspendLayout();
			this.groupBoxWeb1.SuspendLayout();
			this.PDFConversion.SuspendLayout();
			this.groupBox11.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.OCRandMTSettings.SuspendLayout();
			this.pnlGoogleAPI.SuspendLayout();
			this.groupBoxGen1.SuspendLayout();
			this.groupBoxAbbyy.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.pnlSystranSettings.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.FluencyServer.SuspendLayout();
			this.groupBoxEnt2.SuspendLayout();
			this.groupBoxEnt1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl1.Controls.Add(this.Settings);
			this.tabControl1.Controls.Add(this.TermTM);
			this.tabControl1.Controls.Add(this.Shortcuts);
			this.tabControl1.Controls.Add(this.Google);
			this.tabControl1.Controls.Add(this.PDFConversion);
			this.tabControl1.Controls.Add(this.OCRandMTSettings);
			this.tabControl1.Controls.Add(this.FluencyServer);
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Multiline = true;
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(624, 415);
			this.tabControl1.TabIndex = 0;
			// 
			// Settings
			// 
			this.Settings.Controls.Add(this.groupBox4);
			this.Settings.Controls.Add(this.groupBox9);
			this.Settings.Controls.Add(this.groupBox2);
			this.Settings.Controls.Add(this.groupBox3);
			this.Settings.Controls.Add(this.groupBox7);
			this.Settings.Location = new System.Drawing.Point(4, 40);
			this.Settings.Name = "Settings";
			this.Settings.Padding = new System.Windows.Forms.Padding(3);
			this.Settings.Size = new System.Drawing.Size(616, 371);
			this.Settings.TabIndex = 1;
			this.Settings.Text = "General Settings";
			this.Settings.UseVisualStyleBackColor = true;
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.chkAccessibility);
			this.groupBox4.Controls.Add(this.ddlTTSVoice);
			this.groupBox4.Controls.Add(this.label33);
			this.groupBox4.Controls.Add(this.ddlTTSspeed);
			this.groupBox4.Controls.Add(this.label30);
			this.groupBox4.Location = new System.Drawing.Point(332, 286);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(275, 74);
			this.groupBox4.TabIndex = 50;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Text to Speech";
			// 
			// chkAccessibility
			// 
			this.chkAccessibility.AutoSize = true;
			this.chkAccessibility.Location = new System.Drawing.Point(12, 48);
			this.chkAccessibility.Name = "chkAccessibility";
			this.chkAccessibility.Size = new System.Drawing.Size(140, 17);
			this.chkAccessibility.TabIndex = 5;
			this.chkAccessibility.Text = "Use accessibility mode";
			this.toolTip1.SetToolTip(this.chkAccessibility, "Provides verbal queues for seeing impaired");
			this.chkAccessibility.UseVisualStyleBackColor = true;
			// 
			// ddlTTSVoice
			// 
			this.ddlTTSVoice.FormattingEnabled = true;
			this.ddlTTSVoice.Location = new System.Drawing.Point(169, 19);
			this.ddlTTSVoice.Name = "ddlTTSVoice";
			this.ddlTTSVoice.Size = new System.Drawing.Size(98, 21);
			this.ddlTTSVoice.TabIndex = 3;
			// 
			// label33
			// 
			this.label33.AutoSize = true;
			this.label33.Location = new System.Drawing.Point(125, 22);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(38, 13);
			this.label33.TabIndex = 2;
			this.label33.Text = "Voice:";
			// 
			// ddlTTSspeed
			// 
			this.ddlTTSspeed.FormattingEnabled = true;
			this.ddlTTSspeed.Items.AddRange(new object[] {
            "-10",
            "-9",
            "-8",
            "-7",
            "-6",
            "-5",
            "-4",
            "-3",
            "-2",
            "-1",
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
			this.ddlTTSspeed.Location = new System.Drawing.Point(57, 19);
			this.ddlTTSspeed.Name = "ddlTTSspeed";
			this.ddlTTSspeed.Size = new System.Drawing.Size(44, 21);
			this.ddlTTSspeed.TabIndex = 1;
			// 
			// label30
			// 
			this.label30.AutoSize = true;
			this.label30.Location = new System.Drawing.Point(9, 22);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(42, 13);
			this.label30.TabIndex = 0;
			this.label30.Text = "Speed:";
			// 
			// groupBox9
			// 
			this.groupBox9.Controls.Add(this.chkDisableAll);
			this.groupBox9.Controls.Add(this.chkUpdates);
			this.groupBox9.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.groupBox9.Location = new System.Drawing.Point(332, 148);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new System.Drawing.Size(275, 76);
			this.groupBox9.TabIndex = 49;
			this.groupBox9.TabStop = false;
			this.groupBox9.Text = "Internet Options";
			// 
			// chkDisableAll
			// 
			this.chkDisableAll.AutoSize = true;
			this.chkDisableAll.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.chkDisableAll.Location = new System.Drawing.Point(9, 21);
			this.chkDisableAll.Name = "chkDisableAll";
			this.chkDisableAll.Size = new System.Drawing.Size(258, 17);
			this.chkDisableAll.TabIndex = 38;
			this.chkDisableAll.Text = "Disable all network and internet connections";
			this.chkDisableAll.UseVisualStyleBackColor = true;
			this.chkDisableAll.CheckedChanged += new System.EventHandler(this.chkDisableAll_CheckedChanged);
			// 
			// chkUpdates
			// 
			this.chkUpdates.AutoSize = true;
			this.chkUpdates.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.chkUpdates.Location = new System.Drawing.Point(9, 44);
			this.chkUpdates.Name = "chkUpdates";
			this.chkUpdates.Size = new System.Drawing.Size(121, 17);
			this.chkUpdates.TabIndex = 33;
			this.chkUpdates.Text = "Check for Updates";
			this.chkUpdates.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.txtCreationID);
			this.groupBox2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.groupBox2.Location = new System.Drawing.Point(332, 230);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(275, 50);
			this.groupBox2.TabIndex = 48;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Translator ID";
			this.toolTip1.SetToolTip(this.groupBox2, "The ID that will be supplied in your Translation Memory exports");
			// 
			// txtCreationID
			// 
			this.txtCreationID.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.txtCreationID.Location = new System.Drawing.Point(9, 22);
			this.txtCreationID.Name = "txtCreationID";
			this.txtCreationID.Size = new System.Drawing.Size(260, 22);
			this.txtCreationID.TabIndex = 0;
			this.toolTip1.SetToolTip(this.txtCreationID, "Used in the identifiying the creator of Translation Memories");
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.label63);
			this.groupBox3.Controls.Add(this.btnRepColor);
			this.groupBox3.Controls.Add(this.chkUpdateDuplicates);
			this.groupBox3.Controls.Add(this.cbSourcePreview);
			this.groupBox3.Controls.Add(this.cbCopyResourceClipboard);
			this.groupBox3.Controls.Add(this.ddlDateFormat);
			this.groupBox3.Controls.Add(this.cbConvertDates);
			this.groupBox3.Controls.Add(this.cbDecimals);
			this.groupBox3.Controls.Add(this.chkEnableHoverOver);
			this.groupBox3.Controls.Add(this.cbLanguageExten);
			this.groupBox3.Controls.Add(this.cbEnforcePunctuation);
			this.groupBox3.Controls.Add(this.cbNumberMatching);
			this.groupBox3.Controls.Add(this.cbMicrosoft);
			this.groupBox3.Controls.Add(this.cbNumber);
			this.groupBox3.Controls.Add(this.chkShowWelcome);
			this.groupBox3.Controls.Add(this.chkTips);
			this.groupBox3.Controls.Add(this.chkSpCheck);
			this.groupBox3.Controls.Add(this.label5);
			this.groupBox3.Controls.Add(this.label18);
			this.groupBox3.Controls.Add(this.txtBackup);
			this.groupBox3.Controls.Add(this.label17);
			this.groupBox3.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.groupBox3.Location = new System.Drawing.Point(8, 6);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(318, 354);
			this.groupBox3.TabIndex = 46;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "General";
			// 
			// label63
			// 
			this.label63.AutoSize = true;
			this.label63.Location = new System.Drawing.Point(185, 329);
			this.label63.Name = "label63";
			this.label63.Size = new System.Drawing.Size(95, 13);
			this.label63.TabIndex = 55;
			this.label63.Text = "Repetition Color:";
			// 
			// btnRepColor
			// 
			this.btnRepColor.Location = new System.Drawing.Point(286, 324);
			this.btnRepColor.Name = "btnRepColor";
			this.btnRepColor.Size = new System.Drawing.Size(26, 24);
			this.btnRepColor.TabIndex = 54;
			this.btnRepColor.UseVisualStyleBackColor = true;
			this.btnRepColor.Click += new System.EventHandler(this.btnRepColor_Click);
			// 
			// chkUpdateDuplicates
			// 
			this.chkUpdateDuplicates.AutoSize = true;
			this.chkUpdateDuplicates.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.chkUpdateDuplicates.Location = new System.Drawing.Point(6, 307);
			this.chkUpdateDuplicates.Name = "chkUpdateDuplicates";
			this.chkUpdateDuplicates.Size = new System.Drawing.Size(283, 17);
			this.chkUpdateDuplicates.TabIndex = 53;
			this.chkUpdateDuplicates.Text = "Prompt me before updating all identical segments";
			this.toolTip1.SetToolTip(this.chkUpdateDuplicates, "If this box is check, Fluency will ask for your permission before updating all other segments that are identical to the current one.");
			this.chkUpdateDuplicates.UseVisualStyleBackColor = true;
			// 
			// cbSourcePreview
			// 
			this.cbSourcePreview.AutoSize = true;
			this.cbSourcePreview.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.cbSourcePreview.Location = new System.Drawing.Point(6, 121);
			this.cbSourcePreview.Name = "cbSourcePreview";
			this.cbSourcePreview.Size = new System.Drawing.Size(282, 17);
			this.cbSourcePreview.TabIndex = 52;
			this.cbSourcePreview.Text = "Copy Source to Target Preview (quicker rendering)";
			this.toolTip1.SetToolTip(this.cbSourcePreview, "Starts with the Target Preview looking like the Source Text which is then replace" +
        "d as you translate");
			this.cbSourcePreview.UseVisualStyleBackColor = true;
			// 
			// cbCopyResourceClipboard
			// 
			this.cbCopyResourceClipboard.AutoSize = true;
			this.cbCopyResourceClipboard.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.cbCopyResourceClipboard.Location = new System.Drawing.Point(6, 167);
			this.cbCopyResourceClipboard.Name = "cbCopyResourceClipboard";
			this.cbCopyResourceClipboard.Size = new System.Drawing.Size(197, 17);
			this.cbCopyResourceClipboard.TabIndex = 51;
			this.cbCopyResourceClipboard.Text = "Copy Research items to clipboard";
			this.toolTip1.SetToolTip(this.cbCopyResourceClipboard, "Copy selected text to the clipboard so it is available to paste into web pages");
			this.cbCopyResourceClipboard.UseVisualStyleBackColor = true;
			// 
			// ddlDateFormat
			// 
			this.ddlDateFormat.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.ddlDateFormat.FormattingEnabled = true;
			this.ddlDateFormat.Items.AddRange(new object[] {
            "ddmmyyyy",
            "mmddyyyy",
            "yyyymmdd"});
			this.ddlDateFormat.Location = new System.Drawing.Point(236, 280);
			this.ddlDateFormat.Name = "ddlDateFormat";
			this.ddlDateFormat.Size = new System.Drawing.Size(76, 21);
			this.ddlDateFormat.TabIndex = 50;
			this.ddlDateFormat.Text = "mmddyyyy";
			// 
			// cbConvertDates
			// 
			this.cbConvertDates.AutoSize = true;
			this.cbConvertDates.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.cbConvertDates.Location = new System.Drawing.Point(6, 282);
			this.cbConvertDates.Name = "cbConvertDates";
			this.cbConvertDates.Size = new System.Drawing.Size(224, 17);
			this.cbConvertDates.TabIndex = 49;
			this.cbConvertDates.Text = "Convert dates to the following format:";
			this.toolTip1.SetToolTip(this.cbConvertDates, "Convert copied dates to the specified format (Copy Source)");
			this.cbConvertDates.UseVisualStyleBackColor = true;
			// 
			// cbDecimals
			// 
			this.cbDecimals.AutoSize = true;
			this.cbDecimals.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.cbDecimals.Location = new System.Drawing.Point(26, 259);
			this.cbDecimals.Name = "cbDecimals";
			this.cbDecimals.Size = new System.Drawing.Size(204, 17);
			this.cbDecimals.TabIndex = 48;
			this.cbDecimals.Text = "Auto convert decimals and periods";
			this.toolTip1.SetToolTip(this.cbDecimals, "Convert decimals to periods and periods to decimals where appropriate");
			this.cbDecimals.UseVisualStyleBackColor = true;
			// 
			// chkEnableHoverOver
			// 
			this.chkEnableHoverOver.AutoSize = true;
			this.chkEnableHoverOver.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.chkEnableHoverOver.Location = new System.Drawing.Point(6, 144);
			this.chkEnableHoverOver.Name = "chkEnableHoverOver";
			this.chkEnableHoverOver.Size = new System.Drawing.Size(251, 17);
			this.chkEnableHoverOver.TabIndex = 47;
			this.chkEnableHoverOver.Text = "Enable hover-over-research for Source pane";
			this.toolTip1.SetToolTip(this.chkEnableHoverOver, "Automatically lookup words that the mouse if hovering over in the Source Text pa" +
        "ne");
			this.chkEnableHoverOver.UseVisualStyleBackColor = true;
			// 
			// cbLanguageExten
			// 
			this.cbLanguageExten.AutoSize = true;
			this.cbLanguageExten.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.cbLanguageExten.Location = new System.Drawing.Point(6, 98);
			this.cbLanguageExten.Name = "cbLanguageExten";
			this.cbLanguageExten.Size = new System.Drawing.Size(247, 17);
			this.cbLanguageExten.TabIndex = 46;
			this.cbLanguageExten.Text = "Append language codes to final document";
			this.toolTip1.SetToolTip(this.cbLanguageExten, "Add the language abbreviations to the output filename");
			this.cbLanguageExten.UseVisualStyleBackColor = true;
			// 
			// cbEnforcePunctuation
			// 
			this.cbEnforcePunctuation.AutoSize = true;
			this.cbEnforcePunctuation.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.cbEnforcePunctuation.Location = new System.Drawing.Point(6, 190);
			this.cbEnforcePunctuation.Name = "cbEnforcePunctuation";
			this.cbEnforcePunctuation.Size = new System.Drawing.Size(183, 17);
			this.cbEnforcePunctuation.TabIndex = 45;
			this.cbEnforcePunctuation.Text = "Enforce punctuation matching";
			this.toolTip1.SetToolTip(this.cbEnforcePunctuation, "Ensures that punctuation is consistent between source and target");
			this.cbEnforcePunctuation.UseVisualStyleBackColor = true;
			// 
			// cbNumberMatching
			// 
			this.cbNumberMatching.AutoSize = true;
			this.cbNumberMatching.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.cbNumberMatching.Location = new System.Drawing.Point(6, 213);
			this.cbNumberMatching.Name = "cbNumberMatching";
			this.cbNumberMatching.Size = new System.Drawing.Size(159, 17);
			this.cbNumberMatching.TabIndex = 44;
			this.cbNumberMatching.Text = "Enforce number matching";
			this.toolTip1.SetToolTip(this.cbNumberMatching, "Ensures that numbers are consistent between source and target");
			this.cbNumberMatching.UseVisualStyleBackColor = true;
			// 
			// cbMicrosoft
			// 
			this.cbMicrosoft.AutoSize = true;
			this.cbMicrosoft.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.cbMicrosoft.Location = new System.Drawing.Point(6, 52);
			this.cbMicrosoft.Name = "cbMicrosoft";
			this.cbMicrosoft.Size = new System.Drawing.Size(204, 17);
			this.cbMicrosoft.TabIndex = 43;
			this.cbMicrosoft.Text = "Use MS Word for Final Spell Check";
			this.toolTip1.SetToolTip(this.cbMicrosoft, "Allows Fluency to call upon the MS Word Spell Check system");
			this.cbMicrosoft.UseVisualStyleBackColor = true;
			this.cbMicrosoft.CheckedChanged += new System.EventHandler(this.cbMicrosoft_CheckedChanged);
			// 
			// cbNumber
			// 
			this.cbNumber.AutoSize = true;
			this.cbNumber.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.cbNumber.Location = new System.Drawing.Point(6, 236);
			this.cbNumber.Name = "cbNumber";
			this.cbNumber.Size = new System.Drawing.Size(218, 17);
			this.cbNumber.TabIndex = 42;
			this.cbNumber.Text = "Copy number segments automatically";
			this.toolTip1.SetToolTip(this.cbNumber, "Automatically copy number only segments");
			this.cbNumber.UseVisualStyleBackColor = true;
			this.cbNumber.CheckedChanged += new System.EventHandler(this.cbNumber_CheckedChanged);
			// 
			// chkShowWelcome
			// 
			this.chkShowWelcome.AutoSize = true;
			this.chkShowWelcome.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.chkShowWelcome.Location = new System.Drawing.Point(132, 75);
			this.chkShowWelcome.Name = "chkShowWelcome";
			this.chkShowWelcome.Size = new System.Drawing.Size(142, 17);
			this.chkShowWelcome.TabIndex = 40;
			this.chkShowWelcome.Text = "Show Welcome Center";
			this.chkShowWelcome.UseVisualStyleBackColor = true;
			// 
			// chkTips
			// 
			this.chkTips.AutoSize = true;
			this.chkTips.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.chkTips.Location = new System.Drawing.Point(6, 75);
			this.chkTips.Name = "chkTips";
			this.chkTips.Size = new System.Drawing.Size(120, 17);
			this.chkTips.TabIndex = 39;
			this.chkTips.Text = "Show Fluency Tips";
			this.toolTip1.SetToolTip(this.chkTips, "Enables the popup tips");
			this.chkTips.UseVisualStyleBackColor = true;
			// 
			// chkSpCheck
			// 
			this.chkSpCheck.AutoSize = true;
			this.chkSpCheck.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.chkSpCheck.Location = new System.Drawing.Point(6, 32);
			this.chkSpCheck.Name = "chkSpCheck";
			this.chkSpCheck.Size = new System.Drawing.Size(107, 17);
			this.chkSpCheck.TabIndex = 26;
			this.chkSpCheck.Text = "Use Spell Check";
			this.chkSpCheck.UseVisualStyleBackColor = true;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.label5.Location = new System.Drawing.Point(3, 16);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(75, 13);
			this.label5.TabIndex = 27;
			this.label5.Text = "Spell Check";
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.label18.Location = new System.Drawing.Point(242, 33);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(49, 13);
			this.label18.TabIndex = 37;
			this.label18.Text = "seconds";
			// 
			// txtBackup
			// 
			this.txtBackup.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.txtBackup.Location = new System.Drawing.Point(176, 30);
			this.txtBackup.Name = "txtBackup";
			this.txtBackup.Size = new System.Drawing.Size(66, 22);
			this.txtBackup.TabIndex = 36;
			this.toolTip1.SetToolTip(this.txtBackup, "Time in seconds between backups");
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.label17.Location = new System.Drawing.Point(173, 16);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(66, 13);
			this.label17.TabIndex = 35;
			this.label17.Text = "Auto Save";
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.lstTabControl);
			this.groupBox7.Controls.Add(this.btnUp);
			this.groupBox7.Controls.Add(this.btnDown);
			this.groupBox7.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.groupBox7.Location = new System.Drawing.Point(332, 6);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(275, 136);
			this.groupBox7.TabIndex = 44;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Resource Tabs Order";
			// 
			// lstTabControl
			// 
			this.lstTabControl.AllowDrop = true;
			this.lstTabControl.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.lstTabControl.FormattingEnabled = true;
			this.lstTabControl.Location = new System.Drawing.Point(6, 19);
			this.lstTabControl.Name = "lstTabControl";
			this.lstTabControl.Size = new System.Drawing.Size(173, 108);
			this.lstTabControl.TabIndex = 22;
			// 
			// btnUp
			// 
			this.btnUp.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.btnUp.Location = new System.Drawing.Point(185, 26);
			this.btnUp.Name = "btnUp";
			this.btnUp.Size = new System.Drawing.Size(75, 23);
			this.btnUp.TabIndex = 24;
			this.btnUp.Text = "Move Up";
			this.btnUp.UseVisualStyleBackColor = true;
			this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
			// 
			// btnDown
			// 
			this.btnDown.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.btnDown.Location = new System.Drawing.Point(185, 55);
			this.btnDown.Name = "btnDown";
			this.btnDown.Size = new System.Drawing.Size(75, 23);
			this.btnDown.TabIndex = 25;
			this.btnDown.Text = "Move Down";
			this.btnDown.UseVisualStyleBackColor = true;
			this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
			// 
			// TermTM
			// 
			this.TermTM.Controls.Add(this.groupBox10);
			this.TermTM.Controls.Add(this.cbCopySourceIfNoMatch);
			this.TermTM.Location = new System.Drawing.Point(4, 40);
			this.TermTM.Name = "TermTM";
			this.TermTM.Size = new System.Drawing.Size(616, 371);
			this.TermTM.TabIndex = 6;
			this.TermTM.Text = "TM & Term Settings";
			this.TermTM.UseVisualStyleBackColor = true;
			// 
			// groupBox10
			// 
			this.groupBox10.Controls.Add(this.label29);
			this.groupBox10.Controls.Add(this.cbTermOrder);
			this.groupBox10.Controls.Add(this.btnSetTerminologyDB);
			this.groupBox10.Controls.Add(this.txtTerminologyDBLocation);
			this.groupBox10.Controls.Add(this.lblTermDB);
			this.groupBox10.Controls.Add(this.cbShowEmpty);
			this.groupBox10.Controls.Add(this.cbAutoInsertTerminology);
			this.groupBox10.Controls.Add(this.cbSuggestTerminology);
			this.groupBox10.Controls.Add(this.cbHighlightTerms);
			this.groupBox10.Controls.Add(this.cbTrackTermsCaseSensistive);
			this.groupBox10.Controls.Add(this.cbEnforceTerminology);
			this.groupBox10.Controls.Add(this.cbEnforceTrackedTerms);
			this.groupBox10.Controls.Add(this.cbUsePersonalTerminology);
			this.groupBox10.Controls.Add(this.cbUseFluencyTerminology);
			this.groupBox10.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.groupBox10.Location = new System.Drawing.Point(309, 6);
			this.groupBox10.Name = "groupBox10";
			this.groupBox10.Size = new System.Drawing.Size(298, 362);
			this.groupBox10.TabIndex = 49;
			this.groupBox10.TabStop = false;
			this.groupBox10.Text = "Terminology Settings";
			// 
			// label29
			// 
			this.label29.AutoSize = true;
			this.label29.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.label29.Location = new System.Drawing.Point(25, 257);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(150, 13);
			this.label29.TabIndex = 64;
			this.label29.Text = "pane (not source text order)";
			this.toolTip1.SetToolTip(this.label29, "Automatically insert Target Text for matches above specified value");
			// 
			// cbTermOrder
			// 
			this.cbTermOrder.AutoSize = true;
			this.cbTermOrder.Checked = true;
			this.cbTermOrder.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbTermOrder.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.cbTermOrder.Location = new System.Drawing.Point(9, 242);
			this.cbTermOrder.Name = "cbTermOrder";
			this.cbTermOrder.Size = new System.Drawing.Size(272, 17);
			this.cbTermOrder.TabIndex = 63;
			this.cbTermOrder.Text = "Show personal terminology first in terminology ";
			this.cbTermOrder.UseVisualStyleBackColor = true;
			// 
			// btnSetTerminologyDB
			// 
			this.btnSetTerminologyDB.Location = new System.Drawing.Point(259, 325);
			this.btnSetTerminologyDB.Name = "btnSetTerminologyDB";
			this.btnSetTerminologyDB.Size = new System.Drawing.Size(29, 23);
			this.btnSetTerminologyDB.TabIndex = 62;
			this.btnSetTerminologyDB.Text = "...";
			this.btnSetTerminologyDB.UseVisualStyleBackColor = true;
			this.btnSetTerminologyDB.Click += new System.EventHandler(this.btnSetTerminologyDB_Click);
			// 
			// txtTerminologyDBLocation
			// 
			this.txtTerminologyDBLocation.Location = new System.Drawing.Point(9, 325);
			this.txtTerminologyDBLocation.Name = "txtTerminologyDBLocation";
			this.txtTerminologyDBLocation.Size = new System.Drawing.Size(247, 22);
			this.txtTerminologyDBLocation.TabIndex = 61;
			// 
			// lblTermDB
			// 
			this.lblTermDB.AutoSize = true;
			this.lblTermDB.Location = new System.Drawing.Point(6, 309);
			this.lblTermDB.Name = "lblTermDB";
			this.lblTermDB.Size = new System.Drawing.Size(170, 13);
			this.lblTermDB.TabIndex = 60;
			this.lblTermDB.Text = "Fluency Terminology Database:";
			// 
			// cbShowEmpty
			// 
			this.cbShowEmpty.AutoSize = true;
			this.cbShowEmpty.Checked = true;
			this.cbShowEmpty.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbShowEmpty.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.cbShowEmpty.Location = new System.Drawing.Point(9, 175);
			this.cbShowEmpty.Name = "cbShowEmpty";
			this.cbShowEmpty.Size = new System.Drawing.Size(260, 17);
			this.cbShowEmpty.TabIndex = 46;
			this.cbShowEmpty.Text = "Show empty term entries in terminology pane";
			this.cbShowEmpty.UseVisualStyleBackColor = true;
			// 
			// cbAutoInsertTerminology
			// 
			this.cbAutoInsertTerminology.AutoSize = true;
			this.cbAutoInsertTerminology.Checked = true;
			this.cbAutoInsertTerminology.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbAutoInsertTerminology.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.cbAutoInsertTerminology.Location = new System.Drawing.Point(29, 219);
			this.cbAutoInsertTerminology.Name = "cbAutoInsertTerminology";
			this.cbAutoInsertTerminology.Size = new System.Drawing.Size(201, 17);
			this.cbAutoInsertTerminology.TabIndex = 45;
			this.cbAutoInsertTerminology.Text = "Automatically insert exact matches";
			this.cbAutoInsertTerminology.UseVisualStyleBackColor = true;
			// 
			// cbSuggestTerminology
			// 
			this.cbSuggestTerminology.AutoSize = true;
			this.cbSuggestTerminology.Checked = true;
			this.cbSuggestTerminology.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbSuggestTerminology.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.cbSuggestTerminology.Location = new System.Drawing.Point(9, 198);
			this.cbSuggestTerminology.Name = "cbSuggestTerminology";
			this.cbSuggestTerminology.Size = new System.Drawing.Size(178, 17);
			this.cbSuggestTerminology.TabIndex = 44;
			this.cbSuggestTerminology.Text = "Suggest terminology as I type";
			this.cbSuggestTerminology.UseVisualStyleBackColor = true;
			// 
			// cbHighlightTerms
			// 
			this.cbHighlightTerms.AutoSize = true;
			this.cbHighlightTerms.Checked = true;
			this.cbHighlightTerms.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbHighlightTerms.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.cbHighlightTerms.Location = new System.Drawing.Point(9, 153);
			this.cbHighlightTerms.Name = "cbHighlightTerms";
			this.cbHighlightTerms.Size = new System.Drawing.Size(239, 17);
			this.cbHighlightTerms.TabIndex = 43;
			this.cbHighlightTerms.Text = "Highlight personal terminology in Source";
			this.cbHighlightTerms.UseVisualStyleBackColor = true;
			// 
			// cbTrackTermsCaseSensistive
			// 
			this.cbTrackTermsCaseSensistive.AutoSize = true;
			this.cbTrackTermsCaseSensistive.Checked = true;
			this.cbTrackTermsCaseSensistive.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbTrackTermsCaseSensistive.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.cbTrackTermsCaseSensistive.Location = new System.Drawing.Point(9, 130);
			this.cbTrackTermsCaseSensistive.Name = "cbTrackTermsCaseSensistive";
			this.cbTrackTermsCaseSensistive.Size = new System.Drawing.Size(188, 17);
			this.cbTrackTermsCaseSensistive.TabIndex = 42;
			this.cbTrackTermsCaseSensistive.Text = "Tracked Terms are case sensitive";
			this.cbTrackTermsCaseSensistive.UseVisualStyleBackColor = true;
			// 
			// cbEnforceTerminology
			// 
			this.cbEnforceTerminology.AutoSize = true;
			this.cbEnforceTerminology.Checked = true;
			this.cbEnforceTerminology.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbEnforceTerminology.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.cbEnforceTerminology.Location = new System.Drawing.Point(9, 98);
			this.cbEnforceTerminology.Name = "cbEnforceTerminology";
			this.cbEnforceTerminology.Size = new System.Drawing.Size(178, 17);
			this.cbEnforceTerminology.TabIndex = 41;
			this.cbEnforceTerminology.Text = "Enforce personal terminology";
			this.cbEnforceTerminology.UseVisualStyleBackColor = true;
			// 
			// cbEnforceTrackedTerms
			// 
			this.cbEnforceTrackedTerms.AutoSize = true;
			this.cbEnforceTrackedTerms.Checked = true;
			this.cbEnforceTrackedTerms.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbEnforceTrackedTerms.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.cbEnforceTrackedTerms.Location = new System.Drawing.Point(9, 75);
			this.cbEnforceTrackedTerms.Name = "cbEnforceTrackedTerms";
			this.cbEnforceTrackedTerms.Size = new System.Drawing.Size(139, 17);
			this.cbEnforceTrackedTerms.TabIndex = 40;
			this.cbEnforceTrackedTerms.Text = "Enforce Tracked Terms";
			this.cbEnforceTrackedTerms.UseVisualStyleBackColor = true;
			// 
			// cbUsePersonalTerminology
			// 
			this.cbUsePersonalTerminology.AutoSize = true;
			this.cbUsePersonalTerminology.Checked = true;
			this.cbUsePersonalTerminology.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbUsePersonalTerminology.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.cbUsePersonalTerminology.Location = new System.Drawing.Point(9, 41);
			this.cbUsePersonalTerminology.Name = "cbUsePersonalTerminology";
			this.cbUsePersonalTerminology.Size = new System.Drawing.Size(158, 17);
			this.cbUsePersonalTerminology.TabIndex = 39;
			this.cbUsePersonalTerminology.Text = "Use personal terminology";
			this.cbUsePersonalTerminology.UseVisualStyleBackColor = true;
			// 
			// cbUseFluencyTerminology
			// 
			this.cbUseFluencyTerminology.AutoSize = true;
			this.cbUseFluencyTerminology.Checked = true;
			this.cbUseFluencyTerminology.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbUseFluencyTerminology.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.cbUseFluencyTerminology.Location = new System.Drawing.Point(9, 18);
			this.cbUseFluencyTerminology.Name = "cbUseFluencyTerminology";
			this.cbUseFluencyTerminology.Size = new System.Drawing.Size(152, 17);
			this.cbUseFluencyTerminology.TabIndex = 26;
			this.cbUseFluencyTerminology.Text = "Use Fluency terminology";
			this.cbUseFluencyTerminology.UseVisualStyleBackColor = true;
			// 
			// cbCopySourceIfNoMatch
			// 
			this.cbCopySourceIfNoMatch.Controls.Add(this.btnSetTMDBlocation);
			this.cbCopySourceIfNoMatch.Controls.Add(this.txtTMDBLocation);
			this.cbCopySourceIfNoMatch.Controls.Add(this.lblTMDB);
			this.cbCopySourceIfNoMatch.Controls.Add(this.label49);
			this.cbCopySourceIfNoMatch.Controls.Add(this.label50);
			this.cbCopySourceIfNoMatch.Controls.Add(this.cbCopySource);
			this.cbCopySourceIfNoMatch.Controls.Add(this.label51);
			this.cbCopySourceIfNoMatch.Controls.Add(this.label52);
			this.cbCopySourceIfNoMatch.Controls.Add(this.btnTMHighlightLow);
			this.cbCopySourceIfNoMatch.Controls.Add(this.btnTMHighlightMedium);
			this.cbCopySourceIfNoMatch.Controls.Add(this.btnTMHighlightHigh);
			this.cbCopySourceIfNoMatch.Controls.Add(this.label47);
			this.cbCopySourceIfNoMatch.Controls.Add(this.label46);
			this.cbCopySourceIfNoMatch.Controls.Add(this.label45);
			this.cbCopySourceIfNoMatch.Controls.Add(this.label44);
			this.cbCopySourceIfNoMatch.Controls.Add(this.btnTMColorLow);
			this.cbCopySourceIfNoMatch.Controls.Add(this.label43);
			this.cbCopySourceIfNoMatch.Controls.Add(this.cbTMLookup);
			this.cbCopySourceIfNoMatch.Controls.Add(this.label37);
			this.cbCopySourceIfNoMatch.Controls.Add(this.btnTMColorMedium);
			this.cbCopySourceIfNoMatch.Controls.Add(this.cbEnforceTMs);
			this.cbCopySourceIfNoMatch.Controls.Add(this.label28);
			this.cbCopySourceIfNoMatch.Controls.Add(this.txtTMChar);
			this.cbCopySourceIfNoMatch.Controls.Add(this.cbSaveInstantTU);
			this.cbCopySourceIfNoMatch.Controls.Add(this.ddlPrePopPercent);
			this.cbCopySourceIfNoMatch.Controls.Add(this.btnTMColorHigh);
			this.cbCopySourceIfNoMatch.Controls.Add(this.label16);
			this.cbCopySourceIfNoMatch.Controls.Add(this.ddlTMResults);
			this.cbCopySourceIfNoMatch.Controls.Add(this.label24);
			this.cbCopySourceIfNoMatch.Controls.Add(this.cbFormattingCodes);
			this.cbCopySourceIfNoMatch.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.cbCopySourceIfNoMatch.Location = new System.Drawing.Point(8, 6);
			this.cbCopySourceIfNoMatch.Name = "cbCopySourceIfNoMatch";
			this.cbCopySourceIfNoMatch.Size = new System.Drawing.Size(295, 362);
			this.cbCopySourceIfNoMatch.TabIndex = 48;
			this.cbCopySourceIfNoMatch.TabStop = false;
			this.cbCopySourceIfNoMatch.Text = "Translation Memory Settings";
			// 
			// btnSetTMDBlocation
			// 
			this.btnSetTMDBlocation.Location = new System.Drawing.Point(255, 323);
			this.btnSetTMDBlocation.Name = "btnSetTMDBlocation";
			this.btnSetTMDBlocation.Size = new System.Drawing.Size(29, 23);
			this.btnSetTMDBlocation.TabIndex = 64;
			this.btnSetTMDBlocation.Text = "...";
			this.btnSetTMDBlocation.UseVisualStyleBackColor = true;
			this.btnSetTMDBlocation.Click += new System.EventHandler(this.btnSetTMDBlocation_Click);
			// 
			// txtTMDBLocation
			// 
			this.txtTMDBLocation.Location = new System.Drawing.Point(9, 325);
			this.txtTMDBLocation.Name = "txtTMDBLocation";
			this.txtTMDBLocation.Size = new System.Drawing.Size(242, 22);
			this.txtTMDBLocation.TabIndex = 63;
			// 
			// lblTMDB
			// 
			this.lblTMDB.AutoSize = true;
			this.lblTMDB.Location = new System.Drawing.Point(6, 309);
			this.lblTMDB.Name = "lblTMDB";
			this.lblTMDB.Size = new System.Drawing.Size(121, 13);
			this.lblTMDB.TabIndex = 47;
			this.lblTMDB.Text = "Fluency TM Database:";
			// 
			// label49
			// 
			this.label49.AutoSize = true;
			this.label49.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.label49.Location = new System.Drawing.Point(6, 163);
			this.label49.Name = "label49";
			this.label49.Size = new System.Drawing.Size(144, 13);
			this.label49.TabIndex = 59;
			this.label49.Text = "Search result highlighting:";
			// 
			// label50
			// 
			this.label50.AutoSize = true;
			this.label50.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.label50.Location = new System.Drawing.Point(186, 185);
			this.label50.Name = "label50";
			this.label50.Size = new System.Drawing.Size(39, 13);
			this.label50.TabIndex = 58;
			this.label50.Text = "< 50%";
			// 
			// cbCopySource
			// 
			this.cbCopySource.AutoSize = true;
			this.cbCopySource.Checked = true;
			this.cbCopySource.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbCopySource.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.cbCopySource.Location = new System.Drawing.Point(28, 233);
			this.cbCopySource.Name = "cbCopySource";
			this.cbCopySource.Size = new System.Drawing.Size(185, 17);
			this.cbCopySource.TabIndex = 46;
			this.cbCopySource.Text = "Copy source if no match found";
			this.cbCopySource.UseVisualStyleBackColor = true;
			// 
			// label51
			// 
			this.label51.AutoSize = true;
			this.label51.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.label51.Location = new System.Drawing.Point(93, 185);
			this.label51.Name = "label51";
			this.label51.Size = new System.Drawing.Size(59, 13);
			this.label51.TabIndex = 57;
			this.label51.Text = "99% - 51%";
			// 
			// label52
			// 
			this.label52.AutoSize = true;
			this.label52.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.label52.Location = new System.Drawing.Point(25, 185);
			this.label52.Name = "label52";
			this.label52.Size = new System.Drawing.Size(34, 13);
			this.label52.TabIndex = 56;
			this.label52.Text = "100%";
			// 
			// btnTMHighlightLow
			// 
			this.btnTMHighlightLow.Location = new System.Drawing.Point(225, 179);
			this.btnTMHighlightLow.Name = "btnTMHighlightLow";
			this.btnTMHighlightLow.Size = new System.Drawing.Size(26, 24);
			this.btnTMHighlightLow.TabIndex = 53;
			this.btnTMHighlightLow.UseVisualStyleBackColor = true;
			this.btnTMHighlightLow.Click += new System.EventHandler(this.btnTMHighlightLow_Click);
			// 
			// btnTMHighlightMedium
			// 
			this.btnTMHighlightMedium.Location = new System.Drawing.Point(153, 179);
			this.btnTMHighlightMedium.Name = "btnTMHighlightMedium";
			this.btnTMHighlightMedium.Size = new System.Drawing.Size(26, 24);
			this.btnTMHighlightMedium.TabIndex = 54;
			this.btnTMHighlightMedium.UseVisualStyleBackColor = true;
			this.btnTMHighlightMedium.Click += new System.EventHandler(this.btnTMHighlightMedium_Click);
			// 
			// btnTMHighlightHigh
			// 
			this.btnTMHighlightHigh.Location = new System.Drawing.Point(61, 179);
			this.btnTMHighlightHigh.Name = "btnTMHighlightHigh";
			this.btnTMHighlightHigh.Size = new System.Drawing.Size(26, 24);
			this.btnTMHighlightHigh.TabIndex = 55;
			this.btnTMHighlightHigh.UseVisualStyleBackColor = true;
			this.btnTMHighlightHigh.Click += new System.EventHandler(this.btnTMHighlightHigh_Click);
			// 
			// label47
			// 
			this.label47.AutoSize = true;
			this.label47.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.label47.Location = new System.Drawing.Point(216, 275);
			this.label47.Name = "label47";
			this.label47.Size = new System.Drawing.Size(39, 13);
			this.label47.TabIndex = 51;
			this.label47.Text = "< 50%";
			// 
			// label46
			// 
			this.label46.AutoSize = true;
			this.label46.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.label46.Location = new System.Drawing.Point(123, 275);
			this.label46.Name = "label46";
			this.label46.Size = new System.Drawing.Size(59, 13);
			this.label46.TabIndex = 50;
			this.label46.Text = "99% - 51%";
			// 
			// label45
			// 
			this.label45.AutoSize = true;
			this.label45.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.label45.Location = new System.Drawing.Point(25, 253);
			this.label45.Name = "label45";
			this.label45.Size = new System.Drawing.Size(154, 13);
			this.label45.TabIndex = 49;
			this.label45.Text = "Target Text color for matches";
			// 
			// label44
			// 
			this.label44.AutoSize = true;
			this.label44.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.label44.Location = new System.Drawing.Point(56, 275);
			this.label44.Name = "label44";
			this.label44.Size = new System.Drawing.Size(34, 13);
			this.label44.TabIndex = 48;
			this.label44.Text = "100%";
			// 
			// btnTMColorLow
			// 
			this.btnTMColorLow.Location = new System.Drawing.Point(255, 269);
			this.btnTMColorLow.Name = "btnTMColorLow";
			this.btnTMColorLow.Size = new System.Drawing.Size(26, 24);
			this.btnTMColorLow.TabIndex = 2;
			this.btnTMColorLow.UseVisualStyleBackColor = true;
			this.btnTMColorLow.Click += new System.EventHandler(this.btnTMColorLow_Click);
			// 
			// label43
			// 
			this.label43.AutoSize = true;
			this.label43.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.label43.Location = new System.Drawing.Point(25, 99);
			this.label43.Name = "label43";
			this.label43.Size = new System.Drawing.Size(95, 13);
			this.label43.TabIndex = 47;
			this.label43.Text = "formatting codes";
			// 
			// cbTMLookup
			// 
			this.cbTMLookup.AutoSize = true;
			this.cbTMLookup.Checked = true;
			this.cbTMLookup.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbTMLookup.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.cbTMLookup.Location = new System.Drawing.Point(9, 114);
			this.cbTMLookup.Name = "cbTMLookup";
			this.cbTMLookup.Size = new System.Drawing.Size(186, 17);
			this.cbTMLookup.TabIndex = 26;
			this.cbTMLookup.Text = "Suggest TM fragments as I type";
			this.cbTMLookup.UseVisualStyleBackColor = true;
			// 
			// label37
			// 
			this.label37.AutoSize = true;
			this.label37.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.label37.Location = new System.Drawing.Point(25, 136);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(113, 13);
			this.label37.TabIndex = 35;
			this.label37.Text = "Character look-back:";
			// 
			// btnTMColorMedium
			// 
			this.btnTMColorMedium.Location = new System.Drawing.Point(183, 269);
			this.btnTMColorMedium.Name = "btnTMColorMedium";
			this.btnTMColorMedium.Size = new System.Drawing.Size(26, 24);
			this.btnTMColorMedium.TabIndex = 2;
			this.btnTMColorMedium.UseVisualStyleBackColor = true;
			this.btnTMColorMedium.Click += new System.EventHandler(this.btnTMColorMedium_Click);
			// 
			// cbEnforceTMs
			// 
			this.cbEnforceTMs.AutoSize = true;
			this.cbEnforceTMs.Checked = true;
			this.cbEnforceTMs.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbEnforceTMs.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.cbEnforceTMs.Location = new System.Drawing.Point(9, 45);
			this.cbEnforceTMs.Name = "cbEnforceTMs";
			this.cbEnforceTMs.Size = new System.Drawing.Size(178, 17);
			this.cbEnforceTMs.TabIndex = 45;
			this.cbEnforceTMs.Text = "Enforce Translation Memories";
			this.cbEnforceTMs.UseVisualStyleBackColor = true;
			// 
			// label28
			// 
			this.label28.AutoSize = true;
			this.label28.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.label28.Location = new System.Drawing.Point(6, 215);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(164, 13);
			this.label28.TabIndex = 41;
			this.label28.Text = "Match population percentage:";
			this.toolTip1.SetToolTip(this.label28, "Automatically insert Target Text for matches above specified value");
			// 
			// txtTMChar
			// 
			this.txtTMChar.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.txtTMChar.Location = new System.Drawing.Point(139, 132);
			this.txtTMChar.Name = "txtTMChar";
			this.txtTMChar.Size = new System.Drawing.Size(48, 22);
			this.txtTMChar.TabIndex = 36;
			this.toolTip1.SetToolTip(this.txtTMChar, "Time in seconds between backups");
			// 
			// cbSaveInstantTU
			// 
			this.cbSaveInstantTU.AutoSize = true;
			this.cbSaveInstantTU.Checked = true;
			this.cbSaveInstantTU.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbSaveInstantTU.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.cbSaveInstantTU.Location = new System.Drawing.Point(9, 64);
			this.cbSaveInstantTU.Name = "cbSaveInstantTU";
			this.cbSaveInstantTU.Size = new System.Drawing.Size(181, 17);
			this.cbSaveInstantTU.TabIndex = 44;
			this.cbSaveInstantTU.Text = "Save translations as I translate";
			this.cbSaveInstantTU.UseVisualStyleBackColor = true;
			// 
			// ddlPrePopPercent
			// 
			this.ddlPrePopPercent.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.ddlPrePopPercent.FormattingEnabled = true;
			this.ddlPrePopPercent.Items.AddRange(new object[] {
            "100",
            "95",
            "90",
            "85",
            "80",
            "75",
            "70",
            "65",
            "60",
            "50",
            "40",
            "30",
            "Off"});
			this.ddlPrePopPercent.Location = new System.Drawing.Point(174, 212);
			this.ddlPrePopPercent.Name = "ddlPrePopPercent";
			this.ddlPrePopPercent.Size = new System.Drawing.Size(56, 21);
			this.ddlPrePopPercent.TabIndex = 42;
			this.toolTip1.SetToolTip(this.ddlPrePopPercent, "Automatically insert Target Text for matches above specified value");
			// 
			// btnTMColorHigh
			// 
			this.btnTMColorHigh.Location = new System.Drawing.Point(91, 269);
			this.btnTMColorHigh.Name = "btnTMColorHigh";
			this.btnTMColorHigh.Size = new System.Drawing.Size(26, 24);
			this.btnTMColorHigh.TabIndex = 2;
			this.btnTMColorHigh.UseVisualStyleBackColor = true;
			this.btnTMColorHigh.Click += new System.EventHandler(this.btnTMColorHigh_Click);
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.label16.Location = new System.Drawing.Point(188, 136);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(59, 13);
			this.label16.TabIndex = 37;
			this.label16.Text = "characters";
			// 
			// ddlTMResults
			// 
			this.ddlTMResults.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.ddlTMResults.FormattingEnabled = true;
			this.ddlTMResults.Items.AddRange(new object[] {
            "5",
            "10",
            "15",
            "20",
            "25",
            "30"});
			this.ddlTMResults.Location = new System.Drawing.Point(148, 18);
			this.ddlTMResults.Name = "ddlTMResults";
			this.ddlTMResults.Size = new System.Drawing.Size(56, 21);
			this.ddlTMResults.TabIndex = 43;
			// 
			// label24
			// 
			this.label24.AutoSize = true;
			this.label24.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.label24.Location = new System.Drawing.Point(6, 21);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(132, 13);
			this.label24.TabIndex = 39;
			this.label24.Text = "Maximum search results:";
			// 
			// cbFormattingCodes
			// 
			this.cbFormattingCodes.AutoSize = true;
			this.cbFormattingCodes.Checked = true;
			this.cbFormattingCodes.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbFormattingCodes.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.cbFormattingCodes.Location = new System.Drawing.Point(9, 84);
			this.cbFormattingCodes.Name = "cbFormattingCodes";
			this.cbFormattingCodes.Size = new System.Drawing.Size(219, 17);
			this.cbFormattingCodes.TabIndex = 38;
			this.cbFormattingCodes.Text = "Save/Search translations with Fluency";
			this.cbFormattingCodes.UseVisualStyleBackColor = true;
			// 
			// Shortcuts
			// 
			this.Shortcuts.Controls.Add(this.ckbxDashes);
			this.Shortcuts.Controls.Add(this.ddlIMEMode);
			this.Shortcuts.Controls.Add(this.label55);
			this.Shortcuts.Controls.Add(this.btnKeyCutsInsert);
			this.Shortcuts.Controls.Add(this.label27);
			this.Shortcuts.Controls.Add(this.label26);
			this.Shortcuts.Controls.Add(this.label4);
			this.Shortcuts.Controls.Add(this.lbShortcuts);
			this.Shortcuts.Controls.Add(this.btnSCutRemove);
			this.Shortcuts.Controls.Add(this.btnSCutAdd);
			this.Shortcuts.Controls.Add(this.groupBox8);
			this.Shortcuts.Location = new System.Drawing.Point(4, 40);
			this.Shortcuts.Name = "Shortcuts";
			this.Shortcuts.Size = new System.Drawing.Size(616, 371);
			this.Shortcuts.TabIndex = 5;
			this.Shortcuts.Text = "Keyboard Shortcuts";
			this.Shortcuts.UseVisualStyleBackColor = true;
			// 
			// ckbxDashes
			// 
			this.ckbxDashes.AutoSize = true;
			this.ckbxDashes.Checked = true;
			this.ckbxDashes.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckbxDashes.Location = new System.Drawing.Point(231, 281);
			this.ckbxDashes.Name = "ckbxDashes";
			this.ckbxDashes.Size = new System.Drawing.Size(220, 17);
			this.ckbxDashes.TabIndex = 15;
			this.ckbxDashes.Text = "Automatically expand multiple dashes";
			this.toolTip1.SetToolTip(this.ckbxDashes, "Automatically expand \"--\" into an enDash and \"---\" into an emDash");
			this.ckbxDashes.UseVisualStyleBackColor = true;
			// 
			// ddlIMEMode
			// 
			this.ddlIMEMode.FormattingEnabled = true;
			this.ddlIMEMode.Items.AddRange(new object[] {
            "On",
            "Hiragana",
            "Katakana",
            "Katakana Half",
            "Alpha Full",
            "Alpha",
            "Hangul Full",
            "Hangul",
            "Close",
            "On Half",
            "Off"});
			this.ddlIMEMode.Location = new System.Drawing.Point(104, 278);
			this.ddlIMEMode.Name = "ddlIMEMode";
			this.ddlIMEMode.Size = new System.Drawing.Size(121, 21);
			this.ddlIMEMode.TabIndex = 14;
			// 
			// label55
			// 
			this.label55.AutoSize = true;
			this.label55.Location = new System.Drawing.Point(5, 281);
			this.label55.Name = "label55";
			this.label55.Size = new System.Drawing.Size(93, 13);
			this.label55.TabIndex = 13;
			this.label55.Text = "IME Input Mode:";
			this.toolTip1.SetToolTip(this.label55, "Asian language input controls");
			// 
			// btnKeyCutsInsert
			// 
			this.btnKeyCutsInsert.Location = new System.Drawing.Point(343, 80);
			this.btnKeyCutsInsert.Name = "btnKeyCutsInsert";
			this.btnKeyCutsInsert.Size = new System.Drawing.Size(100, 23);
			this.btnKeyCutsInsert.TabIndex = 12;
			this.btnKeyCutsInsert.Text = "Insert Symbol";
			this.btnKeyCutsInsert.UseVisualStyleBackColor = true;
			this.btnKeyCutsInsert.Click += new System.EventHandler(this.btnKeyCutsInsert_Click);
			// 
			// label27
			// 
			this.label27.AutoSize = true;
			this.label27.Location = new System.Drawing.Point(477, 63);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(91, 13);
			this.label27.TabIndex = 11;
			this.label27.Text = "Target Text pane";
			// 
			// label26
			// 
			this.label26.AutoSize = true;
			this.label26.Location = new System.Drawing.Point(476, 50);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(119, 13);
			this.label26.TabIndex = 10;
			this.label26.Text = "only supported in the";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(477, 37);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(123, 13);
			this.label4.TabIndex = 9;
			this.label4.Text = "Shortcuts are currently";
			// 
			// lbShortcuts
			// 
			this.lbShortcuts.FormattingEnabled = true;
			this.lbShortcuts.Location = new System.Drawing.Point(8, 114);
			this.lbShortcuts.Name = "lbShortcuts";
			this.lbShortcuts.Size = new System.Drawing.Size(460, 147);
			this.lbShortcuts.TabIndex = 8;
			this.lbShortcuts.SelectedIndexChanged += new System.EventHandler(this.lbShortcuts_SelectedIndexChanged);
			// 
			// btnSCutRemove
			// 
			this.btnSCutRemove.Location = new System.Drawing.Point(147, 80);
			this.btnSCutRemove.Name = "btnSCutRemove";
			this.btnSCutRemove.Size = new System.Drawing.Size(75, 23);
			this.btnSCutRemove.TabIndex = 7;
			this.btnSCutRemove.Text = "Remove";
			this.btnSCutRemove.UseVisualStyleBackColor = true;
			this.btnSCutRemove.Click += new System.EventHandler(this.btnSCutRemove_Click);
			// 
			// btnSCutAdd
			// 
			this.btnSCutAdd.Location = new System.Drawing.Point(27, 80);
			this.btnSCutAdd.Name = "btnSCutAdd";
			this.btnSCutAdd.Size = new System.Drawing.Size(75, 23);
			this.btnSCutAdd.TabIndex = 6;
			this.btnSCutAdd.Text = "Add";
			this.btnSCutAdd.UseVisualStyleBackColor = true;
			this.btnSCutAdd.Click += new System.EventHandler(this.btnSCutAdd_Click);
			// 
			// groupBox8
			// 
			this.groupBox8.Controls.Add(this.label2);
			this.groupBox8.Controls.Add(this.txtInsert);
			this.groupBox8.Controls.Add(this.ddlKey);
			this.groupBox8.Controls.Add(this.label3);
			this.groupBox8.Controls.Add(this.rdbAltShift);
			this.groupBox8.Controls.Add(this.rdbAlt);
			this.groupBox8.Location = new System.Drawing.Point(8, 3);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(460, 71);
			this.groupBox8.TabIndex = 5;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = "Shortcut";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(289, 34);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(85, 13);
			this.label2.TabIndex = 5;
			this.label2.Text = "Value to Insert:";
			// 
			// txtInsert
			// 
			this.txtInsert.Location = new System.Drawing.Point(380, 32);
			this.txtInsert.Name = "txtInsert";
			this.txtInsert.Size = new System.Drawing.Size(69, 22);
			this.txtInsert.TabIndex = 4;
			// 
			// ddlKey
			// 
			this.ddlKey.FormattingEnabled = true;
			this.ddlKey.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "A",
            "B",
            "C",
            "D",
            "E",
            "F",
            "G",
            "H",
            "I",
            "J",
            "K",
            "L",
            "M",
            "N",
            "O",
            "P",
            "Q",
            "R",
            "S",
            "T",
            "U",
            "V",
            "W",
            "X",
            "Y",
            "Z",
            "~",
            ",",
            ".",
            "/",
            "\\",
            "[",
            "]",
            "-",
            "="});
			this.ddlKey.Location = new System.Drawing.Point(202, 31);
			this.ddlKey.Name = "ddlKey";
			this.ddlKey.Size = new System.Drawing.Size(52, 21);
			this.ddlKey.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(168, 34);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(27, 13);
			this.label3.TabIndex = 2;
			this.label3.Text = "Key:";
			// 
			// rdbAltShift
			// 
			this.rdbAltShift.AutoSize = true;
			this.rdbAltShift.Location = new System.Drawing.Point(55, 32);
			this.rdbAltShift.Name = "rdbAltShift";
			this.rdbAltShift.Size = new System.Drawing.Size(77, 17);
			this.rdbAltShift.TabIndex = 1;
			this.rdbAltShift.Text = "Alt + Shift";
			this.rdbAltShift.UseVisualStyleBackColor = true;
			// 
			// rdbAlt
			// 
			this.rdbAlt.AutoSize = true;
			this.rdbAlt.Checked = true;
			this.rdbAlt.Location = new System.Drawing.Point(12, 32);
			this.rdbAlt.Name = "rdbAlt";
			this.rdbAlt.Size = new System.Drawing.Size(39, 17);
			this.rdbAlt.TabIndex = 0;
			this.rdbAlt.TabStop = true;
			this.rdbAlt.Text = "Alt";
			this.rdbAlt.UseVisualStyleBackColor = true;
			// 
			// Google
			// 
			this.Google.Controls.Add(this.groupBoxWeb2);
			this.Google.Controls.Add(this.groupBoxWeb1);
			this.Google.Controls.Add(this.label15);
			this.Google.Location = new System.Drawing.Point(4, 40);
			this.Google.Name = "Google";
			this.Google.Size = new System.Drawing.Size(616, 371);
			this.Google.TabIndex = 2;
			this.Google.Text = "Website Settings";
			this.Google.UseVisualStyleBackColor = true;
			// 
			// groupBoxWeb2
			// 
			this.groupBoxWeb2.Controls.Add(this.label10);
			this.groupBoxWeb2.Controls.Add(this.label8);
			this.groupBoxWeb2.Controls.Add(this.label9);
			this.groupBoxWeb2.Controls.Add(this.txtGoogle);
			this.groupBoxWeb2.Location = new System.Drawing.Point(8, 223);
			this.groupBoxWeb2.Name = "groupBoxWeb2";
			this.groupBoxWeb2.Size = new System.Drawing.Size(591, 62);
			this.groupBoxWeb2.TabIndex = 51;
			this.groupBoxWeb2.TabStop = false;
			this.groupBoxWeb2.Text = "Misc";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(316, 30);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(264, 13);
			this.label10.TabIndex = 3;
			this.label10.Text = "(Helpful for character and syrilic based languages)";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.label8.Location = new System.Drawing.Point(6, 17);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(84, 13);
			this.label8.TabIndex = 0;
			this.label8.Text = "Google Query";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(6, 30);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(234, 13);
			this.label9.TabIndex = 1;
			this.label9.Text = "Append the following to the Google query: ";
			// 
			// txtGoogle
			// 
			this.txtGoogle.Location = new System.Drawing.Point(242, 27);
			this.txtGoogle.Name = "txtGoogle";
			this.txtGoogle.Size = new System.Drawing.Size(66, 22);
			this.txtGoogle.TabIndex = 2;
			// 
			// groupBoxWeb1
			// 
			this.groupBoxWeb1.Controls.Add(this.cbScriptErrors);
			this.groupBoxWeb1.Controls.Add(this.cbLockURLs);
			this.groupBoxWeb1.Controls.Add(this.btnSaveURLChanges);
			this.groupBoxWeb1.Controls.Add(this.txtURL1);
			this.groupBoxWeb1.Controls.Add(this.label6);
			this.groupBoxWeb1.Controls.Add(this.txtURLProfileName);
			this.groupBoxWeb1.Controls.Add(this.label23);
			this.groupBoxWeb1.Controls.Add(this.label11);
			this.groupBoxWeb1.Controls.Add(this.btnDeleteURLProfile);
			this.groupBoxWeb1.Controls.Add(this.label19);
			this.groupBoxWeb1.Controls.Add(this.btnAddProfile);
			this.groupBoxWeb1.Controls.Add(this.txtURL2);
			this.groupBoxWeb1.Controls.Add(this.ddlURLProfile);
			this.groupBoxWeb1.Controls.Add(this.label20);
			this.groupBoxWeb1.Controls.Add(this.label14);
			this.groupBoxWeb1.Controls.Add(this.txtURL3);
			this.groupBoxWeb1.Controls.Add(this.txtURL4Name);
			this.groupBoxWeb1.Controls.Add(this.txtURL4);
			this.groupBoxWeb1.Controls.Add(this.txtURL3Name);
			this.groupBoxWeb1.Controls.Add(this.label12);
			this.groupBoxWeb1.Controls.Add(this.txtURL2Name);
			this.groupBoxWeb1.Controls.Add(this.label13);
			this.groupBoxWeb1.Controls.Add(this.txtURL1Name);
			this.groupBoxWeb1.Controls.Add(this.label22);
			this.groupBoxWeb1.Controls.Add(this.label21);
			this.groupBoxWeb1.Location = new System.Drawing.Point(8, 13);
			this.groupBoxWeb1.Name = "groupBoxWeb1";
			this.groupBoxWeb1.Size = new System.Drawing.Size(591, 204);
			this.groupBoxWeb1.TabIndex = 50;
			this.groupBoxWeb1.TabStop = false;
			this.groupBoxWeb1.Text = "My URLs";
			// 
			// cbScriptErrors
			// 
			this.cbScriptErrors.AutoSize = true;
			this.cbScriptErrors.Location = new System.Drawing.Point(9, 179);
			this.cbScriptErrors.Name = "cbScriptErrors";
			this.cbScriptErrors.Size = new System.Drawing.Size(179, 17);
			this.cbScriptErrors.TabIndex = 55;
			this.cbScriptErrors.Text = "Allow browser authentication";
			this.toolTip1.SetToolTip(this.cbScriptErrors, "Allows you to log into websites that require Basic Authentication (Windows), but" +
        " does allow script warning messages to pop up.");
			this.cbScriptErrors.UseVisualStyleBackColor = true;
			// 
			// cbLockURLs
			// 
			this.cbLockURLs.AutoSize = true;
			this.cbLockURLs.Location = new System.Drawing.Point(9, 156);
			this.cbLockURLs.Name = "cbLockURLs";
			this.cbLockURLs.Size = new System.Drawing.Size(77, 17);
			this.cbLockURLs.TabIndex = 52;
			this.cbLockURLs.Text = "Lock URLs";
			this.toolTip1.SetToolTip(this.cbLockURLs, "Do not allow the URLs to be changed when I type something new in the resource ta" +
        "bs.");
			this.cbLockURLs.UseVisualStyleBackColor = true;
			// 
			// btnSaveURLChanges
			// 
			this.btnSaveURLChanges.Location = new System.Drawing.Point(482, 159);
			this.btnSaveURLChanges.Name = "btnSaveURLChanges";
			this.btnSaveURLChanges.Size = new System.Drawing.Size(88, 23);
			this.btnSaveURLChanges.TabIndex = 54;
			this.btnSaveURLChanges.Text = "Save Changes";
			this.btnSaveURLChanges.UseVisualStyleBackColor = true;
			this.btnSaveURLChanges.Click += new System.EventHandler(this.btnSaveURLChanges_Click);
			// 
			// txtURL1
			// 
			this.txtURL1.Location = new System.Drawing.Point(75, 48);
			this.txtURL1.Name = "txtURL1";
			this.txtURL1.Size = new System.Drawing.Size(237, 22);
			this.txtURL1.TabIndex = 23;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.label6.Location = new System.Drawing.Point(6, 51);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(63, 13);
			this.label6.TabIndex = 21;
			this.label6.Text = "My URL1:";
			// 
			// txtURLProfileName
			// 
			this.txtURLProfileName.Location = new System.Drawing.Point(364, 19);
			this.txtURLProfileName.Name = "txtURLProfileName";
			this.txtURLProfileName.Size = new System.Drawing.Size(206, 22);
			this.txtURLProfileName.TabIndex = 53;
			// 
			// label23
			// 
			this.label23.AutoSize = true;
			this.label23.Location = new System.Drawing.Point(288, 23);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(75, 13);
			this.label23.TabIndex = 52;
			this.label23.Text = "Profile Name:";
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.label11.Location = new System.Drawing.Point(6, 77);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(63, 13);
			this.label11.TabIndex = 22;
			this.label11.Text = "My URL2:";
			// 
			// btnDeleteURLProfile
			// 
			this.btnDeleteURLProfile.Location = new System.Drawing.Point(289, 159);
			this.btnDeleteURLProfile.Name = "btnDeleteURLProfile";
			this.btnDeleteURLProfile.Size = new System.Drawing.Size(87, 23);
			this.btnDeleteURLProfile.TabIndex = 51;
			this.btnDeleteURLProfile.Text = "Delete Profile";
			this.btnDeleteURLProfile.UseVisualStyleBackColor = true;
			this.btnDeleteURLProfile.Click += new System.EventHandler(this.btnDeleteURLProfile_Click);
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.label19.Location = new System.Drawing.Point(337, 129);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(99, 13);
			this.label19.TabIndex = 47;
			this.label19.Text = "My URL4 Name:";
			// 
			// btnAddProfile
			// 
			this.btnAddProfile.Location = new System.Drawing.Point(382, 159);
			this.btnAddProfile.Name = "btnAddProfile";
			this.btnAddProfile.Size = new System.Drawing.Size(94, 23);
			this.btnAddProfile.TabIndex = 50;
			this.btnAddProfile.Text = "Add New profile";
			this.btnAddProfile.UseVisualStyleBackColor = true;
			this.btnAddProfile.Click += new System.EventHandler(this.btnAddProfile_Click);
			// 
			// txtURL2
			// 
			this.txtURL2.Location = new System.Drawing.Point(75, 74);
			this.txtURL2.Name = "txtURL2";
			this.txtURL2.Size = new System.Drawing.Size(236, 22);
			this.txtURL2.TabIndex = 25;
			// 
			// ddlURLProfile
			// 
			this.ddlURLProfile.FormattingEnabled = true;
			this.ddlURLProfile.Location = new System.Drawing.Point(108, 19);
			this.ddlURLProfile.Name = "ddlURLProfile";
			this.ddlURLProfile.Size = new System.Drawing.Size(159, 21);
			this.ddlURLProfile.TabIndex = 48;
			this.toolTip1.SetToolTip(this.ddlURLProfile, "Use this profile for my internet resources");
			this.ddlURLProfile.SelectionChangeCommitted += new System.EventHandler(this.ddlURLrofile_SelectedIndexChanged);
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.label20.Location = new System.Drawing.Point(337, 103);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(99, 13);
			this.label20.TabIndex = 46;
			this.label20.Text = "My URL3 Name:";
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.label14.Location = new System.Drawing.Point(6, 22);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(96, 13);
			this.label14.TabIndex = 49;
			this.label14.Text = "Use this profile:";
			this.toolTip1.SetToolTip(this.label14, "Use this profile for my internet resources");
			// 
			// txtURL3
			// 
			this.txtURL3.Location = new System.Drawing.Point(75, 100);
			this.txtURL3.Name = "txtURL3";
			this.txtURL3.Size = new System.Drawing.Size(236, 22);
			this.txtURL3.TabIndex = 27;
			// 
			// txtURL4Name
			// 
			this.txtURL4Name.Location = new System.Drawing.Point(442, 126);
			this.txtURL4Name.Name = "txtURL4Name";
			this.txtURL4Name.Size = new System.Drawing.Size(128, 22);
			this.txtURL4Name.TabIndex = 30;
			// 
			// txtURL4
			// 
			this.txtURL4.Location = new System.Drawing.Point(75, 126);
			this.txtURL4.Name = "txtURL4";
			this.txtURL4.Size = new System.Drawing.Size(236, 22);
			this.txtURL4.TabIndex = 29;
			// 
			// txtURL3Name
			// 
			this.txtURL3Name.Location = new System.Drawing.Point(442, 100);
			this.txtURL3Name.Name = "txtURL3Name";
			this.txtURL3Name.Size = new System.Drawing.Size(128, 22);
			this.txtURL3Name.TabIndex = 28;
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.label12.Location = new System.Drawing.Point(6, 103);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(63, 13);
			this.label12.TabIndex = 27;
			this.label12.Text = "My URL3:";
			// 
			// txtURL2Name
			// 
			this.txtURL2Name.Location = new System.Drawing.Point(442, 74);
			this.txtURL2Name.Name = "txtURL2Name";
			this.txtURL2Name.Size = new System.Drawing.Size(128, 22);
			this.txtURL2Name.TabIndex = 26;
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.label13.Location = new System.Drawing.Point(6, 129);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(63, 13);
			this.label13.TabIndex = 28;
			this.label13.Text = "My URL4:";
			// 
			// txtURL1Name
			// 
			this.txtURL1Name.Location = new System.Drawing.Point(442, 48);
			this.txtURL1Name.Name = "txtURL1Name";
			this.txtURL1Name.Size = new System.Drawing.Size(128, 22);
			this.txtURL1Name.TabIndex = 24;
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.label22.Location = new System.Drawing.Point(337, 51);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(99, 13);
			this.label22.TabIndex = 40;
			this.label22.Text = "My URL1 Name:";
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.label21.Location = new System.Drawing.Point(337, 77);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(99, 13);
			this.label21.TabIndex = 41;
			this.label21.Text = "My URL2 Name:";
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(8, 290);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(407, 13);
			this.label15.TabIndex = 30;
			this.label15.Text = "* Note: Fluency uses Internet Explorer, so be sure that your copy is up to date.";
			// 
			// PDFConversion
			// 
			this.PDFConversion.Controls.Add(this.groupBox11);
			this.PDFConversion.Controls.Add(this.groupBox6);
			this.PDFConversion.Location = new System.Drawing.Point(4, 40);
			this.PDFConversion.Name = "PDFConversion";
			this.PDFConversion.Size = new System.Drawing.Size(616, 371);
			this.PDFConversion.TabIndex = 7;
			this.PDFConversion.Text = "PDF Conversion Settings";
			this.PDFConversion.UseVisualStyleBackColor = true;
			// 
			// groupBox11
			// 
			this.groupBox11.Controls.Add(this.chkPDFMergeText);
			this.groupBox11.Controls.Add(this.chkPDFRemoveHiddenText);
			this.groupBox11.Controls.Add(this.rdbPDFPleading);
			this.groupBox11.Controls.Add(this.chkPDFConnectHyphenated);
			this.groupBox11.Controls.Add(this.rdbPDFMultiCol);
			this.groupBox11.Controls.Add(this.label61);
			this.groupBox11.Controls.Add(this.label58);
			this.groupBox11.Controls.Add(this.label62);
			this.groupBox11.Controls.Add(this.txtPDFTimeout);
			this.groupBox11.Controls.Add(this.label60);
			this.groupBox11.Controls.Add(this.rdbPDFSingleCol);
			this.groupBox11.Controls.Add(this.chkPDFAdjustFont);
			this.groupBox11.Controls.Add(this.chkPDFAdjustspacing);
			this.groupBox11.Controls.Add(this.label34);
			this.groupBox11.Controls.Add(this.chkPDFDetectHeader);
			this.groupBox11.Controls.Add(this.txtPDFImage);
			this.groupBox11.Controls.Add(this.chkPDFShrinkFonts);
			this.groupBox11.Controls.Add(this.chkPDFExtractHyperlinks);
			this.groupBox11.Controls.Add(this.chkPDFExtractImages);
			this.groupBox11.Controls.Add(this.chkPDFExtractText);
			this.groupBox11.Controls.Add(this.chkPDFMergeParagraphs);
			this.groupBox11.Location = new System.Drawing.Point(8, 85);
			this.groupBox11.Name = "groupBox11";
			this.groupBox11.Size = new System.Drawing.Size(593, 273);
			this.groupBox11.TabIndex = 1;
			this.groupBox11.TabStop = false;
			this.groupBox11.Text = "Extended options";
			// 
			// chkPDFMergeText
			// 
			this.chkPDFMergeText.AutoSize = true;
			this.chkPDFMergeText.Location = new System.Drawing.Point(302, 128);
			this.chkPDFMergeText.Name = "chkPDFMergeText";
			this.chkPDFMergeText.Size = new System.Drawing.Size(219, 17);
			this.chkPDFMergeText.TabIndex = 10;
			this.chkPDFMergeText.Text = "Merge Text (applies to textboxes only)";
			this.chkPDFMergeText.UseVisualStyleBackColor = true;
			// 
			// chkPDFRemoveHiddenText
			// 
			this.chkPDFRemoveHiddenText.AutoSize = true;
			this.chkPDFRemoveHiddenText.Location = new System.Drawing.Point(160, 59);
			this.chkPDFRemoveHiddenText.Name = "chkPDFRemoveHiddenText";
			this.chkPDFRemoveHiddenText.Size = new System.Drawing.Size(128, 17);
			this.chkPDFRemoveHiddenText.TabIndex = 7;
			this.chkPDFRemoveHiddenText.Text = "Remove hidden text";
			this.chkPDFRemoveHiddenText.UseVisualStyleBackColor = true;
			// 
			// rdbPDFPleading
			// 
			this.rdbPDFPleading.AutoSize = true;
			this.rdbPDFPleading.Location = new System.Drawing.Point(280, 175);
			this.rdbPDFPleading.Name = "rdbPDFPleading";
			this.rdbPDFPleading.Size = new System.Drawing.Size(70, 17);
			this.rdbPDFPleading.TabIndex = 20;
			this.rdbPDFPleading.Text = "Pleading";
			this.rdbPDFPleading.UseVisualStyleBackColor = true;
			// 
			// chkPDFConnectHyphenated
			// 
			this.chkPDFConnectHyphenated.AutoSize = true;
			this.chkPDFConnectHyphenated.Location = new System.Drawing.Point(15, 129);
			this.chkPDFConnectHyphenated.Name = "chkPDFConnectHyphenated";
			this.chkPDFConnectHyphenated.Size = new System.Drawing.Size(241, 17);
			this.chkPDFConnectHyphenated.TabIndex = 6;
			this.chkPDFConnectHyphenated.Text = "Connect hyphenated words (English only)";
			this.chkPDFConnectHyphenated.UseVisualStyleBackColor = true;
			// 
			// rdbPDFMultiCol
			// 
			this.rdbPDFMultiCol.AutoSize = true;
			this.rdbPDFMultiCol.Location = new System.Drawing.Point(160, 175);
			this.rdbPDFMultiCol.Name = "rdbPDFMultiCol";
			this.rdbPDFMultiCol.Size = new System.Drawing.Size(94, 17);
			this.rdbPDFMultiCol.TabIndex = 19;
			this.rdbPDFMultiCol.Text = "Multi-column";
			this.rdbPDFMultiCol.UseVisualStyleBackColor = true;
			// 
			// label61
			// 
			this.label61.AutoSize = true;
			this.label61.Location = new System.Drawing.Point(356, 24);
			this.label61.Name = "label61";
			this.label61.Size = new System.Drawing.Size(49, 13);
			this.label61.TabIndex = 5;
			this.label61.Text = "seconds";
			// 
			// label58
			// 
			this.label58.AutoSize = true;
			this.label58.Location = new System.Drawing.Point(188, 24);
			this.label58.Name = "label58";
			this.label58.Size = new System.Drawing.Size(111, 13);
			this.label58.TabIndex = 3;
			this.label58.Text = "Conversion timeout:";
			// 
			// label62
			// 
			this.label62.AutoSize = true;
			this.label62.Location = new System.Drawing.Point(12, 159);
			this.label62.Name = "label62";
			this.label62.Size = new System.Drawing.Size(89, 13);
			this.label62.TabIndex = 18;
			this.label62.Text = "Document Type:";
			// 
			// txtPDFTimeout
			// 
			this.txtPDFTimeout.Location = new System.Drawing.Point(305, 21);
			this.txtPDFTimeout.Name = "txtPDFTimeout";
			this.txtPDFTimeout.Size = new System.Drawing.Size(45, 22);
			this.txtPDFTimeout.TabIndex = 2;
			// 
			// label60
			// 
			this.label60.AutoSize = true;
			this.label60.Location = new System.Drawing.Point(150, 24);
			this.label60.Name = "label60";
			this.label60.Size = new System.Drawing.Size(16, 13);
			this.label60.TabIndex = 4;
			this.label60.Text = "%";
			// 
			// rdbPDFSingleCol
			// 
			this.rdbPDFSingleCol.AutoSize = true;
			this.rdbPDFSingleCol.Checked = true;
			this.rdbPDFSingleCol.Location = new System.Drawing.Point(29, 175);
			this.rdbPDFSingleCol.Name = "rdbPDFSingleCol";
			this.rdbPDFSingleCol.Size = new System.Drawing.Size(99, 17);
			this.rdbPDFSingleCol.TabIndex = 17;
			this.rdbPDFSingleCol.TabStop = true;
			this.rdbPDFSingleCol.Text = "Single-column";
			this.rdbPDFSingleCol.UseVisualStyleBackColor = true;
			// 
			// chkPDFAdjustFont
			// 
			this.chkPDFAdjustFont.AutoSize = true;
			this.chkPDFAdjustFont.Location = new System.Drawing.Point(160, 105);
			this.chkPDFAdjustFont.Name = "chkPDFAdjustFont";
			this.chkPDFAdjustFont.Size = new System.Drawing.Size(123, 17);
			this.chkPDFAdjustFont.TabIndex = 16;
			this.chkPDFAdjustFont.Text = "Adjust Font Names";
			this.chkPDFAdjustFont.UseVisualStyleBackColor = true;
			// 
			// chkPDFAdjustspacing
			// 
			this.chkPDFAdjustspacing.AutoSize = true;
			this.chkPDFAdjustspacing.Location = new System.Drawing.Point(405, 82);
			this.chkPDFAdjustspacing.Name = "chkPDFAdjustspacing";
			this.chkPDFAdjustspacing.Size = new System.Drawing.Size(103, 17);
			this.chkPDFAdjustspacing.TabIndex = 15;
			this.chkPDFAdjustspacing.Text = "Adjust Spacing";
			this.chkPDFAdjustspacing.UseVisualStyleBackColor = true;
			// 
			// label34
			// 
			this.label34.AutoSize = true;
			this.label34.Location = new System.Drawing.Point(12, 24);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(81, 13);
			this.label34.TabIndex = 1;
			this.label34.Text = "Image Quality:";
			// 
			// chkPDFDetectHeader
			// 
			this.chkPDFDetectHeader.AutoSize = true;
			this.chkPDFDetectHeader.Location = new System.Drawing.Point(405, 105);
			this.chkPDFDetectHeader.Name = "chkPDFDetectHeader";
			this.chkPDFDetectHeader.Size = new System.Drawing.Size(99, 17);
			this.chkPDFDetectHeader.TabIndex = 14;
			this.chkPDFDetectHeader.Text = "Detect Header";
			this.chkPDFDetectHeader.UseVisualStyleBackColor = true;
			// 
			// txtPDFImage
			// 
			this.txtPDFImage.Location = new System.Drawing.Point(99, 21);
			this.txtPDFImage.Name = "txtPDFImage";
			this.txtPDFImage.Size = new System.Drawing.Size(45, 22);
			this.txtPDFImage.TabIndex = 0;
			// 
			// chkPDFShrinkFonts
			// 
			this.chkPDFShrinkFonts.AutoSize = true;
			this.chkPDFShrinkFonts.Location = new System.Drawing.Point(15, 105);
			this.chkPDFShrinkFonts.Name = "chkPDFShrinkFonts";
			this.chkPDFShrinkFonts.Size = new System.Drawing.Size(91, 17);
			this.chkPDFShrinkFonts.TabIndex = 13;
			this.chkPDFShrinkFonts.Text = "Shrink Fonts";
			this.chkPDFShrinkFonts.UseVisualStyleBackColor = true;
			// 
			// chkPDFExtractHyperlinks
			// 
			this.chkPDFExtractHyperlinks.AutoSize = true;
			this.chkPDFExtractHyperlinks.Location = new System.Drawing.Point(405, 59);
			this.chkPDFExtractHyperlinks.Name = "chkPDFExtractHyperlinks";
			this.chkPDFExtractHyperlinks.Size = new System.Drawing.Size(116, 17);
			this.chkPDFExtractHyperlinks.TabIndex = 12;
			this.chkPDFExtractHyperlinks.Text = "Extract hyperlinks";
			this.chkPDFExtractHyperlinks.UseVisualStyleBackColor = true;
			// 
			// chkPDFExtractImages
			// 
			this.chkPDFExtractImages.AutoSize = true;
			this.chkPDFExtractImages.Location = new System.Drawing.Point(160, 82);
			this.chkPDFExtractImages.Name = "chkPDFExtractImages";
			this.chkPDFExtractImages.Size = new System.Drawing.Size(99, 17);
			this.chkPDFExtractImages.TabIndex = 11;
			this.chkPDFExtractImages.Text = "Extract images";
			this.chkPDFExtractImages.UseVisualStyleBackColor = true;
			// 
			// chkPDFExtractText
			// 
			this.chkPDFExtractText.AutoSize = true;
			this.chkPDFExtractText.Location = new System.Drawing.Point(15, 82);
			this.chkPDFExtractText.Name = "chkPDFExtractText";
			this.chkPDFExtractText.Size = new System.Drawing.Size(82, 17);
			this.chkPDFExtractText.TabIndex = 9;
			this.chkPDFExtractText.Text = "Extract text";
			this.chkPDFExtractText.UseVisualStyleBackColor = true;
			// 
			// chkPDFMergeParagraphs
			// 
			this.chkPDFMergeParagraphs.AutoSize = true;
			this.chkPDFMergeParagraphs.Location = new System.Drawing.Point(15, 59);
			this.chkPDFMergeParagraphs.Name = "chkPDFMergeParagraphs";
			this.chkPDFMergeParagraphs.Size = new System.Drawing.Size(121, 17);
			this.chkPDFMergeParagraphs.TabIndex = 8;
			this.chkPDFMergeParagraphs.Text = "Merge paragraphs";
			this.chkPDFMergeParagraphs.UseVisualStyleBackColor = true;
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.rdbPDFConvertReflow);
			this.groupBox6.Controls.Add(this.rdbPDFConvertTabs);
			this.groupBox6.Controls.Add(this.rdbPDFConvertTextboxes);
			this.groupBox6.Controls.Add(this.rdbPDFConvertDefault);
			this.groupBox6.Location = new System.Drawing.Point(8, 3);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(593, 76);
			this.groupBox6.TabIndex = 0;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Conversion Method";
			// 
			// rdbPDFConvertReflow
			// 
			this.rdbPDFConvertReflow.AutoSize = true;
			this.rdbPDFConvertReflow.Location = new System.Drawing.Point(260, 44);
			this.rdbPDFConvertReflow.Name = "rdbPDFConvertReflow";
			this.rdbPDFConvertReflow.Size = new System.Drawing.Size(136, 17);
			this.rdbPDFConvertReflow.TabIndex = 3;
			this.rdbPDFConvertReflow.TabStop = true;
			this.rdbPDFConvertReflow.Text = "Reflow the document";
			this.rdbPDFConvertReflow.UseVisualStyleBackColor = true;
			// 
			// rdbPDFConvertTabs
			// 
			this.rdbPDFConvertTabs.AutoSize = true;
			this.rdbPDFConvertTabs.Location = new System.Drawing.Point(260, 21);
			this.rdbPDFConvertTabs.Name = "rdbPDFConvertTabs";
			this.rdbPDFConvertTabs.Size = new System.Drawing.Size(219, 17);
			this.rdbPDFConvertTabs.TabIndex = 2;
			this.rdbPDFConvertTabs.TabStop = true;
			this.rdbPDFConvertTabs.Text = "Preserve layout using spaces and tabs";
			this.rdbPDFConvertTabs.UseVisualStyleBackColor = true;
			// 
			// rdbPDFConvertTextboxes
			// 
			this.rdbPDFConvertTextboxes.AutoSize = true;
			this.rdbPDFConvertTextboxes.Location = new System.Drawing.Point(15, 44);
			this.rdbPDFConvertTextboxes.Name = "rdbPDFConvertTextboxes";
			this.rdbPDFConvertTextboxes.Size = new System.Drawing.Size(186, 17);
			this.rdbPDFConvertTextboxes.TabIndex = 1;
			this.rdbPDFConvertTextboxes.TabStop = true;
			this.rdbPDFConvertTextboxes.Text = "Preserve layout using textboxes";
			this.rdbPDFConvertTextboxes.UseVisualStyleBackColor = true;
			// 
			// rdbPDFConvertDefault
			// 
			this.rdbPDFConvertDefault.AutoSize = true;
			this.rdbPDFConvertDefault.Location = new System.Drawing.Point(15, 21);
			this.rdbPDFConvertDefault.Name = "rdbPDFConvertDefault";
			this.rdbPDFConvertDefault.Size = new System.Drawing.Size(63, 17);
			this.rdbPDFConvertDefault.TabIndex = 0;
			this.rdbPDFConvertDefault.TabStop = true;
			this.rdbPDFConvertDefault.Text = "Default";
			this.rdbPDFConvertDefault.UseVisualStyleBackColor = true;
			// 
			// OCRandMTSettings
			// 
			this.OCRandMTSettings.Controls.Add(this.lblAdvMTNote);
			this.OCRandMTSettings.Controls.Add(this.btnAdvMT);
			this.OCRandMTSettings.Controls.Add(this.pnlGoogleAPI);
			this.OCRandMTSettings.Controls.Add(this.chkUseMT);
			this.OCRandMTSettings.Controls.Add(this.groupBoxGen1);
			this.OCRandMTSettings.Controls.Add(this.groupBoxAbbyy);
			this.OCRandMTSettings.Controls.Add(this.pnlSystranSettings);
			this.OCRandMTSettings.Location = new System.Drawing.Point(4, 40);
			this.OCRandMTSettings.Name = "OCRandMTSettings";
			this.OCRandMTSettings.Size = new System.Drawing.Size(616, 371);
			this.OCRandMTSettings.TabIndex = 4;
			this.OCRandMTSettings.Text = "Machine Translation & OCR";
			this.OCRandMTSettings.UseVisualStyleBackColor = true;
			// 
			// lblAdvMTNote
			// 
			this.lblAdvMTNote.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblAdvMTNote.AutoSize = true;
			this.lblAdvMTNote.Location = new System.Drawing.Point(138, 338);
			this.lblAdvMTNote.Name = "lblAdvMTNote";
			this.lblAdvMTNote.Size = new System.Drawing.Size(347, 13);
			this.lblAdvMTNote.TabIndex = 57;
			this.lblAdvMTNote.Text = "Note: You still need to click \"Apply\" to apply Advanced MT Settings";
			this.lblAdvMTNote.Visible = false;
			// 
			// btnAdvMT
			// 
			this.btnAdvMT.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnAdvMT.Location = new System.Drawing.Point(16, 333);
			this.btnAdvMT.Name = "btnAdvMT";
			this.btnAdvMT.Size = new System.Drawing.Size(116, 23);
			this.btnAdvMT.TabIndex = 56;
			this.btnAdvMT.Text = "Advanced MT...";
			this.btnAdvMT.UseVisualStyleBackColor = true;
			this.btnAdvMT.Click += new System.EventHandler(this.btnAdvMT_Click);
			// 
			// pnlGoogleAPI
			// 
			this.pnlGoogleAPI.Controls.Add(this.txtGoogleAPIKey);
			this.pnlGoogleAPI.Controls.Add(this.label59);
			this.pnlGoogleAPI.Location = new System.Drawing.Point(16, 109);
			this.pnlGoogleAPI.Name = "pnlGoogleAPI";
			this.pnlGoogleAPI.Size = new System.Drawing.Size(322, 72);
			this.pnlGoogleAPI.TabIndex = 55;
			this.pnlGoogleAPI.TabStop = false;
			this.pnlGoogleAPI.Text = "Google Machine Translation Settings";
			this.pnlGoogleAPI.Visible = false;
			// 
			// txtGoogleAPIKey
			// 
			this.txtGoogleAPIKey.Location = new System.Drawing.Point(10, 34);
			this.txtGoogleAPIKey.Name = "txtGoogleAPIKey";
			this.txtGoogleAPIKey.Size = new System.Drawing.Size(306, 22);
			this.txtGoogleAPIKey.TabIndex = 34;
			this.toolTip1.SetToolTip(this.txtGoogleAPIKey, "If your organization has a Systran server, you may provide the settings here.");
			// 
			// label59
			// 
			this.label59.AutoSize = true;
			this.label59.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.label59.Location = new System.Drawing.Point(7, 18);
			this.label59.Name = "label59";
			this.label59.Size = new System.Drawing.Size(110, 13);
			this.label59.TabIndex = 33;
			this.label59.Text = "Your Google API Key:";
			this.toolTip1.SetToolTip(this.label59, "If your organization has a Systran server, you may provide the settings here.");
			// 
			// chkUseMT
			// 
			this.chkUseMT.AutoSize = true;
			this.chkUseMT.Checked = true;
			this.chkUseMT.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkUseMT.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.chkUseMT.Location = new System.Drawing.Point(16, 27);
			this.chkUseMT.Name = "chkUseMT";
			this.chkUseMT.Size = new System.Drawing.Size(213, 17);
			this.chkUseMT.TabIndex = 49;
			this.chkUseMT.Text = "Enable Machine Translation lookups";
			this.toolTip1.SetToolTip(this.chkUseMT, "Sends a request over the Internet to MT providers");
			this.chkUseMT.UseVisualStyleBackColor = true;
			// 
			// groupBoxGen1
			// 
			this.groupBoxGen1.Controls.Add(this.rdbMyMemory);
			this.groupBoxGen1.Controls.Add(this.rdbGoogle);
			this.groupBoxGen1.Controls.Add(this.rdbBing);
			this.groupBoxGen1.Controls.Add(this.rdbSystran);
			this.groupBoxGen1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.groupBoxGen1.Location = new System.Drawing.Point(16, 50);
			this.groupBoxGen1.Name = "groupBoxGen1";
			this.groupBoxGen1.Size = new System.Drawing.Size(322, 48);
			this.groupBoxGen1.TabIndex = 48;
			this.groupBoxGen1.TabStop = false;
			this.groupBoxGen1.Text = "Machine Translation Engine";
			// 
			// rdbMyMemory
			// 
			this.rdbMyMemory.AutoSize = true;
			this.rdbMyMemory.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.rdbMyMemory.Location = new System.Drawing.Point(151, 18);
			this.rdbMyMemory.Name = "rdbMyMemory";
			this.rdbMyMemory.Size = new System.Drawing.Size(98, 17);
			this.rdbMyMemory.TabIndex = 44;
			this.rdbMyMemory.TabStop = true;
			this.rdbMyMemory.Text = "Translated.net";
			this.rdbMyMemory.UseVisualStyleBackColor = true;
			this.rdbMyMemory.CheckedChanged += new System.EventHandler(this.rdbMyMemory_CheckedChanged);
			// 
			// rdbGoogle
			// 
			this.rdbGoogle.AutoSize = true;
			this.rdbGoogle.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.rdbGoogle.Location = new System.Drawing.Point(6, 18);
			this.rdbGoogle.Name = "rdbGoogle";
			this.rdbGoogle.Size = new System.Drawing.Size(63, 17);
			this.rdbGoogle.TabIndex = 39;
			this.rdbGoogle.TabStop = true;
			this.rdbGoogle.Text = "Google";
			this.rdbGoogle.UseVisualStyleBackColor = true;
			this.rdbGoogle.CheckedChanged += new System.EventHandler(this.rdbGoogle_CheckedChanged);
			// 
			// rdbBing
			// 
			this.rdbBing.AutoSize = true;
			this.rdbBing.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.rdbBing.Location = new System.Drawing.Point(73, 18);
			this.rdbBing.Name = "rdbBing";
			this.rdbBing.Size = new System.Drawing.Size(74, 17);
			this.rdbBing.TabIndex = 40;
			this.rdbBing.TabStop = true;
			this.rdbBing.Text = "Microsoft";
			this.rdbBing.UseVisualStyleBackColor = true;
			this.rdbBing.CheckedChanged += new System.EventHandler(this.rdbBing_CheckedChanged);
			// 
			// rdbSystran
			// 
			this.rdbSystran.AutoSize = true;
			this.rdbSystran.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.rdbSystran.Location = new System.Drawing.Point(254, 18);
			this.rdbSystran.Name = "rdbSystran";
			this.rdbSystran.Size = new System.Drawing.Size(62, 17);
			this.rdbSystran.TabIndex = 41;
			this.rdbSystran.TabStop = true;
			this.rdbSystran.Text = "Systran";
			this.toolTip1.SetToolTip(this.rdbSystran, "Requires Systran Server");
			this.rdbSystran.UseVisualStyleBackColor = true;
			this.rdbSystran.CheckedChanged += new System.EventHandler(this.rdbSystran_CheckedChanged);
			// 
			// groupBoxAbbyy
			// 
			this.groupBoxAbbyy.Controls.Add(this.groupBox5);
			this.groupBoxAbbyy.Controls.Add(this.label42);
			this.groupBoxAbbyy.Controls.Add(this.label35);
			this.groupBoxAbbyy.Controls.Add(this.ddlWorkflows);
			this.groupBoxAbbyy.Controls.Add(this.txtABBYYName);
			this.groupBoxAbbyy.Controls.Add(this.label7);
			this.groupBoxAbbyy.Controls.Add(this.btnConfirmABBYY);
			this.groupBoxAbbyy.Location = new System.Drawing.Point(344, 13);
			this.groupBoxAbbyy.Name = "groupBoxAbbyy";
			this.groupBoxAbbyy.Size = new System.Drawing.Size(263, 313);
			this.groupBoxAbbyy.TabIndex = 47;
			this.groupBoxAbbyy.TabStop = false;
			this.groupBoxAbbyy.Text = "ABBYY Recognition Server Settings";
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.label38);
			this.groupBox5.Controls.Add(this.label41);
			this.groupBox5.Controls.Add(this.txtAbbSrvType);
			this.groupBox5.Controls.Add(this.txtAbbSrvLogin);
			this.groupBox5.Controls.Add(this.label40);
			this.groupBox5.Controls.Add(this.txtAbbSrvDomain);
			this.groupBox5.Controls.Add(this.txtAbbSrvPassword);
			this.groupBox5.Controls.Add(this.label39);
			this.groupBox5.Location = new System.Drawing.Point(11, 101);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(239, 143);
			this.groupBox5.TabIndex = 53;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "SOAP Security - Optional";
			// 
			// label38
			// 
			this.label38.AutoSize = true;
			this.label38.Location = new System.Drawing.Point(12, 108);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(113, 13);
			this.label38.TabIndex = 49;
			this.label38.Text = "Authentication Type:";
			// 
			// label41
			// 
			this.label41.AutoSize = true;
			this.label41.Location = new System.Drawing.Point(10, 22);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(77, 13);
			this.label41.TabIndex = 43;
			this.label41.Text = "Service Login:";
			// 
			// txtAbbSrvType
			// 
			this.txtAbbSrvType.Location = new System.Drawing.Point(131, 105);
			this.txtAbbSrvType.Name = "txtAbbSrvType";
			this.txtAbbSrvType.Size = new System.Drawing.Size(83, 22);
			this.txtAbbSrvType.TabIndex = 50;
			this.txtAbbSrvType.Text = "Basic";
			// 
			// txtAbbSrvLogin
			// 
			this.txtAbbSrvLogin.Location = new System.Drawing.Point(91, 19);
			this.txtAbbSrvLogin.Name = "txtAbbSrvLogin";
			this.txtAbbSrvLogin.Size = new System.Drawing.Size(123, 22);
			this.txtAbbSrvLogin.TabIndex = 44;
			// 
			// label40
			// 
			this.label40.AutoSize = true;
			this.label40.Location = new System.Drawing.Point(12, 79);
			this.label40.Name = "label40";
			this.label40.Size = new System.Drawing.Size(94, 13);
			this.label40.TabIndex = 45;
			this.label40.Text = "Service Password";
			// 
			// txtAbbSrvDomain
			// 
			this.txtAbbSrvDomain.Location = new System.Drawing.Point(101, 48);
			this.txtAbbSrvDomain.Name = "txtAbbSrvDomain";
			this.txtAbbSrvDomain.Size = new System.Drawing.Size(113, 22);
			this.txtAbbSrvDomain.TabIndex = 48;
			// 
			// txtAbbSrvPassword
			// 
			this.txtAbbSrvPassword.Location = new System.Drawing.Point(110, 76);
			this.txtAbbSrvPassword.Name = "txtAbbSrvPassword";
			this.txtAbbSrvPassword.Size = new System.Drawing.Size(104, 22);
			this.txtAbbSrvPassword.TabIndex = 46;
			this.txtAbbSrvPassword.UseSystemPasswordChar = true;
			// 
			// label39
			// 
			this.label39.AutoSize = true;
			this.label39.Location = new System.Drawing.Point(10, 51);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(88, 13);
			this.label39.TabIndex = 47;
			this.label39.Text = "Service Domain:";
			// 
			// label42
			// 
			this.label42.AutoSize = true;
			this.label42.Location = new System.Drawing.Point(8, 67);
			this.label42.Name = "label42";
			this.label42.Size = new System.Drawing.Size(66, 13);
			this.label42.TabIndex = 52;
			this.label42.Text = "Workflows:";
			// 
			// label35
			// 
			this.label35.AutoSize = true;
			this.label35.Location = new System.Drawing.Point(90, 260);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(160, 13);
			this.label35.TabIndex = 54;
			this.label35.Text = "*Click \"Test\" to get Workflows";
			// 
			// ddlWorkflows
			// 
			this.ddlWorkflows.FormattingEnabled = true;
			this.ddlWorkflows.Location = new System.Drawing.Point(80, 64);
			this.ddlWorkflows.Name = "ddlWorkflows";
			this.ddlWorkflows.Size = new System.Drawing.Size(170, 21);
			this.ddlWorkflows.TabIndex = 51;
			// 
			// txtABBYYName
			// 
			this.txtABBYYName.Location = new System.Drawing.Point(9, 36);
			this.txtABBYYName.Name = "txtABBYYName";
			this.txtABBYYName.Size = new System.Drawing.Size(241, 22);
			this.txtABBYYName.TabIndex = 34;
			this.txtABBYYName.Text = "ServerName";
			this.toolTip1.SetToolTip(this.txtABBYYName, "If your organization has a Systran server, you may provide the settings here.");
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.label7.Location = new System.Drawing.Point(6, 20);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(136, 13);
			this.label7.TabIndex = 33;
			this.label7.Text = "ABBYY Recognition Server";
			this.toolTip1.SetToolTip(this.label7, "If your organization has a Systran server, you may provide the settings here.");
			// 
			// btnConfirmABBYY
			// 
			this.btnConfirmABBYY.Location = new System.Drawing.Point(9, 255);
			this.btnConfirmABBYY.Name = "btnConfirmABBYY";
			this.btnConfirmABBYY.Size = new System.Drawing.Size(75, 23);
			this.btnConfirmABBYY.TabIndex = 42;
			this.btnConfirmABBYY.Text = "Test";
			this.btnConfirmABBYY.UseVisualStyleBackColor = true;
			this.btnConfirmABBYY.Click += new System.EventHandler(this.btnConfirmABBYY_Click);
			// 
			// pnlSystranSettings
			// 
			this.pnlSystranSettings.Controls.Add(this.groupBox1);
			this.pnlSystranSettings.Controls.Add(this.txtSystranURL);
			this.pnlSystranSettings.Controls.Add(this.label25);
			this.pnlSystranSettings.Location = new System.Drawing.Point(16, 111);
			this.pnlSystranSettings.Name = "pnlSystranSettings";
			this.pnlSystranSettings.Size = new System.Drawing.Size(322, 215);
			this.pnlSystranSettings.TabIndex = 45;
			this.pnlSystranSettings.TabStop = false;
			this.pnlSystranSettings.Text = "Systran Server Settings";
			this.pnlSystranSettings.Visible = false;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label36);
			this.groupBox1.Controls.Add(this.label48);
			this.groupBox1.Controls.Add(this.textBox1);
			this.groupBox1.Controls.Add(this.textBox2);
			this.groupBox1.Controls.Add(this.label53);
			this.groupBox1.Controls.Add(this.textBox3);
			this.groupBox1.Controls.Add(this.textBox4);
			this.groupBox1.Controls.Add(this.label54);
			this.groupBox1.Location = new System.Drawing.Point(10, 62);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(243, 143);
			this.groupBox1.TabIndex = 54;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "SOAP Security - Optional";
			// 
			// label36
			// 
			this.label36.AutoSize = true;
			this.label36.Location = new System.Drawing.Point(12, 108);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(113, 13);
			this.label36.TabIndex = 49;
			this.label36.Text = "Authentication Type:";
			// 
			// label48
			// 
			this.label48.AutoSize = true;
			this.label48.Location = new System.Drawing.Point(10, 22);
			this.label48.Name = "label48";
			this.label48.Size = new System.Drawing.Size(77, 13);
			this.label48.TabIndex = 43;
			this.label48.Text = "Service Login:";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(131, 105);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(83, 22);
			this.textBox1.TabIndex = 50;
			this.textBox1.Text = "Basic";
			// 
			// textBox2
			// 
			this.textBox2.Location = new System.Drawing.Point(91, 19);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(123, 22);
			this.textBox2.TabIndex = 44;
			// 
			// label53
			// 
			this.label53.AutoSize = true;
			this.label53.Location = new System.Drawing.Point(12, 79);
			this.label53.Name = "label53";
			this.label53.Size = new System.Drawing.Size(94, 13);
			this.label53.TabIndex = 45;
			this.label53.Text = "Service Password";
			// 
			// textBox3
			// 
			this.textBox3.Location = new System.Drawing.Point(101, 48);
			this.textBox3.Name = "textBox3";
			this.textBox3.Size = new System.Drawing.Size(113, 22);
			this.textBox3.TabIndex = 48;
			// 
			// textBox4
			// 
			this.textBox4.Location = new System.Drawing.Point(110, 76);
			this.textBox4.Name = "textBox4";
			this.textBox4.Size = new System.Drawing.Size(104, 22);
			this.textBox4.TabIndex = 46;
			this.textBox4.UseSystemPasswordChar = true;
			// 
			// label54
			// 
			this.label54.AutoSize = true;
			this.label54.Location = new System.Drawing.Point(10, 51);
			this.label54.Name = "label54";
			this.label54.Size = new System.Drawing.Size(88, 13);
			this.label54.TabIndex = 47;
			this.label54.Text = "Service Domain:";
			// 
			// txtSystranURL
			// 
			this.txtSystranURL.Location = new System.Drawing.Point(10, 34);
			this.txtSystranURL.Name = "txtSystranURL";
			this.txtSystranURL.Size = new System.Drawing.Size(243, 22);
			this.txtSystranURL.TabIndex = 34;
			this.toolTip1.SetToolTip(this.txtSystranURL, "If your organization has a Systran server, you may provide the settings here.");
			// 
			// label25
			// 
			this.label25.AutoSize = true;
			this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.label25.Location = new System.Drawing.Point(7, 18);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(101, 13);
			this.label25.TabIndex = 33;
			this.label25.Text = "Systran Server URL";
			this.toolTip1.SetToolTip(this.label25, "If your organization has a Systran server, you may provide the settings here.");
			// 
			// FluencyServer
			// 
			this.FluencyServer.Controls.Add(this.groupBoxEnt2);
			this.FluencyServer.Controls.Add(this.btnChgPass);
			this.FluencyServer.Controls.Add(this.groupBoxEnt1);
			this.FluencyServer.Controls.Add(this.btnTestEntURI);
			this.FluencyServer.Controls.Add(this.chkTMTermServer);
			this.FluencyServer.Location = new System.Drawing.Point(4, 40);
			this.FluencyServer.Name = "FluencyServer";
			this.FluencyServer.Size = new System.Drawing.Size(616, 371);
			this.FluencyServer.TabIndex = 3;
			this.FluencyServer.Text = "Fluency Server Settings";
			this.FluencyServer.UseVisualStyleBackColor = true;
			// 
			// groupBoxEnt2
			// 
			this.groupBoxEnt2.Controls.Add(this.txtCollabDataPort);
			this.groupBoxEnt2.Controls.Add(this.lblCollabPort);
			this.groupBoxEnt2.Controls.Add(this.txtCollabChatPort);
			this.groupBoxEnt2.Controls.Add(this.lable500);
			this.groupBoxEnt2.Controls.Add(this.txtCollabServer);
			this.groupBoxEnt2.Controls.Add(this.label56);
			this.groupBoxEnt2.Location = new System.Drawing.Point(309, 37);
			this.groupBoxEnt2.Name = "groupBoxEnt2";
			this.groupBoxEnt2.Size = new System.Drawing.Size(288, 148);
			this.groupBoxEnt2.TabIndex = 42;
			this.groupBoxEnt2.TabStop = false;
			this.groupBoxEnt2.Text = "Fluency Collaboration Server";
			// 
			// txtCollabDataPort
			// 
			this.txtCollabDataPort.Location = new System.Drawing.Point(9, 75);
			this.txtCollabDataPort.Name = "txtCollabDataPort";
			this.txtCollabDataPort.Size = new System.Drawing.Size(60, 22);
			this.txtCollabDataPort.TabIndex = 55;
			// 
			// lblCollabPort
			// 
			this.lblCollabPort.AutoSize = true;
			this.lblCollabPort.Location = new System.Drawing.Point(6, 59);
			this.lblCollabPort.Name = "lblCollabPort";
			this.lblCollabPort.Size = new System.Drawing.Size(105, 13);
			this.lblCollabPort.TabIndex = 56;
			this.lblCollabPort.Text = "Collaboration Port:";
			this.toolTip1.SetToolTip(this.lblCollabPort, "Domain or webservice password");
			// 
			// txtCollabChatPort
			// 
			this.txtCollabChatPort.Location = new System.Drawing.Point(9, 116);
			this.txtCollabChatPort.Name = "txtCollabChatPort";
			this.txtCollabChatPort.Size = new System.Drawing.Size(60, 22);
			this.txtCollabChatPort.TabIndex = 6;
			// 
			// lable500
			// 
			this.lable500.AutoSize = true;
			this.lable500.Location = new System.Drawing.Point(6, 100);
			this.lable500.Name = "lable500";
			this.lable500.Size = new System.Drawing.Size(58, 13);
			this.lable500.TabIndex = 54;
			this.lable500.Text = "Chat Port:";
			this.toolTip1.SetToolTip(this.lable500, "Domain or webservice password");
			// 
			// txtCollabServer
			// 
			this.txtCollabServer.Location = new System.Drawing.Point(9, 36);
			this.txtCollabServer.Name = "txtCollabServer";
			this.txtCollabServer.Size = new System.Drawing.Size(262, 22);
			this.txtCollabServer.TabIndex = 5;
			this.toolTip1.SetToolTip(this.txtCollabServer, "E.g. www.yourcompany.example");
			// 
			// label56
			// 
			this.label56.AutoSize = true;
			this.label56.Location = new System.Drawing.Point(6, 21);
			this.label56.Name = "label56";
			this.label56.Size = new System.Drawing.Size(41, 13);
			this.label56.TabIndex = 42;
			this.label56.Text = "Server:";
			this.toolTip1.SetToolTip(this.label56, "E.g. http://yourservername");
			// 
			// btnChgPass
			// 
			this.btnChgPass.Location = new System.Drawing.Point(453, 257);
			this.btnChgPass.Name = "btnChgPass";
			this.btnChgPass.Size = new System.Drawing.Size(116, 23);
			this.btnChgPass.TabIndex = 12;
			this.btnChgPass.Text = "Change Password";
			this.btnChgPass.UseVisualStyleBackColor = true;
			this.btnChgPass.Click += new System.EventHandler(this.btnChgPass_Click);
			// 
			// groupBoxEnt1
			// 
			this.groupBoxEnt1.Controls.Add(this.label57);
			this.groupBoxEnt1.Controls.Add(this.txtEntUserPassword);
			this.groupBoxEnt1.Controls.Add(this.txtServerPort);
			this.groupBoxEnt1.Controls.Add(this.label32);
			this.groupBoxEnt1.Controls.Add(this.txtEntServiceURI);
			this.groupBoxEnt1.Controls.Add(this.txtEntUserLogin);
			this.groupBoxEnt1.Controls.Add(this.label31);
			this.groupBoxEnt1.Controls.Add(this.label1);
			this.groupBoxEnt1.Location = new System.Drawing.Point(11, 37);
			this.groupBoxEnt1.Name = "groupBoxEnt1";
			this.groupBoxEnt1.Size = new System.Drawing.Size(292, 148);
			this.groupBoxEnt1.TabIndex = 41;
			this.groupBoxEnt1.TabStop = false;
			this.groupBoxEnt1.Text = "Fluency TM and Terminology Server Settings";
			// 
			// label57
			// 
			this.label57.AutoSize = true;
			this.label57.Location = new System.Drawing.Point(161, 61);
			this.label57.Name = "label57";
			this.label57.Size = new System.Drawing.Size(69, 13);
			this.label57.TabIndex = 54;
			this.label57.Text = "Service Port:";
			// 
			// txtEntUserPassword
			// 
			this.txtEntUserPassword.Location = new System.Drawing.Point(13, 116);
			this.txtEntUserPassword.Name = "txtEntUserPassword";
			this.txtEntUserPassword.Size = new System.Drawing.Size(132, 22);
			this.txtEntUserPassword.TabIndex = 3;
			this.txtEntUserPassword.UseSystemPasswordChar = true;
			// 
			// txtServerPort
			// 
			this.txtServerPort.Location = new System.Drawing.Point(164, 77);
			this.txtServerPort.Name = "txtServerPort";
			this.txtServerPort.Size = new System.Drawing.Size(60, 22);
			this.txtServerPort.TabIndex = 4;
			// 
			// label32
			// 
			this.label32.AutoSize = true;
			this.label32.Location = new System.Drawing.Point(10, 100);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(59, 13);
			this.label32.TabIndex = 44;
			this.label32.Text = "Password:";
			this.toolTip1.SetToolTip(this.label32, "Domain or webservice password");
			// 
			// txtEntServiceURI
			// 
			this.txtEntServiceURI.Location = new System.Drawing.Point(13, 36);
			this.txtEntServiceURI.Name = "txtEntServiceURI";
			this.txtEntServiceURI.Size = new System.Drawing.Size(265, 22);
			this.txtEntServiceURI.TabIndex = 1;
			this.toolTip1.SetToolTip(this.txtEntServiceURI, "E.g. www.yourcompany.example");
			// 
			// txtEntUserLogin
			// 
			this.txtEntUserLogin.Location = new System.Drawing.Point(13, 77);
			this.txtEntUserLogin.Name = "txtEntUserLogin";
			this.txtEntUserLogin.Size = new System.Drawing.Size(132, 22);
			this.txtEntUserLogin.TabIndex = 2;
			// 
			// label31
			// 
			this.label31.AutoSize = true;
			this.label31.Location = new System.Drawing.Point(10, 61);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(39, 13);
			this.label31.TabIndex = 43;
			this.label31.Text = "Login:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(10, 21);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(41, 13);
			this.label1.TabIndex = 40;
			this.label1.Text = "Server:";
			this.toolTip1.SetToolTip(this.label1, "E.g. http://yourservername");
			// 
			// btnTestEntURI
			// 
			this.btnTestEntURI.Location = new System.Drawing.Point(473, 217);
			this.btnTestEntURI.Name = "btnTestEntURI";
			this.btnTestEntURI.Size = new System.Drawing.Size(75, 23);
			this.btnTestEntURI.TabIndex = 7;
			this.btnTestEntURI.Text = "Test";
			this.btnTestEntURI.UseVisualStyleBackColor = true;
			this.btnTestEntURI.Click += new System.EventHandler(this.btnTestEntURI_Click);
			// 
			// chkTMTermServer
			// 
			this.chkTMTermServer.AutoSize = true;
			this.chkTMTermServer.Location = new System.Drawing.Point(11, 14);
			this.chkTMTermServer.Name = "chkTMTermServer";
			this.chkTMTermServer.Size = new System.Drawing.Size(194, 17);
			this.chkTMTermServer.TabIndex = 39;
			this.chkTMTermServer.Text = "Enable Fluency TM && Term Server";
			this.toolTip1.SetToolTip(this.chkTMTermServer, "Don\'t connect to my office/organization for TMs and Terminology");
			this.chkTMTermServer.UseVisualStyleBackColor = true;
			this.chkTMTermServer.CheckedChanged += new System.EventHandler(this.chkEntOverride_CheckedChanged);
			// 
			// btnOkSettings
			// 
			this.btnOkSettings.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOkSettings.Location = new System.Drawing.Point(383, 421);
			this.btnOkSettings.Name = "btnOkSettings";
			this.btnOkSettings.Size = new System.Drawing.Size(75, 23);
			this.btnOkSettings.TabIndex = 17;
			this.btnOkSettings.Text = "&Ok";
			this.btnOkSettings.UseVisualStyleBackColor = true;
			this.btnOkSettings.Click += new System.EventHandler(this.btnOkSettings_Click);
			// 
			// btnCancelSettings
			// 
			this.btnCancelSettings.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancelSettings.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancelSettings.Location = new System.Drawing.Point(545, 421);
			this.btnCancelSettings.Name = "btnCancelSettings";
			this.btnCancelSettings.Size = new System.Drawing.Size(75, 23);
			this.btnCancelSettings.TabIndex = 16;
			this.btnCancelSettings.Text = "&Cancel";
			this.btnCancelSettings.UseVisualStyleBackColor = true;
			this.btnCancelSettings.Click += new System.EventHandler(this.btnCancelSettings_Click);
			// 
			// btnApplySettings
			// 
			this.btnApplySettings.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnApplySettings.Location = new System.Drawing.Point(464, 421);
			this.btnApplySettings.Name = "btnApplySettings";
			this.btnApplySettings.Size = new System.Drawing.Size(75, 23);
			this.btnApplySettings.TabIndex = 1;
			this.btnApplySettings.Text = "&Apply";
			this.btnApplySettings.UseVisualStyleBackColor = true;
			this.btnApplySettings.Click += new System.EventHandler(this.btnApplySettings_Click);
			// 
			// ColorPicker
			// 
			this.ColorPicker.FullOpen = true;
			// 
			// Preferences
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.CancelButton = this.btnCancelSettings;
			this.ClientSize = new System.Drawing.Size(633, 461);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.btnCancelSettings);
			this.Controls.Add(this.btnApplySettings);
			this.Controls.Add(this.btnOkSettings);
			this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
			this.MaximumSize = new System.Drawing.Size(639, 489);
			this.MinimumSize = new System.Drawing.Size(639, 489);
			this.Name = "Preferences";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Preferences";
			this.tabControl1.ResumeLayout(false);
			this.Settings.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox9.ResumeLayout(false);
			this.groupBox9.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox7.ResumeLayout(false);
			this.TermTM.ResumeLayout(false);
			this.groupBox10.ResumeLayout(false);
			this.groupBox10.PerformLayout();
			this.cbCopySourceIfNoMatch.ResumeLayout(false);
			this.cbCopySourceIfNoMatch.PerformLayout();
			this.Shortcuts.ResumeLayout(false);
			this.Shortcuts.PerformLayout();
			this.groupBox8.ResumeLayout(false);
			this.groupBox8.PerformLayout();
			this.Google.ResumeLayout(false);
			this.Google.PerformLayout();
			this.groupBoxWeb2.ResumeLayout(false);
			this.groupBoxWeb2.PerformLayout();
			this.groupBoxWeb1.ResumeLayout(false);
			this.groupBoxWeb1.PerformLayout();
			this.PDFConversion.ResumeLayout(false);
			this.groupBox11.ResumeLayout(false);
			this.groupBox11.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.OCRandMTSettings.ResumeLayout(false);
			this.OCRandMTSettings.PerformLayout();
			this.pnlGoogleAPI.ResumeLayout(false);
			this.pnlGoogleAPI.PerformLayout();
			this.groupBoxGen1.ResumeLayout(false);
			this.groupBoxGen1.PerformLayout();
			this.groupBoxAbbyy.ResumeLayout(false);
			this.groupBoxAbbyy.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.pnlSystranSettings.ResumeLayout(false);
			this.pnlSystranSettings.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.FluencyServer.ResumeLayout(false);
			this.FluencyServer.PerformLayout();
			this.groupBoxEnt2.ResumeLayout(false);
			this.groupBoxEnt2.PerformLayout();
			this.groupBoxEnt1.ResumeLayout(false);
			this.groupBoxEnt1.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
