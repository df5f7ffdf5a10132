/*
 * Moves translated text between the editor and Office files: Excel workbooks are saved and
 * previewed, and Publisher documents are read out and written back. GetPublisherText walks every
 * page and shape and pushes text effects, text frames and table cells through the clipboard into a
 * hidden rich text box. It puts a tab-padded delimiter after each shape that gave text.
 * InsertPublisherText later walks the same pages and shapes in the same order, keeping a running
 * segment index and a character offset into WrtbTargetPreview, and replaces each shape's text with
 * its translation. The shared gotGroup field makes both walks skip table cells inside grouped
 * shapes, so their segment order stays aligned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using LateBindingApi.Core;

using NetOffice.ExcelApi.Enums;

namespace Fluency
{
    public partial class Form1 : Form, IDualDocSerchable
    {
        /// <summary>
        /// Asks for a target path, clears any existing file there, then saves the workbook in a
        /// format chosen by the extension. A cancelled dialog leaves filename empty, so nothing
        /// further happens.
        /// </summary>
        private void SaveExcel(NetOffice.ExcelApi.Workbook Workbook, string suggestedFilename)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();

            string filename = "";
            object missing = System.Reflection.Missing.Value;

            // The default extension comes from the current document, while the filter offers only
            // .xls and .xlsx.
            saveFileDialog.DefaultExt = _Documents[_curDoc].DefaultFileFormat;
            saveFileDialog.Filter = "Excel (*.xls)|*.xls|Excel 2007 (*.xlsx)|*.xlsx";
            saveFileDialog.Title = "Save Translation";
            saveFileDialog.FileName = suggestedFilename;
            DialogResult result = saveFileDialog.ShowDialog(this);

            if (result == DialogResult.OK)
            {
                filename = saveFileDialog.FileName;
            }

            // Deleting first, instead of letting SaveAs overwrite, moves a locked target into the
            // retry prompt below rather than failing inside Excel.
            if (filename != "")
            {
                try
                {
                    //try to delete the existing target file without overwriting it (eliminates file in use problems)
                    if (File.Exists(filename))
                        File.Delete(filename);
                }

                catch (IOException IO_ex)
                {
                    // The HRESULT is turned into a number so the two codes this branch checks can
                    // be treated as the file being in use.
                    long num = Utilities.GetHRForException(IO_ex);

                    // For any other IO code, or after the user picks Cancel, execution still goes
                    // on to the save attempt below.
                    if (num == 33 || num == 32)
                    {
                        //file is in use
                        while (ShowMessageBox("Could not save file because the destination file is in use. Press retry after closing the offending program to try again, or cancel to stop saving this file.", "File in use.", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry)
                        {
                            // Each Retry tries the delete again, and a successful delete leaves
                            // the prompt loop through the break.
                            try
                            {
                                File.Delete(filename);
                                break;
                            }
                            catch (IOException IO_ex2)
                            {
                                // An IOException rethrown here is outside the later try, so it
                                // leaves SaveExcel instead of reaching the save error messages.
                                long num2 = Utilities.GetHRForException(IO_ex2);

                                if (num2 == 33 || num == 32)
                                    continue;
                                else
                                    throw;
                            }
                        }
                    }
                }

                try
                {
                    // The check is a substring test on the extension, so ".xlsx" selects the
                    // OpenXML format and anything else, such as ".xls", selects the older normal
                    // workbook format.
                    object FileFormat = Path.GetExtension(filename).Contains("xlsx") ?
                        (NetOffice.ExcelApi.Enums.XlFileFormat)XlFileFormat.xlOpenXMLWorkbook :
                        XlFileFormat.xlWorkbookNormal;

                    try
                    {
                        // Exclusive access mode is requested, with the format chosen above and the
                        // trailing argument set to true.
                        Workbook.SaveAs(filename, FileFormat, missing, missing, missing, missing, XlSaveAsAccessMode.xlExclusive,missing,missing,missing,missing,true);
                    }
                    catch
                    {
                        //will throw exception if saving as .xls from 2003
                        Workbook.SaveAs(filename, missing, missing, missing, missing, missing, XlSaveAsAccessMode.xlExclusive, missing, missing, missing, missing);
                    }


                    //delete existing reference file if it's temp file
                    if (_Documents[_curDoc].ExcelFile.Contains(_appDirectory))
                        File.Delete(_Documents[_curDoc].ExcelFile.Substring(0, _Documents[_curDoc].ExcelFile.IndexOf('/')));
                    // The saved message is shown only if the file actually exists after SaveAs, so
                    // a silent failure shows no confirmation.
                    if (File.Exists(filename))
                        MessageBox.Show(ActiveForm ?? this, "File saved.", "Saved", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                catch (Exception ex)
                {

                    // Failures are sorted by searching the exception text: a message containing
                    // "cannot save this" is reported as the file being open elsewhere, and every
                    // other failure is reported as Excel not responding.
                    if (ex.ToString().Contains("cannot save this"))
                        MessageBox.Show(ActiveForm ?? this, "Fluency cannot save this file because it is open elsewhere.", "File Access Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show(ActiveForm ?? this, "Excel did not respond to the request to save your file.\n\nPlease try closing Excel and then try again.", "Excel Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }


        /// <summary>
        /// Stores the current edit into the segment list, refreshes the preview text, then opens
        /// the reference workbook read-only, writes the translations into it and shows Excel's web
        /// page preview. The reference path is the part of ExcelFile before its first '/', so
        /// ExcelFile has to contain a '/' for the Substring calls here.
        /// </summary>
        private void PreviewExcel()
        {
            // UpdateTranslation returns the preview positions of every segment whose source
            // matches the current one. More than one entry means repetitions: with 3 entries the
            // prompt reports 2.
            List<int> headerBegins = _Documents[_curDoc].Segments.UpdateTranslation(WrtbSCTarget.Text, WrtbSCTarget.Rtf, rtbComments.Rtf, WrtbTargetPreview.Text, _Documents[_curDoc].Segments._sentenceCurr, _Documents[_curDoc].TarLocale);

            //see if there are others
            if (headerBegins.Count > 1)
            {
                // When chkCollaborate is checked the question is skipped and the repetitions are
                // always updated.
                if (chkCollaborate.Checked || MessageBox.Show(ActiveForm ?? this, "Fluency has found " + (headerBegins.Count - 1) + " source segment repetitions in this document.\nWould you like to update the corresponding translations?", "Repetitions", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Repeated segments get the same target before each of their preview positions
                    // is redrawn.
                    _Documents[_curDoc].Segments.CheckOtherSentences(WrtbSCTarget.Rtf, _Documents[_curDoc].Segments._sentenceCurr, _Documents[_curDoc].TarLocale, WrtbSCTarget.Text, true);
                    //update the preview for everything in list
                    for (int c = 0; c < headerBegins.Count; c++)
                        UpdateTargetPreview(headerBegins[c]);
                }
                else
                {

                    // Declining refreshes only the current segment.
                    UpdateTargetPreview(_Documents[_curDoc].Segments._sentenceCurr);

                }
            }
            else if (headerBegins.Count > 0)
            {

                UpdateTargetPreview(_Documents[_curDoc].Segments._sentenceCurr);

            }
            // The target count is refreshed after the preview changes in every branch, including
            // when no positions came back.
            UpdateTargetCount();


            //open excel file, insert text, and preview
            object readOnly = true;
            object saveChanges = false;
            object showOpts = false;
            object missing = System.Reflection.Missing.Value;
            // wbk stays null if the user cancels the reload dialog, which skips the insert and
            // preview but still quits Excel below.
            NetOffice.ExcelApi.Workbook wbk = null;

            NetOffice.ExcelApi.Application excel = new NetOffice.ExcelApi.Application();
            if (File.Exists(_Documents[_curDoc].ExcelFile.Substring(0, _Documents[_curDoc].ExcelFile.IndexOf('/'))))
            {

                // The underscore _Open call is tried first and plain Open is the fallback; the
                // comments mark them as the 2007 and 2003 paths.
                try
                {
                    //2007
                    wbk = excel.Workbooks._Open(_Documents[_curDoc].ExcelFile.Substring(0, _Documents[_curDoc].ExcelFile.IndexOf('/')), missing, readOnly, missing,
                                        missing, missing, missing, missing, missing, showOpts, showOpts, missing, missing);

                }
                catch
                {
                    //2003
                    wbk = excel.Workbooks.Open(_Documents[_curDoc].ExcelFile.Substring(0, _Documents[_curDoc].ExcelFile.IndexOf('/')), missing, readOnly, missing,
                                        missing, missing, missing, missing, missing, showOpts, showOpts, missing, missing);

                }
            }
            else
            {
                // When the reference copy is gone, the user picks the original and it is copied
                // over the reference path with overwrite on, so later previews find it again.
                MessageBox.Show(ActiveForm ?? this, "Reference file deleted or missing.\n\nPlease identify original file.", "Missing file", MessageBoxButtons.OK, MessageBoxIcon.Error);
                OpenFileDialog openFile = new OpenFileDialog();
                openFile.Title = "Reload original";
                openFile.Filter = "Excel (*.xls,*.xlsx)|*.xls;*.xlsx";

                DialogResult result = openFile.ShowDialog(this);

                if (result != DialogResult.Cancel)
                {
                    // An empty file name is ignored as well as Cancel.
                    if (openFile.FileName != "")
                    {
                        string filename = openFile.FileName;
                        File.Copy(filename, _Documents[_curDoc].ExcelFile.Substring(0, _Documents[_curDoc].ExcelFile.IndexOf('/')), true);
                        wbk = excel.Workbooks.Open(_Documents[_curDoc].ExcelFile.Substring(0, _Documents[_curDoc].ExcelFile.IndexOf('/')), missing, readOnly, missing,
                                            missing, missing, missing, missing, missing, showOpts, showOpts, missing, missing, missing, missing);
                    }
                }
            }

            if (wbk != null)
            {
                // Translations are written into the opened workbook before alerts are turned off
                // and the web preview is shown.
                InsertExcelText(wbk);
                excel.DisplayAlerts = false;
                wbk.WebPagePreview();

                // Blocks the calling thread for ten seconds so the preview stays open before the
                // workbook is closed without saving.
                Thread.Sleep(10000);
                try
                {
                    wbk.Close(false, missing, missing);
                }
                catch
                { }
            }

            // Quit and Dispose errors are swallowed so a stuck Excel process does not break the
            // editor.
            try
            {
                excel.Quit();
                excel.Dispose();
            }
            catch { }
        }


        /// <summary>
        /// Opens a Publisher file and collects its text as RTF into WrtbTemp, in page and shape
        /// order, with "\n\t\t\t\n" after each shape that had text. It then keeps a copy of the
        /// file in the app directory for later write-back. The isSource parameter is not read here.
        /// </summary>
        private void GetPublisherText(string filename, bool isSource)
        {
            string targetBoxText = "";
            Microsoft.Office.Interop.Publisher.ApplicationClass pubApp = new Microsoft.Office.Interop.Publisher.ApplicationClass();

            try
            {

                // The document is opened with pbDoNotSaveChanges, so reading it never writes back
                // to the source file.
                Microsoft.Office.Interop.Publisher.Document doc = pubApp.Open(filename, true, false, Microsoft.Office.Interop.Publisher.PbSaveOptions.pbDoNotSaveChanges);

                // The progress window counts pages, and each page moves the bar one step before
                // its shapes are read.
                _officeStatus = new LoadStatus("Loading Publisher...", doc.Pages.Count, 0);
                _officeStatus.Show(this);

                // A hidden, windowless rich text box gathers all pasted text, and the plain
                // RichTextBox is passed along as a staging area for clipboard copies.
                WSTRichTextBox wrtbTemp = new WSTRichTextBox();
                wrtbTemp.Visible = false;
                wrtbTemp.UseWindow = false;
                wrtbTemp.Rtf = "";




                System.Windows.Forms.RichTextBox delimiter = new System.Windows.Forms.RichTextBox();


                int currNum = 0;
                foreach (Microsoft.Office.Interop.Publisher.Page curPage in doc.Pages)
                {
                    _officeStatus.UpdateProgressBar(currNum);
                    currNum++;
                    foreach (Microsoft.Office.Interop.Publisher.Shape curShap in curPage.Shapes)
                    {
                        try
                        {
                            // Items of a group are read first with gotGroup set, and then the
                            // group shape itself is read. InsertPublisherShapeText repeats this
                            // order so segment indexes match.
                            foreach (Microsoft.Office.Interop.Publisher.Shape subShap in curShap.GroupItems)
                            {
                                gotGroup = true;
                                getPublisherShapeText(subShap, ref wrtbTemp, ref delimiter);
                            }
                            // The flag is cleared after the group so the next top-level shape has
                            // its table cells read.
                            gotGroup = false;
                        }
                        catch { gotGroup = false; }

                        // Every top-level shape is passed here whether or not it was a group.
                        getPublisherShapeText(curShap, ref wrtbTemp, ref delimiter);


                    }

                }
                // The RTF is taken before the document is closed and the helper boxes are
                // disposed.
                targetBoxText = wrtbTemp.Rtf;
                doc.Close();
                wrtbTemp.Dispose();
                delimiter.Dispose();

                // The copy is named after the source with "temp.pub" appended, so "Flyer.pub"
                // becomes "Flyertemp.pub" in _appDirectory. If the copy fails, PublisherFile
                // points at the original file instead.
                try
                {

                    //clean copy of original
                    File.Copy(filename, Path.Combine(_appDirectory, Path.GetFileNameWithoutExtension(filename) + "temp.pub"), true);
                    _loadDoc.PublisherFile = Path.Combine(_appDirectory, Path.GetFileNameWithoutExtension(filename) + "temp.pub");
                }
                catch
                { _loadDoc.PublisherFile = filename; }

            }
            catch
            {
                // Any failure while opening or reading lands here, but a message appears only for
                // files whose extension is exactly ".pub".
                if (Path.GetExtension(filename) == ".pub")
                {
                    MessageBox.Show(ActiveForm ?? this, "Publisher did not respond to the request to open your file.\n\nPleae try closing Publisher and try again.", "Publisher Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                }

            }

            // Publisher is quit and the progress window closed on both the success and failure
            // paths.
            pubApp.Quit();
            if (_officeStatus != null && _officeStatus.Visible)
                _officeStatus.Close();

            // On failure targetBoxText is still empty, so WrtbTemp is given an empty string.
            WrtbTemp.Rtf = targetBoxText;

        }

        /// <summary>
        /// Appends one shape's text to pasteBox through the clipboard: first its text effect, then
        /// its text frame, then its table cells column by column. A delimiter follows if any of
        /// them gave text. Table cells are skipped while gotGroup is set.
        /// </summary>
        private void getPublisherShapeText(Microsoft.Office.Interop.Publisher.Shape shap, ref WSTRichTextBox pasteBox, ref System.Windows.Forms.RichTextBox delimiterBox)
        {
            bool hasText = false;

            // Shapes with alternative text but no text frame still get the text-effect attempt
            // below.
            if ((shap.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue) || shap.AlternativeText != "")
            {
                //try to insert Text Effect as well
                try
                {
                    // Reading TextEffect can throw for shapes without one, so the attempt is
                    // wrapped and any error just skips the effect.
                    if (shap.TextEffect != null && shap.TextEffect.Text.Trim() != "")
                    {

                        if (shap.TextEffect.Text.Trim() != "")
                        {
                            // Plain text is staged in delimiterBox and copied from there, so the
                            // effect text reaches pasteBox through the same Paste path as
                            // formatted text.
                            delimiterBox.Text = shap.TextEffect.Text;
                            delimiterBox.SelectAll();
                            delimiterBox.Copy();
                            pasteBox.Paste();
                            // If the first paste leaves pasteBox blank, the paste is run a second
                            // time.
                            if (pasteBox.Text.Trim() == "")
                                pasteBox.Paste();
                            hasText = true;
                        }
                    }
                }
                catch { }
                // The frame's range is copied by Publisher itself, so its formatting comes across
                // in the pasted RTF.
                if (shap.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    if (shap.TextFrame.TextRange.Text.Trim() != "")
                    {
                        shap.TextFrame.TextRange.Copy();
                        pasteBox.Paste();
                        if (pasteBox.Text.Trim() == "")
                            pasteBox.Paste();
                        hasText = true;
                    }
                }

            }  // end textframe if

            // Cells are read column by column, top to bottom within each column, and
            // insertPublisherShapeText uses the same order.
            if (shap.HasTable == Microsoft.Office.Core.MsoTriState.msoTrue)
            {
                foreach (Microsoft.Office.Interop.Publisher.Column col in shap.Table.Columns)
                {
                    foreach (Microsoft.Office.Interop.Publisher.Cell cell in col.Cells)
                    {
                        if (cell.HasText && !gotGroup)
                        {
                            if (cell.TextRange.Text.Trim() != "")
                            {
                                cell.TextRange.Copy();
                                // delimiterBox is cleared before each cell so only that cell's
                                // content is added to pasteBox as RTF.
                                delimiterBox.Text = "";
                                delimiterBox.Paste();
                                if (delimiterBox.Text.Trim() == "")
                                    delimiterBox.Paste();
                                pasteBox.SelectedRtf = delimiterBox.Rtf;

                                hasText = true;

                            }
                        }
                    }

                }
            }

            if (hasText)
            {
                // The five-character delimiter "\n\t\t\t\n" marks a shape boundary in the
                // collected text, and the insert code skips exactly these five characters.
                delimiterBox.Text = "\n\t\t\t\n";
                pasteBox.SelectedRtf = delimiterBox.Rtf;
            }


        }


        /// <summary>
        /// Writes translations back into an open Publisher document by walking pages and shapes in
        /// the same order as extraction. whichSent starts at -1 so the first segment read is index
        /// 0, and currNum is a character offset into WrtbTargetPreview that advances as shapes are
        /// filled.
        /// </summary>
        private void InsertPublisherText(Microsoft.Office.Interop.Publisher.Document doc)
        {

            int currNum = 0, whichSent = -1;
            // The progress window moves one step per page, as it does during extraction.
            _officeStatus = new LoadStatus("Loading Publisher...", doc.Pages.Count, 0);
            _officeStatus.Show(this);
            int currPage = 0;
            // This false value is what the Word Close and Quit calls below receive.
            object missing = false;
            // A new blank Word document serves as a scratch area where preview text is pasted and
            // copied again before it goes into Publisher.
            NetOffice.WordApi.Application wordApp = new NetOffice.WordApi.Application();
            System.Reflection.Missing msng = System.Reflection.Missing.Value;
            NetOffice.WordApi.Document docW = wordApp.Documents.Add(msng, msng, msng, msng);

            Microsoft.Office.Interop.Publisher.Page firstPage = null;

            // This windowless box turns the source of an untranslated segment into RTF when a text
            // effect is rebuilt.
            WSTRichTextBox sourceBoxTemp = new WSTRichTextBox();
            sourceBoxTemp.UseWindow = false;
            foreach (Microsoft.Office.Interop.Publisher.Page curPage in doc.Pages)
            {
                if (firstPage == null)
                    firstPage = curPage;
                // Each page is made active before its shapes change, and the first page is made
                // active again after the loop.
                doc.ActiveView.ActivePage = curPage;
                _officeStatus.UpdateProgressBar(currPage);
                currPage++;
                foreach (Microsoft.Office.Interop.Publisher.Shape curShap in curPage.Shapes)
                {
                    try
                    {
                        foreach (Microsoft.Office.Interop.Publisher.Shape subShap in curShap.GroupItems)
                        {
                            // The flag is set before each item, so no item of a group has its
                            // table cells written, matching extraction.
                            gotGroup = true;

                            // currNum and whichSent are passed by reference so each shape
                            // continues where the previous one stopped.
                            insertPublisherShapeText(subShap,  ref currNum, ref whichSent, docW , ref sourceBoxTemp);
                        }
                        gotGroup = false;
                    }
                    catch
                    { gotGroup = false; }
                    // The group shape itself is processed after its items, mirroring the
                    // extraction order.
                    insertPublisherShapeText(curShap, ref currNum, ref whichSent, docW, ref sourceBoxTemp);

                }
            }
            doc.ActiveView.ActivePage = firstPage;
            // The scratch Word document is closed and Word quit with false passed in, then the
            // wrapper is disposed.
            docW.Close(missing, missing, missing);
            wordApp.Quit(missing, missing, missing);


            wordApp.Dispose();
            _officeStatus.Close();


        }
        /// <summary>
        /// Replaces one shape's text with the translations of the segments found in it, consuming
        /// segments from whichSent and preview text from currNum. The text effect is rebuilt from
        /// stored RTF, and the text frame and table cells are filled from selections of
        /// WrtbTargetPreview through the clipboard and the Word document.
        /// </summary>
        private void insertPublisherShapeText(Microsoft.Office.Interop.Publisher.Shape shap , ref int currNum, ref int whichSent, NetOffice.WordApi.Document docW, ref WSTRichTextBox sourceBoxTemp)
        {
            System.Windows.Forms.RichTextBox translatedBox = new System.Windows.Forms.RichTextBox();
            object missing = System.Reflection.Missing.Value;
            int coelesceIndex;

            if ((shap.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue) || shap.AlternativeText != "")
            {
                //try to insert Text Effect as well

                try
                {
                    // Any error in the text-effect block is swallowed, so the shape's text frame
                    // and table are still handled afterwards.
                    if (shap.TextEffect != null && shap.TextEffect.Text.Trim() != "")
                    {

                        if (shap.TextEffect.Text.Trim() != "")
                        {
                            #region delimiting logic

                            // Each segment's RTF has its final '}' removed before it is appended,
                            // and a single '}' is added after the loop, so translatedBox parses
                            // the joined pieces as one RTF text.
                            string targetText = "";
                            coelesceIndex = 0;

                            try
                            {
                                do
                                {
                                    // Segments are consumed in a run. Each step finds the
                                    // segment's source in the shape text from coelesceIndex onward
                                    // and moves coelesceIndex past it. For example, with text "A.
                                    // B." and segments "A.", "B.", "C.": "A." is found at 0, so
                                    // the index becomes 2; "B." is next at 3, so it becomes 5;
                                    // "C." is not found, so the run ends with whichSent on "B.".
                                    whichSent++;
                                    coelesceIndex = shap.TextEffect.Text.IndexOf(_Documents[_curDoc].Segments[whichSent].Source, coelesceIndex) + _Documents[_curDoc].Segments[whichSent].Source.Replace("\n", "").Length;

                                    if (_Documents[_curDoc].Segments[whichSent].Target != "")
                                        targetText += _Documents[_curDoc].Segments[whichSent].Target.Remove(_Documents[_curDoc].Segments[whichSent].Target.LastIndexOf('}'));
                                    else
                                    {
                                        // An empty target falls back to the source text, turned
                                        // into RTF by sourceBoxTemp.
                                        sourceBoxTemp.Text = _Documents[_curDoc].Segments[whichSent].Source;
                                        targetText += sourceBoxTemp.Rtf.Remove(sourceBoxTemp.Rtf.LastIndexOf('}'));
                                    }
                                } while (//there is another sentence and you are not at the end of cell and not at the end of the paragraph
                                         (whichSent <= _Documents[_curDoc].Segments.Count - 2
                                         && WrtbTargetPreview.Text.Substring(_Documents[_curDoc].Segments[whichSent].TargetPreviewStart + _Documents[_curDoc].Segments[whichSent].TargetTextLength,
                                                                             _Documents[_curDoc].Segments[whichSent + 1].TargetPreviewStart - (_Documents[_curDoc].Segments[whichSent].TargetPreviewStart + _Documents[_curDoc].Segments[whichSent].TargetTextLength)).Contains("\n\t\t\t\n") == false
                                         && !(shap.TextEffect.Text.Replace("\uF0E8", "è").Replace(" ", " ").IndexOf(_Documents[_curDoc].Segments[whichSent + 1].Source, coelesceIndex) == -1)));

                                    
                            }
                            catch
                            { }
                            if (targetText != "")
                            {
                                translatedBox.Rtf = targetText + "}";
                                // currNum moves to the end of the last consumed segment in the
                                // preview. If a delimiter lies before the next segment, the five
                                // delimiter characters are skipped as well.
                                currNum = (int)(_Documents[_curDoc].Segments[whichSent].TargetPreviewStart + _Documents[_curDoc].Segments[whichSent].TargetTextLength);

                                if (currNum < WrtbTargetPreview.Text.Length && whichSent + 1 < _Documents[_curDoc].Segments.Count
                                    && WrtbTargetPreview.Text.IndexOf("\n\t\t\t\n", currNum) < _Documents[_curDoc].Segments[whichSent + 1].TargetPreviewStart)
                                    currNum = currNum + 5;
                            }

                            //now insert translated text into master copy


                            shap.TextEffect.Text = translatedBox.Text.Replace("\n", "\r\n");
                            #endregion
                        }
                    }



                }
                catch
                { }


                // Frame text goes through a similar run, but the run here only stops when the next
                // source is no longer found in the frame text after coelesceIndex.
                if (shap.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    if (shap.TextFrame.TextRange.Text.Trim() != "")
                    {
                        // hasText becomes false if any segment in the run has an empty target, and
                        // then the frame keeps its original text.
                        bool hasText = true;

                        #region insert text to temp channel

                        coelesceIndex = 0;

                        try
                        {
                            do
                            {
                                whichSent++;
                                if (_Documents[_curDoc].Segments[whichSent].Target == "")
                                    hasText = false;

                                coelesceIndex = shap.TextFrame.TextRange.Text.IndexOf(_Documents[_curDoc].Segments[whichSent].Source, coelesceIndex) + _Documents[_curDoc].Segments[whichSent].Source.Replace("\n", "").Length;
                            } while (whichSent <= _Documents[_curDoc].Segments.Count - 2 && !(shap.TextFrame.TextRange.Text.IndexOf(_Documents[_curDoc].Segments[whichSent + 1].Source, coelesceIndex) == -1));
                        }
                        catch
                        {
                            // An exception while matching ends the whole call, so any table on
                            // this shape is not written either.
                            return;
                        }

                        if (hasText)
                        {
                            // The copy stops at the end of the last segment's text if this is the
                            // final segment or a delimiter comes at or before the next segment's
                            // start. Otherwise it runs up to the next segment's start and keeps
                            // the spacing between them.
                            int stopPos = (whichSent >= _Documents[_curDoc].Segments.Count - 1 ||
                                WrtbTargetPreview.Text.IndexOf("\n\t\t\t\n", currNum) <= _Documents[_curDoc].Segments[whichSent + 1].TargetPreviewStart) == true
                                        ? _Documents[_curDoc].Segments[whichSent].TargetPreviewStart + _Documents[_curDoc].Segments[whichSent].TargetTextLength
                                        : _Documents[_curDoc].Segments[whichSent + 1].TargetPreviewStart;
                            // The selected range of the formatted preview goes onto the clipboard
                            // for the Word round trip below.
                            WrtbTargetPreview.Select(currNum, stopPos - currNum);
                            WrtbTargetPreview.Copy();


                            // For frames, currNum then jumps to the next segment's preview start,
                            // or to stopPos after the last segment.
                            if (_Documents[_curDoc].Segments.Count > whichSent + 1)
                                currNum = _Documents[_curDoc].Segments[whichSent + 1].TargetPreviewStart;
                            else
                                currNum = stopPos;

                            //delimit cell segments
                            if (currNum < WrtbTargetPreview.Text.Length && whichSent + 1 < _Documents[_curDoc].Segments.Count
                                && WrtbTargetPreview.Text.IndexOf("\n\t\t\t\n", currNum) < _Documents[_curDoc].Segments[whichSent + 1].TargetPreviewStart)
                                currNum = currNum + 5;

                            // Pasting at character 0 of the Word document and copying the range's
                            // formatted text puts Word content on the clipboard before Publisher
                            // pastes it.
                            object charNum = 0;

                            NetOffice.WordApi.Range range = docW.Range(charNum, missing);
                            range.FormattedText.Paste();
                            range.FormattedText.Copy();


                            #endregion insert text to temp channel



                            //now insert encapsulated RTF text
                            shap.TextFrame.TextRange.Text = "";
                            // The frame is emptied first so the pasted translation replaces its
                            // text.
                            shap.TextFrame.TextRange.Paste();

                        }


                    } //end if text

                }

            }

            // Table cells are filled in the same column-by-column order as extraction and skipped
            // while gotGroup is set, so the segment count per cell matches.
            if (shap.HasTable == Microsoft.Office.Core.MsoTriState.msoTrue)
            {

                foreach (Microsoft.Office.Interop.Publisher.Column col in shap.Table.Columns)
                {
                    foreach (Microsoft.Office.Interop.Publisher.Cell cell in col.Cells)
                    {
                        if (cell.HasText && !gotGroup)
                        {
                            if (cell.TextRange.Text.Trim() != "")
                            {
                                // As with frames, a cell with any empty target in its run keeps
                                // its original text.
                                bool hasText = true;

                                #region insert text to temp channel

                                coelesceIndex = 0;

                                try
                                {
                                    do
                                    {
                                        whichSent++;
                                        if (_Documents[_curDoc].Segments[whichSent].Target == "")
                                            hasText = false;

                                        coelesceIndex = cell.TextRange.Text.IndexOf(_Documents[_curDoc].Segments[whichSent].Source, coelesceIndex) + _Documents[_curDoc].Segments[whichSent].Source.Replace("\n", "").Length;
                                    } while (whichSent <= _Documents[_curDoc].Segments.Count - 2 && !(cell.TextRange.Text.IndexOf(_Documents[_curDoc].Segments[whichSent + 1].Source, coelesceIndex) == -1));
                                }
                                catch
                                {
                                    // A matching error leaves the method and stops any remaining
                                    // cells of this table.
                                    return;
                                }

                                if (hasText)
                                {
                                    int stopPos = (whichSent >= _Documents[_curDoc].Segments.Count - 1 ||
                                        WrtbTargetPreview.Text.IndexOf("\n\t\t\t\n", currNum) <= _Documents[_curDoc].Segments[whichSent + 1].TargetPreviewStart) == true
                                                ? _Documents[_curDoc].Segments[whichSent].TargetPreviewStart + _Documents[_curDoc].Segments[whichSent].TargetTextLength
                                                : _Documents[_curDoc].Segments[whichSent + 1].TargetPreviewStart;
                                    WrtbTargetPreview.Select(currNum, stopPos - currNum);
                                    WrtbTargetPreview.Copy();

                                    // In cells, currNum moves only to stopPos, not to the next
                                    // segment's start, before the delimiter check.
                                    currNum = stopPos;

                                    //delimit cell segments
                                    if (currNum < WrtbTargetPreview.Text.Length && whichSent + 1 < _Documents[_curDoc].Segments.Count
                                        && WrtbTargetPreview.Text.IndexOf("\n\t\t\t\n", currNum) < _Documents[_curDoc].Segments[whichSent + 1].TargetPreviewStart)
                                        currNum = currNum + 5;

                                    // Each cell goes through the same Word paste-and-copy step as
                                    // a text frame before it is pasted into Publisher.
                                    object charNum = 0;

                                    NetOffice.WordApi.Range range = docW.Range(charNum, missing);
                                    range.FormattedText.Paste();
                                    range.FormattedText.Copy();

                                    #endregion insert text to temp channel


                                    //now insert encapsulated RTF text
                                    cell.TextRange.Text = "";
                                    // The cell's text is cleared, and the copied content is then
                                    // pasted into it.
                                    cell.TextRange.Paste();
                                }

                            }

                        }
                    }

                }
            }
        }

    }
}
