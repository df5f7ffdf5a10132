/*
 * Hosts a form with two rich-text editors side by side, source and target. The form runs either as
 * a simple editor with concordance and terminology lookups or as a final review of the master
 * form's current document. Each public constructor, reached through CreateSimpleEdit or
 * CreateFinalEdit, fixes _editType first; BuildMenu, loadConfig, the lookup handlers, the find
 * members and OnClosing all branch on it after that. In SimpleEdit, both documents are loaded from
 * files through the master form. A mouse-up over a selection then starts two background workers,
 * whose results fill the concordance box and the glossary grid. In FinalEdit, ready-made RTF
 * strings are loaded, and closing can copy the target back into the current document. The public
 * text, selection, find and replace members serve the find and spell-check dialogs, which receive
 * this form; layout settings are stored on the master form when the form closes.
 */
namespace Fluency
{
    using SubSystems.TE.Tern;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using Utils.MessageBoxExLib;

    /// <summary>
    /// One form serving two modes, chosen by the constructor. Source and target editors are side by
    /// side, with concordance and glossary lookups below them in SimpleEdit only.
    /// </summary>
    public partial class MultiEdit : Form, IDualDocSerchable
    {
        /// <summary>
        /// Name under which the tip box is registered with MessageBoxExManager; the constructor
        /// looks the box up under this same name.
        /// </summary>
        private const string MSGBX_SIMPLE_EDIT = "msgBxSimpleEdit";
        /// <summary>
        /// Written by tempBtn_Click from the dialog's text box and read by btnAddHyperlink_Click
        /// once ShowDialog returns OK. It keeps the last address until the next OK.
        /// </summary>
        private string _hyperlinkAddress;
        /// <summary>
        /// The owning main form. Loading, saving, TM and terminology searches, text cleaners, the
        /// document list and the stored layout settings are all reached through it.
        /// </summary>
        private Form1 _masterForm;
        /// <summary>
        /// The hyperlink dialog and its address box are kept as fields so that tempBtn_Click can
        /// read the box and close the dialog. Each click on the hyperlink button replaces both with
        /// new instances.
        /// </summary>
        private Form _tempForm;
        private TextBox _tempbox;
        /// <summary>
        /// Set only by the FinalEdit constructor; they stay null in SimpleEdit.
        /// </summary>
        private string _extension;
        private string _filename;
        private Enterprise _enter;
        private FluencyServer _fsres;
        /// <summary>
        /// The current mode. Branches read it either directly or through AssertType; it is Invalid
        /// until a public constructor sets it.
        /// </summary>
        private EditType _editType;
        /// <summary>
        /// Set only by the Save Changes and Return and Exit menu items. It decides whether
        /// FinalEdit closes silently and copies the target back.
        /// </summary>
        public bool _saveChanges;
        /// <summary>
        /// One worker for the TM concordance search and one for the terminology search.
        /// GetResources starts a worker only when it is idle, so each runs at most one search at a
        /// time.
        /// </summary>
        private BackgroundWorker _findTMs;
        private BackgroundWorker _findTerms;
        /// <summary>
        /// _tarLocale is internal, unlike the other language fields, so code elsewhere in the
        /// assembly can read it.
        /// </summary>
        private string _srcLocale;
        internal string _tarLocale;
        /// <summary>
        /// Full language names. GetResources builds its "&lt;from&gt; -&gt; &lt;to&gt;" pair from
        /// them, and the concordance highlighter picks one of them for cleaning.
        /// </summary>
        private string _srcLang;
        private string _tarLang;
        /// <summary>
        /// Trimmed text of the last selection sent to the lookups. The TM completion handler reads
        /// it again to find and highlight matches in the results.
        /// </summary>
        private string _findText;
        /// <summary>
        /// The find/replace dialog opened from the key handler. It is reused while Form.IsUsable
        /// returns true for it, and ReplaceAll reports its progress to it.
        /// </summary>
        private FindReplace _findReplace;
        private ContextMenuStrip contextMenuStrip1;
        /// <summary>
        /// Designer component container; Dispose releases it together with its context menus.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ToolStripMenuItem copyToolStripMenuItem;
        /// <summary>
        /// Holds the source pane in Panel1 and the target pane in Panel2. Its Orientation and
        /// Panel1Collapsed make up the layout stored for each mode.
        /// </summary>
        private SplitContainer splitContainerWorkArea;
        /// <summary>
        /// Source editor. The find members can colour it, but saving, spell check, replacing and
        /// the FinalEdit hand-back use only the target.
        /// </summary>
        private WSTRichTextBox wrtbSource;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem fontToolStripMenuItem;
        private ToolStripMenuItem textColorToolStripMenuItem;
        private ToolStripMenuItem textBackgroundColorToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem leftJustifyToolStripMenuItem;
        private ToolStripMenuItem centerToolStripMenuItem;
        private ToolStripMenuItem rightJustifyToolStripMenuItem;
        private ContextMenuStrip contextMenuStrip2;
        /// <summary>
        /// Target editor. It is saved, spell-checked and replaced in, and in FinalEdit it is copied
        /// back to the current document. BuildMenu takes the form's main menu from it, and only its
        /// Preprocess event is handled.
        /// </summary>
        private WSTRichTextBox wrtbTarget;
        /// <summary>
        /// Header strip above the target pane.
        /// </summary>
        private StatusStrip statusStripPrevious;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private ToolStripContainer toolStripContainerWorkArea;
        private ToolStrip toolStripEdit;
        private ToolStripButton btnTOC;
        private ToolStripButton printToolStripButton;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton cutToolStripButton;
        private ToolStripButton copyToolStripButton;
        private ToolStripButton pasteToolStripButton;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripButton saveToolStripButton;
        private ToolStripButton btnAddHyperlink;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem cutToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem1;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private ToolStripButton btnSpellCheck;
        private ToolStripSeparator toolStripSeparator3;
        /// <summary>
        /// Work-area split in Panel1 and lookup panes in Panel2. The FinalEdit constructor
        /// collapses Panel2, and nothing shown here expands it again.
        /// </summary>
        private SplitContainer splitMaster;
        private SplitContainer splitResources;
        /// <summary>
        /// Concordance results. GetResources writes a progress text here before searching, and the
        /// TM completion handler replaces it with results and highlights.
        /// </summary>
        private RichTextBox rtbPhraseTM;
        /// <summary>
        /// Terminology grid. Column headers are hidden by the designer, and PopulateDGVFirst2
        /// rebuilds the columns for each result.
        /// </summary>
        private DataGridView dgvGloss;
        private StatusStrip statusStrip2;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private StatusStrip statusStrip3;
        private ToolStripStatusLabel toolStripStatusLabel4;
        /// <summary>
        /// Designer columns that appear only until the first terminology result; PopulateDGVFirst2
        /// removes them and adds its own.
        /// </summary>
        private DataGridViewTextBoxColumn Source;
        private DataGridViewTextBoxColumn Gloss;
        private DataGridViewTextBoxColumn Definition;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripLabel toolStripLabel1;
        /// <summary>
        /// Editable zoom box. Both selection changes and key releases parse its text and apply the
        /// value to the source pane.
        /// </summary>
        private ToolStripComboBox ddlZoomSource;
        private ToolStripLabel toolStripLabel2;
        /// <summary>
        /// The same as ddlZoomSource, but applied to the target pane.
        /// </summary>
        private ToolStripComboBox ddlZoomTarget;
        private ToolStripSeparator toolStripSeparator6;
        /// <summary>
        /// A label rather than a button; its Click handler opens the word count dialog.
        /// </summary>
        private ToolStripLabel btnWordCount;

        /// <summary>
        /// Leaves _editType Invalid, so loadConfig, BuildMenu and OnClosing take none of their mode
        /// branches.
        /// </summary>
        private MultiEdit()
        {
            // The same field defaults are repeated at the top of each constructor, because the
            // constructors do not chain.
            this._srcLocale = "";
            this._tarLocale = "";
            this._srcLang = "";
            this._tarLang = "";
            this._findText = "";
            // Both workers exist from construction, but handlers are attached only in the
            // SimpleEdit constructor.
            this._findTMs = new BackgroundWorker();
            this._findTerms = new BackgroundWorker();
            this._editType = EditType.Invalid;
            this._saveChanges = false;
            // Creates and wires every designer control. The fields set above touch no control, so
            // they can come before it.
            this.InitializeComponent();
        }

