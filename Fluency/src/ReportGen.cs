using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Media;
using System.Text.RegularExpressions;
using FluencyObjects;

using FluencyUtilities;

namespace Fluency
{
    namespace SuiteTools
    {
        /// <summary>
        /// Looks at a group of documents and generates a report on them
        /// </summary>
        public class ReportGen
        {
			#region Class Fields
			/// <summary>
			/// Marker text compared with the first source entry of a server result in SearchTMSrvr;
			/// when the first entry equals it, that result adds nothing to the score.
			/// </summary>
			private const string NONE_FOUND = "None Found";
			/// <summary>
			/// A reference to the master form
			/// </summary>
			private Form1 _masterForm;

            /// <summary>
            /// Determines whether or not we are using the server or a local TM File
            /// </summary>
            public bool _enterprise;

            /// <summary>
            /// List of sentences for analysis.
            /// </summary>
            private List<String> _analyzeTexts = new List<string>();

            /// <summary>
            /// A connection to the selected translation memory.
            /// </summary>
            private SQLiteConnection _tmCon;

            /// <summary>
            /// A results object for use in the application.
            /// </summary>
			private ProjectProfileResults _results;

            /// <summary>
            /// A list of in text repitions
            /// </summary>
            private List<int> _indexes = new List<int>();

            /// <summary>
            /// List of sentences broken up by file.
            /// </summary>
            private List<List<String>> _fileSentences = new List<List<string>>();

            /// <summary>
            /// A list of file names and the path to that file
            /// </summary>
            private List<String> _fileNames = new List<string>();

            /// <summary>
            /// A text box used for sizing purposes
            /// </summary>
            private WSTRichTextBox _sourceTextBox = new WSTRichTextBox();

            /// <summary>
            /// Pricing variables
            /// </summary>
            private PPVars _ppVars = new PPVars();

            /// <summary>
            /// QA Variables
            /// </summary>
            private QAVars _qaVars = new QAVars();
			/// <summary>
			/// Each constructor sets only one of these two parents, so on any instance the other
			/// one stays null.
			/// </summary>
			private ProjectProfile _projectParent;
			private QAView _qaParent;

			/// <summary>
			/// The translation memory server used for enterprise searches
			/// </summary>
			private Fluency_Server.FluencyServer _fsRes;

			/// <summary>
			/// The enterprise settings
			/// </summary>
			private Enterprise _enterpriseSettings;
			#endregion

			#region Properties
			/// <summary>
			/// PPAnalyzeText writes csvExportResults into this object as its last step, so it must
			/// be assigned before that method runs.
			/// </summary>
			public ProjectProfileResults Results
			{
				get { return _results; }
				set { _results = value; }
			}
			/// <summary>
			/// SearchForTMLite adds it as a client filter only when it is not null or empty, while
			/// SearchTMSrvr passes it through the Client property as it is.
			/// </summary>
			private string _client;

			public string Client
			{
				get { return _client; }
				set { _client = value; }
			}
			/// <summary>
			/// Used the same way as _client: an optional project filter for the local search, and
			/// passed unchanged to the server query.
			/// </summary>
			private string _project;

			public string Project
			{
				get { return _project; }
				set { _project = value; }
			}
			private string _srcLang;

            public string SrcLang
            {
                get { return _srcLang; }
                set { _srcLang = value; }
            }
            private string _tarLang;

            public string TarLang
            {
                get { return _tarLang; }
                set { _tarLang = value; }
            }

            /// <summary>
            /// When this list is non-empty, PPAnalyzeText heads each file with _fileNames[n] in the
            /// order of AnalyzeTexts, and only then adds file results into the project totals. It
            /// therefore needs at least as many names as there are texts. QAAnalyzeText clears it
            /// and refills it from the document paths.
            /// </summary>
            public List<String> FileNames
            {
                get { return _fileNames; }
                set { _fileNames = value; }
            }

            /// <summary>
            /// One raw text per file. PPAnalyzeText walks this list and uses the position of each
            /// text as the file index into FileSentences.
            /// </summary>
            public List<String> AnalyzeTexts
            {
                get { return _analyzeTexts; }
                set { _analyzeTexts = value; }
            }
           
            /// <summary>
            /// PPAnalyzeText writes _fileSentences[fileIndex] by index without adding entries, so
            /// this list must already hold at least one entry for each text in AnalyzeTexts before
            /// the analysis starts.
            /// </summary>
            public List<List<string>> FileSentences
            {
                get { return _fileSentences; }
                set { _fileSentences = value; }
            }
            #endregion
         
            //Word/Char instance variables
            private int num100 = 0;
            private int num90 = 0;
            private int num80 = 0;
            private int num70 = 0;
            private int num60 = 0;
            private int num50 = 0;
            private int tot100 = 0;
            private int tot90 = 0;
            private int tot80 = 0;
            private int tot70 = 0;
            private int tot60 = 0;
            private int tot50 = 0;
            //Homogeneity
            private int hNum100 = 0;
            /// <summary>
            /// Repetition bands for the current file (hNum*) and their project sums (hTot*).
            /// GetHomo results fill them in PPAnalyzeText. In QAAnalyzeText they instead hold the
            /// words matched per TM band, computed by CalculateRepeats.
            /// </summary>
            private int hNum90 = 0;
            private int hNum80 = 0;
            private int hNum70 = 0;
            private int hNum60 = 0;
            private int hNum50 = 0;
            private int hTot100 = 0;
            private int hTot90 = 0;
            private int hTot80 = 0;
            private int hTot70 = 0;
            private int hTot60 = 0;
            private int hTot50 = 0;

            /// <summary>
            /// Project-wide untranslated words. It is filled from _fileWordsUntran either in
            /// PPAnalyzeText, when TM matching is off, or at the end of GetTMNums, when it is on,
            /// so each file is added only once.
            /// </summary>
            private int _totalWordsUntran = 0;
            private int _totalCharacters = 0;
            private int _totalWords = 0;
            /// <summary>
            /// Untranslated words of the current file. GetTMNums zeroes it and adds, for each
            /// sentence, the words not covered by a TM match above 49%. The getTradosOut branch
            /// overwrites it with its own subtraction.
            /// </summary>
            private int _fileWordsUntran = 0;
            /// <summary>
            /// Words covered by TM matches above 49%, added up across sentences in GetTMNums and
            /// printed in the Chinese/Japanese summary. Only ResetVarsQA sets it back to zero.
            /// </summary>
            private int _fileWordsinTMs = 0;
            /// <summary>
            /// The report text with ':' turned into ',' in the default format, or the plain report
            /// in the getTradosOut format. It is copied into Results.csvExportResults when
            /// PPAnalyzeText ends.
            /// </summary>
            private string projectStatsCSV = "";

            //QA Instance variables
            private int _untranlatedSegments = 0;
            /// <summary>
            /// Per-document and total counts of segments without a stored TM match, split by
            /// whether the target text is empty. GetQA_GetSegInfo resets the per-document pair and
            /// adds it into the totals.
            /// </summary>
            private int _totalUntranslatedSegments = 0;
            private int _translatedSegments = 0;
            private int _totalTranslatedSegments = 0;
            //Terminology
            private int _totalTerms = 0;
            /// <summary>
            /// Terminology counters of the current document, filled segment by segment from
            /// GetTerminologyExceptions. The _termHit/_termMiss pair only receives the out values
            /// of the latest segment.
            /// </summary>
            private int _totalTermHit= 0;
            private int _totalTermMiss = 0;
            private int _termHit = 0;
            private int _termMiss = 0;
            /// <summary>
            /// Grand terminology sums over all QA documents, added to at the end of each
            /// GetQA_GetSegInfo call.
            /// </summary>
            private int _termGrandTotal = 0;
            private int _termGrandTotalMiss = 0;
            private int _termGrandTotalHit = 0;
            /// <summary>
            /// Column indexes into _editors: column 0 holds the editor name and column 1 holds a
            /// comma-separated list of 1-based segment numbers.
            /// </summary>
            private const int Side_Editor = 0;
            private const int Side_Numbers = 1;
            /// <summary>
            /// A table for holding the editor ID's and the numbers of the segments they worked on in this document
            /// </summary>
            private StringTable _editors = new StringTable(2);

            /// <summary>
            /// One list per file of sentence indexes that GetHomo has already scored at 50% or
            /// more. Those sentences are skipped as match partners, so a repeated sentence is
            /// credited to only one other sentence.
            /// </summary>
            private List<List<int>> identifiedHomo = new List<List<int>>();

            /// <summary>
            /// Creates a report generator for a project profile.
            /// </summary>
            public ReportGen(ProjectProfile parent, Form1 master, Enterprise enterpriseSettings, Fluency_Server.FluencyServer fsRes, PPVars ppVars)
            {
                // Project-profile mode: the ppVars passed in replace the default PPVars, and its
                // options (source, target, getTMPercent, getHomogeneity, getTerms, getTradosOut)
                // drive PPAnalyzeText.
                _projectParent = parent;
                _masterForm = master;
				_enterpriseSettings = enterpriseSettings;
				_fsRes = fsRes;
				_ppVars = ppVars;
			}
			/// <summary>
			/// QA mode: the qaVars passed in supply the documents that QAAnalyzeText walks; _ppVars
			/// keeps its default instance.
			/// </summary>
			public ReportGen(QAView parent, Form1 master, Enterprise enterpriseSettings, Fluency_Server.FluencyServer fsRes, QAVars qaVars)
			{
				_qaParent = parent;
				_masterForm = master;
				_enterpriseSettings = enterpriseSettings;
				_fsRes = fsRes;
				_qaVars = qaVars;
			}

			/// <summary>
			/// Clears all possible variables just in case.
			/// </summary>
			private void ResetVarsQA()
			{
				//Results
				tot100 = 0; tot90 = 0; tot80 = 0; tot70 = 0; tot60 = 0; tot50 = 0; hTot100 = 0; hTot90 = 0; hTot80 = 0; hTot70 = 0; hTot60 = 0; hTot50 = 0;
				_untranlatedSegments = 0; _translatedSegments = 0; _totalWordsUntran = 0; _totalUntranslatedSegments = 0; _totalTranslatedSegments = 0;
				_totalTerms = 0; _totalTermMiss = 0; _totalTermHit = 0; _totalCharacters = 0; _termMiss = 0; _termHit = 0;
				_termGrandTotal = _termGrandTotalHit = _termGrandTotalMiss = _fileWordsinTMs = _fileWordsUntran = 0;
				_fileSentences.Clear();
				_fileNames.Clear();
				_analyzeTexts.Clear();
			}

