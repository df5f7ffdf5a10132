/*
 * Sends translated text back into Publisher and OneNote files through Office interop, shows a
 * Publisher web preview, loads OneNote pages as text, and implements part of IDualDocSerchable.
 * The Publisher paths first commit the current segment's translation and may copy it to repeated
 * source segments. They then refresh the target preview and count, open a working copy (asking for
 * the original if needed), fill it with InsertPublisherText, and either save or preview it before
 * quitting Publisher. OneNote import joins every page's XML behind "<PageID: id>" markers, and
 * SaveOneNote splits the translated text at those markers to write each page back in order. Shared
 * state is the current document, _Documents[_curDoc].
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Publisher;
using System.IO;
using System.Windows.Forms;
using Microsoft.Office.Interop.OneNote;
using System.Threading;
using System.Diagnostics;
using System.Text.RegularExpressions;
using ICSharpCode.SharpZipLib.Zip;
using System.Reflection;
using Microsoft.Office.Interop.Excel;

namespace Fluency
{
    /// <summary>
    /// Contract through which find/replace and tip code works on the current document, its current
    /// segment and the source and target text boxes without depending on Form1 itself.
    /// </summary>
    public interface IDualDocSerchable
    {
        Document CurrentDoc { get; set; }
        int CurrentSegment { get; set; }
        void RebuildXmlCtrl();
        bool ShowTips { get; }
        void Sense();
        WSTRichTextBox WrtbTemp { get; set; }
        WSTRichTextBoxSpellCheck WrtbSCTarget { get; set; }
        string TargetSelectedText { get; }
        int TargetSelectionStart { get; }
        int TargetSelectionLength { get; }
        string SourceText { get; }
        string TargetText { get; }
        /// <summary>
        /// The bool chooses whether start and length refer to the source text or the target text.
        /// </summary>
        void FindNextText(int start, int length, bool forSource);
        void ClearFind(int start, int length, bool forSource);
        void ClearFindHighlight();
        /// <summary>
        /// The number of replacements made is returned through count, and inSelectionOnly limits
        /// the search to the current selection.
        /// </summary>
        void ReplaceAll(Regex search, string replaceWith, bool inSelectionOnly, out int count);
        void Replace(string replaceText, string findText, int start);
    }
    public partial class Form1 : Form, IDualDocSerchable
    {
        #region Office Import and Export
        #region Publisher
        /// <summary>
        /// Commits the edited segment, then writes all translations into a Publisher copy and asks
        /// where to save it; the Publisher instance it starts is always quit at the end.
        /// </summary>
        private void PreSavePublisher(string suggestedFilename)
        {
            // The returned list holds the indices of segments whose preview needs refreshing; a
            // count above one means the source text also occurs elsewhere, so a list of 3 is
            // reported as 2 repetitions.
            List<int> Repeats = _Documents[_curDoc].Segments.UpdateTranslation(WrtbSCTarget.Text, WrtbSCTarget.Rtf, rtbComments.Text, WrtbTargetPreview.Text, _Documents[_curDoc].Segments._sentenceCurr, _Documents[_curDoc].TarLocale);
            if (Repeats.Count > 1)
            {
                // When collaboration is checked the question is skipped and repetitions are always
                // updated.
                if (this.chkCollaborate.Checked || MessageBox.Show(Form.ActiveForm ?? this, "Fluency has found " + (Repeats.Count - 1) + " source segment repetitions in this document.\nWould you like to update the corresponding translations?", "Repetitions", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Copies the current translation into the other segments with the same source
                    // before each of their previews is refreshed.
                    _Documents[_curDoc].Segments.CheckOtherSentences(WrtbSCTarget.Rtf, _Documents[_curDoc].Segments._sentenceCurr, _Documents[_curDoc].TarLocale, WrtbSCTarget.Text, true);
                    for (int j = 0; j < Repeats.Count; j++) UpdateTargetPreview(Repeats[j]);
                }
                else
                {
                    // Declining the update still refreshes the current segment's preview.
                    UpdateTargetPreview(_Documents[_curDoc].Segments._sentenceCurr);
                }
            }
            else if (Repeats.Count > 0)
            {
                // A single index means only the current segment changed; an empty list refreshes
                // no preview.
                UpdateTargetPreview(_Documents[_curDoc].Segments._sentenceCurr);
            }
            UpdateTargetCount();
            Microsoft.Office.Interop.Publisher.ApplicationClass publisherApp = new Microsoft.Office.Interop.Publisher.ApplicationClass();
            Microsoft.Office.Interop.Publisher.Document doc = null;
            try
            {
                // The stored working copy is reused only if it still exists and lies under the
                // application directory; any other path makes the user pick the original again.
                if (File.Exists(_Documents[_curDoc].PublisherFile) && _Documents[_curDoc].PublisherFile.Contains(_appDirectory)) { doc = publisherApp.Open(_Documents[_curDoc].PublisherFile, false, false, PbSaveOptions.pbPromptToSaveChanges); }
                else
                {
                    MessageBox.Show(Form.ActiveForm ?? this, "Reference file deleted or missing.\n\nPlease identify original file.", "Missing file", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    var fols = new OpenFileDialog();
                    fols.Title = "Reload original";
                    fols.Filter = "Microsoft Publisher (*.pub)|*.pub";
                    var theResult = fols.ShowDialog(this);
                    // Cancelling or leaving the name empty leaves doc null, so nothing is inserted
                    // or saved but Publisher is still quit.
                    if (theResult != DialogResult.Cancel)
                    {
                        if (fols.FileName != "")
                        {
                            string fnew = fols.FileName;
                            // The chosen file is copied into the application directory as
                            // "<name>temp.pub", keeping the user's original untouched. For
                            // example, C:\x\Flyer.pub becomes <appDirectory>\Flyertemp.pub.
                            System.IO.File.Copy(fnew, Path.Combine(_appDirectory, Path.GetFileNameWithoutExtension(fnew) + "temp.pub"), true);
                            _Documents[_curDoc].PublisherFile = Path.Combine(_appDirectory, Path.GetFileNameWithoutExtension(fnew) + "temp.pub");
                            doc = publisherApp.Open(_Documents[_curDoc].PublisherFile, false, false, PbSaveOptions.pbPromptToSaveChanges);
                        }
                    }
                }
                if (doc != null)
                {
                    InsertPublisherText(doc);
                    SavePublisher(doc, suggestedFilename);
                }
            }
            catch
            {
                // Catches failures from opening, inserting and the save dialog; SaveAs errors are
                // handled inside SavePublisher and do not reach here.
                MessageBox.Show(Form.ActiveForm ?? this,"Publisher is not responding to the request to save your file.\n\nPlease contact support@company.example for support.","Publisher Error",MessageBoxButtons.OK,MessageBoxIcon.Hand);
            }
            // Runs after both success and a caught error, so no Publisher instance is left open by
            // this method.
            publisherApp.Quit();
        }
        /// <summary>
        /// Asks for a target path and saves doc there as a publication; on cancel the document is
        /// left open and the caller's Quit closes Publisher.
        /// </summary>
        private void SavePublisher(Microsoft.Office.Interop.Publisher.Document doc, string suggestedFilename)
        {
            System.Windows.Forms.SaveFileDialog HTMLSaveDialog = new System.Windows.Forms.SaveFileDialog();
            string HTMLFileName = "";
            // The default extension comes from the document while the filter only offers .pub.
            HTMLSaveDialog.DefaultExt = _Documents[_curDoc].DefaultFileFormat;
            HTMLSaveDialog.Filter = "Microsoft Publisher (*.pub)|*.pub";
            HTMLSaveDialog.Title = "Save Translation";
            HTMLSaveDialog.FileName = suggestedFilename;
            if (HTMLSaveDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                HTMLFileName = HTMLSaveDialog.FileName;
                try
                {
                    // The third argument false is passed as the add-to-recent-files flag, so the
                    // saved file is kept out of Publisher's recent list.
                    doc.SaveAs(HTMLFileName, PbFileFormat.pbFilePublication, false);
                    doc.Close();
                    // After SaveAs, the working copy is deleted only when it lies inside the
                    // application directory. A later save will therefore ask for the original again.
                    if (_Documents[_curDoc].PublisherFile.Contains(_appDirectory)) System.IO.File.Delete(_Documents[_curDoc].PublisherFile);
                    // The confirmation is shown only if the file is found on disk after saving.
                    if (File.Exists(HTMLFileName)) MessageBox.Show(Form.ActiveForm ?? this,"File saved.", "Saved", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                catch (Exception savepub)
                {
                    // The exception text is searched for Publisher's own "cannot save this"
                    // wording to tell a locked file apart from other failures.
                    if (savepub.ToString().Contains("cannot save this")) MessageBox.Show(Form.ActiveForm ?? this,"Fluency cannot save this file because it is open elsewhere.", "File Access Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    else MessageBox.Show(Form.ActiveForm ?? this,"Publisher did not respond to the request to save your file.\n\nPlease try closing Publisher and then try again.", "Publisher Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }
        /// <summary>
        /// Same commit and working-copy steps as PreSavePublisher, but the filled document is shown
        /// as a web page preview instead of being saved; here the file is reused if it exists
        /// anywhere, and there is no try/catch, so an interop error propagates to the caller.
        /// </summary>
        private void PreviewPublisher()
        {
            List<int> Repeats = _Documents[_curDoc].Segments.UpdateTranslation(WrtbSCTarget.Text, WrtbSCTarget.Rtf, rtbComments.Rtf, WrtbTargetPreview.Text, _Documents[_curDoc].Segments._sentenceCurr, _Documents[_curDoc].TarLocale);
            if (Repeats.Count > 1)
            {
                if (this.chkCollaborate.Checked || MessageBox.Show(Form.ActiveForm ?? this, "Fluency has found " + (Repeats.Count - 1) + " source segment repetitions in this document.\nWould you like to update the corresponding translations?", "Repetitions", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    _Documents[_curDoc].Segments.CheckOtherSentences(WrtbSCTarget.Rtf, _Documents[_curDoc].Segments._sentenceCurr, _Documents[_curDoc].TarLocale, WrtbSCTarget.Text, true);
                    for (int j = 0; j < Repeats.Count; j++) UpdateTargetPreview(Repeats[j]);
                }
                else
                {
                    UpdateTargetPreview(_Documents[_curDoc].Segments._sentenceCurr);
                }
            }
            else if (Repeats.Count > 0)
            {
                UpdateTargetPreview(_Documents[_curDoc].Segments._sentenceCurr);
            }
            UpdateTargetCount();
            Microsoft.Office.Interop.Publisher.ApplicationClass publisherPreview = new Microsoft.Office.Interop.Publisher.ApplicationClass();
            Microsoft.Office.Interop.Publisher.Document doc = null;
            if (File.Exists(_Documents[_curDoc].PublisherFile)) { doc = publisherPreview.Open(_Documents[_curDoc].PublisherFile, false, false, PbSaveOptions.pbPromptToSaveChanges); }
            else
            {
                MessageBox.Show(Form.ActiveForm ?? this,"Reference file deleted or missing.\n\nPlease identify original file.","Missing file",MessageBoxButtons.OK,MessageBoxIcon.Hand);
                var fols = new System.Windows.Forms.OpenFileDialog();
                fols.Title = "Reload original";
                fols.Filter = "Microsoft Publisher (*.pub)|*.pub";
                var theResult = fols.ShowDialog(this);
                if (theResult != DialogResult.Cancel)
                {
                    if (fols.FileName != "")
                    {
                        string fnew = fols.FileName;
                        System.IO.File.Copy(fnew, Path.Combine(_appDirectory, Path.GetFileNameWithoutExtension(fnew) + "temp.pub"));
                        _Documents[_curDoc].PublisherFile = Path.Combine(_appDirectory, Path.GetFileNameWithoutExtension(fnew) + "temp.pub");
                        doc = publisherPreview.Open(_Documents[_curDoc].PublisherFile, false, false, PbSaveOptions.pbPromptToSaveChanges);
                    }
                }   
            }
            if (doc != null)
            {
                InsertPublisherText(doc);
                // The preview is shown before Quit; the copy on disk is not changed because
                // nothing is saved.
                doc.WebPagePreview();
            }
            publisherPreview.Quit();
        }
        #endregion 
        #region OneNote
        /// <summary>
        /// Loads a OneNote notebook as one text block in WrtbTemp: each page's XML is preceded by a
        /// "&lt;PageID: id&gt;" line, then the whole string is turned into the editor's tagged
        /// form.
        /// </summary>
        private void OpenOneNote(String filename)
        {
            Microsoft.Office.Interop.OneNote.ApplicationClass onenote = new Microsoft.Office.Interop.OneNote.ApplicationClass();
            string pageList = "";
            string str = "";
            string notebookId = "";

            List<string> pages = new List<string>();
            int keeptrying = 0;
            // OneNote may report no pages right after opening, so the hierarchy is reopened up to
            // 10 times with a two-second wait, at most about 20 seconds; if every try finds
            // nothing, pages stays empty and an empty text is processed.
            while (pages.Count == 0 && keeptrying < 10)
            {
                onenote.OpenHierarchy(filename, String.Empty, out notebookId, CreateFileType.cftNone);
                System.Threading.Thread.Sleep(2000);

                // hsPages asks for the hierarchy down to page level so that page IDs appear in the
                // XML.
                onenote.GetHierarchy(notebookId, HierarchyScope.hsPages, out pageList);

                pages = GetOneNotePages(pageList);
                keeptrying++;
            }

            foreach (string pageID in pages)
            {
                // For a page with ID {X} this adds "<PageID: {X}>\n" followed by its XML;
                // SaveOneNote later splits on exactly this marker.
                str += "<PageID: " + pageID + ">\n";
                onenote.GetPageContent(pageID, out pageList, PageInfo.piBasic);
                str += pageList + "\n";
            }

            // GenericXMLString and then StoreHTML turn the raw XML into the text shown for
            // translation; the order matches what RebuildFromCodeTable reverses when saving.
            str = GenericXMLString(str);
            str = StoreHTML(str, true);
            WrtbTemp.Text = str;
        }
        /// <summary>
        /// Extracts page IDs by plain text search of the hierarchy XML, in document order.
        /// </summary>
        private List<string> GetOneNotePages(string xml)
        {
            List<string> pageIDs = new List<string>();

            int curr = 0;
            int pos = 0;

            while (curr > -1)
            {
                // The searched prefix is 14 characters long, hence the +14 that follows; for
                // <one:Page ID="{A}" name="x" the text between the quotes, {A}, is taken.
                curr = xml.IndexOf("<one:Page ID=\"", curr);
                if (curr > -1)
                {
                    curr = curr + 14;
                    // The ID is taken up to the next " name= after it, so the attribute order ID
                    // then name is assumed.
                    pos = xml.IndexOf("\" name=", curr);
                    pageIDs.Add(xml.Substring(curr, pos - curr));
                    // Searching resumes just past the found ID so each page is read once.
                    curr = pos + 1;
                }
            }

            return pageIDs;
        }
        /// <summary>
        /// Writes translated text to filename: the source notebook is copied there, opened in
        /// OneNote, and each page's content is replaced by the matching translated section.
        /// </summary>
        private void SaveOneNote(string filename, WSTRichTextBox docOut, Document saveDoc)
        {
            try
            {
                Microsoft.Office.Interop.OneNote.ApplicationClass onenote = new Microsoft.Office.Interop.OneNote.ApplicationClass();
                string pageList = "";
                string notebookId = "";

                List<string> pages = new List<string>();
                int keeptrying = 0;

                // If the source file is gone the user is asked to locate it; the chosen path is
                // stored on the current document entry, and cancelling ends the save with nothing
                // written.
                if (!File.Exists(saveDoc.GeneralFile))
                {
                    OpenFileDialog g = new OpenFileDialog();
                    g.Title = "Source File Required";
                    g.FileName = saveDoc.GeneralFile;
                    if (g.ShowDialog(this) == DialogResult.OK)
                    {
                        _Documents[_curDoc].GeneralFile = g.FileName;
                    }
                    else return;
                }
                // Overwrites filename with the source notebook, so the update works on a fresh
                // copy and the source is never edited.
                File.Copy(saveDoc.GeneralFile, filename, true);

                // Same retry loop as OpenOneNote, up to 10 opens with two-second waits, until page
                // IDs are found.
                while (pages.Count == 0 && keeptrying < 10)
                {
                    onenote.OpenHierarchy(filename, String.Empty, out notebookId, CreateFileType.cftNone);
                    System.Threading.Thread.Sleep(2000);

                    onenote.GetHierarchy(notebookId, HierarchyScope.hsPages, out pageList);

                    pages = GetOneNotePages(pageList);
                    keeptrying++;
                }
                // Removes line breaks next to '#', so "a\n#b#\nc" becomes "a#b#c", before the code
                // table rebuild.
                string translated = docOut.Text.Replace("\n#", "#").Replace("#\n", "#");
                translated = RebuildFromCodeTable(saveDoc, translated, true,true);
                // The lazy pattern matches each "<PageID: ...>" line, including its newline, as a
                // section marker.
                Regex pg = new Regex("<PageID: .*?>\\n");
                MatchCollection mc = pg.Matches(translated);
                // Sections and pages are paired by position; extra sections or extra pages are
                // skipped.
                for (int i = 0; i < mc.Count && i < pages.Count; i++)
                {
                    // The section ends where the next marker starts, or at the end of the text for
                    // the last one; positions come from IndexOf, so the first occurrence of each
                    // marker value is used.
                    int end = (i + 1) < mc.Count ? translated.IndexOf(mc[i + 1].Value) : translated.Length;
                    string currPage = translated.Substring(translated.IndexOf(mc[i].Value) + mc[i].Value.Length, end - (translated.IndexOf(mc[i].Value) + mc[i].Value.Length)).Trim();
                    string currOrigPage;
                    onenote.GetPageContent(pages[i], out currOrigPage, PageInfo.piBasic);

                    // Matches of this three-brace pattern are taken from the original page and the
                    // translated page, and the j-th one in the translation is swapped back to the
                    // j-th original value so those strings are copied from the page OneNote
                    // returns.
                    Regex ignoreRegex = new Regex("\\{[0-9A-Z\\-]{20,60}\\}\\{[A-Z0-9\\-]{1,4}\\}\\{[A-Z0-9\\-]{1,4}\\}");
                    MatchCollection mcIGN = ignoreRegex.Matches(currOrigPage);
                    MatchCollection mcIGN2 = ignoreRegex.Matches(currPage);
                    for (int j = 0; j < mcIGN.Count && j < mcIGN2.Count; j++)
                    {
                        currPage = currPage.Replace(mcIGN2[j].Value, mcIGN[j].Value);
                    }

                    Regex rg = new Regex("lastModifiedTime=\"(.*?)\"");
                    DateTime dt = System.Convert.ToDateTime(rg.Match(currPage).Groups[1].Value);
                    // DateTime.MinValue as the expected last-modified time tells OneNote not to
                    // check for a concurrent edit before replacing the page.
                    onenote.UpdatePageContent(currPage, DateTime.MinValue);
                }

            }
            catch (Exception send)
            {
                // As for Publisher, the "cannot save this" wording separates a locked file from
                // other OneNote failures; any exception in this method ends the save here.
                if (send.ToString().Contains("cannot save this")) MessageBox.Show(Form.ActiveForm ?? this,"Fluency cannot save this file because it is open elsewhere.", "File Access Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                else MessageBox.Show(Form.ActiveForm ?? this,"OneNote did not respond to the request to save your file.\n\nPlease try closing OneNote and then try again.", "OneNote Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        #endregion
        #endregion
        #region Other interface implementations
        /// <summary>
        /// Reads and replaces the entry at _curDoc in _Documents, so _curDoc must be a valid index.
        /// </summary>
        public Document CurrentDoc { get { return _Documents[_curDoc]; } set { _Documents[_curDoc] = value; } }
        /// <summary>
        /// Maps directly to the current document's _sentenceCurr, so setting it moves the segment
        /// cursor without refreshing any view.
        /// </summary>
        public int CurrentSegment { get { return CurrentDoc.Segments._sentenceCurr; } set { CurrentDoc.Segments._sentenceCurr = value; } }
        public bool ShowTips { get { return _showTips; } }
        #endregion

        #region Thread Invoked Variables
        /// <summary>
        /// A call from a non-UI thread is reported through SendErrorReport with the stack trace but
        /// not blocked, and the control is still returned.
        /// </summary>
        private WSTRichTextBox WrtbSource { get { if (wrtbSource.InvokeRequired) SendErrorReport("Item accessed from wrong thread!" + (new StackTrace()).ToString(), false); return wrtbSource; } set { wrtbSource = value; } }
        private WSTRichTextBox WrtbTargetPreview { get { if (wrtbTargetPreview.InvokeRequired) SendErrorReport("Item accessed from wrong thread!" + (new StackTrace()).ToString(), false); return wrtbTargetPreview; } set { wrtbTargetPreview = value; } }
        public WSTRichTextBoxSpellCheck WrtbSCTarget { get { if (wrtbSCTarget.InvokeRequired) SendErrorReport("Item accessed from wrong thread!" + (new StackTrace()).ToString(), false); return wrtbSCTarget; } set { wrtbSCTarget = value; } }
        #endregion
    }
}
