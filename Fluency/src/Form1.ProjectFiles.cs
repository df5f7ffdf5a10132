/*
 * Part of the main form that moves documents between files, the editing controls and the project.
 * ProjectFilesOpen reads .ftf files from the project folder into the _Documents list.
 * CreateProjectDocuments turns a source file into a segmented, saved project document, reading the
 * result of OpenSourceFile from _loadDoc and WrtbTemp. GetOOD unzips an archive and splits its
 * Content.xml into numbered code placeholders and text. Saving writes the segment being edited
 * back into _Documents[_curDoc], and SaveFormattedRTF puts segment notes on WrtbTargetPreview as
 * comments around a file save. The Asian gloss parser consumes the shared _segment string from the
 * front, and the background machine translation pass fills empty targets of the current document.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.IsolatedStorage;
using System.Xml;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Web;
using System.Runtime.Remoting;

using WSTextBox;
using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using NHunspell;
using FluencyApp;
using FluencyServer;
using tern.util;

namespace Fluency
{
  public partial class Form1: Form, IDualDocSerchable
  {
    #region Private Functions

    #region Import Helper Functions


    #region Form Re-construction


    /// <summary>
    /// Returns the RTF read from box on entry, before any of the edits below; the table of contents
    /// and number fields are written into box itself, so the edited content stays in box.
    /// </summary>
    private string InsertFieldsFromBookmarks(WSTRichTextBox box, Document doc)
    {
      var response = box.Rtf;

      #region Insert TOC
      // The table of contents is inserted only when TerPosBookmark finds the bookmark, and any
      // exception there is swallowed so the number fields below are still processed.
      if (box.TerPosBookmark("FL_TABLE_OF_CONTENTS", false))
      {
        try
        {
          box.TerInsertToc2(0, "FL", 1, 10, false);
          box.TerDeleteBookmark("FL_TABLE_OF_CONTENTS");
          box.TerRepaginate(false);
        }
        catch { }
      }
      #endregion
      #region Insert Page Numbers
      {
        int pn = 0;
        // Each pass handles one PAGE_NUM_MARKER; the loop stops only when Find no longer returns a
        // positive position, so TerDeleteBlock has to take the found marker out of the text before
        // the field replaces it.
        while (box.Find(PAGE_NUM_MARKER) > 0)
        {
          box.TerDeleteBlock(false);
          // A negative HeaderIntList value is written as "0" instead of the number.
          if (doc.HeaderIntList[pn] > -1)
            box.TerInsertDynamicField(1, doc.HeaderIntList[pn] + "", null, false);
          else
            box.TerInsertDynamicField(1, "0", null, false);
        }
      }
      #endregion
      #region Insert Slide Numbers
      {
        int pn = 0;
        // Same pattern for PAGE_COUNT_MARKER, filled from PPTIndentLevel; here a negative value
        // yields an empty field rather than "0".
        while (box.Find(PAGE_COUNT_MARKER) > 0)
        {
          box.TerDeleteBlock(false);
          if (doc.PPTIndentLevel[pn] > -1)
            box.TerInsertDynamicField(5, doc.PPTIndentLevel[pn] + "", null, false);
          else
            box.TerInsertDynamicField(5, "", null, false);
        }
      }
      #endregion

      return response;
    }
    #endregion
    #region AddComments/RemoveComments/Save

    /// <summary>
    /// Copies segment notes onto the target preview: each notes RTF is loaded into a scratch
    /// RichTextBox for its plain text, and the range TargetPreviewStart to TargetPreviewStart +
    /// TargetTextLength gets that text as a comment under USERNAME.
    /// </summary>
    private void InsertComments()
    {
      #region Comments
      #region Complete
      RichTextBox rtb = new RichTextBox();
      for(int i = 0; i< _Documents[_curDoc].Segments.Count; i++) 
      {
        //Add Comments if any
        try
        {
          // An exception for one segment is swallowed, so a bad notes string or range skips only
          // that segment.
          rtb.Rtf = _Documents[_curDoc].Segments[i].notes;
          // Notes holding only "*CMT*", the marker PerformBiMT writes for machine-filled targets,
          // count as empty and add no comment.
          if (rtb.Text.Trim() == "*CMT*") rtb.Text = "";
          if (rtb.Text.Trim() != "")
          {
            WrtbTargetPreview.SelectTerText(_Documents[_curDoc].Segments[i].TargetPreviewStart, -1, _Documents[_curDoc].Segments[i].TargetPreviewStart + _Documents[_curDoc].Segments[i].TargetTextLength, -1, false);
            WrtbTargetPreview.TerApplyComment(false, USERNAME, "", rtb.Text, false);
          }
        }
        catch { }
      }
      #endregion
      #endregion
    }

    /// <summary>
    /// Calls TerEditComment with empty strings for comment number 1, 2, 3 and so on; there is no
    /// other bound, so the loop ends only at the first call that returns false.
    /// </summary>
    private void RemoveComments()
    {
      #region Comments Removed
      bool foundComment = true;
      int k = 1;
      while (foundComment)
      {
        foundComment = WrtbTargetPreview.TerEditComment(false, k, USERNAME, "", "", false);
        k++;
      }
      #endregion
    }

    /// <summary>
    /// Comments go onto WrtbTargetPreview, docOut is written, then the comments are removed so the
    /// live preview is as before; they are applied to WrtbTargetPreview whatever docOut is.
    /// </summary>
    private void SaveFormattedRTF(string filename, WSTRichTextBox docOut)
    {
      InsertComments();
      docOut.SaveFile(filename);
      RemoveComments();
    }

    #endregion
    #region Project Opening Functions

    /// <summary>
    /// Helper function for OpenDocument and OpenDocumentList.
    /// Opens the documents specified in 'files'. 
    /// Prevents multiple instances of same document from being opened.
    /// </summary>
    /// <param name="files">Document file paths</param>
    private void ProjectFilesOpen(List<string> files)
    {
      // Nothing is opened when AccountCurrent returns false.
      if (!AccountCurrent()) return;
      Document doc;
      string fullpath = "";

      for (int i = 0; i < files.Count; i++)
      {
        // Only the file name of each path is kept and joined to ProjectPath, so a path ending in
        // a.ftf is always opened as a.ftf inside the project folder.
        fullpath = Path.Combine(_Project.ProjectPath, Path.GetFileName(files[i]));
        // OpenDocuments holds the full paths already open, so a file listed twice, or already
        // open, is skipped.
        if (!_Project.OpenDocuments.Contains(fullpath))
        {
          #region New document
          doc = new Document();
          try
          {
            // LoadFTF returns null or the document and may hand back another path through its out
            // parameter; that path becomes both FullPath and the OpenDocuments entry.
            doc = doc.LoadFTF(fullpath, out fullpath);
            if (doc != null)
            {
              doc.FullPath = fullpath;
              _Project.OpenDocuments.Add(fullpath);

              #region Interface refresh code

              // Slot 0 with no segments is treated as an empty placeholder and replaced in place;
              // other documents are appended.
              if (_Documents[0].Segments.Count < 1)
              {
                _Documents[0] = doc;
                // SwitchDocument shows only another slot, so the current one is shown here.
                if (_curDoc == 0) ShowCurrentDocument();
              }
              else
              {
                _Documents.Add(doc);
              }

              // Only the first file in the list is switched to, and if it was already open nothing
              // is switched.
              if (i == 0) SwitchDocument(Path.GetFileName(fullpath));
              #endregion
            }
          }
          catch
          {
            MessageBox.Show(Form.ActiveForm ?? this, "Fluency was unable to open " + Path.GetFileName(fullpath).ToString());
          }
          // This runs even when loading fails, unless LoadFTF returned null; doc may then be a
          // blank Document.
          if (doc != null) AddToDocumentList(doc.FullPath, false);
          #endregion
        }
      }
    }
    /// <summary>
    /// Opens a document.
    /// </summary>
    /// <param name="fileName">Document file path</param>
    public void ProjectFileOpen(string fileName)
    {
      // Wraps one path in a list so a single open gets the same duplicate check and project-folder
      // lookup.
      List<string> files = new List<string>();
      files.Add(fileName);
      ProjectFilesOpen(files);
    }
    #endregion
    #region Project Saving Functions
    /// <summary>
    /// Writes the segment at _sentenceCurr back from WrtbSCTarget, rtbComments and
    /// WrtbTargetPreview, then redraws its preview and, if chosen, those of its repetitions; a
    /// document with no segments is left untouched.
    /// </summary>
    private void SaveCurrentProject()
    {
      List<int> indexArray = null;

      if (_Documents[_curDoc].Segments.Count > 0)
      {

        if (!WrtbSCTarget.IsTextEmpty)
        {
          // targetCount is the editor's word count in the target language, or 0 for an empty
          // editor; both branches then make the same UpdateTranslation call.
          _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].targetCount = Words.WordCountSpecific(LanguageConversion.GetLanguageFromLocale(_Documents[_curDoc].TarLocale), WrtbSCTarget.Text);

          indexArray = _Documents[_curDoc].Segments.UpdateTranslation(WrtbSCTarget.Text, WrtbSCTarget.Rtf, rtbComments.Rtf, WrtbTargetPreview.Text, _Documents[_curDoc].Segments._sentenceCurr, _Documents[_curDoc].TarLocale);
        }
        else
        {
          _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].targetCount = 0;
          indexArray = _Documents[_curDoc].Segments.UpdateTranslation(WrtbSCTarget.Text, WrtbSCTarget.Rtf, rtbComments.Rtf, WrtbTargetPreview.Text, _Documents[_curDoc].Segments._sentenceCurr, _Documents[_curDoc].TarLocale);
        }

        #region Update all
        // UpdateTranslation returns a list of segment indexes, and the prompt reports Count - 1
        // repetitions, one entry being the current segment: three indexes report 2.
        if (indexArray.Count > 1)
        {
          // With chkCollaborate checked the question is skipped and repetitions are always
          // updated; CheckOtherSentences gets the new target before every listed index's preview
          // is redrawn.
          if (chkCollaborate.Checked || MessageBox.Show(Form.ActiveForm ?? this, "Fluency has found " + (indexArray.Count - 1) + " source segment repetitions in this document.\nWould you like to update the corresponding translations?", "Repetitions", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
          {
            _Documents[_curDoc].Segments.CheckOtherSentences(WrtbSCTarget.Rtf, _Documents[_curDoc].Segments._sentenceCurr, _Documents[_curDoc].TarLocale, WrtbSCTarget.Text, true);
            for (int pos = 0; pos < indexArray.Count; pos++)
              UpdateTargetPreview(indexArray[pos]);
          }
          else
          {
            UpdateTargetPreview(_Documents[_curDoc].Segments._sentenceCurr);
          }
        }
        else if (indexArray.Count > 0)
        {
          // A single index redraws only the current segment; an empty list redraws nothing.
          UpdateTargetPreview(_Documents[_curDoc].Segments._sentenceCurr);
        }
        #endregion

        // Stored after the redraws so PreviewRTF includes them.
        _Documents[_curDoc].PreviewRTF = WrtbTargetPreview.Rtf;
      }
    }


    #endregion
    #region CreateProjectDocuments

    /// <summary>
    /// Loads a source file, names its .ftf, captures the formatted source, applies settings from
    /// the dialog or the arguments, segments the text and saves it in the project folder. On an
    /// exception a message is shown and projectDoc is returned as it stands, possibly a blank
    /// Document.
    /// </summary>
    public Document CreateProjectDocuments(string filePath, bool haveDocSettings, string sourceLang, string targetLang, string srcLocale, string tarLocale, string domain, string client, string proFilter, string locFilter, string domFilter, string cliFilter, string targetFont, bool docDialog)
    {
      Document projectDoc = new Document();
      try
      {
        #region Initialization
        // The loaded document is read from _loadDoc, which is then cleared, and its formatted text
        // from WrtbTemp below.
        OpenSourceFile(false, filePath);
        projectDoc = _loadDoc;
        projectDoc.GeneralFile = filePath;
        _loadDoc = null;

        string fname = "";
        #region Filename
        // For report.docx with both language names given and _useLanguageExtension on, the name is
        // report_ followed by both language codes and .ftf; otherwise it is report.ftf.
        if (sourceLang != "" && targetLang != "")
        {
          if (_useLanguageExtension)
          {
            fname = Path.GetFileNameWithoutExtension(filePath) + "_" + LanguageConversion.GetLanguageCode(sourceLang) + LanguageConversion.GetLanguageCode(targetLang) + ".ftf";
          }
          else
          {
            fname = Path.GetFileNameWithoutExtension(filePath) + ".ftf";
          }
        }
        else
          fname = Path.GetFileNameWithoutExtension(filePath) + ".ftf";
        #endregion
        projectDoc.CurrentFilename = fname;
        projectDoc.FullPath = Path.Combine(_Project.ProjectPath, projectDoc.CurrentFilename);
        #endregion
        #region Formatting
        // WrtbTemp is reloaded from its own RTF, repaginated and has its dynamic fields updated,
        // so SrcRtf and SrcText reflect refreshed fields.
        string rtf = WrtbTemp.Rtf;
        WrtbTemp.Rtf = rtf;
        WrtbTemp.TerRepaginate(false);
        WrtbTemp.TerUpdateDynField(false);
        projectDoc.SrcRtf = WrtbTemp.Rtf;

        projectDoc.SrcText = WrtbTemp.Text;
        // WrtbTemp is disposed and nulled here, so nothing later in this method may use it until a
        // later load sets it again.
        WrtbTemp.Dispose();
        WrtbTemp = null;


        MemoryCleanup();
        #endregion
        // A whitespace-only source skips settings, segmenting and saving, and the unsegmented
        // document is returned.
        if (projectDoc.SrcText.Trim() != "")
        {
          #region DocumentSettings
          // Without preset settings the document is appended and made current so DocumentSettings,
          // given this form, works on _Documents[_curDoc]; whatever sits in that slot after the
          // dialog is taken, then removed, and the old _curDoc restored.
          if (!haveDocSettings)
          {
            _Documents.Add(projectDoc);

            int oldCurDoc = _curDoc;
            _curDoc = _Documents.Count - 1;

            // Language detection runs before the dialog only when no language pair is set.
            if (projectDoc.LanguagePair == "")
              DetectTextLanguage(projectDoc.SrcText);

            DocumentSettings dSettings = new DocumentSettings(this, true, _enterpriseSettings, _fsRes, domain, client);
            dSettings.ShowDialog(this);

            projectDoc = _Documents[_curDoc];

            _Documents.RemoveAt(_curDoc);
            _curDoc = oldCurDoc;
          }
          else
          {

            #region augment projDoc
            // The argument languages apply only when no pair or the "Select a language"
            // placeholder is set; "source -> target" goes to the abbreviated form and back to a
            // full pair, and each locale joins a language code and country code with a hyphen.
            if (projectDoc.LanguagePair == "" || projectDoc.LanguagePair == "Select a language")
            {
              string lPair = sourceLang + " -> " + targetLang;
              lPair = LanguageConversion.GetAbbreviatedFromFullPair(lPair);
              lPair = LanguageConversion.GetFullPair(lPair);
              projectDoc.LanguagePair = lPair;
              projectDoc.SrcLocale = LanguageConversion.GetLanguageCode(sourceLang) + "-" + LanguageConversion.GetCountryCode(srcLocale);
              projectDoc.TarLocale = LanguageConversion.GetLanguageCode(targetLang) + "-" + LanguageConversion.GetCountryCode(tarLocale);
            }
            // These fields are overwritten from the arguments whether or not a pair was already
            // set.
            projectDoc.Domain = domain;
            projectDoc.Client = client;
            projectDoc.DomainFilter = domFilter;
            projectDoc.LocaleFilter = locFilter;
            projectDoc.ProjectFilter = proFilter;
            projectDoc.ClientFilter = cliFilter;
            projectDoc.TargetFont = targetFont;
            projectDoc.IsDialog = docDialog;
            #endregion
          }
          #endregion
          #region Default Code
          projectDoc.Project = _Project.ProjectName;

          // Segmenting runs only when loading produced no segments: dialogs via ParseDialog, other
          // text via ParseEndOfSentences over 0 to SrcText.Length.
          if (projectDoc.Segments.Count == 0)
          {
            #region If dialog
            if (projectDoc.IsDialog)
              projectDoc = ParseDialog(projectDoc);

            #endregion
            else
              projectDoc = ParseEndOfSentences(projectDoc, true, 0, projectDoc.SrcText.Length);
          }
          // The source word count uses the source language of the final pair; the document is then
          // saved to FullPath.
          projectDoc.SourceCount = Words.WordCountSpecific(LanguageConversion.GetSourceFromFullPair(projectDoc.LanguagePair), projectDoc.SrcText);
          SaveDocument(projectDoc, projectDoc.FullPath, false);
          #endregion
        }
      }
      catch (Exception exc)
      {
        // Out-of-memory gets its own message; every other exception gets a generic one.
        if (exc is System.OutOfMemoryException)
          MessageBox.Show(Form.ActiveForm ?? this, "Your system does not have enough memory to open this file.", "Insufficient Memory", MessageBoxButtons.OK, MessageBoxIcon.Error);
        else
          MessageBox.Show(Form.ActiveForm ?? this, "An unknown error ocurred while trying to open this file.", "File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }

      return projectDoc;
    }

    #endregion
    #region Project Statistics
    #region Update Project Stats
    /// <summary>
    /// Updates the internal counters for the current Project.
    /// Should be ran each time a Document in the sendSaveTranslation event.
    /// </summary>
    /// <param name="document">Document being saved.</param>
    public void UpdateProjectStats(Document document, ref Project curProj)
    {
      // Collects the document's numbers, with GetTranslationSpeed as wph, for the overload below,
      // which files them under CurrentFilename.
      UpdateProjectStats(document.CurrentFilename, document.SourceCount, document.TargetCount, document.Segments.Count, document.Segments.Untranslated, GetTranslationSpeed(document), ref curProj);
    }

    /// <summary>
    /// Updates or inserts the ProjectStats entry whose documentName equals docname: Stats is
    /// created when null, the first match is overwritten and the search stops, and a new entry is
    /// appended only if none matches. Only the name is compared, so two documents with the same
    /// file name share one entry.
    /// </summary>
    public void UpdateProjectStats(string docname, int sourceCount, int targetCount, int segments, int untranslated, int wph, ref Project curProj)
    {
      bool foundDoc = false;
      if (curProj.Stats == null) curProj.Stats = new List<ProjectStats>();
      for (int i = 0; i < curProj.Stats.Count; i++)
      {
        if (curProj.Stats[i].documentName == docname)
        {
          curProj.Stats[i].sourcewords = sourceCount;
          curProj.Stats[i].targetwords = targetCount;
          curProj.Stats[i].totalsegments = segments;
          curProj.Stats[i].untranslatedsegments = untranslated;
          curProj.Stats[i].wph = wph;
          foundDoc = true;
          break;
        }
      }
      if (!foundDoc)
      {
        ProjectStats ss = new ProjectStats();
        ss.documentName = docname;
        ss.sourcewords = sourceCount;
        ss.targetwords = targetCount;
        ss.totalsegments = segments;
        ss.untranslatedsegments = untranslated;
        ss.wph = wph;
        curProj.Stats.Add(ss);
      }
    }

    #endregion
    #endregion
    #region Project Utilities

    /// <summary>
    /// Add currently open Document to Project if it not already in the Project.
    /// </summary>
    private void AddToProjectDocumentList()
    {
      // Any exception while checking, moving or saving is swallowed without a message.
      try
      {
        if (_Project.DocumentList == null) _Project.DocumentList = new List<StringPair>();
        bool found = false;
        foreach (StringPair ss in _Project.DocumentList)
        {
          // A document counts as listed when its FullPath equals a stored path or ProjectPath
          // joined with that path's file name, so an entry elsewhere naming the same file still
          // matches.
          if (_Documents[_curDoc].FullPath == ss.First || _Documents[_curDoc].FullPath == Path.Combine(_Project.ProjectPath, Path.GetFileName(ss.First)))
            found = true;
        }
        if (!found)
        {
          string captionAddToCurProj = "Add to current project?";
          string messageAddToCurProj = "Would you like to add this File to your Project?";
          MessageBoxButtons buttonsAddToCurProj = MessageBoxButtons.YesNo;
          DialogResult resultAddToCurProj = MessageBox.Show(Form.ActiveForm ?? this, messageAddToCurProj, captionAddToCurProj, buttonsAddToCurProj);

          if (resultAddToCurProj == DialogResult.Yes)
          {
            // On Yes the document is first moved into the project folder when ProjectPath is set,
            // so the stored pair is its path and file name after the move.
            if (_Project.ProjectPath != null && _Project.ProjectPath != "")
              _Documents[_curDoc] = MoveDocument(_Documents[_curDoc], _Project.ProjectPath);
            StringPair ss = new StringPair(_Documents[_curDoc].FullPath, _Documents[_curDoc].CurrentFilename);
            _Project.DocumentList.Add(ss);
            _Documents[_curDoc].Project = _Project.ProjectName;
            SaveProject();
          }
        }
      }
      catch { }
    }
    #endregion
    #region Translation Functions

    /// <summary>
    /// ZhJpEn translation driver.
    /// </summary>
    private bool ZhJpEnTran(string dict)
    {
      // declare variables ---------------------
      string resultPair = "";
      // The current segment's Source is copied into the shared _segment field, which AsianAlpha,
      // AsianParser and CaptureParse consume from the front; the loop stops only once _segment is
      // empty, so each pass depends on those calls removing what they matched.
      int stringSize;
      int index = 0;
      int resLength = 0;
      bool isDone = false;

      // get data for next iteration -----------   
      _segment = _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Source;
      resLength = _segment.Length;

      if (resLength < 1) isDone = true;

      while (!isDone)
      {
        #region capture alphanumeric
        // Leading alphanumeric characters are handed on as one unit before dictionary lookup;
        // _segment is not empty here, as the loop only continues while it has characters.
        AsianAlpha(_segment);
        #endregion
        resultPair = "";

        #region perform text search
        // Up to 9 characters, a fuzzy probe on the first 3 runs only when more than 5 remain; a
        // hit lets AsianParser start at the full remainder, otherwise at 3. So 7 characters with a
        // hit start at 7, while 4 characters always start at 3.
        if (_segment.Length < 10) // if _segment.Length less then 10 use _segment.Length
        {
          stringSize = _segment.Length;
          if (stringSize > 5)
          {
            if (_usePersonalTerminology && _terminologyTable != null && _terminologyTable.Rows.Count > 0)
              resultPair = FuzzyTerminologyMatch(_segment.Substring(0, 3));
            if (resultPair == "")
              resultPair = FuzzyMatch("Gloss", dict, "Term", _segment.Substring(0, 3));
          }

          if (resultPair != "")
            stringSize = AsianParser(stringSize, dict);
          else
            stringSize = AsianParser(3, dict);
        }
        else // if _segment.Length greater then 10 use 10
        {
          // From 10 characters on, the same 3-character probe chooses a first try of 10 or 3;
          // personal terminology is probed first when enabled and loaded, and the dict dictionary
          // only if it finds nothing.
          if (_usePersonalTerminology && _terminologyTable != null && _terminologyTable.Rows.Count > 0)
            resultPair = FuzzyTerminologyMatch(_segment.Substring(0, 3));
          if (resultPair == "")
            resultPair = FuzzyMatch("Gloss", dict, "Term", _segment.Substring(0, 3));

          if (resultPair != "")
            stringSize = AsianParser(10, dict);
          else
            stringSize = AsianParser(3, dict);
        }

        #endregion

        index += stringSize;

        // see if anything is left -----------
        if (_segment.Length == 0)
        {
          isDone = true;
        }

      }
      // isDone is true whenever the loop is left, including for an empty source, so the return
      // value is always true.
      return isDone;
    }
    #region Asian Translation
    /// <summary>
    /// Capture alphanumeric entities and process them as a whole.
    /// </summary>
    /// <param name="text">The string being processed.</param>
    private void AsianAlpha(string text)
    {
      // Collects the longest run of leading characters that each match _alphaNum and passes it to
      // CaptureParse as both result and source, with its length; text must not be empty, since its
      // first character is read unconditionally.
      string str = "";
      int strLength = 0;
      if (_alphaNum.IsMatch(text.Substring(0, 1)))
      {
        while (strLength < text.Length && _alphaNum.IsMatch(text[strLength].ToString()))
        {
          str += text[strLength];
          strLength++;
        }
      }
      if (str != "")
        CaptureParse(str, str, strLength);
    }

    /// <summary>
    /// Driver for Asian gloss lookups.
    /// </summary>
    /// <param name="length">Length of the search string.</param>
    /// <param name="dict">Dictionary to search.</param>
    private int AsianParser(int length, string dict)
    {
      // Longest-match lookup at the front of _segment: starting at length characters, cut to the
      // remainder, each miss drops one character from the end. A hit goes to CaptureParse and its
      // length is returned, so length 4 with a first hit at 2 returns 2. An unmatched single
      // character gets empty gloss and parse marks, is removed from _segment, and 1 is returned;
      // an empty _segment returns 0.
      string glossString = "";
      string resultPair = "";
      bool found = false;
      
      if(_segment.Length < length)
        length = _segment.Length;
      glossString = _segment.Substring(0, length);

      if (glossString.Length > 0)
      {

        while (!found)
        {
          #region MT - Exact Match
          // exact match search ------------------------
          if (_usePersonalTerminology && _terminologyTable != null && _terminologyTable.Rows.Count > 0)
          {
            resultPair = ExactTerminologyMatch(glossString);
          }
          if (resultPair == "")
          {
            resultPair = ExactMatch("Gloss", dict, "Term", glossString);
          }
          #endregion

          if (resultPair != "")
          {
            CaptureParse(resultPair, glossString, length); // commit result
            found = true; // exit loop
          }
          else
          {
            // shorten string and try again -----------
            if (length == 1) // nothing left -> catch all
            {
              found = true;
              _Documents[_curDoc].Segments.UpdateGlossMarks("", glossString.Substring(0, 1));
              _Documents[_curDoc].Segments.UpdateParseMarks("", glossString.Substring(0, 1));
              _Documents[_curDoc].Segments.UpdateSourceMarks(length, true);

              if (_segment.Length > 0)
                _segment = _segment.Remove(0, 1); // clear first line
            }
            else // shorten segment
            {
              length--;
              glossString = glossString.Substring(0, length);
            }
          }
        }
      }
      return length;
    }
    #endregion
    #endregion
    #region Translation Help
    #region Automatic BiMT
    /// <summary>
    /// Performs automatic machine translation on all segments in document
    /// in Background Worker until System runs out of memory.
    /// </summary>
    private void BiMTTran()
    {
      // Reset first so the completion handler sees only this pass's result.
      _biMTFound = false;
      #region Perform biMT
      // Runs only with internet allowed and MT on; each disabled setting gets its own message, the
      // internet check first.
      if (!_disableInternet && _useMT)
      {
        // CancelAsync only asks the running pass to stop, and IsBusy stays true until that pass
        // completes, so with a pass running this call typically only requests cancellation and
        // starts nothing.
        if (biMTBackgroundWorker.IsBusy)
          biMTBackgroundWorker.CancelAsync();

        if (!biMTBackgroundWorker.IsBusy)
        {
          try
          {
            // A pass needs segments and non-empty source text; the status window is shown first
            // because the progress and completion handlers update and close it.
            if (_Documents[_curDoc].Segments != null && _Documents[_curDoc].SrcText != "" && _Documents[_curDoc].Segments.Count > 0)
            {
              _mtStatus = new MTStatus(this, "Machine Translation Comparison", "Fluency is comparing the translations from Bing and Google\nand keeping the matches.");
              _mtStatus.Show(this);
              biMTBackgroundWorker.RunWorkerAsync();
            }
            else
              MessageBox.Show(Form.ActiveForm ?? this, "Please open a document first");
          }
          catch { }
        }
      }
      else if (_disableInternet)
        MessageBox.Show(Form.ActiveForm ?? this, "All internet connections are disabled in Preferences.", "No Internet", MessageBoxButtons.OK, MessageBoxIcon.Information);
      else if (!_useMT)
        MessageBox.Show(Form.ActiveForm ?? this, "Machine Translation is disabled in Tools > Preferences.", "No Machine Translation", MessageBoxButtons.OK, MessageBoxIcon.Information);

      #endregion
    }

    /// <summary>
    /// Performs biMT on all segments in document.
    /// </summary>
    private void biMTBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
    {
      // Runs on the worker thread; the worker is passed on so PerformBiMT can report progress and
      // check for cancellation.
      BackgroundWorker worker = sender as BackgroundWorker;
      PerformBiMT(worker, e);
    }
    private void biMTBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
      // Only the percentage is forwarded; the user state sent with it is not read.
      _mtStatus.UpdateProgress(e.ProgressPercentage);
    }
    private void biMTBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      try
      {
        // On error its message is shown; when cancelled, the current segment's stored target is
        // reloaded only into a blank editor, and e.Result is not read, as it throws after
        // cancellation; otherwise the segment index PerformBiMT stored in e.Result is reloaded.
        if (e.Error != null)
        {
          MessageBox.Show(Form.ActiveForm ?? this, e.Error.Message);
        }
        else if (e.Cancelled)
        {
          if (WrtbSCTarget.Text.Trim() == "")
            WrtbSCTarget.Rtf = _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Target;
        }
        else
        {
          // retrieve translation for currently open segment from BiMT pass
          WrtbSCTarget.Rtf = _Documents[_curDoc].Segments[(int)e.Result].Target;
        }
        // The preview is rebuilt from the source only with no render running, a non-empty
        // generated target, at least one agreed translation and the preview initialisation worker
        // idle.
        if (!_renderingPreview)
        {
          if (_Documents[_curDoc].TargetGenerated && WrtbTargetPreview.Text.Trim() != "" && _biMTFound && !initializeTranPreviewbackgroundWorker.IsBusy)
          {
            TranslationFormatInitFromSource();
            UpdateTargetCount();
          }
        }
        _mtStatus.Close();
        _mtStatus.Dispose();
      }
      catch { }
    }
    /// <summary>
    /// Fills each segment with an empty target from two MT calls on its trimmed source, keeping
    /// agreed results unless _useStandardMT allows a fallback, and reports progress after every
    /// segment.
    /// </summary>
    private void PerformBiMT(BackgroundWorker mtWorker, DoWorkEventArgs e)
    {
      #region Performs biMT on all segments in document using the BackgroundWorker
      #region Declarations
      string trans = "";
      int ctr = 0;
      int found = 0;
      int percent = 0;
      // The segment current at the start is returned through e.Result for the completion handler
      // to reload.
      int currPos = _Documents[_curDoc].Segments._sentenceCurr;
      bool mark = false;

      RichTextBox rtb = new RichTextBox();
      WSTRichTextBox wRTB = new WSTRichTextBox();
      WSTRichTextBox wRTBcmt = new WSTRichTextBox();
      wRTBcmt.Visible = false;
      wRTB.Visible = false;
      #endregion
      try
      {
        #region Actual biMT
        // A failure deriving these lower-case codes goes to the outer catch and is reported as an
        // unsupported pair.
        string source = LanguageConversion.GetLanguageCodeFromLocale(_Documents[_curDoc].SrcLocale).ToLower();
        string target = LanguageConversion.GetLanguageCodeFromLocale(_Documents[_curDoc].TarLocale).ToLower();

        #region Using Translator

        // Cancellation is checked once per segment, so a stop takes effect after the segment in
        // progress.
        while (ctr < _Documents[_curDoc].Segments.Count && !mtWorker.CancellationPending)
        {
          trans = "";
          mark = false;
          try
          {
            if (_Documents[_curDoc].Segments[ctr].Target.Trim() == "")
            {
              #region Machine Translate

              string transFromBing = MT.TranslateText(source, target, _Documents[_curDoc].Segments[ctr].Source.Trim(), 4, true, _enterpriseSettings);
              // The second call gets "zh" replaced by "zh-CHS" in both codes, the first uses them
              // unchanged; both results are HTML-decoded before comparing.
              string transFromGoogle = MT.TranslateText(source.Replace("zh", "zh-CHS"), target.Replace("zh", "zh-CHS"), _Documents[_curDoc].Segments[ctr].Source.Trim(), 1, true, _enterpriseSettings);

              transFromBing = HttpUtility.HtmlDecode(transFromBing);
              transFromGoogle = HttpUtility.HtmlDecode(transFromGoogle);

              #endregion
              #region Results Check
              // Identical results are kept; if one contains the other, the contained one is kept,
              // so "Hello world" and "Hello world!" keep "Hello world"; otherwise, only with
              // _useStandardMT, the first result is kept and the segment marked unfinished, and
              // without it the segment stays empty.
              if (transFromBing == transFromGoogle)
                trans = transFromBing;
              else if (transFromBing.Contains(transFromGoogle))
                trans = transFromGoogle;
              else if (transFromGoogle.Contains(transFromBing))
                trans = transFromBing;
              else if (_useStandardMT)
              {
                trans = transFromBing;
                mark = true;
              }
              #endregion
              if (trans != null && trans != "")
              {
                #region Perform
                // The text passes through hidden wRTB to get its Data form for Target, and Data is
                // cleared so the next segment starts from an empty box.
                wRTB.InsertTerText(trans, false);
                _Documents[_curDoc].Segments[ctr].Target = wRTB.Data;

                // Notes become "*CMT*", which InsertComments skips; the word count uses the plain
                // text of that Data in the target language.
                wRTBcmt.Text = "*CMT*";
                _Documents[_curDoc].Segments[ctr].notes = wRTBcmt.Rtf;

                rtb.Rtf = wRTB.Data;
                _Documents[_curDoc].Segments[ctr].targetCount = Words.WordCountSpecific(LanguageConversion.GetLanguageFromCode(target), rtb.Text);

                if (mark)
                  _Documents[_curDoc].Segments[ctr].Unfinished = true;
                wRTB.Data = "";

                // found counts only agreed translations; fallback results are filled in but marked
                // Unfinished and not counted.
                if (!mark)
                  found++;
                #endregion
              }
            }
          }
          catch
          {
            // Any exception for a segment shows a message and ends the loop, leaving later
            // segments untouched.
            MessageBox.Show(Form.ActiveForm ?? this, "An error occured with the Machine Translation services.", "Unknown MT Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            break;
          }
          ctr++;
          // Integer percentage of segments processed: after 3 of 8 segments, 100 * 3 / 8 gives 37.
          percent = ctr - 1;
          if (percent < 0) percent = 0;
          mtWorker.ReportProgress(100 * ctr / _Documents[_curDoc].Segments.Count, percent);


        }

        // _biMTFound tells the completion handler whether to rebuild the preview.
        if (found > 0)
          _biMTFound = true;
        #endregion
        UpdateUnfinishedStats();
        if (mark)
          MessageBox.Show(Form.ActiveForm ?? this, found + " exact matches were found.\nAll other results have been marked as unfinished.", "Report", MessageBoxButtons.OK, MessageBoxIcon.Information);
        else
          MessageBox.Show(Form.ActiveForm ?? this, found + " exact matches were found.\nThe resulting translations have been automatically\npopulated amd marked with CMT in the notes.", "Report", MessageBoxButtons.OK, MessageBoxIcon.Information);

        #endregion
      }
      catch
      {
        #region Unsupported language pair
        MessageBox.Show(Form.ActiveForm ?? this, "Your currently selected language pair is not supported.", "Language Pair not Supported", MessageBoxButtons.OK, MessageBoxIcon.Information);
        #endregion
      }

      // e.Cancel marks the run cancelled for RunWorkerCompleted; e.Result is set in every case.
      if (mtWorker.CancellationPending)
      {
        e.Cancel = true;
      }
      e.Result = currPos;
      #endregion
    }

    /// <summary>
    /// Only requests a stop; PerformBiMT sees it at its next per-segment check.
    /// </summary>
    public void CancelBiMT()
    {
      biMTBackgroundWorker.CancelAsync();
    }
    #endregion
    #region OOD files
    #region Loading of OOD filetype

    /// <summary>
    /// Unzips the archive into the OOD work folder, reads Content.xml, stores markup runs through
    /// AddCodeRow as #0#, #1#, ... and keeps the text between them. The folder is removed and
    /// SetWRTBTempText called even when unzipping or reading fails, with empty text.
    /// </summary>
    public void GetOOD(string fileName)
    {
      #region GetOOD
      string res = "";
      string resIfPage = "";
      if (DecompressOOD(fileName))
      {
        _loadDoc.GeneralFile = fileName;
        // _loadDoc gets the source path and its code table initialised before AddCodeRow is used
        // below.
        _loadDoc.InitCodeTable(true);

        try
        {
          StreamReader read = new StreamReader(_appDirectory + @"\OOD\Content.xml", true);
          res = read.ReadToEnd();
          read.Close();
          read.Dispose();
        }
        catch
        {
          MessageBox.Show(Form.ActiveForm ?? this, "Unable to open file.", CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        if (res != "")
          #region Find content and codes
        {
          int currPos = 0;
          int lastCodeEndpoint = 0;
          int codeCount = 0;
          string newSrcText = "";
          bool haveContent = false;

          #region Turn off search
          bool matchingInnerXML = false;
          #endregion

          // A tag starts where the next "<" is at currPos or preceded only by whitespace, and
          // adjacent tags merge into one code run. For "<a><b>Hi</b>", #0# holds "<a><b>" and Hi
          // is added, then after the loop #1# holds "</b>", giving "#0#Hi#1#".
          while (res.IndexOf("<", currPos) > -1)
          {
            #region Find tag
            // matchingInnerXML disables this branch after "<![CDATA[", so the CDATA body is taken
            // as text up to "]]>".
            if (!matchingInnerXML && (res.IndexOf("<", currPos) == currPos || res.Substring(currPos, res.IndexOf("<", currPos) - currPos).Trim() == ""))
            {
              #region Check for CDATA
              currPos = res.IndexOf("<", currPos) + 1;
              #region OOD processing <![CDATA
              if (res.IndexOf("![CDATA[", currPos) == currPos)
              {
                currPos += 8;
                matchingInnerXML = true;
              }
              else
              #endregion
              {
                #region Search for text between tags and code
                int subCount = 0;
                // subCount counts "<" met before the next ">", so a tag with nested "<" is
                // consumed up to as many ">"; a plain tag goes from 0 to -1 after one ">" and the
                // loop ends.
                while (subCount >= 0)
                {
                  while (res.IndexOf("<", currPos) != -1 && res.IndexOf("<", currPos) < res.IndexOf(">", currPos))
                  {
                    currPos = res.IndexOf("<", currPos) + 1;
                    subCount++;
                  }
                  // haveContent marks markup consumed since the last text, which lets the next
                  // non-tag position close the code run.
                  haveContent = true;
                  currPos = res.IndexOf(">", currPos) + 1;
                  subCount--;
                }
                #endregion
              }
              #endregion
              #endregion
            }
            #endregion
            #region Complete
            else if (haveContent)
            {
              int currCloseTag;
              if (matchingInnerXML)
              {
                if (res.IndexOf("]]>", currPos) > -1) currCloseTag = res.IndexOf("]]>", currPos); else currCloseTag = res.Length;
                matchingInnerXML = false;
              }
              else
                if (res.IndexOf("<", currPos) > -1) currCloseTag = res.IndexOf("<", currPos); else currCloseTag = res.Length;

              // The code row holds the markup from lastCodeEndpoint to currPos; a line break is
              // added to the text first when that markup contains a newline or "text:p".
              AddCodeRow("#" + codeCount + "#", res.Substring(lastCodeEndpoint, currPos - lastCodeEndpoint));

              if (res.Substring(lastCodeEndpoint, currPos - lastCodeEndpoint).Contains("\n") || res.Substring(lastCodeEndpoint, currPos - lastCodeEndpoint).Contains("text:p"))
                newSrcText += '\n';
              newSrcText += "#" + codeCount + "#";
              codeCount++;
              newSrcText += res.Substring(currPos, currCloseTag - currPos);


              // The end of this text is where the next code run starts.
              lastCodeEndpoint = currCloseTag;
              currPos = lastCodeEndpoint;
              haveContent = false;
            }
            #endregion
            #region Loop
            else
              currPos = res.IndexOf("<", currPos);
            #endregion
          }
          // Markup left after the last text, such as closing tags, becomes one final placeholder.
          if (lastCodeEndpoint < currPos)
          {
            AddCodeRow("#" + codeCount + "#", res.Substring(lastCodeEndpoint));
            newSrcText += "#" + codeCount + "#";
            codeCount++;
          }
          resIfPage = newSrcText;
        }
        #endregion
      }
      RemoveOOD();

      FileMessage();
      // Entities are converted only in the placeholder text; the code rows keep their markup as
      // read.
      SetWRTBTempText(ConvertXMLEntities(resIfPage));
      #endregion
    }

    /// <summary>
    /// Extracts every file entry into _appDirectory\OOD, recreating sub-folders and skipping
    /// directories and entries IsInsideFolder rejects; returns true only if no exception occurred.
    /// </summary>
    private bool DecompressOOD(string filename)
    {
      bool successful = false;
      string subDir = "";
      string oodPath = _appDirectory + @"\OOD";
      if (!Directory.Exists(oodPath))
        Directory.CreateDirectory(oodPath);
      ZipFile file = null;
      FileStream fs = null;
      try
      {
        fs = File.OpenRead(filename);

        file = new ZipFile(fs);

        foreach (ZipEntry zipEntry in file)
        {
          if (!zipEntry.IsFile)
            continue; //ignore directories

          String entryFileName = zipEntry.Name;
          if (!IsInsideFolder(oodPath, Path.Combine(oodPath, entryFileName.Replace("/", "\\"))))
            continue; //ignore entries that point outside the extraction folder
          if (entryFileName.Contains("/"))
          {
            subDir = Path.GetDirectoryName(entryFileName);
            entryFileName = entryFileName.Replace("/", "\\");
            if (!Directory.Exists(Path.Combine(oodPath, subDir)))
              Directory.CreateDirectory(Path.Combine(oodPath, subDir));
          }

          entryFileName = Path.Combine(oodPath, entryFileName);

          // Each entry is copied through a 4096-byte buffer into a file of the same relative name,
          // overwriting any file already there.
          byte[] buffer = new byte[4096];

          Stream zipStream = file.GetInputStream(zipEntry);
          using (FileStream streamWriter = File.Create(entryFileName))
          {
            StreamUtils.Copy(zipStream, streamWriter, buffer);
          }
        }

        successful = true;
      }
      catch (Exception betr)
      {
        // Only a sharing violation is reported, matched by message text; other failures return
        // false silently.
        if (betr.Message.Contains("being used by another process"))
          MessageBox.Show(Form.ActiveForm ?? this, "The file " + Path.GetFileName(filename) + " is open in another program and cannot be accessed.", "File Access Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      finally
      {
        if (fs != null)
          fs.Close();
        if (file != null)
        {
          // IsStreamOwner is set before Close so closing the ZipFile also closes its stream.
          file.IsStreamOwner = true;
          file.Close();
        }
      }
      return successful;
    }

    private string CheckForInnerOODTags(string text, int codeCount)
    {
      return text;
    }


    #endregion

    #endregion


    #endregion
    #endregion
  }
}