			/// <summary>
			/// Looks at a text and computes a report as asked
			/// </summary>
			/// <param name="bgWorker"></param>
			/// <param name="e"></param>
			public void PPAnalyzeText(BackgroundWorker bgWorker, DoWorkEventArgs e)
            {
                //Reset result varables
                _totalCharacters = 0;
                int totalFiles = 0;
                _totalWords = 0;
                int totalCharacters = 0;
                int totalSegments = 0;
                int totalRepeats = 0;
                int totalUntran = 0;
                string output = "";

                _totalWordsUntran = 0;
                _totalCharacters = 0;

                //report tracks the majority of the string output for the report
                string report = "";
                //Index for the while loop
                int fileIndex = 0;
                // A fresh list, so sentences flagged as repeats in an earlier run do not hide
                // partners in this one. GetTMNums then appends one inner list per file.
                identifiedHomo = new List<List<int>>();

                //Make a copy of _fileSentences for terms (we destroy the copy for Homogeneity/TM Match Analysis)
                List<List<string>> holdSentences = new List<List<string>>();

                // holdSentences receives the same List objects that are stored into
                // _fileSentences, not copies. Restoring it before term extraction therefore gives
                // back the very lists that the TM and repetition pass used.
                for (int fi = 0; fi < _analyzeTexts.Count; fi++)
                    holdSentences.Add(new List<string>());

                // Normal segmentation breaks on the master form's sentence-break and exception
                // lists. The alternative path breaks on tabs, newlines and a worksheet marker, so
                // each spreadsheet cell or row becomes one segment.
                if (!_masterForm.useExcelSegmentation)
                {
                    foreach (string sndText in _analyzeTexts)
                    {
                        string bcText = sndText;
                        //Tokenize each file on given tokens and add it to _fileSentences
                        List<string> preSorted = Sentence.GetSentences(bcText, _masterForm._sentBreak, _masterForm._sentExcept, true);

                        // Indexed assignment, not Add: an entry must already exist at fileIndex,
                        // or this throws ArgumentOutOfRangeException.
                        _fileSentences[fileIndex] = preSorted;
                        holdSentences[fileIndex] = preSorted;
                        fileIndex++;
                    }
                }
                else
                {
                    foreach (string sndText in _analyzeTexts)
                    {
                        string bcText = sndText;
                        // These three tokens replace _sentBreak for spreadsheet text; the sentence
                        // exceptions still come from the master form.
                        string[] havetoDoSTR = new string[] { "\t", "\n", "***-Worksheet-***" };
                        //Tokenize each file on given tokens and add it to _fileSentences
                        List<string> preSorted = Sentence.GetSentences(bcText, havetoDoSTR, _masterForm._sentExcept, true);
                        _fileSentences[fileIndex] = preSorted;
                        holdSentences[fileIndex] = preSorted;
                        fileIndex++;
                    }
                }
                fileIndex = 0;

                // Two report layouts. The default one lists counts per option. The getTradosOut
                // one always runs GetTMNums and prints a fixed-width table of words and
                // percentages for each band.
                if (!_ppVars.getTradosOut)
                {
                    foreach (string sndText in _analyzeTexts)
                    {
                        string bcText = sndText;
                        // Length of the trimmed raw text, spaces included; this is the value
                        // printed as characters with spaces and used for the average characters
                        // per word.
                        _totalCharacters += bcText.Trim().Length;

                        //count the number of segments for this file
                        int segCount = _fileSentences[fileIndex].Count;
                        //Trackes the number of files so far
                        if (_fileNames.Count > 0)
                        {
                            // Blank lines go between file sections only, not before the first one.
                            if (totalFiles > 0)
                                report += "\n\n";

                            report += "File " + _fileNames[totalFiles];

                            totalFiles++;
                        }
                        else
                            report += "Analyses for Document:";

                        // Progress values 5, 10 and 100 mark stages of each file; GetTMNums
                        // reports its own per-sentence percentage in between.
                        bgWorker.ReportProgress(5, output);
                        totalSegments += segCount;

                        // =================Word and Character Counts==========================
                        int sourceWords = 0;
                        string sourceChars = "\n   Total number of Segments: " + segCount;

                        // Get the number of words using a standard word count library
                        if (!_ppVars.source.ToLower().Contains("chinese") && !_ppVars.source.ToLower().Contains("japanese"))
                        {
                            foreach (string indSent in _fileSentences[fileIndex])
                            {
                                string bcSent = indSent;
                                // Words are counted per sentence and summed, so the file count
                                // equals the total over its segments rather than a count of the
                                // raw text.
                                sourceWords += Words.WordCountSpecific(_ppVars.source, bcSent);
                            }
                            _totalWords += sourceWords;
                            // With TM matching off, every word of the file counts as untranslated.
                            // GetTMNums skips its own addition to _totalWordsUntran in this case,
                            // so each file is still added only once.
                            if (!_ppVars.getTMPercent)
                            {
                                _fileWordsUntran = sourceWords;
                                _totalWordsUntran += _fileWordsUntran;
                            }
                            sourceChars += "\n   Total number of Words: " + sourceWords;
                        }
                        else // if Asian just count the characters
                        {
                            // The source name is matched on "chinese" or "japanese" in any case.
                            // For those languages the same counter is treated as a character count
                            // and summed into the local totalCharacters, not into _totalWords.
                            int sourceChar = 0;
                            foreach (string indSent in _fileSentences[fileIndex])
                            {
                                string bcSent = indSent;
                                sourceChar += Words.WordCountSpecific(_ppVars.source, bcSent);
                            }
                            // The local totalCharacters holds the Chinese/Japanese counts from
                            // WordCountSpecific, while the field _totalCharacters holds trimmed
                            // text lengths; the project totals print the two under separate
                            // labels.
                            totalCharacters += sourceChar;
                            if (!_ppVars.getTMPercent)
                            {
                                _fileWordsUntran = sourceChar;
                                _totalWordsUntran += _fileWordsUntran;
                            }
                            sourceChars += "\n   Total number of Characters: " + sourceChar;
                        }
                        bgWorker.ReportProgress(10, output);

                        // ==================Do Homo and TM Stats if requested====================
                        int tempIntHoldr = 0;//this tracks the repeats and will not be reset like the main homo numbers
                        // GetTMNums serves both options. Inside it, the TM search runs only when
                        // getTMPercent is set and GetHomo only when getHomogeneity is set, so
                        // requesting one option leaves the other's bands at zero.
                        if ((_ppVars.getTMPercent || _ppVars.getHomogeneity) && !bgWorker.CancellationPending)
                        {
                            report += "\n";

                            GetTMNums(bgWorker, fileIndex);

                            //Append the results together
                            if (_ppVars.getTMPercent)
                            {
                                // File bands are added into the project bands only when file names
                                // exist, which matches the condition under which the project
                                // totals block is printed.
                                if (_fileNames.Count > 0)
                                {
                                    tot100 += num100;
                                    tot90 += num90;
                                    tot80 += num80;
                                    tot70 += num70;
                                    tot60 += num60;
                                    tot50 += num50;
                                }
                                report += "\nTranslation Memory Matches:";
                                report += "\n   Number of 100% TM matched words: " + num100;
                                report += "\n   Number of 90-99% TM matched words: " + num90;
                                report += "\n   Number of 80-89% TM matched words: " + num80;
                                report += "\n   Number of 70-79% TM matched words: " + num70;
                                report += "\n   Number of 60-69% TM matched words: " + num60;
                                report += "\n   Number of 50-59% TM matched words: " + num50 + "\n";
                            }
                            if (_ppVars.getHomogeneity)
                            {
                                // tempIntHoldr gives this file's repeat words for its summary,
                                // while totalRepeats keeps growing across files for the project
                                // line.
                                totalRepeats += (hNum100 + hNum90 + hNum80 + hNum70 + hNum60 + hNum50);
                                tempIntHoldr += (hNum100 + hNum90 + hNum80 + hNum70 + hNum60 + hNum50);

                                if (_fileNames.Count > 0)
                                {
                                    hTot100 += hNum100;
                                    hTot90 += hNum90;
                                    hTot80 += hNum80;
                                    hTot70 += hNum70;
                                    hTot60 += hNum60;
                                    hTot50 += hNum50;
                                }

                                report += "\nIn-text repitition matches:";
                                report += "\n   Number of 100% repeated words: " + hNum100;
                                report += "\n   Number of 90-99% repeated words: " + hNum90;
                                report += "\n   Number of 80-89% repeated words: " + hNum80;
                                report += "\n   Number of 70-79% repeated words: " + hNum70;
                                report += "\n   Number of 60-69% repeated words: " + hNum60;
                                report += "\n   Number of 50-59% repeated words: " + hNum50;
                            }
                            
                        }

                        report += "\n";
                        report += "\nSummary:";
                        report += sourceChars;
                        // For example, 100 source words with 30 left untranslated by GetTMNums
                        // print 70 TM matched words. When TM matching is off, _fileWordsUntran
                        // equals sourceWords, so the line is skipped and untranslated shows all
                        // 100.
                        if (!_ppVars.source.ToLower().Contains("chinese") && !_ppVars.source.ToLower().Contains("japanese"))
                        {
                            if (_ppVars.getTMPercent)
                                report += "\n   Total TM matched words: " + (sourceWords - _fileWordsUntran);
                            if (_ppVars.getHomogeneity)
                                report += "\n   Total repeat words: " + tempIntHoldr;
                            report += "\n   Total number of untranslated words: " + _fileWordsUntran;
                            report += "\n   Total number of characters with spaces: " + _totalCharacters;
                        }
                        else
                        {
                            // totalRepeats here is the running sum over all files so far, not only
                            // this file's repeats.
                            report += "\n   Total repeat characters: " + totalRepeats;
                            report += "\n   Total TM matched characters: " + _fileWordsinTMs;
                            report += "\n   Total number of untranslated characters: " + _fileWordsUntran;
                        }

                        output = report;
                        // Reassigned on every file from the whole report so far, so after the last
                        // file it holds the full report with colons turned into commas.
                        projectStatsCSV = report.Replace(':', ',');


                        bgWorker.ReportProgress(100, output);

                        fileIndex++;
                    }

                    //==============Get Terms if requested========================
                    if (_ppVars.getTerms && !bgWorker.CancellationPending)
                    {
                        // Terms are extracted from every file's sentences together, because both
                        // term methods walk all of _fileSentences.
                        _fileSentences = holdSentences;
                        //If not Chinese or Chinese do nothing
                        if (!_ppVars.source.ToLower().Contains("chinese") && !_ppVars.source.ToString().ToLower().Contains("japanese"))
                        {
                            GetTermsNormal(bgWorker);
                        }
                        else
                        {//Chinese or Japanese
                            GetTermsAsian(bgWorker);
                        }

                    }

                    // Set project statistics if files where analyzed
                    string projectWords = "";

                    // Project totals appear only when file names were given, even if several texts
                    // were analysed.
                    if (_fileNames.Count > 0)
                    {
                        projectWords += "\n\nProject Totals";
                        if (_totalWords > 0)
                        {
                            projectWords += "\nTotal Number of Words: " + _totalWords;
                            projectWords = projectWords + "\n   Total repeated words/characters: " + totalRepeats;
                            // The sum of the six project TM bands, each filled by GetTMNums
                            // through rounded colCount × percent values.
                            projectWords += "\n   Total TM match words/characters: " + (tot100 + tot90 + tot80 + tot70 + tot60 + tot50);
                            projectWords += "\n   Total number of untranslated words: " + _totalWordsUntran;
                        }

                        if (totalCharacters > 0)
                        {
                            projectWords += "\n   Total Number of Characters: " + totalCharacters;
                        }

                        projectWords += "\nTotal number of Segments: " + totalSegments;

                        if (_ppVars.getTMPercent)
                        {
                            projectWords += "\n   Total number of 100% TM matched words: " + tot100;
                            projectWords += "\n   Total number of 90-99% TM matched words: " + tot90;
                            projectWords += "\n   Total number of 80-89% TM matched words: " + tot80;
                            projectWords += "\n   Total number of 70-79% TM matched words: " + tot70;
                            projectWords += "\n   Total number of 60-69% TM matched words: " + tot60;
                            projectWords += "\n   Total number of 50-59% TM matched words: " + tot50;
                        }
                        if (_ppVars.getHomogeneity)
                        {
                            projectWords += "\n   Total number of 100% repeated words: " + hTot100;
                            projectWords += "\n   Total number of 90-99% repeated words: " + hTot90;
                            projectWords += "\n   Total number of 80-89% repeated words: " + hTot80;
                            projectWords += "\n   Total number of 70-79% repeated words: " + hTot70;
                            projectWords += "\n   Total number of 60-69% repeated words: " + hTot60;
                            projectWords += "\n   Total number of 50-59% repeated words: " + hTot50;
                        }

                        // Both the result text and the CSV text get the totals with colons
                        // replaced, while the file sections in output keep their colons.
                        output += projectWords.Replace(':', ',');
                        projectStatsCSV += projectWords.Replace(':', ',');
                    }
                }
                else //If TradosOut
                {
                    // Starts a table-style report: each file gets a heading line and, further
                    // down, a table of words and percentages per band.
                    report = report + "Start Analyse: " + DateTime.Now.ToString() + "\n";

                    foreach (string sndText in _analyzeTexts)
                    {
                        string bcText = sndText;
                        _totalCharacters += bcText.Trim().Length;
                        // fileChars is this file's trimmed length, used for its Avg Chars/Word and
                        // Chars Total rows.
                        int fileChars = bcText.Trim().Length;

                        //count the number of segments for this file
                        int segCount = _fileSentences[fileIndex].Count;
                        //Trackes the number of files so far
                        if (_fileNames.Count > 0)
                        {
                            report = report + "\n" + _fileNames[totalFiles] + "\n";
                            totalFiles++;
                        }
                        else
                            report += "Analyses for Document:\n";

                        totalSegments = totalSegments + segCount;


                        bgWorker.ReportProgress(5, output);

                        // =================Word and Character Counts============================
                        int sourceWords = 0;


                        // Get the number of words using a standard word count library
                        if (!_ppVars.source.ToLower().Contains("chinese") && !_ppVars.source.ToLower().Contains("japanese"))
                        {
                            foreach (string indSent in _fileSentences[fileIndex])
                            {
                                string bcSent = indSent;
                                sourceWords += Words.WordCountSpecific(_ppVars.source, bcSent);
                            }
                            _totalWords += sourceWords;
                        }
                        else // if Asian just count the characters
                        {
                            int sourceChar = 0;
                            foreach (string indSent in _fileSentences[fileIndex])
                            {
                                string bcSent = indSent;

                                sourceChar += Words.WordCountSpecific(_ppVars.source, bcSent);
                            }

                            totalCharacters += sourceChar;
                        }
                        bgWorker.ReportProgress(10, output);

                        // Do Homo and TM Stats if requested
                        int tempIntHoldr = 0;//this tracks the repeats of this file
                        if (!bgWorker.CancellationPending)
                        {
                            // Called regardless of getTMPercent and getHomogeneity; the flags
                            // inside GetTMNums still decide which bands can become non-zero.
                            GetTMNums(bgWorker, fileIndex);
                            if (_fileNames.Count > 0)
                            {
                                tot100 += num100;
                                tot90 += num90;
                                tot80 += num80;
                                tot70 += num70;
                                tot60 += num60;
                                tot50 += num50;
                            }
                            // In this layout only 100% repetitions count as repetitions, while
                            // hTot90..hTot50 are still summed for the project.
                            totalRepeats += hNum100;
                            tempIntHoldr = hNum100;

                            if (_fileNames.Count > 0)
                            {
                                hTot100 += hNum100;
                                hTot90 += hNum90;
                                hTot80 += hNum80;
                                hTot70 += hNum70;
                                hTot60 += hNum60;
                                hTot50 += hNum50;
                            }

                        }
                        bgWorker.ReportProgress(15, output);

                        // For Chinese or Japanese sources sourceWords is not set in this branch
                        // and stays 0, so each such file prints the empty-document line instead of
                        // a table.
                        if (sourceWords > 0)
                        {
                            // For example, 200 words with num100 = 50, num90 = 30 and 20 repeat
                            // words give 200 − 50 − 30 − 20 = 100 No Match words.
                            _fileWordsUntran = sourceWords - num100 - num90 - num80 - num70 - num60 - num50 - tempIntHoldr;
                            totalUntran += _fileWordsUntran;

                            float PctHomo = (float)tempIntHoldr / (float)sourceWords;
                            float Pct100 = (float)num100 / (float)sourceWords;
                            float Pct90 = (float)num90 / (float)sourceWords;
                            float Pct80 = (float)num80 / (float)sourceWords;
                            float Pct70 = (float)num70 / (float)sourceWords;
                            float Pct60 = (float)num60 / (float)sourceWords;
                            float Pct50 = (float)num50 / (float)sourceWords;
                            float PctUntranWords = (float)_fileWordsUntran / (float)sourceWords;
                            // Continuing the example: 10% repetitions + 25% + 15% + 50% No Match =
                            // 100%. Rounding in the band counts can push the sum past 1, so the
                            // Total row is capped at 100%.
                            float totalPct = (Pct100 + Pct90 + Pct80 + Pct70 + Pct60 + Pct50 + PctHomo + PctUntranWords);
                            float AvgChars = (float)fileChars / (float)sourceWords;
                            string TMOutput = "";
                            // {0,5} right-aligns counts in five characters, {0,7:P0} prints a
                            // fraction as a whole percent in seven characters (0.25 becomes "25 %"
                            // with culture-dependent spacing), and {0:N} prints the average with
                            // the culture's default decimals.
                            TMOutput += "\nMatch Types     Words\tPercent" +
                                        "\nRepetitions     " + String.Format("{0,5}", tempIntHoldr) + "\t" + String.Format("{0,7:P0}", PctHomo) +
                                        "\n100%            " + String.Format("{0,5}", num100) + "\t" + String.Format("{0,7:P0}", Pct100) +
                                        "\n90% - 99%       " + String.Format("{0,5}", num90) + "\t" + String.Format("{0,7:P0}", Pct90) +
                                        "\n80% - 89%       " + String.Format("{0,5}", num80) + "\t" + String.Format("{0,7:P0}", Pct80) +
                                        "\n70% - 79%       " + String.Format("{0,5}", num70) + "\t" + String.Format("{0,7:P0}", Pct70) +
                                        "\n60% - 69%       " + String.Format("{0,5}", num60) + "\t" + String.Format("{0,7:P0}", Pct60) +
                                        "\n50% - 59%       " + String.Format("{0,5}", num50) + "\t" + String.Format("{0,7:P0}", Pct50) +
                                        "\nNo Match        " + String.Format("{0,5}", _fileWordsUntran) + "\t" + String.Format("{0,7:P0}", PctUntranWords) +
                                        "\nTotal           " + String.Format("{0,5}", sourceWords) + "\t" + String.Format("{0,7:P0}", totalPct > 1 ? 1 : totalPct) +
                                        "\n\nAvg Chars/Word  " + String.Format("{0:N}", AvgChars) + "" +
                                        "\nChars Total     " + String.Format("{0}", fileChars) +
                                        "\nSegments Total   " + String.Format("{0}", segCount) + "\n";
                            report += TMOutput;
                        }
                        else
                            report = report + "That document was empty!\n\n";

                        output = report;
                        // In this layout the CSV text is the plain report, with no colon-to-comma
                        // replacement, until the project totals are appended.
                        projectStatsCSV = report;

                        bgWorker.ReportProgress(100, output);

                        fileIndex++;
                    }

                    // Set project statistics if files where analyzed
                    string projectWords = "";

                    // The project table needs file names and a non-zero word count; the count also
                    // guards the divisions below against zero.
                    if (_fileNames.Count > 0 && _totalWords > 0)
                    {
                        projectWords += "\n\nProject Totals";

                        // Project percentages divide by _totalWords, so totalUntran, built from
                        // per-file subtractions, gives the No Match share of all words.
                        float PctHomo = (float)totalRepeats / (float)_totalWords;
                        float Pct100 = (float)tot100 / (float)_totalWords;
                        float Pct90 = (float)tot90 / (float)_totalWords;
                        float Pct80 = (float)tot80 / (float)_totalWords;
                        float Pct70 = (float)tot70 / (float)_totalWords;
                        float Pct60 = (float)tot60 / (float)_totalWords;
                        float Pct50 = (float)tot50 / (float)_totalWords;
                        float PctUntranWords = (float)totalUntran / (float)_totalWords;
                        float totalPct = (Pct100 + Pct90 + Pct80 + Pct70 + Pct60 + Pct50 + PctHomo + PctUntranWords);
                        float AvgChars = (float)_totalCharacters / (float)_totalWords;

                        projectWords += "\nMatch Types     Words\tPercent" +
                            "\nRepetitions     " + String.Format("{0,5}", totalRepeats) + "\t" + String.Format("{0,7:P0}", PctHomo) +
                            "\n100%            " + String.Format("{0,5}", tot100) + "\t" + String.Format("{0,7:P0}", Pct100) +
                            "\n90% - 99%       " + String.Format("{0,5}", tot90) + "\t" + String.Format("{0,7:P0}", Pct90) +
                            "\n80% - 89%       " + String.Format("{0,5}", tot80) + "\t" + String.Format("{0,7:P0}", Pct80) +
                            "\n70% - 79%       " + String.Format("{0,5}", tot70) + "\t" + String.Format("{0,7:P0}", Pct70) +
                            "\n60% - 69%       " + String.Format("{0,5}", tot60) + "\t" + String.Format("{0,7:P0}", Pct60) +
                            "\n50% - 59%       " + String.Format("{0,5}", tot50) + "\t" + String.Format("{0,7:P0}", Pct50) +
                            "\nNo Match        " + String.Format("{0,5}", totalUntran) + "\t" + String.Format("{0,7:P0}", PctUntranWords) +
                            "\nTotal           " + String.Format("{0,5}", _totalWords) + "\t" + String.Format("{0,7:P0}", totalPct > 1 ? 1 : totalPct) +
                            "\n\nAvg Chars/Word  " + String.Format("{0:N}", AvgChars) + "" +
                            "\nChars Total     " + String.Format("{0}", _totalCharacters) +
                            "\nSegments Total   " + String.Format("{0}", totalSegments) + "\n";
                        output += projectWords.Replace(':', ',');
                        projectStatsCSV += projectWords.Replace(':', ',');
                    }
                }

                // Cancellation still lets the partial report through e.Result; only the Cancel
                // flag is set.
                if (bgWorker.CancellationPending)
                {
                    e.Cancel = true;
                }
                e.Result = output.Trim();
                // Throws NullReferenceException if Results was never assigned.
                _results.csvExportResults = projectStatsCSV;
            }

