/*
 * Profiles either the chosen files or, when none are listed, the current source text. It runs
 * ReportGen.PPAnalyzeText on a background worker so the form stays responsive. Analyze builds a
 * fresh ReportGen and PPVars from the check boxes and the document's language pair, fills its
 * parallel text lists and starts the worker. Progress reports replace the report box as they
 * arrive, and Completed shows the final result and the term list. The last ReportGen is kept in
 * _gen, so Export CSV and Price do nothing until an analysis has been started; Translate Files
 * hands the raw file texts to the main window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Fluency.SuiteTools;

namespace Fluency
{
    /// <summary>
    /// Tools > Document/Project Profiler: word counts, TM match bands, in-text repetitions and term candidates of the
    /// current source text or of chosen files (ReportGen.PPAnalyzeText), with CSV export, the price calculator and
    /// the hand-back of the files' text to the editor.
    /// </summary>
    public class ProjectProfile : System.Windows.Forms.Form
    {
        readonly Form1 _master;
        readonly WSTRichTextBox _source;
        readonly Enterprise _settings;
        readonly FluencyServer _fsRes;
        /// <summary>
        /// Sends progress to the bar and the report box, and is cancelled by pressing Analyze again
        /// while it runs.
        /// </summary>
        readonly BackgroundWorker _worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
        readonly CheckBox _tm = new CheckBox { Text = "TM matches", Checked = true, Left = 10, Top = 10, AutoSize = true },
            _homo = new CheckBox { Text = "In-text repetitions", Checked = true, Left = 120, Top = 10, AutoSize = true },
            _terms = new CheckBox { Text = "Term candidates", Left = 270, Top = 10, AutoSize = true },
            _table = new CheckBox { Text = "Table report", Left = 400, Top = 10, AutoSize = true };
        readonly ListBox _files = new ListBox { Left = 10, Top = 40, Width = 400, Height = 80 };
        readonly TextBox _report = new TextBox { Left = 10, Top = 160, Width = 400, Height = 300, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };
        readonly ListBox _termList = new ListBox { Left = 420, Top = 180, Width = 150, Height = 280 };
        readonly ProgressBar _progress = new ProgressBar { Left = 10, Top = 130, Width = 400 };
        /// <summary>
        /// _gen and _vars hold the latest run and are replaced together in Analyze. Completed reads
        /// the terms from _vars, and ExportCsv reads the CSV from _gen's results.
        /// </summary>
        ReportGen _gen;
        PPVars _vars;

        public ProjectProfile(Form1 master, WSTRichTextBox source, Enterprise settings, FluencyServer fsRes)
        {
            _master = master;
            _source = source;
            _settings = settings;
            _fsRes = fsRes;
            Text = "Document/Project Profiler";
            ClientSize = new System.Drawing.Size(580, 470);
            string[] names = { "Add Files...", "Clear Files", "Analyze", "Export CSV...", "Price...", "Translate Files" };
            // Each action matches the button name at the same index; Price is ignored until an
            // analysis has created _gen.
            EventHandler[] actions = { AddFiles, (s, e) => _files.Items.Clear(), Analyze, ExportCsv, (s, e) => { if (_gen != null) _gen.CreateCalculator().Show(this); }, TranslateFiles };
            for (int i = 0; i < names.Length; i++)
            {
                // Buttons stack down the right side, 22 pixels apart: the sixth, Translate Files,
                // sits at 40 + 5 × 22 = 150.
                Button b = new Button { Text = names[i], Left = 420, Top = 40 + i * 22, Width = 150, Height = 22 };
                b.Click += actions[i];
                Controls.Add(b);
            }
            Controls.AddRange(new Control[] { _tm, _homo, _terms, _table, _files, _report, _termList, _progress });
            // The ReportGen travels as the worker argument, and PPAnalyzeText gets the worker so
            // it can report progress and see a cancel request.
            _worker.DoWork += (s, e) => ((ReportGen)e.Argument).PPAnalyzeText(_worker, e);
            // Progress text uses bare \n line ends, which a multiline TextBox does not break on,
            // so they become \r\n.
            _worker.ProgressChanged += (s, e) => { _progress.Value = e.ProgressPercentage; if (e.UserState != null) _report.Text = e.UserState.ToString().Replace("\n", "\r\n"); };
            _worker.RunWorkerCompleted += Completed;
        }

        void AddFiles(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog { Multiselect = true, Filter = "Text and RTF files|*.txt;*.rtf|All files|*.*" };
            if (dlg.ShowDialog(this) == DialogResult.OK)
                _files.Items.AddRange(dlg.FileNames);
        }

        /// <summary>The text of a file: RTF through a rich text box, anything else as text.</summary>
        static string ReadText(string file)
        {
            // Other files are read as text with File.ReadAllText's byte order mark detection. RTF
            // is loaded into an off-screen RichTextBox so that only its plain text, without
            // markup, is returned.
            if (!file.EndsWith(".rtf", StringComparison.OrdinalIgnoreCase))
                return File.ReadAllText(file);
            using (RichTextBox box = new RichTextBox())
            {
                box.LoadFile(file);
                return box.Text;
            }
        }

        void Analyze(object sender, EventArgs e)
        {
            // While a run is busy the same button cancels it instead of starting a second one,
            // since RunWorkerAsync on a busy worker throws.
            if (_worker.IsBusy)
            {
                _worker.CancelAsync();
                return;
            }
            Document doc = _master._Documents[_master._curDoc];
            // A document without its own pair falls back to the main window's languages, joined as
            // "Source -> Target" so the LanguageConversion helpers can split it.
            string pair = string.IsNullOrEmpty(doc.LanguagePair) ? _master._SrcLang + " -> " + _master._TarLang : doc.LanguagePair;
            PPVars vars = _vars = new PPVars
            {
                source = LanguageConversion.GetSourceFromFullPair(pair), target = LanguageConversion.GetTargetFromFullPair(pair),
                getTMPercent = _tm.Checked, getHomogeneity = _homo.Checked, getTerms = _terms.Checked, getTradosOut = _table.Checked
            };
            _gen = new ReportGen(this, _master, _settings, _fsRes, vars) { Results = new ProjectProfileResults() };
            // Enterprise mode needs both settings and their TM and term server flag.
            _gen._enterprise = _settings != null && _settings._tmAndTermServer;
            foreach (string file in _files.Items)
            {
                _gen.FileNames.Add(file);
                _gen.AnalyzeTexts.Add(ReadText(file));
            }
            // With no listed files, the editor's source text is analysed alone and FileNames stays
            // empty.
            if (_gen.AnalyzeTexts.Count == 0)
                _gen.AnalyzeTexts.Add(_source.Text);
            // One empty sentence list per text keeps FileSentences index-aligned with
            // AnalyzeTexts.
            foreach (string text in _gen.AnalyzeTexts)
                _gen.FileSentences.Add(new List<string>());
            _termList.Items.Clear();
            _report.Text = "";
            _worker.RunWorkerAsync(_gen);
        }

        void Completed(object sender, RunWorkerCompletedEventArgs e)
        {
            // On error the message replaces the report, and on cancel the last progress text
            // stays. Only a finished run adds the term candidates gathered in _vars.lbTerms.
            _progress.Value = 0;
            if (e.Error != null)
                _report.Text = e.Error.Message;
            else if (!e.Cancelled)
            {
                _report.Text = e.Result.ToString().Replace("\n", "\r\n");
                _termList.Items.AddRange(_vars.lbTerms.ToArray());
            }
        }

        void ExportCsv(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog { Filter = "CSV files|*.csv", FileName = "Profile.csv" };
            // Writes the CSV of the latest analysis; with no analysis yet, the dialog is not even
            // shown.
            if (_gen != null && dlg.ShowDialog(this) == DialogResult.OK)
                File.WriteAllText(dlg.FileName, _gen.Results.csvExportResults);
        }

        /// <summary>The chosen files' text goes to the editor as a new document to translate.</summary>
        void TranslateFiles(object sender, EventArgs e)
        {
            List<string> texts = new List<string>();
            foreach (string file in _files.Items)
                texts.Add(ReadText(file));
            // File texts are joined with a blank line between them; with no files listed, nothing
            // is passed on.
            if (texts.Count > 0)
                _master.PassProfiler(string.Join("\n\n", texts));
        }
    }
}
