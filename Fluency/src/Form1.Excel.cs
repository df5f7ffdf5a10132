using System;
using NetOffice.ExcelApi;
using System.IO;
using NetOffice.ExcelApi.Enums;
using NetOffice.OfficeApi.Enums;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;



namespace Fluency
{
    public partial class Form1
    {
        /// <summary>
        ///     Opens a copy of the excel original to parse.
        ///     With multiplication, modification of original we needed to have an untouched, original copy for each File.
        ///     Hence, this copy looks strange for some.
        /// </summary>
        /// <param name="doc">Document corresponding to Excel File we are parsing</param>
        private void GetExcel(Document doc)
        {
            object readOnly = true;
            object isVisible = false;
            object missing = System.Reflection.Missing.Value;
            //Only pull the workSheets that are being shown to the user, this flag does not handle the "important" columns,
            //that will be done in import and sorted there.
            NetOffice.ExcelApi.Application ExcelApp = new NetOffice.ExcelApi.Application();
            ExcelApp.DisplayAlerts = false;

            if (!File.Exists(doc.ExcelFile))
            {
                MessageBox.Show(ActiveForm ?? this, "Reference file deleted or missing.\n\nPlease identify original file.", "Missing file", MessageBoxButtons.OK, MessageBoxIcon.Error);

                // open file
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Title = "Reload original";
                ofd.Filter = "Excel (*.xls,*.xlsx)|*.xls;*.xlsx";

                DialogResult dr = (ofd.ShowDialog(this));

                if (dr != DialogResult.Cancel)
                {
                    if (ofd.FileName != "")
                    {
                        string newFile = ofd.FileName;

                        // For BiST files the part of the old name from "H10" onwards is kept, so
                        // the reloaded copy matches the name the saved options expect.
                        if (doc.ExcelFile.Contains("BiST"))
                        {
                            // The new path joins the application directory with the picked file's
                            // name, taken from its last backslash and without the extension, and
                            // then the suffix.
                            File.Copy(newFile, _appDirectory + newFile.Substring(newFile.LastIndexOf('\\'), (newFile.LastIndexOf('.') - newFile.LastIndexOf('\\'))) + doc.ExcelFile.Substring(doc.ExcelFile.IndexOf("H10")), true);
                            doc.ExcelFile = _appDirectory + newFile.Substring(newFile.LastIndexOf('\\'), (newFile.LastIndexOf('.') - newFile.LastIndexOf('\\'))) + doc.ExcelFile.Substring(doc.ExcelFile.IndexOf("H10"));
                        }
                        else
                        {
                            File.Copy(newFile, _appDirectory + newFile.Substring(newFile.LastIndexOf('\\'), (newFile.LastIndexOf('.') - newFile.LastIndexOf('\\'))) + "temp." + doc.DefaultFileFormat, true);
                            doc.ExcelFile = _appDirectory + newFile.Substring(newFile.LastIndexOf('\\'), (newFile.LastIndexOf('.') - newFile.LastIndexOf('\\'))) + "temp." + doc.DefaultFileFormat;
                        }
                    }
                }

            }

            // The workbook is opened read-only. It is only scanned to collect the sheet and column
            // lists.
            Workbook b = ExcelApp.Workbooks._Open(doc.ExcelFile, missing, readOnly, missing, missing, missing, missing, missing, missing, isVisible, isVisible, missing, missing);

            List<string> worksheets = new List<string>();
            List<string> columns = new List<string>();
            List<string> excludeRows = new List<string>();
            ExcelBilingual biType = getExcelBilingual(doc.ExcelFile);

            bool header = false;
            bool combineCol = false;

            int count = 0;
            foreach (NetOffice.ExcelApi.Worksheet worksheet in b.Worksheets)
            {
                if (worksheet.Visible == XlSheetVisibility.xlSheetVisible) worksheet.Activate();
                // A used range with a single cell counts as an empty sheet and is skipped. The
                // same test is applied on import and on insert so the sheet lists stay in step.
                if (worksheet.UsedRange.Count > 1)
                {
                    worksheets.Add(worksheet.Name);
                    foreach (NetOffice.ExcelApi.Range row in worksheet.UsedRange.Rows)
                    {
                        // header and combineCol are never set to true here, so every row goes
                        // through this branch. Columns are taken only from the first row read
                        // across all sheets.
                        if (!header || (header && count != 0))
                        {

                            if (columns.Count == 0)
                            {
                                foreach (NetOffice.ExcelApi.Range col in row.Cells)
                                {
                                    if (!combineCol) columns.Add(col.Column.ToString()); else combineCol = false;
                                }
                            }
                        }
                        else
                            excludeRows.Add(row.Row.ToString());
                        count++;
                    }
                }
            }
            b.Close(false, missing, missing); //Close read only file
            ExcelApp.Quit();
            ExcelApp.Dispose();

            if (columns.Count > 0)
            {
                // NOTE: copy all contents of read file
                string filename = doc.ExcelFile.Substring(doc.ExcelFile.LastIndexOf('\\') + 1);
                string tempFilename = ExcelEncodeNewFileName(filename, worksheets, columns, excludeRows, biType);

                // The copy goes to the path part of the encoded name, before the first '/'.
                // doc.ExcelFile then stores the full encoded name.
                File.Copy(doc.ExcelFile, tempFilename.Substring(0, tempFilename.IndexOf('/')), true);
                doc.ExcelFile = tempFilename;
            }
            else
                MessageBox.Show(ActiveForm ?? this, "Error loading Excel file.", CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Opens an Excel window and loads that will import all the data from pulled excel sheets.
        /// 
        /// *** Will throw a COMException if the file being pulled from Excel has more than one unique data
        /// type across the file.  I.E. if the file has a number in one cell, a date in another and a string in another
        /// it will fail to pull a datatype that can hold all three (ex. double) this will result in the file not loading in.
        /// </summary>
        /// <param name="filename">path to the InputFile, generally comes straight from the selected .xlsm file</param>
        private void ImportExcel(string filename, bool isSource)
        {
            try
            {
                // The worksheet choices made in the dialog are stored in _loadDoc.ExcelFile as a
                // side effect.
                string importTemp = ImportExcelWithOptions(filename, isSource);

                // The text is assigned through Data, and the check below reads Data back to see
                // whether the assignment took.
                WrtbTemp.Data = importTemp;

                // In the case that Excel fails to save the rtf properly
                if (importTemp.Trim() != "" && WrtbTemp.Data.Trim() == "")
                    WrtbTemp.Data = importTemp;

            }
            catch (Exception ex)
            {
                SendErrorReport(ex.ToString(), false);
            }

            // An empty result, from an error or from Excel not responding, triggers one retry
            // under the en-US culture. "CANCELED" is a marker from ImportExcelWithOptions and is
            // cleared rather than imported.
            if (WrtbTemp.Text.Trim() == "")
            {
                WrtbTemp.Text = ImportExcelCultureSpecific(filename, isSource);
            }
            else
                if (WrtbTemp.Text.Trim() == "CANCELED")
                    WrtbTemp.Text = "";
        }


        /// <summary>
        /// Subroutine to ImportExcel(filename).  Looks for the actual work done of how the excel file is opened and
        /// imported, but does not enforce a specific culture.  This is done by the parent method to avoid possible
        /// exceptions from the exception handling on importing.
        /// </summary>
        /// <param name="filename">Name of the Excel file to import.</param>
        /// <returns>Returns a string if everything is fine.  On failure, return an empty string.</returns>
        private string ImportExcelWithOptions(string filename, bool isSource)
        {
            string ret = "";
            object readOnly = true;
            object isVisible = false;
            object readOnlyRecommend = false;
            object missing = System.Reflection.Missing.Value;
            //Only pull the workSheets that are being shown to the user, this flag does not handle the "important" columns,
            //that will be done in import and sorted there.
            NetOffice.ExcelApi.Application ExcelApp = new NetOffice.ExcelApi.Application();
            ExcelApp.DisplayAlerts = false;
            Workbook b;
            ExcelImport f;

            try
            {
                b = ExcelApp.Workbooks._Open(filename, missing, readOnly, missing, missing, missing, missing, missing, missing, missing, readOnlyRecommend, missing, missing);

                // During a project load with "apply to all files", the first file's choices are
                // reused and no dialog is shown for later files.
                f = (_loadingProject && projectImportEx != null && projectImportEx.applyAllFiles) ? projectImportEx : new ExcelImport(b, true, _loadingProject);

                    if ((!_loadingProject || projectImportEx == null || !projectImportEx.applyAllFiles) )
                        f.ShowDialog(this);

                if (!f.canceled && f.worksheets.Count > 0)
                {
                    // The dialog's choices are kept only during a project load, so later files can
                    // reuse them.
                    if (_loadingProject) projectImportEx = f;

                    // DOING OPTION SETTING HERE, CHANGING WORK FOR EXCEL IMPORT
                    ret = GetExcelText(b, f.worksheets, f.columns, f.excludeRow, f.Bilingual.ToString());

                    useExcelSegmentation = f.useExcelSegmentation;

                    // Excel is closed before the file copy so the copy does not hit a file still
                    // held by Excel.
                    b.Close(false, missing, missing); //Close read only file
                    ExcelApp.Quit();
                    ExcelApp.Dispose();

                    string tempFilename = ExcelEncodeNewFileName(filename, f.worksheets, f.columns, f.excludeRow, f.Bilingual);
                    // If the copy fails, the encoded name is stored all the same. Saving later
                    // checks whether the file exists and asks for the original when it does not.
                    try
                    {
                        File.Copy(filename, tempFilename.Substring(0, tempFilename.IndexOf('/')), true);
                        _loadDoc.ExcelFile = tempFilename;
                    }
                    catch
                    {
                        _loadDoc.ExcelFile = tempFilename;
                    }
                }
                else
                {
                    b.Close(false, missing, missing); //Close read only file
                    ExcelApp.Quit();
                    ExcelApp.Dispose();
                    ret = "CANCELED";
                }

                f.Dispose();

            }
            catch (Exception ex)
            {
                // 0x80020006 (DISP_E_UNKNOWNNAME) from _Open leads to a second try through
                // Workbooks.Open. Any other error leaves ret empty. This branch does not check
                // applyAllFiles, so a project load always reuses the stored choices.
                if (ex.InnerException.ToString().Contains("HRESULT: 0x80020006"))
                {
                    b = ExcelApp.Workbooks.Open(filename, missing, readOnly, missing, missing, missing, missing, missing, missing, readOnlyRecommend, readOnlyRecommend, missing, missing);

                    f = (_loadingProject && projectImportEx != null) ? projectImportEx : new ExcelImport(b, true, _loadingProject);

                    if (!_loadingProject || projectImportEx == null) f.ShowDialog(this);
                    if (!f.canceled && f.worksheets.Count > 0)
                    {
                        if (_loadingProject) projectImportEx = f;

                        ret = GetExcelText(b, f.worksheets, f.columns, f.excludeRow, f.Bilingual.ToString());

                        useExcelSegmentation = f.useExcelSegmentation;

                        b.Close(false, missing, missing); //Close read only file
                        ExcelApp.Quit();
                        ExcelApp.Dispose();

                        string tempFilename = ExcelEncodeNewFileName(filename, f.worksheets, f.columns, f.excludeRow, f.Bilingual);
                        try
                        {
                            File.Copy(filename, tempFilename.Substring(0, tempFilename.IndexOf('/')), true);
                            _loadDoc.ExcelFile = tempFilename;
                        }
                        catch
                        {
                            _loadDoc.ExcelFile = tempFilename;
                        }
                    }
                    else
                    {
                        b.Close(false, missing, missing); //Close read only file
                        ExcelApp.Quit();
                        ExcelApp.Dispose();
                        ret = "CANCELED";
                    }

                    f.Dispose();
                }
            }

            return ret;
        }
        /// <summary>
        /// Subroutine to ImportExcel(filename).  Looks for the actual work done of how the excel file is opened and
        /// imported, and enforces the United States culture to resolve issues with cells, dots, etc.  affecting
        /// the overall import.
        /// </summary>
        /// <param name="filename">Name of the Excel file to import.</param>
        /// <returns>Returns a string if everything is fine.  On failure, return an empty string.</returns>
        private string ImportExcelCultureSpecific(string filename, bool isSource)
        {
            string ret = "";

            System.Globalization.CultureInfo user = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Excel COM calls can parse and format numbers by the thread culture. en-US is set for
            // the retry, and the user's culture is put back afterwards even when an exception is
            // thrown.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            try
            {
                ret = ImportExcelWithOptions(filename, isSource);
            }
            catch (Exception ex)
            {
                SendErrorReport(ex.ToString(), false);
            }
            System.Threading.Thread.CurrentThread.CurrentCulture = user;
            // An empty result after this retry means both attempts failed. This is the only place
            // the user is told.
            if (ret.Trim() == "")
                MessageBox.Show(ActiveForm ?? this, "Excel did not respond to the request to open your file.\n\nPlease try closing Excel and then try again.", "Excel Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

            return ret;
        }


        /// <summary>
        /// Begins the save process for writing codes to cells in the Excel file.
        ///    
        /// It is very important that this method is caught.  If not, any exception here will
        /// caused Excel to not write out the "appended" sheets to the AppData Folder, and a 
        /// call to open the file will request a password.
        /// </summary>
        /// <param name="filename">Name of the Excel file to save</param>
        private void SaveExcelCultureSpecific(string filename)
        {
            System.Globalization.CultureInfo user = System.Threading.Thread.CurrentThread.CurrentCulture;
            // The culture is put back after the save even when it fails, because the exception is
            // caught and reported rather than passed on.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            try
            {
                PreSaveExcel(filename);
            }
            catch (Exception ex)
            {
                SendErrorReport(ex.ToString(), false);
            }

            System.Threading.Thread.CurrentThread.CurrentCulture = user;
        }

        /// <summary>
        /// Encodes the new filename w/ all the options necessary to pull from when opening a new Excel segmentation file.
        /// This is done by using a / to strictly delimit each option.  In the case of Worksheets, Columns and ExcludeRows
        /// the lists are further delimited by a comma.
        /// 
        /// In addition, we are writing this extra stuff to the end of the filename so that we never mess up the loading process 
        /// without doing nasty if checks on multiple load calls.  
        /// </summary>
        /// <param name="filename">Name of the Excel file we are importing</param>
        /// <param name="worksheets">Worksheets that have segmentable text</param>
        /// <param name="columns">Columns to segment the text in</param>
        /// <param name="excludeRows">"Header Rows" in the Excel Spreadsheets that have text that should not be segmented</param>
        /// <returns>A filename w/ slashes after separating data that we can use to get access to the sheet.</returns>
        private string ExcelEncodeNewFileName(string filename, List<string> worksheets, List<string> columns,
            List<string> excludeRows, ExcelBilingual bilingual)
        {
            string ret;
            filename = filename.Replace('/', '\\'); // '/' delimits the options below; Mono paths hold it (MONO_IOMAP=all reads '\\')

            try
            {
                // The kept path is the application directory, then the original name from its last
                // backslash up to and including the dot, then the default file format. For
                // C:\a\Book.xlsx this gives _appDirectory + "\Book." + the format.
                ret = _appDirectory.Replace('/', '\\') + filename.Substring(filename.LastIndexOf('\\'), filename.LastIndexOf('.') - filename.LastIndexOf('\\') + 1) + _loadDoc.DefaultFileFormat;
            }
            catch
            {
                // If the name has no backslash or dot, Substring throws. The bare file name is
                // then used under the application directory.
                ret = _appDirectory + "\\" + filename;
            }

            // The options are added after the path with '/' as the delimiter, since '/' cannot
            // occur in a Windows path. For example,
            // path/worksheets/Sheet1,/columns/2,3,/rowsExclude/1,/bilingual/bilingualC. Each list
            // keeps a trailing comma.
            ret += "/worksheets/";
            foreach (string s in worksheets)
                ret += s + ",";

            ret += "/columns/";
            foreach (string s in columns)
                ret += s + ",";

            ret += "/rowsExclude/";
            foreach (string s in excludeRows)
                ret += s + ",";

            ret += "/bilingual/" + bilingual.ToString();
            return ret;
        }
        /// <summary>
        /// This method will do the segmentation for the Excel file.  It starts by getting Shapes like textboxes which is most likely to be
        /// readonly text, next it gets the text in the selected Excel cells which are marked as segmentable.  
        /// </summary>
        /// <param name="workBook">Will become redundant when merged into ImportExcel, but this legacy code need the Workbook to work :(</param>
        /// <param name="worksheets">A list of worksheets the user wants to see text from</param>
        /// <param name="columns">A list of columns the user wants to see as text</param>
        /// <returns>The segmention of the Excel Text we are dreaming about.  In a couple days.</returns>
        private string GetExcelText(Workbook workBook, List<string> worksheets, List<string> columns, List<string> excludeRows, string bilingual)
        {
            string wrkSheetList = "";
            int nWorksheet = 0;

            try
            {
                // The source box is cleared before the import text is built. Shapes come first,
                // then cells, and InsertExcelText depends on that order.
                this.WrtbSource.Clear();

                NetOffice.ExcelApi.Sheets worksheet = workBook.Worksheets;

                _officeStatus = new LoadStatus("Reading Excel File " + workBook.Name, worksheets.Count, nWorksheet);
                _officeStatus.Show(this);

                nWorksheet = 0;

                foreach (NetOffice.ExcelApi.Worksheet workSheet in worksheet)
                {
                    if (workSheet.Visible == XlSheetVisibility.xlSheetVisible) workSheet.Activate();
                    _officeStatus.UpdateProgressBar(nWorksheet);

                    if (workSheet.UsedRange.Count > 1 && worksheets.Contains(workSheet.Name))
                    {
                        _officeStatus.Refresh();

                        //start pulling text
                        foreach (NetOffice.ExcelApi.Shape shp in workSheet.Shapes)
                        {
                            // Only visible shapes are read. Each text kind (frame, alternative
                            // text, WordArt) sits in its own try because many shape types throw
                            // when a kind they lack is accessed.
                            if (shp.Visible == MsoTriState.msoTrue)
                            {
                                try
                                {
                                    if (shp.TextFrame2.HasText == MsoTriState.msoTrue && shp.TextFrame2.TextRange.Text.Trim() != "")
                                        wrkSheetList += shp.TextFrame2.TextRange.Text + "\r\n";
                                }
                                catch
                                {

                                }
                                try
                                {
                                    if (shp.AlternativeText.Trim() != "")
                                        wrkSheetList += shp.AlternativeText + "\r\n";
                                }
                                catch
                                {

                                }
                                try
                                {
                                    if (shp.TextEffect.Text.Trim() != "")
                                        wrkSheetList += shp.TextEffect.Text + "\r\n";
                                }
                                catch
                                {

                                }
                            }
                        }

                        Array excelData = (Array)workSheet.UsedRange.Value2;
                        // Value2 of a multi-cell range is a 1-based 2-D array, so the column count
                        // is the total length divided by the row count. For example, 12 cells over
                        // 4 rows gives end = 3.
                        int i = 1, count = 1, end = excelData.Length / (int)excelData.GetLongLength(0);
                        // The array is walked flat in row-major order. i is the 1-based row and
                        // count is the 1-based column inside the used range. The index c only
                        // counts how many cells are visited.
                        for (int c = 0; c < excelData.Length; c++)
                        {

                            // count and i are relative to the used range. Adding UsedRange.Column
                            // - 1 and UsedRange.Row - 1 turns them into sheet column and row
                            // numbers, which is how columns and excludeRows store them. For
                            // example, a range starting at C5 maps relative column 1 to sheet
                            // column 3.
                            if (columns.Contains((count + (workSheet.UsedRange.Column - 1)).ToString()) &&
                                !excludeRows.Contains((i + (workSheet.UsedRange.Row - 1)).ToString()))
                            {
                                try
                                {
                                    string tempStr = excelData.GetValue(i, count) == null ? "" : excelData.GetValue(i, count).ToString();

                                    // Tabs become four spaces, and each non-empty cell becomes one
                                    // line of the segmentation text.
                                    if (tempStr != "")
                                        wrkSheetList += tempStr.Replace("\t", "    ") + "\r\n";

                                }
                                catch { }

                            }


                            if (count < end)
                            {
                                count++;
                            }
                            else
                            {
                                count = 1;
                                i++;
                            }

                        }
                    }
                    nWorksheet++;
                }
                if (_officeStatus.Visible)
                    _officeStatus.Close();
            }
            catch
            {
            }
            return wrkSheetList;
        }

        /// <summary>
        /// Will insert the target text into the original and save.  The grunt work is done by GetExcelInsertText
        /// as it deals with "combining" the target back together to ensure that this remains intact during this 
        /// process.
        /// </summary>
        /// <param name="workBook">Will become redundant when merged into ImportExcel, but this legacy code need the Workbook to work :(</param>
        private void InsertExcelText(Workbook workBook)
        {
            List<string> worksheets = getWorksheets(_Documents[_curDoc].ExcelFile);
            List<string> columns = getColumns(_Documents[_curDoc].ExcelFile);
            List<string> excludeRows = getExcludeRows(_Documents[_curDoc].ExcelFile);
            ExcelBilingual bilingual = getExcelBilingual(_Documents[_curDoc].ExcelFile);

            int currSent = 0, sentPos = 0;
            string excelTargetInsert = "", excelSourceInsert = "";
            bool addNewColumn = false;
            System.Reflection.Missing missing = System.Reflection.Missing.Value;

            using (WSTRichTextBox sourceBoxTemp = new ELTENIAParser())
            {
                sourceBoxTemp.UseWindow = false;

                NetOffice.ExcelApi.Sheets worksheet = workBook.Worksheets;

                foreach (NetOffice.ExcelApi.Worksheet workSheet in worksheet)
                {
                    if (workSheet.Visible == XlSheetVisibility.xlSheetVisible) workSheet.Activate();

                    if (workSheet.UsedRange.Count > 1 && worksheets.Contains(workSheet.Name))
                    {
                        sentPos = 0;
                        // The list is re-read for every sheet because the bilingualC shifting
                        // below changes it in place.
                        columns = getColumns(_Documents[_curDoc].ExcelFile);
                        _officeStatus = new LoadStatus("Reading Excel file " + workBook.Name, workSheet.UsedRange.Rows.Count, sentPos);
                        _officeStatus.Show(this);

                        if (bilingual == ExcelBilingual.bilingualC)
                        {
                            for (int c = 0; c < columns.Count; c++)
                            {
                                // The column to the right of each selected column is where the
                                // translation will go. A blank column is inserted there first.
                                NetOffice.ExcelApi.Range nullRange = (NetOffice.ExcelApi.Range)workSheet.Cells[1, Convert.ToInt32(columns[c]) + 1];
                                nullRange.EntireColumn.Insert(XlInsertShiftDirection.xlShiftToRight);

                                // Inserting a column shifts every column to its right by one.
                                // Selected column numbers greater than the current one are bumped
                                // so they still point at the same source data.
                                for (int j = 0; j < columns.Count; j++)
                                    if (Convert.ToInt32(columns[j]) > Convert.ToInt32(columns[c]))
                                        columns[j] = Convert.ToString(Convert.ToInt32(columns[j]) + 1);


                            }
                        }

                        // Continue pulling text
                        foreach (NetOffice.ExcelApi.Shape shp in workSheet.Shapes)
                        {
                            if (shp.Visible == MsoTriState.msoTrue)
                            {
                                try
                                {
                                    if (shp.TextFrame2.HasText == MsoTriState.msoTrue && shp.TextFrame2.TextRange.Text.Trim() != "")
                                    {
                                        if (GetExcelInsertText(ref currSent, ref excelTargetInsert, ref excelSourceInsert, shp.TextFrame2.TextRange.Text, sourceBoxTemp))
                                        {
                                            shp.TextFrame2.TextRange.Text = excelTargetInsert;
                                            currSent++;
                                        }
                                    }
                                }
                                catch
                                {

                                }

                                try
                                {
                                    if (shp.AlternativeText.Trim() != "")
                                    {

                                        if (GetExcelInsertText(ref currSent, ref excelTargetInsert, ref excelSourceInsert, shp.AlternativeText, sourceBoxTemp))
                                        {
                                            shp.AlternativeText = excelTargetInsert;
                                            try
                                            {
                                                // Form buttons show their caption through
                                                // DrawingObject, so the caption is updated as well
                                                // as the alternative text.
                                                if (shp.DrawingObject is NetOffice.ExcelApi.Button)
                                                    ((NetOffice.ExcelApi.Button)shp.DrawingObject).Text = excelTargetInsert;
                                            }
                                            catch { }

                                            currSent++;
                                        }
                                    }
                                }
                                catch
                                {

                                }
                                try
                                {
                                    if (shp.TextEffect.Text.Trim() != "")
                                    {
                                        if (GetExcelInsertText(ref currSent, ref excelTargetInsert, ref excelSourceInsert, shp.TextEffect.Text, sourceBoxTemp))
                                        {
                                            shp.TextEffect.Text = excelTargetInsert;
                                            currSent++;
                                        }
                                    }
                                }
                                catch
                                {

                                }
                            }
                        }

                        addNewColumn = false;
                        Array excelData = (Array)workSheet.UsedRange.Value2;
                        // The array is laid out the same way as in GetExcelText. Segments are
                        // matched up only because both walks visit shapes and then cells in the
                        // same order.
                        int i = 1, count = 1, end = excelData.Length / (int)excelData.GetLongLength(0);
                        // excelData is changed in memory and written back to UsedRange.Value2 in
                        // one assignment after the loop.
                        for (int c = 0; c < excelData.Length; c++)
                        {
                            // The columns list tested here holds the shifted numbers when
                            // bilingualC inserted new columns above, while the array has been
                            // re-read with those blank columns in place.
                            if (columns.Contains((count + (workSheet.UsedRange.Column - 1)).ToString()) && !excludeRows.Contains((i + (workSheet.UsedRange.Row - 1)).ToString()))
                            {
                                try
                                {
                                    string tempStr = excelData.GetValue(i, count) == null ? "" : excelData.GetValue(i, count).ToString();

                                    if (tempStr.Trim() != "")
                                    {
                                        try
                                        {
                                            // While addNewColumn is set, a cell takes no new
                                            // segment and falls through to the else branch. That
                                            // branch carries on consuming the leftover source
                                            // lines of the previous multi-line segment.
                                            if (!addNewColumn && GetExcelInsertText(ref currSent, ref excelTargetInsert, ref excelSourceInsert, tempStr.ToString(), sourceBoxTemp))
                                            {
                                                // The segment source holds a line break that the
                                                // cell text lacks, so the segment ran across more
                                                // than one cell. The first line is dropped from
                                                // excelSourceInsert, and the following cells then
                                                // take the remaining lines one at a time.
                                                if (excelSourceInsert.Trim().Contains("\n") && !tempStr.ToString().Contains("\n"))
                                                {
                                                    addNewColumn = true;
                                                    excelSourceInsert = excelSourceInsert.Substring(0, excelSourceInsert.IndexOf("\n")) + excelSourceInsert.Substring(excelSourceInsert.IndexOf("\n") + 1);
                                                }
                                                else
                                                {
                                                    addNewColumn = false;
                                                }
                                                if (bilingual == ExcelBilingual.@false)
                                                {
                                                    tempStr = excelTargetInsert;
                                                }
                                                else if (bilingual == ExcelBilingual.bilingualC)
                                                {

                                                    // In bilingualC mode the translation goes into the
                                                    // inserted column to the right of the source. Moving
                                                    // count ahead stores it there and leaves the source
                                                    // cell untouched. The walk also skips that blank
                                                    // column afterwards.
                                                    count++;

                                                    tempStr = excelTargetInsert;
                                                }
                                                else if (bilingual == ExcelBilingual.bilingualST)
                                                {
                                                    // bilingualST puts the source above the target in
                                                    // the same cell. The final else branch puts the
                                                    // target above the source.
                                                    tempStr = excelSourceInsert + "\n" + excelTargetInsert;
                                                }
                                                else
                                                {
                                                    tempStr = excelTargetInsert + "\n" + excelSourceInsert;
                                                }

                                                currSent++;
                                            }
                                            else
                                            {
                                                if (!excelSourceInsert.Trim().Contains("\n") || tempStr.ToString().Contains("\n"))
                                                {
                                                    addNewColumn = false;
                                                }
                                                else
                                                {
                                                    excelSourceInsert = excelSourceInsert.Substring(0, excelSourceInsert.IndexOf("\n")) + excelSourceInsert.Substring(excelSourceInsert.IndexOf("\n") + 1);

                                                    excelTargetInsert = "";
                                                    if (bilingual == ExcelBilingual.@false)
                                                    {
                                                        tempStr = excelTargetInsert;
                                                    }
                                                    else if (bilingual == ExcelBilingual.bilingualC)
                                                    {

                                                        count++;

                                                        tempStr = excelTargetInsert;
                                                    }
                                                    else if (bilingual == ExcelBilingual.bilingualST)
                                                    {
                                                        tempStr = "\n" + excelTargetInsert;
                                                    }
                                                    else
                                                    {
                                                        tempStr = "\n" + excelSourceInsert;
                                                    }
                                                }

                                            }
                                            excelData.SetValue(tempStr, i, count);

                                        }
                                        catch
                                        {
                                            // A failed lookup still moves the segment index
                                            // forward. Without this, every later cell would be
                                            // paired with the wrong segment.
                                            currSent++;
                                        }
                                    }

                                }
                                catch { }

                            }


                            if (count < end)
                            {
                                count++;
                            }
                            else
                            {
                                count = 1;
                                i++;
                            }

                        }
                        // All the cell edits are written back with a single assignment to the used
                        // range.
                        workSheet.UsedRange.Value2 = excelData;
                        if (_officeStatus.Visible)
                            _officeStatus.Close();

                    }
                }
            }
            int nWorksheet = 0;
            // Only the first visible sheet is activated, so the saved workbook opens on it.
            foreach (NetOffice.ExcelApi.Worksheet wrkSheet in workBook.Worksheets)
            {
                if (nWorksheet == 0 && wrkSheet.Visible == XlSheetVisibility.xlSheetVisible)
                {
                    wrkSheet.Activate();
                    nWorksheet++;
                }
            }

        }

        /// <summary>
        /// Looks especially at the Project beginsegment '<b>BiST</b>' Term, though 
        /// can be call to use in non BiST files.  Gets the next term based on location of
        /// the next source segment's.  Creates "combined row" that recreates what it would 
        /// look like in the original document but in this case its called "bilingual/columnized"
        /// mode so we see:
        /// firstS<b>BiST</b>firstT<b>BiST</b>lastS<b>BiST</b>lastT.
        /// </summary>
        /// <param name="currSent">Index where at each iteration we are for our sentence</param>
        /// <param name="insertTarget">"Current " target text being built up</param>
        /// <param name="insertSource">Source text that we are pulling from</param>
        /// <param name="currSource">Tells us what we are actually looking at.  We can insert source into this as well :D</param>
        /// <param name="sourceBoxTemp">To recreate, and write the sentences in rtf we need an actual rtf box.  This is that box.</param>
        /// <returns>True, if it has target text for this sentence.  False if the sentence is either not segmented or sentence is not translated</returns>
        private bool GetExcelInsertText(ref int currSent, ref string insertTarget, ref string insertSource, string currSource, WSTRichTextBox sourceBoxTemp)
        {
            bool hasTag = false;

            // sourceIndex marks where in the cell text the current segment ends. The loop searches
            // for the next segment only from that position onwards.
            int sourceIndex = _Documents[_curDoc].Segments[currSent].Source.Length;

            if (_Documents[_curDoc].Segments[currSent].Target != "")
            {
                sourceBoxTemp.Rtf = _Documents[_curDoc].Segments[currSent].Target;
                insertTarget = sourceBoxTemp.Text.Replace("\t", "   ").Trim();
                hasTag = true;
            }

            insertSource = _Documents[_curDoc].Segments[currSent].Source.Replace("\t", "   ");

            string remaining = currSource;

            // Any exception during the scan is swallowed, and hasTag is returned as it stands at
            // that point.
            try
            {
                while (currSent <= _Documents[_curDoc].Segments.Count - 2 && currSource.Replace("\r", "").Replace("\n", " ").Replace("\u000B", "").IndexOf(_Documents[_curDoc].Segments[currSent + 1].Source.Replace("\n", " "), sourceIndex) != -1)
                {
                    // remaining is cut past the current segment so that the text between segments
                    // can be kept as the separator in sep.
                    remaining = remaining.Remove(0, remaining.IndexOf(CurrentDoc[currSent].Source) + CurrentDoc[currSent].Source.Length);
                    currSent++;

                    // A single untranslated segment within the cell makes the whole cell report no
                    // target. The source text is then left as it is.
                    if (_Documents[_curDoc].Segments[currSent].Target == "")
                        hasTag = false;
                    else
                    {
                        string sep = remaining.Substring(0, remaining.IndexOf(CurrentDoc[currSent].Source));

                        sourceBoxTemp.Rtf = _Documents[_curDoc].Segments[currSent].Target;

                        insertSource += sep + _Documents[_curDoc].Segments[currSent].Source;
                        insertTarget += sep + sourceBoxTemp.Text.Replace("\t", "   ").Trim();
                    }

                    // In this search line breaks are removed, while the loop condition turns them
                    // into spaces. The two offsets can therefore differ when a segment contains a
                    // line break.
                    sourceIndex = currSource.Replace("\r", "").Replace("\n", "").Replace("\u000B", "").IndexOf(_Documents[_curDoc].Segments[currSent].Source.Replace("\n", ""), sourceIndex) + _Documents[_curDoc].Segments[currSent].Source.Replace("\n", "").Length;
                }

                // When the method returns true the caller moves currSent forward. When it returns
                // false the method does so here, so the segment index always ends past this cell.
                if (!hasTag)
                    currSent++;
            }
            catch { }
            return hasTag;
        }
        private List<string> getWorksheets(string filename)
        {
            // The text between "/worksheets/" and the next '/' is taken. That next '/' is searched
            // from one position further on, so that an empty list still ends at "/columns/". The
            // filename parameter is not used; the current document's ExcelFile is read instead.
            string sWorksheets = _Documents[_curDoc].ExcelFile.Substring(_Documents[_curDoc].ExcelFile.IndexOf("/worksheets/") + "/worksheets/".Length,
                _Documents[_curDoc].ExcelFile.IndexOf("/", _Documents[_curDoc].ExcelFile.IndexOf("/worksheets/") + "/worksheets/".Length + 1) -
                _Documents[_curDoc].ExcelFile.IndexOf("/worksheets/") - "/worksheets/".Length);

            // RemoveEmptyEntries drops the empty item left by the trailing comma.
            string[] delString = sWorksheets.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            List<string> outList = new List<string>();

            foreach (string s in delString)
                outList.Add(s);

            return outList;
        }

        private List<string> getColumns(string filename)
        {
            string sColumns = _Documents[_curDoc].ExcelFile.Substring(_Documents[_curDoc].ExcelFile.IndexOf("/columns/") + "/columns/".Length,
                _Documents[_curDoc].ExcelFile.IndexOf("/", _Documents[_curDoc].ExcelFile.IndexOf("/columns/") + "/columns/".Length) -
                _Documents[_curDoc].ExcelFile.IndexOf("/columns/") - "/columns/".Length);

            string[] delString = sColumns.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            List<string> outList = new List<string>();

            foreach (string s in delString)
                outList.Add(s);

            return outList;

        }

        private List<string> getExcludeRows(string filename)
        {
            string sExcludes = _Documents[_curDoc].ExcelFile.Substring(_Documents[_curDoc].ExcelFile.IndexOf("/rowsExclude/") + "/rowsExclude/".Length,
                _Documents[_curDoc].ExcelFile.IndexOf("/", _Documents[_curDoc].ExcelFile.IndexOf("/rowsExclude/") + "/rowsExclude/".Length) -
                _Documents[_curDoc].ExcelFile.IndexOf("/rowsExclude/") - "/rowsExclude/".Length);

            string[] delString = sExcludes.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            List<string> outList = new List<string>();

            foreach (string s in delString)
                outList.Add(s);

            return outList;

        }

        private ExcelBilingual getExcelBilingual(string filename)
        {
            try
            {
                // The word after "/bilingual/" is parsed without regard to case. When it is
                // missing or unknown, Parse throws and Invalid is returned.
                return (ExcelBilingual)Enum.Parse(typeof(ExcelBilingual), Regex.Match(filename, @"/bilingual/(\w+)").Groups[1].Value, true);
            }
            catch
            {
                return ExcelBilingual.Invalid;
            }
        }

        /// <summary>
        /// Prior to saving this will open the original excel file, get all the segments that have been created for this document and write back out to the file.
        /// </summary>
        /// <param name="suggestedFilename">Filename that we have created given the CompileTo ".xlsx"  suffix</param>
        private void PreSaveExcel(string suggestedFilename)
        {
            object readOnly = true;
            object isVisible = false;
            object missing = System.Reflection.Missing.Value;
            NetOffice.ExcelApi.Workbook workBook = null;
            NetOffice.ExcelApi.Application ExcelApp = new NetOffice.ExcelApi.Application();
            ExcelApp.DisplayAlerts = false;

            // The file path is the part of ExcelFile before the first '/'. Without a '/' there are
            // no options, and the user is asked for the original.
            if (_Documents[_curDoc].ExcelFile != "" && _Documents[_curDoc].ExcelFile.IndexOf('/') != -1 && File.Exists(_Documents[_curDoc].ExcelFile.Substring(0, _Documents[_curDoc].ExcelFile.IndexOf('/'))))
            {
                workBook = OpenExcelFile(readOnly, isVisible, ExcelApp, _Documents[_curDoc].ExcelFile.Substring(0, _Documents[_curDoc].ExcelFile.IndexOf('/')));
            }
            else
            {
                MessageBox.Show(ActiveForm ?? this, "Reference file deleted or missing.\n\nPlease identify original file.", "Missing file", MessageBoxButtons.OK, MessageBoxIcon.Error);

                // open file
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Title = "Reload original";
                ofd.Filter = "Excel (*.xls,*.xlsx)|*.xls;*.xlsx";

                DialogResult dr = (ofd.ShowDialog(this));

                if (dr != DialogResult.Cancel)
                {
                    if (ofd.FileName != "")
                    {
                        string newFile = ofd.FileName;

                        //overwrites the file currently being used
                        File.Copy(newFile, _Documents[_curDoc].ExcelFile.Substring(0, _Documents[_curDoc].ExcelFile.IndexOf('/')), true);

                        //loads the document and version
                        workBook = OpenExcelFile(readOnly, isVisible, ExcelApp, _Documents[_curDoc].ExcelFile.Substring(0, _Documents[_curDoc].ExcelFile.IndexOf('/')));

                    }

                }
            }



            if (workBook != null)
            {
                // The text is inserted and saved before Close(false). Close discards changes, so
                // only what SaveExcel wrote is kept.
                InsertExcelText(workBook);
                SaveExcel(workBook, suggestedFilename);
                workBook.Close(false, missing, missing);
            }

            // Quit and Dispose run even when no workbook was opened, so that no Excel process is
            // left behind.
            try
            {
                ExcelApp.Quit();
                ExcelApp.Dispose();
            }
            catch
            {
            }
        } // End of method PreSaveExcel

        /// <summary>
        /// Opens the given Excel file in the given Excel application.
        /// </summary>
        /// <param name="readOnly">Whether to open the file read only</param>
        /// <param name="isVisible">Value passed for the ignore-read-only-recommended and origin arguments</param>
        /// <param name="ExcelApp">Excel application to open the file in</param>
        /// <param name="filename">Path of the Excel file</param>
        /// <returns>The opened workbook</returns>
        private NetOffice.ExcelApi.Workbook OpenExcelFile(object readOnly, object isVisible, NetOffice.ExcelApi.Application ExcelApp, string filename)
        {
            Object missing = System.Reflection.Missing.Value;
            try
            {
                // The first call passes fifteen arguments. If it throws, the thirteen-argument
                // call below is tried.
                return ExcelApp.Workbooks.Open(filename, missing, readOnly, missing, missing, missing, missing, missing, missing, isVisible, isVisible, missing, missing, missing, missing);
            }
            catch
            {
                return ExcelApp.Workbooks.Open(filename, missing, readOnly, missing, missing, missing, missing, missing, missing, isVisible, isVisible, missing, missing);
            }
        }
    }
}
