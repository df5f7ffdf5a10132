/*
 * Shows and edits the application's preferences in a tabbed dialog. The constructor stores the
 * main form, the Enterprise settings object and the server helper, removes the TM & Term Server
 * tab when no server is in use, and then calls SelectItems. SelectItems copies the current values
 * from the main form and from the Enterprise object into the controls. The handlers shown here
 * switch the online features on or off, reorder the list of result tabs and pick the repetition
 * colour. The main form and the Enterprise object are shared references, so the offline handler
 * changes the server setting on both while the dialog is still open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Fluency
{
    /// <summary>
    /// provides methods to access and change settings 
    /// </summary>
    public partial class Preferences : Form
    {

#region Variables

        /// <summary>
        /// Set by the constructor and read by SelectItems and the handlers; every control value is
        /// loaded from it, so it must not be null before SelectItems runs.
        /// </summary>
        private Form1 _masterForm;                      // pointer to the main form
        private bool _uriTest = false;                  // did the user test the URI in the system setting URL box
        /// <summary>
        /// This is the same Enterprise instance the caller passed in, not a snapshot, so a change
        /// to _tmAndTermServer here is seen by the caller right away.
        /// </summary>
        private Enterprise _settings;                   // a pointer to the enterprise settings
        /// <summary>
        /// Holds the main form's profile list, or a new empty URLProfile when the main form has
        /// none, so SetURLs always gets an object to work on.
        /// </summary>
        private URLProfile _urlList;                    // a list of the web profiles for the end-user
        private FluencyServer _fsRes;                   // test the TM & Term Service
        private bool _registered;                       // is the admin page version of the tool being run
        /// <summary>
        /// Public so that code outside the dialog can hold a second Enterprise object; nothing
        /// shown here assigns or reads it.
        /// </summary>
        public Enterprise _altSettings;                 // if the user switches between local and enterprise server settings
        private InsertSymbolDialog _inDialog;           // the dialog showing all supported characters for the user to import
        /// <summary>
        /// Starts as null and is filled in SelectItems from the main form's PostMTOptions through
        /// Copy(), so it stays null if SelectItems fails before that step.
        /// </summary>
        private MTProcessOptionTable post;              // copy of the post mt options
        /// <summary>
        /// Built at field initialisation with the argument true, whereas the post-MT table created
        /// in SelectItems uses false.
        /// </summary>
        private MTProcessOptionTable pre = new MTProcessOptionTable(true);  //copy of the pre mt options
#endregion

#region Controls
        private IContainer components = null;
        private TabControl tabControl1;
        private TabPage Settings;
        private Button btnApplySettings;
        private Button btnOkSettings;
        private Button btnCancelSettings;
        private ListBox lstTabControl;
        private Button btnDown;
        private Button btnUp;
        private TabPage Google;
        private Label label10;
        private TextBox txtGoogle;
        private Label label9;
        private Label label8;
        private Label label5;
        private CheckBox chkSpCheck;
        private TextBox txtURL2;
        private TextBox txtURL1;
        private Label label11;
        private Label label6;
        private CheckBox chkUpdates;
        private Label label13;
        private Label label12;
        private TextBox txtURL4;
        private TextBox txtURL3;
        private Label label15;
        private Label label17;
        private Label label18;
        private TextBox txtBackup;
        private ToolTip toolTip1;
        private Label label19;
        private Label label20;
        private TextBox txtURL4Name;
        private TextBox txtURL3Name;
        private TextBox txtURL2Name;
        private TextBox txtURL1Name;
        private Label label21;
        private Label label22;
        private Label label14;
        private ComboBox ddlURLProfile;
        private GroupBox groupBoxWeb2;
        private GroupBox groupBoxWeb1;
        private TextBox txtURLProfileName;
        private Label label23;
        private Button btnDeleteURLProfile;
        private Button btnAddProfile;
        private CheckBox cbLockURLs;
        private Button btnSaveURLChanges;
        private TabPage FluencyServer;
        private CheckBox chkTMTermServer;
        private Label label1;
        private GroupBox groupBoxEnt1;
        private Button btnTestEntURI;
        private TextBox txtEntServiceURI;
        private GroupBox groupBoxEnt2;
        private TextBox txtEntUserPassword;
        private Label label32;
        private TextBox txtEntUserLogin;
        private Label label31;
        private GroupBox groupBox7;
        private GroupBox groupBox3;
        private CheckBox chkDisableAll;
        private CheckBox chkShowWelcome;
        private CheckBox chkTips;
        private TabPage OCRandMTSettings;
        private GroupBox groupBox5;
        private GroupBox groupBoxAbbyy;
        private Label label42;
        private ComboBox ddlWorkflows;
        private TextBox txtAbbSrvType;
        private Label label38;
        private TextBox txtAbbSrvDomain;
        private Label label39;
        private TextBox txtABBYYName;
        private Label label7;
        private TextBox txtAbbSrvPassword;
        private Label label40;
        private TextBox txtAbbSrvLogin;
        private Label label41;
        private Button btnConfirmABBYY;
        private GroupBox pnlSystranSettings;
        private TextBox txtSystranURL;
        private Label label25;
        private Label label35;
        private CheckBox cbNumber;
        private CheckBox cbMicrosoft;
        private GroupBox groupBox2;
        private TextBox txtCreationID;
        private Button btnChgPass;
        private TabPage Shortcuts;
        private ListBox lbShortcuts;
        private Button btnSCutRemove;
        private Button btnSCutAdd;
        private GroupBox groupBox8;
        private Label label2;
        private TextBox txtInsert;
        private ComboBox ddlKey;
        private Label label3;
        private RadioButton rdbAltShift;
        private RadioButton rdbAlt;
        private Label label27;
        private Label label26;
        private Label label4;
        private Button btnKeyCutsInsert;
        private GroupBox groupBox9;
        private CheckBox cbNumberMatching;
        private CheckBox cbEnforcePunctuation;
        private CheckBox cbLanguageExten;
        private CheckBox chkEnableHoverOver;
        private CheckBox cbDecimals;
        private TabPage TermTM;
        private GroupBox cbCopySourceIfNoMatch;
        private CheckBox cbFormattingCodes;
        private CheckBox cbTMLookup;
        private Label label16;
        private TextBox txtTMChar;
        private Label label37;
        private GroupBox groupBox10;
        private CheckBox cbUseFluencyTerminology;
        private CheckBox cbUsePersonalTerminology;
        private CheckBox cbEnforceTrackedTerms;
        private CheckBox cbEnforceTerminology;
        private CheckBox cbTrackTermsCaseSensistive;
        private CheckBox cbHighlightTerms;
        private Label label24;
        private Label label28;
        private ComboBox ddlTMResults;
        private ComboBox ddlPrePopPercent;
        private CheckBox cbSaveInstantTU;
        private CheckBox cbEnforceTMs;
        private CheckBox cbCopySource;
        private Label label43;
        private ComboBox ddlDateFormat;
        private CheckBox cbConvertDates;
        private CheckBox cbCopyResourceClipboard;
        private CheckBox cbScriptErrors;
        private ColorDialog ColorPicker;
        private Button btnTMColorHigh;
        private Button btnTMColorLow;
        private Button btnTMColorMedium;
        private Label label46;
        private Label label45;
        private Label label44;
        private Label label47;
        private Label label49;
        private Label label50;
        private Label label51;
        private Label label52;
        private Button btnTMHighlightLow;
        private Button btnTMHighlightMedium;
        private Button btnTMHighlightHigh;
        private GroupBox groupBoxGen1;
        private RadioButton rdbMyMemory;
        private RadioButton rdbGoogle;
        private RadioButton rdbBing;
        private RadioButton rdbSystran;
        private GroupBox groupBox1;
        private Label label36;
        private Label label48;
        private TextBox textBox1;
        private TextBox textBox2;
        private Label label53;
        private TextBox textBox3;
        private TextBox textBox4;
        private Label label54;
        private GroupBox pnlGoogleAPI;
        private TextBox txtGoogleAPIKey;
        private Label label59;
        private CheckBox chkUseMT;
        private CheckBox cbAutoInsertTerminology;
        private CheckBox cbSuggestTerminology;
        private CheckBox cbShowEmpty;
        private Label label55;
        private ComboBox ddlIMEMode;
        private TextBox txtServerPort;
        private CheckBox ckbxDashes;
        private TextBox txtCollabChatPort;
        private Label lable500;
        private TextBox txtCollabServer;
        private Label label56;
        private Label label57;
        private CheckBox cbSourcePreview;
        private Button btnSetTerminologyDB;
        private TextBox txtTerminologyDBLocation;
        private Label lblTermDB;
        private Button btnSetTMDBlocation;
        private TextBox txtTMDBLocation;
        private Label lblTMDB;
        private Label label29;
        private CheckBox cbTermOrder;
        private GroupBox groupBox4;
        private ComboBox ddlTTSVoice;
        private Label label33;
        private ComboBox ddlTTSspeed;
        private Label label30;
        private Button btnAdvMT;
        private Label lblAdvMTNote;
        private CheckBox chkUpdateDuplicates;
        private TabPage PDFConversion;
        private GroupBox groupBox6;
        private Label label61;
        private Label label60;
        private Label label58;
        private TextBox txtPDFTimeout;
        private Label label34;
        private TextBox txtPDFImage;
        private GroupBox groupBox11;
        private CheckBox chkPDFAdjustFont;
        private CheckBox chkPDFAdjustspacing;
        private CheckBox chkPDFDetectHeader;
        private CheckBox chkPDFShrinkFonts;
        private CheckBox chkPDFExtractHyperlinks;
        private CheckBox chkPDFExtractImages;
        private CheckBox chkPDFMergeText;
        private CheckBox chkPDFExtractText;
        private CheckBox chkPDFMergeParagraphs;
        private CheckBox chkPDFRemoveHiddenText;
        private CheckBox chkPDFConnectHyphenated;
        private Label label62;
        private RadioButton rdbPDFSingleCol;
        private RadioButton rdbPDFPleading;
        private RadioButton rdbPDFMultiCol;
        private RadioButton rdbPDFConvertReflow;
        private RadioButton rdbPDFConvertTabs;
        private RadioButton rdbPDFConvertTextboxes;
        private RadioButton rdbPDFConvertDefault;
        private CheckBox chkAccessibility;
        private Label label63;
        private Button btnRepColor;
        private TextBox txtCollabDataPort;
        private Label lblCollabPort;
#endregion

#region Properties
        /// <summary>
        /// a pointer to the main form.
        /// </summary>
        public Form1 MasterForm
        {
            get { return _masterForm; }
            // A plain setter with no checks, so assigning a different form after construction does
            // not reload any control values.
            set { _masterForm = value; }
        }
#endregion

#region Constructor

        /// <summary>
        /// constructor for the settings dialog
        /// </summary>
        /// <param name="_form">the pointer to the main form</param>
        /// <param name="enterprise">the system settings</param>
        /// <param name="fsRes">the pointer to the fluency server</param>
        /// <param name="regisitered">are we running the admin version of the program</param>
        /// <param name="focusOnTermTM">should be open on the termTM tab or the settings tabl</param>
        public Preferences(Form1 _form, Enterprise enterprise, FluencyServer fsRes, bool regisitered, bool focusOnTermTM)
        {
            // InitializeComponent must run first, because every step below reads or changes
            // designer-created controls.
            InitializeComponent();
            _masterForm = _form;
            _settings = enterprise;
            _fsRes = fsRes;
            _registered = regisitered;
            // Starts from the enterprise flag but can be forced on by product type. For example, a
            // TTK or RV product keeps the full tab set even when _tmAndTermServer is false.
            bool server = _settings._tmAndTermServer;
            if (_masterForm._productType == Products.FluencyTypeIdE.TTK || _masterForm._productType == Products.FluencyTypeIdE.RV)
            {
                server = true;
            }
            // Uses the main form's background colour so both windows match.
            this.BackColor = _masterForm.BackColor;
            //adjust the tabs depending on the product type
            if (!server)                           
            {
                // Rebuilds the tab collection in a fixed order and leaves out the FluencyServer
                // page, so without a server that tab cannot be reached; the order of these Add
                // calls is the order the user sees.
                tabControl1.TabPages.Clear();
                tabControl1.TabPages.Add(this.Settings);
                tabControl1.TabPages.Add(this.TermTM);
                tabControl1.TabPages.Add(this.Shortcuts);
                tabControl1.TabPages.Add(this.Google);
                tabControl1.TabPages.Add(this.OCRandMTSettings);
                tabControl1.TabPages.Add(this.PDFConversion);
                // The TM and terminology database path boxes, their buttons and their labels are
                // hidden together in the same case, so none of them is left visible on its own.
                txtTMDBLocation.Visible = false;
                txtTerminologyDBLocation.Visible = false;
                btnSetTerminologyDB.Visible = false;
                btnSetTMDBlocation.Visible = false;
                lblTermDB.Visible = false;
                lblTMDB.Visible = false;
            }
            // Values are loaded after the tab layout is fixed, and before the optional tab switch
            // below.
            SelectItems();
            // When focusOnTermTM is false, the selected tab is whatever the tab control already
            // shows, which after a rebuild is usually the first page added (Settings).
            if (focusOnTermTM) tabControl1.SelectedTab = TermTM;
        }
#endregion

#region Load the values on the settings form
        /// <summary>
        /// load the values from the configuration file and from internal variables
        /// </summary>
        private void SelectItems()
        {
            // The whole load is wrapped in one try, so the first exception stops all later
            // assignments, and the controls after that point keep their designer defaults.
            try
            {
                txtGoogle.Text = _masterForm._googleAppend.Trim();
                // The null-coalescing fallback means an absent list shows up as an empty profile
                // set rather than an error.
                _urlList = _masterForm._urlList ?? new URLProfile();
                cbLockURLs.Checked = _masterForm._lockURLs;
                cbScriptErrors.Checked = _masterForm._allowWebBrowserAuthentication;
                SetURLs();
                chkAccessibility.Checked = _masterForm._accessibilityMode;
                chkShowWelcome.Checked = _masterForm._showWelcome;
                chkTips.Checked = _masterForm._showTips;
                cbSourcePreview.Checked = _masterForm._useSourceInTarget;
                chkSpCheck.Checked = _masterForm._useSpellCheck;
                cbMicrosoft.Checked = _masterForm._useMicrosoftSpCk;
                chkUpdates.Checked = _masterForm._chkUpdates;
                txtBackup.Text = _masterForm._backupSetting.ToString();
                // The checkbox is the inverse of _cleanCodes: checked means codes are kept. The
                // same assignment is repeated further down and gives the same result.
                cbFormattingCodes.Checked = !_masterForm._cleanCodes;
                cbNumber.Checked = _masterForm._copyNumbers;
                // Decimal conversion only makes sense when numbers are copied. If _copyNumbers is
                // false, the decimals box is disabled and keeps its default check state instead of
                // taking _convertNumbers.
                if (cbNumber.Checked) cbDecimals.Checked = _masterForm._convertNumbers;
                else cbDecimals.Enabled = false;
                cbNumberMatching.Checked = _masterForm._enforceNumbers;
                cbEnforcePunctuation.Checked = _masterForm._enforcePunctuation;
                cbLanguageExten.Checked = _masterForm._useLanguageExtension;
                chkEnableHoverOver.Checked = _masterForm._enableHoverOverLookup;
                cbCopyResourceClipboard.Checked = _masterForm._copyResourceClipboard;
                chkDisableAll.Checked = _masterForm._disableInternet;
                txtCreationID.Text = _masterForm._creationID;
                cbConvertDates.Checked = _masterForm._convertDates;
                // SelectedItem and Text are both set so that the combo shows the pattern even if
                // the item list does not contain that exact string. A date format other than US,
                // EURO or ASIAN leaves the combo as it is, and any error here is swallowed so
                // loading continues.
                try
                {
                    if (_masterForm._dateFormat == FluencyEnums.DateFormat.US)
                    {
                        ddlDateFormat.SelectedItem = "mmddyyyy";
                        ddlDateFormat.Text = "mmddyyyy";
                    }
                    else if (_masterForm._dateFormat == FluencyEnums.DateFormat.EURO)
                    {
                        ddlDateFormat.SelectedItem = "ddmmyyyy";
                        ddlDateFormat.Text = "ddmmyyyy";
                    }
                    else if (_masterForm._dateFormat == FluencyEnums.DateFormat.ASIAN)
                    {

                        ddlDateFormat.SelectedItem = "yyyymmdd";
                        ddlDateFormat.Text = "yyyymmdd";
                    }
                }
                catch { }
                // Rebuilds the reorder list in the main form's current tab order, mapping each
                // known tab name to a fixed slot of RTabTemp (tabGlossary to 0 through tabChat to
                // 11). A tab with an unlisted name is skipped, so the list can be shorter than
                // OrderedTabList.
                foreach (TabPage tab in _masterForm.OrderedTabList)
                {
                    if (tab.Name == "tabGlossary") lstTabControl.Items.Add(_masterForm.RTabTemp[0]);
                    else if (tab.Name == "tabDefinition") lstTabControl.Items.Add(_masterForm.RTabTemp[1]);
                    else if (tab.Name == "tabMisc") lstTabControl.Items.Add(_masterForm.RTabTemp[2]);
                    else if (tab.Name == "tabConcordance") lstTabControl.Items.Add(_masterForm.RTabTemp[3]);
                    else if (tab.Name == "tabGoogle") lstTabControl.Items.Add(_masterForm.RTabTemp[4]);
                    else if (tab.Name == "tabOnline") lstTabControl.Items.Add(_masterForm.RTabTemp[5]);
                    else if (tab.Name == "tabURL1") lstTabControl.Items.Add(_masterForm.RTabTemp[6]);
                    else if (tab.Name == "tabURL2") lstTabControl.Items.Add(_masterForm.RTabTemp[7]);
                    else if (tab.Name == "tabURL3") lstTabControl.Items.Add(_masterForm.RTabTemp[8]);
                    else if (tab.Name == "tabURL4") lstTabControl.Items.Add(_masterForm.RTabTemp[9]);
                    else if (tab.Name == "tabGoogleTranslate") lstTabControl.Items.Add(_masterForm.RTabTemp[10]);
                    else if (tab.Name == "tabChat") lstTabControl.Items.Add(_masterForm.RTabTemp[11]);
                }
                // The speed is only loaded when a TTS object exists; otherwise the combo keeps its
                // default.
                if (_masterForm._fluencyTTS != null)
                {
                    ddlTTSspeed.SelectedItem = _masterForm._fluencyTTS._ttsRate;
                    ddlTTSspeed.Text = _masterForm._fluencyTTS._ttsRate.ToString();
                }
                //get the voices
                List<String> voices = _masterForm._fluencyTTS != null ? _masterForm._fluencyTTS.GetVoices() : new List<String>();
                // The inner catch covers the voice fill and the voice selection, including the
                // case with no TTS object, so a failure here does not reach the outer catch and
                // stop the rest of the load.
                try
                {
                    foreach (String s in voices)
                    {
                        ddlTTSVoice.Items.Add(s);
                    }
                    ddlTTSVoice.Text = _masterForm._fluencyTTS._ttsVoice;
                    ddlTTSVoice.SelectedItem = _masterForm._fluencyTTS._ttsVoice;
                }
                catch { } 
                chkUpdateDuplicates.Checked = _masterForm._promptUpdateSegments;
                // The repetition colour is read through Form1.Instance rather than _masterForm.
                btnRepColor.BackColor = Form1.Instance._repetitionColor;
                // Each shortcut is listed as the control modifier, the key and the symbol,
                // separated by tabs. The remove and insert handlers that read lbShortcuts have to
                // split entries on that same tab layout.
                try
                {
                    foreach (SCutParts tempSCut in _masterForm._keyCuts.sCut)
                    {
                        lbShortcuts.Items.Add(tempSCut.cntl + "\t" + tempSCut.key + "\t" + tempSCut.symbol);
                    }

                    // The IME mode enum value is used directly as a combo index, so the combo
                    // items must be in the same order as the enum. An index out of range throws
                    // and is absorbed by this inner catch.
                    ddlIMEMode.SelectedIndex = (int)_masterForm._imeMode;
                }
                catch { }

                ckbxDashes.Checked = _masterForm._autoExpandDash;
                cbSaveInstantTU.Checked = _masterForm._saveTUsImmediately;
                cbEnforceTMs.Checked = _masterForm._enforceTMs;
                cbCopySource.Checked = _masterForm._autoCopySource;
                // Zero or a negative value means pre-population is off. For example, 0 shows "Off"
                // and 75 shows "75".
                if (_masterForm._tmPrePopPercent > 0)
                {
                    ddlPrePopPercent.SelectedItem = _masterForm._tmPrePopPercent.ToString();
                    ddlPrePopPercent.Text = _masterForm._tmPrePopPercent.ToString();
                }
                else
                {
                    ddlPrePopPercent.SelectedItem = "Off";
                    ddlPrePopPercent.Text = "Off";
                }
                // The number is matched as a string, so it is only selected when an item with
                // exactly that text exists; Text is set as well so the value still shows.
                ddlTMResults.SelectedItem = _masterForm._tmSearchMaxResult.ToString();
                ddlTMResults.Text = _masterForm._tmSearchMaxResult.ToString();
                cbUseFluencyTerminology.Checked = _masterForm._useFluencyTerminology;
                cbUsePersonalTerminology.Checked = _masterForm._usePersonalTerminology;
                cbTrackTermsCaseSensistive.Checked = _masterForm._trackedTermCaseSensitive;
                cbEnforceTrackedTerms.Checked = _masterForm._enforceTrackedTerms;
                cbEnforceTerminology.Checked = _masterForm._enforcePersonalTerminology;
                cbHighlightTerms.Checked = _masterForm._highlightTerminology;
                txtTMChar.Text = _masterForm._charLookback.ToString();
                cbTMLookup.Checked = _masterForm._useAutoTM;
                cbFormattingCodes.Checked = !_masterForm._cleanCodes;
                btnTMColorHigh.BackColor = _masterForm._tmMatchHigh;
                btnTMColorMedium.BackColor = _masterForm._tmMatchMedium;
                btnTMColorLow.BackColor = _masterForm._tmMatchLow;
                btnTMHighlightHigh.BackColor = _masterForm._tmHighlightHigh;
                btnTMHighlightMedium.BackColor = _masterForm._tmHighlightMedium;
                btnTMHighlightLow.BackColor = _masterForm._tmHighlightLow;

                cbTermOrder.Checked = _masterForm._reorderTerms;
                cbAutoInsertTerminology.Checked = _masterForm._replaceSuggestTerms;
                cbSuggestTerminology.Checked = _masterForm._suggestTerms;
                cbShowEmpty.Checked = _masterForm._displayEmptyTerms;
                txtTerminologyDBLocation.Text = _masterForm._termDBLocation;
                txtTMDBLocation.Text = _masterForm._tmDBLocation;
                chkUseMT.Checked = _masterForm._useMT;
                // A mode outside these four cases leaves all four radio buttons in their designer
                // state.
                switch (_masterForm._mtMode)
                {
                    case FluencyEnums.MTChoice.GOOGLE:
                        rdbGoogle.Checked = true;
                        break;
                    case FluencyEnums.MTChoice.BING:
                        rdbBing.Checked = true;
                        break;
                    case FluencyEnums.MTChoice.SYSTRAN:
                        rdbSystran.Checked = true;
                        break;
                    case FluencyEnums.MTChoice.MYMEMORY:
                        rdbMyMemory.Checked = true;
                        break;
                }
                // From here the values come from the Enterprise object, not from the main form.
                txtSystranURL.Text = _settings.SystranURL;
                txtGoogleAPIKey.Text = _settings.GoogleApiKey;
                txtABBYYName.Text = _settings.AbbyyIP;
                txtAbbSrvDomain.Text = _settings.AbbyDomain;
                txtAbbSrvLogin.Text = _settings.AbbyLogin;
                txtAbbSrvPassword.Text = _settings.AbbyPassword;
                txtAbbSrvType.Text = _settings.AbbbyType;
                // Makes sure a post-MT table exists before it is copied. The guard works on
                // Form1.Instance while the copy reads _masterForm, so both must refer to the same
                // form for the guard to protect the Copy call.
                if(Form1.Instance.PostMTOptions == null) Form1.Instance.PostMTOptions = new MTProcessOptionTable(false); 
                // post is filled from the result of Copy(), not by taking the main form's
                // reference, so any editing of post goes through that returned table.
                post = (MTProcessOptionTable)_masterForm.PostMTOptions.Copy();
                txtEntServiceURI.Text = _settings.ServiceURL;
                txtEntUserLogin.Text = _settings.UserName;
                txtEntUserPassword.Text = _settings.UserPassword;
                txtServerPort.Text = _settings.Port.ToString();
                // An empty collaboration server falls back to a built-in host name.
                txtCollabServer.Text = _settings.CollabServer != "" ? _settings.CollabServer : "www.evsavio.com";
                // Both port strings are compared with "0", so an unset port of 0 falls back to
                // 1986 for chat and 1985 for data; any other number, negatives included, is shown
                // as it is.
                txtCollabChatPort.Text = _settings.CollabPort.ToString() != "0" ? _settings.CollabPort.ToString() : "1986";
                txtCollabDataPort.Text = _settings.CollabDataPort.ToString() != "0" ? _settings.CollabDataPort.ToString() : "1985";
                
                // The enterprise connection group is only editable when the server option is on,
                // and the checkbox mirrors the same flag.
                if (_settings._tmAndTermServer)
                {
                    groupBoxEnt1.Enabled = true;
                    chkTMTermServer.Checked = true;
                }
                else
                {
                    groupBoxEnt1.Enabled = false;
                    chkTMTermServer.Checked = false;
                }
                txtPDFImage.Text = _masterForm._pdfImageQuality.ToString();
                chkPDFMergeParagraphs.Checked = _masterForm._pdfMergeParagraphs;
                chkPDFMergeText.Checked = _masterForm._pdfMergeTextBox;
                chkPDFExtractText.Checked = _masterForm._pdfExtractText;
                chkPDFExtractImages.Checked = _masterForm._pdfExtractImage;
                txtPDFTimeout.Text = _masterForm._pdfTimeout.ToString();
                chkPDFRemoveHiddenText.Checked = _masterForm._pdfRemoveHiddenText;
                chkPDFExtractHyperlinks.Checked = _masterForm._pdfExtractHyperlink;
                chkPDFDetectHeader.Checked = _masterForm._pdfDetectHeader;
                chkPDFAdjustFont.Checked = _masterForm._pdfAdjustFont;
                chkPDFAdjustspacing.Checked = _masterForm._pdfAdjustSpacing;
                chkPDFConnectHyphenated.Checked = _masterForm._pdfConnectHyphenated;
                // Any document type other than single or multi column selects the pleading button.
                if(_masterForm._pdfDocType == FluencyEnums.PDFDocumentType.SINGLE_COLUMN) rdbPDFSingleCol.Checked = true;
                else if(_masterForm._pdfDocType == FluencyEnums.PDFDocumentType.MULTI_COLUMN) rdbPDFMultiCol.Checked = true;
                else rdbPDFPleading.Checked = true;
                // Any method other than default, reflow or spaces-and-tabs selects the text-box
                // conversion button.
                if(_masterForm._pdfConversionMethod == FluencyEnums.PDFConversionMethod.DEFAULT) rdbPDFConvertDefault.Checked = true;
                else if(_masterForm._pdfConversionMethod == FluencyEnums.PDFConversionMethod.REFLOW) rdbPDFConvertReflow.Checked = true;
                else if(_masterForm._pdfConversionMethod == FluencyEnums.PDFConversionMethod.USE_SPACES_AND_TABS) rdbPDFConvertTabs.Checked = true;
                else rdbPDFConvertTextboxes.Checked = true; 
                chkPDFShrinkFonts.Checked = _masterForm._pdfShrinkFonts;
            }
            catch 
            {
                // On any failure during loading, the configuration file is removed through
                // DeleteConfig. The dialog still opens, with the controls set up to the step that
                // failed.
                ConfigFile config = new ConfigFile();
                config.DeleteConfig();
            }
        }
#endregion

#region Enable/disable group boxes based on internet connectivity
        /// <summary>
        /// Ticking the box disables every online group together, and untick restores them. If the
        /// server option is on when the box is ticked, the flag is cleared on the shared Enterprise
        /// object and sent to the main form at once, without waiting for Apply or OK.
        /// </summary>
        private void chkDisableAll_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDisableAll.Checked)
            {
                groupBoxGen1.Enabled = false;
                chkUseMT.Enabled = false;
                pnlGoogleAPI.Enabled = false;
                pnlSystranSettings.Enabled = false;
                groupBoxWeb1.Enabled = false;
                groupBoxWeb2.Enabled = false;
                chkUpdates.Enabled = false;
                btnAdvMT.Enabled = false;
                if (_settings._tmAndTermServer)
                {
                    // The checkbox is unchecked before the flag is cleared, so the UI and
                    // _settings agree before PassEnterprise is called.
                    chkTMTermServer.Checked = false;
                    _settings._tmAndTermServer = false;
                    _masterForm.PassEnterprise(_settings);
                }
            }
            else
            {
                groupBoxGen1.Enabled = true;
                chkUseMT.Enabled = true;
                pnlGoogleAPI.Enabled = true;
                pnlSystranSettings.Enabled = true;
                groupBoxWeb1.Enabled = true;
                groupBoxWeb2.Enabled = true;
                chkUpdates.Enabled = true;
                btnAdvMT.Enabled = true;
                // The note only appears when the flag is still set at this moment. The check
                // branch above clears the flag, so ticking and then unticking in one session shows
                // no note.
                if (_settings._tmAndTermServer) MessageBox.Show(Form.ActiveForm ?? this, "If you wish to connect to your organization's server,\nyou will need to re-enable this function on the\nTM & Term Server Settings tab.", "Note");
            }
        }
#endregion

#region button click actions
        /// <summary>
        /// Moves the selected tab one place up. For example, with index 3 selected, a copy is
        /// inserted at 2, which pushes the original entry to 4. The entry at the current
        /// SelectedIndex is then removed and the selection is set to 2. Nothing happens with index
        /// 0 or with no selection (-1).
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            int _index = lstTabControl.SelectedIndex;
            if (_index > 0)
            {
                _index--;
                lstTabControl.Items.Insert(_index, lstTabControl.SelectedItem);
                // RemoveAt uses the current SelectedIndex rather than _index, so it depends on the
                // selection still pointing at the original entry after the insert.
                lstTabControl.Items.RemoveAt(lstTabControl.SelectedIndex);
                lstTabControl.SelectedIndex = _index;
            }
        }

        /// <summary>
        /// Moves the selected tab one place down. For example, with index 1 of 5 selected, a copy
        /// is inserted at 3, after the entry below it. The original at 1 is removed, which shifts
        /// the copy to 2, and the selection is set to 2. The last entry and an empty selection are
        /// ignored.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            int _index = lstTabControl.SelectedIndex;
            if (_index >= 0 && _index < lstTabControl.Items.Count - 1)
            {
                // The new index is two ahead because the insert happens before the original is
                // removed. Once the original is gone, every later entry moves back by one, which
                // the decrement below accounts for.
                _index = _index + 2;
                lstTabControl.Items.Insert(_index, lstTabControl.SelectedItem);
                lstTabControl.Items.RemoveAt(lstTabControl.SelectedIndex);
                _index--;
                lstTabControl.SelectedIndex = _index;
            }
        }
        /// <summary>
        /// The picker opens on the button's current colour. Only OK changes it, and the chosen
        /// colour is kept only in the button's BackColor here.
        /// </summary>
        private void btnRepColor_Click(object sender, EventArgs e)
        {
            ColorPicker.Color = btnRepColor.BackColor;
            if (ColorPicker.ShowDialog(this) == DialogResult.OK)
            {
                btnRepColor.BackColor = ColorPicker.Color;
                // Invalidate forces a repaint so the new colour shows at once.
                btnRepColor.Invalidate();
            }
        }
#endregion
    }
}
