/*
 * Holds the form's shared state and its single-instance handling, along with an obsolete report
 * builder. A static _instance tracks the form shown last: GetInstance creates one on request under
 * a lock, and OnShown closes any earlier form and takes its place. InitRemote connects the form to
 * Remote.Server when Program.gotLock is set and maps incoming message commands to form actions
 * through the Action delegate. GenerateQAReport walks a document's segments, buckets them by
 * translation memory score and sums repeated words through CalculateRepeats.
 */
using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.IO;
using System.Media;
using System.Resources;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Runtime.Remoting.Services;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using BCL.EasyConverterLib.Interop;

namespace Fluency
{
    public partial class Form1 : Form, IDualDocSerchable
    {

        #region Constants

        /// <summary>
        /// Caption for the error message boxes in the XLIFF load path.
        /// </summary>
        private const string CAPTION_ERROR = "Error";
        #endregion

        #region Data
        /// <summary>
        /// _curDoc indexes _Documents to give the document being edited; XLIFFGetTarget expands
        /// markers through that document's code table.
        /// </summary>
        public DocumentList _Documents;
        public int _curDoc;


        public string _formTextLong;

        /// <summary>
        /// Progress window shown by GenerateQAReport while it runs and closed before it returns.
        /// </summary>
        private LoadStatus _ldStatus;

        //loadDoc is an internally accessed document
        //used for multi-file processing.
        public Document _loadDoc;




        private System.Windows.Forms.DataGridViewTextBoxColumn Source;

        #endregion

        #region Singleton Methods

        /// <summary>
        /// The running main window. GetInstance creates it only when asked, and OnShown replaces it
        /// with whichever form is shown last.
        /// Static, so there is at most one value for the whole process, set by whichever instance
        /// last assigned it.
        /// </summary>
        private static Form1 _instance;
        /// <summary>
        /// Set by InitRemote and left null when Program.gotLock is false; each Remote.Message is
        /// routed on its Command, Ping does nothing and any other command is ignored.
        /// </summary>
        public System.Action<Remote.Message> Action;
        /// <summary>
        /// Lock object for GetInstance, so two callers cannot both see null and create two forms.
        /// </summary>
        private static readonly object SyncRoot = new object();

        /// <summary>
        /// Never creates a form, so it gives null until one has been created or shown.
        /// </summary>
        internal static Form1 Instance
        {
            get
            {
                return GetInstance(false);
            }
        }

        [DebuggerNonUserCode]
        public static Form1 GetInstance(bool createIfNull)
        {
            // Only the check-and-create is locked; the read that follows is not.
            lock (SyncRoot)
            {
                if (createIfNull && _instance == null) _instance = new Form1();
            }
            return _instance;
        }

        protected override void OnShown(EventArgs e)
        {
            // The form being shown becomes the instance; an earlier one is closed first, and any
            // exception from closing it is ignored.
            if (_instance != this)
            {
                //if a form is already here, try to close it
                if (_instance != null)
                {
                    try
                    {
                        _instance.Close();
                    }
                    catch
                    {
                        //swallow since it is OK if it wasn't closing
                    }
                }
                _instance = this;
            }
            base.OnShown(e);
            // The Clock timer, when present, is enabled only once the form has been shown.
            if (Clock != null) Clock.Enabled = true;
        }

        public bool IsDead
        {
            get
            {
                //the form variable CANNOT be null, or else our use
                //of Form1.Instance will always create a new Form1
                //however, when closing a form, we need to see if the
                //form is basically dead. If the form is visible we know it isn't,
                //otherwise we check if any owned forms are visible.
                //If there are no visible owned forms, and the main form is not
                //visible, we know the system is closing.
                //The reason we check for owned forms is we want to hide all forms
                //on close, not exit until they are all done. However, we still need
                //to start the close event on the main form so that the other tools can ask
                //permission to close.

                bool isDead = true;
                // E.g. hidden with two owned forms, one of them visible: not dead; hidden with no
                // owned forms or none visible: dead; visible: never dead.
                if (!Visible && OwnedForms.Length < 1) return true;
                if (!Visible)
                {
                    foreach (Form f in OwnedForms)
                    {
                        if (f.Visible) isDead = false;
                    }
                }
                else return false;
                return isDead;
            }
        }