        /// <summary>
        /// SimpleEdit constructor. Steps run in this order: designer setup, mode, languages, editor
        /// toolbar and menu, stored layout, file loading, the tip box and finally worker wiring.
        /// </summary>
        public MultiEdit(Form1 master, string srcFile, string tarFile, string srcLang, string tarLang, string srcLocale, string tarLocale, Enterprise enterprise, FluencyServer fsRes)
        {
            this._srcLocale = "";
            this._tarLocale = "";
            this._srcLang = "";
            this._tarLang = "";
            this._findText = "";
            this._findTMs = new BackgroundWorker();
            this._findTerms = new BackgroundWorker();
            this._editType = EditType.Invalid;
            this._saveChanges = false;
            this.InitializeComponent();
            // _editType must be set before BuildMenu and loadConfig, because both branch on it and
            // do nothing while it is Invalid.
            this._editType = EditType.SimpleEdit;
            // Unlike FinalEdit, which keeps only the first two characters, the full tarLocale
            // string is stored here. Spell check and word count therefore get the locale in a
            // different form in the two modes.
            this._masterForm = master;
            this._srcLang = srcLang;
            this._tarLang = tarLang;
            this._srcLocale = srcLocale;
            this._tarLocale = tarLocale;
            // Same toolbar and menu setup as the FinalEdit constructor. Here any exception is
            // swallowed so the form still opens.
            try
            {
                this.wrtbTarget.TerSetFlags4(true, 0x2000);
                this.wrtbTarget.HorzScrollBar = true;
                this.wrtbSource.HorzScrollBar = true;
                this.wrtbTarget.TerHideToolbarIcon(4, true);
                this.wrtbTarget.TerHideToolbarIcon(5, true);
                this.wrtbTarget.TerHideToolbarIcon(6, true);
                this.wrtbTarget.TerHideToolbarIcon(11, true);
                this.wrtbTarget.TerHideToolbarIcon(12, true);
                this.wrtbTarget.TerHideToolbarIcon(0x1b, true);
                this.wrtbTarget.TerHideToolbarIcon(10, true);
                this.wrtbTarget.TerHideToolbarIcon(9, true);
                this.wrtbTarget.TerHideToolbarIcon(7, true);
                this.wrtbTarget.TerHideToolbarIcon(8, true);
                this.wrtbTarget.TerHideToolbarIcon(0x1a, true);
                // Runs after all the hide calls, the same as in the FinalEdit constructor.
                this.wrtbTarget.TerRecreateToolbar(true);
                this.wrtbSource.Command = 0x2e8;
                this.wrtbTarget.Command = 0x2e8;
                // An exception from any editor call above skips BuildMenu, so the form can open
                // without the editor's menu and without the mode items.
                this.BuildMenu();
            }
            catch
            {
            }
            // The layout is restored before the documents load, so the split and window size are
            // already in place while the loading window shows.
            this.loadConfig();
            // An exception from the target load is not caught, so it leaves this constructor and
            // CreateSimpleEdit returns no form.
            this.OpenFiles(srcFile, tarFile, srcLang, tarLang);
            if (this._masterForm._showTips)
            {
                MessageBoxEx p;
                // The tip box is created once under the same name as MSGBX_SIMPLE_EDIT and then
                // reused. AllowSaveResponse lets the user stop it from showing again.
                if (MessageBoxExManager.GetMessageBox("msgBxSimpleEdit") == null)
                {
                    // The box is configured only when it is first created; later forms reuse the
                    // stored instance as it is.
                    p = MessageBoxExManager.CreateMessageBox("msgBxSimpleEdit");
                    p.AddButtons(MessageBoxButtons.OK);
                    p.Text = "This Tool is for editing and proofreading documents.\n\nOnly changes made to the target document will be saved.\n\nHighlight text to engage the Concordance and Terminology lookups.\n\nTrack Changes is located under the Edit menu, but you must must save to Rich Text Format (.rtf) to preserve your changes.";
                    p.Icon = MessageBoxExIcon.Information;
                    p.Caption = "TIP";
                    p.AllowSaveResponse = true;
                    p.SaveResponseText = "Don\'t remind me of this again.";
                }
                else
                {
                    p = MessageBoxExManager.GetMessageBox("msgBxSimpleEdit");
                }
                p.Show(this);
            }
            // The lookup workers are wired only after the files have loaded.
            this._findTMs.DoWork += new DoWorkEventHandler(this._findTMs_DoWork);
            this._findTMs.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this._findTMs_RunWorkerCompleted);
            // CancelAsync, which GetResources calls on a busy worker, throws
            // InvalidOperationException unless WorkerSupportsCancellation is true.
            this._findTMs.WorkerSupportsCancellation = true;
            this._findTerms.DoWork += new DoWorkEventHandler(this._findTerms_DoWork);
            this._findTerms.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this._findTerms_RunWorkerCompleted);
            this._findTerms.WorkerSupportsCancellation = true;
        }
        /// <summary>
        /// FinalEdit constructor. Unlike SimpleEdit, its editor toolbar and menu calls are not
        /// wrapped in a try, so an exception from them reaches the caller. It attaches no worker
        /// handlers and shows no tip.
        /// </summary>
        public MultiEdit(Form1 master, string sourceRTF, string targetRTF, string extension, string filename, string locale, Enterprise enterprise, FluencyServer fsres)
        {
            this._srcLocale = "";
            this._tarLocale = "";
            this._srcLang = "";
            this._tarLang = "";
            this._findText = "";
            this._findTMs = new BackgroundWorker();
            this._findTerms = new BackgroundWorker();
            this._editType = EditType.Invalid;
            this._saveChanges = false;
            this.InitializeComponent();
            this._editType = EditType.FinalEdit;
            this.Text = "Final Review";
            // loadConfig never touches splitMaster, so the lookup panes stay collapsed whatever
            // layout was stored.
            this.splitMaster.Panel2Collapsed = true;
            this._masterForm = master;
            // loadConfig needs both _editType and _masterForm, which are set just above.
            this.loadConfig();
            this._extension = extension;
            this._filename = filename;
            // A locale of two characters or fewer leaves _tarLocale empty. For example, "de-DE"
            // becomes "de", but "de" stays "". Spell check and word count then use the empty
            // locale.
            if (locale.Length > 2)
            {
                this._tarLocale = locale.Substring(0, 2);
            }
            // FinalEdit loads ready-made RTF strings, while SimpleEdit opens files through the
            // master form.
            this.LoadRTF(targetRTF, sourceRTF);
            // _enter and _fsres are set only in FinalEdit. SimpleEdit ignores its enterprise and
            // fsRes arguments, and only SendToAligner uses them.
            this._enter = enterprise;
            this._fsres = fsres;
            // Here the editor setup runs after the RTF is loaded, while SimpleEdit does it before
            // loading its files.
            this.wrtbTarget.TerSetFlags4(true, 0x2000);
            this.wrtbTarget.HorzScrollBar = true;
            this.wrtbSource.HorzScrollBar = true;
            this.wrtbTarget.TerHideToolbarIcon(4, true);
            this.wrtbTarget.TerHideToolbarIcon(5, true);
            this.wrtbTarget.TerHideToolbarIcon(6, true);
            this.wrtbTarget.TerHideToolbarIcon(11, true);
            this.wrtbTarget.TerHideToolbarIcon(12, true);
            this.wrtbTarget.TerHideToolbarIcon(0x1b, true);
            this.wrtbTarget.TerHideToolbarIcon(10, true);
            this.wrtbTarget.TerHideToolbarIcon(9, true);
            this.wrtbTarget.TerHideToolbarIcon(7, true);
            this.wrtbTarget.TerHideToolbarIcon(8, true);
            this.wrtbTarget.TerHideToolbarIcon(0x1a, true);
            this.wrtbTarget.TerRecreateToolbar(true);
            this.wrtbSource.Command = 0x2e8;
            this.wrtbTarget.Command = 0x2e8;
            // In FinalEdit this adds the Manually Align and Save Changes and Return items to the
            // first menu.
            this.BuildMenu();
        }

        /// <summary>
        /// Only forwards to the nine-argument SimpleEdit constructor. The two factories take
        /// different numbers of arguments, nine here and eight for FinalEdit, and that is what
        /// tells the constructor overloads apart.
        /// </summary>
        public static MultiEdit CreateSimpleEdit(Form1 master, string srcFile, string tarFile, string srcLang, string tarLang, string srcLocale, string tarLocale, Enterprise enterprise, FluencyServer fsRes)
        {
            return new MultiEdit(master, srcFile, tarFile, srcLang, tarLang, srcLocale, tarLocale, enterprise, fsRes);
        }

        /// <summary>
        /// Forwards to the eight-argument FinalEdit constructor; sourceRTF and targetRTF are RTF
        /// text, not file paths.
        /// </summary>
        public static MultiEdit CreateFinalEdit(Form1 master, string sourceRTF, string targetRTF, string extension, string filename, string locale, Enterprise enterprise, FluencyServer fsres)
        {
            return new MultiEdit(master, sourceRTF, targetRTF, extension, filename, locale, enterprise, fsres);
        }

        /// <summary>
        /// Must run after _editType is set. While it is Invalid, only the hiding and the two items
        /// for the third top-level menu are applied.
        /// </summary>
        private void BuildMenu()
        {
            // The menu comes from the editor control, and the hidden items are chosen by position.
            // Item order in that menu must stay stable for these indexes.
            base.Menu = this.wrtbTarget.BuildMenu();
            base.Menu.MenuItems[0].MenuItems[0].Visible = false;
            base.Menu.MenuItems[0].MenuItems[1].Visible = false;
            base.Menu.MenuItems[0].MenuItems[2].Visible = false;
            base.Menu.MenuItems[0].MenuItems[3].Visible = false;
            base.Menu.MenuItems[0].MenuItems[4].Visible = false;
            base.Menu.MenuItems[0].MenuItems[10].Visible = false;
            // The ninth top-level menu is hidden as a whole, in every mode.
            base.Menu.MenuItems[8].Visible = false;
            if (this._editType == EditType.SimpleEdit)
            {
                // Ids passed here are handled in wrtbTarget_PreProccess. The "-" entries with id 0
                // are separators.
                this.wrtbTarget.TerAddMenuItem(base.Menu.MenuItems[0], "Save As", 0x3e8);
                this.wrtbTarget.TerAddMenuItem(base.Menu.MenuItems[0], "-", 0);
                this.wrtbTarget.TerAddMenuItem(base.Menu.MenuItems[0], "Exit", 0x3e9);
            }
            else if (this._editType == EditType.FinalEdit)
            {
                this.wrtbTarget.TerAddMenuItem(base.Menu.MenuItems[0], "Manually Align in Alignment Tool", 0x3ee);
                this.wrtbTarget.TerAddMenuItem(base.Menu.MenuItems[0], "Save As", 0x3e8);
                this.wrtbTarget.TerAddMenuItem(base.Menu.MenuItems[0], "-", 0);
                this.wrtbTarget.TerAddMenuItem(base.Menu.MenuItems[0], "Return to Fluency", 0x3e9);
                this.wrtbTarget.TerAddMenuItem(base.Menu.MenuItems[0], "Save Changes and Return", 0x3ed);
            }
            // These items go into the third top-level menu in every mode, including Invalid.
            this.wrtbTarget.TerAddMenuItem(base.Menu.MenuItems[2], "-", 0);
            this.wrtbTarget.TerAddMenuItem(base.Menu.MenuItems[2], "Switch Verticle/Horizontal Work Area", 0x3ea);
            this.wrtbTarget.TerAddMenuItem(base.Menu.MenuItems[2], "Hide/Show Source Document", 0x3eb);
        }

        /// <summary>
        /// Called only by the FinalEdit constructor; SimpleEdit loads files through OpenFiles
        /// instead.
        /// </summary>
        private void LoadRTF(string rtfTarget, string rtfSource)
        {
            // MemoryCleanup runs between the two loads, so both large RTF strings are not
            // processed back to back without a cleanup.
            this.wrtbTarget.Rtf = rtfTarget;
            this._masterForm.MemoryCleanup();
            this.wrtbSource.Rtf = rtfSource;
        }

        /// <summary>
        /// Loads each file with the master form's OpenSourceFile, which leaves the result in
        /// WrtbTemp, then copies that RTF into the pane. Called only from the SimpleEdit
        /// constructor.
        /// </summary>
        private void OpenFiles(string srcFile, string tarFile, string srcLanguage, string tarLanguage)
        {
            LoadStatus loading = new LoadStatus("Loading Source document...", "");
            loading.Show(this);
            // Refresh paints the status window at once, because the loads that follow run on this
            // same thread.
            loading.Refresh();
            try
            {
                this._masterForm.OpenSourceFile(false, srcFile);
            }
            catch (Exception ex)
            {
                // Out-of-memory failures are recognised by the exception text containing
                // "OutOfMemory".
                if (ex.ToString().Contains("OutOfMemory"))
                {
                    MessageBox.Show(Form.ActiveForm ?? this, "Your system does not have enough memory to open this file.", "Insufficient Memory", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    MessageBox.Show(Form.ActiveForm ?? this, "An unknown error ocurred while trying to open this file.", "File Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            // The master form's WrtbTemp serves as a scratch buffer for each load. Its RTF is
            // copied only when non-empty, so a failed load leaves the pane empty.
            if (this._masterForm.WrtbTemp.Rtf != null && this._masterForm.WrtbTemp.Rtf != "")
            {
                this.wrtbSource.Rtf = this._masterForm.WrtbTemp.Rtf;
            }
            this._masterForm.MemoryCleanup();
            // The same status window is reused for the second load with new text.
            loading.UpdateStatus("Loading Target document...", "");
            loading.Refresh();
            // Unlike the source load, an exception from loading the target is not caught here.
            this._masterForm.OpenSourceFile(false, tarFile);
            if (this._masterForm.WrtbTemp.Rtf != null && this._masterForm.WrtbTemp.Rtf != "")
            {
                this.wrtbTarget.Rtf = this._masterForm.WrtbTemp.Rtf;
            }
            // The master form's loader state is released once both panes hold their RTF.
            this._masterForm._loadDoc = null;
            // After this, WrtbTemp stays null until the master form assigns it again.
            this._masterForm.WrtbTemp = null;
            this._masterForm.MemoryCleanup();
            loading.Close();
            try
            {
                loading.Dispose();
            }
            catch
            {
            }
            // Right-to-left is decided from the language names after loading. A pane whose
            // language is not right-to-left keeps the designer setting.
            if (this._masterForm.CheckRightToLeft(srcLanguage))
            {
                this.wrtbSource.RightToLeft = RightToLeft.Yes;
            }
            if (this._masterForm.CheckRightToLeft(tarLanguage))
            {
                this.wrtbTarget.RightToLeft = RightToLeft.Yes;
            }
        }
        /// <summary>
        /// ActionType 1 with these ActionIds comes from the items BuildMenu adds. 0x3e8 is Save As,
        /// 0x3e9 is Exit or Return to Fluency, 0x3ea switches the layout, 0x3eb hides or shows the
        /// source, 0x3ed is Save Changes and Return, and 0x3ee is Manually Align.
        /// </summary>
        protected void wrtbTarget_PreProccess(object Sender, int ActionType, int ActionId)
        {
            // Other action types, and any id not listed, pass through without effect here.
            if (ActionType == 1)
            {
                if (ActionId == 0x3e8)
                {
                    this.btnSave_Click(Sender, EventArgs.Empty);
                }
                else if (ActionId == 0x3e9)
                {
                    // Clearing the flag makes OnClosing ask for confirmation in FinalEdit instead
                    // of copying the target back.
                    this._saveChanges = false;
                    this.btnCancel_Click(Sender, EventArgs.Empty);
                }
                else if (ActionId == 0x3ea)
                {
                    this.SwitchView_Click(Sender, EventArgs.Empty);
                }
                else if (ActionId == 0x3eb)
                {
                    this.btnHide_Click(Sender, EventArgs.Empty);
                }
                else if (ActionId == 0x3ec)
                {
                    this.Help();
                }
                else if (ActionId == 0x3ed)
                {
                    // OnClosing reads this flag in FinalEdit. When it is true, the target RTF is
                    // copied to the current document without a prompt.
                    this._saveChanges = true;
                    base.Close();
                }
                else if (ActionId == 0x3ee)
                {
                    this.SendToAligner();
                }
            }
        }

        /// <summary>
        /// Builds the aligner from the master form's current document, so _curDoc must index a
        /// valid entry of _Documents.
        /// </summary>
        private void SendToAligner()
        {
            if (this.AssertType(EditType.FinalEdit))
            {
                // Available only in FinalEdit. It sends both panes as plain text together with the
                // current document's locales, domain, client and project.
                Align a = new Align(_masterForm, this.wrtbSource.Text, this.wrtbTarget.Text, this._masterForm._Documents[this._masterForm._curDoc].SrcLocale, this._masterForm._Documents[this._masterForm._curDoc].TarLocale, this._masterForm._Documents[this._masterForm._curDoc].Domain, this._masterForm._Documents[this._masterForm._curDoc].Client, this._masterForm._Documents[this._masterForm._curDoc].Project, LanguageConversion.GetLanguageFromLocale(this._masterForm._Documents[this._masterForm._curDoc].SrcLocale), LanguageConversion.GetLanguageFromLocale(this._masterForm._Documents[this._masterForm._curDoc].TarLocale), this._enter, this._fsres, false);
                // Shown modeless with this form as owner, so it stays above this form while both
                // are open.
                a.Show(this);
            }
        }

        private void SwitchView_Click(object sender, EventArgs e)
        {
            // Reached from the switch menu item through wrtbTarget_PreProccess; each switch also
            // recentres the splitter.
            this.swapOrientation();
        }

        private void SaveAs_Click(object sender, EventArgs e)
        {
            this.Save();
        }

        /// <summary>
        /// Also reached from the Save As menu item through wrtbTarget_PreProccess.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            this.Save();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Close goes through OnClosing, so the prompts and the FinalEdit hand-back still
            // apply.
            base.Close();
        }

        private void btnTOC_Click(object sender, EventArgs e)
        {
            // The table is inserted at the target cursor. The arguments differ by mode, and
            // FinalEdit also repaginates afterwards.
            if (MessageBox.Show(Form.ActiveForm ?? this, "If no headings are detected, no table will be built.\nBefore inserting the table, place the cursor\nat the appropriate position in the target window.\nAre you ready to insert the table?", "Table of Contents", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                if (this._editType == EditType.SimpleEdit)
                {
                    this.wrtbTarget.TerInsertToc2(1, "Heading 1", 1, 10, true);
                    return;
                }
                if (this._editType == EditType.FinalEdit)
                {
                    this.wrtbTarget.TerInsertToc2(0, "Junk", 1, 10, true);
                    this.wrtbTarget.TerRepaginate(false);
                }
            }
        }

        /// <summary>
        /// Collapsing panel 1 hides the source pane. The state is stored on close by saveConfig.
        /// </summary>
        private void btnHide_Click(object sender, EventArgs e)
        {
            if (!this.splitContainerWorkArea.Panel1Collapsed)
            {
                this.splitContainerWorkArea.Panel1Collapsed = true;
            }
            else
            {
                this.splitContainerWorkArea.Panel1Collapsed = false;
            }
        }

        private void saveToolStripButton_Click(object sender, EventArgs e)
        {
            this.Save();
        }

        private void printToolStripButton_Click(object sender, EventArgs e)
        {
            // Only the target pane is printed.
            this.wrtbTarget.TerPrint(true);
        }

        /// <summary>
        /// Cut and copy act on the target when it has focus, and otherwise on the source.
        /// </summary>
        private void cutToolStripButton_Click(object sender, EventArgs e)
        {
            if (this.wrtbTarget.Focused)
            {
                this.wrtbTarget.Cut();
            }
            else
            {
                this.wrtbSource.Cut();
            }
        }

        private void copyToolStripButton_Click(object sender, EventArgs e)
        {
            if (this.wrtbTarget.Focused)
            {
                this.wrtbTarget.Copy();
            }
            else
            {
                this.wrtbSource.Copy();
            }
        }

        /// <summary>
        /// Paste goes only to the target; with focus anywhere else it does nothing.
        /// </summary>
        private void pasteToolStripButton_Click(object sender, EventArgs e)
        {
            if (this.wrtbTarget.Focused)
            {
                this.wrtbTarget.Paste();
            }
        }

        /// <summary>
        /// The dialog is built in code. Closing it other than by the OK button returns Cancel, and
        /// no link is inserted.
        /// </summary>
        private void btnAddHyperlink_Click(object sender, EventArgs e)
        {
            this._tempForm = new Form();
            this._tempbox = new TextBox();
            Label a = new Label();
            Button btn = new Button();
            btn.Text = "OK";
            btn.Left = 240;
            btn.Top = 20;
            // The OK button sets the dialog result itself; no AcceptButton or CancelButton is
            // assigned to the dialog.
            btn.Click += new EventHandler(this.tempBtn_Click);
            a.Text = "Hyperlink Address: ";
            this._tempForm.Controls.Add(a);
            this._tempForm.Controls.Add(this._tempbox);
            this._tempForm.Controls.Add(btn);
            this._tempForm.Height = 100;
            this._tempForm.Width = 340;
            this._tempForm.Icon = base.Icon;
            this._tempForm.Text = "Hyperlink";
            this._tempForm.MinimizeBox = false;
            this._tempForm.MaximizeBox = false;
            this._tempbox.Top = 20;
            this._tempbox.Left = 120;
            a.Top = 20;
            a.Left = 10;
            if (this._tempForm.ShowDialog(this) == DialogResult.OK)
            {
                // The selected target text becomes the link text, and the selected text is then
                // cleared.
                this.wrtbTarget.TerInsertHyperlink(this.wrtbTarget.SelectedText, this._hyperlinkAddress, 0, true);
                this.wrtbTarget.SelectedText = "";
            }
        }

        private void tempBtn_Click(object sender, EventArgs e)
        {
            // DialogResult and the address are set before Close, so ShowDialog returns OK with
            // _hyperlinkAddress filled in.
            this._tempForm.DialogResult = DialogResult.OK;
            this._hyperlinkAddress = this._tempbox.Text;
            this._tempForm.Close();
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The context-menu handlers act on a fixed pane whatever has focus, unlike the toolbar
            // buttons. The source menu offers only Copy.
            this.wrtbSource.Copy();
        }

        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The target's context menu acts on the target pane.
            this.wrtbTarget.Cut();
        }

        private void copyToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.wrtbTarget.Copy();
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.wrtbTarget.Paste();
        }

        private void Help()
        {
        }

        private void fontToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FontDialog dlg = new FontDialog();
            // The second out value of GetFontInfo is used below as the point size, and the third
            // as style bits. The bits are 1 underline, 2 bold, 4 italic and 8 strikeout. For
            // example, 6 gives Bold | Italic.
            int textEffectiveFont = this.wrtbTarget.TerGetEffectiveFont();
            string font;
            int fontCharSet;
            int pointSize;
            this.wrtbTarget.GetFontInfo(textEffectiveFont, out font, out fontCharSet, out pointSize);
            FontStyle regular = FontStyle.Regular;
            int textStyle = pointSize & 2;
            if (textStyle != 0)
            {
                // Plain assignment is enough here because regular still holds FontStyle.Regular at
                // this point.
                regular = FontStyle.Bold;
            }
            int mask = pointSize & 1;
            if (mask != 0)
            {
                regular |= FontStyle.Underline;
            }
            mask = pointSize & 4;
            if (mask != 0)
            {
                regular |= FontStyle.Italic;
            }
            mask = pointSize & 8;
            if (mask != 0)
            {
                regular |= FontStyle.Strikeout;
            }
            Font f = new Font(font, (float)fontCharSet, regular);
            dlg.Font = f;
            dlg.ShowDialog(this);
            // The name and size are written back only when they differ from the values read before
            // the dialog opened.
            if (font != dlg.Font.Name)
            {
                this.wrtbTarget.SetTerFont(dlg.Font.Name, true);
            }
            if (dlg.Font.Size != fontCharSet)
            {
                // The size is truncated to a whole number, so 10.5 is applied as 10.
                this.wrtbTarget.SetTerPointSize((int)dlg.Font.Size, true);
            }
            if (dlg.Font.Style != ((FontStyle)pointSize))
            {
                // All four styles are reapplied whenever the style differs. Only the last call
                // passes true.
                bool val = (dlg.Font.Style & FontStyle.Bold) != FontStyle.Regular;
                this.wrtbTarget.SetTerCharStyle(2, val, false);
                val = (dlg.Font.Style & FontStyle.Underline) != FontStyle.Regular;
                this.wrtbTarget.SetTerCharStyle(1, val, false);
                val = (dlg.Font.Style & FontStyle.Italic) != FontStyle.Regular;
                this.wrtbTarget.SetTerCharStyle(4, val, false);
                val = (dlg.Font.Style & FontStyle.Strikeout) != FontStyle.Regular;
                this.wrtbTarget.SetTerCharStyle(8, val, true);
            }
        }

        private void textColorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A selection of only whitespace counts as no selection.
            if (this.wrtbTarget.SelectedText.Trim() != "")
            {
                ColorDialog cd = new ColorDialog();
                // The color is applied only when the dialog is confirmed, using the dialog's
                // chosen color.
                if (cd.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                Color c = cd.Color;
                // The color goes to the editor's current selection, which the check above required
                // to contain more than whitespace.
                this.wrtbTarget.SetTerColor(c, true);
            }
            else
            {
                MessageBox.Show(Form.ActiveForm ?? this, "Please highlight text to change the color", "Text Color", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void textBackgroundColorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.wrtbTarget.SelectedText.Trim() != "")
            {
                ColorDialog cd = new ColorDialog();
                if (cd.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                Color c = cd.Color;
                this.wrtbTarget.SetTerBkColor(c, true);
            }
            else
            {
                MessageBox.Show(Form.ActiveForm ?? this, "Please highlight text to change the background color", "Background Color", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void leftJustifyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.wrtbTarget.SetTerParaFmt(0x400, true, true);
        }

        private void centerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.wrtbTarget.SetTerParaFmt(1, true, true);
        }

        private void rightJustifyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.wrtbTarget.SetTerParaFmt(2, true, true);
        }

        /// <summary>
        /// Lookups run only in SimpleEdit. Any failure from a lookup is ignored so that mouse-up
        /// never raises an error.
        /// </summary>
        private void wrtbTarget_MouseUp(object sender, MouseEventArgs e)
        {
            if (this._editType == EditType.SimpleEdit)
            {
                try
                {
                    // false marks the selection as coming from the target, which makes
                    // GetResources reverse the language pair.
                    this.GetResources(this.wrtbTarget.SelectedText, false);
                }
                catch
                {
                }
            }
        }

        private void wrtbSource_MouseUp(object sender, MouseEventArgs e)
        {
            if (this._editType == EditType.SimpleEdit)
            {
                try
                {
                    // true gives the source-to-target language pair.
                    this.GetResources(this.wrtbSource.SelectedText, true);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Called from the toolbar button and the Save As menu item. Any exception inside,
        /// including one from the save itself, ends in the same generic message.
        /// </summary>
        private void Save()
        {
            try
            {
                string fileName = "";
                SaveFileDialog dlg = new SaveFileDialog();
                // The PDF entry is added only in FinalEdit. In SimpleEdit every later entry moves
                // up one position in the filter list.
                dlg.Filter = string.Format("Rich Text (*.rtf) |*.rtf|Microsoft Word (*.doc)|*.doc|Microsoft Word 2007 & 2010 (*.docx)|*.docx|{0}Text (*.txt)|*.txt|HTML (*.html, *.htm) |*.html;*.htm|All files (*.*)|*.*", (this._editType == EditType.FinalEdit) ? "Adobe PDF (*.pdf) |*.pdf|" : "");
                // The suggested name is the current document's file name without its extension, so
                // _curDoc must point at a valid document.
                dlg.FileName = Path.GetFileNameWithoutExtension(this._masterForm._Documents[this._masterForm._curDoc].CurrentFilename);
                dlg.Title = "Save Translation";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    fileName = dlg.FileName;
                    if (this._editType == EditType.FinalEdit)
                    {
                        // The target RTF is backed up to a file first. The segment bookmarks are
                        // then stripped for the saved copy, and the backup is loaded back so they
                        // return in the editor.
                        File.WriteAllText(this._masterForm._appDirectory + "\\finaleditrtf.txt", this.wrtbTarget.Rtf);
                        // Each segment of the current document has two bookmarks, "segment_N" and
                        // "segment_N_end". For 3 segments that is segment_0 through segment_2 and
                        // segment_0_end through segment_2_end.
                        for (int i = 0; i < this._masterForm._Documents[this._masterForm._curDoc].Segments.Count; i++)
                        {
                            this.wrtbTarget.TerDeleteBookmark("segment_" + i.ToString());
                            this.wrtbTarget.TerDeleteBookmark("segment_" + i.ToString() + "_end");
                        }
                        // If this throws, the restore below still runs before the catch, so the
                        // editor gets its bookmarks back and the backup file is removed.
                        try
                        {
                            // SaveTranslation receives the editor itself, so it saves what the
                            // editor holds at that moment, without the segment bookmarks.
                            this._masterForm.SaveTranslation(fileName, this.wrtbTarget, true, true, this._masterForm._Documents[this._masterForm._curDoc]);
                        }
                        finally
                        {
                            this.wrtbTarget.Rtf = File.ReadAllText(this._masterForm._appDirectory + "\\finaleditrtf.txt");
                            if (File.Exists(this._masterForm._appDirectory + "\\finaleditrtf.txt"))
                            {
                                File.Delete(this._masterForm._appDirectory + "\\finaleditrtf.txt");
                            }
                        }
                    }
                    else
                    {
                        // SimpleEdit saves the editor as it is, without deleting any bookmarks.
                        this._masterForm.SaveTranslation(fileName, this.wrtbTarget, true, true, this._masterForm._Documents[this._masterForm._curDoc]);
                    }
                }
            }
            catch
            {
                MessageBox.Show(Form.ActiveForm ?? this, "An unknown error occurred while trying to prepare your document to be saved.\n\nYou may have to save your translation via File > Save As instead.");
            }
        }

        private void btnSpellCheck_Click(object sender, EventArgs e)
        {
            // Any exception, including one from opening the dialog, is swallowed, and then no
            // dialog or message appears.
            try
            {
                // Spell check runs only when a Hunspell file exists for the target locale. It
                // works on the target's plain text.
                string tgtHunspellFile = LanguageConversion.GetHunspellFile(this._tarLocale);
                if (tgtHunspellFile != "")
                {
                    // The dialog receives the target's plain text as a string, plus a reference to
                    // this form.
                    MultiEditFinalSpellCheck fSpell = new MultiEditFinalSpellCheck(this._masterForm, this, this.wrtbTarget.Text);
                    // Shown modeless and without an owner, unlike the aligner.
                    fSpell.Show();
                }
                else
                {
                    MessageBox.Show(Form.ActiveForm ?? this, "Spell Check unavailable in target language");
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The edit is wrapped in BeginUpdate/EndUpdate so the replace and the new highlight
        /// repaint once. The highlight uses the replacement's length: replacing 5 characters with 7
        /// highlights start to start+7.
        /// </summary>
        public void UpdateTranForSpell(int start, int length, string replaceText)
        {
            this.wrtbTarget.BeginUpdate();
            this.wrtbTarget.Select(start, length);
            this.wrtbTarget.SelectedText = replaceText;
            this.SpellCheckHighlight(start, replaceText.Length);
            this.wrtbTarget.EndUpdate();
        }

        /// <summary>
        /// The caret moves to the end of the highlighted range.
        /// </summary>
        public void SpellCheckHighlight(int start, int length)
        {
            // ClearHighlight only collapses the selection; it changes no colours.
            this.ClearHighlight();
            this.wrtbTarget.Select(start, length);
            this.wrtbTarget.SetTerCursorPos(start + length, -1, false);
        }

        public void ClearHighlight()
        {
            // Collapses the selection to position 0, which also moves the caret there; no
            // background colour is changed.
            this.wrtbTarget.Select(0, 0);
        }

        /// <summary>
        /// A plain equality test. Callers use it to skip work that belongs to the other mode.
        /// </summary>
        private bool AssertType(EditType type)
        {
            return (type == this._editType);
        }

        /// <summary>
        /// Shared entry point for both lookups, called from the mouse-up handlers of either pane.
        /// </summary>
        private void GetResources(string selectedText, bool isSource)
        {
            if (this.AssertType(EditType.SimpleEdit))
            {
                selectedText = selectedText.Trim();
                // A selection that is empty after trimming starts no search and leaves both lookup
                // panes as they were.
                if ((selectedText != null) && (selectedText != ""))
                {
                    this._findText = selectedText;
                    // This progress text stays in place unless the TM search completes without
                    // being cancelled.
                    this.rtbPhraseTM.Text = "Searching...0%";
                    this.rtbPhraseTM.Refresh();
                    TransferObject.TMQuery tmQuery = new TransferObject.TMQuery();
                    string langPair = "";
                    string dclang = "";
                    // A selection in the source looks up source-to-target; a selection in the
                    // target looks up the reverse pair. Each is built as "<from> -> <to>".
                    if (isSource)
                    {
                        langPair = this._srcLang + " -> " + this._tarLang;
                        dclang = this._srcLang;
                    }
                    else
                    {
                        langPair = this._tarLang + " -> " + this._srcLang;
                        dclang = this._tarLang;
                    }
                    // The full pair is turned into an abbreviated form and then into the form the
                    // searches expect. Both queries use the same Dict.
                    tmQuery.Dict = LanguageConversion.GetIntegratedFromAbbreviated(LanguageConversion.GetAbbreviatedFromFullPair(langPair));
                    // The query text goes through the same two cleaners used when highlighting the
                    // results, so the highlighted text matches the searched text.
                    tmQuery.SourceText = this._masterForm.TMCleaner(this._masterForm.FluencyCodeCleaner(selectedText, dclang));
                    tmQuery.ResultLimit = 15;
                    // The terminology query gets the trimmed selection as typed, not the cleaned
                    // text used for the TM query.
                    ResourceQuery query = new ResourceQuery(tmQuery.Dict, "", selectedText, 7);
                    // A busy worker is only asked to cancel; this selection is not searched. The
                    // next mouse-up starts the new search. A cancelled run leaves its pane
                    // unchanged.
                    if (!this._findTMs.IsBusy)
                    {
                        this._findTMs.RunWorkerAsync(tmQuery);
                    }
                    else
                    {
                        this._findTMs.CancelAsync();
                    }
                    if (!this._findTerms.IsBusy)
                    {
                        this._findTerms.RunWorkerAsync(query);
                    }
                    else
                    {
                        this._findTerms.CancelAsync();
                    }
                }
            }
        }

        /// <summary>
        /// Both workers return early outside SimpleEdit, because the lookup panes are collapsed in
        /// FinalEdit.
        /// </summary>
        private void _findTMs_DoWork(object sender, DoWorkEventArgs e)
        {
            if (this.AssertType(EditType.SimpleEdit))
            {
                // Runs on a worker thread. The completion handler casts e.Result to a TMItem, and
                // a failed cast is swallowed there.
                BackgroundWorker worker = sender as BackgroundWorker;
                TransferObject.TMQuery argument = (TransferObject.TMQuery)e.Argument;
                this._masterForm.SearchTMConcordanceMain(argument, false, worker, e);
            }
        }

        private void _findTMs_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread once the worker finishes, so it can touch rtbPhraseTM
            // directly.
            if (this.AssertType(EditType.SimpleEdit))
            {
                TransferObject.TMItem result = new TransferObject.TMItem();
                string lowerText = "";
                // index starts positive, so the highlight loop below runs at least once.
                int index = 1;
                int startIndex = index;
                if (e.Error != null)
                {
                    // When the worker failed, its message is shown and the pane keeps its progress
                    // text.
                    MessageBox.Show(Form.ActiveForm ?? this, e.Error.Message);
                }
                else if (!e.Cancelled)
                {
                    try
                    {
                        result = (TransferObject.TMItem)e.Result;
                        if ((result.Source != null) && (result.Source != ""))
                        {
                            // TM results that are not valid RTF fall back to plain text.
                            try
                            {
                                this.rtbPhraseTM.Rtf = result.Source;
                            }
                            catch
                            {
                                this.rtbPhraseTM.Text = result.Source;
                            }
                            // The language used for cleaning follows which pane has focus when the
                            // search completes.
                            string lang = this._srcLang;
                            if (this.wrtbTarget.Focused)
                            {
                                lang = this._tarLang;
                            }
                            // Both the pane text and the search text are lower-cased, so the
                            // highlight search ignores case.
                            lowerText = this.rtbPhraseTM.Text.ToLower();
                            // Each pass searches again one character past the previous hit, so
                            // overlapping occurrences are highlighted too. The loop ends when
                            // IndexOf returns -1.
                            while (index > 0)
                            {
                                // The highlight length below uses the raw _findText length, not
                                // the length of the cleaned text searched for here.
                                index = lowerText.IndexOf(this._masterForm.TMCleaner(this._masterForm.FluencyCodeCleaner(this._findText.ToLower(), lang)), startIndex);
                                if (index > 0)
                                {
                                    this.rtbPhraseTM.SelectionStart = index;
                                    this.rtbPhraseTM.SelectionLength = this._findText.Length;
                                    this.rtbPhraseTM.SelectionBackColor = Color.Yellow;
                                    startIndex = index + 1;
                                }
                            }
                        }
                        else
                        {
                            // A result with an empty source is reported in the pane rather than
                            // leaving the progress text.
                            this.rtbPhraseTM.Text = "None found";
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        private void _findTerms_DoWork(object sender, DoWorkEventArgs e)
        {
            if (this.AssertType(EditType.SimpleEdit))
            {
                BackgroundWorker worker = sender as BackgroundWorker;
                ResourceQuery argument = (ResourceQuery)e.Argument;
                // GetCon is called here on the worker thread, with the query's Dict, to supply the
                // last argument.
                this._masterForm.GetExtendedResources(true, argument, worker, e, this._masterForm.GetCon(argument.Dict));
            }
        }

        private void _findTerms_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.AssertType(EditType.SimpleEdit))
            {
                ResourceList result;
                if (!e.Cancelled && (e.Result != null))
                {
                    result = (ResourceList)e.Result;
                    // A null result or a cancelled run leaves the grid as it was. An empty list
                    // clears its rows.
                    try
                    {
                        if ((result != null) && (result.ResList.Count > 0))
                        {
                            // For each result, the grid's columns and rows are rebuilt from
                            // scratch.
                            this.PopulateDGVFirst2(result);
                            // Grid direction follows the result on every search, so a
                            // right-to-left list does not leave the grid flipped for the next one.
                            if (result.RightToLeft)
                            {
                                this.dgvGloss.RightToLeft = RightToLeft.Yes;
                            }
                            else
                            {
                                this.dgvGloss.RightToLeft = RightToLeft.No;
                            }
                        }
                        else
                        {
                            this.dgvGloss.Rows.Clear();
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the grid in two passes: first the columns chosen by the list's flags, then one
        /// row per entry. An exception stops the rebuild part way and leaves whatever was already
        /// added.
        /// </summary>
        private void PopulateDGVFirst2(ResourceList resList)
        {
            if (this.AssertType(EditType.SimpleEdit))
            {
                try
                {
                    // Removing every column, including the three added by the designer, leaves the
                    // grid with no rows. The loop runs from the last column down so the indexes
                    // stay valid while columns are removed.
                    for (int i = this.dgvGloss.Columns.Count - 1; i > -1; i--)
                    {
                        this.dgvGloss.Columns.RemoveAt(i);
                    }
                    // Term and Gloss are always added, and the other columns depend on the *Used
                    // flags. Column names are the keys used when filling cells below; the header
                    // text is not visible, because headers are hidden.
                    this.dgvGloss.Columns.Add("Term", "Term");
                    this.dgvGloss.Columns.Add("Gloss", "Glossary");
                    this.dgvGloss.Columns["Gloss"].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    if (resList.DefinitionUsed)
                    {
                        this.dgvGloss.Columns.Add("Definition", "Alternate Glossaries");
                        this.dgvGloss.Columns["Definition"].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    }
                    if (resList.DomainUsed)
                    {
                        this.dgvGloss.Columns.Add("Domain", "Domain");
                    }
                    if (resList.LocaleUsed)
                    {
                        this.dgvGloss.Columns.Add("Locale", "Target Locale");
                    }
                    if (resList.ProjectUsed)
                    {
                        this.dgvGloss.Columns.Add("Project", "Project");
                    }
                    if (resList.ClientUsed)
                    {
                        this.dgvGloss.Columns.Add("Client", "Client");
                    }
                    if (resList.NotesUsed)
                    {
                        this.dgvGloss.Columns.Add("Notes", "Notes");
                        this.dgvGloss.Columns["Notes"].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    }
                    if (resList.SourceUsed)
                    {
                        this.dgvGloss.Columns.Add("Source", "Source");
                        this.dgvGloss.Columns["Source"].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    }
                    if (resList.PosUsed)
                    {
                        this.dgvGloss.Columns.Add("PoS", "PoS");
                    }
                    if (resList.TermTypeUsed)
                    {
                        this.dgvGloss.Columns.Add("TermType", "TermType");
                    }
                    // Rows are added one at a time to an empty grid, so row j is the row just
                    // added for ResList[j]. A cell is filled only when its column was added above.
                    for (int j = 0; j < resList.ResList.Count; j++)
                    {
                        this.dgvGloss.Rows.Add(1);
                        this.dgvGloss.Rows[j].Cells["Term"].Value = resList.ResList[j].Term;
                        this.dgvGloss.Rows[j].Cells["Gloss"].Value = resList.ResList[j].Gloss;
                        if (resList.DefinitionUsed)
                        {
                            this.dgvGloss.Rows[j].Cells["Definition"].Value = resList.ResList[j].Definition;
                        }
                        if (resList.LocaleUsed)
                        {
                            this.dgvGloss.Rows[j].Cells["Locale"].Value = resList.ResList[j].Locale;
                        }
                        if (resList.DomainUsed)
                        {
                            this.dgvGloss.Rows[j].Cells["Domain"].Value = resList.ResList[j].Domain;
                        }
                        if (resList.ProjectUsed)
                        {
                            this.dgvGloss.Rows[j].Cells["Project"].Value = resList.ResList[j].Project;
                        }
                        if (resList.ClientUsed)
                        {
                            this.dgvGloss.Rows[j].Cells["Client"].Value = resList.ResList[j].Client;
                        }
                        if (resList.NotesUsed)
                        {
                            this.dgvGloss.Rows[j].Cells["Notes"].Value = resList.ResList[j].Notes;
                        }
                        if (resList.SourceUsed)
                        {
                            this.dgvGloss.Rows[j].Cells["Source"].Value = resList.ResList[j].Source;
                        }
                        if (resList.PosUsed)
                        {
                            this.dgvGloss.Rows[j].Cells["PoS"].Value = resList.ResList[j].Pos;
                        }
                        if (resList.TermTypeUsed)
                        {
                            this.dgvGloss.Rows[j].Cells["TermType"].Value = resList.ResList[j].TermType;
                        }
                    }
                    // AppMatch widens only the Term column; the others keep the grid's fill
                    // sizing.
                    if (resList.AppMatch)
                    {
                        this.dgvGloss.Columns["Term"].Width = 140;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// In SimpleEdit, Yes cancels the close and leaves the form open; nothing is saved here. In
        /// FinalEdit, the form closes only when changes were kept through Save Changes and Return
        /// or the user confirms. Settings are stored and both editors disposed only on the paths
        /// that close.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Both modes overwrite this initial value before reading it.
            DialogResult result = DialogResult.OK;
            if (this._editType == EditType.SimpleEdit)
            {
                result = MessageBox.Show(Form.ActiveForm ?? this, "Do you want to save your changes before exiting?", "Save", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    e.Cancel = true;
                }
                else
                {
                    this.saveConfig();
                    // The editors are disposed before base.OnClosing raises the Closing event, so
                    // any Closing handler sees them already disposed.
                    this.wrtbSource.Dispose();
                    this.wrtbTarget.Dispose();
                    base.OnClosing(e);
                }
            }
            else if (this._editType == EditType.FinalEdit)
            {
                if (this._saveChanges)
                {
                    // The reviewed RTF goes back into the current document's PreviewRTF and its target
                    // preview, bookmarks included.
                    this._masterForm._Documents[this._masterForm._curDoc].PreviewRTF = this.wrtbTarget.Rtf;
                    this._masterForm.KeepFinalEdit(this.wrtbTarget.Rtf);
                    // Yes sends the saved case down the same close path as a confirmed exit.
                    result = DialogResult.Yes;
                }
                else
                {
                    result = MessageBox.Show(Form.ActiveForm ?? this, "You are exiting without saving your changes. Do you want to proceed?", "Save", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                }
                if (result == DialogResult.Yes)
                {
                    this.saveConfig();
                    this.wrtbSource.Dispose();
                    this.wrtbTarget.Dispose();
                    base.OnClosing(e);
                }
                else
                {
                    // Answering No keeps the form open, and no settings are stored.
                    e.Cancel = true;
                }
            }
            else
            {
                // Invalid mode closes without any prompt and does not store settings.
                base.OnClosing(e);
            }
        }

        private void ddlZoomTarget_Click(object sender, EventArgs e)
        {
            int iZoomPercent = 0;
            // The "%" is stripped before parsing: "125%" gives 125. Text that does not parse
            // leaves the zoom unchanged.
            if (int.TryParse(this.ddlZoomTarget.Text.ToString().Replace("%", ""), out iZoomPercent))
            {
                this.wrtbTarget.TerSetZoom(iZoomPercent);
            }
        }

        /// <summary>
        /// Wired to SelectedIndexChanged in the designer rather than to Click, so picking a list
        /// entry applies it.
        /// </summary>
        private void ddlZoomSource_Click(object sender, EventArgs e)
        {
            int iZoomPercent = 0;
            if (int.TryParse(this.ddlZoomSource.Text.ToString().Replace("%", ""), out iZoomPercent))
            {
                this.wrtbSource.TerSetZoom(iZoomPercent);
            }
        }

        /// <summary>
        /// Runs on every key release. Typing "15" therefore calls TerSetZoom with 1 and then with
        /// 15, once for each digit.
        /// </summary>
        private void ddlZoomTarget_KeyUp(object sender, KeyEventArgs e)
        {
            int iZoomPercent = 0;
            if (int.TryParse(this.ddlZoomTarget.Text.ToString().Replace("%", ""), out iZoomPercent))
            {
                this.wrtbTarget.TerSetZoom(iZoomPercent);
            }
        }

        private void ddlZoomSource_KeyUp(object sender, KeyEventArgs e)
        {
            int iZoomPercent = 0;
            if (int.TryParse(this.ddlZoomSource.Text.ToString().Replace("%", ""), out iZoomPercent))
            {
                this.wrtbSource.TerSetZoom(iZoomPercent);
            }
        }

        private void wrtbTarget_MouseWheel(object sender, MouseEventArgs e)
        {
            // A negative Delta means the wheel turned toward the user. Each notch sends the same
            // message three times, so the other pane moves three steps with wParam 1 going down
            // and 0 going up.
            if (e.Delta < 0)
            {
                // Only the source pane can be hidden, so only it is checked before scrolling.
                if (this.wrtbSource.Visible)
                {
                    SendMessage(this.wrtbSource.Handle, 0x115, (IntPtr)1, IntPtr.Zero);
                    SendMessage(this.wrtbSource.Handle, 0x115, (IntPtr)1, IntPtr.Zero);
                    SendMessage(this.wrtbSource.Handle, 0x115, (IntPtr)1, IntPtr.Zero);
                }
            }
            else if (this.wrtbSource.Visible)
            {
                SendMessage(this.wrtbSource.Handle, 0x115, IntPtr.Zero, IntPtr.Zero);
                SendMessage(this.wrtbSource.Handle, 0x115, IntPtr.Zero, IntPtr.Zero);
                SendMessage(this.wrtbSource.Handle, 0x115, IntPtr.Zero, IntPtr.Zero);
            }
        }

        /// <summary>
        /// Mirrors wrtbTarget_MouseWheel for the other direction. The target is not checked for
        /// visibility, for the reason given there.
        /// </summary>
        private void wrtbSource_MouseWheel(object sender, MouseEventArgs e)
        {
            if (e.Delta < 0)
            {
                SendMessage(this.wrtbTarget.Handle, 0x115, (IntPtr)1, IntPtr.Zero);
                SendMessage(this.wrtbTarget.Handle, 0x115, (IntPtr)1, IntPtr.Zero);
                SendMessage(this.wrtbTarget.Handle, 0x115, (IntPtr)1, IntPtr.Zero);
            }
            else
            {
                SendMessage(this.wrtbTarget.Handle, 0x115, IntPtr.Zero, IntPtr.Zero);
                SendMessage(this.wrtbTarget.Handle, 0x115, IntPtr.Zero, IntPtr.Zero);
                SendMessage(this.wrtbTarget.Handle, 0x115, IntPtr.Zero, IntPtr.Zero);
            }
        }

        /// <summary>
        /// SendMessage delivers each message to the pane's window procedure and waits for it, so
        /// each scroll step is finished before the next call.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int SendMessage(IntPtr hWnd, int wMsg, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// Counts use each pane's locale. In FinalEdit _srcLocale is never set, so the source is
        /// counted with an empty locale.
        /// </summary>
        private void btnWordCount_Click(object sender, EventArgs e)
        {
            int wordCount = Words.WordCountSpecific(LanguageConversion.GetLanguageCodeFromLocale(this._srcLocale), this.wrtbSource.Text);
            int targetWordCount = Words.WordCountSpecific(LanguageConversion.GetLanguageCodeFromLocale(this._tarLocale), this.wrtbTarget.Text);
            // These are the lengths of the panes' plain Text, not of their RTF.
            int length = this.wrtbSource.Text.Length;
            int targetLength = this.wrtbTarget.Text.Length;
            SimpleEditWordCount swc = new SimpleEditWordCount(wordCount, length, targetWordCount, targetLength);
            // Shown modally, so the text cannot change while the counts are on screen.
            swc.ShowDialog(this);
        }

        private void wrtbTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Both editors share this handler, and sender tells which pane's selection seeds a new
            // dialog.
            WSTRichTextBox wstrb = sender as WSTRichTextBox;
            bool flag = false;
            bool flag2 = true;
            // Every key is marked handled by default. Only Ctrl+G and keys not listed below reach
            // the editor.
            e.Handled = true;
            switch (e.KeyData)
            {
                case (Keys.Control | Keys.F):
                    // flag means a new find dialog must be opened; flag2 chooses find (true) or
                    // replace (false) for it. An open dialog is reused instead.
                    if (!Form.IsUsable(this._findReplace))
                    {
                        flag = true;
                        break;
                    }
                    this._findReplace.MoveNext(null, true);
                    break;

                case (Keys.Control | Keys.H):
                    if (!Form.IsUsable(this._findReplace))
                    {
                        flag = true;
                        flag2 = false;
                        break;
                    }
                    this._findReplace.MoveNext(null, false);
                    break;

                case (Keys.Control | Keys.G):
                    e.Handled = false;
                    break;

                // F3 and Ctrl+F3 act the same way: they move on in an open dialog or open a new
                // find dialog.
                case Keys.F3:
                    if (Form.IsUsable(this._findReplace))
                    {
                        this._findReplace.MoveNext(true, null);
                    }
                    else
                    {
                        flag = true;
                    }
                    break;

                case (Keys.Control | Keys.F3):
                    if (Form.IsUsable(this._findReplace))
                    {
                        this._findReplace.MoveNext(true, null);
                    }
                    else
                    {
                        flag = true;
                    }
                    break;

                default:
                    e.Handled = false;
                    break;
            }
            if (flag)
            {
                // The new dialog starts from the selection of whichever pane raised the key.
                this._findReplace = new FindReplace(this, flag2, wstrb.SelectedText, wstrb.SelectionStart);
                this._findReplace.Show(this);
            }
        }

        /// <summary>
        /// The splitter is centred along the split direction. For a vertical split 983 pixels wide,
        /// that is 491.
        /// </summary>
        private void setOrientation(Orientation orientation)
        {
            this.splitContainerWorkArea.Orientation = orientation;
            // For a horizontal split 540 pixels high, the splitter goes to 270.
            this.splitContainerWorkArea.SplitterDistance = (orientation == Orientation.Vertical) ? (this.splitContainerWorkArea.Width / 2) : (this.splitContainerWorkArea.Height / 2);
        }

        private void swapOrientation()
        {
            // Called from the switch menu item through wrtbTarget_PreProccess.
            if (this.splitContainerWorkArea.Orientation == Orientation.Vertical)
            {
                this.setOrientation(Orientation.Horizontal);
            }
            else
            {
                this.setOrientation(Orientation.Vertical);
            }
        }

        /// <summary>
        /// Settings not yet stored fall back to a vertical split with the source shown and the
        /// form's current location and size. A stored Minimized state opens as Normal.
        /// </summary>
        private void loadConfig()
        {
            if (this._editType == EditType.SimpleEdit)
            {
                // setOrientation also recentres the splitter, so only orientation and collapse are
                // restored; saveConfig does not store a splitter position.
                this.setOrientation(this._masterForm.SimpleE_orientation ?? Orientation.Vertical);
                this.splitContainerWorkArea.Panel1Collapsed = this._masterForm.SimpleE_sourceHid ?? false;
                // Location and size are applied separately, so a failure in one does not stop the
                // other.
                try
                {
                    this.Location = this._masterForm.SimpleE_windowLocation ?? this.Location;
                }
                catch
                {
                }
                try
                {
                    base.Size = this._masterForm.SimpleE_windowSize ?? base.Size;
                }
                catch
                {
                }
                // The window state is applied last, after location and size. A stored Maximized
                // state reopens maximized.
                this.WindowState = ((this._masterForm.SimpleE_windowState == FormWindowState.Minimized) || (this._masterForm.SimpleE_windowState == null)) ? FormWindowState.Normal : ((FormWindowState)this._masterForm.SimpleE_windowState);
            }
            else if (this._editType == EditType.FinalEdit)
            {
                // FinalEdit applies the collapse before the orientation, the reverse of the
                // SimpleEdit order; both values end up the same either way.
                this.splitContainerWorkArea.Panel1Collapsed = this._masterForm.FinalE_sourceHid ?? false;
                this.setOrientation(this._masterForm.FinalE_splitWorkArea ?? Orientation.Vertical);
                try
                {
                    this.Location = this._masterForm.FinalE_windowLocation ?? this.Location;
                }
                catch
                {
                }
                try
                {
                    this.Size = this._masterForm.FinalE_windowSize ?? this.Size;
                }
                catch
                {
                }
                this.WindowState = ((this._masterForm.FinalE_windowState == FormWindowState.Minimized) || (this._masterForm.FinalE_windowState == null)) ? FormWindowState.Normal : ((FormWindowState)this._masterForm.FinalE_windowState);
            }
        }

        /// <summary>
        /// Each mode stores its own layout on the master form; loadConfig reads it back the next
        /// time that mode opens.
        /// </summary>
        private void saveConfig()
        {
            // Called only from OnClosing, on the paths that actually close. Location and Size are
            // read as they are at close, so a maximized window stores its maximized bounds.
            if (this._editType == EditType.SimpleEdit)
            {
                this._masterForm.SimpleE_orientation = new Orientation?(this.splitContainerWorkArea.Orientation);
                this._masterForm.SimpleE_sourceHid = new bool?(this.splitContainerWorkArea.Panel1Collapsed);
                this._masterForm.SimpleE_windowLocation = new Point?(this.Location);
                this._masterForm.SimpleE_windowSize = new Size?(this.Size);
                this._masterForm.SimpleE_windowState = new FormWindowState?(this.WindowState);
            }
            else if (this._editType == EditType.FinalEdit)
            {
                this._masterForm.FinalE_sourceHid = new bool?(this.splitContainerWorkArea.Panel1Collapsed);
                this._masterForm.FinalE_splitWorkArea = new Orientation?(this.splitContainerWorkArea.Orientation);
                this._masterForm.FinalE_windowLocation = new Point?(this.Location);
                this._masterForm.FinalE_windowSize = new Size?(this.Size);
                this._masterForm.FinalE_windowState = new FormWindowState?(this.WindowState);
            }
        }

        /// <summary>
        /// Read-only accessors expose pane state without handing out the editors themselves.
        /// </summary>
        public string TargetSelectedText
        {
            get
            {
                return this.wrtbTarget.SelectedText;
            }
        }

        public int TargetSelectionStart
        {
            get
            {
                return this.wrtbTarget.SelectionStart;
            }
        }

        public int TargetSelectionLength
        {
            get
            {
                return this.wrtbTarget.SelectionLength;
            }
        }

        /// <summary>
        /// Plain text of the source pane, without RTF markup.
        /// </summary>
        public string SourceText
        {
            get
            {
                return this.wrtbSource.Text;
            }
        }

        public string TargetText
        {
            get
            {
                return this.wrtbTarget.Text;
            }
        }
        /// <summary>
        /// With forSource set, the match is coloured in the source. Otherwise the match is coloured
        /// in the target, outside FinalEdit, or only selected, in FinalEdit.
        /// </summary>
        public void FindNextText(int start, int length, bool forSource)
        {
            if (forSource)
            {
                this.wrtbSource.SelectionStart = start;
                this.wrtbSource.SelectionLength = length;
                this.wrtbSource.SelectionBackColor = Color.Yellow;
                // Collapsing the selection after colouring leaves only the yellow background
                // visible, and the caret is then placed at the match start.
                this.wrtbSource.SelectionLength = 0;
                this.wrtbSource.SetTerCursorPos(start, -1, true);
            }
            else if (this._editType != EditType.FinalEdit)
            {
                // The caret and selection are saved and restored around the yellow highlight, so
                // marking a match leaves the user's selection where it was.
                int selectionStart = this.wrtbTarget.SelectionStart;
                int selectionLength = this.wrtbTarget.SelectionLength;
                this.wrtbTarget.SelectionStart = start;
                this.wrtbTarget.SelectionLength = length;
                this.wrtbTarget.SelectionBackColor = Color.Yellow;
                this.wrtbTarget.SelectionStart = selectionStart;
                this.wrtbTarget.SelectionLength = selectionLength;
                this.wrtbTarget.SetTerCursorPos(start, -1, true);
            }
            else
            {
                // In FinalEdit the target match is selected, not coloured, so no background is
                // added to the reviewed text.
                this.wrtbTarget.SelectionStart = start;
                this.wrtbTarget.SelectionLength = length;
            }
        }

        public void ClearFind(int start, int length, bool forSource)
        {
            // Nothing is cleared unless start is not negative, length is positive and the range
            // ends inside the text. For a 10-character text, start 8 with length 3 is skipped.
            if (forSource && ((start > -1) && ((start + length) <= this.wrtbSource.Text.Length)) && (length > 0))
            {
                this.wrtbSource.SelectionStart = start;
                this.wrtbSource.SelectionLength = length;
                // The background is set to white, not back to whatever colour it had before.
                this.wrtbSource.SelectionBackColor = Color.White;
                this.wrtbSource.SelectionLength = 0;
            }
            else if ((this._editType != EditType.FinalEdit) && (((start > -1) && ((start + length) <= this.wrtbTarget.Text.Length)) && (length > 0)))
            {
                int selectionStart = this.wrtbTarget.SelectionStart;
                int selectionLength = this.wrtbTarget.SelectionLength;
                this.wrtbTarget.SelectionStart = start;
                this.wrtbTarget.SelectionLength = length;
                this.wrtbTarget.SelectionBackColor = Color.White;
                this.wrtbTarget.SelectionStart = selectionStart;
                this.wrtbTarget.SelectionLength = selectionLength;
            }
        }

        public void ClearFindHighlight()
        {
            // Every character's background becomes white, including colors set by the user. In
            // FinalEdit only the source pane is touched.
            if (this._editType != EditType.FinalEdit)
            {
                // Each pane is cleared in its own try, so a failure in the target does not stop
                // the source from being cleared.
                try
                {
                    this.wrtbTarget.SelectionStart = 0;
                    this.wrtbTarget.SelectionLength = this.wrtbTarget.Text.Length;
                    this.wrtbTarget.SelectionBackColor = Color.White;
                    this.wrtbTarget.SelectionLength = 0;
                }
                catch
                {
                }
            }
            try
            {
                this.wrtbSource.SelectionStart = 0;
                this.wrtbSource.SelectionLength = this.wrtbSource.Text.Length;
                this.wrtbSource.SelectionBackColor = Color.White;
                this.wrtbSource.SelectionLength = 0;
            }
            catch
            {
            }
        }

        /// <summary>
        /// The loop stops after as many replacements as there were matches at the start. The cap
        /// keeps the count bounded even when a replacement itself matches: pattern "a" with
        /// replacement "aa" adds a new match on every pass.
        /// </summary>
        public void ReplaceAll(Regex search, string replaceWith, bool inSelectionOnly, out int count)
        {
            count = 0;
            // Both branches report every replacement to _findReplace, so that field must hold the
            // dialog when this runs.
            if (inSelectionOnly)
            {
                string replacementString = this.wrtbTarget.SelectedText;
                int matchCount = search.Matches(replacementString).Count;
                Match match = search.Match(replacementString);
                // Example: selection "a-a", pattern "a", replacement "bb". matchCount is 2. The
                // first match is at 0, so next is 0+2=2 and the string becomes "bb-a". Searching
                // from 2 finds index 3, so next is 5 and the string becomes "bb-bb". count reaches
                // 2 and the loop stops.
                while (match.Success && (count < matchCount))
                {
                    // Replaces only the current match in the working copy; the next search starts
                    // after its replacement. The count shown in the find dialog then advances one
                    // step at a time.
                    int next = match.Index + match.Result(replaceWith).Length;
                    replacementString = search.Replace(replacementString, replaceWith, 1, match.Index);
                    match = search.Match(replacementString, next);
                    count++;
                    this._findReplace.UpdateReplacementCount(count);
                }
                // The whole selection is written back in one call, so the editor text changes only
                // once.
                this.wrtbTarget.ReplaceText(this.wrtbTarget.SelectionStart, this.wrtbTarget.SelectionLength, replacementString);
            }
            else
            {
                Match match = search.Match(this.wrtbTarget.Text);
                int matchCount = search.Matches(this.wrtbTarget.Text).Count;
                // Example: text "cat cat", pattern "cat", replacement "dog". matchCount is 2. The
                // first replacement is at 0, and the next search starts at 0+3=3 and finds index
                // 4. After the second replacement count is 2, and the loop stops.
                while (match.Success && (count < matchCount))
                {
                    // match.Result expands group references such as $1 in replaceWith against this
                    // match. Only the span from match.Index to match.Index + match.Length is
                    // handed to the editor.
                    string replaced = match.Result(replaceWith);
                    // The editor receives the matched text, the expanded replacement, a fixed 20,
                    // and the match's start and end in the current text.
                    this.wrtbTarget.TerSearchReplace2(match.Value, replaced, 20, match.Index, match.Index + match.Length);
                    // The text is searched again after each replacement, starting just past the
                    // inserted text, because earlier replacements shift the positions of later
                    // matches.
                    match = search.Match(this.wrtbTarget.Text, match.Index + replaced.Length);
                    count++;
                    this._findReplace.UpdateReplacementCount(count);
                }
            }
        }

        /// <summary>
        /// Replaces findText.Length characters of the target, starting at start, with replaceText.
        /// The text at start is not compared with findText first.
        /// </summary>
        public void Replace(string replaceText, string findText, int start)
        {
            this.wrtbTarget.ReplaceText(start, findText.Length, replaceText);
        }

        /// <summary>
        /// Only the designer's components are disposed here. The two editors are disposed in
        /// OnClosing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The work-area split sits in splitMaster's Panel1 and the lookup split
        /// in its Panel2. The mouse, key, Preprocess, menu and zoom handlers are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle cellStyle12 = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle13 = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle14 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Fluency.MultiEdit));
            this.splitContainerWorkArea = new System.Windows.Forms.SplitContainer();
            this.wrtbSource = new Fluency.WSTRichTextBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.wrtbTarget = new Fluency.WSTRichTextBox();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.fontToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textColorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textBackgroundColorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.leftJustifyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.centerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rightJustifyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStripPrevious = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripContainerWorkArea = new System.Windows.Forms.ToolStripContainer();
            this.splitMaster = new System.Windows.Forms.SplitContainer();
            this.splitResources = new System.Windows.Forms.SplitContainer();
            this.rtbPhraseTM = new System.Windows.Forms.RichTextBox();
            this.statusStrip2 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.dgvGloss = new System.Windows.Forms.DataGridView();
            this.Source = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Gloss = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Definition = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusStrip3 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripEdit = new System.Windows.Forms.ToolStrip();
            this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.printToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.cutToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.copyToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.pasteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.btnAddHyperlink = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnTOC = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSpellCheck = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.ddlZoomSource = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.ddlZoomTarget = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.btnWordCount = new System.Windows.Forms.ToolStripLabel();
            this.splitContainerWorkArea.Panel1.SuspendLayout();
            this.splitContainerWorkArea.Panel2.SuspendLayout();
            this.splitContainerWorkArea.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.statusStripPrevious.SuspendLayout();
            this.toolStripContainerWorkArea.ContentPanel.SuspendLayout();
            this.toolStripContainerWorkArea.TopToolStripPanel.SuspendLayout();
            this.toolStripContainerWorkArea.SuspendLayout();
            this.splitMaster.Panel1.SuspendLayout();
            this.splitMaster.Panel2.SuspendLayout();
            this.splitMaster.SuspendLayout();
            this.splitResources.Panel1.SuspendLayout();
            this.splitResources.Panel2.SuspendLayout();
            this.splitResources.SuspendLayout();
            this.statusStrip2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGloss)).BeginInit();
            this.statusStrip3.SuspendLayout();
            this.toolStripEdit.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerWorkArea
            // 
            this.splitContainerWorkArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerWorkArea.Location = new System.Drawing.Point(0, 0);
            this.splitContainerWorkArea.Name = "splitContainerWorkArea";
            // 
            // splitContainerWorkArea.Panel1
            // 
            this.splitContainerWorkArea.Panel1.Controls.Add(this.wrtbSource);
            this.splitContainerWorkArea.Panel1.Controls.Add(this.statusStrip1);
            // 
            // splitContainerWorkArea.Panel2
            // 
            this.splitContainerWorkArea.Panel2.Controls.Add(this.wrtbTarget);
            this.splitContainerWorkArea.Panel2.Controls.Add(this.statusStripPrevious);
            this.splitContainerWorkArea.Size = new System.Drawing.Size(983, 540);
            this.splitContainerWorkArea.SplitterDistance = 496;
            this.splitContainerWorkArea.TabIndex = 21;
            // 
            // wrtbSource
            // 
            this.wrtbSource.BorderMargin = true;
            this.wrtbSource.Command = 0;
            this.wrtbSource.ContextMenuStrip = this.contextMenuStrip1;
            this.wrtbSource.Data = "";
            this.wrtbSource.DictPath = "";
            this.wrtbSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wrtbSource.DoClassCleanup = false;
            this.wrtbSource.FindReplaceInterfaceProvided = true;
            this.wrtbSource.FittedView = false;
            this.wrtbSource.HorzScrollBar = false;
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
            this.wrtbSource.Size = new System.Drawing.Size(496, 518);
            this.wrtbSource.SpellTimeDllFolder = "";
            this.wrtbSource.SpellTimeKey = "";
            this.wrtbSource.TabIndex = 0;
            this.wrtbSource.TernKey = "YOUR-TERN-LICENSE-KEY";
            this.wrtbSource.UseWindow = true;
            this.wrtbSource.VertScrollBar = true;
            this.wrtbSource.WordWrap = true;
            this.wrtbSource.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.wrtbSource_MouseWheel);
            this.wrtbSource.MouseUp += new System.Windows.Forms.MouseEventHandler(this.wrtbSource_MouseUp);
            this.wrtbSource.KeyDown += new System.Windows.Forms.KeyEventHandler(this.wrtbTextBox_KeyDown);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(103, 26);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(102, 22);
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.AllowMerge = false;
            this.statusStrip1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.Top;
            this.statusStrip1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 0);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(496, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 92;
            this.statusStrip1.Text = "statusStrip4";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.toolStripStatusLabel1.BorderStyle = System.Windows.Forms.Border3DStyle.Bump;
            this.toolStripStatusLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(91, 17);
            this.toolStripStatusLabel1.Text = "Source Document";
            // 
            // wrtbTarget
            // 
            this.wrtbTarget.BorderMargin = true;
            this.wrtbTarget.Command = 0;
            this.wrtbTarget.ContextMenuStrip = this.contextMenuStrip2;
            this.wrtbTarget.Data = "";
            this.wrtbTarget.DictPath = "";
            this.wrtbTarget.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wrtbTarget.DoClassCleanup = false;
            this.wrtbTarget.FindReplaceInterfaceProvided = true;
            this.wrtbTarget.FittedView = false;
            this.wrtbTarget.HorzScrollBar = false;
            this.wrtbTarget.HtmlAddOnKey = "";
            this.wrtbTarget.InServer = false;
            this.wrtbTarget.InWebPage = false;
            this.wrtbTarget.Location = new System.Drawing.Point(0, 22);
            this.wrtbTarget.Name = "wrtbTarget";
            this.wrtbTarget.PageMode = true;
            this.wrtbTarget.PrintViewMode = true;
            this.wrtbTarget.ReadOnly = false;
            this.wrtbTarget.ReadOnlyMode = false;
            this.wrtbTarget.Rtf = "";
            this.wrtbTarget.RTFOutput = true;
            this.wrtbTarget.SelectedRtf = "";
            this.wrtbTarget.SelectedText = "";
            this.wrtbTarget.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            this.wrtbTarget.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            this.wrtbTarget.SelectionLength = 0;
            this.wrtbTarget.SelectionStart = 0;
            this.wrtbTarget.ShowRuler = true;
            this.wrtbTarget.ShowStatusBar = true;
            this.wrtbTarget.ShowToolBar = true;
            this.wrtbTarget.ShowVertRuler = true;
            this.wrtbTarget.Size = new System.Drawing.Size(483, 518);
            this.wrtbTarget.SpellTimeDllFolder = "";
            this.wrtbTarget.SpellTimeKey = "";
            this.wrtbTarget.TabIndex = 93;
            this.wrtbTarget.TernKey = "YOUR-TERN-LICENSE-KEY";
            this.wrtbTarget.UseWindow = true;
            this.wrtbTarget.VertScrollBar = true;
            this.wrtbTarget.WordWrap = true;
            this.wrtbTarget.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.wrtbTarget_MouseWheel);
            this.wrtbTarget.Preprocess += new SubSystems.TE.Tern.EventPreprocess(this.wrtbTarget_PreProccess);
            this.wrtbTarget.MouseUp += new System.Windows.Forms.MouseEventHandler(this.wrtbTarget_MouseUp);
            this.wrtbTarget.KeyDown += new System.Windows.Forms.KeyEventHandler(this.wrtbTextBox_KeyDown);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem1,
            this.pasteToolStripMenuItem,
            this.toolStripSeparator1,
            this.fontToolStripMenuItem,
            this.textColorToolStripMenuItem,
            this.textBackgroundColorToolStripMenuItem,
            this.toolStripSeparator4,
            this.leftJustifyToolStripMenuItem,
            this.centerToolStripMenuItem,
            this.rightJustifyToolStripMenuItem});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(196, 214);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.cutToolStripMenuItem.Text = "Cut";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem1
            // 
            this.copyToolStripMenuItem1.Name = "copyToolStripMenuItem1";
            this.copyToolStripMenuItem1.Size = new System.Drawing.Size(195, 22);
            this.copyToolStripMenuItem1.Text = "Copy";
            this.copyToolStripMenuItem1.Click += new System.EventHandler(this.copyToolStripMenuItem1_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.pasteToolStripMenuItem.Text = "Paste";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(192, 6);
            // 
            // fontToolStripMenuItem
            // 
            this.fontToolStripMenuItem.Name = "fontToolStripMenuItem";
            this.fontToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.fontToolStripMenuItem.Text = "Font";
            this.fontToolStripMenuItem.Click += new System.EventHandler(this.fontToolStripMenuItem_Click);
            // 
            // textColorToolStripMenuItem
            // 
            this.textColorToolStripMenuItem.Name = "textColorToolStripMenuItem";
            this.textColorToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.textColorToolStripMenuItem.Text = "Text Color";
            this.textColorToolStripMenuItem.Click += new System.EventHandler(this.textColorToolStripMenuItem_Click);
            // 
            // textBackgroundColorToolStripMenuItem
            // 
            this.textBackgroundColorToolStripMenuItem.Name = "textBackgroundColorToolStripMenuItem";
            this.textBackgroundColorToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.textBackgroundColorToolStripMenuItem.Text = "Text Background Color";
            this.textBackgroundColorToolStripMenuItem.Click += new System.EventHandler(this.textBackgroundColorToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(192, 6);
            // 
            // leftJustifyToolStripMenuItem
            // 
            this.leftJustifyToolStripMenuItem.Name = "leftJustifyToolStripMenuItem";
            this.leftJustifyToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.leftJustifyToolStripMenuItem.Text = "Left Justify";
            this.leftJustifyToolStripMenuItem.Click += new System.EventHandler(this.leftJustifyToolStripMenuItem_Click);
            // 
            // centerToolStripMenuItem
            // 
            this.centerToolStripMenuItem.Name = "centerToolStripMenuItem";
            this.centerToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.centerToolStripMenuItem.Text = "Center";
            this.centerToolStripMenuItem.Click += new System.EventHandler(this.centerToolStripMenuItem_Click);
            // 
            // rightJustifyToolStripMenuItem
            // 
            this.rightJustifyToolStripMenuItem.Name = "rightJustifyToolStripMenuItem";
            this.rightJustifyToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.rightJustifyToolStripMenuItem.Text = "Right Justify";
            this.rightJustifyToolStripMenuItem.Click += new System.EventHandler(this.rightJustifyToolStripMenuItem_Click);
            // 
            // statusStripPrevious
            // 
            this.statusStripPrevious.AllowMerge = false;
            this.statusStripPrevious.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.statusStripPrevious.Dock = System.Windows.Forms.DockStyle.Top;
            this.statusStripPrevious.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusStripPrevious.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel3});
            this.statusStripPrevious.Location = new System.Drawing.Point(0, 0);
            this.statusStripPrevious.Name = "statusStripPrevious";
            this.statusStripPrevious.Size = new System.Drawing.Size(483, 22);
            this.statusStripPrevious.SizingGrip = false;
            this.statusStripPrevious.TabIndex = 92;
            this.statusStripPrevious.Text = "statusStrip4";
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.toolStripStatusLabel3.BorderStyle = System.Windows.Forms.Border3DStyle.Bump;
            this.toolStripStatusLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(90, 17);
            this.toolStripStatusLabel3.Text = "Target Document";
            // 
            // toolStripContainerWorkArea.ContentPanel
            // 
            this.toolStripContainerWorkArea.ContentPanel.Controls.Add(this.splitMaster);
            this.toolStripContainerWorkArea.ContentPanel.Size = new System.Drawing.Size(983, 656);
            this.toolStripContainerWorkArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainerWorkArea.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainerWorkArea.Name = "toolStripContainerWorkArea";
            this.toolStripContainerWorkArea.Size = new System.Drawing.Size(983, 681);
            this.toolStripContainerWorkArea.TabIndex = 18;
            this.toolStripContainerWorkArea.Text = "toolStripContainer1";
            // 
            // toolStripContainerWorkArea.TopToolStripPanel
            // 
            this.toolStripContainerWorkArea.TopToolStripPanel.Controls.Add(this.toolStripEdit);
            // 
            // splitMaster
            // 
            this.splitMaster.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMaster.Location = new System.Drawing.Point(0, 0);
            this.splitMaster.Name = "splitMaster";
            this.splitMaster.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitMaster.Panel1
            // 
            this.splitMaster.Panel1.Controls.Add(this.splitContainerWorkArea);
            // 
            // splitMaster.Panel2
            // 
            this.splitMaster.Panel2.Controls.Add(this.splitResources);
            this.splitMaster.Size = new System.Drawing.Size(983, 656);
            this.splitMaster.SplitterDistance = 540;
            this.splitMaster.TabIndex = 22;
            // 
            // splitResources
            // 
            this.splitResources.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitResources.Location = new System.Drawing.Point(0, 0);
            this.splitResources.Name = "splitResources";
            // 
            // splitResources.Panel1
            // 
            this.splitResources.Panel1.Controls.Add(this.rtbPhraseTM);
            this.splitResources.Panel1.Controls.Add(this.statusStrip2);
            // 
            // splitResources.Panel2
            // 
            this.splitResources.Panel2.Controls.Add(this.dgvGloss);
            this.splitResources.Panel2.Controls.Add(this.statusStrip3);
            this.splitResources.Size = new System.Drawing.Size(983, 112);
            this.splitResources.SplitterDistance = 562;
            this.splitResources.TabIndex = 0;
            // 
            // rtbPhraseTM
            // 
            this.rtbPhraseTM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbPhraseTM.Location = new System.Drawing.Point(0, 22);
            this.rtbPhraseTM.Name = "rtbPhraseTM";
            this.rtbPhraseTM.Size = new System.Drawing.Size(562, 90);
            this.rtbPhraseTM.TabIndex = 94;
            this.rtbPhraseTM.Text = "";
            // 
            // statusStrip2
            // 
            this.statusStrip2.AllowMerge = false;
            this.statusStrip2.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.statusStrip2.Dock = System.Windows.Forms.DockStyle.Top;
            this.statusStrip2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel2});
            this.statusStrip2.Location = new System.Drawing.Point(0, 0);
            this.statusStrip2.Name = "statusStrip2";
            this.statusStrip2.Size = new System.Drawing.Size(562, 22);
            this.statusStrip2.SizingGrip = false;
            this.statusStrip2.TabIndex = 93;
            this.statusStrip2.Text = "statusStrip4";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.toolStripStatusLabel2.BorderStyle = System.Windows.Forms.Border3DStyle.Bump;
            this.toolStripStatusLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(70, 17);
            this.toolStripStatusLabel2.Text = "Concordance";
            // 
            // dgvGloss
            // 
            this.dgvGloss.AllowUserToAddRows = false;
            this.dgvGloss.AllowUserToDeleteRows = false;
            this.dgvGloss.AllowUserToResizeRows = false;
            this.dgvGloss.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvGloss.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dgvGloss.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            cellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            cellStyle12.BackColor = System.Drawing.SystemColors.Control;
            cellStyle12.Font = new System.Drawing.Font("Tahoma", 8F);
            cellStyle12.ForeColor = System.Drawing.SystemColors.WindowText;
            cellStyle12.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            cellStyle12.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            cellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvGloss.ColumnHeadersDefaultCellStyle = cellStyle12;
            this.dgvGloss.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvGloss.ColumnHeadersVisible = false;
            this.dgvGloss.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Source,
            this.Gloss,
            this.Definition});
            cellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            cellStyle13.BackColor = System.Drawing.SystemColors.Window;
            cellStyle13.Font = new System.Drawing.Font("Tahoma", 8F);
            cellStyle13.ForeColor = System.Drawing.SystemColors.ControlText;
            cellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            cellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            cellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvGloss.DefaultCellStyle = cellStyle13;
            this.dgvGloss.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvGloss.Location = new System.Drawing.Point(0, 22);
            this.dgvGloss.MultiSelect = false;
            this.dgvGloss.Name = "dgvGloss";
            this.dgvGloss.ReadOnly = true;
            cellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            cellStyle14.BackColor = System.Drawing.SystemColors.Control;
            cellStyle14.Font = new System.Drawing.Font("Tahoma", 8F);
            cellStyle14.ForeColor = System.Drawing.SystemColors.WindowText;
            cellStyle14.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            cellStyle14.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            cellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvGloss.RowHeadersDefaultCellStyle = cellStyle14;
            this.dgvGloss.RowHeadersVisible = false;
            this.dgvGloss.RowTemplate.Height = 17;
            this.dgvGloss.Size = new System.Drawing.Size(417, 90);
            this.dgvGloss.TabIndex = 94;
            // 
            // Source
            // 
            this.Source.HeaderText = "Source";
            this.Source.Name = "Source";
            this.Source.ReadOnly = true;
            // 
            // Gloss
            // 
            this.Gloss.HeaderText = "Gloss";
            this.Gloss.Name = "Gloss";
            this.Gloss.ReadOnly = true;
            // 
            // Definition
            // 
            this.Definition.HeaderText = "Definition";
            this.Definition.Name = "Definition";
            this.Definition.ReadOnly = true;
            // 
            // statusStrip3
            // 
            this.statusStrip3.AllowMerge = false;
            this.statusStrip3.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.statusStrip3.Dock = System.Windows.Forms.DockStyle.Top;
            this.statusStrip3.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel4});
            this.statusStrip3.Location = new System.Drawing.Point(0, 0);
            this.statusStrip3.Name = "statusStrip3";
            this.statusStrip3.Size = new System.Drawing.Size(417, 22);
            this.statusStrip3.SizingGrip = false;
            this.statusStrip3.TabIndex = 93;
            this.statusStrip3.Text = "statusStrip4";
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.toolStripStatusLabel4.BorderStyle = System.Windows.Forms.Border3DStyle.Bump;
            this.toolStripStatusLabel4.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new System.Drawing.Size(65, 17);
            this.toolStripStatusLabel4.Text = "Terminology";
            // 
            // toolStripEdit
            // 
            this.toolStripEdit.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveToolStripButton,
            this.printToolStripButton,
            this.toolStripSeparator7,
            this.cutToolStripButton,
            this.copyToolStripButton,
            this.pasteToolStripButton,
            this.toolStripSeparator8,
            this.btnAddHyperlink,
            this.toolStripSeparator2,
            this.btnTOC,
            this.toolStripSeparator3,
            this.btnSpellCheck,
            this.toolStripSeparator5,
            this.toolStripLabel1,
            this.ddlZoomSource,
            this.toolStripLabel2,
            this.ddlZoomTarget,
            this.toolStripSeparator6,
            this.btnWordCount});
            this.toolStripEdit.Location = new System.Drawing.Point(3, 0);
            this.toolStripEdit.Name = "toolStripEdit";
            this.toolStripEdit.Size = new System.Drawing.Size(700, 25);
            this.toolStripEdit.TabIndex = 0;
            // 
            // saveToolStripButton
            // 
            this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.saveToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripButton.Image")));
            this.saveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveToolStripButton.Name = "saveToolStripButton";
            this.saveToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.saveToolStripButton.Text = "&Save";
            this.saveToolStripButton.Click += new System.EventHandler(this.saveToolStripButton_Click);
            // 
            // printToolStripButton
            // 
            this.printToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.printToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("printToolStripButton.Image")));
            this.printToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.printToolStripButton.Name = "printToolStripButton";
            this.printToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.printToolStripButton.Text = "&Print";
            this.printToolStripButton.Click += new System.EventHandler(this.printToolStripButton_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // cutToolStripButton
            // 
            this.cutToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cutToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("cutToolStripButton.Image")));
            this.cutToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cutToolStripButton.Name = "cutToolStripButton";
            this.cutToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.cutToolStripButton.Text = "C&ut";
            this.cutToolStripButton.Click += new System.EventHandler(this.cutToolStripButton_Click);
            // 
            // copyToolStripButton
            // 
            this.copyToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.copyToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("copyToolStripButton.Image")));
            this.copyToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.copyToolStripButton.Name = "copyToolStripButton";
            this.copyToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.copyToolStripButton.Text = "&Copy";
            this.copyToolStripButton.Click += new System.EventHandler(this.copyToolStripButton_Click);
            // 
            // pasteToolStripButton
            // 
            this.pasteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.pasteToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("pasteToolStripButton.Image")));
            this.pasteToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.pasteToolStripButton.Name = "pasteToolStripButton";
            this.pasteToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.pasteToolStripButton.Text = "&Paste";
            this.pasteToolStripButton.Click += new System.EventHandler(this.pasteToolStripButton_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // btnAddHyperlink
            // 
            this.btnAddHyperlink.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAddHyperlink.Image = ((System.Drawing.Image)(resources.GetObject("btnAddHyperlink.Image")));
            this.btnAddHyperlink.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddHyperlink.Name = "btnAddHyperlink";
            this.btnAddHyperlink.Size = new System.Drawing.Size(23, 22);
            this.btnAddHyperlink.Text = "toolStripButton1";
            this.btnAddHyperlink.ToolTipText = "Add hyperlink";
            this.btnAddHyperlink.Click += new System.EventHandler(this.btnAddHyperlink_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // btnTOC
            // 
            this.btnTOC.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnTOC.Image = ((System.Drawing.Image)(resources.GetObject("btnTOC.Image")));
            this.btnTOC.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnTOC.Name = "btnTOC";
            this.btnTOC.Size = new System.Drawing.Size(105, 22);
            this.btnTOC.Text = "Table of Contents";
            this.btnTOC.Click += new System.EventHandler(this.btnTOC_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // btnSpellCheck
            // 
            this.btnSpellCheck.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSpellCheck.Image = ((System.Drawing.Image)(resources.GetObject("btnSpellCheck.Image")));
            this.btnSpellCheck.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSpellCheck.Name = "btnSpellCheck";
            this.btnSpellCheck.Size = new System.Drawing.Size(23, 22);
            this.btnSpellCheck.Text = "Run Spell Check";
            this.btnSpellCheck.Click += new System.EventHandler(this.btnSpellCheck_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(81, 22);
            this.toolStripLabel1.Text = "Zoom Source:";
            // 
            // ddlZoomSource
            // 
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
            this.ddlZoomSource.Size = new System.Drawing.Size(75, 25);
            this.ddlZoomSource.Text = "100%";
            this.ddlZoomSource.SelectedIndexChanged += new System.EventHandler(this.ddlZoomSource_Click);
            this.ddlZoomSource.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ddlZoomSource_KeyUp);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(79, 22);
            this.toolStripLabel2.Text = "Zoom Target:";
            // 
            // ddlZoomTarget
            // 
            this.ddlZoomTarget.Items.AddRange(new object[] {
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
            this.ddlZoomTarget.Name = "ddlZoomTarget";
            this.ddlZoomTarget.Size = new System.Drawing.Size(75, 25);
            this.ddlZoomTarget.Text = "100%";
            this.ddlZoomTarget.SelectedIndexChanged += new System.EventHandler(this.ddlZoomTarget_Click);
            this.ddlZoomTarget.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ddlZoomTarget_KeyUp);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // btnWordCount
            // 
            this.btnWordCount.Name = "btnWordCount";
            this.btnWordCount.Size = new System.Drawing.Size(72, 22);
            this.btnWordCount.Text = "Word Count";
            this.btnWordCount.Click += new System.EventHandler(this.btnWordCount_Click);
            // 
            // MultiEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(983, 681);
            this.Controls.Add(this.toolStripContainerWorkArea);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MultiEdit";
            this.Text = "Simple Edit / Proofread";
            this.splitContainerWorkArea.Panel1.ResumeLayout(false);
            this.splitContainerWorkArea.Panel1.PerformLayout();
            this.splitContainerWorkArea.Panel2.ResumeLayout(false);
            this.splitContainerWorkArea.Panel2.PerformLayout();
            this.splitContainerWorkArea.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.contextMenuStrip2.ResumeLayout(false);
            this.statusStripPrevious.ResumeLayout(false);
            this.statusStripPrevious.PerformLayout();
            this.toolStripContainerWorkArea.ContentPanel.ResumeLayout(false);
            this.toolStripContainerWorkArea.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainerWorkArea.TopToolStripPanel.PerformLayout();
            this.toolStripContainerWorkArea.ResumeLayout(false);
            this.toolStripContainerWorkArea.PerformLayout();
            this.splitMaster.Panel1.ResumeLayout(false);
            this.splitMaster.Panel2.ResumeLayout(false);
            this.splitMaster.ResumeLayout(false);
            this.splitResources.Panel1.ResumeLayout(false);
            this.splitResources.Panel1.PerformLayout();
            this.splitResources.Panel2.ResumeLayout(false);
            this.splitResources.Panel2.PerformLayout();
            this.splitResources.ResumeLayout(false);
            this.statusStrip2.ResumeLayout(false);
            this.statusStrip2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGloss)).EndInit();
            this.statusStrip3.ResumeLayout(false);
            this.statusStrip3.PerformLayout();
            this.toolStripEdit.ResumeLayout(false);
            this.toolStripEdit.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Invalid is held only until a public constructor picks a mode. SimpleEdit shows the
        /// lookup panes and asks to save on close. FinalEdit hides them, adds PDF saving and can
        /// send its text back to the current document.
        /// </summary>
        private enum EditType
        {
            /// <summary>
            /// As the first member, this is also the enum's default value, 0.
            /// </summary>
            Invalid,
            SimpleEdit,
            FinalEdit
        }
    }
}
