/*
 * Holds the shared state of the main window's partial class Form1: constants, startup and
 * preference values, the WinForms controls of its menus, tool strips, split panes, resource tabs
 * and status bars, and the background workers, threads and TCP streams used by the rest of the
 * class. The only logic here is field initializers, which run before any constructor body, so the
 * lists, regexes, language detector and Unquoter set inline exist before construction code reads
 * them. The nested RemoteAction and ShellAddToRecentDocsFlags enums and a few shell32 and user32
 * entry points are declared for use elsewhere in the class. The Orientation alias among the usings
 * takes precedence over any same-named type from the imported namespaces, and the using static
 * lines let the class call static members of Utilities, FluencyEnums, Preferences, ExcelImport and
 * TranslationMemory without a class prefix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Speech.Synthesis;
using System.Runtime.ConstrainedExecution;
using System.Net.NetworkInformation;
using System.Net;
using System.Net.Sockets;
using System.Speech.Recognition;
using System.Media;
using static Fluency.Utilities;
using BCL.EasyConverterLib;
using WSTLib;
using WSLanguages;
using WSSpellerLib;
using BCL.FileAssociationListUI;
using FileAssociations;
using static Fluency.FluencyEnums;
using DataGridViewEdit;
using PopUp;
using ExtendedInfo;
using Translate;
using Support;
using HTMLHelp;
using Sync;
using LanguageTools;
using CustomControlTypes;
using CodingUtilities;
using ItemCompare;
using RegistryKeys;
using BitMiracle.LibTiff.Classic;
using Orientation = System.Windows.Forms.Orientation;
using NameValue;
using HTMLColors;
using Jumps;
using SQLSearch;
using ItemEdit;
using CommonExtensions;
using IMEStuff;
using TernControl;
using Codes;
using CodeToMethod;
using QualityAssuranceReport;
using static Fluency.Preferences;
using static Fluency.ExcelImport;
using Fluency.Sim;
using static Fluency.TranslationMemory;
using MachineTranslation;
using Collaborate;
using FileUtilities;
using PersonalInfo;
using PersonalTM;
using TMFuzzySearch;
using Events;
using HiddenText;
using Segmentation;
using SQLiteWrapper;
using System.Data.SQLite;
using System.Data.SqlServerCe;
using System.Resources;
using UTIL = FluencyUtilities.GlobalClass;

namespace Fluency
{
	public partial class Form1 : Form, IDualDocSerchable
	{
		/// <summary>
		/// Backed by int, so the members take 0 to 3 in declaration order: Wait is 0,
		/// GeneratePostMT 1, ClientScanTMs 2 and ServerScanTMs 3. default(RemoteAction), and an int
		/// 0 cast to this type, both give Wait.
		/// </summary>
		public enum RemoteAction : int { Wait, GeneratePostMT, ClientScanTMs, ServerScanTMs }
		private bool _biMTFound = false;
		#region Constants

		/// <summary>
		/// Constants are fixed at build time. Public ones such as USERNAME, LotsOfSegments, the
		/// page markers and the two name constants are copied into any other assembly that reads
		/// them, so after a change to their values those callers must be rebuilt to see the new
		/// value.
		/// </summary>
		private const string CAPTION_FLUENCY = "Fluency";
		public const string USERNAME = "10000";
		private const string TRAN_HERE = "(translate here)";
		public const int LotsOfSegments = 1000;
		private const string NoDocumentsExceptionMessage = "There is no document to open.";
		private const string NoSegmentsExceptionMessage = "This Fluency Translation File has no segments.";
		/// <summary>
		/// The page markers are plain literals that begin and end with a dollar sign. A literal
		/// string search finds them as written, but inside a Regex pattern the dollar sign is an
		/// end anchor and would have to be escaped.
		/// </summary>
		public const string PAGE_COUNT_MARKER = "$PG_COUNT$";
		public const string PAGE_NUM_MARKER = "$PG_NUM$";
		private const string TERM_THREAD_NAME = "Term Thread";
		/// <summary>
		/// Negative, so it can never equal a count of forms, which is zero or more.
		/// </summary>
		private const int NO_PLURAL_FORMS = -1;
		private const string NONE_FOUND = "None Found";
		private const string SEARCHING = "Searching...";
		public const string MSG_BX_SCAN_TM_NAME = "ScanForTms";
		/// <summary>
		/// Its text is the same as the name of the btnSymbolButtons array field in the insert
		/// symbol region, so renaming either one breaks that equality.
		/// </summary>
		public const string SYMBOL_BUTTON_NAME = "btnSymbolButtons";

		#endregion

		#region Startup configurations

		public Products.ProductIdE _product;
		// we use the workarea to initialize the main fluency window
		public WelcomeCenter _welCen;
		
		public Project _Project;
		


		private DownloadTerminology _dTerm;

		private string _currDirectory;
		public string _appDirectory;
		public string _formTextShort;
		public List<TabPage> RTabs;
		public List<TabPage> OrderedTabList;
		/// <summary>
		/// ReadOnlyCollection wraps a list rather than copying it: callers cannot add or remove
		/// tabs through it, but any change made to the wrapped list shows through this view.
		/// </summary>
		public ReadOnlyCollection<TabPage> MasterTabList;
		public string[] RTabTemp;
		private bool _isSource;
		private bool _firstTime;
		public bool _showTips;
		public bool _showWelcome;
		public string _SrcLang;
		public string _TarLang;   //  'TranslationLanguage' name in document settings
		public string _SrcLocale;
		public string _TarLocale; //  'TranslationCulture' in document settings
		public string _tmDBLocation;
		public string _termDBLocation;
		private string _tempFilename;
		public string _creationID;  //translator's email
		public int _cores;
		public string _os;
		public int _totalRam;
		private int _runsWithoutBackup;
		/// <summary>
		/// DateTime is a value type, so until assigned this holds DateTime.MinValue (the year 1)
		/// rather than null; the same holds for _globalTime further down.
		/// </summary>
		private DateTime _trialDate;
		private string _trialFile;
		private bool shownTermError;
		public bool _useSpellCheck;
		/// <summary>
		/// NHunspell's Hunspell and MyThes hold unmanaged dictionary memory that is released by
		/// Dispose, so an instance replaced here keeps that memory until it is disposed.
		/// </summary>
		public NHunspell.Hunspell _hunSpell;
		public NHunspell.MyThes _hunThes;
		public List<char> _endChars;
		/// <summary>
		/// \b matches no character at all: it is a zero-width word boundary. Passed to Regex.Split
		/// it would cut text at each word edge and keep the non-word runs as pieces of their own,
		/// so "a, b" gives "", "a", ", ", "b" and "".
		/// </summary>
		private Regex nonWordChar = new Regex(@"\b");
		private MTStatus _mtStatus;
		public MTChoice _mtMode;
		public MTProcessOptionTable PostMTOptions;
		public bool firstTwoLetters;
		public bool useFirstSpeelCheckSuggestion;
		public bool useAutoCorrect;
		private List<StringPair> autoCorrectlist;
		public Color _translated;
		public Color _untranslated;
		public Color _matched;
		public Color _fuzzyMatched;

		/// <summary>
		/// The Obsolete attribute marks this bool as retired, and its message points to
		/// _docSettingsResult, which keeps the whole DialogResult of the settings dialog rather
		/// than a yes or no flag.
		/// </summary>
		[System.Obsolete("Test the success of the document settings ShowDialog from _docSettingsResult")]
		public bool _docSettingsDialog;
		private DialogResult _docSettingsResult;

		public bool _addToProject;
		
		public bool _wordTitration;
		public bool dontTranslateRed;
		public Color dontTranslateColor;
		public bool _useStandardMT;
		public int _prePopTemp;
		public bool useExcelSegmentation;


		/// <summary>
		/// Static, so one TaskbarManager and one JumpList are shared by every Form1 instance in the
		/// process, while the custom category and the pause link below belong to each instance.
		/// </summary>
		public static Microsoft.WindowsAPICodePack.Taskbar.TaskbarManager taskBar;
        public static Microsoft.WindowsAPICodePack.Taskbar.JumpList jumpList;
		private Microsoft.WindowsAPICodePack.Taskbar.JumpListCustomCategory openDocumentsJumpListCategory;
		private Microsoft.WindowsAPICodePack.Taskbar.JumpListLink _pauseTimer;

		/// <summary>
		/// Created empty when the form is built, so it is never null before first use.
		/// </summary>
		private List<string> _openFiles = new List<string>();

		private string programPath;
		private bool recentDocsWarned;

		private BackgroundWorker tmWheelSearchBackgroundWorker;
		private BackgroundWorker wordWheelSearchBackgroundWorker;
		private Splash _splash;
		private bool _crashed;
		Regex nonAlpha = new Regex("[^A-Za-z0-9\u002D]");
		Regex _alphaNum = new Regex(@"[A-zÀ-ú0-9]");

		private DocumentSettings _docSettings;
		public string[] _sentBreak, _sentExcept;
		public bool SuccessfulStart = false;
		private LoadStatus _officeStatus;
		private bool gotGroup, isNoteShape;
		private double pptversion;
		#endregion

		#region SimpleE settings

        /// <summary>
        /// Each layout value is nullable and starts null, which stands apart from every real
        /// orientation, flag, point, size or window state, so code can tell a value never stored
        /// from a stored one.
        /// </summary>
        public Orientation? SimpleE_orientation = null;
        public bool? SimpleE_sourceHid = null;
        public System.Drawing.Point? SimpleE_windowLocation = null;
        public System.Drawing.Size? SimpleE_windowSize = null;
        public FormWindowState? SimpleE_windowState = null;
        /// <summary>
        /// A second set of layout values kept apart from the SimpleE_ ones, so each keeps its own
        /// geometry; FinalE_splitWorkArea takes the place of the orientation value.
        /// </summary>
        public Orientation? FinalE_splitWorkArea = null;
        public bool? FinalE_sourceHid = null;
        public System.Drawing.Point? FinalE_windowLocation = null;
        public System.Drawing.Size? FinalE_windowSize = null;
        public FormWindowState? FinalE_windowState = null;
        private Regex _findEntity = null;

        #endregion

        /// <summary>
        /// Unlike _openFiles this list has no initializer, so it is null until assigned and any
        /// read before then needs a null check; _xmlRegex below is the same.
        /// </summary>
        private List<string> _recentDocs;
		public string _supportedFormats;

		private List<Regex> _xmlRegex;


		#region Render Preview

		
		WSTRichTextBox _wrtbTemp;
		bool fnoteCommandCalled = false;
		private bool _renderingPreview;
		private List<int> _segmentsChangedDuringRender;
		private bool _mergeSplitDuringRender;

		#endregion

		#region Open, Create, Save Fluency documents

		public bool _loadingProject;
		public ExcelImport projectImportEx;
		public XMLTags projectImportXML;
		public bool _useLanguageExtension;
		private bool _loadingDocument;
		
		#endregion

		#region helper methods

		public Font TermFont;
		public int _backupFailure;

		#endregion
		#region member variables

		public List<string> _commonDomains, _commonClients, _commonProjects;
		public string _eMailAddress;
		private bool _loading;
		#endregion
		public IMEMode _imeMode;

		private string _backupFilename;
		public string _saveDirectory;

		#region Open, Create, Save Fluency documents

		private bool ConfigLoaded;
		
		#endregion
		#region Handle Collaboration
		
		private string _chatName, _chatRoom;
		
		/// <summary>
		/// Each channel pairs one TcpClient with a writer and a reader, and chat and data have
		/// their own client fields. A StreamWriter buffers its output, so written text only reaches
		/// the socket after Flush or with AutoFlush set.
		/// </summary>
		private StreamWriter _swCollabChatSender;
		private StreamReader _srCollabChatReceiver;
		private TcpClient _collabChatClient;
		
		private StreamWriter _swCollabDataSender;
		private StreamReader _srCollabDataReceiver;
		private TcpClient _collabDataClient;
		
		/// <summary>
		/// These run apart from the UI thread. WinForms controls may only be touched from the
		/// thread that created them, so code on these threads that updates the window has to go
		/// through Invoke or BeginInvoke.
		/// </summary>
		private Thread _thrChatMessaging;
		private Thread _thrDataMessaging;
		
		private IPAddress _ipAddr;
		private bool _chatConnected = false;
		private bool _isCollaborationMaster = false;
		/// <summary>
		/// Created empty. List&lt;T&gt; is not thread-safe, so if the messaging threads and the UI
		/// thread both use it, every access has to be synchronized.
		/// </summary>
		private List<Collaboration> _collabMessages = new List<Collaboration>();
		private Collaboration _request = null;
		private int _collaborationID;
		#endregion

		/// <summary>
		/// The IContainer WinForms uses to own non-visual components, so that they are disposed
		/// together with the form.
		/// </summary>
		private System.ComponentModel.IContainer components;
        /// <summary>
        /// A BackgroundWorker runs DoWork on a thread-pool thread and raises ProgressChanged and
        /// RunWorkerCompleted on the thread that called RunWorkerAsync when that thread has a
        /// WinForms synchronization context. That is how results from every worker declared here
        /// can reach controls.
        /// </summary>
        private System.ComponentModel.BackgroundWorker parseTextBackgroundWorker;
		private System.Windows.Forms.FontDialog fontDialog1;
		private System.Windows.Forms.PrintDialog printDialog1;

        /// <summary>
        /// A System.Windows.Forms.Timer raises Tick on the UI thread through the message loop. Its
        /// handler may touch controls directly, but the window does not respond while the handler
        /// runs.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblSentences;
        private System.Windows.Forms.ToolStripStatusLabel lblUnfinished;
        private System.Windows.Forms.ToolStripStatusLabel lblWordCount;
        private System.Windows.Forms.ToolStripStatusLabel lblTargetWord;
        private System.Windows.Forms.ToolStripStatusLabel lblSpeed;
        private System.Windows.Forms.ToolStripStatusLabel lblTime;
        private System.Windows.Forms.ToolStripStatusLabel lbTime;
        private System.Windows.Forms.ToolStripStatusLabel lblCurSegment;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem saveTranslationAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorProject;
        private System.Windows.Forms.ToolStripMenuItem pageSetupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printPreviewToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem undoCtrlZToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem redoCtrlHToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem findToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem replaceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showAllResourcesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem translationStatisticsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem formatToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem spellingCheckToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem preferencesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem keyboardShortcutsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tutorialsToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem sendSupportEmailToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem translationMemoriesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuTranslationMemoryPreferences;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.PageSetupDialog pageSetupDialog1;
        private System.Windows.Forms.ToolStripMenuItem swapDisplayPanesToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStripMain;
        private System.Windows.Forms.ToolStripButton btnMerge;
        private System.Windows.Forms.ToolStripButton btnSplit;
        private System.Windows.Forms.ToolStripContainer toolStripContainerMaster;
        private System.Windows.Forms.SplitContainer splitMaster;
        private System.Windows.Forms.SplitContainer splitWork;
        private WSTRichTextBox wrtbSource;
        private System.Windows.Forms.SplitContainer splitTarget;
        private WSTRichTextBox wrtbTargetPreview;
        private WSTRichTextBoxSpellCheck wrtbSCTarget;
        private System.Windows.Forms.ToolStrip toolStripEdit;
        private System.Windows.Forms.ToolStripButton btnBold;
        private System.Windows.Forms.ToolStripButton btnItalic;
        private System.Windows.Forms.ToolStripButton btnUnderline;
        private System.Windows.Forms.SplitContainer splitResources;
        private System.Windows.Forms.TabControl tabControlRes;
        private System.Windows.Forms.TabPage tabGlossary;
        private System.Windows.Forms.Label lblPinyin;
        private System.Windows.Forms.RichTextBox txtPinyin;
        private System.Windows.Forms.Button btnFind1;
        private System.Windows.Forms.Label lblFirst1;
        private System.Windows.Forms.TextBox txtFirst1;
        private System.Windows.Forms.TabPage tabDefinition;
        private System.Windows.Forms.Button btnFind2;
        private System.Windows.Forms.TextBox txtSecond1;
        private System.Windows.Forms.Label lblSecond1;
        private System.Windows.Forms.TabPage tabMisc;
        private System.Windows.Forms.Button btnFind3;
        private System.Windows.Forms.TextBox txtThird1;
        private System.Windows.Forms.Label lblThird1;
        private System.Windows.Forms.TabPage tabConcordance;
        private System.Windows.Forms.RichTextBox rtbTMBox;
        private System.Windows.Forms.TabPage tabGoogle;
        /// <summary>
        /// WebBrowser wraps the Internet Explorer control and needs a single-threaded apartment
        /// thread, which a WinForms UI thread is.
        /// </summary>
        private System.Windows.Forms.WebBrowser webBrowserGoogle;
        private System.Windows.Forms.TabPage tabOnline;
        private System.Windows.Forms.WebBrowser webBrowserOnlineDict;
        private System.Windows.Forms.TabPage tabURL1;
        private System.Windows.Forms.WebBrowser MywebBrowserURL1;
        private System.Windows.Forms.TabPage tabURL2;
        private System.Windows.Forms.WebBrowser MywebBrowserURL2;
        private System.Windows.Forms.TabPage tabGoogleTranslate;
        private System.Windows.Forms.StatusStrip statusStripSource;
        private System.Windows.Forms.ToolStripStatusLabel lblSourcePane;
        private System.Windows.Forms.StatusStrip statusStripPrevious;
        private System.Windows.Forms.ToolStripStatusLabel lblTargetPane;
        private System.Windows.Forms.ToolStripButton btnRefresh;
        private System.Windows.Forms.ToolStripButton btnSaveTMs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorSaveTMs;
        private System.Windows.Forms.StatusStrip statusStripTarget;
        private System.Windows.Forms.ToolStripStatusLabel lblInputPane;
        private System.Windows.Forms.ToolStripButton btnUnfinished;
        private System.Windows.Forms.ToolStrip toolStripToolbarGoogle;
        private System.Windows.Forms.ToolStripButton btnGoogleBack;
        private System.Windows.Forms.ToolStripButton btnGoogleForward;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripTextBox urlGoogle;
        private System.Windows.Forms.ToolStripButton btnGoogleGo;
        private System.Windows.Forms.ToolStripContainer toolStripGoogle;
        private System.Windows.Forms.ToolStripContainer toolStripContainerOnline;
        private System.Windows.Forms.ToolStrip toolStripToolbarOnline;
        private System.Windows.Forms.ToolStripButton btnOnlineBack;
        private System.Windows.Forms.ToolStripButton btnOnlineForward;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripTextBox urlOnline;
        private System.Windows.Forms.ToolStripButton btnOnlineGo;
        private System.Windows.Forms.ToolStripMenuItem importTMXToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton btnNew;
        private System.Windows.Forms.ToolStripButton btnSave;
        private System.Windows.Forms.ToolStripButton btnPrint;
        private System.Windows.Forms.ToolStripButton btnCut;
        private System.Windows.Forms.ToolStripButton btnCopy;
        private System.Windows.Forms.ToolStripButton btnPaste;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator21;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
        private System.Windows.Forms.ToolStripMenuItem transcriptionToolStripMenu;
        private System.Windows.Forms.RichTextBox rtbPhraseTM;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private ToolStripMenuItem alignPreviousTranslationToolStripMenuItem;
        private ToolStripButton btnInsertSymbolDialog;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItemTerminologySettings;
        private ToolStripMenuItem toolStripMenuItemImpExpTerminology;
        private ToolStripButton tsbPrevUnfin;
        private ToolStripButton tsbNextUnfin;
        private ToolStripMenuItem trackHighlightedTermToolStripMenuItem;
        private ToolStripMenuItem clearTrackTermsToolStripMenuItem;
        private ToolStripButton btnGoogleGrow;
        private ToolStripButton btnOnlineGrow;
        private ToolStrip MyURL2toolStrip2;
        private ToolStripButton btnMyURL2Back;
        private ToolStripButton btnMyURL2Forward;
        private ToolStripLabel toolStripLabel4;
        private ToolStripTextBox urlMyURL2;
        private ToolStripButton btnMyURL2Go;
        private ToolStripButton btnMyURL2Grow;
        private ToolStrip MyURL1toolStrip1;
        private ToolStripButton btnMyURL1Back;
        private ToolStripButton btnMyURL1Forward;
        private ToolStripLabel toolStripLabel3;
        private ToolStripTextBox urlMyURL1;
        private ToolStripButton btnMyURL1Go;
        private ToolStripButton btnMyURL1Grow;
        private ToolStripSeparator toolStripSeparator17;
        private ToolStripSeparator toolStripSeparatorUnfin;
        private ToolStripContainer toolStripContainerTarget;
        private Panel targetPanel;
        private ToolStripSeparator toolStripSeparator20;
        private ToolStripButton btnAddTermToDB;
        private ToolStripSeparator toolStripSeparator24;
        private ToolStripSeparator toolStripSeparator25;
        private ToolStripMenuItem dock3;
		private Button btnFindTM;
		private Label label1;
		private Label label2;
		private TextBox txtTM;
		private ToolStripMenuItem manageTerminologyToolStripMenuItem;
		private ToolStripMenuItem userManualToolStripMenuItem;
		private ToolStripMenuItem registerFluencyToolStripMenuItem;
		private ToolStripMenuItem manageTMsToolStripMenuItem;
		private ToolStripMenuItem fileProfileToolStripMenuItem;
		// Progress Timer
		#region Backup and Terminology Progress Bar

		
		private int _backupTime, _terminologyTime;
		private bool _timerMode;
		/// <summary>
		/// A second WinForms timer apart from timer1, so each can run on its own Interval and be
		/// started and stopped on its own.
		/// </summary>
		private System.Windows.Forms.Timer Clock;
				
		#endregion

		private System.Drawing.Printing.PageSettings pgSettings;

		private BackgroundWorker findConcordancebackgroundWorker;
		private BackgroundWorker initializeTranPreviewbackgroundWorker;
		private SplitContainer splitGlossandTMs;
		private ToolStripSeparator toolStripSeparator26;
		private ToolStripMenuItem showTMToolStripMenuItem;
		private ToolStripMenuItem showGlossTabtoolStripMenuItem;
		private ToolStripMenuItem showOtherResourcestoolStripMenuItem;
		private SplitContainer splitTarComment;
		private ToolStripMenuItem showNotestoolStripMenuItem;
		private RichTextBox rtbComments;
		private StatusStrip statusStripComment;
		private ToolStripStatusLabel toolStripStatusLabel4;
		private ToolStripButton btnPreview;
		private ToolStripSeparator previewToolStripSeparator;

		public int _backupSetting;
		
		private ToolStripSeparator toolStripSeparator7;
		private ToolStripSeparator toolStripSeparator19;
		private ToolStripSeparator toolStripSeparator14;
		private ToolStripSeparator toolStripSeparator27;
		private ToolStripMenuItem contextTMCopy;
		private ToolStripSeparator toolStripSeparator28;
		private ToolStripMenuItem contextTMAddTerm;

		/// <summary>
		/// Built by a field initializer, so a detector exists before any constructor body runs and
		/// serves all code in this form instance.
		/// </summary>
		private WSLanguages.NGramLangID _languageDetect = new WSLanguages.NGramLangID();
		private ToolStripButton btnAllFinished;
     	private TabPage tabURL3;
		private WebBrowser MywebBrowserURL3;
		private ToolStrip MyURL3toolStrip1;
		private ToolStripButton btnMyURL3Back;
		private ToolStripButton btnMyURL3Forward;
		private ToolStripLabel toolStripLabel6;
		private ToolStripTextBox urlMyURL3;
		private ToolStripButton btnMyURL3Go;
		private ToolStripButton btnMyURL3Grow;
		private TabPage tabURL4;
		private WebBrowser MywebBrowserURL4;
		private ToolStrip MyURL4toolStrip1;
		private ToolStripButton btnMyURL4Back;
		private ToolStripButton btnMyURL4Forward;
		private ToolStripLabel toolStripLabel7;
		private ToolStripTextBox urlMyURL4;
		private ToolStripButton btnMyURL4Go;
		private ToolStripButton btnMyURL4Grow;

		private ToolStripMenuItem cvtPDFtoRTFStripMenuItem;
		private ToolStripMenuItem cvtRTFtoPDFStripMenuItem;
		private ToolStripMenuItem zoomToolStripMenuItem;
		private ToolStripComboBox ddlZoomSource;
		private ToolStripSeparator toolStripSeperator1112;
		private ToolStripMenuItem mtTranslatetoolStripMenuItem;
		private ToolStripMenuItem showHiddenTextToolStripMenuItem;
		private ToolStripMenuItem projectCalculatorToolStripMenuItem;
		private ToolStripButton btnCopySource;
		private ToolStripSeparator toolStripSeparator29;

		private SplitContainer splitGlossary;
		private StatusStrip statusStripGloss;
		private ToolStripStatusLabel btnRefreshGloss;
		private DataGridView dgvGloss;
		private DataGridViewTextBoxColumn Gloss;
		private ToolStripButton btnMTSource;
		private ToolStripMenuItem textGridViewToolStripMenuItem;
		private ToolStripButton btnCopyTags;
		private BackgroundWorker mtBackgroundWorker;
		private ToolStripSeparator BTtoolStripSeparator;
		private ToolStripButton btnTranslate;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripButton btnSpellCheck;
		private ToolStripSeparator toolStripSpellCheck;
		private ToolStripLabel lblSpellCheck;
		private ToolStripButton btnPrevious;
		private ToolStripButton btnNext;

		#region File Commands
		private ToolStripButton openToolStripButton;
		private ToolStripButton helpToolStripButton;
		private ToolStripSeparator toolStripSeparator9;
		private ToolStripLabel lblZoomAll;
		private ToolStripComboBox ddlZoomAll;
		private ToolStripMenuItem windowToolStripMenuItem;
		private ToolStripMenuItem documentsToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator15;
		private ToolStripMenuItem closeToolStripMenuItem;
		private ToolStripMenuItem openFileToolStripMenuItem;
		private ToolStripMenuItem openProjectToolStripMenuItem;
		private ToolStripMenuItem newTranscriptionProjectToolStripMenuItem;
		private ToolStripMenuItem newFluencyProjectToolStripMenuItem;
		private ToolStripMenuItem newFluencyDocumentToolStripMenuItem;
		private ToolStripMenuItem closeProjectToolStripMenuItem;
		private ToolStripMenuItem openDocumentToolStripMenuItem1;
		private ToolStripMenuItem saveFluencyDocumentToolStripMenuItem;
		private ToolStripMenuItem saveFluencyProjectToolStripMenuItem;
		private ToolStripMenuItem projectFilesToolStripMenuItem;
		private ToolStripMenuItem recentFilesToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator30;
		private ToolStripMenuItem toolStripMenuItem8;
		private BackgroundWorker saveBackupbackgroundWorker;
		
		#endregion
		private ToolStripButton toolStripButtonClose;
		private ToolStripMenuItem projectSettingsToolStripMenuItem;
		private ToolStripMenuItem translationFileSettingsToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator31;
		private ToolStripSeparator toolStripSeparator32;
		private ToolStripSeparator toolStripSeparator34;
		private ToolStripMenuItem segmentationRulesToolStripMenuItem;
		private ToolStripMenuItem segmentationExceptionsToolStripMenuItem;
		private ToolStripMenuItem showTargetPreviewToolStripMenuItem;
		private BackgroundWorker biMTBackgroundWorker;
		private ToolStripMenuItem automaticWordTitrationToolStripMenuItem;
		private Label lblMTProvider;
		private TextBox txtMTTerm1;
		private BackgroundWorker mtTermBackgroundWorker;
		private Label label3;
		private TextBox txtMTTerm2;
		private ToolStripContainer toolStripContainerTP;
		private ToolStripButton btnAddHyperlink;
		private ToolStripMenuItem editAndSaveAsToolStripMenuItem;
		private ToolStripButton tsbSuperscript;
		private ToolStripButton tsbSubscript;
		private StatusStrip statusStripTM;
		private ToolStripStatusLabel btnRefreshTMs;
		private Panel panelTMs;
		private ToolStripMenuItem scanAllTextForTMMatchesToolStripMenuItem;
		private ToolStripMenuItem targetPreviewFontToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator37;
		private ToolStripMenuItem editSourceTextToolStripMenuItem;
		private DataGridView dgvFirst2;
		private DataGridView dgvSecond2;
		private DataGridView dgvThird2;
		private ToolStripMenuItem zoomTargetPreviewToolStripMenuItem;
		private ToolStripComboBox ddlzoomTargetPreview;
		private ToolStripMenuItem zoomTargetToolStripMenuItem;
		private ToolStripComboBox ddlzoomTarget;
		private ToolStripMenuItem spellCheckOptionsToolStripMenuItem;
		private ToolStripMenuItem addSpellcheckDictionaryToolStripMenuItem;
		private ToolStripMenuItem resetDefaultToolStripMenuItem;
		private ToolStripMenuItem editAutoTextToolStripMenuItem;
		private ToolStripMenuItem contextTMAddAutoText;
		private ToolStripSeparator toolStripSeparator43;
		private ToolStripMenuItem sourceTargetPageModeToolStripMenuItem;
		private ToolStripMenuItem segmentFilterToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator45;
		private TabPage tabChat;
		private RichTextBox rtbChatLog;
		private Label label5;
		private Label label4;
		private TextBox txtChatMessage;
		private Button btnChatConnect;
		private Button btnChatHelp;
		private ComboBox ddlChatRoom;
		private ToolStripMenuItem showProjectStatisticsToolStripMenuItem;
		private ToolStripMenuItem sourceBackgroundColorToolStripMenuItem;
		private ContextMenuStrip contextMenuTM;
		private ToolStripMenuItem contextTPTextBKcolor;
		private ContextMenuStrip contextMenuResources;
		private ToolStripMenuItem contextResourcesCopy;
		private ToolStripMenuItem contextResourcesInsertSelected;
		private ToolStripSeparator toolStripSeparator47;
		private ToolStripMenuItem contextResourcesAddTerm;
		private ToolStripMenuItem contextResourcesAddAutoText;
		private ToolStripSeparator toolStripSeparator48;
		private ToolStripMenuItem dock4;
		private ToolStripMenuItem dock5;
		private ToolStripSeparator toolStripSeparator51;
		private ToolStripMenuItem checkForFluencyUpdatesToolStripMenuItem;
		private ToolStripMenuItem tMGlossaryAndResourceTextZoomToolStripMenuItem;
		private ToolStripComboBox ddlZoomResource;
		private ToolStripButton btnStrikethrough;
		private ToolStripMenuItem generateQualityAssuranceReportToolStripMenuItem;
		private ToolStripButton btnPause;
		private ToolStripSeparator toolStripSeparatorTimer;
		private ToolStripSeparator toolStripSeparator40;
		private ToolStripMenuItem desktopLaptopSynchronizationWizardToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator52;
		private ToolStripMenuItem updateNotesToolStripMenuItem;
		/// <summary>
		/// Public, unlike the other workers here, so code outside Form1 can start it or attach
		/// handlers to its events.
		/// </summary>
		public BackgroundWorker GetTerminologybackgroundWorker;
		private BackgroundWorker TULookupBackgroundWorker;
		private BackgroundWorker ExtendedInfobackgroundWorker2;
		private BackgroundWorker ExtendedInfobackgroundWorker3;
		private BackgroundWorker ExtendedInfobackgroundWorker1;

		private ToolStripMenuItem simpleEditProofreadToolStripMenuItem;
		private ToolStripMenuItem clearToolStripMenuItem;
		private ContextMenuStrip contextMenuTerminology;
		private ToolStripMenuItem contextTerminologyCopy;
		private ToolStripMenuItem contextTerminologyInsert;
		private ToolStripSeparator toolStripSeparator53;
		private ToolStripSeparator toolStripSeparator57;
		private ToolStripMenuItem contextTerminologyEditTerm;
		private ToolStripMenuItem contextTerminologyUndock;
		private ToolStripStatusLabel lblComplete;
		private ToolStripStatusLabel lblBotPerc;

		private ToolStripMenuItem setResourcesFontToolStripMenuItem;
		private ToolStripMenuItem mergeFTFDocumentsToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator44;
		private ToolStripSeparator toolStripSeparator54;
		private ToolStripButton btnNextEmpty;
		private ToolStripButton btnPreviousEmpty;
		private ToolStripSeparator toolStripSeparator55;
		private ToolStripMenuItem copyAllToolStripMenuItem;
		private ToolStripMenuItem sourceToTargetToolStripMenuItem;
		private ToolStripMenuItem tagsToolStripMenuItem;
		private ToolStripMenuItem numbersToolStripMenuItem;
		private ToolStripMenuItem exportFileAsRTFTableToolStripMenuItem;
		private ToolStripMenuItem importRTFTableToolStripMenuItem;
		private ToolStripStatusLabel lblSegmentsLabel;
		private ToolStripStatusLabel lblWordsLabel;
		private ToolStripStatusLabel lblSourceComplete;
		private ToolStripStatusLabel lblSourceCount;
		private ToolStripStatusLabel lblTargetCount;
		private ToolStripMenuItem contextMenuTMEditTU;
		private ContextMenuStrip contextMenuConcordance;
		private ToolStripMenuItem contextMenuConcordanceCopy;
		private ToolStripMenuItem contextMenuConcordanceInsert;
		private ToolStripSeparator toolStripSeparator36;
		private ToolStripMenuItem contextMenuConcordanceAddTerm;
		private ToolStripMenuItem contextMenuConcordanceAutoText;
		private ToolStripSeparator toolStripSeparator56;
		private ToolStripMenuItem contextMenuConcordanceUndock;
		private ToolStripMenuItem contextMenuConcordanceEdit;
		private BackgroundWorker MyMemorybackgroundWorker;
		private Panel panelDGVFirst2;
		private Panel panelrtbTMBox;
		private ToolStripContainer toolStripContainerURL1;
		private ToolStripContainer toolStripContainerURL2;
		private ToolStripContainer toolStripContainerURL3;
		private ToolStripContainer toolStripContainer4;
		private ToolStripMenuItem editTrackTerms;
		private ToolStrip toolStripSymbols;
		private ToolStripMenuItem showInsertSymbolsToolStripMenuItem;
		private BackgroundWorker backgroundWorkerTextAnalyzer;

        private System.Windows.Forms.ToolStripMenuItem showToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem googleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem onlineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem myURL1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem myURL2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem myURL3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem myURL4ToolStripMenuItem;
        private System.Windows.Forms.Panel panelDGVSecond2;
        private System.Windows.Forms.Panel panelDGVThird2;
        private System.Windows.Forms.ToolTip toolTipTernControl;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator FlowtoolStripSeparator;
        private System.Windows.Forms.ToolStripButton btnFluencyFlow;
        private ToolStripMenuItem showWhitespaceCharactersToolStripMenuItem;
        private ToolStripMenuItem showLineNumbersToolStripMenuItem;
        private ToolStripButton btnAllIncomplete;
        private BackgroundWorker collaborationBackgroundWorker;
        private ToolStripMenuItem autoCorrectTargetTextToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator33;
        private ToolStripSeparator toolStripSeparator38;
        private ToolStripMenuItem openAlignmentToolStripMenuItem;
        private ToolStripMenuItem clearEverythingFromTargetToolStripMenuItem;
        private ToolStripMenuItem clearFromTargetToolStripMenuItem;
        private ToolStripMenuItem setTagColorToolStripMenuItem;
        private ToolStripMenuItem documentStatisticsToolStripMenuItem;
        private ToolStripButton btnUndo;
        private ToolStripButton btnRedo;
        private ToolStripSeparator toolStripSeparator58;
        private ToolStripMenuItem trackChangesToolStripMenuItem;

        private System.Windows.Forms.WebBrowser webBrowserGoogleTranslate;
        private ToolStripMenuItem googleTranslateToolStripMenuItem;
        private RadioButton rdbMasterTranslator;
        private ToolStripButton stopSourceEditToolStripButton;
        private ToolStripMenuItem tEstToolStripMenuItem;

        /// <summary>
        /// System.Nullable&lt;T&gt; is the same type as the T? form used by the SimpleE_ and
        /// FinalE_ fields; these make a third set of layout values, each null until set.
        /// </summary>
        public System.Nullable<Orientation> Transcription_orientation =null;
        public System.Nullable<System.Drawing.Size> Transcription_windowSize =null;
        public System.Nullable<System.Drawing.Point> Transcription_windowLocation =null;
        public System.Nullable<FormWindowState> Transcription_windowState =null;
        public int _pdfImageQuality;
        public int _pdfTimeout;
        public bool _pdfConnectHyphenated;
        public bool _pdfRemoveHiddenText;
        public bool _pdfMergeParagraphs;
        public bool _pdfExtractText;
        public bool _pdfMergeTextBox;
        public bool _pdfExtractImage;
        public bool _pdfExtractHyperlink;
        public bool _pdfDetectHeader;
        public bool _pdfShrinkFonts;
        public bool _pdfAdjustSpacing;
        public bool _pdfAdjustFont;
        public PDFDocumentType _pdfDocType;
        public PDFConversionMethod _pdfConversionMethod;

        #region Register Fluency

        private string _hardwareID;
        private bool _registered;
        private double _trialPeriod;
		private int _trialReset;
        private string _onlineDictURL, _googleURL;
        private int _oldPane, _currPane;

        public string _googleAppend;
        public URLProfile _urlList;
        public bool _useMT;
        public bool _disableInternet;

        #endregion

		private int _curFocus;
		public bool _lockURLs;
		public bool _copyResourceClipboard;
		public bool _allowWebBrowserAuthentication;

		KwickSearch _kwickSearch;
		private string _googleTranslateText;
		#region Timer

		/// <summary>
		/// The first alternative &lt;.*?&gt; is lazy, so in "&lt;b&gt;5&lt;/b&gt;" it takes
		/// "&lt;b&gt;" and "&lt;/b&gt;" apart rather than one span from the first &lt; to the last
		/// &gt;, and its dot does not cross a newline. Inside the character class \d+ and \s+ lose
		/// their quantifier meaning: the class takes digits, whitespace, '+', '-', '=',
		/// parentheses, commas and periods, and the trailing + joins runs of them. In "Total:
		/// 1,250.00 (net)" the run " 1,250.00 (" is one match and the closing ")" another.
		/// </summary>
		Regex _MatchNumbersandTags = new Regex(@"(<.*?>)|([\-\+\=\(\)\d+\s+\,\.]+)");
		Regex _NoNumbersOrTags = new Regex(@"(<.*?>)|([\-\+\=\(\)\d+\s+\,\.]+)");
		#endregion

        #region Update Fluency

        public bool _chkUpdates;
		
		private bool _postProcess;
        private bool _shutDown;
		public bool _installPatch;
		public bool _deleteConfig;

        public bool _enforceNumbers;
		public bool _convertNumbers;
		public bool _enforcePunctuation;

        #endregion

        FluencyUpdateDownloader _updater;
		private bool _backedUp;
		private WebProxy _proxy;
		public bool _convertDates;
		public FluencyEnums.DateFormat _dateFormat;
		public TTS _fluencyTTS;
		public Color _repetitionColor;
		public List<StringPair> sentHyperlinks;
		private Regex _langCode;
		public bool _useSourceInTarget;
		private int _targetInitBefore;
		private int _targetInitAfter;
		private string _targetInitText;
		private string _segment;
		/// <summary>
		/// An open SqlCeConnection holds its database file, and one connection is not meant to be
		/// used by several threads at once.
		/// </summary>
		private SqlCeConnection _parseCon;
		private int _parseWordCount;
		public bool _decision;

		/// <summary>
		/// Read once from UTIL.Unquoter when the instance is built; assigning UTIL.Unquoter later
		/// does not change this field.
		/// </summary>
		private ItemEdit<string> Unquoter = UTIL.Unquoter;

		#region Terminology

		/// <summary>
		/// A DataTable can serve reads from several threads, but writes to it have to be
		/// synchronized with any concurrent readers.
		/// </summary>
		public DataTable _terminologyTable;
		private List<string> _termsToTrack;
		public bool _useFluencyTerminology;
		public bool _usePersonalTerminology;
		public bool _trackedTermCaseSensitive;
		public bool _enforceTrackedTerms;
		public bool _enforcePersonalTerminology;
		public bool _highlightTerminology;
		public bool _suggestTerms;
		public bool _replaceSuggestTerms;
		public bool _replaceAutoText;
		private List<StringPair> _wheelSuggest;
		private Thread _termBgThread;
		private string _keyCompare;

		#endregion

		private double rate, _ConvNum;
		Fluency.net.webservicex.www.Currency srcCur;
		Fluency.net.webservicex.www.Currency tarCur;

		private Form _undocked;
		private bool _windUndock, _editSource;
		public List<StringPair> _autoText;

		private DateTime _globalTime;
		/// <summary>
		/// _placeables starts empty and _placeablePos at -1, one before the first valid index 0, so
		/// the position names no entry until it is set.
		/// </summary>
		private List<string> _placeables = new List<string>();
		private int _placeablePos = -1;

		public bool _copyNumbers, _useMicrosoftSpCk;

		#region hover over lookup
		
		public bool _enableHoverOverLookup;
		private string _hoverString = null;
		public SCuts _keyCuts;
		/// <summary>
		/// -1 is an index no character in a text box can take, so it marks no position yet.
		/// </summary>
		private int _mouseCharPosition = -1;
		private InsertSymbolDialog _inSymDialog = null;
		private int _targetPosition;
		private string _selection;
		// this variable keeps track of the last cell we entered via SetLastCellEntry(). Please don't mess with this, it's a mess as is.
		private DataGridViewTextBoxEditingControl _lastCell = null;
		private bool _setByDoubleClick = false;
		// this variable helps ensure that cell->segment association doesn't get messed up by synchronicity issues.
		private bool _justSetLastCell = false;
		public bool _autoExpandDash, _promptUpdateSegments, _accessibilityMode;
		private FindReplace _rep;
		private bool _foundTMfromScan;

		#endregion

		public bool _scanTMs;
		private FluencyServer _fsRes;

		private bool _targetConcordance;

		#region Translation Memory

		public bool _useAutoTM;
		public int _charLookback;
		public bool _cleanCodes;
		public bool _shareMyTMs;
		public bool _saveTUsImmediately;
		public bool _enforceTMs;
		public bool _autoCopySource;
		public int _tmPrePopPercent;
		public int _tmSearchMaxResult;

		#endregion

		/// <summary>
		/// Four separate workers, so up to four TM searches can run at once. A busy worker cannot
		/// be started again: RunWorkerAsync throws InvalidOperationException while IsBusy is true.
		/// </summary>
		private BackgroundWorker _searchTMQuickOne, _searchTMLongOne, _searchTMQuickTwo, _searchTMLongTwo;
		/// <summary>Search workers cancelled by a newer search, also after their search had finished.</summary>
		private readonly HashSet<BackgroundWorker> _cancelledTMSearches = new HashSet<BackgroundWorker>();
		/// <summary>A search wanted by the last SearchTMStandard found both its workers busy with cancelled searches.</summary>
		private bool _tmSearchNotStarted;

		private BackgroundWorker _saveTUBackgroundWorker;
		private TMSearchResults _stdSearchResults, _concSearchResult;

        #region Color and Font
        
		public Color _tmMatchHigh, _tmMatchMedium, _tmMatchLow, _tmHighlightHigh, _tmHighlightMedium, _tmHighlightLow;

		/// <summary>
		/// An SQLiteConnection likewise is not meant to be used by several threads at once.
		/// </summary>
		SQLiteConnection _tmCon;
		public TransferObject.TransferObject _scanTMBackResult;
		public Font TMFont;
		public int ColorMode;
		private int WindowMode;

		private Font _curFont;
		private bool _tpPreviousState;
		private Color _curBackColor;
        
        #endregion
        #region insert symbol button bar 
        public string[] _symbolButtonsSymbols;
        /// <summary>
        /// An array of buttons rather than a single control; its length is fixed once it is
        /// created, so a different number of symbol buttons needs a new array.
        /// </summary>
        private ToolStripButton[] btnSymbolButtons;

        #endregion

		public bool _displayEmptyTerms;

		private Color _daggerColor;
		public bool _reorderTerms;

		private int _colorIndexCurrentSentence;
		private Color _currentSentenceColor;
		private bool _transparent;

		private Enterprise _enterpriseSettings;
		public Products.FluencyTypeIdE _productType = Products.FluencyTypeIdE.Fluency;
		public List<string> _langList;



		#region Bwin32 Function and Message Decelerations For Using Windos Messaging
        /// <summary>
        /// The values are the Win32 SHARD_ codes for SHAddToRecentDocs: SHARD_PIDL passes an item
        /// ID list pointer, SHARD_PATHA an ANSI path string and SHARD_PATHW a wide path string. The
        /// shell reads each one as a whole code, so 3 has its own meaning even though it equals
        /// PIDL | PATHA as a number.
        /// </summary>
        [Flags()]
		public enum ShellAddToRecentDocsFlags
		{
			SHARD_PIDL = 0x00000001,
			SHARD_PATHA = 0x00000002,
			SHARD_PATHW = 0x00000003
		};

		/// <summary>
		/// CharSet.Ansi marshals the path as a null-terminated ANSI string, which is the form
		/// SHARD_PATHA describes.
		/// </summary>
		[DllImport("shell32.dll", CharSet = CharSet.Ansi)]
        public static extern void SHAddToRecentDocs(ShellAddToRecentDocsFlags flag, string path);
		#endregion

		#region Mouse Hovering

        #region Win32
        /// <summary>
        /// With TME_HOVER set, Windows posts WM_MOUSEHOVER once the pointer rests over the window
        /// long enough, and the request ends when that message is posted, so it has to be renewed
        /// for each further hover. The struct is passed by ref, so its address goes to the call and
        /// its cbSize member must be set first. MarshalAs Bool maps the 4-byte Win32 BOOL result to
        /// bool.
        /// </summary>
        [DllImport("user32")]
		[return: MarshalAs(UnmanagedType.Bool)]
		private static extern bool TrackMouseEvent(ref TRACKMOUSEEVENT lpEventTrack);

		/// <summary>
		/// Set in the dwFlags member of TRACKMOUSEEVENT to ask for the hover message; other TME_
		/// bits can be OR-ed with it.
		/// </summary>
		private const int TME_HOVER = 0x00000001;

		/// <summary>
		/// SendMessage is synchronous: it returns only after the target window procedure has
		/// handled the message, so with a window of the calling thread the handler runs at once.
		/// CharSet.Auto binds to SendMessageW on Unicode Windows.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern int SendMessage(IntPtr hWnd, int wMsg, IntPtr wParam, IntPtr lParam);

#endregion
        #endregion

#region Service Calls

        #endregion

		public bool IPCServerUp = false;
	}
}
