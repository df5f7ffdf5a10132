/*
 * Runs the main window's start-up steps and keeps its persisted state: system facts, three
 * configuration files, the trial and registration record, recent files and the session backup.
 * LoadConfig copies a loaded ConfigFile onto menu checks, fields and zoom boxes, and then sets
 * ConfigLoaded. SaveConfig reads the same state back into a fresh ConfigFile, so the two methods
 * must be changed in pairs. Trial state lives in a small text file under the roaming application
 * data folder. DetectRegistered reads it, and SetTrial and ResetTrial rewrite it through
 * WriteTrialFile. AccountCurrent is the gate that allows work only while registered or inside the
 * trial window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlServerCe;

// Form1 files import these two namespaces of the Windows API Code Pack, but use none of their types.
namespace Microsoft.WindowsAPICodePack.Dialogs { }
namespace Microsoft.WindowsAPICodePack.Shell { }

namespace Fluency
{
    /// <summary>
    /// Start-up chain of the main window: computer check, settings (fluency2011.cfg, fluencyWeb2011.cfg,
    /// FluencySrvr2011.cfg in Documents\Fluency2011), licence and trial, recent files.
    /// </summary>
    public partial class Form1
    {
        private static string NL { get { return Environment.NewLine; } }

        /// <summary>
        /// With 8 GiB of memory, TotalPhysicalMemory is 8589934592 bytes, which divides to 8192 MB.
        /// A failed query leaves _totalRam as it was.
        /// </summary>
        private void CheckComputerSystem()
        {
            _cores = Environment.ProcessorCount;
            _os = Environment.OSVersion.ToString();
            try
            {
                // Total RAM in MB; InitializeConfig warns below 775.
                _totalRam = (int)(new Microsoft.VisualBasic.Devices.ComputerInfo().TotalPhysicalMemory / (1024 * 1024));
            }
            catch { }
        }

        /// <summary>
        /// Returns a new, unopened connection to the terminology database at _termDBLocation; the
        /// caller owns opening and disposing it.
        /// </summary>
        private SqlCeConnection AuthorizeCon()
        {
            return new SqlCeConnection("Data Source=" + _termDBLocation);
        }

        private void ProfessionalView()
        {
            // The Enterprise edition has the FluencyFlow workflow.
            btnFluencyFlow.Visible = true;
        }

        #region Settings

        // The resource tabs in the order of the headings in RTabTemp.
        private TabPage[] ResourceTabs
        {
            // A new array is built on every read. SaveConfig maps each tab to its RTabTemp heading
            // by position in this array, so a tab inserted here without a heading at the same
            // position shifts every later mapping.
            get { return new TabPage[] { tabGlossary, tabDefinition, tabMisc, tabConcordance, tabGoogle, tabOnline, tabURL1, tabURL2, tabURL3, tabURL4, tabGoogleTranslate, tabChat }; }
        }

        private void LoadConfig()
        {
            // The web and server settings have files of their own, read whether or not fluency2011.cfg is.
            _urlList = _urlList.LoadWebConfig();
            // The server settings are loaded even when the main file is unreadable;
            // InitializeChatConnection takes the host and both ports from them.
            _enterpriseSettings = _enterpriseSettings.LoadEntConfig();
            ConfigFile c = new ConfigFile().LoadConfig();
            // An unreadable file leaves the defaults in place, and SaveConfig then leaves the file alone.
            if (c == null) return;

            // Bounds are applied only when both saved dimensions are positive; otherwise the
            // designer's bounds stay.
            if (c.sizeX > 0 && c.sizeY > 0) DesktopBounds = new Rectangle(c.locX, c.locY, c.sizeX, c.sizeY);
            // A window saved while minimized opens as Normal instead of starting minimized.
            WindowState = c._maximized == FormWindowState.Minimized ? FormWindowState.Normal : c._maximized;
            showAllResourcesToolStripMenuItem.Checked = c.ViewWebResources;
            showTargetPreviewToolStripMenuItem.Checked = c.ViewTargetPreview;
            // Nullable visibility flags default to true when the file holds no value for them.
            showOtherResourcestoolStripMenuItem.Checked = c.webResourcesVisible ?? true;
            showInsertSymbolsToolStripMenuItem.Checked = c.symbolToolStrip;
            // intOption3 is a bit set: 1 hides the TM pane, 2 hides the glossary tab, and 4 shows
            // notes. For example, 5 means TM hidden, glossary shown and notes shown.
            showTMToolStripMenuItem.Checked = (c.intOption3 & 1) == 0;
            showGlossTabtoolStripMenuItem.Checked = (c.intOption3 & 2) == 0;
            showNotestoolStripMenuItem.Checked = (c.intOption3 & 4) != 0;
            showWhitespaceCharactersToolStripMenuItem.Checked = c.showTextSpaces;
            // The swap handler toggles, so it runs only when the saved state differs from the
            // current one; an unconditional call would invert a matching state.
            if (c.SwapPanes != swapDisplayPanesToolStripMenuItem.Checked) swapDisplayPanesToolStripMenuItem_Click(this, EventArgs.Empty);
            googleToolStripMenuItem.Checked = c.googleVisible ?? true;
            onlineToolStripMenuItem.Checked = c.onlineVisible ?? true;
            myURL1ToolStripMenuItem.Checked = c.myURL1Visible ?? true;
            myURL2ToolStripMenuItem.Checked = c.myURL2Visible ?? true;
            myURL3ToolStripMenuItem.Checked = c.myURL3Visible ?? true;
            myURL4ToolStripMenuItem.Checked = c.myURL4Visible ?? true;
            googleTranslateToolStripMenuItem.Checked = c.googleTranslateVisible ?? true;
            // Takes the heading list that SaveConfig builds from OrderedTabList and RTabTemp.
            ReOrderTabs(c.RTabs);
            InitTabHeadings();
            GlobalView();

            _useSpellCheck = c.UseSpellCheck;
            _useFluencyTerminology = c.UseTerminology;
            _usePersonalTerminology = c.ShowGlossText;
            _enforcePersonalTerminology = c.ForceTerminology;
            _enforceTMs = c.ForceTMs;
            _shareMyTMs = c.ShareTM;
            _chkUpdates = c._chkUpdates;
            _showTips = c.ShowTips;
            _disableInternet = c.DiableInternetResources;
            if (c.CurrentFont != null) _curFont = c.CurrentFont;
            WindowMode = c.WindowMode;
            ColorMode = c.ColorMode;
            _tmSearchMaxResult = c.TMCount;
            _tmPrePopPercent = c.TMPercentage;
            _backupSetting = c.BackupSetting;
            _currentSentenceColor = c.CurrentSentenceColor;
            // A missing language or locale keeps the current default rather than clearing it.
            _SrcLang = c.SrcLanguage ?? _SrcLang;
            _TarLang = c.TarLanguage ?? _TarLang;
            _SrcLocale = c.SrcLocale ?? _SrcLocale;
            _TarLocale = c.TarLocale ?? _TarLocale;
            _googleAppend = c._googleAppend ?? "";
            if (c.SentBreak != null) _sentBreak = c.SentBreak;
            if (c.SentExcept != null) _sentExcept = c.SentExcept;
            _useMT = c.UseMT;
            _showWelcome = c.showWelcome;
            _useAutoTM = c.useAutoTM;
            _charLookback = c.autoTMLookback;
            _copyNumbers = c.boolOption1;
            _enforcePunctuation = c.boolOption2;
            _highlightTerminology = c.boolOption3;
            _displayEmptyTerms = c.boolOption4;
            _reorderTerms = c.boolOption5;
            _useMicrosoftSpCk = c.boolOption6;
            _saveTUsImmediately = c.boolOption7;
            _enforceTrackedTerms = c.boolOption8;
            _useLanguageExtension = c.boolOption9;
            // Shortcuts are stored as one serialized string; an empty value keeps the current
            // table.
            if (!string.IsNullOrEmpty(c.stringOption1)) _keyCuts = SerializeConfig.DeserializeSCut(c.stringOption1);
            // Enum settings are stored as plain integers and cast back directly, so the numbering
            // of these enums must stay stable between save and load.
            _dateFormat = (FluencyEnums.DateFormat)c.intOption1;
            _runsWithoutBackup = c.intOption2;
            FinalE_sourceHid = c.FinalE_sourceHid;
            SimpleE_sourceHid = c.SimpleE_sourceHid;
            _mtMode = (FluencyEnums.MTChoice)c.MTChoice;
            // Lists missing from the file become empty lists, so PopulateRecent can iterate
            // without a null check.
            _recentDocs = c.recentDocs ?? new List<string>();
            _autoText = c.autoText ?? new List<StringPair>();
            _chatName = c.chatUser ?? _chatName;
            _chatRoom = c.chatRoom ?? _chatRoom;
            _cleanCodes = c.cleanCodes;
            _enforceNumbers = c.enforceNumbers;
            chkFuzzy.Checked = c.chkFuzzy;
            _trackedTermCaseSensitive = c.termCaseSensitive;
            _lockURLs = c.lockURLs;
            _enableHoverOverLookup = c.enableHoverOverLookup;
            _convertNumbers = c.convertNumbers;
            _convertDates = c.convertDates;
            _copyResourceClipboard = c.copyResourceClipboard;
            _allowWebBrowserAuthentication = c.allowWebBrowserScripts;
            _suggestTerms = c.suggestTerms;
            _replaceSuggestTerms = c.replaceSuggestTerms;
            _replaceAutoText = c.replaceAutoText;
            useAutoCorrect = c.automaticallyCorrectTargetText;
            // Each zoom box takes its saved text only when that text is non-empty; otherwise the
            // designer's text stays.
            foreach (var z in new[] { Tuple.Create(ddlZoomSource, c.sourceZoom), Tuple.Create(ddlzoomTarget, c.targetZoom), Tuple.Create(ddlzoomTargetPreview, c.tpZoom), Tuple.Create(ddlZoomResource, c.resZoom) })
                if (!string.IsNullOrEmpty(z.Item2)) z.Item1.Text = z.Item2;
            // Each saved zoom is applied by simulating Enter in the box's key handler; the
            // resource zoom is only set as text and gets no such call here.
            if (!string.IsNullOrEmpty(c.sourceZoom)) ddlZoom_KeyUp(this, new KeyEventArgs(Keys.Return));
            if (!string.IsNullOrEmpty(c.targetZoom)) ddlZoom4_KeyUp(this, new KeyEventArgs(Keys.Return));
            if (!string.IsNullOrEmpty(c.tpZoom)) ddlZoom3_KeyUp(this, new KeyEventArgs(Keys.Return));
            _imeMode = (FluencyEnums.IMEMode)c.IMEMode;
            _accessibilityMode = c.accessibilityMode;
            if (!string.IsNullOrEmpty(c.SaveDirectory)) _saveDirectory = c.SaveDirectory;
            _promptUpdateSegments = c.promptIdenticalSegments;
            _commonProjects = c.projectList ?? new List<string>();
            _commonDomains = c.domainList ?? new List<string>();
            _commonClients = c.clientList ?? new List<string>();
            _autoExpandDash = c.autoExpandDash ?? true;
            if (c.buttonSymbols != null) _symbolButtonsSymbols = c.buttonSymbols;
            _tmMatchHigh = c.tmMatchHigh;
            _tmMatchMedium = c.tmMatchMedium;
            _tmMatchLow = c.tmMatchLow;
            _tmHighlightHigh = c.tmHighlightHigh;
            _tmHighlightMedium = c.tmHighlightMedium;
            _tmHighlightLow = c.tmHighlightLow;
            _eMailAddress = c.eMailAddress ?? "";
            if (c.postMTProcessOptions != null) PostMTOptions = c.postMTProcessOptions;
            TermFont = c.termFont;
            TMFont = c.tmFont;
            FinalE_splitWorkArea = c.FinalE_splitWorkArea;
            FinalE_windowLocation = c.FinalE_windowLocation;
            FinalE_windowSize = c.FinalE_windowSize;
            FinalE_windowState = c.FinalE_windowState;
            SimpleE_orientation = c.SimpleE_orientation;
            SimpleE_windowLocation = c.SimpleE_windowLocation;
            SimpleE_windowSize = c.SimpleE_windowSize;
            SimpleE_windowState = c.SimpleE_windowState;
            Transcription_orientation = c.Transcription_orientation;
            Transcription_windowLocation = c.Transcription_windowLocation;
            Transcription_windowSize = c.Transcription_windowSize;
            Transcription_windowState = c.Transcription_windowState;
            _daggerColor = c.daggerColor ?? _daggerColor;
            _repetitionColor = c.repetitionColor ?? _repetitionColor;
            // Database paths are replaced only by non-empty values, so a blank entry keeps the
            // default location.
            if (!string.IsNullOrEmpty(c.tmDBLocation)) _tmDBLocation = c.tmDBLocation;
            if (!string.IsNullOrEmpty(c.termDBLocation)) _termDBLocation = c.termDBLocation;
            _fluencyTTS._ttsRate = c.ttsRate;
            _fluencyTTS._ttsVoice = c.ttsVoice;
            _pdfImageQuality = c._pdfImageQuality;
            _pdfTimeout = c._pdfTimeout;
            _pdfConnectHyphenated = c._pdfConnectHyphenated;
            _pdfRemoveHiddenText = c._pdfRemoveHiddenText;
            _pdfMergeParagraphs = c._pdfMergeParagraphs;
            _pdfExtractText = c._pdfExtractText;
            _pdfMergeTextBox = c._pdfMergeTextBox;
            _pdfExtractImage = c._pdfExtractImage;
            _pdfExtractHyperlink = c._pdfExtractHyperlink;
            _pdfDetectHeader = c._pdfDetectHeader;
            _pdfShrinkFonts = c._pdfShrinkFonts;
            _pdfAdjustSpacing = c._pdfAdjustSpacing;
            _pdfAdjustFont = c._pdfAdjustFont;
            _pdfDocType = (FluencyEnums.PDFDocumentType)c._pdfDocType;
            _pdfConversionMethod = (FluencyEnums.PDFConversionMethod)c._pdfConversionMethod;

            // Built only after _symbolButtonsSymbols may have been replaced above.
            InitializeSymbolButtons();
            // Set last, so an exception anywhere above leaves ConfigLoaded false, and SaveConfig
            // then will not overwrite the file with partial state.
            ConfigLoaded = true;
        }

        public void SaveConfig()
        {
            // Until a configuration is loaded (or the defaults of a first run stand), the file on disk is kept.
            if (!ConfigLoaded) return;
            ConfigFile c = new ConfigFile();
            // While the window is maximized or minimized, RestoreBounds holds the normal-size
            // rectangle. LoadConfig restores that rectangle and then reapplies the state saved in
            // _maximized.
            Rectangle bounds = WindowState == FormWindowState.Normal ? DesktopBounds : RestoreBounds;
            c.locX = bounds.X;
            c.locY = bounds.Y;
            c.sizeX = bounds.Width;
            c.sizeY = bounds.Height;
            c._maximized = WindowState;
            c.ViewWebResources = showAllResourcesToolStripMenuItem.Checked;
            c.ViewTargetPreview = showTargetPreviewToolStripMenuItem.Checked;
            c.webResourcesVisible = showOtherResourcestoolStripMenuItem.Checked;
            c.symbolToolStrip = showInsertSymbolsToolStripMenuItem.Checked;
            // Encodes the same bits LoadConfig decodes: TM hidden, glossary shown and notes shown
            // gives 1 | 0 | 4 = 5.
            c.intOption3 = (showTMToolStripMenuItem.Checked ? 0 : 1) | (showGlossTabtoolStripMenuItem.Checked ? 0 : 2) | (showNotestoolStripMenuItem.Checked ? 4 : 0);
            c.showTextSpaces = showWhitespaceCharactersToolStripMenuItem.Checked;
            c.SwapPanes = swapDisplayPanesToolStripMenuItem.Checked;
            c.sourceTargetPageMode = sourceTargetPageModeToolStripMenuItem.Checked;
            c.googleVisible = googleToolStripMenuItem.Checked;
            c.onlineVisible = onlineToolStripMenuItem.Checked;
            c.myURL1Visible = myURL1ToolStripMenuItem.Checked;
            c.myURL2Visible = myURL2ToolStripMenuItem.Checked;
            c.myURL3Visible = myURL3ToolStripMenuItem.Checked;
            c.myURL4Visible = myURL4ToolStripMenuItem.Checked;
            c.googleTranslateVisible = googleTranslateToolStripMenuItem.Checked;
            // Each tab in display order is looked up in ResourceTabs and replaced by the RTabTemp
            // heading at the same index; if the concordance tab comes first, RTabs starts with
            // RTabTemp[3].
            c.RTabs = OrderedTabList.ConvertAll(p => RTabTemp[Array.IndexOf(ResourceTabs, p)]);

            c.UseSpellCheck = _useSpellCheck;
            c.UseTerminology = _useFluencyTerminology;
            c.ShowGlossText = _usePersonalTerminology;
            c.ForceTerminology = _enforcePersonalTerminology;
            c.ForceTMs = _enforceTMs;
            c.ShareTM = _shareMyTMs;
            c._chkUpdates = _chkUpdates;
            c.ShowTips = _showTips;
            c.DiableInternetResources = _disableInternet;
            c.CurrentFont = _curFont;
            c.WindowMode = WindowMode;
            c.ColorMode = ColorMode;
            c.TMCount = _tmSearchMaxResult;
            c.TMPercentage = _tmPrePopPercent;
            c.BackupSetting = _backupSetting;
            c.CurrentSentenceColor = _currentSentenceColor;
            c.SrcLanguage = _SrcLang;
            c.TarLanguage = _TarLang;
            c.SrcLocale = _SrcLocale;
            c.TarLocale = _TarLocale;
            c._googleAppend = _googleAppend;
            // Every save records the running product version.
            c.version = Application.ProductVersion;
            c.SentBreak = _sentBreak;
            c.SentExcept = _sentExcept;
            c.UseMT = _useMT;
            c.showWelcome = _showWelcome;
            c.useAutoTM = _useAutoTM;
            c.autoTMLookback = _charLookback;
            c.boolOption1 = _copyNumbers;
            c.boolOption2 = _enforcePunctuation;
            c.boolOption3 = _highlightTerminology;
            c.boolOption4 = _displayEmptyTerms;
            c.boolOption5 = _reorderTerms;
            c.boolOption6 = _useMicrosoftSpCk;
            c.boolOption7 = _saveTUsImmediately;
            c.boolOption8 = _enforceTrackedTerms;
            c.boolOption9 = _useLanguageExtension;
            // With no shortcut table, stringOption1 keeps the value a new ConfigFile starts with.
            if (_keyCuts != null) c.stringOption1 = SerializeConfig.SerializeSCut(_keyCuts);
            c.intOption1 = (int)_dateFormat;
            c.intOption2 = _runsWithoutBackup;
            c.FinalE_sourceHid = FinalE_sourceHid;
            c.SimpleE_sourceHid = SimpleE_sourceHid;
            c.MTChoice = (int)_mtMode;
            c.recentDocs = _recentDocs;
            c.autoText = _autoText;
            c.chatUser = _chatName;
            c.chatRoom = _chatRoom;
            c.cleanCodes = _cleanCodes;
            c.enforceNumbers = _enforceNumbers;
            c.chkFuzzy = chkFuzzy.Checked;
            c.termCaseSensitive = _trackedTermCaseSensitive;
            c.lockURLs = _lockURLs;
            c.enableHoverOverLookup = _enableHoverOverLookup;
            c.convertNumbers = _convertNumbers;
            c.convertDates = _convertDates;
            c.copyResourceClipboard = _copyResourceClipboard;
            c.allowWebBrowserScripts = _allowWebBrowserAuthentication;
            c.suggestTerms = _suggestTerms;
            c.replaceSuggestTerms = _replaceSuggestTerms;
            c.replaceAutoText = _replaceAutoText;
            c.automaticallyCorrectTargetText = useAutoCorrect;
            c.sourceZoom = ddlZoomSource.Text;
            c.targetZoom = ddlzoomTarget.Text;
            c.tpZoom = ddlzoomTargetPreview.Text;
            c.resZoom = ddlZoomResource.Text;
            c.IMEMode = (int)_imeMode;
            c.accessibilityMode = _accessibilityMode;
            c.SaveDirectory = _saveDirectory;
            c.promptIdenticalSegments = _promptUpdateSegments;
            c.projectList = _commonProjects;
            c.domainList = _commonDomains;
            c.clientList = _commonClients;
            c.autoExpandDash = _autoExpandDash;
            c.buttonSymbols = _symbolButtonsSymbols;
            c.tmMatchHigh = _tmMatchHigh;
            c.tmMatchMedium = _tmMatchMedium;
            c.tmMatchLow = _tmMatchLow;
            c.tmHighlightHigh = _tmHighlightHigh;
            c.tmHighlightMedium = _tmHighlightMedium;
            c.tmHighlightLow = _tmHighlightLow;
            c.eMailAddress = _eMailAddress;
            c.postMTProcessOptions = PostMTOptions;
            c.termFont = TermFont;
            c.tmFont = TMFont;
            c.FinalE_splitWorkArea = FinalE_splitWorkArea;
            c.FinalE_windowLocation = FinalE_windowLocation;
            c.FinalE_windowSize = FinalE_windowSize;
            c.FinalE_windowState = FinalE_windowState;
            c.SimpleE_orientation = SimpleE_orientation;
            c.SimpleE_windowLocation = SimpleE_windowLocation;
            c.SimpleE_windowSize = SimpleE_windowSize;
            c.SimpleE_windowState = SimpleE_windowState;
            c.Transcription_orientation = Transcription_orientation;
            c.Transcription_windowLocation = Transcription_windowLocation;
            c.Transcription_windowSize = Transcription_windowSize;
            c.Transcription_windowState = Transcription_windowState;
            c.daggerColor = _daggerColor;
            c.repetitionColor = _repetitionColor;
            c.tmDBLocation = _tmDBLocation;
            c.termDBLocation = _termDBLocation;
            c.ttsRate = _fluencyTTS._ttsRate;
            c.ttsVoice = _fluencyTTS._ttsVoice;
            c._pdfImageQuality = _pdfImageQuality;
            c._pdfTimeout = _pdfTimeout;
            c._pdfConnectHyphenated = _pdfConnectHyphenated;
            c._pdfRemoveHiddenText = _pdfRemoveHiddenText;
            c._pdfMergeParagraphs = _pdfMergeParagraphs;
            c._pdfExtractText = _pdfExtractText;
            c._pdfMergeTextBox = _pdfMergeTextBox;
            c._pdfExtractImage = _pdfExtractImage;
            c._pdfExtractHyperlink = _pdfExtractHyperlink;
            c._pdfDetectHeader = _pdfDetectHeader;
            c._pdfShrinkFonts = _pdfShrinkFonts;
            c._pdfAdjustSpacing = _pdfAdjustSpacing;
            c._pdfAdjustFont = _pdfAdjustFont;
            c._pdfDocType = (int)_pdfDocType;
            c._pdfConversionMethod = (int)_pdfConversionMethod;
            // The file is rewritten in full: a shorter stream must not leave old bytes behind.
            c.DeleteConfig();
            c.SaveConfig(c);
            // The web and server settings are saved on every call, each through its own object.
            _urlList.SaveWebConfig(_urlList);
            _enterpriseSettings.SaveEntConfig(_enterpriseSettings);
        }

        #endregion

        #region Licence and trial

        // The trial file (name hidden in _trialFile) holds: first-run date (ticks), trial resets, registration key.
        private string TrialPath
        {
            // Computed on each read, so it always follows the current user's roaming application
            // data folder.
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), _trialFile); }
        }

        private string[] ReadTrialFile()
        {
            // Any read failure, including a missing file, gives an empty array, which
            // DetectRegistered and ResetTrial treat as no stored record.
            try { return File.ReadAllLines(TrialPath); }
            catch { return new string[0]; }
        }

        public void WriteTrialFile(string regKey)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(TrialPath));   // a new user's application data folder may not exist yet
            // A null key becomes an empty third line, which DetectRegistered treats as
            // unregistered; the whole file is replaced on each write.
            File.WriteAllLines(TrialPath, new string[] { _trialDate.Ticks.ToString(), _trialReset.ToString(), regKey ?? "" });
        }

        /// <summary>The trial starts with the first run; a deleted configuration does not start it again.</summary>
        private void SetTrial()
        {
            // Any existing file stops a new trial from starting, even one that cannot be read.
            if (File.Exists(TrialPath)) return;
            // Stored as local-time ticks; DetectRegistered rebuilds the same local value from
            // them.
            _trialDate = DateTime.Now;
            WriteTrialFile("");
        }

        public void DetectRegistered()
        {
            string[] trial = ReadTrialFile();
            long ticks;
            int resets;
            // Without a readable trial file _trialDate keeps its 1942 sentinel: the trial is over.
            if (trial.Length > 1 && long.TryParse(trial[0], out ticks) && int.TryParse(trial[1], out resets))
            {
                // Both numbers must parse or neither is used, so a bad reset count also leaves the
                // stored date unused.
                _trialDate = new DateTime(ticks);
                _trialReset = resets;
            }
            // Cleared on every call, so a key that is no longer confirmed drops registration at
            // the next detection.
            _registered = false;
            // A stored key counts only when the registration service confirms it for this edition.
            if (trial.Length > 2 && trial[2] != "")
            {
                // An unreachable service, or any result other than this edition's product number,
                // leaves the user unregistered.
                try { _registered = new WSRegistrationClient().WhatAmI(trial[2]) == (int)_productType; }
                catch { }
            }
        }

        private bool AccountCurrent()
        {
            // A trial started at time T ends at T plus _trialPeriod days: with a period of 30, a
            // start 29 days ago still passes and one 30 days ago does not. Registered users skip
            // the date test.
            if (_registered || DateTime.Now < _trialDate.AddDays(_trialPeriod)) return true;
            (Form.ActiveForm ?? this).ShowMessageBox("Your " + _trialPeriod + "-day trial of Fluency has ended." + NL + NL +
                "Please register Fluency (Help > Register) to continue translating.", "Trial Expired",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }

        /// <summary>
        /// Restarts the trial once, with a reset code that the registration service accepts.
        /// </summary>
        private void ResetTrial()
        {
            // _trialReset counts resets; any value above zero means the single allowed reset has
            // been used.
            if (_trialReset > 0)
            {
                ShowMessageBox("The trial period has already been reset once.", "Reset Trial", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Cancelling the input box returns an empty string, which ends the reset at the next
            // check.
            string code = Microsoft.VisualBasic.Interaction.InputBox("Please enter the trial reset code from Larkspur Software:", "Reset Trial", "", -1, -1).Trim();
            if (code == "") return;
            bool accepted = false;
            // Only a SUCCESS result accepts the code; a service error counts as not accepted.
            try { accepted = new WSRegistrationClient().WhatAmI(code) == (int)FluencyEnums.WSRegistrationResultE.SUCCESS; }
            catch { }
            if (!accepted)
            {
                ShowMessageBox("The reset code was not accepted.", "Reset Trial", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The counter and start date change in memory and are then written together. The
            // stored key is read back first so that a registration key survives the rewrite.
            _trialReset++;
            _trialDate = DateTime.Now;
            string[] trial = ReadTrialFile();
            WriteTrialFile(trial.Length > 2 ? trial[2] : "");
        }

        #endregion

        #region Recent files, backup, remote

        private void PopulateRecent()
        {
            // Rebuilt from scratch each time, so the menu always mirrors _recentDocs in order,
            // with each path as an item's text.
            recentFilesToolStripMenuItem.DropDownItems.Clear();
            foreach (string doc in _recentDocs)
                recentFilesToolStripMenuItem.DropDownItems.Add(doc, null, recentFIleItem_Click);
            // An empty list disables the menu instead of showing an empty drop-down.
            recentFilesToolStripMenuItem.Enabled = _recentDocs.Count > 0;
        }

        // A file handed over by another start opens like a Recent Files entry (source, .ftf or .fpf), once an opening (from its
        // dialogs to the parse), the preview's render, the text analysis of the current document and a shown dialog of the program have finished.
        private void OpenFileArgs(string path)
        {
            if (_loadingDocument || initializeTranPreviewbackgroundWorker.IsBusy || parseTextBackgroundWorker.IsBusy || Application.OpenForms.Cast<System.Windows.Forms.Form>().Any(f => f.Modal && f.Visible))
            {
                // Retries every 500 ms: each wait makes a one-shot Timer that disposes itself on
                // its first tick and calls OpenFileArgs again, which either opens the file or
                // schedules another wait.
                Timer wait = new Timer { Interval = 500 };
                wait.Tick += delegate { wait.Dispose(); OpenFileArgs(path); };
                wait.Start();
                return;
            }
            // Opens through the Recent Files handler, passing the path itself as the sender.
            recentFIleItem_Click(path, EventArgs.Empty);
        }

        private bool CheckForBackupFile()
        {
            // True while _backupFilename exists on disk.
            return File.Exists(_backupFilename);
        }

        private void CheckRestoreBackup()
        {
            // Either answer resolves the backup: Yes loads it through LoadBackup, and No removes
            // it through DeleteBackupFile.
            if (ShowMessageBox("Fluency did not close normally last time." + NL + NL + "Do you want to restore your last session?",
                "Restore Session", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                LoadBackup();
            else
                DeleteBackupFile();
        }

        #endregion
    }
}
