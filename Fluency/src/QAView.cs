/*
 * Builds the QA report as soon as the form is created. The constructor keeps only documents with
 * segments, puts them in a QAVars and starts ReportGen.QAAnalyzeText on a background worker.
 * Progress messages replace the text box as they arrive, and the finished result replaces them.
 * Save writes whatever the box shows at that moment.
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
    /// Tools > Generate Quality Assurance Report: segments translated, TM matches, terminology hits and misses, word
    /// counts and editors of the open documents (ReportGen.QAAnalyzeText), shown and saved as text.
    /// </summary>
    public class QAView : System.Windows.Forms.Form
    {
        readonly BackgroundWorker _worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
        readonly TextBox _report = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };
        readonly ProgressBar _progress = new ProgressBar { Dock = DockStyle.Bottom };

        public QAView(Form1 master, List<Document> documents, Enterprise settings, FluencyServer fsRes)
        {
            Text = "Quality Assurance Report";
            ClientSize = new System.Drawing.Size(560, 480);
            Button save = new Button { Text = "Save...", Dock = DockStyle.Bottom };
            save.Click += Save;
            Controls.AddRange(new Control[] { _report, _progress, save });
            // isProject is set whenever the main window has a project object.
            QAVars vars = new QAVars { isProject = master._Project != null };
            // Documents with null or empty segment lists are left out of the analysis.
            vars.documents.AddRange(documents.FindAll(d => d.Segments != null && d.Segments.Count > 0));
            _worker.DoWork += (s, e) => ((ReportGen)e.Argument).QAAnalyzeText(_worker, e);
            // Bare \n line ends become \r\n so the multiline TextBox breaks on them.
            _worker.ProgressChanged += (s, e) => { _progress.Value = e.ProgressPercentage; if (e.UserState != null) _report.Text = e.UserState.ToString().Replace("\n", "\r\n"); };
            _worker.RunWorkerCompleted += (s, e) =>
            {
                // The bar is filled even on error or cancel; a null result leaves the last
                // progress text in place.
                _progress.Value = 100;
                if (e.Error != null) _report.Text = e.Error.Message;
                else if (!e.Cancelled && e.Result != null) _report.Text = e.Result.ToString().Replace("\n", "\r\n");
            };
            // Closing the form only requests a stop; the worker ends early only if QAAnalyzeText
            // checks that request.
            FormClosing += (s, e) => _worker.CancelAsync();
            _worker.RunWorkerAsync(new ReportGen(this, master, settings, fsRes, vars));
        }

        void Save(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog { Filter = "Text files|*.txt", FileName = "QA Report.txt" };
            if (dlg.ShowDialog(this) == DialogResult.OK)
                File.WriteAllText(dlg.FileName, _report.Text);
        }
    }
}
