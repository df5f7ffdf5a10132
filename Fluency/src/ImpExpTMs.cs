#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.OleDb;
using System.Data.SQLite;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using Path = System.IO.Path;

#endregion

namespace Fluency
{
    /// <summary>
    /// ImpExpTMXs class: management for importing/Exporting TMX files
    /// </summary>
    public partial class ImpExpTMs : Form
    {
        #region Declarations

        /// <summary>
        /// The main form supplies the current document's project, domain, client and languages, the
        /// file loading and encoding helpers, the SQLite connection and the insert methods; nearly
        /// every import and export path dereferences it, so it must be set before any handler runs.
        /// </summary>
        public Form1 _mainForm = null;
        /// <summary>
        /// Holds the translation units read by the most recent import. Every importer replaces it
        /// with a fresh list before parsing, so a second Browse never mixes entries from two files;
        /// btnImport_Click hands this list to ImportFromTMXEntryList.
        /// </summary>
        private List<TMXEntry> _entry = new System.Collections.Generic.List<TMXEntry>();
        /// <summary>
        /// One listbox index per entry target added by ShowLabelsLangs, in the order the entries
        /// were processed. It is null until Browse creates it; while it is null,
        /// ImportFromTMXEntryList imports every entry without looking at the listbox selection.
        /// </summary>
        private List<int> lbList;
        /// <summary>
        /// Its _tmAndTermServer flag chooses the server or the SQLite path for import, makes the
        /// client name mandatory, skips the duplicate check and sets the creation id written to
        /// exported TMX files.
        /// </summary>
        private Enterprise _enterpriseSettings;
        /// <summary>
        /// Matches an opening brace, a backslash, then letters, digits, braces or backslashes up to
        /// a space, such as "{\b " at the start of a formatted run; RemoveTWBTags deletes each
        /// match together with the next closing brace.
        /// </summary>
        private Regex _detectTWBRTF = new Regex(@"{\\[a-z0-9{\\]+ ", RegexOptions.Compiled);
        /// <summary>
        /// ImportBilingualDoc reads these four fields after the ImportTMSettings dialog, which
        /// receives this form, has closed; an empty _srcLang at that point stops the bilingual
        /// import with an error message.
        /// </summary>
        public string _srcLang = "";
        public string _tarLang = "";
        public string _srcLocale = "";
        public string _tarLocale = "";
        private FluencyServer _fsRes;
        /// <summary>
        /// The abbreviated language pair for the filter lookup. GetFilters sets it on the UI thread
        /// before starting the worker, and GetFiltersbackgroundWorker_DoWork reads it on the worker
        /// thread.
        /// </summary>
        private string _exportLangPair = "";
        /// <summary>
        /// Holds the export tab's combo boxes. Only boxes whose Tag is set (project, client,
        /// domain) act as filters; the two language combos carry no Tag, so every loop over this
        /// list skips them by testing for an empty tag.
        /// </summary>
        private List<ComboBox> exportFilters = new List<ComboBox>();
        /// <summary>
        /// Created anew for each SQLite import by ProcessSaveLiteTMDB; Dispose asks it to cancel if
        /// it is still running when the form goes away.
        /// </summary>
        public BackgroundWorker _saveTMsBackgroundWorker;

        #endregion

        #region Constructors

        /// <summary>
        /// Builds only the controls; _mainForm, _enterpriseSettings and exportFilters stay unset,
        /// so the import, export and language-change handlers need the three-argument constructor.
        /// </summary>
        public ImpExpTMs()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Overload: new import/export TMs form
        /// </summary>
        public ImpExpTMs(Form1 mainForm, Enterprise enterprise, FluencyServer fsRes)
        {
            // exportFilters is filled from the export tab's controls after InitializeComponent has
            // created them; building it earlier would give an empty collection and no filters.
            InitializeComponent();
            exportFilters = Utilities.ConvertToList<ComboBox>(tabExport.Controls);

            // _enterpriseSettings must be assigned before the language combos are set below,
            // because setting them raises SelectedIndexChanged, whose handlers read
            // _enterpriseSettings._tmAndTermServer.
            _mainForm = mainForm;
            _enterpriseSettings = enterprise;
            _fsRes = fsRes;

            // Document metadata is copied into the import fields only when it is non-empty, so an
            // untitled document leaves the text boxes blank and ImportFromTMXEntryList falls back
            // to the per-TU values.
            if (_mainForm._Documents[_mainForm._curDoc].Project != "")
                txtProject.Text = _mainForm._Documents[_mainForm._curDoc].Project;
            if (_mainForm._Documents[_mainForm._curDoc].Domain != "")
                txtDomain.Text = _mainForm._Documents[_mainForm._curDoc].Domain;
            if (_mainForm._Documents[_mainForm._curDoc].Client != "")
                txtClient.Text = _mainForm._Documents[_mainForm._curDoc].Client;
            // Selecting the main form's languages raises the combo handlers, which may already
            // start the filter worker; the explicit GetFilters call does nothing if the worker is
            // busy. Any exception resets both combos to index 0, the "Select a language"
            // placeholder.
            try
            {
                ddlSourceLang.SelectedItem = _mainForm._SrcLang;
                ddlTargetLang.SelectedItem = _mainForm._TarLang;
                GetFilters();
            }
            catch
            {
                ddlSourceLang.SelectedIndex = 0;
                ddlTargetLang.SelectedIndex = 0;
            }

            // Shows a placeholder in each tagged filter box while the worker loads: the tag's
            // first letter is uppercased and "s..." appended, so Tag "domain" reads "Loading
            // Domains...". GetFiltersbackgroundWorker_RunWorkerCompleted later clears this text.
            string defaultText;
            foreach (var box in exportFilters)
            {
                defaultText = Convert.ToString(box.Tag);
                if (defaultText != "")
                    box.Text = "Loading " + defaultText[0].ToString().ToUpper() + defaultText.Remove(0, 1) + "s...";
            }
        }

        #endregion

        #region Form controls

        //Cancel backgroundworker if form is closed
        protected override void Dispose(bool disposing)
        {
            // CancelAsync only requests cancellation and returns at once; the worker is not waited
            // for, so the insert code has to notice the request itself.
            if (_saveTMsBackgroundWorker != null && _saveTMsBackgroundWorker.IsBusy)
                _saveTMsBackgroundWorker.CancelAsync();
            // components owns the tooltip created by the designer; disposing it releases that
            // tooltip with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// LbLangs_SelectedValueChanged
        /// event for the language list box that sets the import button to
        /// enabled if 1 or more languages are selected
        /// </summary>
        private void lbLangs_SelectedValueChanged(object sender, System.EventArgs e)
        {
            // Any selected pair enables Import; deselecting all pairs disables it again, so an
            // import can't start with nothing chosen.
            if (lbLangs.SelectedItems.Count > 0)
            {
                btnImport.Enabled = true;
            }
            else
            {
                btnImport.Enabled = false;
            }
        }

        private void ddlImportSrcLang_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Import is enabled only when both manual language combos are past index 1; index 0
            // holds "Select a language" and index 1 the first language in LanguageNames.
            if (ddlImportSrcLang.SelectedIndex > 1 && ddlImportTarLang.SelectedIndex > 1)
                btnImport.Enabled = true;
            else
                btnImport.Enabled = false;
        }

        /// <summary>
        /// Same rule as the source combo handler, so the button state is correct whichever of the
        /// two combos is changed last.
        /// </summary>
        private void ddlImportTarLang_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (ddlImportSrcLang.SelectedIndex > 1 && ddlImportTarLang.SelectedIndex > 1)
                btnImport.Enabled = true;
            else
                btnImport.Enabled = false;
        }

