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
    /// Mines the loaded translation units for term candidates: source word groups (1-3 words) that
    /// recur in several units, each with the target word group that occurs with it most often
    /// (Dice coefficient). Checked candidates are added to the terminology.
    /// </summary>
    public class TermMiner : Form
    {
        private static readonly Regex _word = new Regex(@"\w{2,}", RegexOptions.Compiled);
        private Form1 _masterForm;
        private DataTable _tms;
        private bool _swap;
        private DataGridView dgvTerms = new DataGridView();

        public TermMiner(Form1 masterForm, string currLang, Enterprise settings, FluencyServer fsRes, DataTable tms, string srcLang, string tarLang)
        {
            _masterForm = masterForm;
            _tms = tms;
            // Pair tables keep English last, so for English -> X the table's source column is X.
            _swap = srcLang == "English" && tarLang != "English";
            Text = "Term Candidates (" + srcLang + " -> " + tarLang + ")";
            ClientSize = new Size(560, 420);
            dgvTerms.SetBounds(5, 5, 550, 375);
            dgvTerms.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvTerms.AllowUserToAddRows = false;
            dgvTerms.Columns.Add(new DataGridViewCheckBoxColumn { Name = "Add", Width = 40 });
            dgvTerms.Columns.Add("Source", srcLang);
            dgvTerms.Columns.Add("Target", tarLang);
            dgvTerms.Columns.Add("Units", "Units");
            dgvTerms.Columns["Source"].Width = dgvTerms.Columns["Target"].Width = 200;
            Button btnAdd = new Button { Text = "Add Checked to Terminology", Location = new Point(5, 388), Width = 200, Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            btnAdd.Click += btnAdd_Click;
            Controls.Add(dgvTerms);
            Controls.Add(btnAdd);
            if (masterForm.TMFont != null) dgvTerms.Font = masterForm.TMFont;
            Load += (s, e) => Mine();
        }

        private static List<string> Grams(string text)
        {
            List<string> words = _word.Matches((text ?? "").ToLower()).Cast<Match>().Select(m => m.Value).ToList();
            HashSet<string> grams = new HashSet<string>();
            for (int n = 1; n <= 3; n++)
                for (int i = 0; i + n <= words.Count; i++)
                    if (n > 1 || words[i].Length > 3)
                        grams.Add(string.Join(" ", words.Skip(i).Take(n)));
            return grams.ToList();
        }

        private void Mine()
        {
            Cursor = Cursors.WaitCursor;
            List<List<string>> src = new List<List<string>>(), tar = new List<List<string>>();
            foreach (DataRow row in _tms.Rows)
            {
                if (row.RowState == DataRowState.Deleted) continue;
                src.Add(Grams(row[_swap ? "target" : "source"].ToString()));
                tar.Add(Grams(row[_swap ? "source" : "target"].ToString()));
            }
            Dictionary<string, int> srcCount = src.SelectMany(g => g).GroupBy(g => g).Where(g => g.Count() > 1).ToDictionary(g => g.Key, g => g.Count());
            Dictionary<string, int> tarCount = tar.SelectMany(g => g).GroupBy(g => g).Where(g => g.Count() > 1).ToDictionary(g => g.Key, g => g.Count());
            Dictionary<string, Dictionary<string, int>> together = new Dictionary<string, Dictionary<string, int>>();
            for (int i = 0; i < src.Count; i++)
                foreach (string s in src[i].Where(srcCount.ContainsKey))
                {
                    if (!together.ContainsKey(s)) together[s] = new Dictionary<string, int>();
                    foreach (string t in tar[i].Where(tarCount.ContainsKey))
                        together[s][t] = together[s].ContainsKey(t) ? together[s][t] + 1 : 1;
                }
            var candidates = together.Where(p => p.Value.Count > 0)
                .Select(p => { var best = p.Value.OrderByDescending(t => 2.0 * t.Value / (srcCount[p.Key] + tarCount[t.Key])).First();
                               return new { Source = p.Key, Target = best.Key, Units = srcCount[p.Key], Dice = 2.0 * best.Value / (srcCount[p.Key] + tarCount[best.Key]) }; })
                .Where(c => c.Dice >= 0.5).OrderByDescending(c => c.Units * c.Dice).Take(500);
            foreach (var c in candidates)
                dgvTerms.Rows.Add(false, c.Source, c.Target, c.Units);
            Cursor = Cursors.Default;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            int added = 0;
            foreach (DataGridViewRow row in dgvTerms.Rows)
            {
                if (!Convert.ToBoolean(row.Cells["Add"].Value)) continue;
                _masterForm.InsertIntoTerm(row.Cells["Source"].Value.ToString(), row.Cells["Target"].Value.ToString(), "", "", "", "", "", "", "", "TM", "", false);
                row.Cells["Add"].Value = false;
                added++;
            }
            MessageBox.Show(this, added + " term(s) were added.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
