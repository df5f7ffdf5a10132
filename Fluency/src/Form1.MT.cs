using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;

namespace Fluency
{
    /// <summary>
    /// Machine translation of the whole document (standard and compared) and of the term looked up in the resources tabs.
    /// </summary>
    public partial class Form1
    {
        /// <summary>
        /// Machine-translates text with the engine of the preferences, keeping its tag codes: as the MT button does, $n$
        /// goes to the service as {n} and #n# as [n], and they are put back in the translation.
        /// </summary>
        private string TranslateKeepingCodes(string text, string srcCode, string tarCode, bool suppressErrors)
        {
            List<StringPair> codes = new List<StringPair>();
            foreach (Match m in FluencyRegEx._regexTagCodesAll.Matches(text))
            {
                StringPair code = new StringPair { First = m.Value, Second = m.Value.StartsWith("$") ? "{" + m.Value.Replace("$", "") + "}" : "[" + m.Value.Replace("#", "") + "]" };
                text = text.Replace(code.First, code.Second);
                codes.Add(code);
            }
            string translation = HttpUtility.HtmlDecode(MT.TranslateText(srcCode, tarCode, text, (int)_mtMode, suppressErrors, _enterpriseSettings));
            foreach (StringPair code in codes)
                translation = translation.Replace(code.Second, code.First);
            return translation.Replace("$ $", "$$");
        }

        /// <summary>
        /// Worker side of Tools > Machine Translate - All: every segment with an empty target gets its machine translation
        /// (marked unfinished when mark is set). e.Result: the current segment, shown again when the run ends.
        /// </summary>
        private void PerformMT(BackgroundWorker worker, DoWorkEventArgs e, bool mark)
        {
            Document doc = _Documents[_curDoc];
            string source = LanguageConversion.GetLanguageCodeFromLocale(doc.SrcLocale).ToLower();
            string target = LanguageConversion.GetLanguageCodeFromLocale(doc.TarLocale).ToLower();
            WSTRichTextBox box = new WSTRichTextBox { Visible = false };
            RichTextBox rtb = new RichTextBox();
            for (int i = 0; i < doc.Segments.Count && !worker.CancellationPending; i++)
            {
                if (doc.Segments[i].Target.Trim() == "")
                {
                    string translation = TranslateKeepingCodes(doc.Segments[i].Source.Trim(), source, target, true);
                    if (translation != "")
                    {
                        box.InsertTerText(translation, false);
                        doc.Segments[i].Target = box.Data;
                        rtb.Rtf = box.Data;
                        doc.Segments[i].targetCount = Words.WordCountSpecific(LanguageConversion.GetLanguageFromCode(target), rtb.Text);
                        if (mark)
                            doc.Segments[i].Unfinished = true;
                        box.Data = "";
                    }
                }
                worker.ReportProgress(100 * (i + 1) / doc.Segments.Count);
            }
            e.Cancel = worker.CancellationPending;
            e.Result = doc.Segments._sentenceCurr;
        }

        private void mtTranslatetoolStripMenuItem_Click(object sender, EventArgs e)
        {
            MTTran();
        }

        private void automaticWordTitrationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BiMTTran();
        }

        #region MT of the looked-up term
        /// <summary>The machine translation of the text looked up in the resources tabs (e.Argument).</summary>
        private void mtTermBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            Document doc = _Documents[_curDoc];
            e.Result = TranslateKeepingCodes((string)e.Argument, LanguageConversion.GetLanguageCodeFromLocale(doc.SrcLocale).ToLower(),
                LanguageConversion.GetLanguageCodeFromLocale(doc.TarLocale).ToLower(), true);
        }

        private void mtTermBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error == null && !e.Cancelled)
                txtMTTerm2.Text = (string)e.Result;
        }

        /// <summary>The MT term of the concordance tab is shown in the glossary tab too.</summary>
        private void txtMTTerm_TextChanged(object sender, EventArgs e)
        {
            txtMTTerm1.Text = txtMTTerm2.Text;
        }

        /// <summary>A double click puts the MT term into the target.</summary>
        private void txtMTTerm1_DoubleClick(object sender, EventArgs e)
        {
            _selection = txtMTTerm1.Text;
            CopyToSCTarget();
        }

        private void txtMTTerm2_DoubleClick(object sender, EventArgs e)
        {
            _selection = txtMTTerm2.Text;
            CopyToSCTarget();
        }

        private void txtMTTerm2_Click(object sender, EventArgs e)
        {
            if (txtMTTerm2.SelectionLength == 0)
                txtMTTerm2.SelectAll();
        }

        /// <summary>Part of the MT term selected with the mouse is looked up on the target side.</summary>
        private void txtMTTerm1_MouseUp(object sender, MouseEventArgs e)
        {
            if (txtMTTerm1.SelectedText.Trim() != "") Resource(txtMTTerm1.SelectedText, 1, true, false);
        }

        private void txtMTTerm2_MouseUp(object sender, MouseEventArgs e)
        {
            if (txtMTTerm2.SelectedText.Trim() != "" && txtMTTerm2.SelectionLength < txtMTTerm2.TextLength) Resource(txtMTTerm2.SelectedText, 1, true, false);
        }
        #endregion
    }
}
