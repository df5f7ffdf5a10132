/*
 * Loads terminology from TBX, MultiTerm-style XML, comma or tab text, Word tables or Excel sheets
 * into the shared _terms list. The user can then filter the terms by domain and locale, tag them
 * with a project, client, domain or locale, and write them to a local SQL Server CE table or to
 * the remote server behind FluencyServer. The Browse handler resets state and dispatches on the
 * file extension to one reader, and every reader clears and refills _terms. The Import button
 * counts duplicates, applies the filters through the index lists domainLB and localeLB, and calls
 * the CE or the server saver depending on _enterprise._tmAndTermServer. The export tab reads terms
 * back for a chosen language pair and saves them as tab-separated text or TBX. A BackgroundWorker
 * fills its filter combo boxes whenever both export languages are set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using WordApi = NetOffice.WordApi;
using PowerPointApi = NetOffice.PowerPointApi;
using ExcelApi = NetOffice.ExcelApi;
using System.Data;
using System.Data.SqlServerCe;
using NetOffice;
using System.Xml;
using TransferObject;
using System.ComponentModel;
using System.Linq;

namespace Fluency
{
    public partial class ImpExpTerm : Form
    {
        /// <summary>
        /// Lines of the most recent comma or tab text file, split on newline. Only ImportCSV and
        /// ImportTabDelimited assign it. The Browse handler reads it only to decide whether to push
        /// the progress bar to its maximum.
        /// </summary>
        private string[] _entries;
        /// <summary>
        /// Terms read from the chosen file, in file order. Every reader clears it before filling
        /// it. ImportTerms may replace it with the filtered subset, and both savers iterate this
        /// list directly.
        /// </summary>
        private List<TermImportData> _terms = new List<TermImportData>();
        /// <summary>
        /// Owning main form. It supplies the default languages, the tips flag, file encoding
        /// detection and loading, the CE connection, the existing-terms table used for duplicate
        /// checks, and the filter lists for export.
        /// </summary>
        private Form1 _mainForm;
        /// <summary>
        /// The same Enterprise instance as _settings. Its _tmAndTermServer flag selects server or
        /// local storage for both import and export. The constructor can set that flag to false on
        /// this shared object, so the change is visible to every other holder of the instance.
        /// </summary>
        private Enterprise _enterprise;
        private string _accountID;
        /// <summary>
        /// Parallel to _terms. Entry i is the lbDomain item index for the domain of _terms[i].
        /// cbImportAll_CheckedChanged rebuilds it, and ImportTerms looks it up by term position, so
        /// it must stay aligned with _terms.
        /// </summary>
        private List<int> domainLB = new List<int>();
        /// <summary>
        /// Parallel to _terms in the same way as domainLB, but holding lbLocale item indices for
        /// each term's locale.
        /// </summary>
        private List<int> localeLB = new List<int>();
        /// <summary>
        /// Abbreviated language pair captured on the UI thread in GetFilters just before the worker
        /// starts. GetFilterbackgroundWorker_DoWork reads this field, so the worker thread never
        /// has to touch the combo boxes.
        /// </summary>
        private string _exportLangPair = "";
        private Enterprise _settings;
        /// <summary>
        /// The four export filter combo boxes, in the order client, domain, locale, project. Each
        /// Tag holds a column name. GetCETerms and GetSrvrTerms use the tag in the WHERE clause,
        /// and the loading text is built from it.
        /// </summary>
        private List<ComboBox> exportFilters = new List<ComboBox>();

        private FluencyServer _fsRes;

        /// <summary>
        /// The settings object is stored as both _enterprise and _settings, and its UserName
        /// becomes the account ID.
        /// </summary>
        public ImpExpTerm(Form1 mainForm, Enterprise settings, FluencyServer fsRes)
        {
            // Must run first, because every control field is null until the generated initializer
            // creates it.
            InitializeComponent();
            // The filter list can only be built after InitializeComponent, since before that the
            // four combo box fields are still null.
            exportFilters.AddRange(new ComboBox[] {ddlExpClient, ddlExpDomain, ddlExpLocale, ddlExpProject});
            this._mainForm = mainForm;
            ddlLocale.SelectedItem = 0;
            _enterprise = settings;
            _accountID = settings.UserName;
            _settings = settings;
            _fsRes = fsRes;

            try
            {
                
                // SelectedItem is set by the language name string. A name that is not in the list
                // leaves the selection unchanged.
                ddlSourceLang.SelectedItem = _mainForm._SrcLang;
                ddlTargetLang.SelectedItem = _mainForm._TarLang;
                // Setting the export languages raises cbSource2_SelectedIndexChanged and
                // cbTarget2_SelectedIndexChanged. Those handlers may already call GetFilters and
                // start the worker.
                cbSource2.SelectedItem = _mainForm._SrcLang;
                cbTarget2.SelectedItem = _mainForm._TarLang;

                // This call returns without doing anything when the worker is already busy from
                // the selection handlers above, or when either export language is still the
                // placeholder at index 0.
                GetFilters();

                // Shows placeholder text such as "Loading Domains..." for a tag of "domain". The
                // first letter of the tag is uppercased and an "s" is appended.
                string filterTag;
                foreach(ComboBox filter in exportFilters){
                    filterTag = Convert.ToString(filter.Tag);
                    if(filterTag != "")
                        filter.Text = "Loading "+char.ToUpper(filterTag[0])+filterTag.Remove(0,1)+"s...";
                }
            }
            catch
            {
                // On any failure, all four language boxes fall back to index 0, the "Select a
                // language" placeholder.
                ddlSourceLang.SelectedIndex = 0;
                ddlTargetLang.SelectedIndex = 0;
                cbSource2.SelectedIndex = 0;
                cbTarget2.SelectedIndex = 0;
            }

            // In server mode the export tab is removed and only the import tab remains. The tabs
            // are removed before the authorization test, so a failed test switches storage to
            // local but still leaves export hidden for this form instance.
            if (_enterprise._tmAndTermServer)
            {
                tabControl1.TabPages.Clear();
                tabControl1.TabPages.Add(tabImport);    
                // Any reply other than the exact string "AUTHORIZED" is treated as a connection
                // failure.
                if (_fsRes.TestAuthorize() != "AUTHORIZED") {             
                    MessageBox.Show(ActiveForm ?? this, "Unable to connect to server, switching to local databases for import/export", "Error");
                    _enterprise._tmAndTermServer = false;
                }
            }
        }
        
        /// <summary>
        /// Resets all import state first, so a new file never merges with terms, filter indices or
        /// tags from the previous one.
        /// </summary>
        private void btnImportFile_Click(object sender, EventArgs e)
        {
            _terms = new List<TermImportData>();
            domainLB = new List<int>();
            localeLB = new List<int>();
            progressImport.Value = 0;
            // Clears the optional tags. txtProjectName is then refilled from the chosen file name
            // below.
            txtProjectName.Text = "";
            txtDomain.Text = "";
            txtClient.Text = "";
            if (_mainForm._showTips)
            {
                MessageBox.Show(ActiveForm ?? this, "A CSV, Tab delimited, or Excel file must have the columns in the\nfollowing order:\nTerm, Gloss, (optional: definition or comment, domain, locale,\npart of speech, term type, project, client).", "Terminology Import Options", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            OpenFileDialog ofDialog = new OpenFileDialog();
            string filename = "";
            // Filter pairs separated by "|". The first entry lists every supported extension, so
            // all of them are visible by default.
            string extension = "Supported files (*.doc; *.docx; *.xls; *.xlsx; *.tbx; *.txt; *.tab; *.csv; *.xml) | *.doc; *.docx; *.xls; *.xlsx; *.tbx; *.txt; *.tab; *.csv; *.xml|Term Based Exchange Basic (*.tbx) |*.tbx|Tab or CSV Delimited Text (*.txt, *.tab, *.csv) |*.txt; *.tab; *.csv|SDL MultiTerm (*.xml)|*.xml|Word files (*.doc,*.docx)|*.doc; *.docx| Excel (*.xls,*.xlsx)|*.xls;*.xlsx";

            ofDialog.Filter = extension;
            ofDialog.Title = "Load Terminology File";
            DialogResult result = ofDialog.ShowDialog(this);

            if (result == DialogResult.OK)
            {
                // The chained assignment puts the path both into the read-only text box and into
                // the local variable used by the switch.
                txtImportFile.Text = filename = ofDialog.FileName;                
                // The file name becomes the default project, for example "glossary" for
                // "C:\terms\glossary.csv". TerminologyExists and both savers prefer this text over
                // each term's own project whenever it is not empty.
                txtProjectName.Text = Path.GetFileNameWithoutExtension(filename);
                // The switch compares the extension exactly as returned. An upper-case extension
                // such as ".CSV" falls to default and imports nothing.
                switch (Path.GetExtension(filename))
                {
                    case ".tbx":
                        try
                        {
                            // TBX files carry their own languages, so the drop-downs are set from
                            // the first term's locales and stay disabled in this branch.
                            ImportTBX(filename);
                            if (_terms.Count > 0)
                            {
                                ddlSourceLang.SelectedItem = LanguageConversion.AddCapToFirstLetter(LanguageConversion.GetLanguageFromLocale(_terms[0].SrcLang));
                                ddlTargetLang.SelectedItem = LanguageConversion.AddCapToFirstLetter(LanguageConversion.GetLanguageFromLocale(_terms[0].TarLang));
                                cbImportAll.Enabled = true;
                                btnImport.Enabled = true;
                            }
                            else
                            {
                                MessageBox.Show(ActiveForm ?? this, "Error in reading file, no terms were found", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        catch
                        { return; }
                        break;
                    case ".csv":
                    case ".tab":
                    case ".txt":
                        try
                        {
                            // The boolean from SelectFileEncoding is passed straight to
                            // LoadTextFile, which decides how the bytes are decoded.
                            bool encoding = _mainForm.SelectFileEncoding(filename);
                            string textT = _mainForm.LoadTextFile(filename, encoding);
                            TabCSVImport fielterOptions;
                            // The separator follows the extension: comma for .csv, tab for .tab
                            // and .txt. TabCSVImport is a modal dialog that sets canceled and
                            // supplies the columns and excludeRow choices used by the readers.
                            if(filename.ToLower().EndsWith(".csv"))
                                fielterOptions = new TabCSVImport(textT, new char[] { ',' });
                            else
                                fielterOptions = new TabCSVImport(textT, new char[] { '\t' });
                            fielterOptions.ShowDialog(this);
                            // A cancelled column dialog leaves _terms empty, because the reset at
                            // the top of the handler already cleared it.
                            if(!fielterOptions.canceled){
                                if (filename.ToLower().EndsWith(".csv"))
                                    ImportCSV(textT, fielterOptions);
                                else
                                    ImportTabDelimited(textT, fielterOptions);
                                // Plain text holds no language information, so the user has to be
                                // able to pick the pair. Import stays disabled until both
                                // drop-downs hold a real language.
                                ddlSourceLang.Enabled = true;
                                ddlTargetLang.Enabled = true;
                                if (ddlSourceLang.SelectedItem != null && ddlTargetLang.SelectedItem != null &&
                                  ddlSourceLang.SelectedItem.ToString().ToLower() != "select a language" &&
                                  ddlTargetLang.SelectedItem.ToString().ToLower() != "select a language")
                                {
                                    cbImportAll.Enabled = true;
                                    btnImport.Enabled = true;
                                }
                                else
                                {
                                    MessageBox.Show(ActiveForm ?? this, "Please select the source and target languages");
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ActiveForm ?? this, ex.Message);
                            return;
                        }
                        break;
                    case ".xml":
                        try
                        {
                            if (_mainForm._showTips)
                                MessageBox.Show(ActiveForm ?? this, "This feature is beta, some fields may not be imported.", "Beta Feature", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            // ImportMTXML sets the language drop-downs itself from the first
                            // concept's codes before this branch checks them.
                            ImportMTXML(filename);
                            if (_terms.Count > 0)
                            {
                                ddlSourceLang.Enabled = true;
                                ddlTargetLang.Enabled = true;
                                if (ddlSourceLang.SelectedItem != null && ddlTargetLang.SelectedItem != null &&
                                  ddlSourceLang.SelectedItem.ToString().ToLower() != "select a language" &&
                                  ddlTargetLang.SelectedItem.ToString().ToLower() != "select a language")
                                {
                                    cbImportAll.Enabled = true;
                                    btnImport.Enabled = true;
                                }
                                else
                                {
                                    MessageBox.Show(ActiveForm ?? this, "Please select the source and target languages");
                                }
                            }
                            else
                            {
                                MessageBox.Show(ActiveForm ?? this, "Error in reading file, no terms were found", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ActiveForm ?? this, ex.Message);
                            return;
                        }
                        break;
                    case ".doc":
                    case ".docx":
                        try
                        {
                            // Word tables hold only term and definition. Any exception rethrown by
                            // ImportWord is swallowed here with no message.
                            ImportWord(filename);
                            ddlSourceLang.Enabled = true;
                            ddlTargetLang.Enabled = true;
                            if (ddlSourceLang.SelectedItem != null && ddlTargetLang.SelectedItem != null &&
                              ddlSourceLang.SelectedItem.ToString().ToLower() != "select a language" &&
                              ddlTargetLang.SelectedItem.ToString().ToLower() != "select a language")
                            {
                                cbImportAll.Enabled = true;
                                btnImport.Enabled = true;
                            }
                            else
                            {
                                MessageBox.Show(ActiveForm ?? this, "Please select the source and target languages");
                            }
                        }
                        catch
                        {
                        }
                        break;
                    case ".xls":
                    case ".xlsx":
                        try
                        {
                            // Excel is opened twice: once here so the user can choose columns and
                            // rows, and again in ImportExcel to read the cells.
                            ExcelImport options = GetColumnsRows(filename);
                            if (!options.canceled)
                            {
                                ImportExcel(options,filename);
                                ddlSourceLang.Enabled = true;
                                ddlTargetLang.Enabled = true;

                                if (ddlSourceLang.SelectedItem != null && ddlTargetLang.SelectedItem != null &&
                                  ddlSourceLang.SelectedItem.ToString().ToLower() != "select a language" &&
                                  ddlTargetLang.SelectedItem.ToString().ToLower() != "select a language")
                                {
                                    cbImportAll.Enabled = true;
                                    btnImport.Enabled = true;
                                }
                                else
                                {
                                    MessageBox.Show(ActiveForm ?? this, "Please select the source and target languages");
                                }
                            }
                        }
                        catch
                        {
                            // Any failure while opening Excel or reading cells for the column
                            // dialog ends the handler with this message.
                            MessageBox.Show(ActiveForm ?? this, "Unable to open Excel to read file.");
                            return; 
                        }
                        break;
                    default:
                        break;
                }

                // Runs after every branch that did not return, so the status only claims success
                // when some reader actually produced terms.
                if (_terms.Count > 0)
                {
                    lblImportStatus.Text = "Import file verified and ready for import.";
                    lblImportStatus.Update();
                }

                // _entries is set only by the text readers. When it holds lines, the progress bar
                // is filled to show the file was read completely.
                if (_entries != null)
                {
                    if (_entries.Length > 0)
                    {
                        progressImport.Value = progressImport.Maximum;
                        progressImport.Update();
                    }
                }
            }
        }

        /// <summary>
        /// Opens the workbook only long enough for the ExcelImport dialog to inspect it, then
        /// closes Excel and returns the dialog with the user's column and row choices.
        /// Missing.Value fills the optional COM arguments that are not given.
        /// </summary>
        private ExcelImport GetColumnsRows(string filename)
        {
            object missing = System.Reflection.Missing.Value;
            // Positionally this is Excel's ReadOnly argument, so the workbook opens read-only.
            // isEditable and isHidden fill the Editable and Notify positions.
            object isVisible = true;
            object isEditable = false;
            object isHidden = false;
            // _Open is tried first. On any exception the same call is repeated through Open, and
            // an exception from that second attempt propagates to the Browse handler's catch.
            try
            {
                ExcelApi.Application excelApp = new ExcelApi.Application();
                excelApp.DisplayAlerts = false;
                ExcelApi.Workbook excelWb = excelApp.Workbooks._Open(filename, missing, isVisible, missing, missing, missing, missing, missing, missing, isEditable, isHidden, missing, missing);
                ExcelImport options = new ExcelImport(excelWb, false,false);
                // The dialog is modal and reads the open workbook, so the workbook must stay open
                // until it returns.
                options.ShowDialog(this);
                // Close(false) discards any changes, and Quit ends the Excel instance this method
                // started.
                excelWb.Close(false, missing, missing);
                excelApp.Quit();
                return options;
            }
            catch
            {
                ExcelApi.Application excelApp = new ExcelApi.Application();
                excelApp.DisplayAlerts = false;
                ExcelApi.Workbook excelWb = excelApp.Workbooks.Open(filename, missing, isVisible, missing, missing, missing, missing, missing, missing, isEditable, isHidden, missing, missing);
                ExcelImport options = new ExcelImport(excelWb, false,false);
                options.ShowDialog(this);
                excelWb.Close(false, missing, missing);
                excelApp.Quit();
                return options;
            }  
        }

        /// <summary>
        /// Reads two-column Word tables through a WSTRichTextBox. Each row with more than one cell
        /// gives a term from the cell at the current position and a definition from the cell
        /// reached by repositioning with a third argument of 1. Rows where either text is blank
        /// after trimming are skipped. Any failure is rethrown as one generic message.
        /// </summary>
        private void ImportWord(string filename)
        {
            WSTRichTextBox rtb = new WSTRichTextBox();
            try
            {
                rtb.LoadFile(filename);
                lblImportStatus.Text = "Importing Word file ...";
                lblImportStatus.Visible = true;
                lblImportStatus.Update();
                int cell = 0;
                int row = 0;
                _terms.Clear();
                bool hasMore = true;
                // Clears the flag named xTER_FLAGS5_DISABLE_REPEAT_TABLE_ROW_INFO before any table
                // positioning.
                rtb.TerSetFlags5(false, (int)WSTRichTextBox.TER_FLAGS5.xTER_FLAGS5_DISABLE_REPEAT_TABLE_ROW_INFO);

                progressImport.Minimum = 0;
                int tableLoc;
                // Converts the end-of-text position to a row and column. The row number becomes
                // the progress maximum.
                rtb.TerAbsToRowCol(rtb.Text.Length, out tableLoc, out cell);
                progressImport.Maximum = tableLoc;
                progressImport.Visible = true;
                progressImport.Update();                
                // The outer loop advances one table row at a time. It stops at the first row where
                // not even cell 0 can be positioned, which leaves cell at 0.
                while (hasMore)
                {
                    cell = 0;
                    while (rtb.TerPosTable(row, cell, 0, 0, false))
                    {
                        int cells = rtb.TerGetRowCellCount(false);
                        if (cells > 1)
                        {
                            rtb.TerSelectCellText(false);
                            string term = rtb.SelectedText.Trim();
                            rtb.TerPosTable(row, cell, 1, 0, false);
                            rtb.TerSelectCellText(false);
                            string definition = rtb.SelectedText.Trim();
                            if ((definition != "") && (term != ""))
                            {
                                // The definition is passed both as gloss and as definition, and
                                // the last argument is the literal "10000".
                                TermImportData tid = new TermImportData("", "", term, definition, definition, "", "", "", "", "", "", "10000");
                                _terms.Add(tid);
                            }
                        }
                        cell++;
                        progressImport.Value = progressImport.Value + 1;
                        progressImport.Update();
                    }
                    // A row that yielded no cells marks the end of the table walk.
                    if (cell == 0)
                    { hasMore = false; }
                    row++;
                }
                progressImport.Value = progressImport.Maximum;
                progressImport.Update();
            }
            catch
            {
                // The caller swallows this exception for Word files, so the message text is never
                // shown there.
                throw new Exception("File is in use, cannot be accessed, or is malformed. Please close the file, examine, and try again.");
            }
        }

        /// <summary>
        /// Reads every worksheet of the workbook into _terms, using the columns and excluded rows
        /// chosen in the ExcelImport dialog. If the first attempt, which opens with _Open, throws,
        /// the whole read is repeated with Open. If that also fails, the message is shown here and
        /// the method returns normally with whatever _terms holds.
        /// </summary>
        private void ImportExcel(ExcelImport options, string filename)
        {
            _terms.Clear();
            int row = 0;
            LoadStatus loadStatus = new LoadStatus("", "");
            bool cancelled = false;

            object missing = System.Reflection.Missing.Value;
            object isVisible = true;
            object isEditable = false;
            object isHidden = false;
            
            try
            {
               ExcelApi.Application excelApp = new ExcelApi.Application();
               excelApp.DisplayAlerts = false;
               ExcelApi.Workbook excelWb = excelApp.Workbooks._Open(filename, missing, isVisible, missing, missing, missing, missing, missing, missing, isEditable, isHidden, missing, missing);
               ExcelApi.Sheets sheets = excelWb.Worksheets;
               // Sheets are read in workbook order. Cancelling on any sheet clears every term
               // gathered so far and stops the remaining sheets.
               foreach (ExcelApi._Worksheet sheet in sheets)
               {
                   if (cancelled)
                   {
                       _terms.Clear();
                       break;
                   }
                   // Only visible sheets are activated. Hidden rows and columns are then unhidden
                   // on every sheet.
                   if (sheet.Visible == ExcelApi.Enums.XlSheetVisibility.xlSheetVisible) sheet.Activate();
                   sheet.Columns.Hidden = false;
                   sheet.Rows.Hidden = false;
                   // UsedRange.Count counts cells, so a sheet that is empty or has a single used
                   // cell is skipped.
                   if (sheet.UsedRange.Count > 1)
                   {
                       int rowCount =0;
                       // Each qualifying sheet gets its own progress window, sized to its used row
                       // count.
                       loadStatus = new LoadStatus("Reading worksheet: " + sheet.Name, sheet.UsedRange.Rows.Count, 0);
                       loadStatus.Show(this);                      
                       row = 0;
                       // tempDomain and tempDefinition carry the last non-blank term and
                       // definition or gloss down the rows. A whitespace-only cell in those slots
                       // reuses the value from above, which suits sheets with merged-looking blank
                       // cells.
                       string tempDomain = "";
                       string tempDefinition = "";
                       foreach (ExcelApi.Range r in sheet.UsedRange.Rows)
                       {
                           if (cancelled) { break; }
                           row++;
                           loadStatus.UpdateProgressBar(row);

                           // excludeRow holds row numbers as strings, so the sheet's 1-based row
                           // number is converted before the lookup.
                           if(!options.excludeRow.Contains(r.Row.ToString()))
                           {
                               int tempCells = 0;
                               string term = "";
                               string gloss = "";
                               string definition = "";
                               string domain = "";
                               string locale = "";
                               string pos = "";
                               string tType = "";
                               string project = "";
                               string client = "";

                               // tempCells counts only the non-null cells that lie in a selected
                               // column, and it maps them in order to term, definition, gloss,
                               // domain, locale, part of speech, term type, project and client.
                               // For example, with columns 1 to 3 selected and column 2 empty,
                               // column 3's value fills the definition slot.
                               foreach (ExcelApi.Range cw in r.Cells)
                               {
                                   // Closing the progress window hides it, and that is the only
                                   // way to cancel. The flag then stops the cell, row and sheet
                                   // loops.
                                   if (!loadStatus.Visible)
                                   {
                                       cancelled = true;
                                       break;
                                   }

                                   if (cw.Value2 != null)
                                   {
                                       if (options.columns.Contains(cw.Column.ToString()))
                                       {
                                           // A cell containing "See:" ends the reading of that
                                           // row. Values collected before it are still used.
                                           if (cw.Value2 != null && cw.Value2.ToString().Contains("See:")) { break; }
                                           switch (tempCells)
                                           {
                                               case 0:
                                                   if (cw.Value2 != null)
                                                       if (cw.Value2.ToString().Trim() == "") term = tempDomain;
                                                       else term = tempDomain = cw.Value2.ToString().Replace("\n", " ");
                                                   break;

                                               case 1:
                                                   if (cw.Value2 != null)
                                                       if (cw.Value2.ToString().Trim() == "") definition = tempDefinition;
                                                       else definition = tempDefinition = cw.Value2.ToString().Replace("\n", " ");
                                                   break;

                                               case 2:
                                                   if (cw.Value2 != null)
                                                       if (cw.Value2.ToString().Trim() == "")gloss = tempDefinition;
                                                     else gloss = tempDefinition = cw.Value2.ToString().Replace("\n", " ");
                                                   break;

                                               case 3:
                                                   if (cw.Value2 != null)
                                                       domain = cw.Value2.ToString().Replace("\n", " ");
                                                   break;

                                               case 4:
                                                   if (cw.Value2 != null)
                                                       locale = cw.Value2.ToString().Replace("\n", " ");
                                                   break;

                                               case 5:
                                                   if (cw.Value2 != null)
                                                       pos = cw.Value2.ToString().Replace("\n", " ");
                                                   break;

                                               case 6:
                                                   if (cw.Value2 != null)
                                                       tType = cw.Value2.ToString().Replace("\n", " ");
                                                   break;

                                               case 7:
                                                   if (cw.Value2 != null)
                                                       project = cw.Value2.ToString().Replace("\n", " ");
                                                   break;

                                               case 8:
                                                   if (cw.Value2 != null)
                                                       client = cw.Value2.ToString().Replace("\n", " ");
                                                   break;
                                           }
                                           tempCells++;
                                       }
                                   }
                               }
                               // A row is kept only with a term and a definition. A missing gloss
                               // falls back to the definition.
                               if (definition != "" && term != "")
                               {
                                   if (gloss == "") gloss = definition;
                                   TermImportData tid = new TermImportData("", "", term, gloss, definition, domain, locale, pos, tType, project, client, "");
                                   _terms.Add(tid);
                               }
                           }
                        rowCount++;
                       }
                       // Closing and disposing the per-sheet window here means the next sheet gets
                       // a fresh window.
                       loadStatus.Close();
                       loadStatus.Dispose();
                   }
               }
               // Close(false) discards the unhide changes made above, so the file on disk is not
               // altered.
               excelWb.Close(false, missing, missing);
               excelApp.Quit();
            }
            catch
            {
                // This second pass repeats the same walk through Open. It does not clear _terms
                // first, so rows added before the first pass failed stay in the list.
                try
                {
                    ExcelApi.Application excelApp = new ExcelApi.Application();
                    excelApp.DisplayAlerts = false;
                    ExcelApi.Workbook excelWb = excelApp.Workbooks.Open(filename, missing, isVisible, missing, missing, missing, missing, missing, missing, isEditable, isHidden, missing, missing);
                    ExcelApi.Sheets sheets = excelWb.Worksheets;
                    foreach (ExcelApi._Worksheet sheet in sheets)
                    {
                        if (cancelled)
                        {
                            _terms.Clear(); break;
                        }
                        if (sheet.Visible == ExcelApi.Enums.XlSheetVisibility.xlSheetVisible) sheet.Activate();
                        sheet.Columns.Hidden = false;
                        sheet.Rows.Hidden = false;
                        if (sheet.UsedRange.Count > 1)
                        {
                            int rowCount = 0;
                            loadStatus = new LoadStatus("Reading worksheet: " + sheet.Name, sheet.UsedRange.Rows.Count, 0);
                            loadStatus.Show(this);
                            loadStatus.Refresh();
                            row = 0;
                            string tempDomain = "";
                            string tempDefinition = "";

                            foreach (ExcelApi.Range r in sheet.UsedRange.Rows)
                            {
                                // Here the row counter advances before the cancel check, and this
                                // window is refreshed after it is shown.
                                row++;
                                if (cancelled) { break; }
                                loadStatus.UpdateProgressBar(row);

                                if (!options.excludeRow.Contains(r.Row.ToString()))
                                {
                                    int tempCells = 0;
                                    string term = "";
                                    string gloss = "";
                                    string definition = "";
                                    string domain = "";
                                    string locale = "";
                                    string pos = "";
                                    string tType = "";
                                    string project = "";
                                    string client = "";

                                    foreach (ExcelApi.Range cw in r.Cells)
                                    {
                                        if (!loadStatus.Visible)
                                        {
                                            cancelled = true;
                                            break;
                                        }

                                        if (cw.Value2 != null)
                                        {

                                            if (options.columns.Contains(cw.Column.ToString()))
                                            {
                                                if (cw.Value2.ToString().Contains("See:")) { break; }
                                                switch (tempCells)
                                                {
                                                    case 0:
                                                        if (cw.Value2 != null)
                                                            if (cw.Value2.ToString().Trim() == "") term = tempDomain;
                                                            else term = tempDomain = cw.Value2.ToString().Replace("\n", " ");
                                                        break;

                                                    case 1:
                                                        if (cw.Value2 != null)
                                                            if (cw.Value2.ToString().Trim() == "") definition = tempDefinition;
                                                            else definition = tempDefinition = cw.Value2.ToString().Replace("\n", " ");
                                                        break;

                                                    case 2:
                                                        if (cw.Value2 != null)
                                                            if (cw.Value2.ToString().Trim() == "") gloss = tempDefinition;
                                                            else gloss = tempDefinition = cw.Value2.ToString().Replace("\n", " ");
                                                        break;

                                                    case 3:
                                                        if (cw.Value2 != null)
                                                            domain = cw.Value2.ToString().Replace("\n", " ");
                                                        break;

                                                    case 4:
                                                        if (cw.Value2 != null)
                                                            locale = cw.Value2.ToString().Replace("\n", " ");
                                                        break;

                                                    case 5:
                                                        if (cw.Value2 != null)
                                                            pos = cw.Value2.ToString().Replace("\n", " ");
                                                        break;

                                                    case 6:
                                                        if (cw.Value2 != null)
                                                            tType = cw.Value2.ToString().Replace("\n", " ");
                                                        break;

                                                    case 7:
                                                        if (cw.Value2 != null)
                                                            project = cw.Value2.ToString().Replace("\n", " ");
                                                        break;

                                                    case 8:
                                                        if (cw.Value2 != null)
                                                            client = cw.Value2.ToString().Replace("\n", " ");
                                                        break;
                                                }
                                                tempCells++;
                                            }
                                        }
                                    }
                                    // In this pass a row needs a term and a gloss, a missing
                                    // definition falls back to the gloss, and the last argument is
                                    // "10000".
                                    if (gloss != "" && term != "")
                                    {
                                        if (definition == "") definition = gloss;
                                        TermImportData tid = new TermImportData("", "", term, gloss, definition, domain, locale, pos, tType, project, client, "10000");
                                        _terms.Add(tid);
                                    }
                                }
                               rowCount++;
                            }
                            loadStatus.Close();
                            loadStatus.Dispose();
                        }
                    }
                    excelWb.Close(false, missing, missing);
                    excelApp.Quit();
                }
                catch (Exception ex)
                {
                    // The progress window may already be closed or never created. Errors from
                    // closing it are ignored so the original message still reaches the user.
                    try
                    {
                        loadStatus.Close();
                        loadStatus.Dispose();
                    }
                    catch
                    {
                    }
                    MessageBox.Show(ActiveForm ?? this, ex.Message, "Import error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Parses MultiTerm-style XML as text rather than with an XML reader. The file is split on
        /// "&lt;conceptGrp", and each concept is split on "&lt;language ". The first two pieces
        /// that contain lang= give the source and target language and the text between &lt;term&gt;
        /// and &lt;/term&gt;.
        /// </summary>
        private void ImportMTXML(string filename)
        {
            lblImportStatus.Text = "Analyzing file ...";
            lblImportStatus.Visible = true;
            lblImportStatus.Update();
            string srclang = "";
            string tarlang = "";
            string src = "";
            string tar = "";
            int firstPos = 0;
            int secondPos = 0;
            int count = 0;
            try
            {
                string sTextT = "";
                // The file is read with the encoding chosen by SelectFileEncoding, just as the
                // text imports do.
                if (_mainForm.SelectFileEncoding(filename))
                    sTextT = _mainForm.LoadTextFile(filename, true);
                else
                    sTextT = _mainForm.LoadTextFile(filename, false);

                _terms.Clear();
                // The piece before the first concept normally has no "<language " marker, so its
                // split gives one element and the check below skips it.
                string[] concepts = sTextT.Split(new string[] { "<conceptGrp" }, StringSplitOptions.RemoveEmptyEntries);
                progressImport.Minimum=0;
                progressImport.Maximum=concepts.Length;
                progressImport.Visible=true;
                progressImport.Update();
                for (int x = 0; x < concepts.Length; x++)
                {
                    try
                    {
                        progressImport.Value = x;
                        string concept = concepts[x];
                        string[] languages = concept.Split(new string[] { "<language " }, StringSplitOptions.None);
                        count = 0;
                        if (languages.Length > 1)
                        {
                            // Skips header pieces until one contains lang=.
                            while (!languages[count].Contains("lang=") && count < languages.Length) { count++; }
                            // The offset of 6 is the length of lang=", so firstPos lands on the
                            // first character of the code. For a piece holding lang="EN" followed
                            // by <term>cat</term>, srclang becomes "EN" and src becomes "cat".
                            firstPos = languages[count].IndexOf("lang=\"", 0) + 6;
                            secondPos = languages[count].IndexOf("\"", firstPos + 1);
                            srclang = languages[count].Substring(firstPos, secondPos - firstPos);
                            // Again 6 is the length of "<term>", so the substring starts on the
                            // term text and ends before "</term>".
                            firstPos = languages[count].IndexOf("<term>", 0) + 6;
                            secondPos = languages[count].IndexOf("</term>", firstPos + 1);
                            src = languages[count].Substring(firstPos, secondPos - firstPos);

                            // The search for the target starts after the source piece. Any further
                            // languages in the concept are ignored.
                            count++;
                            while (!languages[count].Contains("lang=") && count < languages.Length) { count++; }
                            firstPos = languages[count].IndexOf("lang=\"", 0) + 6;
                            secondPos = languages[count].IndexOf("\"", firstPos + 1);
                            tarlang = languages[count].Substring(firstPos, secondPos - firstPos);
                            firstPos = languages[count].IndexOf("<term>", 0) + 6;
                            secondPos = languages[count].IndexOf("</term>", firstPos + 1);
                            tar = languages[count].Substring(firstPos, secondPos - firstPos);

                            // The target term fills both gloss and definition. No domain, locale
                            // or other fields are read from the file.
                            TermImportData tid = new TermImportData(srclang, tarlang, src, tar, tar, "", "", "", "", "", "", "10000");
                            _terms.Add(tid);
                        }
                    }
                    catch { }
                }
                // The drop-downs are set from the first term only, converting the codes to
                // capitalized language names.
                if (_terms.Count>0) 
                {
                    ddlSourceLang.SelectedItem = LanguageConversion.AddCapToFirstLetter(LanguageConversion.GetLanguageFromCode(_terms[0].SrcLang));
                    ddlTargetLang.SelectedItem = LanguageConversion.AddCapToFirstLetter(LanguageConversion.GetLanguageFromCode(_terms[0].TarLang));
                }
                
            }
            catch
            {
                // Only failures outside the per-concept loop reach here, such as reading the file.
                // They surface as this single message in the Browse handler.
                throw new Exception("File is in use, cannot be accessed, or is malformed. Please close the file, examine, and try again.");
            }
        }

        /// <summary>
        /// Turns tab-separated lines into terms using the column numbers from the TabCSVImport
        /// dialog. Bad rows are counted and skipped rather than aborting the import, and the user
        /// is told how many terms remain.
        /// </summary>
        private void ImportTabDelimited(string textT, TabCSVImport options)
        {
            lblImportStatus.Text = "Verifying tab delimited import file ...";
            lblImportStatus.Visible = true;
            lblImportStatus.Update();
            bool formatProblem = false;
            try
            {
                if (textT != null && textT != "")
                {
                    // Carriage returns are dropped so that both CRLF and LF files split into lines
                    // on "\n".
                    textT = textT.Replace("\r", "");
                    _terms.Clear();
                    _entries = textT.Split('\n');
                    progressImport.Minimum = 0;
                    progressImport.Maximum = _entries.Length;
                    progressImport.Visible = true;
                    progressImport.Update();
                    for (int i = 0; i < _entries.Length; i++)
                    {
                        if (!options.excludeRow.Contains(i))
                        {
                            progressImport.Value = i;
                            progressImport.Update();
                            if (_entries[i] != "")
                            {
                                string[] sSplit = _entries[i].Split('\t');
                                // Lines whose first field is blank are skipped without being
                                // flagged as format problems.
                                if (sSplit[0].Trim() != "")
                                {
                                    for (int x = 0; x < sSplit.Length; x++)
                                    {
                                        // A field containing a doubled quote is treated as quoted
                                        // text. Doubled quotes collapse to one and the first and
                                        // last characters are cut. For example, "say ""hi"""
                                        // becomes say "hi". Fields without a doubled quote keep
                                        // any surrounding quotes.
                                        if (sSplit[x].Contains("\"\""))
                                        {
                                            sSplit[x] = sSplit[x].Replace("\"\"", "\"");
                                            sSplit[x] = sSplit[x].Remove(0, 1);
                                            sSplit[x] = sSplit[x].Remove(sSplit[x].Length - 1);
                                        }
                                    }
                                    try
                                    {
                                        // columns holds 1-based column numbers. The term is always
                                        // the first field, whatever columns[0] says. The
                                        // definition comes from the second chosen column, and the
                                        // gloss comes from the third or falls back to the
                                        // definition.
                                        string def = options.columns.Count > 1 && sSplit[options.columns[1] - 1].Trim() != "" ? sSplit[options.columns[1] - 1] : "";
                                        string gloss = (options.columns.Count > 2 && sSplit[options.columns[2] - 1].Trim() != "") ? sSplit[options.columns[2] - 1] : def;
                                        // Optional fields are read only when enough columns were
                                        // chosen. A chosen column past the end of a short line
                                        // throws and is caught below as a format problem.
                                        string domain = options.columns.Count > 3 ? sSplit[options.columns[3] - 1] : "";
                                        string locale = options.columns.Count > 4 ? sSplit[options.columns[4] - 1] : "";
                                        string pos = options.columns.Count > 5 ? sSplit[options.columns[5] - 1] : "";
                                        string project = options.columns.Count > 6 ? sSplit[options.columns[6] - 1] : "";
                                        string comment = options.columns.Count > 7 ? sSplit[options.columns[7] - 1] : "";
                                        string tType = options.columns.Count > 8 ? sSplit[options.columns[8] - 1] : "";
                                        // Rows without a definition are not imported and are
                                        // counted as format problems.
                                        if (def != "")
                                        {
                                            TermImportData tid = new TermImportData("", "", sSplit[0], gloss, def, domain, locale, pos, project, comment, tType, "10000");
                                            _terms.Add(tid);
                                        }
                                        else
                                            formatProblem = true;
                                    }
                                    catch
                                    {
                                        formatProblem = true;
                                    }
                                }
                            }
                        }
                    }

                    if (formatProblem)
                        MessageBox.Show(ActiveForm ?? this, "One or more rows was not formatted correctly and will\nbe excluded.\n\nThere are " + _terms.Count + " terms ready for import.", "Formatting Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    MessageBox.Show(ActiveForm ?? this, "Cannot open file. Please close the file, examine, and try again.");
                }
            }
            catch(Exception ex)
            {
                // A TermImportDataFormatException raised anywhere in the block becomes the
                // column-count message. Everything else becomes the generic file message.
                if (ex is TermImportDataFormatException)
                    throw new Exception("Please select between 2 and 9 columns to import.");
                else
                    throw new Exception("File is in use, cannot be accessed, or is malformed. Please close the file, examine, and try again.");
            }
        }

        /// <summary>
        /// Splits comma-separated lines while honouring double quotes. Escaped quotes and commas
        /// inside quoted fields are first replaced by placeholder tokens, the line is split on
        /// commas, and the tokens are restored. Unlike the tab reader there is no per-row recovery,
        /// so any bad row aborts the whole import with an exception.
        /// </summary>
        private void ImportCSV(string textT, TabCSVImport options)
        {
            lblImportStatus.Text = "Verifying CSV import file ...";
            lblImportStatus.Visible = true;
            lblImportStatus.Update();
            try
            {
                 textT = textT.Replace("\r", "");
                 // Doubled quotes become the XxQuotxX token first, so the loop below sees only
                 // quotes that open or close a field.
                 textT = textT.Replace("\"\"", "XxQuotxX");
                 _terms.Clear();
                 _entries = textT.Split('\n');
                   progressImport.Minimum = 0;
                   progressImport.Maximum = _entries.Length;
                   progressImport.Visible = true;
                   progressImport.Update();
                   for (int i = 0; i < _entries.Length; i++)
                   {
                       if (!options.excludeRow.Contains(i))
                       {
                           progressImport.Value = i;
                           progressImport.Update();
                           if (_entries[i] != "")
                           {
                               // Each pass unwraps one quoted field. For a,"b,c",d: firstPos is 2
                               // and remove is 5, the length of "b,c" with its quotes. The content
                               // becomes bXxComxXc, so the line turns into a,bXxComxXc,d. A lone
                               // unmatched quote makes the Remove call throw, which aborts the
                               // import.
                               while (_entries[i].Contains("\""))
                               {
                                   int firstPos = _entries[i].IndexOf("\"");
                                   string tempTerm = _entries[i].Substring(_entries[i].IndexOf("\""));
                                   tempTerm = tempTerm.Remove(tempTerm.IndexOf("\""), 1);
                                   int remove = tempTerm.IndexOf("\"") + 2;
                                   tempTerm = tempTerm.Substring(0, tempTerm.IndexOf("\"") + 1);
                                   tempTerm = tempTerm.Remove(tempTerm.IndexOf("\""));
                                   tempTerm = tempTerm.Replace(",", "XxComxX");
                                   _entries[i] = _entries[i].Remove(firstPos, remove);
                                   _entries[i] = _entries[i].Insert(firstPos, tempTerm);
                               }
                               // Because embedded commas are now tokens, splitting on comma yields
                               // exactly one element per field.
                               string[] sSplit = _entries[i].Split(',');

                               for (int x = 0; x < sSplit.Length; x++)
                               {
                                   sSplit[x] = sSplit[x].Replace("XxQuotxX", "\"");
                                   sSplit[x] = sSplit[x].Replace("XxComxX", ",");
                               }

                                   // The definition is the third chosen column when there are more
                                   // than two, otherwise the second. The gloss is always the
                                   // second field of the line.
                                   string def = options.columns.Count > 2 ? sSplit[options.columns[2] - 1] : sSplit[options.columns[1] - 1];
                                   string domain = options.columns.Count > 3 ? sSplit[options.columns[3] - 1] : "";
                                   string locale = options.columns.Count > 4 ? sSplit[options.columns[4] - 1] : "";
                                   string pos = options.columns.Count > 5 ? sSplit[options.columns[5] - 1] : "";
                                   string project = options.columns.Count > 6 ? sSplit[options.columns[6] - 1] : "";
                                   string comment = options.columns.Count > 7 ? sSplit[options.columns[7] - 1] : "";
                                   string tType = options.columns.Count > 8 ? sSplit[options.columns[8] - 1] : "";

                                   // The term is always the first field. A line with only one
                                   // field throws on sSplit[1], which aborts the import.
                                   TermImportData tid = new TermImportData("", "", sSplit[0], sSplit[1], def, domain, locale, pos, project, comment, tType, "10000");
                                   _terms.Add(tid);
                           }
                       }
                   }
            }
            catch (Exception ex)
            {
                if (ex is TermImportDataFormatException)
                    throw new Exception("Please select between 2 and 9 columns to import.");
                else
                    throw new Exception("File is in use or is malformed. Please close the file, examine, and try again.");
            }
        }

        /// <summary>
        /// Streams a TBX file with XmlReader and builds one TBXTerm per termEntry. Source-language
        /// term elements become term parts, and each target-language section becomes a definition
        /// part. The result is expanded to one TermImportData per source term and target pair. A
        /// read error keeps every termEntry completed before it.
        /// </summary>
        public void ImportTBX(string fileName)
        {
            TBXTerm newTerm = new TBXTerm();
            List<TBXTerm> terms = new List<TBXTerm>();
            TBXTermPart termPart = new TBXTermPart();
            TBXDefPart defPart = new TBXDefPart();

            _terms.Clear();

            XmlReaderSettings settings = new XmlReaderSettings();
            // DTD processing is allowed but the resolver is null, so no external DTD is fetched.
            // RemoveDTD also strips a short DOCTYPE that points to a .dtd file.
            settings.ProhibitDtd = false;
            settings.XmlResolver = null;
            StringReader sr = new StringReader(RemoveDTD(XMLUtilities.GetCleanString(fileName)));
            XmlReader reader = XmlReader.Create(sr, settings);
            string mainLang = "";
            string curLang = "";
            bool mainSection = true;
            string holder = "";
            try
            {
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            // After reader.Read() the reader sits on the element's text node, so
                            // reader.Value is the term text.
                            if (reader.Name == "term")
                            {
                                reader.Read();
                                // Term elements seen before any source-language section, while
                                // SrcLang is still null, are ignored.
                                if (mainSection && newTerm.SrcLang != null)
                                {
                                    termPart = new TBXTermPart();
                                    termPart.Term = reader.Value;
                                    termPart.Type = "";
                                    termPart.Locale = "";
                                    termPart.PoS = "";
                                    termPart.Client = "";
                                    termPart.Security = "";
                                    termPart.Project = "";
                                    newTerm.Term.Add(termPart);
                                }
                                else if (newTerm.SrcLang != null && !mainSection)
                                {
                                    // In a target section the term text becomes the definition of
                                    // the most recently added definition part.
                                    newTerm.Definition[newTerm.Definition.Count - 1].Definition = reader.Value;
                                }
                            }
                            // Only the first attribute's value decides which field of the last
                            // source term part receives the note text.
                            if (reader.Name.ToLower() == "termnote")
                            {
                                reader.MoveToNextAttribute();
                                if (reader.Value.ToLower() == "partofspeech")
                                {
                                    reader.Read();
                                    newTerm.Term[newTerm.Term.Count - 1].PoS = reader.Value;
                                }
                                if (reader.Value.ToLower() == "termtype")
                                {
                                    reader.Read();
                                    newTerm.Term[newTerm.Term.Count - 1].Type = reader.Value;
                                }
                                if (reader.Value.ToLower() == "geographicalusage")
                                {
                                    reader.Read();
                                    newTerm.Term[newTerm.Term.Count - 1].Locale = reader.Value;
                                }
                                if (reader.Value.ToLower() == "administrativestatus")
                                {
                                    reader.Read();
                                    newTerm.Term[newTerm.Term.Count - 1].Security = reader.Value;
                                }
                            }
                            // admin elements with customerSubset or projectSubset in their first
                            // attribute fill the client or project of the last term part.
                            if (reader.Name.ToLower() == "admin")
                            {
                                reader.MoveToNextAttribute();
                                if (reader.Value.ToLower() == "customersubset")
                                {
                                    reader.Read();
                                    newTerm.Term[newTerm.Term.Count - 1].Client = reader.Value;
                                }
                                else if (reader.Value.ToLower() == "projectsubset")
                                {
                                    reader.Read();
                                    newTerm.Term[newTerm.Term.Count - 1].Project = reader.Value;
                                }
                            }
                            // Scans the remaining attributes of the element. On the root, a type
                            // of TBX-Basic followed by xml:lang, for example en-US, sets mainLang
                            // to its first two letters, "en".
                            while (reader.MoveToNextAttribute())
                            {
                                if (reader.Value.ToLower() == "tbx-basic")
                                {
                                    reader.MoveToNextAttribute();
                                    if (reader.Name == "xml:lang")
                                    {
                                        mainLang = reader.Value.ToLower();
                                        mainLang = mainLang.Substring(0, 2);
                                    }
                                }
                                else if (reader.Value.ToLower() == "tbx")
                                {
                                    // A plain "tbx" type is accepted with a notice, and its
                                    // language is taken the same way.
                                    MessageBox.Show(ActiveForm ?? this, "This is not a TBX-Basic file.\n\nSome features may not be supported.", "Notice");
                                    reader.MoveToNextAttribute();
                                    if (reader.Name == "xml:lang")
                                    {
                                        mainLang = reader.Value.ToLower();
                                        mainLang = mainLang.Substring(0, 2);
                                    }
                                }
                                else if (reader.Name == "xml:lang")
                                {
                                    // A section whose xml:lang contains the main language is
                                    // treated as the source. Any other language opens a new target
                                    // part and switches term elements into definition mode.
                                    if (reader.Value.ToLower().Contains(mainLang.ToLower()))
                                    {
                                        newTerm.SrcLang = reader.Value;
                                        holder = reader.Value;
                                        mainSection = true;
                                    }
                                    else
                                    {
                                        defPart = new TBXDefPart();
                                        defPart.TarLang = reader.Value;
                                        defPart.Definition = "";
                                        newTerm.Definition.Add(defPart);
                                        holder = reader.Value;
                                        mainSection = false;
                                    }

                                }
                            }
                            break;
                        case XmlNodeType.EndElement:
                            holder = reader.Value;
                            // Each closing termEntry stores the finished concept and starts a
                            // fresh one, so a termEntry left unfinished by an error is dropped.
                            if (reader.Name.ToLower() == "termentry")
                            {
                                terms.Add(newTerm);
                                newTerm = new TBXTerm();
                            }
                            break;
                    }
                }
                reader.Close();
            }
            catch
            {
                // The error is reported but not rethrown. Terms collected so far are still
                // expanded below, and the reader stays open.
                MessageBox.Show(ActiveForm ?? this, "An error occurred while reading the file.  Some information might not be imported.");
            }
            if (terms.Count > 0)
            {
                // Cross product: a concept with 2 source terms and 3 targets yields 6 rows, each
                // carrying the source term's metadata.
                foreach (TBXTerm term in terms)
                {
                    foreach (TBXTermPart terTerm in term.Term)
                    {
                        foreach (TBXDefPart terDef in term.Definition)
                        {
                            TermImportData termD = new TermImportData();
                            termD.SrcLang = term.SrcLang;
                            termD.TarLang = terDef.TarLang;
                            termD.Term = terTerm.Term;
                            termD.Definition = terDef.Definition;
                            termD.Domain = "";
                            termD.Project = terTerm.Project;
                            termD.Locale = terTerm.Locale;
                            termD.PoS = terTerm.PoS;
                            termD.Client = terTerm.Client;
                            termD.Security = terTerm.Security;
                            termD.TermType = terTerm.Type;
                            termD.Gloss = termD.Definition;
                            // The gloss is the definition cut to its first 40 characters. The
                            // domain is always blank for TBX.
                            if (termD.Gloss.Length > 40)
                            {
                                termD.Gloss = termD.Gloss.Substring(0, 40);
                            }

                            _terms.Add(termD);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes a DOCTYPE declaration only when both its closing "&gt;" and a ".dtd" reference
        /// occur within 60 characters of "&lt;!DOCTYPE". Longer declarations are left in the text.
        /// </summary>
        private string RemoveDTD(string text)
        {
            int start = text.IndexOf("<!DOCTYPE");
            if (start > -1)
            {
                int end = text.IndexOf(">", start, 60);

                if (end > -1)
                {
                    if (text.IndexOf(".dtd", start, 60) > -1)
                    {
                        // Removes from "<!DOCTYPE" through the closing ">" inclusive, which is why
                        // end - start + 1 characters are removed.
                        text = text.Remove(start, end - start + 1);
                    }
                }
            }
            return text;
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            // In server mode the client is required before importing. Locally it is optional.
            if (txtClient.Text == "" && _enterprise._tmAndTermServer)
            {
                MessageBox.Show(ActiveForm ?? this, "Please provide the Client", "Provide Client", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                ImportTerms();
                Close();
            }
        }

        /// <summary>
        /// Checks the filter selections, counts duplicates and asks whether to continue, keeps the
        /// terms that pass the domain and locale filters, then stores them through the server or
        /// the CE saver and reports the result string.
        /// </summary>
        private void ImportTerms()
        {
            // A filter box that is enabled and checked must have at least one selected item.
            // Otherwise the import stops with a prompt.
            if ((cbLocale.Enabled && cbLocale.Checked && lbLocale.SelectedIndices.Count == 0) || ((cbDomain.Enabled && cbDomain.Checked && lbDomain.SelectedIndices.Count == 0)))
            {
                MessageBox.Show(ActiveForm ?? this, "Please select a filter");
            }
            else
            {
                string importStatus = "";
                // Built from the drop-down display names, for example "English -> French". This is
                // the form GetManageTerminology expects before it is converted to a table code
                // below.
                string LanguagePair = ddlSourceLang.SelectedItem.ToString() + " -> " + ddlTargetLang.SelectedItem.ToString();
                int TermsAdded = 0;

                lblImportStatus.Text = "Checking existing Terms in database ...";
                lblImportStatus.Visible = true;
                lblImportStatus.Update();
                
                // Duplicates are counted against the existing terms for the displayed pair. Terms
                // that carry their own languages still use this table.
                int dupCount = CountTermDuplicates(_terms, _mainForm.GetManageTerminology(LanguagePair));
                LanguagePair = LanguageConversion.LanguageCodeCorrection(LanguageConversion.GetAbbreviatedFromFullPair(LanguagePair));

                // Starts as No, so with no duplicates the dialog is never shown and the check
                // below passes.
                DialogResult dr = DialogResult.No;
                if (dupCount > 0)
                {
                    dr = MessageBox.Show(ActiveForm ?? this, String.Format("{0} of {1} terms to be imported already exist. Are you sure you want to continue?", dupCount, _terms.Count), "Exists", MessageBoxButtons.YesNo);
                }
                lblImportStatus.Text = "Importing terms ...";
                lblImportStatus.Visible = true;
                lblImportStatus.Update();

                progressImport.Minimum = 0;
                progressImport.Maximum = _terms.Count;
                progressImport.Visible = true;
                progressImport.Update();
                // Declining the duplicate prompt imports nothing. The status becomes the cancel
                // message, but no message box is shown in this branch.
                if (dupCount >= 1 && dr != DialogResult.Yes)
                {
                    importStatus = "Import cancelled by user.";
                    progressImport.Value = 0;
                    this.Redraw();
                }
                else
                {
                    List<TermImportData> selectedTerms = new List<TermImportData>();
                    for (TermsAdded = 0; TermsAdded < _terms.Count; TermsAdded++)
                    {
                        // A term is kept if Import All is on; or if only the domain filter is on
                        // and its domain index is selected; or if only the locale filter is on and
                        // matches; or if both filters are on and both match. With Import All on,
                        // short-circuiting means domainLB and localeLB are never read.
                        if (cbImportAll.Checked || (cbDomain.Checked && !cbLocale.Checked && lbDomain.SelectedIndices.Contains(domainLB[TermsAdded])) ||
                            (cbLocale.Checked && !cbDomain.Checked && lbLocale.SelectedIndices.Contains(localeLB[TermsAdded]))||
                            (cbDomain.Checked && lbDomain.SelectedIndices.Contains(domainLB[TermsAdded]) && cbLocale.Checked && lbLocale.SelectedIndices.Contains(localeLB[TermsAdded])))
                            selectedTerms.Add(_terms[TermsAdded]);
                    }
                    // When no term passes the filters, nothing is saved and importStatus stays
                    // empty, so the user sees an empty message.
                    if (selectedTerms.Count > 0)
                    {
                        // _terms is replaced by the filtered list because both savers iterate
                        // _terms rather than their parameter.
                        _terms = selectedTerms;
                        // The button is disabled while saving, so a second click cannot start
                        // another import.
                        btnImport.Enabled = false;
                        _mainForm.AddToCommons(_terms);
                        if (_enterprise._tmAndTermServer)
                        {
                            importStatus = SaveImportTermsSrvr(_terms, LanguagePair);
                        }
                        else
                        {
                           importStatus = SaveImportTermsCE(_terms, LanguagePair);
                        }
                        btnImport.Enabled = true;
                    }
                    progressImport.Value = _terms.Count;
                    progressImport.Update();
                    lblImportStatus.Text = importStatus;
                    lblImportStatus.Update();
                    MessageBox.Show(ActiveForm ?? this, importStatus);
                }
            }
        }

        /// <summary>
        /// Counts how many terms already have a row in the given table with the same term,
        /// languages and project, updating the progress bar for each term.
        /// </summary>
        public int CountTermDuplicates(List<TermImportData> terms, DataTable dt)
        {
            lblImportStatus.Text = "Checking for duplicate terms ...";
            lblImportStatus.Visible = true;
            lblImportStatus.Update();
            progressImport.Minimum = 0;
            progressImport.Maximum = terms.Count;
            progressImport.Visible = true;
            progressImport.Update();

            bool exists;
            int ctr = 0;
            for (int i = 0; i < terms.Count; i++)
            {
                exists = TerminologyExists(terms[i], dt);
                if (exists)
                {
                    ctr = ctr + 1;
                }
                progressImport.Value = i;
                progressImport.Update();
            }
            progressImport.Value = terms.Count;
            progressImport.Update();

            return ctr;
        }

        /// <summary>
        /// Checks one term against the existing-terms table with DataTable.Select. A null table, or
        /// one with fewer than three columns, counts as no duplicate.
        /// </summary>
        private bool TerminologyExists(TermImportData tid, DataTable dt)
        {
            string locale = "";
            if (ddlLocale.SelectedItem != null)
                locale = ddlLocale.SelectedItem.ToString();

            if (dt == null || dt.Columns.Count < 3)
            {
                return false;
            }
            else
            {
                // The term and the project are passed through Utilities.AppDoubler before being
                // placed inside the quoted filter values.
                string term = Utilities.AppDoubler(tid.Term);
                // Languages come from the term when it carries a source language, as TBX and XML
                // terms do. Otherwise they are the codes of the selected drop-downs.
                string srclang = !string.IsNullOrEmpty(tid.SrcLang) ? tid.SrcLang : LanguageConversion.GetLanguageCode(ddlSourceLang.SelectedItem.ToString());
                string tarlang = !string.IsNullOrEmpty(tid.SrcLang) ? (tid.TarLang != null ? tid.TarLang : "") : LanguageConversion.GetLanguageCode(ddlTargetLang.SelectedItem.ToString());
                // The project text box wins over the term's own project, matching what the savers
                // store.
                string proj = txtProjectName.Text != "" ? Utilities.AppDoubler(txtProjectName.Text) : Utilities.AppDoubler(tid.Project);

                // For example: Term = 'cat' AND SrcLang = 'en' AND TarLang = 'fr' AND Project =
                // 'glossary'.
                string lookup = string.Format("Term = '{0}' AND SrcLang = '{1}' AND TarLang = '{2}' AND Project = '{3}'", term, srclang, tarlang, proj);

                DataRow[] foundRows;
                foundRows = dt.Select(lookup);

                if (foundRows.Length > 0)
                {
                    return true;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Inserts each term of _terms into the local CE table named by curLangs. It counts rows
        /// that insert nothing or throw, and returns a summary string. Values go in as parameters,
        /// while the table name is concatenated into the SQL.
        /// </summary>
        private string SaveImportTermsCE(List<TermImportData> tid, string curLangs)
        {
            SqlCeConnection termCon = _mainForm.GetTermConCE();
            string sql;
            string returnString = "";
            int ok;
            int failed = 0;
            // The connection from GetTermConCE is opened once and reused for every insert.
            termCon.Open();

            string locale = "";
            if (ddlLocale.SelectedItem != null)
                locale = ddlLocale.SelectedItem.ToString();

            string term = "";
            string gloss = "";
            string definition = "";
            string domain = "";
            string proj = "";
            string pos = "";
            string termType = "";
            string comment = "";
            string client = "";
            string source = "";
            string curTerm = "";

            string srclang = "";
            string tarlang = "";

            for (int x = 0; x < _terms.Count; x++)
            {
                progressImport.Value = x;
                this.Redraw();

                // Each value passes through Utilities.TIN with its own number, for example 50 for
                // domain, locale and project, 10 for part of speech, 15 for term type and 200 for
                // client.
                term = Utilities.TIN(_terms[x].Term, 0);
                gloss = Utilities.TIN(_terms[x].Gloss, 0);
                definition = Utilities.TIN(_terms[x].Definition, 0);
                // A non-empty domain, locale, project or client typed on the form replaces the
                // term's own value for every row. Otherwise the term's value is used, with the
                // project lowercased.
                domain = Utilities.TIN((txtDomain.Text != "" ? txtDomain.Text : _terms[x].Domain), 50);
                locale = Utilities.TIN((ddlLocale.SelectedItem != null && ddlLocale.SelectedItem.ToString() != "" ? ddlLocale.SelectedItem.ToString() : _terms[x].Locale), 50);
                proj = Utilities.TIN((txtProjectName.Text != "" ? txtProjectName.Text : _terms[x].Project.ToLower()), 50);
                pos = Utilities.TIN(_terms[x].PoS, 10);
                termType = Utilities.TIN(_terms[x].TermType, 15);
                comment = Utilities.TIN(_terms[x].Notes, 2000);
                client = Utilities.TIN((txtClient.Text != "" ? txtClient.Text : _terms[x].Client), 200);
                source = Utilities.TIN(_terms[x].Source, 2000);
                // Terms that carry their own languages switch curLangs to the table for those
                // languages. Since curLangs is not reset, later terms without languages are
                // inserted into that same table.
                if (_terms[x].SrcLang != null && _terms[x].SrcLang != "")
                {
                    srclang = _terms[x].SrcLang;
                    tarlang = _terms[x].TarLang;
                    curLangs = LanguageConversion.GetIntegratedFromAbbreviated((LanguageConversion.GetLanguageCodeFromLocale(srclang) + LanguageConversion.GetLanguageCodeFromLocale(tarlang)));
                }
                else
                {
                    srclang = LanguageConversion.GetLanguageCode(ddlSourceLang.SelectedItem.ToString());
                    tarlang = LanguageConversion.GetLanguageCode(ddlTargetLang.SelectedItem.ToString());
                }
                
                // UserName is always the literal '10000'. GetCETerms reads back only rows with
                // that value.
                sql = "INSERT into " + curLangs + " (Term, Definition, Gloss, Domain, Locale, Project, UserName, PoS, TermType, Client, Notes, Source, SrcLang, TarLang) values (@term, @definition, @gloss, @domain, @locale, @project, '10000', @pos, @termtype, @client, @notes, @source, @srclang, @tarlang)";

                SqlCeCommand cmd = new SqlCeCommand(sql, termCon);
                try
                {
                    cmd.Parameters.AddWithValue("@term", term);
                    cmd.Parameters.AddWithValue("@gloss", gloss);
                    cmd.Parameters.AddWithValue("@definition", definition);
                    cmd.Parameters.AddWithValue("@locale", locale);
                    cmd.Parameters.AddWithValue("@domain", domain);
                    cmd.Parameters.AddWithValue("@project", proj);
                    cmd.Parameters.AddWithValue("@pos", pos);
                    cmd.Parameters.AddWithValue("@termtype", termType);
                    cmd.Parameters.AddWithValue("@client", client);
                    cmd.Parameters.AddWithValue("@source", source);
                    cmd.Parameters.AddWithValue("@notes", comment);
                    cmd.Parameters.AddWithValue("@srclang", srclang);
                    cmd.Parameters.AddWithValue("@tarlang", tarlang);

                    ok = cmd.ExecuteNonQuery();
                    // A row counts as failed when the insert affects no rows or throws. The loop
                    // continues either way.
                    if (ok < 1)
                        failed++;
                }
                catch
                {
                    failed++;
                }
            }

            // The summary reports how many terms succeeded, computed as the total minus the
            // failures.
            if (failed > 0)
                returnString = "Terminology import error. Only " + (_terms.Count - failed) + " terms imported.";
            else
                returnString = "Terminology has been successfully imported. " + _terms.Count + " terms imported";

            return returnString;
        }

        /// <summary>
        /// Packs every term into one TransferObject and sends it to the server in a single
        /// ImportTerms call. Each entry carries its own table name, derived from its languages.
        /// Success is reported only when the server returns the string "True".
        /// </summary>
        private string SaveImportTermsSrvr(List<TermImportData> tid, string curLangs)
        {
            TransferObject.TransferObject TO = new TransferObject.TransferObject();
            TO.TermList = new List<TransferObject.Term>();
            TransferObject.Term tO = new TransferObject.Term();

            string ServerReturn = "";
            string locale = "";
            if (ddlLocale.SelectedItem != null)
                locale = ddlLocale.SelectedItem.ToString();
            for (int x = 0; x < tid.Count; x++)
            {
                try
                {
                    tO = new TransferObject.Term();
                    progressImport.Value = x;
                    progressImport.Update();
                    // Every text field is passed through Utilities.TIN and then
                    // XMLUtilities.SanitizeXmlString before being put into the transfer object.
                    tO.tErm = XMLUtilities.SanitizeXmlString(Utilities.TIN(_terms[x].Term, 0));
                    tO.Gloss = XMLUtilities.SanitizeXmlString(Utilities.TIN(_terms[x].Gloss, 0));
                    tO.Definition = XMLUtilities.SanitizeXmlString(Utilities.TIN(_terms[x].Definition, 0));
                    tO.Domain = XMLUtilities.SanitizeXmlString(Utilities.TIN((txtDomain.Text != "" ? txtDomain.Text : _terms[x].Domain), 50));
                    // A locale chosen on the form replaces each term's own locale. Unlike the CE
                    // saver, an empty selection falls back to the term's value.
                    tO.Locale = XMLUtilities.SanitizeXmlString(Utilities.TIN((locale != "" ? locale : _terms[x].Locale), 50));
                    tO.Project = XMLUtilities.SanitizeXmlString(Utilities.TIN((txtProjectName.Text != "" ? txtProjectName.Text : _terms[x].Project.ToLower()), 50));
                    tO.Pos = XMLUtilities.SanitizeXmlString(Utilities.TIN(_terms[x].PoS, 10));
                    tO.TermType = XMLUtilities.SanitizeXmlString(Utilities.TIN(_terms[x].TermType, 15));
                    tO.Notes = XMLUtilities.SanitizeXmlString(Utilities.TIN(_terms[x].Notes, 2000));
                    tO.Client = XMLUtilities.SanitizeXmlString(Utilities.TIN((txtClient.Text != "" ? txtClient.Text : _terms[x].Client), 200));
                    tO.Source = XMLUtilities.SanitizeXmlString(Utilities.TIN(_terms[x].Source != null ? _terms[x].Source : "", 0));
                    tO.Username = _enterprise.UserName;
                    if (_terms[x].SrcLang != null && _terms[x].SrcLang != "")
                    {
                        tO.SrcLang = _terms[x].SrcLang;
                        tO.TarLang = _terms[x].TarLang;
                    }
                    else
                    {
                        tO.SrcLang = LanguageConversion.GetLanguageCode(ddlSourceLang.SelectedItem.ToString());
                        tO.TarLang = LanguageConversion.GetLanguageCode(ddlTargetLang.SelectedItem.ToString());
                    }
                    // The codes are turned back into full names and then into an abbreviated pair,
                    // so each term's Tablename always follows its own languages. For example,
                    // codes en and fr would give "English -> French" before abbreviation.
                    string tempSrclang= LanguageConversion.AddCapToFirstLetter(LanguageConversion.GetLanguageFromCode(tO.SrcLang));
                    string tempTarlang= LanguageConversion.AddCapToFirstLetter(LanguageConversion.GetLanguageFromCode(tO.TarLang));
                    string tempLangpair = tempSrclang + " -> " + tempTarlang;
                    curLangs = LanguageConversion.LanguageCodeCorrection(LanguageConversion.GetAbbreviatedFromFullPair(tempLangpair));
                    tO.Tablename = curLangs;                    
                    TO.TermList.Add(tO);
                }
                catch { }
            }

            // With nothing packed, no request is sent, ServerReturn stays empty, and the result is
            // the server error message.
            if (TO.TermList.Count > 0)
            {
                ServerReturn = _fsRes.ImportTerms(TO); 
            }

            if (ServerReturn == "True")
                ServerReturn = "Terminology has been successfully imported. " + tid.Count + " terms imported";
            else
                ServerReturn = "There was an error with the server";

            return ServerReturn;
        }

        /// <summary>
        /// Checking Import All disables and clears both filters. Unchecking it enables and checks
        /// both filters and rebuilds the domain and locale lists. It also rebuilds domainLB and
        /// localeLB, which map each term to the list index of its value.
        /// </summary>
        private void cbImportAll_CheckedChanged(object sender, EventArgs e)
        {
            if (cbImportAll.Checked)
            {
                cbLocale.Enabled = false;
                cbLocale.Checked = false;
                cbDomain.Enabled = false;
                cbDomain.Checked = false;
                lbDomain.SelectedItem = null;
                lbLocale.SelectedItem = null;
                lbDomain.Enabled = false;
                lbLocale.Enabled = false;
            }
            else
            {
                cbLocale.Enabled = true;
                // Setting Checked raises cbLocale_CheckedChanged and cbDomain_CheckedChanged,
                // which also enable the list boxes.
                cbLocale.Checked = true;
                cbDomain.Enabled = true;
                cbDomain.Checked = true;
                lbDomain.Enabled = true;
                lbLocale.Enabled = true;
                lbDomain.Items.Clear();
                lbLocale.Items.Clear();
                domainLB.Clear();
                localeLB.Clear();

                foreach (TermImportData tid in _terms)
                {
                    if (tid.Domain != null)
                    {
                        string strDom = tid.Domain;
                        // An empty domain becomes a single space, which is listed as "NA". All
                        // empty domains therefore share one item.
                        if (strDom == "") strDom = " ";
                        // ListBox.FindString matches the first item that starts with the text,
                        // ignoring case. A new value is added only when no existing item starts
                        // with it. For example, domains "Legal", "" and "Legal" give the items
                        // Legal and NA, and domainLB becomes 0, 1, 0.
                        if ((lbDomain.FindString(strDom) == -1) && !(strDom == " " && lbDomain.FindString("NA") != -1))
                        {
                            if (strDom == " ") lbDomain.Items.Add("NA"); else lbDomain.Items.Add(strDom);
                            domainLB.Add(lbDomain.Items.Count - 1);
                        }
                        else
                            if (strDom != " ") domainLB.Add(lbDomain.FindString(strDom)); else domainLB.Add(lbDomain.FindString("NA"));
                    }
                    // Terms with a null domain or locale add no entry, so these lists only line up
                    // with _terms when every term has both values.
                    if (tid.Locale != null)
                    {
                        string strLoc = tid.Locale;
                        if (strLoc == "") strLoc = " ";
                        if ((lbLocale.FindString(strLoc) == -1) && !(strLoc == " " && lbLocale.FindString("NA") != -1))
                        {
                            if (strLoc == " ") lbLocale.Items.Add("NA"); else lbLocale.Items.Add(strLoc);
                            localeLB.Add(lbLocale.Items.Count - 1);
                        }
                        else
                            if (strLoc != " ") localeLB.Add(lbLocale.FindString(strLoc)); else localeLB.Add(lbLocale.FindString("NA"));
                    }
                }
            }
        }

        /// <summary>
        /// Unchecking clears the selection, so a disabled filter never keeps a stale selection.
        /// </summary>
        private void cbDomain_CheckedChanged(object sender, EventArgs e)
        {
            if (cbDomain.Checked)
                lbDomain.Enabled = true;
            else
            {
                lbDomain.Enabled = false;
                lbDomain.SelectedItem = null;
            }
        }

        private void cbLocale_CheckedChanged(object sender, EventArgs e)
        {
            if (cbLocale.Checked)
                lbLocale.Enabled = true;
            else
            {
                lbLocale.Enabled = false;
                lbLocale.SelectedItem = null;
            }
        }

        /// <summary>
        /// Asks for a file and exports the terms for the chosen language pair. Filters apply unless
        /// Export All is checked, and the extension of the chosen file decides between TBX and
        /// tab-separated text.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // Each filter box starts with an empty entry, so the concatenation is empty only when
            // no filter has a real value selected.
            string expStr = Convert.ToString(ddlExpClient.SelectedItem) + Convert.ToString(ddlExpDomain.SelectedItem) + Convert.ToString(ddlExpLocale.SelectedItem) + Convert.ToString(ddlExpProject.SelectedItem);
            if (!cbExportAll.Checked && expStr == "")
            {
                MessageBox.Show(ActiveForm ?? this,"Please select a filter");
            }
            else
            {
                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                string filename = "";
                saveFileDialog1.Filter = "Supported files (*.txt, *.tbx)|*.txt;*.tbx|Text Files (*.txt)|*.txt|TBX Basic (*.tbx)|*.tbx";
                saveFileDialog1.Title = "Save Terminology File";
                DialogResult result = saveFileDialog1.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    filename = saveFileDialog1.FileName;
                }
                // A cancelled save dialog leaves filename empty, and nothing is read or written.
                if (filename != "")
                {
                    // Terms are read only after a file name is chosen. An empty result stops the
                    // export with a message instead of writing an empty file.
                    DataTable terms = GetTerms();
                    if (terms == null || terms.Rows.Count < 1)
                    {
                        MessageBox.Show(ActiveForm ?? this,"No terminology for export");
                        return;
                    }
                    // Only an extension of .tbx, in any case, selects TBX. Every other name is
                    // written as tab-separated text.
                    if (Path.GetExtension(filename).ToLower() == ".tbx")
                        ExportTBX(filename, terms);
                    else
                        ExportTXT(filename, terms);
                }
            }
        }
        /// <summary>
        /// Builds the TBX text through Utilities.ExportTBX and writes the file only when at least
        /// one term was saved. Failures show a message and send an error report through
        /// Form1.Instance.
        /// </summary>
        private void ExportTBX(string filename, DataTable terms){
        
            try{
                int saved = 0;
                // A new BackgroundWorker is created only to satisfy the parameter. The export runs
                // synchronously on the UI thread, and saved comes back through the out parameter.
                string tbxTerms = Utilities.ExportTBX(new BackgroundWorker() { WorkerReportsProgress = true, WorkerSupportsCancellation = true },terms, cbSource2.Text, cbTarget2.Text,_mainForm._formTextLong, out saved);
                if (saved > 0)
                {
                    File.WriteAllText(filename, tbxTerms);
                    MessageBox.Show(ActiveForm ?? this, saved + " terms successfully exported", "Status", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex){
                MessageBox.Show(ActiveForm ?? this, "An error occured while saving out your terms.", "Export Failed!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Form1.Instance.SendErrorReport("Horror occured whilst saving out TBX:\n" + ex.ToString(), false);
            }
        }

        /// <summary>
        /// Server mode reads through FluencyServer, local mode reads the CE database. This mirrors
        /// the choice made for import.
        /// </summary>
        private DataTable GetTerms()
        {
            if (_enterprise._tmAndTermServer)
                return GetSrvrTerms();
            else
                return GetCETerms();
        }

        /// <summary>
        /// Writes one line per row with nine tab-separated fields: term, definition, gloss, domain,
        /// locale, part of speech, term type, project and client. An empty field still writes its
        /// tab, so every line keeps the same column positions.
        /// </summary>
        private void ExportTXT(string filename, DataTable resultTable)
        {
            int saved = 0;
                using (StreamWriter sw = new StreamWriter(filename))
                {
                    string writeText = "";
                    // saved is incremented before the row is built, so a row whose fields cannot
                    // be read still counts toward the reported total.
                    for (int j = 0; j < resultTable.Rows.Count; j++)
                    {
                        saved++;
                        writeText = "";
                        try
                        {
                            writeText += resultTable.Rows[j]["term"].ToString();
                            writeText += "\t" + resultTable.Rows[j]["definition"].ToString();
                            if (resultTable.Rows[j]["Gloss"].ToString() != "" && resultTable.Rows[j]["gloss"].ToString() != null)
                                writeText += "\t" + resultTable.Rows[j]["gloss"].ToString();
                            else
                                writeText+="\t";
                            if (resultTable.Rows[j]["domain"].ToString() != "" && resultTable.Rows[j]["domain"].ToString() != null)
                                writeText += "\t" + resultTable.Rows[j]["domain"].ToString();
                            else
                                writeText+="\t";
                            if (resultTable.Rows[j]["locale"].ToString() != "" && resultTable.Rows[j]["locale"].ToString() != null)
                                writeText += "\t" + resultTable.Rows[j]["locale"].ToString();
                            else
                                writeText+="\t";
                            if (resultTable.Rows[j]["PoS"].ToString() != "" && resultTable.Rows[j]["PoS"].ToString() != null)
                                writeText += "\t" + resultTable.Rows[j]["PoS"].ToString();
                            else
                                writeText+="\t";
                            if (resultTable.Rows[j]["TermType"].ToString() != "" && resultTable.Rows[j]["TermType"].ToString() != null)
                                writeText += "\t" + resultTable.Rows[j]["TermType"].ToString();
                            else
                                writeText+="\t";
                            if (resultTable.Rows[j]["project"].ToString() != "" && resultTable.Rows[j]["project"].ToString() != null)
                                writeText += "\t" + resultTable.Rows[j]["project"].ToString();
                            else
                                writeText+="\t";
                            if (resultTable.Rows[j]["client"].ToString() != "" && resultTable.Rows[j]["client"].ToString() != null)
                                writeText += "\t" + resultTable.Rows[j]["client"].ToString();
                            else
                                writeText+="\t";
                            // Lines end with "\n" only, without a carriage return.
                            writeText += "\n";
                            if (writeText != "")
                            {
                                sw.Write(writeText);
                            }
                        }
                        catch { }
                    }
                    try
                    {
                        sw.Close();
                    }
                    catch { }
                }
            string returnString = saved + " terms successfully exported";
            MessageBox.Show(ActiveForm ?? this, returnString, "Status", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        
        /// <summary>
        /// Reads the local rows stored under the literal user '10000' from the table for the chosen
        /// export pair. Each export filter with a selected value adds a parameterized equality test
        /// on the column named by its Tag.
        /// </summary>
        private DataTable GetCETerms(){

            string langTable = LanguageConversion.LanguageCodeCorrection(LanguageConversion.GetAbbreviatedFromFullPair(cbSource2.SelectedItem.ToString() + " -> " + cbTarget2.SelectedItem.ToString()));
            string selectString = "Select * from " + langTable + " where username = '10000' ";
            SqlCeCommand selectCmd = new SqlCeCommand();

            if (!cbExportAll.Checked)
            {
                foreach(ComboBox filter in exportFilters){
                   string filterTag = Convert.ToString(filter.Tag);
                   // A blank selection, the empty first entry, adds no condition. For example,
                   // choosing only a domain gives "... where username = '10000' and domain =
                   // @domain ".
                   if(filterTag != "" && Convert.ToString(filter.SelectedItem) != ""){
                        selectString += "and "+filterTag + " = @" + filterTag + " ";
                        selectCmd.Parameters.AddWithValue("@" + filterTag, filter.SelectedItem.ToString());
                   }
                }                
            }

            // When the pair resolves to the table "cucu", rows are further narrowed to those whose
            // source and target codes start with the chosen languages' codes.
            if (langTable.ToLower() == "cucu")
                selectString += "and srclang like '" + LanguageConversion.GetLanguageCode(cbSource2.SelectedItem.ToString()) + "%' and tarlang like '" + LanguageConversion.GetLanguageCode(cbTarget2.SelectedItem.ToString()) + "%'";
           

            DataTable table = new DataTable();
            // The using block disposes the connection even if Fill throws.
            using (SqlCeConnection termCon = _mainForm.GetTermConCE())
            {
                termCon.Open();
                selectCmd.CommandText = selectString;
                selectCmd.Connection = termCon;
                using (SqlCeDataAdapter adapt = new SqlCeDataAdapter(selectCmd))
                {
                    adapt.Fill(table);
                }
                termCon.Close();
            }
            return table;
        }

        /// <summary>
        /// Builds the server query as one SQL string and lets GetTermDataTable run it. Rows are
        /// limited to the current user and to filter values, whose single quotes are doubled before
        /// quoting.
        /// </summary>
        private DataTable GetSrvrTerms(){
            string selectString = "select * from " + LanguageConversion.GetAbbreviatedFromFullPair(cbSource2.SelectedItem.ToString() + " -> " + cbTarget2.SelectedItem.ToString()) + " where username = '" + _enterprise.UserName + "' ";

            if (!cbExportAll.Checked)
            {
                foreach(ComboBox filter in exportFilters){
                   string filterTag = Convert.ToString(filter.Tag);
                   if(filterTag != "" && Convert.ToString(filter.SelectedItem) != "")
                      selectString += "and "+filterTag + " = '" + filter.SelectedItem.ToString().Replace("'", "''") + "' ";
                }                
            }

            // Applies the same "cucu" narrowing by language code prefix as the local query.
            if (LanguageConversion.GetAbbreviatedFromFullPair(cbSource2.SelectedItem.ToString() + " -> " + cbTarget2.SelectedItem.ToString()).ToLower() == "cucu")
                selectString += " and srclang like '" + LanguageConversion.GetLanguageCode(cbSource2.SelectedItem.ToString()) + "%' and tarlang like '" + LanguageConversion.GetLanguageCode(cbTarget2.SelectedItem.ToString())+ "%'";

            return _fsRes.GetTermDataTable(selectString,false);
        }

        /// <summary>
        /// Filter boxes are usable only while Export All is unchecked. Only combos with a non-empty
        /// Tag are affected.
        /// </summary>
        private void cbExportAll_CheckedChanged(object sender, EventArgs e)
        {
            foreach(ComboBox filter in exportFilters){
                if(Convert.ToString(filter.Tag) != ""){
                    filter.Enabled = !cbExportAll.Checked;
                }
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show(ActiveForm ?? this,"Please select the languages pair of the terminology.\nSelect a terminology file by clicking on the Browse button and navigating to the file.\nOnce you have selected the file, you may import all the terminology, or by unchecking\nthe Import All check box, you may filter by domain and\\or locale. If you only want to\nfilter by domain, make sure the Filter by Domain check box is checked and the filter by\nLocale check box is unchecked or vice versa. Select the domain/locale of the terms you\nwant to import in the respective list boxes.\n\nOptionally, you may specify the domain, locale, and project name of the imported\nterminology.\nIf you choose to specify these fields, the terminology imported will be tagged\nrespectively, not overriding the current domain, locale, or project name.\n\nFinally, click on the Import button.", "Help");
        }

        /// <summary>
        /// Export is enabled only when both boxes hold a real language rather than the placeholder.
        /// Each valid change also reloads the filter lists for the new pair.
        /// </summary>
        private void cbSource2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbSource2.SelectedItem != null && cbTarget2.SelectedItem != null && cbSource2.SelectedItem.ToString().ToLower() != "select a language" && cbTarget2.SelectedItem.ToString().ToLower() != "select a language")
            {
                cbExportAll.Enabled = true;
                btnExport.Enabled = true;
                GetFilters();
            }
            else
            {
                cbExportAll.Enabled = false;
                btnExport.Enabled = false;
            }
        }

        private void cbTarget2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbSource2.SelectedItem != null && cbTarget2.SelectedItem != null && cbSource2.SelectedItem.ToString().ToLower() != "select a language" && cbTarget2.SelectedItem.ToString().ToLower() != "select a language")
            {
                cbExportAll.Enabled = true;
                btnExport.Enabled = true;
                GetFilters();
            }
            else
            {
                cbExportAll.Enabled = false;
                btnExport.Enabled = false;
            }
        }

        /// <summary>
        /// Import is enabled only when both languages are real and some terms have been read. An
        /// invalid pair always disables it.
        /// </summary>
        private void ddlSourceLang_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlSourceLang.SelectedItem != null && ddlTargetLang.SelectedItem != null && ddlSourceLang.SelectedItem.ToString().ToLower() != "select a language" && ddlTargetLang.SelectedItem.ToString().ToLower() != "select a language")
            {
                if (_terms != null && _terms.Count > 0)
                {
                    cbImportAll.Enabled = true;
                    btnImport.Enabled = true;
                }
            }
            else
            {
                cbImportAll.Enabled = false;
                btnImport.Enabled = false;
            }
        }

        private void ddlTargetLang_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlSourceLang.SelectedItem != null && ddlTargetLang.SelectedItem != null && ddlSourceLang.SelectedItem.ToString().ToLower() != "select a language" && ddlTargetLang.SelectedItem.ToString().ToLower() != "select a language")
            {
                if (_terms != null && _terms.Count > 0)
                {
                    cbImportAll.Enabled = true;
                    btnImport.Enabled = true;
                }
            }
            else
            {
                cbImportAll.Enabled = false;
                btnImport.Enabled = false;
            }
        }

        /// <summary>
        /// Starts the background load of export filter values for the selected pair, unless a load
        /// is already running or either language is the placeholder. A change made during a running
        /// load is therefore not reloaded until the next valid selection change.
        /// </summary>
        private void GetFilters(){
            if(!GetFilterbackgroundWorker.IsBusy && (cbSource2.SelectedIndex > 0 && cbTarget2.SelectedIndex > 0)){
                try{
                    // The pair is captured here on the UI thread for DoWork to read.
                    _exportLangPair = LanguageConversion.GetAbbreviatedFromFullPair(cbSource2.SelectedItem.ToString() + " -> " + cbTarget2.SelectedItem.ToString());
                    foreach(ComboBox filter in exportFilters){
                        string filterTag = Convert.ToString(filter.Tag);
                        if(filterTag != ""){
                            // Old values are cleared, and the loading text is shown until
                            // RunWorkerCompleted fills the lists.
                            filter.Items.Clear();
                            filterTag = char.ToUpper(filterTag[0])+filterTag.Remove(0,1);
                            filter.Text = "Loading "+filterTag+"s...";
                        }
                    }
                    GetFilterbackgroundWorker.RunWorkerAsync();
                }
                catch(Exception){
                }
            }
        }

        /// <summary>
        /// Runs on a worker thread and touches no controls. It only asks the main form for the
        /// filter values of _exportLangPair and passes them back as the result.
        /// </summary>
        private void GetFilterbackgroundWorker_DoWork(object sender, DoWorkEventArgs e){
            DocFilters terminologyFilters = _mainForm.GetResourceFilters(true, _exportLangPair);
            e.Result = terminologyFilters;
        }

        /// <summary>
        /// Runs back on the UI thread. Each filter box is refilled with an empty first entry,
        /// meaning no filter, followed by the client, domain, locale or project values. Failures
        /// leave the boxes as they are.
        /// </summary>
        private void GetFilterbackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e){
            if(!e.Cancelled && e.Result != null){
                try{
                    DocFilters terminologyFilters = (DocFilters)e.Result;
                    string filterTag;
                    string[] tempList;
                    foreach(ComboBox filter in exportFilters){
                        filterTag = Convert.ToString(filter.Tag);
                        if(filterTag != ""){
                            filter.Text = "";
                            filter.Items.Clear();
                            filter.Items.Add("");
                            if(filter == ddlExpClient)
                                tempList = terminologyFilters.client.ToArray();
                            else if(filter == ddlExpDomain)
                                tempList = terminologyFilters.domain.ToArray();
                            else if(filter == ddlExpLocale)
                                tempList = terminologyFilters.locale.ToArray();
                            else
                                tempList = terminologyFilters.project.ToArray();
                            filter.Items.AddRange(tempList);
                        }
                    }
                }
                catch(Exception){
                }
            }
        }

        /// <summary>
        /// Closes the form. The button is hidden, but it is the form's CancelButton, so pressing
        /// Escape triggers it.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
