using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Fluency
{
    /// <summary>
    /// Second step of the TM scan: lists the units of the ManageTM grid with the chosen problems
    /// and the repair for each (untranslated units are deleted, RTF codes removed, translation tags
    /// that the source text lacks removed). Repair changes the grid rows and sets _applyRepairChanges
    /// of the ManageTM, which then saves them.
    /// </summary>
    public class TMRepairWizard : Form
    {
        private static readonly Regex _rtfCode = new Regex(@"\{\\rtf|\\(par|b|i|ul|ulnone|cf\d+|f\d+|fs\d+|lang\d+)\b", RegexOptions.Compiled);
        private ManageTM _manage;
        private bool _scanLanguage, _scanRTF, _scanTags;
        private string _srcColumn = "source", _tarColumn = "target";
        private ListView lvProblems = new ListView();
        private List<DataRow> _rows = new List<DataRow>();

        public TMRepairWizard(bool scanLanguage, bool scanRTF, bool scanTags, string srcLang, string tarLang, Form1 masterForm, ManageTM manage)
        {
            _scanLanguage = scanLanguage;
            _scanRTF = scanRTF;
            _scanTags = scanTags;
            _manage = manage;
            // English-first pairs are stored inverted (TranslationMemory.TMInverter): the translation is in the source column
            if (TranslationMemory.LanguagePairNeedsInvert(LanguageConversion.LanguageCodeCorrection(LanguageConversion.GetAbbreviatedFromFullPair(srcLang + " -> " + tarLang)).ToLower()))
            { _srcColumn = "target"; _tarColumn = "source"; }
            Text = "Repair Translation Memories (" + srcLang + " -> " + tarLang + ")";
            ClientSize = new Size(600, 400);
            lvProblems.SetBounds(5, 5, 590, 355);
            lvProblems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lvProblems.View = View.Details;
            lvProblems.CheckBoxes = true;
            lvProblems.FullRowSelect = true;
            lvProblems.Columns.Add("Problem", 150);
            lvProblems.Columns.Add("Source", 210);
            lvProblems.Columns.Add("Target", 210);
            if (masterForm.TMFont != null) lvProblems.Font = masterForm.TMFont;
            Button btnRepair = new Button { Text = "Repair Checked", Location = new Point(400, 368), Width = 110, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            Button btnCancel = new Button { Text = "Close", Location = new Point(515, 368), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.Cancel };
            btnRepair.Click += btnRepair_Click;
            Controls.Add(lvProblems);
            Controls.Add(btnRepair);
            Controls.Add(btnCancel);
            CancelButton = btnCancel;
            Scan();
        }

        private static List<string> Tags(string text)
        {
            return FluencyRegEx._regexTagCodesAll.Matches(text).Cast<Match>().Select(m => m.Value).ToList();
        }

        private string Problem(DataRow row)
        {
            string source = row[_srcColumn].ToString(), target = row[_tarColumn].ToString();
            if (_scanLanguage && (target.Trim() == "" || target.Trim() == source.Trim()))
                return "Untranslated";
            if (_scanRTF && (_rtfCode.IsMatch(source) || _rtfCode.IsMatch(target)))
                return "RTF codes";
            if (_scanTags && !Tags(source).OrderBy(t => t).SequenceEqual(Tags(target).OrderBy(t => t)))
                return "Tags differ";
            return null;
        }

        private void Scan()
        {
            foreach (DataGridViewRow gridRow in _manage.DGVTMs.Rows)
            {
                DataRowView view = gridRow.DataBoundItem as DataRowView;
                string problem = view == null ? null : Problem(view.Row);
                if (problem == null) continue;
                _rows.Add(view.Row);
                lvProblems.Items.Add(new ListViewItem(new[] { problem, view.Row["source"].ToString(), view.Row["target"].ToString() }) { Checked = true });
            }
            if (_rows.Count == 0)
                lvProblems.Items.Add(new ListViewItem(new[] { "No problems found", "", "" }));
        }

        private void btnRepair_Click(object sender, EventArgs e)
        {
            for (int i = _rows.Count - 1; i >= 0; i--)
            {
                if (!lvProblems.Items[i].Checked) continue;
                DataRow row = _rows[i];
                string problem = lvProblems.Items[i].Text;
                if (problem == "Untranslated")
                    row.Delete();
                else if (problem == "RTF codes")
                {
                    row["source"] = TMFormat.RemoveCodes(row["source"].ToString()).Trim();
                    row["target"] = TMFormat.RemoveCodes(row["target"].ToString()).Trim();
                }
                else
                {
                    List<string> sourceTags = Tags(row[_srcColumn].ToString());
                    row[_tarColumn] = FluencyRegEx._regexTagCodesAll.Replace(row[_tarColumn].ToString(), m => sourceTags.Remove(m.Value) ? m.Value : "");
                }
                lvProblems.Items.RemoveAt(i);
                _rows.RemoveAt(i);
                _manage._applyRepairChanges = true;
            }
        }
    }
}
