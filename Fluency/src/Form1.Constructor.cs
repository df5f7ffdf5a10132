/*
 * Builds and starts the main window. The constructor first gives every field its default, then
 * claims the shared `_instance` slot. It then runs the start-up steps in a fixed order while a
 * splash form is shown, sets the window title from the licence state, and closes the splash. After
 * that it offers a backup restore, reads the command line and may open the welcome center. Later
 * steps read state that earlier ones set, such as `_curDoc`, `_registered` and the database paths.
 * Any exception during start-up goes to an error dialog that can send a report or exit, and then
 * `_crashed` is set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Runtime.InteropServices;
using System.Data.Common;
using System.Windows.Forms;
using System.Deployment.Application;
using System.Web.Services;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Diagnostics;
using System.ComponentModel;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.IO;
using System.Text.RegularExpressions;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Reflection;
using System.Media;
using System.Security.Principal;
using System.Speech.Synthesis;
using System.Speech.AudioFormat;

using FluencyCore;
using Fluency.Properties;
using static Fluency.Utilities;

namespace Fluency
{
    public partial class Form1 : Form, IDualDocSerchable
    {
        
        private Form1()
        {
            // Both database paths start in the `DB` folder beside the executable. `DatabaseCheck`
            // later asks the user to locate either file if it is missing there.
            _tmDBLocation = Path.GetDirectoryName(Application.ExecutablePath) + @"\DB\FluencyTM.db";
            _termDBLocation = Path.GetDirectoryName(Application.ExecutablePath) + @"\DB\FluencyTerm.sdf";
            shownTermError = false;
            _product = Products.ProductIdE.FluencyLite;
            _Project = new Project();
            _Documents = new DocumentList();
            _currDirectory = Path.GetDirectoryName(Application.ExecutablePath);
            // `GetDirectoryName` drops the last segment of the per-user local app data path, so
            // this is the folder one level above it.
            _appDirectory = Path.GetDirectoryName(Application.LocalUserAppDataPath);
            // Twelve slots, one for each tab heading that `CreateTabs` fills in at indexes 0 to
            // 11.
            RTabTemp = new string[12];
            _firstTime = false;
            _translated = Color.Black;
            _untranslated = Color.Black;
            _matched = Color.Black;
            _fuzzyMatched = Color.Black;
            _showTips = true;
            _showWelcome = true;
            _SrcLang = "Select a language";
            _TarLang = "Select a language";
            _SrcLocale = "Select a locale";
            _TarLocale = "Select a locale";
            _tempFilename = "";
            _creationID = "";
            _cores = 1;
            _os = "";
            _totalRam = 0;
            _runsWithoutBackup = 0;
            _trialDate = new DateTime(1942, 1, 1);
            _trialFile = "nFQ7dCAmQtVBMDFhM1T8gA==";
            gotGroup = false;
            isNoteShape = false;
            tmWheelSearchBackgroundWorker = new BackgroundWorker();
            wordWheelSearchBackgroundWorker = new BackgroundWorker();
            _crashed = false;
            // Matches a run of one or more characters that are neither digits nor the listed
            // punctuation. Letters, spaces and most scripts fall inside a match.
            nonAlpha = new Regex("[^0-9-\\+=\\!@#\\$\\.\\\"'%\\^&\\*”,\\(\\)\\|\\\\\\]\\[\\{\\}:;><\\?/#\\$。]+");
            // Matches a single ASCII letter, digit or space. Accented letters and other scripts do
            // not match.
            _alphaNum = new Regex(@"[a-zA-Z0-9 ]");
            _ldStatus = new LoadStatus("", "");
            _docSettingsDialog = false;
            _docSettingsResult = DialogResult.Cancel;
            _addToProject = false;
            _wordTitration = false;
            dontTranslateRed = false;
            _useSpellCheck = true;
            firstTwoLetters = true;
            useFirstSpeelCheckSuggestion = true;
            useAutoCorrect = true;
            dontTranslateColor = Color.White;
            _useStandardMT = false;
            _prePopTemp = 0;
            useExcelSegmentation = false;
            _docSettings = null;

            // Sentence break markers: period, quote, bar and CJK stop combinations, plus bare
            // newline and tab, and a worksheet marker. Any one of them ends a segment.
            _sentBreak = new string[] { ". ", ". ", ".\n", "|\n", "| ", ".” ", ".\" ", ".” ", ".\" ", ".#",
                 "?” ", "!” ", "?\" ", "!\" ", "! ", "!\n", "? ", "?\n", "。”", "。\"", "。\n",
                 "。", "！", "\n", "\t", ".\u00A0", ".)", "***-Worksheet-***" };
            // An empty exception list: no break marker is exempted until configuration supplies
            // one.
            _sentExcept = new string[0];
            nonWordChar = new Regex(@"\W");
            SuccessfulStart = false;
            recentDocsWarned = false;
            _xmlRegex = new List<Regex>();
            _mtMode = FluencyEnums.MTChoice.BING;
            PostMTOptions = new MTProcessOptionTable(false);

            SimpleE_orientation = null;
            SimpleE_sourceHid = null;
            SimpleE_windowLocation = null;
            SimpleE_windowSize = null;
            SimpleE_windowState = null;
            // Matches a named or numbered character entity of 2 to 9 alphanumerics. For example,
            // `&amp;` and `&nbsp;` match, while `&a;` (one character) and `&#x20;` (contains `#`)
            // do not.
            _findEntity = new Regex("&[0-9A-Za-z]{2,9};");

            _recentDocs = new List<string>();
            // A semicolon-separated wildcard list in the form a file dialog filter expects,
            // covering every document type the editor opens.
            _supportedFormats = "*.doc;*.odt;*.docx;*.hxmp;*.one;*.pdf;*.rtf;*.txt;*.html;*.htm;" +
                "*.inx;*.mif;*.ppt;*.pps;*.pptx;*.ppsx;*.xml;" +
                "*.xls;*.xlsx;*.xlsm;*.ttx;*.pub;*.pubx;" +
                "*.xliff;*.xlf;*.sdlxliff;*.idml;" +
                "*.resx;*.rc;*.properties;*.txml;*.xlr;" +
                "*.hxmp;*.ftf;*.ftfx;*.fpf;*.po;*.pot";

            fnoteCommandCalled = false;
            _loadingProject = false;
            projectImportEx = null;
            projectImportXML = null;
            _useLanguageExtension = true;
            _loadingDocument = false;
            TermFont = null;
            _backupFailure = 0;
            _commonDomains = new List<string>();
            _commonClients = new List<string>();
            _commonProjects = new List<string>();
            _undocked = new Form();
            _windUndock = false;
            _editSource = false;
            _autoText = new List<StringPair>();
            _eMailAddress = "";
            _loading = false;
            _imeMode = FluencyEnums.IMEMode.OFF;

            // The backup file lives in a subfolder of the user's Personal folder.
            // `InitializeConfig` creates that subfolder if it is absent.
            _backupFilename = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.Personal),
                @"Fluency2011\fluencybackup.tmp");
            _saveDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            ConfigLoaded = false;

            _chatName = "Unknown";
            _chatRoom = "all";
            _isCollaborationMaster = false;
            _collabMessages = new List<Collaboration>();
            _request = new Collaboration();
            _collaborationID = 0;
        

            Transcription_orientation = null;
            Transcription_windowSize = null;
            Transcription_windowLocation = null;
            Transcription_windowState = null;
            
            _biMTFound = false;

            _isSource = true;

            _pdfImageQuality = 100;
            _pdfTimeout = 120;
            _pdfConnectHyphenated = false;
            _pdfRemoveHiddenText = true;
            _pdfMergeParagraphs = true;
            _pdfExtractText = true;
            _pdfMergeTextBox = true;
            _pdfExtractImage = true;
            _pdfExtractHyperlink = false;
            _pdfDetectHeader = false;
            _pdfShrinkFonts = false;
            _pdfAdjustSpacing = false;
            _pdfAdjustFont = false;
            _pdfDocType = FluencyEnums.PDFDocumentType.SINGLE_COLUMN;
            _pdfConversionMethod = FluencyEnums.PDFConversionMethod.DEFAULT;

            _registered = false;
            _trialPeriod = 15;
            _trialReset = 0;
            _oldPane = 0;
            _currPane = 0;
            _useMT = true;
            _disableInternet = false;
            _curFocus = 0;
            _lockURLs = true;
            _copyResourceClipboard = false;

            _allowWebBrowserAuthentication = false;
            _kwickSearch = new KwickSearch();
            // Matches runs of digits and the listed symbols, including underscore. For "abc 12.5",
            // the only match is "12.5", because the space is not in the class.
            _MatchNumbersandTags = new Regex(@"[0-9-\+=\!@#\$\.\""'%\^&\*”,\(\)\|\\\]\[\{\}:;><\?/#\$。_]+", RegexOptions.Compiled);
            // The complement of the pattern above. For "abc 12.5", it matches "abc " (letters and
            // the space), leaving "12.5" unmatched.
            _NoNumbersOrTags = new Regex(@"[^0-9-\+=\!@#\$\.\""'%\^&\*”,\(\)\|\\\]\[\{\}:;><\?/#\$。_]+", RegexOptions.Compiled);
            _backupTime = 0;
            _terminologyTime = 0;

            _timerMode = false;
            pgSettings = new PageSettings();
            _backupSetting = 120;
            _languageDetect = null;
            _chkUpdates = true;

            _postProcess = false;
            _shutDown = false;
            _installPatch = false;
            _deleteConfig = false;

            _enforceNumbers = false;
            _convertNumbers = true;
            _enforcePunctuation = false;
            _backedUp = false;
            _convertDates = true;
            _dateFormat = FluencyEnums.DateFormat.US;

            _repetitionColor = Color.Purple;
            // Finds RTF language keywords: a backslash, `lang`, then one or more digits, as in
            // `\lang12`.
            _langCode = new Regex(@"\\lang[0-9]+");

            _renderingPreview = false;
            _mergeSplitDuringRender = false;
            _useSourceInTarget = false;

            _targetInitBefore = 0;
            _targetInitAfter = 0;
            _targetInitText = "";
            _parseWordCount = 6;
            _decision = false;
            _terminologyTable = new DataTable("TerminologyTable");
            _termsToTrack = new List<string>();
            _useFluencyTerminology = true;
            _usePersonalTerminology = true;
            _trackedTermCaseSensitive = false;
            _enforceTrackedTerms = false;
            _enforcePersonalTerminology = false;
            _highlightTerminology = true;
            _suggestTerms = true;
            _replaceSuggestTerms = false;
            _replaceAutoText = false;
            _wheelSuggest = new List<StringPair>();

            _enterpriseSettings = new Enterprise();
            _productType = Products.FluencyTypeIdE.INDIVIDUAL;
            _langList = new List<string>();

            // Forwards to the shared `Unquoter` so that callers can hold it as a delegate field.
            Unquoter = delegate(string item)
            {
                return FluencyUtilities.GlobalClass.Unquoter(item);
            };
            _keyCompare = "ABCDEFGHIJKLMNOPQRSTUVWXYZ`D1D2D3D4D5D6D7D8D9D0-=[]\\;\',./";

            _globalTime = System.DateTime.Now;
            _placeables = new List<string>();
            _placeablePos = 0;
            _copyNumbers = true;
            _useMicrosoftSpCk = false;
            _enableHoverOverLookup = true;
            _hoverString = "";
            _keyCuts = new SCuts();
            _mouseCharPosition = 0;
            _targetPosition = -1;
            _selection = null;
            _lastCell = null;
            _setByDoubleClick = false;
            _justSetLastCell = false;
            _autoExpandDash = true;
            _promptUpdateSegments = true;
            _accessibilityMode = false;
            _rep = null;
            _scanTMs = true;
            _targetConcordance = false;
            _useAutoTM = true;
            _charLookback = 10;
            _cleanCodes = false;
            _foundTMfromScan = false;
            _shareMyTMs = true;
            _saveTUsImmediately = true;
            _enforceTMs = false;
            _autoCopySource = false;

            _tmPrePopPercent = 90;
            _tmSearchMaxResult = 10;

            _tmMatchHigh = Color.Green;
            _tmMatchMedium = Color.Orange;
            _tmMatchLow = Color.Salmon;
            _tmHighlightHigh = Color.LightGreen;
            _tmHighlightMedium = Color.Yellow;
            _tmHighlightLow = Color.Salmon;
            TMFont = null;

            ColorMode = 1;
            WindowMode = 1;

            _curFont = new Font("Times New Roman", 10, FontStyle.Regular);

            _tpPreviousState = true;

            _curBackColor = Color.White;
            _symbolButtonsSymbols = DEFAULT_SYMBOL_BUTTONS;
            // The button array is sized from the default symbol set, so it has one slot per
            // default symbol. A configured set of a different length does not resize it here.
            btnSymbolButtons = new ToolStripButton[DEFAULT_SYMBOL_BUTTONS.Length];

            _displayEmptyTerms = true;
            _daggerColor = Color.LightGray;
            _reorderTerms = false;
            // The enum value is used as an array index, so `LyncColors.Orange` must convert to a
            // valid index into `_colorsCurrentSentence`, or the next line throws.
            _colorIndexCurrentSentence = (int)LyncColors.Orange;
            _currentSentenceColor = _colorsCurrentSentence[_colorIndexCurrentSentence];

            // Only the first `Form1` built takes the shared slot; a later one never replaces it.
            // It must be set before the start-up steps, because their error dialogs fall back to
            // `_instance` when no form is active.
            if (_instance != this) if (_instance == null) _instance = this;
            try
            {
                // The order below matters. `ConstructData` sets `_curDoc`, which
                // `InitializeControls` indexes with. `InitializeConfig` runs before
                // `DatabaseCheck` and `DetectRegistered`. The title needs `_registered`, which
                // `DetectRegistered` decides.
                InitializeComponent();

                // WHY do I have to do this manually?
                FixComponents();

                // Workers are only wired to their handlers here; none is started.
                InitBackgroundThreads();

                InitOtherEventHandlers();

                // May show a blocking dialog before the splash appears; start-up continues after
                // it is closed.
                CheckNetVersion();

                // The splash screen shows on this thread while the slow start-up steps below run: a
                // message pump of its own on a second thread (SplashScreen) painted beside them, which
                // under Mono now and then crashed the start inside libgdiplus. A failure to show the
                // splash is ignored, because the splash is optional.
                try { _splash = new Splash(); _splash.Show(); _splash.Refresh(); } catch { }

                // Must run exactly once, after `_trialFile` has its initial value above, because
                // it replaces that field with the converted value.
                InitializeS();
                CheckComputerSystem();
                InitializeLanguages();
                InitRemote();
                GlobalView();
                // we need to position the top level window somehow, shove it way off screen while we move it back
                DesktopLocation = new Point(-100, -100);

                ConstructData();
                CreateTabs();
                InitializeControls();
                InitializeConfig();
                DatabaseCheck();
                DetectRegistered();
                // The title names the program, the edition the licence gives (the trial runs as FluencyLite) and the version.
                var version = Assembly.GetExecutingAssembly().GetName().Version;
                string title = Application.ProductName + " " + (_registered ? _productType.ToString() : _product.ToString()) + " v";
                _formTextShort = title + version.ToString(2);
                _formTextLong = Text = title + version;
                PopulateRecent();
                try
                {
                    // If the splash could not be created, `_splash` is null here. The resulting
                    // exception is written to the console and start-up carries on.
                    _splash.Close();
                }
                catch (Exception exe)
                {
                    Console.WriteLine(exe.ToString());
                }

                // Runs after the splash is gone, so any restore prompt is not hidden behind it.
                InitializeBackup();
                LoadArgsShowWelcome();
                Activate();

                LoadTaskBarData();
                Opacity = 1;    // Done this way to work around a paint bug.
            }
            catch (Exception e)
            {
                // `d` stays `Cancel` for the font error path, which only shows a message. The
                // out-of-memory dialog offers only OK. Only the general error dialog can return
                // Yes, which sends a report.
                DialogResult d = DialogResult.Cancel;
                try
                {
                    // Out of memory is tested first, since building the full error dialog may
                    // itself need memory.
                    if (e is OutOfMemoryException)
                        d = SystemOutOfMemoryDialog("Insufficient Memory");
                    else if (e.Message.Contains("support style 'Regular"))
                        (Form.ActiveForm ?? this).ShowMessageBox(@"One of your computer's fonts appears to be corrupted." + NL + NL +
                            "The problem font should be the error below:" + NL + NL +
                            e.Message,
                            "Font Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        d = ShowThreadExceptionDialog("Fluency Error", _disableInternet, _currDirectory);
                }

                catch
                {
                    // Reached when showing the first dialog itself threw. The `finally` closes
                    // every window and exits even if this last message box also fails.
                    try
                    {
                        (Form.ActiveForm ?? this).ShowMessageBox("Fatal Fluency Error" + NL + "Fluency will now close",
                            "Fatal Fluency Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    finally
                    {
                        CloseAllWindows();
                        Application.Exit();
                    }
                }
                // The report joins the stack trace, message, program version, edition and OS
                // string into one line of text.
                if (d == DialogResult.Yes)
                {
                    // Exit the program.
                    string report =
                        e.StackTrace + e.Message + "\n" + Application.ProductVersion.ToString() +
                        " " + _product.ToString() + " OS:" + _os;
                    SendErrorReport(report, true);
                }

                if (d == DialogResult.Abort)
                {
                    CloseAllWindows();
                    Application.Exit();
                }

                // Set on every caught start-up failure, including after a report has been sent, so
                // later code can tell the window did not finish starting.
                _crashed = true;
            }
            finally { if (_splash != null && !_splash.IsDisposed) _splash.Invoke(new MethodInvoker(_splash.Close)); }
        }

        private void FixComponents()
        {
            // Shrinks each panel whose bottom would fall below its parent's client area, leaving a
            // one-pixel gap. For example, with parent height 300, top 50 and height 280, the
            // bottom would be 330, so the height becomes 300 − 50 − 1 = 249. Panels that already
            // fit are left unchanged.
            foreach (Panel p in new ObjectSet<Panel>(new Panel[] { panelDGVFirst2, panelDGVSecond2, panelDGVThird2, panelrtbTMBox }))
            {
                if (p.Top + p.Height > p.Parent.Height)
                    p.Height = p.Parent.Height - p.Top - 1;
            }
        }

        private void InitBackgroundThreads()
        {
            // The two quick workers share one set of handlers, and the two long workers share the
            // second set. The handlers therefore have to tell apart which worker called them, for
            // example through the sender.
            _searchTMQuickOne = new BackgroundWorker();
            _searchTMQuickOne.DoWork += findTMbackgroundWorker_DoWork;
            _searchTMQuickOne.ProgressChanged += findTMbackgroundWorker_ProgressChanged;
            _searchTMQuickOne.RunWorkerCompleted += findTMbackgroundWorker_RunWorkerCompleted;
            _searchTMQuickOne.WorkerReportsProgress = true;
            _searchTMQuickOne.WorkerSupportsCancellation = true;

            _searchTMQuickTwo = new BackgroundWorker();
            _searchTMQuickTwo.DoWork += findTMbackgroundWorker_DoWork;
            _searchTMQuickTwo.ProgressChanged += findTMbackgroundWorker_ProgressChanged;
            _searchTMQuickTwo.RunWorkerCompleted += findTMbackgroundWorker_RunWorkerCompleted;
            _searchTMQuickTwo.WorkerReportsProgress = true;
            _searchTMQuickTwo.WorkerSupportsCancellation = true;

            _searchTMLongOne = new BackgroundWorker();
            _searchTMLongOne.DoWork += findTMbackgroundWorker2_DoWork;
            _searchTMLongOne.ProgressChanged += findTMbackgroundWorker2_ProgressChanged;
            _searchTMLongOne.RunWorkerCompleted += findTMbackgroundWorker2_RunWorkerCompleted;
            _searchTMLongOne.WorkerReportsProgress = true;
            _searchTMLongOne.WorkerSupportsCancellation = true;

            _searchTMLongTwo = new BackgroundWorker();
            _searchTMLongTwo.DoWork += findTMbackgroundWorker2_DoWork;
            _searchTMLongTwo.ProgressChanged += findTMbackgroundWorker2_ProgressChanged;
            _searchTMLongTwo.RunWorkerCompleted += findTMbackgroundWorker2_RunWorkerCompleted;
            _searchTMLongTwo.WorkerReportsProgress = true;
            _searchTMLongTwo.WorkerSupportsCancellation = true;

            // Of the two wheel workers, only the TM wheel worker is set to accept cancellation.
            // Neither wheel worker reports progress.
            tmWheelSearchBackgroundWorker.DoWork += wheelSearch_DoWork;
            tmWheelSearchBackgroundWorker.RunWorkerCompleted += wheelSearch_RunWorkerCompleted;

            wordWheelSearchBackgroundWorker.DoWork += TermWheelSearch_DoWork;
            wordWheelSearchBackgroundWorker.RunWorkerCompleted += TermWheelSearch_RunWorkerCompleted;
            tmWheelSearchBackgroundWorker.WorkerSupportsCancellation = true;
        }

        private void InitOtherEventHandlers()
        {
            try
            {
                // A failure to initialise the late-binding factory is ignored, and the remaining
                // handlers are still wired.
                LateBindingApi.Core.Factory.Initialize();
            }
            catch { }
            webBrowserGoogle.Navigated += webBrowserGoogle_Navigated;
            webBrowserOnlineDict.Navigated += webBrowserOnlineDict_Navigated;

            _undocked.FormClosing += _undocked_FormClosing;
            _undocked.SizeChanged += ResPane_SizeChanged;

            // Embed our Icon
            _undocked.Icon = this.Icon;
            WrtbSource.AllowDrop = true;
            // Drops on the source editor are routed to `Form1_DragEnter`.
            WrtbSource.DragDrop += Form1_DragEnter;

            // All three result grids share the same click and double-click handlers, which must
            // work out which grid raised the event.
            dgvFirst2.CellContentDoubleClick += dgvFirstSecondThird_CellContentDoubleClick;
            dgvSecond2.CellContentDoubleClick += dgvFirstSecondThird_CellContentDoubleClick;
            dgvThird2.CellContentDoubleClick += dgvFirstSecondThird_CellContentDoubleClick;
            dgvFirst2.CellContentClick += dgvFirstSecondThird_CellContentClick;
            dgvSecond2.CellContentClick += dgvFirstSecondThird_CellContentClick;
            dgvThird2.CellContentClick += dgvFirstSecondThird_CellContentClick;
            toolStripSymbols.VisibleChanged += toolStripSymbols_VisibleChanged;
        }

        private void CheckNetVersion()
        {
            // for this specific revision, normal checks don't catch this. add a hard check that prevents a crash
            string fxVer = Environment.Version.ToString();
            // Compared as exact strings against `Environment.Version`. Any listed runtime version
            // shows the `NetError` dialog modally, and start-up then continues.
            List<string> bad = new List<string>(new string[] { "2.0.40607.16","8.0.40607.16", "2.0.50215.44","8.0.50215.44","2.0.50727.42","8.0.50727.42","2.0.50727.1433","8.0.50727.1433" });
            if (bad.Contains(fxVer))
            {
                NetError ne = new NetError();
                ne.ShowDialog(this);
            }
        }

        private void SplashScreen()
        {
            // This splash path runs its own event loop with `DoEvents`. The loop continues while
            // the splash is visible, the form is not disposed and `Program.mainThread` is alive.
            _splash = new Splash();
            int slept = 0;
            while (slept < 20 && _splash == null)
            {
                Thread.Sleep(100);
                slept++;
            }
            if (_splash != null)
            {
                _splash.Show();
                try
                {
                    while (_splash.Visible && !this.IsDisposed && Program.mainThread.IsAlive)
                        Application.DoEvents();
                }
                catch (System.Threading.ThreadAbortException)
                {
                    _splash.Close();
                    _splash.Dispose();
                }
            }
        }

        private void InitializeS()
        {
            // Passes the stored value through `Dp` and keeps the result. Code that reads
            // `_trialFile` after this sees the result, not the literal from the constructor.
            Int32x d = new Int32x();
            _trialFile = d.Dp(_trialFile);
        }

        private void ConstructData()
        {
            // Starts with a single blank document at index 0, which `InitializeControls` relies on
            // when it indexes `_Documents[_curDoc]`.
            Document doc = new Document();
            _Documents.Add(doc);
            _curDoc = 0;
            TranslationTimer();

            _googleAppend = "";
        }

        private void CreateTabs()
        {
            RTabs = new List<TabPage>();
            OrderedTabList = new List<TabPage>();

            // `RTabs` and `OrderedTabList` are separate lists that start with the same pages in
            // designer order.
            foreach (TabPage p in tabControlRes.TabPages)
            {
                RTabs.Add(p);
                OrderedTabList.Add(p); // WARNING: These should not point to the same underliying pool of memory
            }
            // A `ReadOnlyCollection` wraps `RTabs` rather than copying it, so `MasterTabList`
            // reflects any change made to `RTabs`.
            MasterTabList = new ReadOnlyCollection<TabPage>(RTabs);
            InitMTabIndex();

            RTabTemp[0] = "Extended Glossary";
            RTabTemp[1] = "Term Definition";
            RTabTemp[2] = "Misc";
            RTabTemp[3] = "Concordance Search";
            RTabTemp[4] = "Google";
            RTabTemp[5] = "Online Dictionary";
            RTabTemp[6] = "My URL1";
            RTabTemp[7] = "My URL2";
            RTabTemp[8] = "My URL3";
            RTabTemp[9] = "My URL4";
            RTabTemp[10] = "Gooogle Translate";
            RTabTemp[11] = "Collaboration";

            InitTabHeadings();
            tabGoogle.Text = "Google";
            tabOnline.Text = "Web";
            // Both browser tabs start on the same page, and the address boxes are set to match
            // what was navigated.
            webBrowserGoogle.Navigate("http://www.google.com");
            webBrowserOnlineDict.Navigate("http://www.google.com");
            urlGoogle.Text = "http://www.google.com";
            urlOnline.Text = "http://www.google.com";
        }

        private void InitializeControls()
        {
            _fluencyTTS = new TTS(-2, "");

            WrtbSCTarget.Command = 710;
            WrtbTargetPreview.Command = 710;

            InitializeSymbolButtons(); // to be called on settings change

            // Guards the indexing below. If the list were empty, `_Documents[_curDoc]` would
            // throw, so one blank document is added first.
            if (_Documents.Count < 1) _Documents.Add(new Document());
            // Whatever document sits at `_curDoc` is replaced with a fresh one and its segments
            // are cleared. The editors, grids and text boxes below are then emptied to match this
            // blank state.
            _Documents[_curDoc] = new Document();
            _Documents[_curDoc].Segments.ClearEx();
            WrtbSource.Clear();
            WrtbTargetPreview.Clear();
            DisableUndo();
            _segmentsChangedDuringRender = new List<int>();

            // Statistics start at zero counts with a zero elapsed time.
            SetStatsStatus(true, 0, 0, 0, 0, 0, 0, "00:00:00");

            dgvGloss.Rows.Clear();
            rtbPhraseTM.Text = "";
            txtPinyin.Text = "";
            rtbTMBox.Text = "";
            txtFirst1.Text = "";
            dgvFirst2.Rows.Clear();

            txtSecond1.Text = "";
            dgvSecond2.Rows.Clear();

            txtThird1.Text = "";
            dgvThird2.Rows.Clear();

            _urlList = new URLProfile();
            _urlList.AddProfile();

            // global buffer
            _endChars = new List<char>();
            // Characters treated as word boundaries. Listing a character twice has no extra effect
            // on membership checks.
            _endChars.AddRange(new char[] { ' ', '\"', '(', ')', '{', '}', ';',
						':', '[', ']', '!', '@', '$', '#', '$', '%', '^', '&', '*', '+', '=',
						'|', ',', '.', ',', '\n', '”', '.', '。', '\t', '?', '¿', '¡',
						'\\', '/', '-', '\r', '—', '–'});


            _hardwareID = SystemInfo.HardwareID;

            WrtbSource.TerSetFlags5(true, 0x2000000);
            WrtbTargetPreview.TerSetFlags5(true, 0x2000000);

            MT.mainForm = this;
        }

        private void InitializeConfig()
        {
            ConfigFile configFile = new ConfigFile();

            // Creates the settings folder under Personal before any config is read or written, so
            // `SaveConfig` on first run has somewhere to write.
            if (!Directory.Exists(Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.Personal),
                "Fluency2011")))
                Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.Personal),
                "Fluency2011"));

            // With a config file present, the settings are simply loaded. Without one, this is
            // treated as the first run.
            if (configFile.CheckConfigFile())
            {
                LoadConfig();
            }
            else
            {
                _firstTime = true;
                // On the first run, defaults are loaded, marked as loaded and saved straight away,
                // so the next start finds a config file. The trial is then begun.
                LoadConfig(); // no fluency2011.cfg: only the web and server settings files are read
                ConfigLoaded = true;
                SaveConfig();
                SetTrial();
                // The RAM warning appears only on the first run, and only when `_totalRam` is
                // below 775. The program still starts either way.
                if (_totalRam < 775)
                {
                    (Form.ActiveForm ?? this).ShowMessageBox(@"Your system does not appear to have the minimum" + NL +
                        "required amount of RAM to run this program." + NL + NL +
                        "You may still use Fluency, but some features" + NL +
                        "will be limited.", "Warning", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
            }

            if (_enterpriseSettings._tmAndTermServer)
            {
                try
                {
                    // If the server cannot be built from the enterprise settings, `_fsRes` is left
                    // as it was and the user is told where to enter them.
                    _fsRes = new FluencyServer(_enterpriseSettings, _registered);
                }
                catch
                {
                    (Form.ActiveForm ?? _instance).ShowMessageBox("Please provide Enterprise settings in Tools > Preferences > Enterprise Settings.");
                }
            }
        }
        /// <summary>
        /// Handles the case where the Fluency TM or Term Databases have been moved to a differnt folder.
        /// </summary>
        private void DatabaseCheck()
        {
            // Terminology
            if (!File.Exists(_termDBLocation))
            {
                // If the user cancels this dialog, the path keeps its default value, and the TM
                // connection test below still runs.
                OpenFileDialog openTermDlg = new OpenFileDialog();
                openTermDlg.CheckFileExists = true;
                openTermDlg.DefaultExt = "sdf";
                openTermDlg.FileName = "FluencyTerm.sdf";
                openTermDlg.Filter = "FluencyTerm.sdf| *.sdf";
                openTermDlg.InitialDirectory = Path.Combine(_currDirectory, "DB");
                openTermDlg.Title = "Locate Terminology Database";
                if (openTermDlg.ShowDialog() == DialogResult.OK)
                {
                    _termDBLocation = openTermDlg.FileName;
                }
            }

            // Translation Memory
            if (!File.Exists(_tmDBLocation))
            {
                OpenFileDialog openTMdlg = new OpenFileDialog();
                openTMdlg.CheckFileExists = true;
                openTMdlg.DefaultExt = "db";
                openTMdlg.FileName = "FluencyTM.db";
                openTMdlg.Filter = "FluencyTM.db| *.db";
                openTMdlg.InitialDirectory = Path.Combine(_currDirectory, "DB");
                openTMdlg.Title = "Locate Translation Memory Database";
                if (openTMdlg.ShowDialog() == DialogResult.OK)
                {
                    _tmDBLocation = openTMdlg.FileName;
                }
            }

            // test connection
            try
            {
                // The connection is kept open in `_tmCon` for later use. If opening fails, an
                // error is shown and start-up continues without an open connection.
                _tmCon = GetTMConLite();
                _tmCon.Open();
            }
            catch
            {
                (Form.ActiveForm ?? _instance).ShowMessageBox("Fluency is unable to access the Translation Memory" + NL +
                    "database. Please contact support@larkspur.example.", "Database Access Error", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        private void InitializeBackup()
        {
            // A backup left from an earlier session leads to a restore offer. Otherwise the count
            // of runs without a backup goes up, and `ShowWelcome` reads that count.
            if (CheckForBackupFile())
            {
                CheckRestoreBackup();
            }
            else
            {
                _runsWithoutBackup++;
            }
        }

        private void LoadArgsShowWelcome()
        {
            bool fileLoaded = false;

            // Check for command line arguments and load the file.
            string[] args = Environment.GetCommandLineArgs();
            // `args[0]` is the executable path, so the first user argument is at index 1 and any
            // further ones are ignored. For example, "Fluency.exe C:\a.docx" stores "C:\a.docx" in
            // `_tempFilename` and skips the welcome center. The file is only recorded here, not
            // opened.
            if (args != null && args.Length > 1)
            {
                fileLoaded = true;
                _tempFilename = args[1];
                _postProcess = false;
            }
            // If no file loaded, show the welcome form.
            if (!fileLoaded)
            {
                ShowWelcome();
            }
        }

        private void ShowWelcome()
        {
            // The welcome center needs three things: the option is on, the source editor is empty,
            // and fewer than 9 runs have passed without a backup. For example, a count of 9
            // suppresses it.
            if (_showWelcome && WrtbSource.IsTextEmpty && _runsWithoutBackup < 9)
            {
                // The main form is shown first so it can own the welcome center, which then stays
                // above it.
                Show();
                _welCen = new WelcomeCenter(this);
                _welCen.Show(this);
            }
        }

        private static DialogResult SystemOutOfMemoryDialog(string title)
        {
            string simpleError = "Your system does not appear to have enough memory (RAM)" + NL +
                "to complete this operation";
            // Offers only an OK button, so the constructor's Yes and Abort checks never match this
            // result.
            return MessageBox.Show(simpleError, title, MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }

        private static DialogResult ShowThreadExceptionDialog(string title, bool internetDisabled, string directory)
        {
            string simpleError = "";
            // With internet use disabled, the text points to the local error log in `directory`.
            // Otherwise it asks whether a report may be sent.
            if (internetDisabled)
            {
                simpleError = "Oops, looks like an error occurred." + NL + NL +
                    "Fluency has saved an error log in " + directory + @"\FluencyError.log";
            }
            else
            {
                simpleError = "Oops, looks like an error occurred." + NL + NL +
                    "May Fluency send a report to Larkspur Software for further analysis?" + NL +
                    "None of your personal information would be included." + NL + NL +
                    "If you would like help with this error, please email" + NL +
                    "support@larkspur.example";
            }
            // Yes/No buttons; in the constructor, a Yes answer sends the error report.
            return (Form.ActiveForm ?? _instance).ShowMessageBox(simpleError, title,
                MessageBoxButtons.YesNo, MessageBoxIcon.Error);        
        }
    }
}