        public void InitRemote()
        {
            if (Program.gotLock)
            {
                // The server is given this form and started before Action is assigned.
                Remote.Server.MainForm = this;
                Remote.Server.Run();
                Action = thing =>
                {
                    switch (thing.Command)
                    {
                        case Remote.Commands.OpenFile:
                            OpenFileArgs(thing.Args);
                            break;
                        case Remote.Commands.SwitchDocument:
                            SwitchDocument(thing.Args);
                            break;
                        case Remote.Commands.ToggleTimer:
                            ToggleTimer();
                            break;
                        case Remote.Commands.Ping:
                            break;
                    }
                };
            }
        }

        #endregion

        #region IDualDocSearchable methods
        public void ReplaceAll(Regex search, string replaceWith, bool inSelectionOnly, out int count)
        {
            count = -2;
        }


        public void Replace(string replaceText, string findText, int start)
        {
        }
        #endregion

        /// <summary>
        /// The true flag makes any use of this method from non-obsolete code an error.
        /// </summary>
        [Obsolete("Use ReportGen instead", true)]
        public string GenerateQAReport(Document doc)
        {
            _ldStatus = new LoadStatus("Generating Quality Assurance Report", "");
            _ldStatus.Show(this);
            _ldStatus.Refresh();



            RichTextBox rtfHold = new RichTextBox();
            string finHold = "";
            int irepID = 0, irepNonID = 0, repID = 0, repNonID = 0, repIDTotal = 0;
            int perf = 0, perfRep = 0;
            int notPerf = 0;
            int notTrans = 0;
            int fuzzy99 = 0, fuzzy99Rep = 0;
            int fuzzy94 = 0, fuzzy94Rep = 0;
            int fuzzy84 = 0, fuzzy84Rep = 0;
            int fuzzy74 = 0, fuzzy74Rep = 0;

            string sourceTextTotal = "";
            string targetTextTotal = "";

            string reportHeader =
              "***************************************************************\nFluency Quality Assurance Report\n***************************************************************\n\n"
              + "Date: " + DateTime.Now.ToShortDateString() + "\n\n"
              + "Time: " + DateTime.Now.ToShortTimeString() + "\n\n"
              + "Filename: " + Path.GetFileNameWithoutExtension(doc.FullPath) + "." + doc.DefaultFileFormat + "\n\n"
              + "Fluency Version: " + _formTextLong + "\n"
              + "***************************************************************\n";
            string reportSegment =
              "";
            string reportSummary =
              "";

            for (int a = 0; a < doc.Segments.Count; a++)
            {
                sourceTextTotal += " " + doc.Segments[a].Source;
                string sourceText = doc.Segments[a].Source;
                // Target is RTF; the rich text box turns it into plain text for the target word
                // count.
                rtfHold.Rtf = doc.Segments[a].Target;
                targetTextTotal += rtfHold.Text + " ";
                reportSegment += "Segment " + (a + 1) + "\n";
                // Scores are bucketed: exactly 100 is a full match, 96–99, 86–95, 76–85 and 51–75
                // are fuzzy bands, and 1–50 falls in none. Segments whose source fails _notAllNums
                // skip these buckets and are counted as translated or untranslated instead.
                if (doc.Segments[a].tmMatchPercent == 100 && FluencyRegEx._notAllNums.IsMatch(sourceText))
                {
                    finHold = "100% match";
                    perf++;
                    perfRep = CalculateRepeats(perfRep, 1, doc.SrcLocale, sourceText);
                }
                else if (doc.Segments[a].tmMatchPercent < 100 && doc.Segments[a].tmMatchPercent > 0 && FluencyRegEx._notAllNums.IsMatch(sourceText))
                {
                    finHold = "";
                    if (doc.Segments[a].tmMatchPercent > 95)
                    {
                        fuzzy99++;
                        // Each band adds a fraction of the segment's source words as repeats: a
                        // segment scored 90 with 10 words falls in the second band and adds
                        // (int)(10 * 0.9) = 9.
                        fuzzy99Rep = CalculateRepeats(fuzzy99Rep, .95, doc.SrcLocale, sourceText);
                    }
                    else if (doc.Segments[a].tmMatchPercent > 85)
                    {
                        fuzzy94++;
                        fuzzy94Rep = CalculateRepeats(fuzzy94Rep, .9, doc.SrcLocale, sourceText);
                    }
                    else if (doc.Segments[a].tmMatchPercent > 75)
                    {
                        fuzzy84++;
                        fuzzy84Rep = CalculateRepeats(fuzzy84Rep, .8, doc.SrcLocale, sourceText);
                    }
                    else if (doc.Segments[a].tmMatchPercent > 50)
                    {
                        fuzzy74++;
                        fuzzy74Rep = CalculateRepeats(fuzzy74Rep, .63, doc.SrcLocale, sourceText);
                    }
                }
                else if (doc.Segments[a].Target.Trim() == "")
                {
                    finHold = "Untranslated";
                    notTrans++;
                }
                else
                {
                    finHold = "Translated";
                    notPerf++;
                }

                reportSegment += "\tTranslation Memory match: " + finHold + "\n";
                reportSegment += "\tTerminology:\n";
                if (finHold == "Untranslated") reportSegment += "\t\tCondition: Untranslated\n";
                else reportSegment += GetTerminologyExceptions(a, out irepID, out irepNonID);
                repIDTotal += irepID + irepNonID;
                repID += irepID;
                repNonID += irepNonID;

            }

            // Word counts use each locale's language code, over all sources and all targets joined
            // with spaces.
            int sourceWordCount = Words.WordCountSpecific(LanguageConversion.GetLanguageCodeFromLocale(doc.SrcLocale), sourceTextTotal);
            int targWordCount = Words.WordCountSpecific(LanguageConversion.GetLanguageCodeFromLocale(doc.TarLocale), targetTextTotal);


            reportSummary += "Summary\n";
            reportSummary += "***************************************************************\n\n";
            reportSummary += "Total Segments: " + doc.Segments.Count
              + "\n\tTranslated Segments: " + notPerf
              + "\n\tUntranslated Segments: " + notTrans
              + "\n\t100% Matched Segments: " + perf + "\tRepeated Words: " + perfRep
              + "\n\t99-95% Matched Segments: " + fuzzy99 + "\tRepeated Words: " + fuzzy99Rep
              + "\n\t94-85% Matched Segments: " + fuzzy94 + "\tRepeated Words: " + fuzzy94Rep
              + "\n\t84-75% Matched Segments: " + fuzzy84 + "\tRepeated Words: " + fuzzy84Rep
              + "\n\t74-50% Matched Segments: " + fuzzy74 + "\tRepeated Words: " + fuzzy74Rep
              + "\n\n";




            reportSummary = reportSummary + "Terminology Summary: "
              + "\n\tTotal Terms: " + repIDTotal
              + "\n\tTotal Hits: " + repNonID
              + "\n\tTotal Misses: " + repID
              + "\n\n";

            reportSummary = reportSummary + "Total Source Words: " + sourceWordCount
              + "\n\tUnique Source Words: " + (sourceWordCount - perfRep + fuzzy99Rep + fuzzy94Rep + fuzzy84Rep + fuzzy74Rep)
              + "\n\tRepeated Source Words: " + (perfRep + fuzzy99Rep + fuzzy94Rep + fuzzy84Rep + fuzzy74Rep)
              + "\nTotal Target Words: " + targWordCount + "\n";

            reportSummary = reportSummary + "***************************************************************";

            string fin = reportHeader + reportSummary;

            _ldStatus.Close();

            return fin;
        }


        [Obsolete("Use ReportGen instead", true)]
        private int CalculateRepeats(int repeats, double percent, string locale, string sourceText)
        {
            // E.g. 7 words at 0.63 gives 4.41, truncated to 4 and added to the running total.
            int temp = Words.WordCountSpecific(LanguageConversion.GetLanguageCodeFromLocale(locale), sourceText);
            temp = (int)(temp * percent);
            repeats += temp;
            return repeats;
        }
    }
}