        /// <summary>
        /// BtnImportBrowse_Click
        /// reads in the selected TMX file and displays the available language
        /// pairs in the language list box
        /// </summary>
        private void btnImportBrowse_Click(object sender, System.EventArgs e)
        {
            // Resets all import state before the dialog opens: a new lbList and _entry, an empty
            // pair list, and the manual language combos hidden again, since only some importers
            // show them for files without locales.
            lbList = new System.Collections.Generic.List<int>();
            _entry = new System.Collections.Generic.List<TMXEntry>();
            lbLangs.Items.Clear();
            lbLangs.Visible = true;
            lblImpSrc.Visible = false;
            lblImpTar.Visible = false;
            ddlImportSrcLang.Visible = false;
            ddlImportTarLang.Visible = false;
            _mainForm.MemoryCleanup();
            progressImport.Visible = true;
            progressImport.Value = progressImport.Maximum;
            // The .txt and .doc branches below test SelectedFileFormat for substrings of these
            // filter descriptions, such as "TWB", "Delim", "All" and "Bilingual MS Word files", so
            // renaming a filter entry changes which importer runs.
            ExtendedFileDialog fileDialog =
                new ExtendedFileDialog(Win32Types.FileDialogType.FileOpen);
            string fileName = "";
            fileDialog.Filter = "All Supported Formats|*.ftf;*.ftfx;*.tmx;*.doc;*.docx;*.ttx;*.txt;*.mdb;*.xml;" +
                                "|Fluency Translation Files (*.ftf, *.ftfx)|*.ftf;*.ftfx" +
                                "|Translation Memory Exchange files (*.tmx)|*.tmx" +
                                "|Bilingual MS Word files (*.doc,*.docx)|*.doc;*.docx" +
                                "|Bilingual Table Word files (*.doc,*.docx)|*.doc;*.docx" +
                                "|Trados Bilingual TTX (*.ttx)|*.ttx" +
                                "|Trados TWBExport (*.txt)|*.txt" +
                                "|Tab Delimited (*.txt)|*.txt" +
                                "|SDLX Access MDB (*.mdb)|*.mdb" +
                                "|XML files (*.xml) |*.xml";
            fileDialog.Title = "Load Translation Memory File";
            fileDialog.DefaultExt = ".tmx";
            // When the dialog is cancelled no importer runs, but the status text and progress
            // reset at the end of the method still happen.
            DialogResult dr = fileDialog.ShowDialog(this);
            if (dr == DialogResult.OK)
            {
                fileName = fileDialog.FileName;
                // Setting txtFilePath raises txtFilePath_TextChanged first; the next line then
                // overwrites the project name with the file name without its extension, e.g.
                // "legal.tmx" gives "legal". ImportTMX clears it again if the TUs carry their own
                // project property.
                txtFilePath.Text = fileName;
                txtProject.Text = Path.GetFileNameWithoutExtension(fileName);
                lblImportStatus.Visible = true;
                lblImportStatus.Text = "Reading file...";
                lblImportStatus.Refresh();
                // The extension is lowercased so ".TMX" and ".tmx" take the same branch; an
                // extension matching no case imports nothing.
                switch (Path.GetExtension(fileName).ToLower())
                {
                    case ".tmx":
                    case ".xml":
                        ImportTMX(fileName);
                        break;
                    // The chosen filter decides the .txt format: the TWB filter goes to ImportTWB,
                    // the tab-delimited filter to ImportTabDelim, and "All Supported Formats" lets
                    // DeterimineTXTType sniff the content.
                    case ".txt":
                        if (fileDialog.SelectedFileFormat.Contains("TWB"))
                        {
                            ImportTWB(fileName);
                        }
                        else
                        {
                            if (fileDialog.SelectedFileFormat.Contains("Delim"))
                                ImportTabDelim(fileName);
                            else
                                DeterimineTXTType(fileName);
                        }
                        break;
                    case ".ttx":
                        ImportTTX(fileName);
                        break;
                    case ".mdb":
                        ImportMDB(fileName);
                        break;
                    // With "All Supported Formats" the user is asked whether the document has
                    // hidden codes. The "Bilingual MS Word files" filter or a Yes answer goes to
                    // ImportBilingualDoc; the table filter, or a No, reads two-column tables
                    // through ImportWord.
                    case ".doc":
                    case ".docx":
                        DialogResult r = DialogResult.No;
                        if (fileDialog.SelectedFileFormat.Contains("All"))
                            r = MessageBox.Show(
                                "Is this file a bilingual file with hidden codes (Trados, Wordfast style)?",
                                "Bilingual file", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (fileDialog.SelectedFileFormat.Contains("Bilingual MS Word files") || r == DialogResult.Yes)
                            ImportBilingualDoc(fileName);
                        else
                            ImportWord(fileName);
                        break;
                    case ".ftf":
                    case ".ftfx":
                        ImportFTF(fileName);
                        break;
                }
            }
            // Runs after every branch, including a cancelled dialog or a failed import, so the bar
            // and label always end in the same idle state.
            lblImportStatus.Text = "Ready for import...";
            progressImport.Value = 0;
        }

        /// <summary>
        /// Import FTF documents
        /// </summary>
        /// <param name="filename"></param>
        private void ImportFTF(string filename)
        {
            // LoadFTF returns the loaded document or nothing; the "is object" test below is the
            // null check that chooses between importing and the failure message.
            _entry = new List<TMXEntry>();
            string outputType;
            Document d = new Document();
            d = d.LoadFTF(filename, out outputType);
            if (d is object)
            {
                // The hidden RichTextBox turns each target, which is stored as RTF, into plain
                // text: assigning Rtf and reading Text drops all formatting.
                RichTextBox rtb = new RichTextBox();
                foreach (SentenceClass sc in d.Segments)
                {
                    // Only segments with a non-empty target become entries; every entry takes
                    // client, domain, project, languages and locales from the document, so all of
                    // them share one language pair.
                    if (!string.IsNullOrEmpty(sc.Target))
                    {
                        TMXEntry tmx = new TMXEntry();
                        tmx.client = d.Client;
                        tmx.domain = d.Domain;
                        tmx.note = sc.notes;
                        tmx.project = d.Project;
                        // The document's full pair string is split into source and target names
                        // and each name is mapped to a language code, giving the codes that
                        // ShowLabelsLangs shows.
                        tmx.sLang = LanguageConversion.GetLanguageCode(LanguageConversion.GetSourceFromFullPair(d.LanguagePair));
                        tmx.tLang.Add(LanguageConversion.GetLanguageCode(LanguageConversion.GetTargetFromFullPair(d.LanguagePair)));
                        tmx.srclocale.Add(d.SrcLocale);
                        tmx.tarlocale.Add(d.TarLocale);
                        tmx.sSeg = sc.Source;
                        rtb.Rtf = sc.Target;
                        tmx.tSeg.Add(rtb.Text);
                        _entry.Add(tmx);
                    }
                    if (_entry.Count > 0)
                        ShowLabelsLangs();
                }
            }
            else
            {
                MessageBox.Show(Form.ActiveForm ?? (IWin32Window)this, "Failed to read file!", "Failure",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Import a plain Word file
        /// </summary>
        /// <param name="filename"></param>
        private void ImportWord(string filename)
        {
            // Reads two-column tables only. For each table row the first two cells become source
            // and target when both are non-blank after trimming; text outside tables is ignored,
            // and no language is known, which is why the manual language combos are shown at the
            // end.
            WSTRichTextBox TWBox = new WSTRichTextBox();
            try
            {
                TWBox.LoadFile(filename);
                lblImportStatus.Text = "Importing Word file ...";
                lblImportStatus.Visible = true;
                lblImportStatus.Update();
                int Col = 0;
                int Row = 0;
                _entry = new List<TMXEntry>();
                bool read = true;
                // The progress maximum comes from the first value TerAbsToRowCol reports for the
                // end of the text; the bar then advances one step for every cell visited.
                TWBox.TerSetFlags5(false, 33554432);
                progressImport.Minimum = 0;
                int selPos, paraPos;
                TWBox.TerAbsToRowCol(TWBox.Text.Length, out selPos, out paraPos);
                progressImport.Maximum = selPos;
                progressImport.Visible = true;
                progressImport.Update();
                // Col restarts at 0 for each row and the inner loop walks cells while TerPosTable
                // can position at (Row, Col). A row where not even column 0 can be reached leaves
                // Col at 0 and ends the scan.
                while (read)
                {
                    Col = 0;
                    while (TWBox.TerPosTable(Row, Col, 0, 0, false))
                    {
                        int numCols = TWBox.TerGetRowCellCount(false);
                        if (numCols > 1) //potentially a TU
                        {
                            TWBox.TerSelectCellText(false);
                            string cell0 = TWBox.SelectedText.Trim();
                            // After reading the current cell, TerPosTable is called again with
                            // third argument 1 and the selected text is taken as the target cell;
                            // both cells are trimmed before the blank test.
                            TWBox.TerPosTable(Row, Col, 1, 0, false);
                            TWBox.TerSelectCellText(false);
                            string cell1 = TWBox.SelectedText.Trim();
                            if (cell1 != "" && cell0 != "")
                            {
                                TMXEntry tmx = new TMXEntry();
                                tmx.sSeg = cell0;
                                tmx.tSeg.Add(cell1);
                                tmx.domain = "";
                                tmx.note = "";
                                tmx.project = "";
                                tmx.tuid = "";
                                _entry.Add(tmx);
                            }
                        }
                        Col++;
                        progressImport.Value += 1;
                        progressImport.Update();
                    }
                    if (Col == 0)
                        read = false;
                    Row++;
                }
                progressImport.Value = progressImport.Maximum;
                progressImport.Update();
                // Entries read from Word carry no locale, so the last entry's empty srclocale
                // swaps the pair list for the two language combos; btnImport_Click then applies
                // the chosen languages to every entry.
                if (_entry.Count > 0 && (_entry[_entry.Count - 1].srclocale == null ||
                                         _entry[_entry.Count - 1].srclocale.Count == 0 ||
                                         _entry[_entry.Count - 1].srclocale[0] == ""))
                {
                    lbLangs.Visible = false;
                    lblImpSrc.Visible = true;
                    lblImpTar.Visible = true;
                    ddlImportSrcLang.Visible = true;
                    ddlImportTarLang.Visible = true;
                }
            }
            catch
            {
                MessageBox.Show(Form.ActiveForm ?? (IWin32Window)this,
                    "File is in use, cannot be accessed, or is malformed." +
                    "\n\nPlease close the file, examine, and try again.",
                    "File Access Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Determines if a text file is a TWB plain text file (RTF encoded) or a 
        /// standard plain text (TAB delimited) file and imports it accordingly
        /// </summary>
        private void DeterimineTXTType(string filename)
        {
            try
            {
                // The whole file is read once only to sniff its type: containing both "<Seg" and
                // "L=" means TWB markup, anything else is treated as tab-delimited. For example a
                // file with "<Seg L=EN-US>" goes to ImportTWB.
                string test = File.ReadAllText(filename);
                if (test.Contains("<Seg") && test.Contains("L="))
                {
                    // Clearing test drops the reference to the full file text before
                    // MemoryCleanup, because the chosen importer reads the file a second time on
                    // its own.
                    test = "";
                    _mainForm.MemoryCleanup();
                    ImportTWB(filename);
                }
                else
                {
                    test = "";
                    _mainForm.MemoryCleanup();
                    ImportTabDelim(filename);
                }
            }
            catch (Exception ex)
            {
                // The error is classified by its message text: a sharing violation, an
                // OutOfMemoryException, or anything else, each with its own message box.
                if (ex.ToString().ToLower().Contains("being used by another process"))
                    MessageBox.Show(Form.ActiveForm ?? this, "Cannot open file, it is open in another program.", "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                else if (ex is OutOfMemoryException)
                    MessageBox.Show(Form.ActiveForm ?? this, "There is not enough memory to open this file.",
                        "Insufficient Memory", MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show(Form.ActiveForm ?? this,
                        "Something went wrong while opening the file, please make sure that it is not already open and it is plain text.",
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Call appropriate TMX import type.
        /// TMX 1.4, TMX Microsoft, generic TMX (2.0) supported
        /// </summary>
        /// <param name="fileName"></param>
        public void ImportTMX(string fileName)
        {
            // Parses a TMX-like XML file as a stream, building one TMXEntry per tu element.
            // language holds the source language code (two lowercase letters) and language2 the
            // code of the most recent tuv, so text inside a seg goes to sSeg when the two match
            // and otherwise to the last target slot.
            _entry = new System.Collections.Generic.List<TMXEntry>();

            XmlReaderSettings settings = new XmlReaderSettings();
            // No resolver means an external DTD named in the DOCTYPE is never fetched, while
            // allowing DTDs keeps a DOCTYPE line, such as the one WriteTMX writes, from aborting
            // the parse.
            settings.XmlResolver = null;
            settings.ProhibitDtd = false;
            // The bar counts TUs in blocks of 15000: after 15000 TUs the counter restarts at 0 and
            // the block number in the label goes up, so 32000 TUs end in block 3.
            progressImport.Maximum = 15000;
            int TUCount = 0;
            int block = 1;
            lblImportStatus.Text = "Reading file (Block " + block + ")...";
            bool goodFile = true;


            try
            {
                using (System.IO.StreamReader sw = new System.IO.StreamReader(fileName, Encoding.UTF8, true))
                {
                    using (XmlReader reader = XmlReader.Create(sw, settings))
                    {
                        TMXEntry thisTMX = new TMXEntry();
                        bool msFlag = false;
                        string language = "";
                        string language2 = "";
                        string thisNodeName = "";
                        string thisLang = "";
                        string proptype = "";
                        string proptext = "";
                        bool hasProject = false;
                        bool isSeg = false;

                        try
                        {
                            while (reader.Read())
                            {
                                // Identify element/node names
                                thisLang = "";
                                thisNodeName = reader.Name.ToString();
                                switch (reader.NodeType)
                                {
                                    case XmlNodeType.Element:
                                        //if this is a "note" element, the next line is the note
                                        if (thisNodeName.ToLower() == "note")
                                        {
                                            // For a note element the reader moves onto its
                                            // attribute (if any) and then reads one node further,
                                            // which is the note's text; it is appended, so several
                                            // notes in one tu are concatenated.
                                            reader.MoveToNextAttribute();
                                            reader.Read();
                                            thisTMX.note += reader.Value.Trim();
                                        }
                                        else
                                        {
                                            //strip the attributes
                                            while (reader.MoveToNextAttribute())
                                            {
                                                string attrname = reader.Name;
                                                string attrvalue = reader.Value;

                                                //set src language to what was found in TMX header srclang
                                                if (reader.Name.ToLower() == "srclang")
                                                    language = reader.Value.Substring(0, 2).ToLower();
                                                else if (reader.Name == "tuid") //
                                                    thisTMX.tuid = reader.Value;
                                                else if (reader.Name.ToLower() == "xml:lang" ||
                                                         reader.Name.ToLower() == "lang") //which language is this
                                                {
                                                    // thisLang is set only for values of two or more
                                                    // characters; a shorter value leaves it empty and
                                                    // the tuv is then treated as a target unless
                                                    // language is empty too.
                                                    if (reader.Value.Length > 1)
                                                        thisLang = reader.Value.Substring(0, 2).ToLower();

                                                    //set language to what is found in the TMX node <tuv/>
                                                    if (reader.Name.ToLower() == "lang" && language == "")
                                                    {
                                                        language = thisLang;
                                                        if (!msFlag)
                                                            MessageBox.Show(Form.ActiveForm ?? this,
                                                                "Whoa, this is not a normal TMX file.\n\nFluency will try and import this file,\nbut it may not work.",
                                                                "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                                        msFlag = true;
                                                    }

                                                    // A source tuv sets sLang to the part before the
                                                    // first hyphen, lowercased, and records the full
                                                    // value as the locale: "en-GB" gives sLang "en" and
                                                    // srclocale "en-GB". language2 then routes following
                                                    // text to sSeg.
                                                    if (thisLang == language) //if this is the source language
                                                    {
                                                        if (msFlag)
                                                            isSeg = true;
                                                        string[] splitattrib = reader.Value.Split(new char[] { '-' });
                                                        try
                                                        {
                                                            thisTMX.sLang = splitattrib[0].ToLower();
                                                            language2 = thisTMX.sLang;
                                                            thisTMX.srclocale.Add(reader.Value);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                    else //this is the target language, so set flag to load seg
                                                    {
                                                        // Each target tuv appends to three parallel lists
                                                        // (code, full locale, text), so a tu with two
                                                        // targets produces index 0 and 1 in each; the code
                                                        // keeps the case found in the file.
                                                        if (msFlag)
                                                            isSeg = true;
                                                        string[] splitattrib = reader.Value.Split(new char[] { '-' });
                                                        thisTMX.tLang.Add(splitattrib[0]);
                                                        language2 = splitattrib[0].ToLower();
                                                        thisTMX.tarlocale.Add(reader.Value);
                                                        thisTMX.tSeg.Add(""); // in case is not loadable
                                                    }
                                                }
                                                else if (reader.Name.ToLower() == "seg")
                                                    isSeg = true;
                                                else if (reader.Name.ToLower() == "creationdate")
                                                {
                                                    // Dates go through GetDateTime, which returns the
                                                    // current time for a missing or malformed value
                                                    // instead of failing the TU.
                                                    thisTMX.creationDate = GetDateTime(reader.Value.ToString());
                                                }
                                                else if (reader.Name.ToLower() == "creationid")
                                                {
                                                    thisTMX.creationID = reader.Value.ToString();
                                                }
                                                else if (reader.Name.ToLower() == "changedate")
                                                {
                                                    thisTMX.changeDate = GetDateTime(reader.Value.ToString());
                                                }
                                                else if (thisNodeName.ToLower() == "prop" && reader.Name.ToLower() == "type")
                                                {
                                                    try
                                                    {
                                                        proptype = reader.Value.ToString();
                                                        reader.Read();
                                                        proptext = reader.Value.ToString();
                                                        thisTMX.propertyType = thisTMX.propertyType + "<t>" + proptype + "<v>" + proptext;
                                                        if (proptype.ToLower().Contains("project"))
                                                        {
                                                            // hasProject makes the end of the import clear
                                                            // txtProject, so the per-TU project values are used
                                                            // rather than the file name that Browse put there.
                                                            hasProject = true;
                                                            thisTMX.project = proptext;
                                                        }
                                                        else if (proptype.ToLower().Contains("domain"))
                                                            thisTMX.domain = proptext;
                                                        else if (proptype.ToLower().Contains("client"))
                                                            thisTMX.client = proptext;
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                            }
                                        }

                                        //node <seg> is preceded by a source language tuv containing a language attribute
                                        if (reader.Name.ToLower() == "seg") isSeg = true;

                                        break;
                                    case XmlNodeType.Comment:
                                        break;
                                    case XmlNodeType.Text:
                                        // Text of the literal value "{}" is skipped; other text is
                                        // appended, so a segment split by inline elements is
                                        // joined back together.
                                        if (isSeg && language == language2 && reader.Value != "{}")
                                        {
                                            thisTMX.sSeg += reader.Value;
                                        }
                                        else if (isSeg && reader.Value != "{}")
                                        {
                                            thisTMX.tSeg[thisTMX.tSeg.Count - 1] += reader.Value;
                                        }

                                        break;
                                    case XmlNodeType.CDATA:
                                        break;
                                    case XmlNodeType.Entity:
                                        break;
                                    case XmlNodeType.Whitespace:
                                        // Whitespace nodes are appended the same way so spaces
                                        // between inline parts survive; the target branch also
                                        // checks that a target slot exists, because whitespace can
                                        // come before any target tuv.
                                        if (isSeg && language == language2)
                                        {
                                            thisTMX.sSeg += reader.Value;
                                        }
                                        else if (isSeg && thisTMX.tSeg != null && thisTMX.tSeg.Count > 0)
                                        {
                                            thisTMX.tSeg[thisTMX.tSeg.Count - 1] += reader.Value;
                                        }

                                        break;
                                    case XmlNodeType.EndElement:
                                        //when the node </tu> is reached, it is the end of the translation unit
                                        if (reader.Name.ToLower() == "tu")
                                        {
                                            // Null domain and project become "" so later steps can
                                            // trim and compare them without null checks.
                                            if (thisTMX.domain == null) thisTMX.domain = "";
                                            if (thisTMX.project == null) thisTMX.project = "";

                                            try
                                            {
                                                if (thisTMX.sSeg != null &&
                                                    (thisTMX.tSeg.Count > 0 && thisTMX.tSeg != null &&
                                                     thisTMX.tSeg.Count > 0 && thisTMX.tSeg[0] != null &&
                                                     thisTMX.tSeg[0].Trim() != ""))
                                                {
                                                    _entry.Add(thisTMX);
                                                }

                                                // Progress and redraw happen once per tu; any
                                                // exception in this bookkeeping is ignored so it
                                                // never drops the TU already added.
                                                if (TUCount < (15000))
                                                {
                                                    TUCount++;
                                                    progressImport.Value = TUCount;
                                                    Redraw();
                                                }
                                                else
                                                {
                                                    TUCount = 0;
                                                    block++;
                                                    lblImportStatus.Text = "Reading file (Block " + block + ")...";
                                                    Redraw();
                                                }
                                            }
                                            catch
                                            {
                                            }

                                            //start a new translation unit
                                            thisTMX = new TMXEntry();
                                        }
                                        else if (reader.Name.ToLower() == "seg")
                                            isSeg = false;
                                        else if (msFlag && reader.Name.ToLower() == "tuv")
                                        {
                                            isSeg = false;
                                        }
                                        break;
                                    case XmlNodeType.Attribute:
                                        break;
                                    case XmlNodeType.EntityReference:
                                        break;
                                    case XmlNodeType.ProcessingInstruction:
                                        break;
                                    case XmlNodeType.SignificantWhitespace:
                                        break;
                                }
                            }
                            reader.Close();
                        }
                        catch (Exception ex)
                        {
                            // A parse error ends reading. An "invalid character" error hands the
                            // file and message to _mainForm.FixBrokenXMLFile and skips the result
                            // handling below; any other error reports how many TUs were read, and
                            // those TUs still go on to StripTags and the pair list.
                            reader.Close();
                            sw.Close();
                            if (ex.Message.Contains("is an invalid character"))
                            {
                                goodFile = false;
                                _mainForm.FixBrokenXMLFile(fileName, ex.Message);
                            }
                            else
                            {
                                MessageBox.Show(Form.ActiveForm ?? this,
                                    "Unknown error occurred while reading file.\n\nOnly " + _entry.Count +
                                    " TUs ready for import.");
                                string test = ex.ToString();
                            }
                        }


                        // goodFile is false only after an invalid-character error; in that case no
                        // pair list or warning is shown.
                        if (goodFile)
                        {
                            if (hasProject)
                                txtProject.Text = "";
                            StripTags();
                            if (_entry.Count > 0)
                            {
                                ShowLabelsLangs();
                            }
                            else
                            {
                                // With no TUs, an empty language means neither srclang nor a lang
                                // attribute was found, which gets its own message instead of the
                                // generic one.
                                if (language == "")
                                    MessageBox.Show(Form.ActiveForm ?? this, "Unable to detect Source langauge.");
                                else
                                {
                                    MessageBox.Show(Form.ActiveForm ?? this,
                                        "Unable to detect any TUs in this file.", "Warning", MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from opening the file land here; the sharing-violation text is matched to
                // show the "open in another program" message.
                if (ex.Message.Contains("because it is being used by another process"))
                    MessageBox.Show(Form.ActiveForm ?? this,
                        "Fluency cannot open this TMX file because it appears\nto be open in another program.", "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show(Form.ActiveForm ?? this, "An unknown error occurred.\n\nFluency cannot open this file.",
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Extract Date from TMX text
        /// </summary>
        /// <param name="dateTemp"></param>
        /// <returns></returns>
        private DateTime GetDateTime(string dateTemp)
        {
            // Parses the compact TMX form YYYYMMDDThhmmssZ by fixed positions: year 0-3, month
            // 4-5, day 6-7, the 'T' at 8 skipped, hour 9-10, minute 11-12, second 13-14. The
            // trailing Z is not read. Null, empty, short or out-of-range input returns the current
            // time.
            System.DateTime dateValue = System.DateTime.Now;
            if (dateTemp != null && dateTemp != "")
            {
                try
                {
                    int year = Convert.ToInt32(dateTemp.Substring(0, 4));
                    int month = Convert.ToInt32(dateTemp.Substring(4, 2));
                    int day = Convert.ToInt32(dateTemp.Substring(6, 2));
                    int hour = Convert.ToInt32(dateTemp.Substring(9, 2));
                    int min = Convert.ToInt32(dateTemp.Substring(11, 2));
                    int sec = Convert.ToInt32(dateTemp.Substring(13, 2));
                    dateValue = new System.DateTime(year, month, day, hour, min, sec);
                }
                catch
                {
                    dateValue = System.DateTime.Now;
                }
            }
            return dateValue;
        }

        /// <summary>
        /// Removes the DTD from embedded TMX files
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private string RemoveDTD(string text)
        {
            // Removes a DOCTYPE declaration only when both its closing '>' and ".dtd" appear
            // within the 40 characters starting at "<!DOCTYPE"; e.g. <!DOCTYPE tmx SYSTEM
            // "tmx14.dtd"> is 33 characters and is removed whole.
            int i = text.IndexOf(@"<!DOCTYPE");
            if (i > -1)
            {
                int j = text.IndexOf(@">", i, 40);
                if (j > -1 && text.IndexOf(@".dtd", i, 40) > -1)
                {
                    text = text.Remove(i, j - i + 1);
                }
            }
            return text;
        }

        /// <summary>
        /// Reads and parses a Trados TTX file
        /// </summary>
        /// <param name="fileName"></param>
        public void ImportTTX(string fileName)
        {
            // Reads TTX markup as plain text rather than XML, taking each pair of consecutive Tuv
            // elements as one source and one target. The status window stays open during the scan
            // and is closed before the results are shown.
            LoadStatus status = new LoadStatus("Loading TTX file...", "");
            status.Show(this);
            status.Refresh();
            _entry = new System.Collections.Generic.List<TMXEntry>();
            TMXEntry tmx = new TMXEntry();
            string textin = _mainForm.ReadTextFile(fileName);
            int firstpos = 0;
            int secondpos = 0;
            int rowpos = 0;
            int secondrow = 0;
            string tuvStr = @"<Tuv Lang=""";
            string tempLoc = "";
            progressImport.Visible = true;
            // The bar shows the scan position as a percentage of the text length; the maximum is
            // 101 because the value can reach 100.
            progressImport.Maximum = 101;
            try
            {
                // Each iteration consumes two Tuv elements, so the loop stops when no further
                // "<Tuv" follows the last target; an odd trailing Tuv or any other exception ends
                // the scan silently with the entries found so far.
                while (textin.IndexOf("<Tuv", rowpos) > -1)
                {
                    // Integer percentage of the position: rowpos 4999 in a 10000-character text
                    // gives 100 * 5000 / 10000 = 50.
                    progressImport.Value = (100 * (rowpos + 1)) / textin.Length;
                    progressImport.Update();
                    tmx = new TMXEntry();
                    // Skipping tuvStr's length assumes the element starts exactly as <Tuv Lang="
                    // so the language code begins right after it; the next two characters become
                    // the language code and the text up to the closing quote the locale.
                    firstpos = textin.IndexOf("<Tuv", rowpos) + tuvStr.Length;
                    tmx.sLang = textin.Substring(firstpos, 2);
                    secondpos = textin.IndexOf("\"", firstpos);
                    try
                    {
                        // If the quote can't be used to cut out the locale, the two-letter code
                        // stands in as the locale.
                        tempLoc = textin.Substring(firstpos, secondpos - firstpos);
                    }
                    catch
                    {
                        tempLoc = tmx.sLang;
                    }
                    tmx.srclocale.Add(tempLoc);
                    firstpos = textin.IndexOf(">", secondpos) + 1;
                    secondpos = textin.IndexOf("</Tuv>", firstpos);
                    // The segment is the text between the element's '>' and its "</Tuv>", with TTX
                    // codes removed by RemoveTTXCodes.
                    tmx.sSeg = RemoveTTXCodes(textin.Substring(firstpos, secondpos - firstpos));
                    secondrow = secondpos + 1;
                    firstpos = textin.IndexOf("<Tuv", secondrow) + tuvStr.Length;
                    tmx.tLang.Add(textin.Substring(firstpos, 2));
                    secondpos = textin.IndexOf("\"", firstpos);
                    try
                    {
                        tempLoc = textin.Substring(firstpos, secondpos - firstpos);
                    }
                    catch
                    {
                        tempLoc = tmx.tLang[0];
                    }
                    tmx.tarlocale.Add(tempLoc);
                    firstpos = textin.IndexOf(">", secondpos) + 1;
                    secondpos = textin.IndexOf("</Tuv>", firstpos);
                    tmx.tSeg.Add(RemoveTTXCodes(textin.Substring(firstpos, secondpos - firstpos)));
                    // The next search starts just past this target's closing tag, so the next
                    // iteration picks up the following source Tuv.
                    rowpos = secondpos + 1;
                    tmx.domain = "";
                    _entry.Add(tmx);
                }
            }
            catch
            {
            }
            status.Close();
            StripTags();
            if (_entry.Count > 0)
            {
                ShowLabelsLangs();
            }
            else
            {
                MessageBox.Show(Form.ActiveForm ?? this, "Unable to detect any TUs in this file.", "Warning",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Removes the Trados TTX coded segments from the text
        /// <ut></ut> (whole segment codes), <df></df> (formatting codes)
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private string RemoveTTXCodes(string text)
        {
            int firstpos = 0;
            int secondpos = 0;
            int counter = 0;
            // First removes each ut element with its content; then removes each opening df tag up
            // to its '>' while keeping the text inside, and finally drops the closing df tags. For
            // example a<df Size="8">b</df>c becomes "abc" and x<ut Type="start">{\b}</ut>y becomes
            // "xy". The result is trimmed.
            while (text.IndexOf("<ut") > -1)
            {
                firstpos = text.IndexOf("<ut");
                secondpos = text.IndexOf("</ut>") + 5;
                text = text.Remove(firstpos, (secondpos - firstpos));
            }
            while (text.IndexOf("<df") > -1)
            {
                firstpos = text.IndexOf("<df");
                counter = firstpos + 1;
                // The scan stops at the end of the text if a df tag has no '>', so the removal
                // can't run past the string.
                while (counter < text.Length && text[counter].ToString() != ">")
                {
                    counter++;
                }
                secondpos = counter + 1;
                text = text.Remove(firstpos, (secondpos - firstpos));
            }
            text = text.Replace("</df>", "");
            return text.Trim();
        }

        /// <summary>
        /// TWB file importer
        /// </summary>
        /// <param name="filename"></param>
        private void ImportTWB(string filename)
        {
            // Cuts the text into blocks between "<TrU" and "</TrU>" and turns each block into an
            // entry with GetTWBEntry, keeping it only when source and first target exist and the
            // target is not blank.
            _entry = new System.Collections.Generic.List<TMXEntry>();
            lblImportStatus.Text = "Processing file ...";
            lblImportStatus.Visible = true;
            int firstpos = 0;
            int secondpos = 0;
            string text = "";
            // SelectFileEncoding decides the flag passed to LoadTextFile, so the file is read with
            // the encoding chosen for it.
            if (_mainForm.SelectFileEncoding(filename))
                text = _mainForm.LoadTextFile(filename, true);
            else
                text = _mainForm.LoadTextFile(filename, false);
            progressImport.Minimum = 0;
            // Progress is measured in characters: the bar's value is the position of the current
            // block in the text.
            progressImport.Maximum = text.Length;
            progressImport.Visible = true;
            while (firstpos > -1)
            {
                try
                {
                    TMXEntry tmx = new TMXEntry();
                    progressImport.Value = firstpos;
                    Redraw();
                    firstpos = text.IndexOf("<TrU", firstpos);
                    if (firstpos > -1)
                    {
                        secondpos = text.IndexOf("</TrU>", firstpos);
                        if (secondpos == 140873)
                            Console.Write("Hi");
                        if (firstpos > -1 && secondpos > -1)
                        {
                            // The four characters of "<TrU" are skipped, and the block ends before
                            // "</TrU>", which GetTWBEntry relies on when it takes the rest of the
                            // block as the target.
                            tmx = GetTWBEntry(text.Substring(firstpos + 4, secondpos - firstpos - 4));
                            if (tmx.sSeg != null && tmx.tSeg != null && tmx.tSeg.Count > 0 && tmx.tSeg[0] != null &&
                                tmx.tSeg[0].Trim() != "")
                                _entry.Add(tmx);
                            // Continuing from the closing tag means the next "<TrU" search starts
                            // after the block just read; when no more "<TrU" is found firstpos
                            // becomes -1 and the loop ends.
                            firstpos = secondpos;
                        }
                    }
                }
                catch
                {
                    // An exception stops the whole scan with a message; entries read before it
                    // still go on to StripTags and the pair list.
                    firstpos = -1;
                    MessageBox.Show(Form.ActiveForm ?? this,
                        "There was an error reading the file.\n\nOne or more TUs were not imported.", "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            StripTags();
            if (_entry.Count > 0)
            {
                ShowLabelsLangs();
            }
            else
            {
                MessageBox.Show(Form.ActiveForm ?? this, "Unable to detect any TUs in this file.", "Warning",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Takes a string from the TWB file and turns it into a TMX entry
        /// </summary>
        /// <param name="twbText"></param>
        /// <returns></returns>
        private TMXEntry GetTWBEntry(string twbText)
        {
            // Parses one TWB block: optional creation and change date and creator lines, then two
            // "<Seg" elements whose attribute after '=' is the locale, e.g. "<Seg L=EN-US>" gives
            // "EN-US". The first element's text runs to the second "<Seg"; the second's text runs
            // to the end of the block.
            TMXEntry tmx = new TMXEntry();
            int firstPos = 0;
            int secondPos = 0;
            string locale = "";
            // Dates are parsed with Convert.ToDateTime; a value that does not parse leaves the
            // date unset rather than failing the TU.
            if (twbText.Contains("<CrD"))
            {
                try
                {
                    tmx.creationDate = Convert.ToDateTime(GetTWBPiece("<CrD>", twbText));
                }
                catch { }
            }
            if (twbText.Contains("<CrU>"))
                tmx.creationID = GetTWBPiece("<CrU>", twbText);
            if (twbText.Contains("<ChD>"))
            {
                try
                {
                    tmx.changeDate = Convert.ToDateTime(GetTWBPiece("<ChD>", twbText));
                }
                catch { }
            }
            firstPos = twbText.IndexOf("<Seg", 0);
            // Without any "<Seg" the entry keeps a null source, and ImportTWB drops it.
            if (firstPos > -1)
            {
                firstPos = twbText.IndexOf("=", firstPos) + 1;
                secondPos = twbText.IndexOf(">", firstPos);
                locale = twbText.Substring(firstPos, secondPos - firstPos);
                firstPos = secondPos + 1;
                tmx.sLang = LanguageConversion.GetLanguageCodeFromLocale(locale);
                tmx.srclocale.Add(locale);
                secondPos = twbText.IndexOf("<Seg", firstPos);
                tmx.sSeg = CleanRTFfromTWB(twbText.Substring(firstPos, secondPos - firstPos).TrimEnd());
                firstPos = secondPos;
                firstPos = twbText.IndexOf("=", firstPos) + 1;
                secondPos = twbText.IndexOf(">", firstPos);
                locale = twbText.Substring(firstPos, secondPos - firstPos);
                firstPos = secondPos + 1;
                tmx.tLang.Add(LanguageConversion.GetLanguageCodeFromLocale(locale));
                tmx.tarlocale.Add(locale);
                secondPos = twbText.IndexOf("</TrU", firstPos);
                // The target is everything after the second element's '>' because ImportTWB
                // already cut the block at "</TrU>"; both segments have RTF codes removed by
                // CleanRTFfromTWB.
                tmx.tSeg.Add(CleanRTFfromTWB(twbText.Substring(firstPos, twbText.Length - firstPos).TrimEnd()));
                tmx.domain = "";
                tmx.project = "";
            }
            return tmx;
        }

        /// <summary>
        /// From a TWB formatted string, retrieves a specified piece
        /// </summary>
        /// <param name="piece"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        private string GetTWBPiece(string piece, string text)
        {
            // Returns the text from just after the tag up to the next newline, trimmed. Callers
            // test Contains first, because a missing tag makes start -1 and the newline search
            // would then fail outside the try.
            int start = 0;
            int end = 0;
            string result = "";
            start = text.IndexOf(piece, 0);
            end = text.IndexOf("\n", start);
            try
            {
                if (start > -1 && end > -1)
                {
                    result = text.Substring(start + piece.Length, end - start - piece.Length).Trim();
                    // Date lines are reshaped for parsing: slashes go in at positions 2 and 5 and
                    // commas are removed, so "15032011, 14:25:30" becomes "15/03/2011 14:25:30".
                    // Convert.ToDateTime then reads it with the current culture's day and month
                    // order.
                    if (piece == "<CrD>" || piece == "<ChD>")
                    {
                        result = result.Insert(2, @"/");
                        result = result.Insert(5, @"/");
                        result = result.Replace(",", "");
                    }
                }
            }
            catch { }
            return result;
        }

        /// <summary>
        /// Removes all the RTF formatting from TWB file Targets, only returns the text
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private string CleanRTFfromTWB(string text)
        {
            // frtr matches an RTF group opening, "{\" followed by a control word and an optional
            // space; strtr matches a closing brace not escaped by a backslash.
            Regex frtr = new Regex(@"\{\\[^ ]+ ?");
            Regex strtr = new Regex(@"(?<!\\)\}");
            int rtfPos = 0;
            // Each pass removes the first group opening and the first unescaped closing brace at
            // or after it, so "{\b bold} text" becomes "bold text". Every pass removes one match,
            // so the loop ends once no opening remains.
            while (frtr.IsMatch(text, rtfPos))
            {
                rtfPos = frtr.Match(text).Index;
                text = frtr.Replace(text, "", 1, rtfPos);
                text = strtr.Replace(text, "", 1, rtfPos);
            }
            // Remaining RTF control words become their characters: dashes, tab, several line-break
            // words to newline, spaces, hyphen forms, and bullet and quote characters decoded from
            // HTML entities with HttpUtility.HtmlDecode.
            text = text.Replace(@"\emdash", "—");
            text = text.Replace(@"\endash", "–");
            text = text.Replace(@"\tab", "\t");
            text = text.Replace(@"\par", "\n");
            text = text.Replace(@"\page", "\n");
            text = text.Replace(@"\column", "\n");
            text = text.Replace(@"\line", "\n");
            text = text.Replace(@"\lbr", "\n");
            text = text.Replace(@"\emspace", " ");
            text = text.Replace(@"\enspace", " ");
            text = text.Replace(@"\~", " ");
            text = text.Replace(@"\_", "-");
            text = text.Replace(@"\-", "");
            text = text.Replace(@"\bullet", HttpUtility.HtmlDecode(@"&#149;"));
            text = text.Replace(@"\lquote", HttpUtility.HtmlDecode(@"&lsquo;"));
            text = text.Replace(@"\rquote", HttpUtility.HtmlDecode(@"&rsquo;"));
            text = text.Replace(@"\ldblquote", HttpUtility.HtmlDecode(@"&laquo;"));
            text = text.Replace(@"\rdblquote", HttpUtility.HtmlDecode(@"&raquo;"));
            if (text.IndexOf(@"\") > -1)
                rtfPos = 0;
            return text.Trim();
        }

        /// <summary>
        /// Tab Delimited TXT file importer
        /// </summary>
        /// <param name="filename"></param>
        private void ImportTabDelim(string filename)
        {
            // Handles three line layouts: two tab-separated columns (source, target, no
            // languages); a layout used once a header line has been seen (source locale, source,
            // target locale, target in columns 3 to 6, optional client and project in 7 and 8);
            // and other lines, read backward from the last non-empty column.
            _entry = new System.Collections.Generic.List<TMXEntry>();
            int cells = 0;
            bool hasHeaderLine = false;
            string[] lineText = new string[0];
            // SelectFileEncoding picks the flag for LoadTextArray, so each line is decoded with
            // the encoding chosen for the file.
            if (_mainForm.SelectFileEncoding(filename))
                lineText = _mainForm.LoadTextArray(filename, true);
            else
                lineText = _mainForm.LoadTextArray(filename, false);

            lblImportStatus.Text = "Processing file ...";
            lblImportStatus.Visible = true;
            progressImport.Minimum = 0;
            progressImport.Maximum = lineText.Length;
            progressImport.Visible = true;
            int badImport = 0;
            for (int i = 0; i < lineText.Length; i++)
            {
                // The header marker only switches the parsing mode for the lines after it; lines
                // before it are parsed as if there were no header, and the header line itself
                // produces no entry.
                if (lineText[i].Contains("%Wordfast TM"))
                {
                    hasHeaderLine = true;
                }
                else
                {
                    TMXEntry tmx = new TMXEntry();
                    string[] splitText = lineText[i].Split(new char[] { '\t' });
                    progressImport.Value = i;
                    Redraw();
                    //check for Fluency's format
                    if (splitText.Length == 2)
                    {
                        tmx.sSeg = splitText[0].Trim();
                        tmx.tSeg.Add(splitText[1].Trim());
                        tmx.domain = "";
                        tmx.note = "";
                        tmx.project = "";
                        tmx.tuid = "";
                        _entry.Add(tmx);
                    }
                    else if (splitText.Length > 2)
                    {
                        if (hasHeaderLine)
                        {
                            // In header mode the source and target are HTML-decoded; a line with
                            // fewer than seven columns throws and is only counted in badImport.
                            try
                            {
                                tmx.srclocale.Add(splitText[3]);
                                tmx.sLang = LanguageConversion.GetLanguageCodeFromLocale(splitText[3]);
                                tmx.sSeg = HttpUtility.HtmlDecode(splitText[4]);
                                tmx.tarlocale.Add(splitText[5]);
                                tmx.tLang.Add(LanguageConversion.GetLanguageCodeFromLocale(splitText[5]));
                                tmx.tSeg.Add(HttpUtility.HtmlDecode(splitText[6]));
                                // Client and project are read when more than seven columns exist;
                                // a line with exactly eight throws on column 8 and falls back to
                                // empty metadata rather than being dropped.
                                if (splitText.Length > 7)
                                {
                                    try
                                    {
                                        tmx.client = splitText[7];
                                        tmx.project = splitText[8];
                                        tmx.domain = "";
                                        tmx.note = "";
                                        tmx.tuid = "";
                                    }
                                    catch
                                    {
                                        tmx.client = "";
                                        tmx.domain = "";
                                        tmx.note = "";
                                        tmx.project = "";
                                        tmx.tuid = "";
                                    }
                                }
                                else
                                {
                                    tmx.client = "";
                                    tmx.domain = "";
                                    tmx.note = "";
                                    tmx.project = "";
                                    tmx.tuid = "";
                                }
                                if (tmx.tSeg.Count > 0 && tmx.sSeg != null && tmx.sSeg != "")
                                {
                                    _entry.Add(tmx);
                                }
                            }
                            catch
                            {
                                badImport++;
                            }
                        }
                        else
                        {
                            // Without a header, columns are taken backward from the last non-empty
                            // one: target, target locale, source, source locale. For
                            // "a\tb\ten-US\tHello\tde-DE\tHallo" this gives target "Hallo", locale
                            // "de-DE", source "Hello", locale "en-US". Column 0 is never used.
                            cells = splitText.Length - 1;
                            try
                            {
                                // Trailing empty columns are skipped; the index test comes first
                                // and the loop stops at column 0, so the index never goes below
                                // zero.
                                while (splitText[cells] == "" && cells > 0)
                                {
                                    cells--;
                                }
                                if (cells > 0)
                                    tmx.tSeg.Add(splitText[cells]);
                                cells--;
                                if (cells > 0)
                                {
                                    tmx.tarlocale.Add(splitText[cells]);
                                    tmx.tLang.Add(LanguageConversion.GetLanguageCodeFromLocale(splitText[cells]));
                                }
                                cells--;
                                if (cells > 0)
                                {
                                    tmx.sSeg = splitText[cells];
                                }
                                cells--;
                                if (cells > 0)
                                {
                                    tmx.srclocale.Add(splitText[cells]);
                                    tmx.sLang = LanguageConversion.GetLanguageCodeFromLocale(splitText[cells]);
                                }
                                tmx.domain = "";
                                tmx.note = "";
                                tmx.project = "";
                                tmx.tuid = "";
                                if (tmx.tSeg.Count > 0 && tmx.sSeg != null && tmx.sSeg != "")
                                {
                                    _entry.Add(tmx);
                                }
                            }
                            catch
                            {
                                badImport++;
                            }
                        }
                    }
                }
            }
            // badImport counts lines whose parsing threw; they are reported together once, after
            // all lines are read.
            if (badImport > 0)
                MessageBox.Show(Form.ActiveForm ?? this,
                    badImport + " of the entries in this file are formatted incorrectly and were not added.");
            // Only the last entry's locale is tested: when it is missing, the manual language
            // combos are shown and StripTags and the pair list are skipped.
            if (_entry.Count > 0 && (_entry[_entry.Count - 1].srclocale == null ||
                                     _entry[_entry.Count - 1].srclocale.Count == 0 ||
                                     _entry[_entry.Count - 1].srclocale[0] == ""))
            {
                lbLangs.Visible = false;
                lblImpSrc.Visible = true;
                lblImpTar.Visible = true;
                ddlImportSrcLang.Visible = true;
                ddlImportTarLang.Visible = true;
            }
            else
            {
                StripTags();
                if (_entry.Count > 0)
                {
                    ShowLabelsLangs();
                }
                else
                {
                    MessageBox.Show(Form.ActiveForm ?? this, "Unable to detect any TUs in this file.", "Warning",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// SDLX Access Database file importer
        /// </summary>
        /// <param name="filename"></param>
        private void ImportMDB(string filename)
        {
            // Reads two tables. TMLanguages maps each LCID to a language code (the part before the
            // first hyphen) and a full locale; TMMain rows sorted by TranslationID and LCID are
            // then grouped into entries.
            _entry = new List<TMXEntry>();
            try
            {
                System.Collections.Generic.List<string> langs = new System.Collections.Generic.List<string>();
                System.Collections.Generic.List<string> locales = new System.Collections.Generic.List<string>();
                System.Collections.Generic.List<int> lcids = new System.Collections.Generic.List<int>();
                OleDbConnection mdbCon = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + filename + ";");
                mdbCon.Open();
                OleDbCommand cmd = new OleDbCommand("select LCID, langcode from TMLanguages", mdbCon);
                OleDbDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    lcids.Add(Convert.ToInt32(dr["LCID"]));
                    langs.Add(dr["langcode"].ToString().Split(new char[] { '-' })[0]);
                    locales.Add(dr["langcode"].ToString());
                }
                dr.Close();
                // Because rows are ordered by LCID within a TranslationID, the row with the lowest
                // LCID becomes the source and the others targets.
                cmd = new OleDbCommand("select TranslationID, LCID, TextString from TMMain order by TranslationID, LCID",
                                mdbCon);
                dr = cmd.ExecuteReader();
                int prevNum = -1;
                TMXEntry tmx = new TMXEntry();
                while (dr.Read())
                {
                    // A new TranslationID first stores the previous entry if it has a source
                    // language and a target, then starts a new entry from the current row.
                    if (Convert.ToInt32(dr["TranslationID"].ToString()) != prevNum)
                    {
                        if (tmx.sLang != "" && tmx.sLang != null && tmx.tSeg.Count != 0)
                            _entry.Add(tmx);
                        tmx = new TMXEntry();
                        // An LCID missing from TMLanguages makes IndexOf return -1, and the lookup
                        // then throws into the catch below, which reports the whole import as
                        // failed.
                        tmx.sLang = langs[lcids.IndexOf(Convert.ToInt32(dr["LCID"]))];
                        tmx.srclocale.Add(locales[lcids.IndexOf(Convert.ToInt32(dr["LCID"]))]);
                        tmx.sSeg = dr["TextString"].ToString();
                        tmx.domain = "";
                        prevNum = Convert.ToInt32(dr["TranslationID"].ToString());
                    }
                    else
                    {
                        // Each later row of the same TranslationID clears the target lists first,
                        // so only the last target row survives; with LCIDs 10, 20 and 30 the entry
                        // is 10 to 30.
                        tmx.tLang.Clear();
                        tmx.tarlocale.Clear();
                        tmx.tSeg.Clear();
                        tmx.tLang.Add(langs[lcids.IndexOf(Convert.ToInt32(dr["LCID"]))]);
                        tmx.tarlocale.Add(locales[lcids.IndexOf(Convert.ToInt32(dr["LCID"]))]);
                        tmx.tSeg.Add(dr["TextString"].ToString());
                        prevNum = Convert.ToInt32(dr["TranslationID"].ToString());
                        tmx.domain = "";
                    }
                }
                mdbCon.Close();

                // The last TranslationID has no following row to trigger its save, so it is stored
                // here after the loop.
                if (tmx.sLang != "" && tmx.sLang != null && tmx.tSeg.Count != 0)
                    _entry.Add(tmx);
                StripTags();
                if (_entry.Count > 0)
                {
                    ShowLabelsLangs();
                }
                else
                {
                    MessageBox.Show(Form.ActiveForm ?? this, "Unable to detect any TUs in this file.", "Warning",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch
            {
                MessageBox.Show(Form.ActiveForm ?? this, "Unable to import SDLX MDB file.", "Import Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Bilingual Word file importer
        /// </summary>
        /// <param name="filename"></param>
        private void ImportBilingualDoc(string filename)
        {
            // Source runs start at a "{n>" marker, the target follows a "<}n{>" marker and ends at
            // "<n}", with n one to three digits: "{0>Hello<}0{>Hallo<0}" gives source "Hello" and
            // target "Hallo".
            Regex frTags = new Regex(@"\{[0-9]{1,3}>");
            Regex srTags = new Regex(@"<\}[0-9]{1,3}\{>");
            Regex txtTags = new Regex(@"<[0-9]{1,3}\}");
            _entry = new System.Collections.Generic.List<TMXEntry>();
            WSTRichTextBox wdBox = new WSTRichTextBox();
            // The document is loaded into a hidden editor and its whole text restyled before
            // reading, so marker text that may be hidden in the document is part of the extracted
            // text.
            wdBox.LoadFile(filename);
            wdBox.SelectAll();
            wdBox.SetTerCharStyle(64, false, false);
            string text = wdBox.Text;
            int end = 0;
            int start = 0;
            int startTxt = 0;
            int endTxt = 0;
            int index = 0;
            if (text.Trim() != "" && text != null)
            {
                string checkText = "";
                // The settings dialog must run first: it supplies the languages and locales
                // through the public fields and the domain through tmFrm._domain, all applied to
                // every TU read.
                var tmFrm = new ImportTMSettings(this);
                tmFrm.ShowDialog(this);
                // The import only proceeds when a source language was chosen and at least one
                // separator marker exists; otherwise the file is rejected with a message.
                if (_srcLang != "" && text != null && srTags.IsMatch(text))
                {
                    try
                    {
                        // Each pass finds the next opening marker from index, then the separator
                        // after it and the closing marker after that; index moves just past the
                        // closing marker's start, so TUs are read in document order.
                        while (frTags.IsMatch(text, index))
                        {
                            TMXEntry tmx = new TMXEntry();
                            // Progress is the percentage of the text consumed, e.g. index 4999 of
                            // 10000 characters gives 50.
                            progressImport.Value = (100 * (index + 1)) / text.Length;
                            Redraw();
                            start = frTags.Match(text, index).Index + frTags.Match(text, index).Length;
                            endTxt = srTags.Match(text, start).Index;
                            startTxt = endTxt + srTags.Match(text, start).Length;
                            end = txtTags.Match(text, endTxt).Index;
                            tmx.sSeg = text.Substring(start, endTxt - start);
                            tmx.tSeg.Add(text.Substring(startTxt, end - startTxt));
                            index = end + 1;
                            tmx.sLang = _srcLang;
                            tmx.srclocale.Add(_srcLocale);
                            tmx.tLang.Add(_tarLang);
                            tmx.tarlocale.Add(_tarLocale);
                            tmx.domain = tmFrm._domain;
                            tmx.project = "";
                            _entry.Add(tmx);
                        }
                        if (_entry.Count > 0)
                        {
                            ShowLabelsLangs();
                        }
                        else
                        {
                            MessageBox.Show(Form.ActiveForm ?? this, "Unable to detect any TUs in this file.", "Warning",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    catch
                    {
                        MessageBox.Show(Form.ActiveForm ?? this,
                            "This file does appear to be a compatible Bilingual Doc file.", "Error",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MessageBox.Show(Form.ActiveForm ?? this,
                        "This file does appear to be a compatible Bilingual Doc file.", "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        #region Code Strip/Cleanup

        /// <summary>
        /// Strip Fluency codes and TWB RTF formatting from source/target for each TU in the source entry list
        /// </summary>
        private void StripTags()
        {
            // For each entry, tags matched by FluencyRegEx._removeTags are removed first, then TWB
            // RTF runs via RemoveTWBTags; null source or target texts become "". Any exception
            // ends the pass, leaving later entries unchanged.
            try
            {
                for (int i = 0; i < _entry.Count; i++)
                {
                    if (_entry[i].sSeg != null)
                        _entry[i].sSeg = RemoveTWBTags((FluencyRegEx._removeTags.Replace(_entry[i].sSeg, "")));
                    else
                        _entry[i].sSeg = "";
                    for (int j = 0; j < _entry[i].tSeg.Count; j++)
                    {
                        if (_entry[i].tSeg[j] != null)
                            _entry[i].tSeg[j] = RemoveTWBTags((FluencyRegEx._removeTags.Replace(_entry[i].tSeg[j], "")));
                        else
                            _entry[i].tSeg[j] = "";
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Strip RTF Codes from a TWB file
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private string RemoveTWBTags(string text)
        {
            // Runs once per match found in the original text; each round finds the first match in
            // the current text, deletes the first '}' after it and then the match itself. "{\i
            // italic} word" becomes "italic word".
            int firstPos = 0;
            MatchCollection matches = _detectTWBRTF.Matches(text);
            try
            {
                for (int i = 0; i < matches.Count; i++)
                {
                    Match thisMatch = _detectTWBRTF.Match(text);
                    firstPos = text.IndexOf("}", thisMatch.Index);
                    if (firstPos > -1)
                    {
                        // The brace is deleted before the match: the pattern can't contain '}', so
                        // the brace lies after the match and deleting it first keeps the match's
                        // index and length valid.
                        text = text.Remove(firstPos, 1);
                        text = text.Remove(thisMatch.Index, thisMatch.Length);
                    }
                }
            }
            catch
            { }
            return text;
        }

        /// <summary>
        /// Reads a tab delimited text file into a StringBuilder
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        private string ReadTMFile(string filename, bool sanitize)
        {
            // LoadFileWithProgress fills sb and yields progress values; enumerating it both reads
            // the file and drives the bar from 0 to 100. When sanitize is true the text goes
            // through XMLUtilities.SanitizeXmlString before being returned; on failure the result
            // is "".
            try
            {
                StringBuilder sb = new StringBuilder();
                progressImport.Value = 0;
                progressImport.Maximum = 100;
                foreach (int i in _mainForm.LoadFileWithProgress(filename, sb))
                {
                    progressImport.Value = i;
                    Redraw();
                }
                _mainForm.MemoryCleanup();
                if (sanitize)
                    return XMLUtilities.SanitizeXmlString(sb.ToString());
                return sb.ToString();
            }
            catch (Exception ex)
            {
                if (ex.ToString().Contains("System.OutOfMemoryException"))
                    MessageBox.Show(Form.ActiveForm ?? this, "This file is too large and cannot be opened.",
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show(Form.ActiveForm ?? this, "Unable to open file.", "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "";
            }
        }

        /// <summary>
        /// Adds unique language pairs to the language listbox on the import tab
        /// </summary>
        private void ShowLabelsLangs()
        {
            // Labels each pair as the two codes uppercased, e.g. "EN <-> DE". The first time a
            // pair appears it is added and preselected; every target then appends that pair's
            // index to lbList, so entries en-de, en-fr, en-de give items "EN <-> DE" and "EN <->
            // FR" and lbList [0, 1, 0].
            progressImport.Style = ProgressBarStyle.Continuous;
            lbLangs.Enabled = true;
            foreach (TMXEntry tmx in _entry)
            {
                try
                {
                    for (int i = 0; i < tmx.tLang.Count; i++)
                    {
                        // FindString matches items by prefix and returns -1 when none is found,
                        // which decides between reusing an existing item and adding a new one.
                        if (lbLangs.FindString(tmx.sLang.ToUpper() + " <-> " + tmx.tLang[i].ToUpper()) != -1)
                        {
                            //add the index of items selected to a list
                            lbList.Add(lbLangs.FindString(tmx.sLang.ToUpper() + " <-> " + tmx.tLang[i].ToUpper()));
                        }
                        else
                        {
                            lbLangs.Items.Add(tmx.sLang.ToUpper() + " <-> " + tmx.tLang[i].ToUpper());
                            lbLangs.SetSelected(lbLangs.Items.Count - 1, true);
                            lbList.Add(lbLangs.Items.Count - 1);
                        }
                    }
                }
                catch
                { }
            }
        }

        #endregion

        #region Import TUs into Translation Memory

        /// <summary>
        /// BtnImport_Click
        /// checks what type of processing should be done,
        /// calls the processor, then returns a user message
        /// </summary>
        private void btnImport_Click(object sender, System.EventArgs e)
        {
            // In server mode a client name is required; the import does not start until one is
            // entered.
            if (_enterpriseSettings._tmAndTermServer && txtClient.Text == "")
            {
                MessageBox.Show(Form.ActiveForm ?? this, "Please provide the Client", "Provide Client",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // The button stays disabled after the import; selecting pairs or languages again
                // re-enables it through the change handlers.
                btnImport.Enabled = false;
                try
                {
                    lblImportStatus.Text = "Processing TM file ...";
                    lblImportStatus.Visible = true;
                    progressImport.Minimum = 0;
                    progressImport.Maximum = _entry.Count;
                    progressImport.Visible = true;
                    Redraw();
                }
                catch
                {
                }

                // The manual language combos are visible only for files without locales. Both
                // names are mapped to codes and applied to every entry, the code also serving as
                // locale; lbList gets 0 per entry and the one new pair item, index 0 of the
                // cleared list, is selected so ImportFromTMXEntryList keeps every entry.
                if (ddlImportSrcLang.Visible)
                {
                    string srcLang = ddlImportSrcLang.SelectedItem.ToString();
                    string tarLang = ddlImportTarLang.SelectedItem.ToString();
                    srcLang = LanguageConversion.GetLanguageCode(srcLang);
                    tarLang = LanguageConversion.GetLanguageCode(tarLang);
                    for (int j = 0; j < _entry.Count; j++)
                    {
                        _entry[j].sLang = srcLang;
                        _entry[j].srclocale.Add(srcLang);
                        _entry[j].tLang.Add(tarLang);
                        _entry[j].tarlocale.Add(tarLang);
                        lbList.Add(0);
                    }
                    lbLangs.Items.Add(srcLang + " <-> " + tarLang);
                    lbLangs.SelectedIndex = 0;
                }

                ImportFromTMXEntryList(_entry);
            }
        }

        /// <summary>
        /// Enterprise: import translation method
        /// </summary>
        /// <param name="imports"></param>
        public void ImportFromTMXEntryList(List<TMXEntry> imports)
        {
            // Turns each selected entry target into one TMX record and stores the whole list at
            // once. The text boxes for project, domain and client override the per-TU values when
            // they are not blank.
            List<TMX> tmxList = new System.Collections.Generic.List<TMX>();
            TMX tmx = new TMX();
            int lastSelChoice = 0;
            string project = "";
            string client = "";
            string domain = "";
            string note = "";

            // The bar counts entries, not targets, so an entry with three targets moves it by one.
            progressImport.Maximum = imports.Count;
            int j = 0;
            foreach (TMXEntry tmxIn in imports)
            {
                progressImport.Value = j;
                progressImport.Update();
                // Pads srclocale with its first value until there is one slot per target:
                // ["en-US"] with targets de and fr becomes ["en-US", "en-US"]. An entry with no
                // source locale is not padded.
                while (tmxIn.srclocale.Count > 0 && tmxIn.srclocale.Count < tmxIn.tLang.Count)
                    tmxIn.srclocale.Add(tmxIn.srclocale[0]);
                for (int count1 = 0; count1 < tmxIn.tLang.Count; count1++)
                {
                    note = "";
                    // j is the entry's position; the entry is imported when lbList is null or when
                    // lbList[j] names a selected pair. Entries past the end of lbList are not
                    // imported.
                    if (lbList == null ||
                        (j < lbList.Count && lbLangs.SelectedIndices.Contains(lbList[j])))
                    {
                        // The pair key is the two corrected codes joined, e.g. "en" and "de" give
                        // "ende"; a key GetFullPair does not recognise becomes "cucu", the
                        // catch-all pair.
                        string langPair =
                            LanguageConversion.LanguageCodeCorrection(tmxIn.sLang) +
                            LanguageConversion.LanguageCodeCorrection(tmxIn.tLang[count1]);
                        if (LanguageConversion.GetFullPair(langPair) == "")
                            langPair = "cucu";
                        try
                        {
                            if (tmxIn.project != null) project =
                                txtProject.Text.Trim() == "" ? tmxIn.project : txtProject.Text.Trim();
                            if (tmxIn.domain != null) domain =
                                txtDomain.Text.Trim() == "" ? tmxIn.domain : txtDomain.Text.Trim();
                            if (tmxIn.client != null) client =
                                txtClient.Text.Trim() == "" ? tmxIn.client : txtClient.Text.Trim();
                            if (tmxIn.note != null) note = tmxIn.note;
                            //add correct Chinese tables depending on choice made at first Chinese entry
                            if (langPair.Contains("zh"))
                            {
                                //make user decide which Chinese this file is, but only once
                                if (lastSelChoice == 0)
                                {
                                    if (MessageBox.Show(Form.ActiveForm ?? (IWin32Window)this,
                                            "Would you like to import this as Simplified Chinese?\n\nYes = Simplified Chinese\nNo = Traditional Chinese",
                                            "Simplified or Traditional", MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        lastSelChoice = 1;
                                    }
                                    else
                                        lastSelChoice = 2;
                                }
                                // Chinese as source gives "ZhSEn" or "ZhTEn" and Chinese as target
                                // gives "EnZhS" or "EnZhT", whatever the other language. Chinese
                                // records keep their text as is, while other pairs are
                                // HTML-decoded below.
                                if (langPair.Substring(0, 2) == "zh")
                                {
                                    if (lastSelChoice == 1)
                                    {
                                        tmx = new TMX();
                                        tmx.ChangeDate = tmxIn.changeDate;
                                        tmx.Client = client;
                                        tmx.CreationDate = tmxIn.creationDate;
                                        tmx.CreationID = tmxIn.creationID;
                                        tmx.Domain = domain;
                                        tmx.NextFirst = "";
                                        tmx.Note = note;
                                        tmx.Pair = "ZhSEn";
                                        tmx.PrevLast = "";
                                        tmx.Project = project;
                                        tmx.PropertyType = tmxIn.propertyType;
                                        tmx.Source = tmxIn.sSeg;
                                        tmx.Target = tmxIn.tSeg[count1];
                                        // srclocale is indexed by target position; the loop
                                        // above pads it with the first source locale, so each
                                        // target has a matching source-locale slot.
                                        tmx.SrcLocale = tmxIn.srclocale[count1];
                                        tmx.TarLocale = tmxIn.tarlocale[count1];
                                    }
                                    else
                                    {
                                        tmx = new TMX();
                                        tmx.ChangeDate = tmxIn.changeDate;
                                        tmx.Client = client;
                                        tmx.CreationDate = tmxIn.creationDate;
                                        tmx.CreationID = tmxIn.creationID;
                                        tmx.Domain = domain;
                                        tmx.NextFirst = "";
                                        tmx.Note = note;
                                        tmx.Pair = "ZhTEn";
                                        tmx.PrevLast = "";
                                        tmx.Project = project;
                                        tmx.PropertyType = tmxIn.propertyType;
                                        tmx.Source = tmxIn.sSeg;
                                        tmx.Target = tmxIn.tSeg[count1];
                                        tmx.SrcLocale = tmxIn.srclocale[count1];
                                        tmx.TarLocale = tmxIn.tarlocale[count1];
                                    }
                                    tmxList.Add(tmx);
                                }
                                else
                                {
                                    if (lastSelChoice == 1)
                                    {
                                        tmx = new TMX();
                                        tmx.ChangeDate = tmxIn.changeDate;
                                        tmx.Client = client;
                                        tmx.CreationDate = tmxIn.creationDate;
                                        tmx.CreationID = tmxIn.creationID;
                                        tmx.Domain = domain;
                                        tmx.NextFirst = "";
                                        tmx.Note = note;
                                        tmx.Pair = "EnZhS";
                                        tmx.PrevLast = "";
                                        tmx.Project = project;
                                        tmx.PropertyType = tmxIn.propertyType;
                                        tmx.Source = tmxIn.sSeg;
                                        tmx.Target = tmxIn.tSeg[count1];
                                        tmx.SrcLocale = tmxIn.srclocale[count1];
                                        tmx.TarLocale = tmxIn.tarlocale[count1];
                                    }
                                    else
                                    {
                                        tmx = new TMX();
                                        tmx.ChangeDate = tmxIn.changeDate;
                                        tmx.Client = client;
                                        tmx.CreationDate = tmxIn.creationDate;
                                        tmx.CreationID = tmxIn.creationID;
                                        tmx.Domain = domain;
                                        tmx.NextFirst = "";
                                        tmx.Note = note;
                                        tmx.Pair = "EnZhT";
                                        tmx.PrevLast = "";
                                        tmx.Project = project;
                                        tmx.PropertyType = tmxIn.propertyType;
                                        tmx.Source = tmxIn.sSeg;
                                        tmx.Target = tmxIn.tSeg[count1];
                                        tmx.SrcLocale = tmxIn.srclocale[count1];
                                        tmx.TarLocale = tmxIn.tarlocale[count1];
                                    }
                                    tmxList.Add(tmx);
                                }
                            }
                            else
                            {
                                // Non-Chinese records have all text fields HTML-decoded, so
                                // "&amp;" in the file is stored as "&".
                                tmx = new TMX();
                                tmx.ChangeDate = tmxIn.changeDate;
                                tmx.Client = HttpUtility.HtmlDecode(client);
                                tmx.CreationDate = tmxIn.creationDate;
                                tmx.CreationID = HttpUtility.HtmlDecode(tmxIn.creationID);
                                tmx.Domain = HttpUtility.HtmlDecode(domain);
                                tmx.NextFirst = "";
                                tmx.Note = HttpUtility.HtmlDecode(note);
                                tmx.Pair = LanguageConversion.LanguageCodeCorrection(langPair);
                                tmx.PrevLast = "";
                                tmx.Project = HttpUtility.HtmlDecode(project);
                                tmx.PropertyType = HttpUtility.HtmlDecode(tmxIn.propertyType);
                                tmx.Source = HttpUtility.HtmlDecode(tmxIn.sSeg);
                                tmx.Target = HttpUtility.HtmlDecode(tmxIn.tSeg[count1]);
                                tmx.SrcLocale = tmxIn.srclocale[count1];
                                tmx.TarLocale = tmxIn.tarlocale[count1];
                                tmxList.Add(tmx);
                                // For the catch-all pair a second, reversed record is also added,
                                // with source and target texts and locales swapped.
                                if (LanguageConversion.LanguageCodeCorrection(langPair).ToLower() == "cucu")
                                {
                                    tmx = new TMX();
                                    tmx.ChangeDate = tmxIn.changeDate;
                                    tmx.Client = HttpUtility.HtmlDecode(client);
                                    tmx.CreationDate = tmxIn.creationDate;
                                    tmx.CreationID = HttpUtility.HtmlDecode(tmxIn.creationID);
                                    tmx.Domain = HttpUtility.HtmlDecode(domain);
                                    tmx.NextFirst = "";
                                    tmx.Note = HttpUtility.HtmlDecode(note);
                                    tmx.Pair = LanguageConversion.LanguageCodeCorrection(langPair);
                                    tmx.PrevLast = "";
                                    tmx.Project = HttpUtility.HtmlDecode(project);
                                    tmx.PropertyType = HttpUtility.HtmlDecode(tmxIn.propertyType);
                                    tmx.Source = HttpUtility.HtmlDecode(tmxIn.tSeg[count1]);
                                    tmx.Target = HttpUtility.HtmlDecode(tmxIn.sSeg);
                                    tmx.SrcLocale = tmxIn.tarlocale[count1];
                                    tmx.TarLocale = tmxIn.srclocale[count1];
                                    tmxList.Add(tmx);
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                j++;
            }
            try
            {
                // Server mode sends the records through the main form; otherwise the SQLite path
                // runs, which may ask about duplicates and then saves on a background worker.
                if (_enterpriseSettings._tmAndTermServer)
                    ImportIntoSrvrTMDB(tmxList);
                else
                    ImportIntoLiteTMDB(tmxList);
            }
            catch (Exception ex)
            {
                if (ex.ToString().ToLower().Contains("outofmemory"))
                    MessageBox.Show(Form.ActiveForm ?? this,
                        "Your system does not have enough memory to prepare the upload.\n\nPlease contact support@vendor.example for other options.",
                        "Memory Low", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    MessageBox.Show(Form.ActiveForm ?? this, "Error on import");
            }
        }

        /// <summary>
        /// Lite: import TM code/method
        /// </summary>
        /// <param name="tmxList"></param>
        public void ImportIntoLiteTMDB(List<TMX> tmxList)
        {
            // Decides how the SQLite insert treats duplicates and hands the records to
            // ProcessSaveLiteTMDB in a SaveTUItems. If CheckTMExists finds the TM already
            // imported, Yes asks a second question (Yes merges or replaces, No only skips
            // duplicates), No imports without checking, and Cancel at either question imports
            // nothing.
            string result = "";
            SaveTUItems items = new SaveTUItems();
            if (CheckTMExists(tmxList)) //if TM has been imported previously, check for duplicate search
            {
                string mbImportCaption = "Fluency";
                MessageBoxButtons mbImportButtons = MessageBoxButtons.YesNo;
                result = ("This TM appears to have already been imported into the database.\n" +
                          "Do you want to search for duplicates?\n\n" +
                          "Yes - Search for duplicates (slower, but eliminates duplicates)\n" +
                          "No - Import without searching (quicker, but creates duplicates)");
                mbImportButtons = MessageBoxButtons.YesNoCancel;
                DialogResult mbResult = MessageBox.Show(Form.ActiveForm ?? this, result, mbImportCaption,
                    mbImportButtons);
                if (mbResult == DialogResult.Yes) //search for duplicates
                {
                    result = ("Do you want to merge/replace existing translations?\n\n" +
                              "Yes - Merge/Replace existing translations\n" +
                              "No - Discard the duplicates, only add new entries");
                    mbImportButtons = MessageBoxButtons.YesNoCancel;
                    mbResult = MessageBox.Show(Form.ActiveForm ?? this, result, mbImportCaption, mbImportButtons);
                    lblImportStatus.Text = "Adding TM to the database ...";
                    if (mbResult == DialogResult.Yes) //merge duplicates
                    {
                        items.CheckExisting = true;
                        items.MergeDuplicate = true;
                        items.RunUnlocked = false;
                        items.TmList = tmxList;
                        items.UpdateList = null;
                        ProcessSaveLiteTMDB(items);
                    }
                    else if (mbResult == DialogResult.No) //just check duplicates and remove from import
                    {
                        items.CheckExisting = true;
                        items.MergeDuplicate = false;
                        items.RunUnlocked = false;
                        items.TmList = tmxList;
                        items.UpdateList = null;
                        ProcessSaveLiteTMDB(items);
                    }
                }
                else if (mbResult == DialogResult.No) //don't check for duplicates
                {
                    lblImportStatus.Text = "Adding TM to the database ...";
                    items.CheckExisting = false;
                    items.MergeDuplicate = false;
                    items.RunUnlocked = false;
                    items.TmList = tmxList;
                    items.UpdateList = null;
                    ProcessSaveLiteTMDB(items);
                }
            }
            else
            {
                // A TM not seen before is inserted without any duplicate check; RunUnlocked is
                // false and UpdateList null in every branch.
                lblImportStatus.Text = "Adding TM to the database ...";
                items.CheckExisting = false;
                items.MergeDuplicate = false;
                items.RunUnlocked = false;
                items.TmList = tmxList;
                items.UpdateList = null;
                ProcessSaveLiteTMDB(items);
            }
        }

        /// <summary>
        /// Instantiate and prepare BG worker for processing TMs
        /// </summary>
        /// <param name="items"></param>
        public void ProcessSaveLiteTMDB(SaveTUItems items)
        {
            // A new worker is created for each import and its reference replaces the previous one;
            // RunWorkerAsync returns at once, and the result is shown later by
            // saveTUBackgroundWorker_RunWorkerCompleted.
            _saveTMsBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            _saveTMsBackgroundWorker.WorkerReportsProgress = true;
            _saveTMsBackgroundWorker.WorkerSupportsCancellation = true;
            _saveTMsBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(saveTUBackgroundWorker_DoWork);
            _saveTMsBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(saveTUBackgroundWorker_ProgressChanged);
            _saveTMsBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(saveTUBackgroundWorker_RunWorkerCompleted);
            _saveTMsBackgroundWorker.RunWorkerAsync(items);
        }

        /// <summary>
        /// BG worker DoWork(). Performs the import into the TM DB
        /// </summary>
        private void saveTUBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. An argument that is not a SaveTUItems becomes null and
            // nothing is inserted; otherwise the worker and event args go to
            // _mainForm.InsertIntoLiteTMDB along with the items.
            BackgroundWorker worker = sender as BackgroundWorker;
            SaveTUItems items = new SaveTUItems();
            try
            {
                items = (SaveTUItems)e.Argument;
            }
            catch
            {
                items = null;
            }
            if (items != null)
                _mainForm.InsertIntoLiteTMDB(worker, e, items);
        }

        /// <summary>
        /// BG worker ProgressChanged(). Changes the progress indicator
        /// </summary>
        private void saveTUBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Two kinds of report share this event: a non-empty UserState carries a status text
            // and its ProgressPercentage becomes the bar's new maximum; a report without text sets
            // the bar's value. E.g. ("Saving...", 5000) and then (1200) shows 1200 of 5000. Values
            // outside the bar's range are ignored by the catch.
            try
            {
                if (e.UserState != null && e.UserState.ToString() != "")
                {
                    lblImportStatus.Text = e.UserState.ToString();
                    progressImport.Maximum = e.ProgressPercentage;
                }
                else
                    progressImport.Value = e.ProgressPercentage;
            }
            catch { }
        }

        /// <summary>
        /// BG worker RunWorkerCompleted(). Shows the status message for the completed Lite TM import
        /// </summary>
        private void saveTUBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The result is expected as "message|caption" and is shown only while the form is
            // visible and not being disposed; a result without '|' fails on split[1] and is
            // silently not shown.
            try
            {
                if (Visible && !Disposing)
                {
                    if (e.Result != null)
                    {
                        string[] split = e.Result.ToString().Split(new char[] { '|' });
                        MessageBox.Show(Form.ActiveForm ?? this, split[0].Trim(),
                            split[1].Trim(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Start saving to SQL
        /// </summary>
        /// <param name="tmxList"></param>
        public void ImportIntoSrvrTMDB(List<TMX> tmxList)
        {
            // The server path hands the whole list to the main form in one call; no duplicate
            // question is asked in this mode.
            _mainForm.InsertIntoSrvrTMDB(tmxList, true);
        }

        #endregion

        /// <summary>
        /// Removes XML chars, symbols from TMX entries
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private string ItemCleanup(string text)
        {
            // Null becomes "" before XMLUtilities.SanitizeXmlString, so the result is never null.
            if (text == null)
                text = "";
            text = XMLUtilities.SanitizeXmlString(text);
            return text;
        }

        /// <summary>
        /// respond to whether a TM exists in the DB or not
        /// </summary>
        /// <returns></returns>
        public bool CheckTMExists(List<TMX> tmxList)
        {
            // Server mode always answers false, which makes ImportIntoLiteTMDB skip the duplicate
            // questions.
            if (_enterpriseSettings._tmAndTermServer)
            {
                return false;
            }
            else
            {
                return CheckCeTMExists(tmxList);
            }
        }

        /// <summary>
        /// SQLite version of checking if a TM has already been imported
        /// </summary>
        /// <param name="tmxList"></param>
        /// <returns></returns>
        public bool CheckCeTMExists(List<TMX> tmxList)
        {
            // Samples the first TMX records: if 2 of up to 4 sources are already in the database
            // the TM counts as imported. Hits on the 1st and 3rd records stop the loop after the
            // 3rd with true.
            lblImportStatus.Text = "Checking for duplicates...";
            lblImportStatus.Update();
            progressImport.Minimum = 0;
            //changed to evaluate 4 entries only, if 2 match, assume already imported
            progressImport.Maximum = 4;
            progressImport.Update();
            SQLiteConnection con = _mainForm.GetTMConLite();
            SQLiteCommand cmd = new SQLiteCommand("select 'placeholder'", con);
            int i = 0;
            int matches = 0;
            // Opening the connection is outside any try here, so a failure to open reaches the
            // catch in ImportFromTMXEntryList and is reported as an import error.
            con.Open();
            foreach (TMX tmx in tmxList)
            {
                TMX tmx2 = TMXInverter(new TMX { Pair = tmx.Pair, Source = tmx.Source, Target = tmx.Target, SrcLocale = tmx.SrcLocale, TarLocale = tmx.TarLocale });
                // Each sampled TU is looked up in the table for its pair, after a copy of an
                // English-first TU is inverted the way the tables are named (the import list stays
                // as it is). Quotes in the table name are doubled inside the quoted identifier. The
                // source goes in as a parameter, wrapped in quotes as a single full-text phrase.
                cmd.CommandText = "select COUNT(Source) from \"" + (tmx2.Pair + "TM").Replace("\"", "\"\"") + "\" where Source MATCH @match";
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@match", "\"" + _mainForm.TMCleaner(Utilities.AppDoubler(tmx2.Source, true, true)) + "\"");
                try
                {
                    // A failing query, such as one against a table that does not exist yet, is
                    // ignored and counts as no match.
                    if (Convert.ToInt32(cmd.ExecuteScalar().ToString()) > 0)
                    {
                        matches++;
                    }
                }
                catch { }
                progressImport.Value = ++i;
                progressImport.Update();
                if (i >= 4 || matches >= 2)
                {
                    break;
                }
            }
            // The bar is set full because the loop may stop early after two matches.
            progressImport.Value = 4;
            progressImport.Update();
            con.Close();
            if (matches >= 2)
            {
                return true;
            }
            return false;
        }

        #endregion

        #region Export TMX
        /// <summary>
        /// BtnExport_Click
        /// begins the export process of exporting TMs from database to XML file
        /// </summary>
        private void btnExport_Click(object sender, System.EventArgs e)
        {
            _mainForm.MemoryCleanup();
            // Export only runs when both language combos hold a real language, not null and not
            // the "Select a language" placeholder.
            if (ddlSourceLang.SelectedItem != null && ddlTargetLang.SelectedItem != null &&
                ddlSourceLang.SelectedItem.ToString() != "Select a language" && ddlTargetLang.SelectedItem.ToString() != "Select a language")
            {
                ExportCe();
            }
            else
                MessageBox.Show(Form.ActiveForm ?? this, "Please select a language");
        }

        /// <summary>

        /// metho for exporting from SQlite Database

        /// </summary>

        private void ExportCe()

        {
            // Exports one pair from the SQLite TM. The main form's _cleanCodes setting is saved
            // first, set from the "Remove codes" checkbox for this export, and restored at the
            // end.
            SaveFileDialog sfd = new SaveFileDialog();
            string filename = "";
            bool saveclean = _mainForm._cleanCodes;
            int count = 0;
            if (cbRemoveCodes.Checked)
                _mainForm._cleanCodes = true;
            else
                _mainForm._cleanCodes = false;

            sfd.Filter = "TMX files (*.tmx)|*.tmx|TXT files (*.txt)|*.txt";
            sfd.Title = "Save TMX File";

            DialogResult dialogResult =  sfd.ShowDialog(this); 

            if (dialogResult == DialogResult.OK)
            {
                filename = sfd.FileName;

            }

            if (filename != "")

            {
                List<string> langs = new System.Collections.Generic.List<string>();
                // langs holds a single pair built from the two language names, e.g. "English ->
                // German" abbreviated and corrected; the loop below still opens and closes the
                // connection per pair.
                langs.Add(LanguageConversion.LanguageCodeCorrection(
                                    LanguageConversion.GetAbbreviatedFromFullPair(ddlSourceLang.SelectedItem + " -> " + ddlTargetLang.SelectedItem)));
                SQLiteConnection con = _mainForm.GetTMConLite();
                SQLiteCommand cmd = null;
                SQLiteDataReader dr = null;
                List<TMXEntry> exportEntry = new System.Collections.Generic.List<TMXEntry>();
                string exportCmdText;

                foreach (string langpair in langs)
                {
                    con.Open();
                    count = GetTMCountFromDB(langpair, con);
                    // The table name is the inverted pair plus "TM", so an English-first pair
                    // reads its table under the reversed name, and rows are limited to the fixed
                    // username value shown.
                    exportCmdText = @"select * from " + LanguageInverter(langpair) + @"TM " +
                                    @"where username = '" + "10000".Replace("'", "''") + "' ";
                    // The catch-all table holds many languages, so its rows are further limited by
                    // locale LIKE patterns built from the two selected language codes.
                    if (LanguageInverter(langpair) + "TM" == "cucuTM")
                        exportCmdText = exportCmdText + @"and srcLocale like '%" + LanguageConversion.GetLanguageCode(ddlSourceLang.SelectedItem.ToString()) +
                                        @"%' And tarLocale like '%" + LanguageConversion.GetLanguageCode(ddlTargetLang.SelectedItem.ToString()) + "%' ";
                    
                    //check for filters, add or subtract as applicable
                    if (!ckbxExportAll.Checked)
                    {
                        foreach (ComboBox box in exportFilters)
                        {
                            var itemTag = Convert.ToString(box.Tag);
                            if (itemTag != "" && Convert.ToString(box.SelectedItem) != "")
                            {
                                exportCmdText = exportCmdText + " and " + itemTag + " = '" + box.SelectedItem.ToString().Replace("'", "''") + "' ";
                            }
                        }
                    }

                    //update progress status
                    LoadStatus status = new LoadStatus("Exporting TMs...", count, 0);
                    status.Show(this);
                    Redraw();

                    //prepare to export
                    cmd = new SQLiteCommand(exportCmdText, con);
                    dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        // A closed status window clears the collected entries and leaves the loop,
                        // so nothing is written and the "No TMs detected" message follows.
                        if (!status.Visible)
                        {
                            //export cancel.
                            exportEntry.Clear();
                            break;
                        }
                        TMXEntry exEntry = new TMXEntry();
                        // English-first pairs are stored with source and target swapped, so their
                        // columns and locales are swapped back here; locales are rewritten from
                        // "ns-" to "nso-", and the codes "cz" and "jp" are replaced by the ISO
                        // 639-1 codes "cs" and "ja".
                        if (langpair.ToLower().Substring(0, 2) == "en")
                        {
                            exEntry.sSeg = _mainForm.FluencyCodeCleaner(dr["target"].ToString(), LanguageConversion.GetLanguageCodeFromLocale(dr["tarlocale"].ToString()));
                            exEntry.tSeg.Add(_mainForm.FluencyCodeCleaner(dr["source"].ToString(), LanguageConversion.GetLanguageCodeFromLocale(dr["srclocale"].ToString())));
                            exEntry.srclocale.Add(dr["tarlocale"].ToString().Replace("ns-", "nso-"));
                            exEntry.tarlocale.Add(dr["srclocale"].ToString().Replace("ns-", "nso-"));
                            exEntry.sLang = LanguageConversion.GetLanguageCodeFromLocale(dr["tarlocale"].ToString());
                            exEntry.tLang.Add(LanguageConversion.GetLanguageCodeFromLocale(dr["srclocale"].ToString()));
                            if (exEntry.sLang.ToLower().Contains("cz"))
                                exEntry.sLang = "cs";
                            if (exEntry.sLang.ToLower().Contains("jp"))
                                exEntry.sLang = "ja";
                            if (exEntry.tLang[0].ToLower().Contains("cz"))
                                exEntry.tLang[0] = "cs";
                            if (exEntry.tLang[0].ToLower().Contains("jp"))
                                exEntry.tLang[0] = "ja";
                        }
                        else
                        {
                            exEntry.sSeg = _mainForm.FluencyCodeCleaner(dr["source"].ToString(), LanguageConversion.GetLanguageCodeFromLocale(dr["SrcLocale"].ToString()));
                            exEntry.tSeg.Add(_mainForm.FluencyCodeCleaner(dr["target"].ToString(), LanguageConversion.GetLanguageCodeFromLocale(dr["TarLocale"].ToString())));
                            exEntry.srclocale.Add(dr["srclocale"].ToString().Replace("ns-", "nso-"));
                            exEntry.tarlocale.Add(dr["tarlocale"].ToString().Replace("ns-", "nso-"));
                            exEntry.sLang = LanguageConversion.GetLanguageCodeFromLocale(dr["SrcLocale"].ToString());
                            exEntry.tLang.Add(LanguageConversion.GetLanguageCodeFromLocale(dr["TarLocale"].ToString()));
                            if (exEntry.sLang.ToLower().Contains("cz"))
                                exEntry.sLang = "cs";
                            if (exEntry.sLang.ToLower().Contains("jp"))
                                exEntry.sLang = "ja";
                            if (exEntry.tLang[0].ToLower().Contains("cz"))
                                exEntry.tLang[0] = "cs";
                            if (exEntry.tLang[0].ToLower().Contains("jp"))
                                exEntry.tLang[0] = "ja";
                        }
                        exEntry.note = dr["note"].ToString();
                        exEntry.creationID = dr["CreationID"].ToString();
                        // A date that can't be parsed is exported as the current time rather than
                        // dropping the TU.
                        try
                        {
                            exEntry.changeDate = System.Convert.ToDateTime(dr["ChangeDate"].ToString());
                        }
                        catch
                        { exEntry.changeDate = System.DateTime.Now; }
                        try
                        {
                            exEntry.creationDate = System.Convert.ToDateTime(dr["CreationDate"].ToString());
                        }
                        catch
                        { exEntry.creationDate = System.DateTime.Now; }
                        // Stored properties are turned into prop elements by
                        // FormatPropertyTypeExport before the domain, project and client props are
                        // considered.
                        exEntry.propertyType = FormatPropertyTypeExport(dr["PropertyType"].ToString());
                        exEntry.domain = dr["domain"].ToString();
                        exEntry.project = dr["project"].ToString();
                        exEntry.client = dr["client"].ToString();
                        // x-domain, x-project and x-client props are added only when the stored
                        // props lack that word and the value is not blank. Values get &, < and >
                        // encoded.
                        if (!exEntry.propertyType.ToLower().Contains("domain") && exEntry.domain.Trim() != "")
                            exEntry.propertyType = exEntry.propertyType + @"<prop type=""x-domain"">" +
                                                   EncodeXMLEntities(exEntry.domain.Replace("&", "&amp;")) + @"</prop>" + '\r';
                        if (!exEntry.propertyType.ToLower().Contains("project") && exEntry.project.Trim() != "")
                            exEntry.propertyType = exEntry.propertyType + @"<prop type=""x-project"">" +
                                                   EncodeXMLEntities(exEntry.project.Replace("&", "&amp;")) + @"</prop>" + '\r';
                        if (!exEntry.propertyType.ToLower().Contains("client") && exEntry.client.Trim() != "")
                            exEntry.propertyType = exEntry.propertyType + @"<prop type=""x-client"">" +
                                                   EncodeXMLEntities(exEntry.client.Replace("&", "&amp;")) + @"</prop>" + '\r';
                        // An empty stored locale falls back to the language code, so the TMX
                        // xml:lang attributes are never empty.
                        if (exEntry.srclocale[0] == "")
                        {
                            exEntry.srclocale[0] = exEntry.sLang;
                        }
                        if (exEntry.tarlocale[0] == "")
                        {
                            exEntry.tarlocale[0] = exEntry.tLang[0];
                        }
                        exportEntry.Add(exEntry);
                        status.UpdateProgressBar(exportEntry.Count);
                        Redraw();
                    }
                    dr.Close();
                    con.Close();
                    status.Close();
                }
                con.Dispose();
                dr.Dispose();
                bool noError = true;
                // The chosen file name's extension picks the writer: ".tmx" writes TMX, anything
                // else tab-delimited text.
                if (exportEntry.Count > 0)
                {
                    if (System.IO.Path.GetExtension(filename).ToLower() == ".tmx")
                        noError = WriteTMX(exportEntry, filename);
                    else
                        noError = WriteTXT(exportEntry, filename);
                    if (noError)
                        MessageBox.Show(Form.ActiveForm ?? this, exportEntry.Count + " Translation Units were successfully exported", "Status", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        MessageBox.Show(Form.ActiveForm ?? this, "An unknown error occurred while saving out TM", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                    MessageBox.Show(Form.ActiveForm ?? this, "No TMs detected for export in selected languages", "Status", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            _mainForm._cleanCodes = saveclean;
        }
        /// <summary>
        /// Counts rows for the progress maximum only: the catch-all pair gets its locale
        /// conditions, but neither the username nor the filter conditions are applied. Any error
        /// gives 0.
        /// </summary>
        private int GetTMCountFromDB(string lang, SQLiteConnection con)
        {
            int tmCount = 0;
            try
            {
                string selectCmdText = @"select Count(rowid) as Total from " + LanguageInverter(lang) + @"TM ";
                if (LanguageInverter(lang) + "TM" == "cucuTM")
                    selectCmdText = selectCmdText + @"WHERE srcLocale like '%" + LanguageConversion.GetLanguageCode(ddlSourceLang.SelectedItem.ToString()) +
                                    @"%' And tarLocale like '%" + LanguageConversion.GetLanguageCode(ddlTargetLang.SelectedItem.ToString()) + "%' ";
                SQLiteCommand cmd = new SQLiteCommand(selectCmdText, con);
                SQLiteDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    tmCount = Convert.ToInt32(dr["Total"].ToString());
                }
                dr.Close();
            }
            catch { }
            return tmCount;
        }

        /// <summary>
        /// Converts a comma separated (also has end carriage return) string from the database
        /// to an XML formatted property text
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private string FormatPropertyTypeExport(string text)
        {
            // Converts stored "<t>type<v>value" pairs into prop elements:
            // "<t>x-project<v>A&B<t>x-client<v>C" becomes <prop type="x-project">A&amp;B</prop>
            // and <prop type="x-client">C</prop>, each followed by a carriage return.
            if (text != null && text != "")
            {

                text = text.Replace("<t>", "‡<t>");//normal string split doesn't work because the ',' could be right before the type or value
                string[] split = text.Split(new char[] { '‡' }, StringSplitOptions.RemoveEmptyEntries);
                text = "";
                for (int i = 0; i < split.Length; i++)
                {
                    // The markers become "{{{" and "}}}" before escaping so that the encoding of
                    // '<' and '>' does not touch them; after escaping they are turned into the
                    // prop tag text.
                    split[i] = split[i].Replace("<t>", "{{{").Replace("<v>", "}}}");
                    split[i] = XMLUtilities.SanitizeXmlStringNoIntervention(EncodeXMLEntities(split[i].Replace("&", "&amp;")));
                    split[i] = split[i].Replace("{{{", "<prop type=\"").Replace("}}}", "\">");
                    text = text + split[i] + "</prop>" + '\r';
                }
            }
            return text;
        }

        /// <summary>
        /// Writes out the TMx file
        /// </summary>
        /// <returns></returns>
        public bool WriteTMX(List<TMXEntry> exportEntry, string filename)
        {
            // Writes a TMX 1.4 file: header, then one tu per entry with a source tuv and a target
            // tuv carrying dates, creation id, note, properties and segment. An existing file is
            // deleted first; if it is locked a message is shown, nothing is written and false is
            // returned.
            LoadStatus status = new LoadStatus("Writing out TMX file...", exportEntry.Count, 0);
            status.Show(this);
            int i = 0;
            bool isfinished = false;
            bool fileDeleted = false;
            if (File.Exists(filename))
            {
                try
                {
                    File.Delete(filename);
                    fileDeleted = true;
                }
                catch
                {
                    MessageBox.Show(Form.ActiveForm ?? this,
                        "The file: " + Path.GetFileName(filename) + " is locked and cannot be changed.", "Locked File",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                fileDeleted = true;
            }
            if (fileDeleted)
            {
                XmlWriter writer = XmlWriter.Create(filename);
                try
                {
                    string id = "";
                    // The creation id is a fixed name unless server mode is on, when it is the
                    // enterprise user name.
                    if (_enterpriseSettings == null || !_enterpriseSettings._tmAndTermServer)
                        id = "Fluency";
                    else
                        id = _enterpriseSettings.UserName;
                    writer.WriteRaw("\n");
                    writer.WriteRaw(@"<!DOCTYPE tmx SYSTEM ""tmx14.dtd"">");
                    writer.WriteRaw("\n");
                    writer.WriteStartElement("tmx");
                    writer.WriteAttributeString("version", "1.4");
                    writer.WriteRaw("\n");
                    writer.WriteStartElement("header");
                    writer.WriteAttributeString("creationtoolversion",
                        Application.ProductVersion.Replace(".0.0", ""));
                    writer.WriteAttributeString("datatype", "plaintext");
                    writer.WriteAttributeString("segtype", "sentence");
                    writer.WriteAttributeString("adminlang", "EN-US");
                    // The header srclang is the first entry's locale uppercased; each tu repeats
                    // srclang only when its locale differs from this one, ignoring case.
                    writer.WriteAttributeString("srclang", exportEntry[0].srclocale[0].ToUpper());
                    writer.WriteAttributeString("o-tmf", "plaintext");
                    writer.WriteAttributeString("creationtool", "Fluency Translation Suite 2011");
                    writer.WriteAttributeString("creationdate", GetCreationDate());
                    writer.WriteAttributeString("creationid", id);
                    writer.WriteRaw("\r");
                    writer.WriteEndElement();
                    writer.WriteRaw("\r");
                    writer.WriteStartElement("body");
                    writer.WriteRaw("\r");
                    foreach (TMXEntry entry in exportEntry)
                    {
                        writer.WriteWhitespace("\t");
                        writer.WriteStartElement("tu");
                        try
                        {
                            if (entry.srclocale[0].ToLower() != exportEntry[0].srclocale[0].ToLower())
                                writer.WriteAttributeString("srclang", entry.srclocale[0]);
                            writer.WriteAttributeString("datatype", "plaintext");
                            writer.WriteRaw("\r");
                            writer.WriteWhitespace("\t\t");
                            writer.WriteStartElement("tuv");
                            // xml:lang is written with the XML namespace URI, which makes
                            // XmlWriter emit the reserved xml prefix.
                            writer.WriteAttributeString("xml", "lang", "http://www.w3.org/XML/1998/namespace",
                                entry.srclocale[0]);
                            writer.WriteElementString("seg",
                                XMLUtilities.SanitizeXmlStringNoIntervention(entry.sSeg));
                            writer.WriteEndElement();
                            writer.WriteRaw("\r");
                            writer.WriteWhitespace("\t\t");
                            writer.WriteStartElement("tuv");
                            writer.WriteAttributeString("xml", "lang", "http://www.w3.org/XML/1998/namespace",
                                entry.tarlocale[0]);
                            writer.WriteAttributeString("creationdate", GetTMXDate(entry.creationDate));
                            if (entry.creationID != null && entry.creationID != "")
                                writer.WriteAttributeString("creationid", EncodeXMLEntities(entry.creationID));
                            writer.WriteAttributeString("changedate", GetTMXDate(entry.changeDate));
                            if (entry.note != null && entry.note.Trim() != "")
                            {
                                writer.WriteStartElement("note");
                                writer.WriteAttributeString("xml", "lang", "http://www.w3.org/XML/1998/namespace",
                                    entry.tarlocale[0]);
                                writer.WriteValue(EncodeXMLEntities(entry.note));
                                writer.WriteEndElement();
                            }
                            // propertyType already holds prop markup built by
                            // FormatPropertyTypeExport, so it is written raw and not escaped
                            // again.
                            if (entry.propertyType != null && entry.propertyType != "")
                                writer.WriteRaw(entry.propertyType);
                            writer.WriteElementString("seg",
                                XMLUtilities.SanitizeXmlStringNoIntervention(entry.tSeg[0]));
                        }
                        catch (Exception ex)
                        {
                            _mainForm.SendErrorReport("Error in TMX export: " + ex.ToString(), false);
                        }
                        writer.WriteEndElement();
                        writer.WriteRaw("\r");
                        writer.WriteWhitespace("\t");
                        writer.WriteEndElement();
                        writer.WriteRaw("\r");
                        status.UpdateProgressBar(i++);
                        // Closing the status window stops the loop; the body and tmx closing tags
                        // are still written after it.
                        if (!status.Visible)
                        {
                            isfinished = false;
                            break;
                        }
                    }
                    writer.WriteRaw("\r");
                    writer.WriteEndElement();
                    writer.WriteRaw("\r");
                    writer.WriteEndElement();
                    isfinished = true;
                }
                catch (Exception ex)
                {
                    _mainForm.SendErrorReport("Error in TMX export: " + ex.ToString(), false);
                    isfinished = false;
                }
                writer.Close();
            }
            status.Close();
            return isfinished;
        }

        /// <summary>
        /// retieves the date last time export button clicked
        /// </summary>
        /// <returns></returns>
        private string GetCreationDate()
        {
            // Builds the header creationdate from the local clock in the TMX form
            // YYYYMMDDThhmmssZ, padding single-digit parts with a zero, so month 3 becomes "03";
            // date and time are read from separate clock reads.
            string result = System.DateTime.Today.Year.ToString();
            string tempString = "";
            tempString = System.DateTime.Today.Month.ToString();
            if (tempString.Length == 1) tempString = "0" + tempString;
            result += tempString;
            tempString = System.DateTime.Today.Day.ToString();
            if (tempString.Length == 1) tempString = "0" + tempString;
            result += tempString;
            result += "T";
            tempString = System.DateTime.Now.Hour.ToString();
            if (tempString.Length == 1) tempString = "0" + tempString;
            result += tempString;
            tempString = System.DateTime.Now.Minute.ToString();
            if (tempString.Length == 1) tempString = "0" + tempString;
            result += tempString;
            tempString = System.DateTime.Now.Second.ToString();
            if (tempString.Length == 1) tempString = "0" + tempString;
            result += tempString;
            result += "Z";
            return result;
        }

        /// <summary>
        /// Pads out the TMX date so that it conforms to overall TMX schema validity
        /// </summary>
        /// <returns></returns>
        private string GetTMXDate(DateTime date)
        {
            // Formats a given date the same way as GetCreationDate; GetDateTime on import reads
            // this layout back by fixed positions.
            string result = date.Year.ToString();
            string tempString = "";
            tempString = date.Month.ToString();
            if (tempString.Length == 1) tempString = "0" + tempString;
            result += tempString;
            tempString = date.Day.ToString();
            if (tempString.Length == 1) tempString = "0" + tempString;
            result += tempString;
            result += "T";
            tempString = date.Hour.ToString();
            if (tempString.Length == 1) tempString = "0" + tempString;
            result += tempString;
            tempString = date.Minute.ToString();
            if (tempString.Length == 1) tempString = "0" + tempString;
            result += tempString;
            tempString = date.Second.ToString();
            if (tempString.Length == 1) tempString = "0" + tempString;
            result += tempString;
            result += "Z";
            return result;
        }

        /// <summary>
        /// writes out a simple tab-delimited text file from the Tm data
        /// </summary>
        /// <returns></returns>
        private bool WriteTXT(List<TMXEntry> exportEntry, string filename)
        {
            // One line per entry: source, a tab, then the first target, in UTF-8. Any exception
            // makes the method return false.
            bool isComplete = true;
            try
            {
                StreamWriter sw = new StreamWriter(filename, false, System.Text.Encoding.UTF8);
                foreach (TMXEntry entry in exportEntry)
                {
                    sw.WriteLine(entry.sSeg + "\t" + entry.tSeg[0]);
                }
                sw.Close();
            }
            catch
            {
                isComplete = false;
            }
            return isComplete;
        }

        /// <summary>
        /// returns a TMX with its pair/locales inverted
        /// </summary>
        /// <param name="tmx"></param>
        /// <returns></returns>
        private TMX TMXInverter(TMX tmx)
        {
            // Changes the TMX passed in and returns the same object. The pair is lowercased, and
            // an English-first pair is rotated with its texts and locales swapped: "ende" becomes
            // "deen"; "enth" becomes "then" and then "thaien".
            tmx.Pair = tmx.Pair.ToLower();
            if (tmx.Pair.Substring(0, 2) == "en")
            {
                tmx.Pair = tmx.Pair.Remove(0, 2) + "en";
                tmx.Pair = tmx.Pair.Replace("then", "thaien");
                string tempValue = tmx.Source;
                tmx.Source = tmx.Target;
                tmx.Target = tempValue;
                tempValue = tmx.SrcLocale;
                tmx.SrcLocale = tmx.TarLocale;
                tmx.TarLocale = tempValue;
            }
            return tmx;
        }

        /// <summary>
        /// returns an inverted language pair for reverse TM lookups
        /// </summary>
        /// <param name="language"></param>
        /// <returns></returns>
        private string LanguageInverter(string language)
        {
            // Gives the table name form of a pair: lowercased, English-first pairs rotated so
            // "ende" becomes "deen", and "then" rewritten to "thaien" for any pair. The input
            // needs at least two characters.
            language = language.ToLower();
            if (language.Substring(0, 2) == "en")
            {
                language = language.Remove(0, 2) + "en";
            }
            language = language.Replace("then", "thaien");
            return language;
        }

        private void txtFilePath_TextChanged(object sender, System.EventArgs e)
        {
            // Fills an empty project name from a path with forward slashes, e.g. "C:/tm/legal.tmx"
            // gives "legal"; paths without '/' or '.' leave it unchanged.
            if (txtProject.Text == "" && txtFilePath.Text.LastIndexOf('/') != -1 &&
                txtFilePath.Text.LastIndexOf('.') != -1)
            {
                string name = txtFilePath.Text.Remove(0, txtFilePath.Text.LastIndexOf('/') + 1);
                if (name.LastIndexOf('.') != -1)
                    txtProject.Text = name.Substring(0, name.LastIndexOf('.'));
            }
        }

        private void btnHelp_Click(object sender, System.EventArgs e)
        {
            MessageBox.Show(Form.ActiveForm ?? this, "Please select a file by clicking on the Browse button and navagating to the file."
                            + "\nOnce you have selected the file, click the languages pairs to import in the list box."
                            + "\n\nOptionally, you may specify the project name and domain of the TM you are importing."
                            + "\nFinally, click the import button.", "Help");
        }
        #endregion

        #region get filters

        /// <summary>
        /// checks for existing resource items in the list box and
        /// populates them into the appropriate filter when a new language
        /// is selected from the source / target filter
        /// </summary>
        private void ddlSourceLang_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (_enterpriseSettings._tmAndTermServer)
            {
            }
            // Filters are reloaded only when both languages are real choices, so picking the first
            // of the two does not start a lookup.
            if (ddlSourceLang.SelectedItem != null &&
                ddlTargetLang.SelectedItem != null &&
                ddlSourceLang.SelectedItem.ToString() != "Select a language" &&
                ddlTargetLang.SelectedItem.ToString() != "Select a language")
            {
                GetFilters();
            }
        }

        private void ddlTargetLang_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_enterpriseSettings._tmAndTermServer)
            {
            }

            if (ddlSourceLang.SelectedItem != null &&
                ddlTargetLang.SelectedItem != null &&
                ddlSourceLang.SelectedItem.ToString() != "Select a language" &&
                ddlTargetLang.SelectedItem.ToString() != "Select a language")
            {
                GetFilters();
            }
        }


        public string EncodeXMLEntities(string _xmlText)
        {
            // Only '<' and '>' are escaped; callers replace '&' first, so escaping it here as well
            // would encode it twice.
            _xmlText = _xmlText.Replace("<", "&lt;");
            _xmlText = _xmlText.Replace(">", "&gt;");
            return _xmlText;
        }

        /// <summary>
        /// Verifies no the BG worker is not busy, gets the current lang pair,
        /// text to default text and runs the BG worker
        /// </summary>
        private void GetFilters()
        {
            // Starts the filter lookup only when the worker is idle and both languages are chosen;
            // a change made while the worker is busy does not start a new lookup, and any
            // exception while starting it is ignored.
            if (!GetFiltersbackgroundWorker.IsBusy && ddlSourceLang.SelectedIndex > 0 && ddlTargetLang.SelectedIndex > 0)
            {
                try
                {
                    _exportLangPair = LanguageConversion.GetAbbreviatedFromFullPair(ddlSourceLang.SelectedItem.ToString() + " -> " + ddlTargetLang.SelectedItem.ToString());
                    string defaultText;
                    foreach (var box in exportFilters)
                    {
                        defaultText = Convert.ToString(box.Tag);
                        if (defaultText != "")
                            box.Text = "Loading " + defaultText[0].ToString().ToUpper() + defaultText.Remove(0, 1) + "s...";
                    }
                    GetFiltersbackgroundWorker.RunWorkerAsync();
                }
                catch { }
            }
        }

        /// <summary>
        /// BG Worker DoWork
        /// </summary>
        private void GetFiltersbackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread and touches no controls; the filters found for
            // _exportLangPair are returned through e.Result to the completion handler.
            TransferObject.DocFilters filters = _mainForm.GetResourceFilters(true, _exportLangPair);
            e.Result = filters;
        }

        /// <summary>
        /// BG Worker RunWorkerCompleted
        /// </summary>
        private void GetFiltersbackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancelled run leaves the boxes as they are; otherwise each tagged box is cleared,
            // gets a blank first item that ExportCe treats as no filter, and then the sorted
            // values for its tag: client, domain, or project for any other tagged box.
            if (e.Cancelled)
            {
            }
            else if (e.Result != null)
            {
                try
                {
                    TransferObject.DocFilters filters = (TransferObject.DocFilters)e.Result;
                    string itemTag;
                    foreach (var box in exportFilters)
                    {
                        itemTag = Convert.ToString(box.Tag);
                        if (itemTag != "")
                        {
                            box.Text = "";
                            box.Items.Clear();
                            box.Items.Add("");
                            filters.client.Sort();
                            filters.domain.Sort();
                            filters.project.Sort();
                            string[] filterItems;
                            if (box == ddlExpClient)
                                filterItems = filters.client.ToArray();
                            else if (box == ddlExpDomain)
                                filterItems = filters.domain.ToArray();
                            else
                                filterItems = filters.project.ToArray();
                            box.Items.AddRange(filterItems);
                        }
                    }
                }
                catch (Exception)
                {

                }
            }
        }

        #endregion

        #region Form and control events

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing the form goes through Dispose, which asks a running save worker to cancel.
            Close();
        }

        private void ckbxExportAll_CheckedChanged(object sender, EventArgs e)
        {
            // Tagged filter boxes are enabled only while "Export all" is unchecked; the designer
            // starts with the box checked and the filters disabled, which matches this rule.
            foreach (var item in exportFilters)
            {
                if (Convert.ToString(item.Tag) != "")
                {
                    item.Enabled = !ckbxExportAll.Checked;
                }
            }
        }
        #endregion
    }
}