            /// <summary>
            /// Returns the number of words that repeat in the current document
            /// </summary>
            /// <param name="index">The Index of the Document</param>
            /// <param name="i">The index in the document of the current sentence</param>
            /// <returns></returns>
            private double GetHomo(int index, int i)
            {
                // Returns the best repetition percentage for sentence i of file index. The start
                // is a window of about half the sentence's words; each time some other unflagged
                // sentence contains the window (case-insensitive), the window grows by one word. A
                // pass with no hit moves the window start forward one word. The sentence is
                // flagged in identifiedHomo when the result is 50 or more.
                double homoVal = 0;
                //Counting the number of words in the sentence so that we can use the length/2
                int sentWordCount = Words.WordCountSpecific(_ppVars.source, _fileSentences[index][i]);
                if (sentWordCount > 0)
                {
                    //if half the words is 0 then make it 1
                    int lengthOfWords = Convert.ToInt32(Math.Round(sentWordCount * .5, 0));
                    // Math.Round rounds halves to even, so a 1-word sentence gives round(0.5) = 0,
                    // which this resets to 1. A 3-word sentence gives round(1.5) = 2, and a 6-word
                    // one gives 3.
                    if (lengthOfWords == 0)
                        lengthOfWords = sentWordCount;
                    
                    //Determines if this word was a repeat anywhere and stops once the same or a repeated term is discoverd ( so no duplication of effort)
                    int safetyCounter = 0;
                    // The window is taken from the sentence by the TranslationMemory helpers,
                    // skipping safetyCounter words and keeping lengthOfWords words. The loop ends
                    // once the window would run past the sentence's last word.
                    while (safetyCounter + lengthOfWords <= sentWordCount)
                    { string rmXW = TranslationMemory.RemoveXWordsBegin(_fileSentences[index][i], safetyCounter, _ppVars.source);
                        string xWord = TranslationMemory.GetXWords(rmXW, lengthOfWords, _ppVars.source);
                        bool haveItem = false;
                        for (int doI = 0; doI < _fileSentences.Count; doI++)
                        {
                            for (int di = 0; di < _fileSentences[doI].Count; di++)
                            {
                                // Skips the sentence itself and any sentence already flagged as a
                                // repeat.
                                if (!identifiedHomo[doI].Contains(di) && ((doI == index && di == i) == false))
                                {
                                    // Loops while the growing window is still found in the same
                                    // partner sentence. Each success raises homoVal, so its last
                                    // value is the largest window matched.
                                    while (_fileSentences[doI][di].ToLower().Contains(xWord.ToLower()))
                                    {
                                        haveItem = true;
                                        //Set this to the number of words matched/repeated and flag as an exclusion
                                        homoVal = Convert.ToInt32(Math.Round(((double)lengthOfWords / (double)sentWordCount) * 100, 0));

                                        if (homoVal == 100)//fix that matcht that don't match because of xWord issue
                                        {
                                            // A full hit inside a longer partner is scaled by the
                                            // partner's length: all 6 words found in an 8-word
                                            // partner give round(6 / 8 × 100) = 75.
                                            int tempCWC = Words.WordCountSpecific(_ppVars.source, _fileSentences[doI][di]);
                                            if(tempCWC > sentWordCount)
                                                homoVal = Convert.ToInt32(Math.Round(((double)lengthOfWords / tempCWC)  * 100, 0));
                                        }
                                        if (lengthOfWords < sentWordCount)
                                        {
                                            lengthOfWords++;
                                            xWord = TranslationMemory.GetXWords(rmXW, lengthOfWords, _ppVars.source);
                                        }
                                        else
                                        {
                                            // Pushing lengthOfWords past sentWordCount makes the
                                            // outer while condition false, which ends the search
                                            // after a full-sentence hit.
                                            lengthOfWords++;//so that we can exit as all true
                                            break;
                                        }
                                    }
                                    // Stops scanning this file's sentences after a hit. The outer
                                    // loop over files continues with the larger window, and the
                                    // while pass is repeated without moving the start.
                                    if (haveItem)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                        if (!haveItem)
                        {
                            safetyCounter++;
                        }
                    }
                    // Only scores of 50 or more flag the sentence, which is the lowest band
                    // GetTMNums counts.
                    if (homoVal > 49)
                        identifiedHomo[index].Add(i);
                }
                return homoVal;
            }

            /// <summary>
            /// Method to find the TM values for this snd text
            /// </summary>
            /// <param name="bgWorker"></param>
            /// <param name="index">The Index of the Document</param>
            private void GetTMNums(BackgroundWorker bgWorker, int index)
            {
                //Trackes the current sentence count
                int currSentence = 0;

                // The caller in PPAnalyzeText already added _fileWordsUntran to _totalWordsUntran
                // when TM matching is off, so the addition at the end of this method only runs
                // when it is on.
                _fileWordsUntran = 0;

                //set up the connections:
				if (!_enterprise)
				{
					// The local connection is opened here for SearchForTMLite and closed and
					// disposed at the end of this method, so SearchForTMLite can only be used
					// while this method runs.
					_tmCon = _masterForm.GetTMConLite();
					_tmCon.Open();
				}

                //Set the identified homogeneity winners to index the files and create a list of list to store the indexes of the words that are identified of the same or a repeat sentence across the collection
                if (_ppVars.getHomogeneity)
                {
                    // Appends one list per file on every call. GetHomo indexes these lists by file
                    // position, so the first entries created in this run are the ones it reads and
                    // fills.
                    for (int i = 0; i < _fileSentences.Count; i++)
                        identifiedHomo.Add(new List<int>());
                }
                num100 = 0; num90 = 0; num80 = 0; num70 = 0; num60 = 0; num50 = 0;
                hNum100 = 0; hNum90 = 0; hNum80 = 0; hNum70 = 0; hNum60 = 0; hNum50 = 0;
                //Loop through the sentences for 
                foreach (string indSent in _fileSentences[index])
                {
                    currSentence++;

                    if (!bgWorker.CancellationPending)
                    {
                        //Tells the background worker how close our progress is for the text analysis
                        bgWorker.ReportProgress(100 * currSentence / _fileSentences[index].Count);

                        // Get the number of words in the current sentence.
                        int colCount = Words.WordCountSpecific(_ppVars.source, indSent);

                        // ======================== Get the TM Percentages =======================
                        double tmPercent = 0;
                        if (_ppVars.getTMPercent)
                        {
							// The _enterprise flag picks the server search or the local SQLite
							// search; both return a percentage from 0 to 100.
							if (_enterprise)
								tmPercent = SearchTMSrvr(indSent, bgWorker);
							else
								tmPercent = SearchForTMLite(indSent, bgWorker);
						}

                        //Returns the number of repeated words in the document
                        double intPos = 0;
                        if (_ppVars.getHomogeneity)
                        {
                            // GetHomo takes a zero-based sentence index, while currSentence was
                            // already incremented for progress, hence the minus one.
                            intPos = GetHomo(index, (currSentence - 1)); //Returns an int of the percentage match only if that percentage is greater than any repeated words found in the text
                        }

                        //Sets the matched values for what is greater; either the tm in file repitition or the repeated words in the source
                        if (tmPercent >= intPos)
                        {
                            // A tie goes to the TM band. For example, a 10-word sentence at 92%
                            // adds round(9.2) = 9 words to num90, and one at 100% adds all 10 to
                            // num100. Scores under 50 add to no band.
                            if (tmPercent == 100 || colCount == 0)
                                num100 += colCount;
                            else if (tmPercent >= 90)
                                num90 += Convert.ToInt32(Math.Round(colCount * (tmPercent / 100), 0));
                            else if (tmPercent >= 80)
                                num80 += Convert.ToInt32(Math.Round(colCount * (tmPercent / 100), 0));
                            else if (tmPercent >= 70)
                                num70 += Convert.ToInt32(Math.Round(colCount * (tmPercent / 100), 0));
                            else if (tmPercent >= 60)
                                num60 += Convert.ToInt32(Math.Round(colCount * (tmPercent / 100), 0));
                            else if (tmPercent >= 50)
                                num50 += Convert.ToInt32(Math.Round(colCount * (tmPercent / 100), 0));
                        }
                        else
                        {
                            // Only reached when the repetition score beats the TM score; the same
                            // rounded colCount × percent words go into the hNum* band.
                            if (intPos == 100)
                                hNum100 += Convert.ToInt32(Math.Round(colCount * (intPos / 100), 0));
                            else if (intPos >= 90)
                                hNum90 += Convert.ToInt32(Math.Round(colCount * (intPos / 100), 0));
                            else if (intPos >= 80)
                                hNum80 += Convert.ToInt32(Math.Round(colCount * (intPos / 100), 0));
                            else if (intPos >= 70)
                                hNum70 += Convert.ToInt32(Math.Round(colCount * (intPos / 100), 0));
                            else if (intPos >= 60)
                                hNum60 += Convert.ToInt32(Math.Round(colCount * (intPos / 100), 0));
                            else if (intPos >= 50)
                                hNum50 += Convert.ToInt32(Math.Round(colCount * (intPos / 100), 0));

                        }

                        //Tracks the number of TMMatches in the selcted file

                        int tmMatchFileCount;//Tracks the number of words matched this far
                        // Only TM scores above 49 count as translated work, so repetitions do not
                        // lower the untranslated count. In the 92% example, 9 words count as
                        // matched and 1 as untranslated.
                        if (tmPercent > 49)
                            tmMatchFileCount = Convert.ToInt32(Math.Round(colCount * (tmPercent / 100), 0));//to_int32 is just an integer function
                        else
                            tmMatchFileCount = 0;

                        // Filled whether or not getTMPercent is set, though without it tmPercent
                        // stays 0 and nothing is added.
                        _fileWordsinTMs += tmMatchFileCount;
                        //Since only worth counting in regards to work done, move that here
                        _fileWordsUntran += (colCount - tmMatchFileCount);
                    }

                }
				// Closes the connection opened above, so each file opens a new one.
				if (!_enterprise)
				{
					_tmCon.Close();
					_tmCon.Dispose();
				}
                //Track the total amount of untranslated words
                if (_ppVars.getTMPercent)
                    _totalWordsUntran += _fileWordsUntran;

            }

            /// <summary>
            /// Method to return the float value of the TM value for this Word from the SQLite Database
            /// </summary>
            /// <param name="indSent"></param>
            /// <param name="bgWorker"></param>
            /// <returns></returns>
            private double SearchForTMLite(string indSent, BackgroundWorker bgWorker)
            {
                // Scores one sentence against the local TM and returns the best percentage found.
                // It queries growing-offset word windows through the master form's query builder
                // and scores up to 20 returned rows of each query with FindWordMatches. It stops
                // once a score reaches 50 or the windows run out. Any exception is swallowed and
                // the best score so far is returned.
                int re = 0;
                double tmPercent = 0;
                string tmSource = "", tmTarget = "";
                tmSource = _ppVars.source; tmTarget = _ppVars.target;
                string srcLang = "Source", tarLang = "Target";
                // The pair code comes from the full source and target names. An empty code skips
                // the search and returns 0.
                string srclang = LanguageConversion.LanguageCodeCorrection(LanguageConversion.GetAbbreviatedFromFullPair(tmSource + " -> " + tmTarget));
                // The Source and Target columns swap when the pair code starts with "en".
                if (srclang.ToLower().StartsWith("en", StringComparison.Ordinal))
                {
                    srcLang = "Target";
                    tarLang = "Source";
                }

                if (srclang != "")
                {
                    int colCount = Words.WordCountSpecific(_ppVars.source, indSent);
                    //Get the value of the word*               threshPercent to find the correct value.  If col[i] = 3 and threshPercent = 25 then the expression will be 0.75 = 3*.25
                    double scanThreshPercent = (double)(colCount * .25);

                    // The window is a quarter of the sentence, at least 2 words and at most the
                    // whole sentence. 12 words give 3, 5 words give (int)1.25 = 1 raised to 2, and
                    // 1 word gives 2 clamped to 1.
                    int scanThreshWords = (int)scanThreshPercent >= 2 ? (int)scanThreshPercent : 2;//set a words threshold for the search, minimum of two words
                    if (scanThreshWords > colCount)
                        scanThreshWords = colCount;
                    int searchFlexstart = 0;

                    //Form a filter from the client and project
                    
                    Document docFilters = new Document();
                    
                    if (!string.IsNullOrEmpty(_client))
                        docFilters.ClientFilter = _client;
                    if (!string.IsNullOrEmpty(_project))
                        docFilters.ProjectFilter = _project;
                    // Minimum ratio of window words to sentence words; with the window at least a
                    // quarter of the sentence above, this check only matters when that floor does
                    // not apply.
                    double doubTMScanThresholdPercent = .005;
                    try//This little block sizes the TM gram searches with greater than one word and in respect to the scanThreshPercent/flex start
                    {
                        // Stops on an empty sentence, on a single-word window in a multi-word
                        // sentence, on a window that would pass the end of the sentence, or on
                        // cancellation.
                        while (colCount != 0 && (scanThreshWords > 1 || (scanThreshWords == 1 && colCount == 1)) && (((double)scanThreshWords / (double)colCount) >= doubTMScanThresholdPercent && scanThreshWords + searchFlexstart <= colCount) && !bgWorker.CancellationPending)
                        {

                            docFilters.SrcLocale = LanguageConversion.GetLanguageCode(_ppVars.source) + "-us";
                            docFilters.TarLocale = LanguageConversion.GetLanguageCode(_ppVars.target) + "-us";

							// The fraction passed is the window share of the sentence, for example
							// 3 / 12 = 0.25.
							string strpm = _masterForm.GetTMQuery(false, srclang, indSent, searchFlexstart, (double)scanThreshWords / (double)colCount, docFilters);

                            re = (int)(100.00f - (double)(100 * scanThreshWords) / (double)colCount);
                            SQLiteCommand sndCommand = new SQLiteCommand(strpm, _tmCon);
                            SQLiteDataReader srdrdr1 = sndCommand.ExecuteReader();

                            int rdrloop = 0;
                            // Reads at most 20 rows of each query; the reader is closed after the
                            // loop, before the next window is queried.
                            while (srdrdr1.Read() && (rdrloop < 20))
                            {
                                string InText = srdrdr1[srcLang].ToString().Trim();
                                string InTrans = srdrdr1[tarLang].ToString().Trim();
								int breakLevel;
								int targetTermNumber = 0;
								int sourceSegStart = 0;
                                RichTextBox rt = null;
                                Color stColor = Color.Black;

								// FindWordMatches compares the sentence with the TM source text of
								// the row and returns a percentage. Only the highest value across
								// all rows and windows is kept.
								double matchPercent = _masterForm.FindWordMatches(false, colCount, scanThreshWords, out breakLevel, LanguageConversion.GetLanguageCode(_ppVars.source),
									indSent, 0, ref rt, stColor, ref InTrans, InText, ref targetTermNumber, false, ref sourceSegStart);

								//Professional check and make sure TM match is higher than preivously published
								if (matchPercent > tmPercent)
                                {
                                    tmPercent = matchPercent;
                                }
                                rdrloop++;
                            }
                            srdrdr1.Close();

                            // With 12 words and a 3-word window, the start moves 0, 3, 6, 9 while
                            // the best score stays below 50. At 9, 9 + 3 is not less than 12, so
                            // the loop ends.
                            if (searchFlexstart + scanThreshWords < colCount && tmPercent < 50)//tmPercent is the most variable
                            {
                                searchFlexstart = searchFlexstart + scanThreshWords;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                return tmPercent;
            }
            
            /// <summary>
            /// Find and return the TM value for using enterprise TM
            /// </summary>
            /// <param name="indSent"></param>
            /// <param name="ppWorker"></param>
            /// <returns></returns>
            private double SearchTMSrvr(string indSent, BackgroundWorker ppWorker)
            {
                // Builds a non-fuzzy server query for the sentence with client and project filters
                // and a limit of 5 results. It deserializes the returned item and scores each
                // returned source entry with FindWordMatches. The highest score is returned, 0
                // when the server returns an empty string, and errors are swallowed after any
                // score already found.
                TransferObject.TMQuery tmRequest = new TransferObject.TMQuery();

                tmRequest.Dict = LanguageConversion.LanguageCodeCorrection(LanguageConversion.GetAbbreviatedFromFullPair(_ppVars.source + " -> " + _ppVars.target));
                tmRequest.SrcLang = LanguageConversion.GetLanguageCode(_ppVars.source);
                tmRequest.TarLang = LanguageConversion.GetLanguageCode(_ppVars.target);
                tmRequest.Fuzzy = false;
                tmRequest.SourceText = indSent;
                tmRequest.ResultLimit = 5;

                //return and new variables
                string searchResult = "";

                //return query values
                int colCount = Words.WordCountSpecific(_ppVars.source, indSent);//Number of words in the search string
                int wordsCount = colCount;
                tmRequest.CurrSentence = 0;

                //match percentages
                int thresholdMatchPercentage = 100;

                Document query = new Document();
                TransferObject.TMFilters qryFlts = new TransferObject.TMFilters();
                qryFlts.project = this.Project;
                qryFlts.client = this.Client;
                tmRequest.QueryFilters = qryFlts;

                tmRequest.Percent = 25;
                tmRequest.AutoPopPercent = 100;
                tmRequest.SourceText = indSent;

                double returnResult = 0.0;
				TransferObject.TMItem result = new TransferObject.TMItem();
                try
                {
                    // The server returns a serialized TMItem as a string; an empty string means no
                    // result.
                    searchResult = _fsRes.SearchFFTMStandard(tmRequest);

                    if (searchResult != "")
                    {
                        result = Utilities.Deserialize<TransferObject.TMItem>(searchResult);
						string inText = result.Source;
						// Source and Target each pack several entries separated by "#$#$", and
						// entry n of the target pairs with entry n of the source.
						string[] inTextArr = inText.Split(new string[] { "#$#$" }, StringSplitOptions.None);
						string inTran = result.Target;
						string[] inTranArray = inTran.Split(new string[] { "#$#$" }, StringSplitOptions.None);
						// When the first source entry is the none-found marker, the whole result
						// is skipped and 0 is returned.
						if (inTextArr[0] != NONE_FOUND)
                        {
                            for (int TMi = 0; TMi < inTextArr.Length; TMi++)
                            {
                                if (inTextArr[TMi] != "")
                                {
                                    int intOut = 0, targetTermNumber = 0, sourceSegStart = 0;
                                    RichTextBox recTemp = null;
                                    Color inColor = Color.Black;
                                    // Both word counts passed are the full sentence length, since
                                    // the server search uses the whole sentence instead of
                                    // windows.
                                    double inTMPercent = _masterForm.FindWordMatches(false, colCount, wordsCount, out thresholdMatchPercentage,
                                              LanguageConversion.GetLanguageCode(_ppVars.source), indSent, 0, ref recTemp, inColor, ref inTranArray[TMi], inTextArr[TMi],
                                              ref targetTermNumber, false, ref sourceSegStart);
                                    //Set the TM percent to this value if greater than the prior
                                    if (returnResult < inTMPercent)
                                        returnResult = inTMPercent;
                                }
                            }
                        }
                    }
                }
                catch
                {
                    //Catch everything and keep going.
                }
                return returnResult;
            }

            /// <summary>
            /// Method to take the indiviual source file and analyze the terms within it
            /// </summary>
            /// <param name="ppWorker"></param>
            private void GetTermsNormal(BackgroundWorker ppWorker)
            {
                //Used this to trace progress
                int traceLoop = 0;

                //Used to track terms and their frequency
                _ppVars.lbTerms = new List<string>();
                // Collects repeated multi-word phrases from the sentences of all files into
                // _ppVars.lbTerms. For each sentence and start word it grows a word gram while the
                // gram appears in more than one sentence and shrinks it when it does not. The
                // grams that pass frequency thresholds are kept, and any term already contained in
                // an accepted term is rejected.
                List<string> canidates = new List<string>();
                List<string> finalCanidates = new List<string>();
                string stringOfBannedTerms = "";
                // These punctuation marks are removed from every sentence before analysis, so
                // grams and containment checks work on text without them.
                string[] exceptionString = new string[] { "~", "`", "|", "《", "！", "<", ">", "，", "”", "。", ".", ";", ":", "!", "+", ",", "=", "?", "(", ")", "%", "$", "#", "@", "^", "&", "*", "{", "}", "[", "]", "\"" };
                List<string> allwrds = new List<string>();
                //Cleans the text for better analysis
                for (int fsIter = 0; fsIter < _fileSentences.Count; fsIter++)
                {
                    for (int fsIter2 = 0; fsIter2 < _fileSentences[fsIter].Count; fsIter2++)
                    {
                        string sntSent = _fileSentences[fsIter][fsIter2];
                        foreach (string cleanString in exceptionString)
                            sntSent = sntSent.Replace(cleanString, "");
                        allwrds.Add(sntSent);
                    }
                }


                // Matches any character other than a digit or space, so grams made only of numbers
                // and spaces are rejected.
                Regex rgx = new Regex("[^0-9 ]");

                
                    foreach (string indSent in allwrds)
                    {
                        traceLoop++;
                        ppWorker.ReportProgress(100 * traceLoop / allwrds.Count);
                        // Get's the number of words on a sentence by sentence basis
                        int sentWordCount = indSent.Split(' ').Length;

                        // Start word of the current gram. Word counts here come from splitting on
                        // single spaces, so repeated spaces add empty words.
                        int safetyCounter = 0;
                        //makes a frequency count of 2 words from most to least common
                        for (int intWordGrams = 2; (intWordGrams + safetyCounter <= sentWordCount); safetyCounter++)
                        {
                            // intWordGrams is set to 2 only once, by the for initializer, and
                            // keeps its value between start positions. When shrinking took it to
                            // 0, the while loop below does nothing for the later start positions
                            // of this sentence.
                            List<Strint> orderHolder = new List<Strint>();
                            while (!ppWorker.CancellationPending && intWordGrams > 0)
                            {
                                //This assembles the string for the current test of term collation

                                string rmXW = TranslationMemory.RemoveXWordsBegin(indSent, safetyCounter, LanguageConversion.LanguageCodeCorrection(LanguageConversion.GetAbbreviatedFromFullPair(_ppVars.source + " -> " + _ppVars.target)));
                                // GetXWords is given rmXW, so each start position builds grams
                                // from the words that follow it.
                                string tstString = TranslationMemory.GetXWords(rmXW, intWordGrams, LanguageConversion.LanguageCodeCorrection(LanguageConversion.GetAbbreviatedFromFullPair(_ppVars.source + " -> " + _ppVars.target)));
                                // When the helpers return an empty gram, the whole sentence is
                                // used as the candidate.
                                if (tstString == "")
                                    tstString = indSent;
                                //Does the interation of the analysis
                                if (!canidates.Contains(tstString) && rgx.IsMatch(tstString))//not all numbers
                                {
                                    canidates.Add(tstString);

                                    //Get the unique instances of this canidate
                                    int uniqueItems = 0;
                                    foreach (string ufText in allwrds)
                                    {
                                        // A sentence counts when it contains the gram,
                                        // case-insensitive, and one of these holds: the gram has
                                        // more than 2 words; the gram has 2 or more words and its
                                        // first or second word is longer than 4 characters; or the
                                        // gram is longer than 4 characters or all upper case. For
                                        // example, "data base" fails the first two tests, but its
                                        // length of 9 lets the third count it.
                                        if ((tstString.Trim().Split(' ').Length > 2 && ufText.ToLower().Contains(tstString.Trim().ToLower())) || (tstString.Trim().Split(' ').Length > 1 && (tstString.Trim().Split(' ')[0].Length > 4 || tstString.Trim().Split(' ')[1].Length > 4) && ufText.ToLower().Contains(tstString.Trim().ToLower())))
                                            uniqueItems++;
                                        else if (tstString.Trim() != "" && (ufText.ToLower()).Contains(tstString.Trim().ToLower()) && (tstString.Length > 4 || tstString.ToUpper() == tstString))
                                            uniqueItems++;
                                    }
                                    // Found in more than one sentence: record it and try one word
                                    // more. Otherwise try one word less; a gram already seen or
                                    // made only of digits ends the loop.
                                    if (uniqueItems > 1)
                                    {
                                        intWordGrams += 1;
                                        orderHolder.Add(new Strint(uniqueItems, tstString));//add unique word count/basis for sorting and the canidate string to stric int array for sorting
                                    }
                                    else
                                    {
                                        intWordGrams -= 1;
                                    }
                                }
                                else
                                    break;
                            }

                            //Sort and save the strings
                            string wordClump = "";
                            int wordClumpLength = 0;

                            // Walks the recorded grams from last to first, so longer grams added
                            // later are considered before their shorter prefixes.
                            for (int sndSortProcessCounter = orderHolder.Count - 1; sndSortProcessCounter >= 0; sndSortProcessCounter--)
                            {
                                Strint sndTemp2 = orderHolder[sndSortProcessCounter];
                                // Skips a gram contained in the previously accepted one only when
                                // its count is the same as that gram's.
                                if (!wordClump.Contains(sndTemp2.Word) || wordClumpLength != sndTemp2.Length)//used to get rid of some higher order issues with repeat analysis of canidate strings
                                {
									// With 1000 sentences, the limits are 3 and 10. A gram passes
									// when its count is above 3, or when it has more than 2 words
									// and a count above 1. It must also have 2 or more words or a
									// count below 10, so single words pass only with counts 4 to
									// 9.
									if ((sndTemp2.Length > allwrds.Count * .003 || (sndTemp2.Word.Trim().Split(' ').Length > 2 && sndTemp2.Length > 1)) && (sndTemp2.Word.Trim().Split(' ').Length > 1 || sndTemp2.Length < allwrds.Count * .01))
									if (!finalCanidates.Contains(sndTemp2.Word.ToLower().Trim()) && !stringOfBannedTerms.Contains(sndTemp2.Word.ToLower().Trim()))
                                    {
                                        _ppVars.lbTerms.Add(sndTemp2.Word.Trim());
                                        wordClump = sndTemp2.Word;
                                        wordClumpLength = sndTemp2.Length;
                                        finalCanidates.Add(sndTemp2.Word.ToLower().Trim());
                                        // Accepted terms are padded with spaces and joined, so a
                                        // later term that is a substring of any accepted one (for
                                        // example "data" after "data model") is rejected by the
                                        // Contains check above.
                                        stringOfBannedTerms = stringOfBannedTerms + " " + sndTemp2.Word.ToLower().Trim() + " ";
                                    }
                                }
                            }

                        }

                    }
            }

            /*V2 Get's the proper XWord grouping*/
            private string GetCanidateTerm(BackgroundWorker bgWorker, int startWord, string searchString, int lengthOfTerm)
            {
                // Returns lengthOfTerm words of searchString starting at word startWord, splitting
                // on single spaces. For "a b c d" with startWord 1 and length 2, the result is "b
                // c". When no space is left, the remaining word is appended with a leading space
                // on each pass, so a term longer than the remaining text repeats its last word.
                int termLoop = 0;
                string partialTerm = "";
                while (termLoop < startWord && !bgWorker.CancellationPending)
                {
                    // Removes everything up to and including the first space. When no space is
                    // left, IndexOf returns −1 and Remove(0, 0) leaves the string unchanged.
                    searchString = searchString.Remove(0, searchString.IndexOf(' ') + 1);
                    termLoop++;
                }

                int gramLoop = 0;
                while (gramLoop < lengthOfTerm && !bgWorker.CancellationPending)
                {
                    // The first word is added without a leading space, except when it is also the
                    // last word of the text.
                    if (searchString.IndexOf(' ') == -1)
                        partialTerm += " " + searchString;
                    else
                        if (gramLoop == 0)
                            partialTerm += searchString.Substring(0, searchString.IndexOf(' '));
                        else
                            partialTerm += " " + searchString.Substring(0, searchString.IndexOf(' '));

                    if (searchString.IndexOf(' ') != -1)
                        searchString = searchString.Remove(0, searchString.IndexOf(' ')).Trim();


                    gramLoop++;
                }
                return partialTerm;
            }

            /// <summary>
            /// Term extraction for Chinese or Japanese, by characters instead of words. Every
            /// substring of every cleaned sentence is tested, and a substring longer than 2
            /// characters that appears in more than one sentence becomes a term unless an accepted
            /// term contains it. The work grows with the square of sentence length times the number
            /// of sentences.
            /// </summary>
            private void GetTermsAsian(BackgroundWorker bgWorker)
            {
                //Used this to trace progress
                int traceLoop = 0;

                //Used to track terms and their frequency
                _ppVars.lbTerms = new List<string>();
                List<string> canidates = new List<string>();
                List<string> finalCanidates = new List<string>();
                string stringOfBannedTerms = "";
                string[] exceptionString = new string[] { "~", "《", "`", "|", "！", "<", ">", "，", "”", "。", ".", ";", ":", "!", "+", ",", "=", "?", "(", ")", "%", "$", "#", "@", "^", "&", "*", "{", "}", "[", "]", "\"" };
                List<string> allwrds = new List<string>();
                for (int fsIter = 0; fsIter < _fileSentences.Count; fsIter++)
                {
                    for (int fsIter2 = 0; fsIter2 < _fileSentences[fsIter].Count; fsIter2++)
                    {
                        string sntSent = _fileSentences[fsIter][fsIter2];
                        foreach (string cleanString in exceptionString)
                            sntSent = sntSent.Replace(cleanString, "");
                        allwrds.Add(sntSent);
                    }
                }

                int safetyCounter;
                int uniqueItems;
                foreach (string indSent in allwrds)
                {

                    traceLoop++;
                    bgWorker.ReportProgress(100 * traceLoop / allwrds.Count);
                    // For "abcd" the end position runs 4, 3, 2, 1 and the start from 0 up, giving
                    // "abcd", "bcd", "cd", "d", then "abc", "bc", "c", and so on. Longer
                    // substrings are tried first for each end position.
                    for (int sndSentGram = indSent.Length; sndSentGram > 0; sndSentGram--)
                    {
                        safetyCounter = 0;
                        while (safetyCounter < sndSentGram && !bgWorker.CancellationPending)
                        {

                            string tstString = indSent.Substring(safetyCounter, sndSentGram - safetyCounter);
                            safetyCounter++;

                            if (!canidates.Contains(tstString))
                            {
                                canidates.Add(tstString);

                                uniqueItems = 0;
                                foreach (string ufText in allwrds)
                                {
                                    // Substrings of 1 or 2 characters always count 0 here, so they
                                    // never become terms.
                                    if (tstString.Length > 2 && ufText.Contains(tstString))
                                        uniqueItems++;
                                }

                                //and last term check for all the terms used in here:
                                if (uniqueItems > 1 && !finalCanidates.Contains(tstString) && !stringOfBannedTerms.Contains(tstString))
                                {
                                    // The term is stored trimmed, while the containment list keeps
                                    // it as found. Later substrings inside an accepted term are
                                    // rejected by stringOfBannedTerms.
                                    _ppVars.lbTerms.Add(tstString.Trim());
                                    finalCanidates.Add(tstString.ToLower());
                                    stringOfBannedTerms = stringOfBannedTerms + " " + tstString + " ";
                                }
                            }
                        }
                    }
                }
            }
          
            /// <summary>
            /// Method to analyze text for QA.
            /// </summary>
            /// <param name="bgWorker"></param>
            /// <param name="e"></param>
            public void QAAnalyzeText(BackgroundWorker bgWorker, DoWorkEventArgs e)
            {
                // Builds the QA report for _qaVars.documents. It writes a header, then a summary
                // per document from GetQA_GetSegInfo, an editor list when more than one editor
                // appears, and project totals when there is more than one document. Progress
                // events carry the report so far. The master form's terminology is loaded per
                // document and reloaded without a document at the end.
                ResetVarsQA();

                //Results from the document processing
                int totalSegments = 0;
                int totalWords = 0;
                int totalTargetWords = 0;
                int totalRepeats = 0;

                //Used to build the output string
                string output = "";

                _totalWordsUntran = 0;
                _totalCharacters = 0;

                _fileNames.Clear();
                _totalCharacters = 0;
                string report = "";
                string minorEditing = "";
                // The same asterisk line frames the header and closes every section.
                const string Boundary = "***************************************************************\n";
                string fsSummary = Boundary +
                                   "Fluency Quality Assurance Report\n" +
                                   Boundary +
                                   "\nDate: " + System.DateTime.Now.ToShortDateString() +
                                   "\n\nTime: " + DateTime.Now.ToShortTimeString() +
                                   "\n\nFluency Version: " + _masterForm._formTextLong +
                                   "\n" + Boundary;
                report += fsSummary;

                // File names come from the documents, so the project totals condition below counts
                // documents.
                foreach (Document indDocument in _qaVars.documents)
                {
                    _fileNames.Add(indDocument.FullPath);
                }
                List<Document> documentCollection = _qaVars.documents;
                //Index for the while loop
                for (int valueCollectionIndex = 0; valueCollectionIndex < documentCollection.Count && !bgWorker.CancellationPending; valueCollectionIndex++)
                {
                    //Get the information for the excpetion list:
                    _masterForm.GetUserTerminology(documentCollection[valueCollectionIndex]);


                    // The master form loads the terminology of each document before it is counted,
                    // because GetTerminologyExceptions reads the form's terminology table.
                    int fileChars = documentCollection[valueCollectionIndex].SrcText.Trim().Length;
                    _totalCharacters += fileChars;

                    //count the number of segments for this file
                    int segCount = ((List<SentenceClass>)documentCollection[valueCollectionIndex].Segments).Count;
                    //Trackes the number of files so far
                    string sourceLang;
                    string targetLang;
                    sourceLang = LanguageConversion.GetSourceFromFullPair(documentCollection[valueCollectionIndex].LanguagePair);
                    targetLang = LanguageConversion.GetTargetFromFullPair(documentCollection[valueCollectionIndex].LanguagePair);
                    // Segment counts come from the stored segment list, not from splitting the
                    // text again.
                    totalSegments = totalSegments + segCount;

                    bgWorker.ReportProgress(5, output);

                    // =================Word and Character Counts============================
                    int sourceWords = 0;

                    // Word counts are taken from the document's SourceCount and TargetCount rather
                    // than counted here.
                    sourceWords = documentCollection[valueCollectionIndex].SourceCount;

                    totalWords += sourceWords;
                    totalTargetWords += documentCollection[valueCollectionIndex].TargetCount;
                    bgWorker.ReportProgress(10, output);

                    // Do QA anaylasis and psuedo TM Column analysis
                    if (!bgWorker.CancellationPending)
                    {
                        // Fills num* with segment counts and hNum* with matched words for this
                        // document; the segment counts are then added into tot*.
                        GetQA_GetSegInfo(bgWorker, valueCollectionIndex);

                        tot100 += num100;
                        tot90 += num90;
                        tot80 += num80;
                        tot70 += num70;
                        tot60 += num60;
                        tot50 += num50;
                    }

                    //sets local variables pulled from the report
                    bgWorker.ReportProgress(15, output);
                    // totRepeats is the sum of matched words over all bands; the report prints it
                    // as words matched by translation memories and subtracts it from source words
                    // to give unique words.
                    int totRepeats = hNum100 + hNum90 + hNum80 + hNum70 + hNum60 + hNum50;
                    totalRepeats += totRepeats;
                    hTot100 += hNum100;
                    hTot90 += hNum90;
                    hTot80 += hNum80;
                    hTot70 += hNum70;
                    hTot60 += hNum60;
                    hTot50 += hNum50;

                    if (sourceWords > 0 && !bgWorker.CancellationPending)
                    {
                        minorEditing = ""; //minor editing is an aggregate of all editing information
                        // In each band line, "Segments" prints the num* segment count and "Matched
                        // Words" prints the hNum* word count for the same band.
                        minorEditing = minorEditing + "Summary for " + Path.GetFileName(documentCollection[valueCollectionIndex].FullPath) + "\n" + Boundary +

                            //segment totals
                            "\nTotal Segments: " + ((List<SentenceClass>)documentCollection[valueCollectionIndex].Segments).Count +
                            "\n\tTranslated Segments: " + _translatedSegments +
                            "\n\tUntranslated Segments: " + _untranlatedSegments +


                            //tm matches
                            "\n\nTranslation Memory Matches:" +
                            "\n\t100% Matched Segments: " + num100 + "\tMatched Words: " + hNum100 +
                            "\n\t99-90% Matched Segments: " + num90 + "\tMatched Words: " + hNum90 +
                            "\n\t89-80% Matched Segments: " + num80 + "\tMatched Words: " + hNum80 +
                            "\n\t79-70% Matched Segments: " + num70 + "\tMatched Words: " + hNum70 +
                            "\n\t69-60% Matched Segments: " + num60 + "\tMatched Words: " + hNum60 +
                            "\n\t59-50% Matched Segments: " + num50 + "\tMatched Words: " + hNum50 +
                            "\n\tTotal words matched by Translation Memories = " + totRepeats +


                            //term info
                            "\n\nTerminology Summary:" +
                            "\n\tTotal Terms: " + _totalTerms +
                            "\n\tTotal Hits: " + _totalTermHit +
                            "\n\tTotal Misses: " + _totalTermMiss +

                            //word counts
                            "\n\nTotal Source Words: " + documentCollection[valueCollectionIndex].SourceCount +
                            "\n\tUnique Source Words: " + (documentCollection[valueCollectionIndex].SourceCount - totRepeats) +
                            "\n\tRepeated Source Words: " + totRepeats +
                            "\n\tTotal Target Words: " + documentCollection[valueCollectionIndex].TargetCount + "\n" + Boundary;
                        report += minorEditing;
                        // The editor list is written only when more than one editor appears in the
                        // document; with one editor it is left out.
                        if (_editors.Count > 1)
                        {
                            report += "\n\n";
                            foreach (StringSet editor in _editors)
                            {
                                string addOnString = "";
                                // Inserts " and" right before the last comma of the segment list,
                                // leaving a single-number list unchanged.
                                int plc = editor[Side_Numbers].LastIndexOf(',');
                                string kt = (plc > -1) ?
                                            editor[Side_Numbers].Insert(plc, " and") :
                                             editor[Side_Numbers];
                                addOnString += editor[Side_Editor] + " worked on segment(s) " + kt + "\n";
                                report += addOnString;
                            }
                            report += "\n";
                        }
                    }
                    output = report;

                    bgWorker.ReportProgress(100, output);
                }

                //Collect the project totals of the documents.......
                string projectStats = "";
                // Totals need more than one document, no cancellation and at least one source
                // word.
                if (!bgWorker.CancellationPending && _fileNames.Count > 1 && totalWords > 0)
                {
                    projectStats = projectStats + (_qaVars.isProject ? "Project Totals\n" : "Totals of all Open Documents\n") + Boundary +

                        //segment totals
                        "\nTotal Segments: " + totalSegments +
                        "\n\tTranslated Segments: " + _totalTranslatedSegments +
                        "\n\tUntranslated Segments: " + _totalUntranslatedSegments +


                        //tm matches
                        "\n\nTranslation Memory Matches:" +
                        "\n\t100% Matched Segments: " + tot100 + "\tMatched Words: " + hTot100 +
                        "\n\t99-90% Matched Segments: " + tot90 + "\tMatched Words: " + hTot90 +
                        "\n\t89-80% Matched Segments: " + tot80 + "\tMatched Words: " + hTot80 +
                        "\n\t79-70% Matched Segments: " + tot70 + "\tMatched Words: " + hTot70 +
                        "\n\t69-60% Matched Segments: " + tot60 + "\tMatched Words: " + hTot60 +
                        "\n\t59-50% Matched Segments: " + tot50 + "\tMatched Words: " + hTot50 +
                        "\n\tTotal words matched by Translation Memories = " + totalRepeats +


                        //term info
                        "\n\nTerminology Summary:" +
                        "\n\tTotal Terms Tracked: " + _termGrandTotal +
                        "\n\tTotal Hits: " + _termGrandTotalHit +
                        "\n\tTotal Misses: " + _termGrandTotalMiss +

                        //word counts
                        "\n\nTotal Source Words: " + totalWords +
                        "\n\tUnique Source Words: " + (totalWords - totalRepeats) +
                        "\n\tRepeated Source Words: " + totalRepeats +
                        "\n\tTotal Target Words: " + totalTargetWords +
                        "\n" + Boundary;
                    output += projectStats;
                }

                // Called without a document after the loop, unlike the per-document calls above.
                _masterForm.GetUserTerminology();

                //End routines
                if (!bgWorker.CancellationPending)
                    e.Result = output;
            }

            /// <summary>
            /// Creates the report of tm match percentages and other QA data.
            /// </summary>
            /// <param name="bgWorker"></param>
            /// <param name="index"></param>
            private void GetQA_GetSegInfo(BackgroundWorker bgWorker, int index)
            {
                // Zeroes every per-document counter and the editor table, so the caller reads
                // values for this document alone after the call.
                num100 = 0; num90 = 0; num80 = 0; num70 = 0; num60 = 0; num50 = 0;
                hNum100 = 0; hNum90 = 0; hNum80 = 0; hNum70 = 0; hNum60 = 0; hNum50 = 0;
                _translatedSegments = 0; _untranlatedSegments = 0;
                _totalTerms = _totalTermMiss = _totalTermHit = 0;
                _editors.Clear();
                string language = LanguageConversion.GetSourceFromFullPair(_qaVars.documents[index].LanguagePair);

                for (int i = 0; (i < ((List<SentenceClass>)_qaVars.documents[index].Segments).Count) && !bgWorker.CancellationPending; i++)
                {
                    SentenceClass tempSent = ((List<SentenceClass>)_qaVars.documents[index].Segments)[i];
                    if (!(bgWorker.CancellationPending))
                    {
                        // (i & 127) is 0 at i = 0, 128, 256 and so on, so a progress event is sent
                        // once every 128 segments.
                        if ((i & 127) == 0)
                            bgWorker.ReportProgress(0); // update every 128 lines processed
                        string tgtlang = tempSent.Source;

                        //See if enough text here for anayzing:
                        if (FluencyRegEx._notAllNums.IsMatch(tgtlang) && tempSent.tmMatchPercent > 0)
                        {
                            // For example, a segment at 95% adds 1 to num90 and
                            // CalculateRepeats(0.95) words to hNum90. Matches between 1% and 49%
                            // take this branch but count in no band and not as translated or
                            // untranslated.
                            if (tempSent.tmMatchPercent >= 100)
                            {
                                num100++;
                                hNum100 += CalculateRepeats((float)tempSent.tmMatchPercent / 100, language, tgtlang);
                            }
                            else if (tempSent.tmMatchPercent >= 90)
                            {
                                num90++;
                                hNum90 += CalculateRepeats((float)tempSent.tmMatchPercent / 100, language, tgtlang);
                            }
                            else if (tempSent.tmMatchPercent >= 80)
                            {
                                num80++;
                                hNum80 += CalculateRepeats((float)tempSent.tmMatchPercent / 100, language, tgtlang);
                            }
                            else if (tempSent.tmMatchPercent >= 70)
                            {
                                num70++;
                                hNum70 += CalculateRepeats((float)tempSent.tmMatchPercent / 100, language, tgtlang);
                            }
                            else if (tempSent.tmMatchPercent >= 60)
                            {
                                num60++;
                                hNum60 += CalculateRepeats((float)tempSent.tmMatchPercent / 100, language, tgtlang);
                            }
                            else if (tempSent.tmMatchPercent >= 50)
                            {
                                num50++;
                                hNum50 += CalculateRepeats((float)tempSent.tmMatchPercent / 100, language, tgtlang);
                            }
                        }
                        else
                        {
                            // Only segments without a stored match, or with an all-digit source,
                            // are split into translated and untranslated, by whether the target is
                            // blank after trimming.
                            if (tempSent.Target.Trim() == "")
                                _untranlatedSegments++;
                            else
                                _translatedSegments++;
                        }
                        // IndexOf finds the position of this segment object in the list, which
                        // GetTerminologyExceptions uses to read it again.
                        GetTerminologyExceptions(bgWorker, index, ((List<SentenceClass>)_qaVars.documents[index].Segments).IndexOf(tempSent), out _termMiss, out _termHit);
                        _totalTerms += (_termHit + _termMiss);
                        _totalTermHit += _termHit;
                        _totalTermMiss += _termMiss;
                        // A Translator value can list several people separated by commas or
                        // spaces. Each name is recorded once, with 1-based segment numbers
                        // appended in order: a person on segments 0 and 4 gets "1, 5".
                        string[] allNames = tempSent.Translator.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string person in allNames)
                        {
                            int place = _editors.IndexOf(true, 0, person);
                            if (place > -1)
                                _editors[place, Side_Numbers] += ", " + (i + 1);
                            else
                                _editors.Add(new string[] { person, (i + 1) + "" });
                        }
                    }
                }
                // Per-document sums go into the grand totals here, after the loop, so a cancelled
                // run still adds what it counted.
                _termGrandTotal += _totalTerms;
                _termGrandTotalHit += _totalTermHit;
                _termGrandTotalMiss += _totalTermMiss;
                _totalTranslatedSegments += _translatedSegments;
                _totalUntranslatedSegments += _untranlatedSegments;
            }
           
            /// <summary>
            /// Returns the word count of the text scaled by percent and truncated by the int cast:
            /// 7 words at 0.95 give 6.65, which becomes 6.
            /// </summary>
            private int CalculateRepeats(float percent, string locale, string sourceText)
            {
                int wordCount = Words.WordCountSpecific(LanguageConversion.GetLanguageCodeFromLocale(locale), sourceText);
                wordCount = (int)(wordCount * percent);
                return wordCount;
            }

            /// <summary>
            /// Counts the terminology hits and misses of a segment against the terminology table.
            /// </summary>
            /// <param name="bgworker"></param>
            /// <param name="index">The Index of the Document</param>
            /// <param name="seg">The index of the segment</param>
            /// <param name="misses"></param>
            /// <param name="hits"></param>
            private void GetTerminologyExceptions(BackgroundWorker bgworker, int index, int seg, out int misses, out int hits)
            {
                // For each row of the master form's terminology table, counts the Term in the
                // segment source and the Gloss in the plain text of the RTF target. When the term
                // occurs in the source, the target count is added to hits and the difference
                // between the two counts is added to misses. Any exception ends the count with the
                // values reached so far.
                misses = hits = 0;
                RichTextBox rt = new RichTextBox();
                // Busy-waits, yielding with Sleep(0), until the master form's terminology worker
                // is idle, so the table is not read while it is being reloaded.
                while (_masterForm.TerminologyBGWorkerIsBusy && !bgworker.CancellationPending)
                    System.Threading.Thread.Sleep(0);
                if (!bgworker.CancellationPending)
                {
                    try
                    {
                        string Orig;
                        string Trans;
                        if (_masterForm._trackedTermCaseSensitive)
                        {
                            // In case-sensitive mode the target is matched against the plain text
                            // as the box returns it, without lowering its case; the other branch
                            // lowers it.
                            rt.Rtf = Orig = ((List<SentenceClass>)_qaVars.documents[index].Segments)[seg].Target;
                            Trans = ((List<SentenceClass>)_qaVars.documents[index].Segments)[seg].Source;
                            Orig = rt.Text;
                        }
                        else
                        {
                            // The target is stored as RTF, so it is loaded into a RichTextBox and
                            // its Text gives the plain words to search.
                            rt.Rtf = ((List<SentenceClass>)_qaVars.documents[index].Segments)[seg].Target;
                            Trans = ((List<SentenceClass>)_qaVars.documents[index].Segments)[seg].Source.ToLower();
                            Orig = rt.Text.ToLower();
                        }
                        // Each row is read with the case handling chosen once for the segment, so
                        // source, target, Term and Gloss are all compared in the same case.
                        for (int termIndex = 0; termIndex < _masterForm._terminologyTable.Rows.Count; termIndex++)
                        {
                            string Term, Gloss;
                            if (_masterForm._trackedTermCaseSensitive)
                            {
                                Term = _masterForm._terminologyTable.Rows[termIndex]["Term"].ToString();
                                Gloss = _masterForm._terminologyTable.Rows[termIndex]["Gloss"].ToString();
                            }
                            else
                            {
                                Term = _masterForm._terminologyTable.Rows[termIndex]["Term"].ToString().ToLower();
                                Gloss = _masterForm._terminologyTable.Rows[termIndex]["Gloss"].ToString().ToLower();
                            }
                            // Counts can overlap, as GetTerminologyHits counts every start
                            // position.
                            int sourceCount = GetTerminologyHits(Trans, Term);
                            int targetCount = GetTerminologyHits(Orig, Gloss);
                            if (sourceCount > 0)
                            {
                                // A term twice in the source with the gloss once in the target
                                // gives 1 miss and 1 hit; with the gloss three times it gives 1
                                // miss and 3 hits. Rows whose term is absent from the source add
                                // nothing.
                                misses += Math.Abs(targetCount - sourceCount);
                                hits += targetCount;
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
            /// <summary>
            /// Returns how many times matchText occurs in text. A null text throws inside the try
            /// and returns 0. An empty matchText is found at every position and counts once per
            /// character.
            /// </summary>
            private int GetTerminologyHits(string text, string matchText)
            {
                int pos = 0;
                int nHits = 0;
                try
                {
                    // Starts at pos 0 and searches from pos, so a match that begins at index 0
                    // of the text is counted.
                    while (pos > -1 && pos < text.Length)
                    {
                        // Each hit advances the search by one character only, so overlapping
                        // matches count separately: "aa" in "aaaa" counts 3 (at 0, 1 and 2).
                        pos = text.IndexOf(matchText, pos);
                        if (pos > -1) { nHits++; pos++; }
                    }
                }
                catch { }
                return nHits;
            }
			/// <summary>
			/// Hands the project TM bands, word total and character total to a price calculator, so
			/// it reflects the most recent PPAnalyzeText run on this instance.
			/// </summary>
			internal ProjectPriceCalculator CreateCalculator()
			{
				return new ProjectPriceCalculator(tot100, tot90, tot80, tot70, tot60, tot50, _totalWords, _totalCharacters, false);
			}
		}
    }
}
