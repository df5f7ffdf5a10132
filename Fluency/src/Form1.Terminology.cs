using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Fluency
{
    /// <summary>
    /// Terminology of the main window: the term and dictionary databases, the glossary of the
    /// current segment, adding and tracking terms, and the extended look-ups of the resources tabs.
    /// </summary>
    public partial class Form1
    {
        /// <summary>Background of tracked and personal terms in the source text.</summary>
        private readonly Color _aquaBlue = Color.Aqua;

        /// <summary>The MyThes .dat file that _hunThes was opened on.</summary>
        private string _hunThesFile;

        #region databases
        /// <summary>A new, closed connection to the terminology database (FluencyTerm.sdf).</summary>
        public SqlCeConnection GetTermConCE()
        {
            return new SqlCeConnection("Data Source=" + _termDBLocation);
        }

        /// <summary>
        /// A new, closed connection to the dictionary of a pair or table name: DB\&lt;dict&gt;.sdf
        /// beside the program when there is one, else the terminology database, whose pair tables
        /// the dictionary look-ups read.
        /// </summary>
        private SqlCeConnection GetDictConCE(string dict)
        {
            string file = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "DB", dict + ".sdf");
            return new SqlCeConnection("Data Source=" + (File.Exists(file) ? file : _termDBLocation));
        }

        /// <summary>Opens the parse connection unless it is open; a dictionary that can't be opened leaves it closed.</summary>
        private void OpenParseCon()
        {
            try
            {
                if (_parseCon != null && _parseCon.State != ConnectionState.Open)
                    _parseCon.Open();
            }
            catch
            {
            }
        }

        private void CloseParseCon()
        {
            if (_parseCon != null)
                _parseCon.Close();
        }
        #endregion

        #region parsers
        /// <summary>English source: phrases, then the word, then its English stems.</summary>
        bool EnForeignTran(string selDict)
        {
            return StemTran(selDict, word =>
            {
                List<string> stems = new List<string>();
                string w = word.ToLower();
                if (w.EndsWith("ies")) stems.Add(w.Substring(0, w.Length - 3) + "y");
                foreach (string end in new string[] { "es", "s", "ed", "ing", "ly", "er", "est" })
                    if (w.Length > end.Length + 2 && w.EndsWith(end))
                    {
                        stems.Add(w.Substring(0, w.Length - end.Length));
                        if (end == "ed" || end == "ing") stems.Add(w.Substring(0, w.Length - end.Length) + "e");
                    }
                return stems;
            });
        }

        /// <summary>French source: an elided article or pronoun (l', d', qu'...) is looked up without it, plurals without s/x.</summary>
        bool FrEnTran()
        {
            return StemTran("FrEn", word =>
            {
                List<string> stems = new List<string>();
                int apos = word.IndexOfAny(new char[] { '\'', '’' });
                string w = apos > -1 && apos < 3 ? word.Substring(apos + 1) : word;
                if (w != word) stems.Add(w);
                if (w.Length > 3 && (w.EndsWith("s") || w.EndsWith("x"))) stems.Add(w.Substring(0, w.Length - 1));
                if (w.EndsWith("aux")) stems.Add(w.Substring(0, w.Length - 3) + "al");
                return stems;
            });
        }

        /// <summary>Hungarian source: the word without its case endings and plural.</summary>
        bool HuEnTran()
        {
            return StemTran("HuEn", word =>
            {
                List<string> stems = new List<string>();
                string w = word.ToLower();
                foreach (string end in new string[] { "ban", "ben", "nak", "nek", "val", "vel", "ról", "ről", "tól", "től", "hoz", "hez", "höz",
                    "ból", "ből", "ra", "re", "ba", "be", "on", "en", "ön", "ok", "ek", "ak", "ét", "at", "et", "ot", "t", "k" })
                    if (w.Length > end.Length + 2 && w.EndsWith(end))
                        stems.Add(w.Substring(0, w.Length - end.Length));
                return stems;
            });
        }

        /// <summary>Custom pairs: the custom dictionary, words only as they stand.</summary>
        bool CustomTran()
        {
            return StemTran("cucu", word => new List<string>());
        }

        /// <summary>
        /// Glosses the current segment word by word as ForeignEnTran does: a phrase from ParseSwitch,
        /// else the word from the user's terminology or the dictionary, else the first of its stems
        /// that the dictionary knows (shown with "~"), else an empty gloss.
        /// </summary>
        bool StemTran(string dict, Func<string, List<string>> stems)
        {
            bool finished = false;
            _segment = ParseCodeRemover(_Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Source);
            while (!finished && _segment.Length > 0)
            {
                if (!ParseSwitch(dict))
                {
                    string word = GetSingleWord();
                    int len = word.Length;
                    if (len == 0)
                        break;
                    if (nonAlpha.IsMatch(word))
                        word = QueryCleaner(word);
                    if (!nonAlpha.IsMatch(word) && word.Trim().Length == 1 && _endChars.Contains(word.Trim()[0]))
                    {
                        _segment = _segment.Remove(0, Math.Min(len, _segment.Length));
                        continue;
                    }
                    string gloss = !nonAlpha.IsMatch(word) ? word : "";
                    if (gloss == "" && _usePersonalTerminology && _terminologyTable != null && _terminologyTable.Rows.Count > 0)
                        gloss = ExactTerminologyMatch(word);
                    if (gloss == "")
                        gloss = ExactMatch("Gloss", dict, "Term", word);
                    if (gloss == "")
                        foreach (string stem in stems(word))
                        {
                            gloss = ExactMatch("Gloss", dict, "Term", stem);
                            if (gloss != "")
                            {
                                gloss = "~" + gloss;
                                break;
                            }
                        }
                    _Documents[_curDoc].Segments.UpdateParseMarks(word, "");
                    _Documents[_curDoc].Segments.UpdateGlossMarks(gloss == "" ? " " : gloss, " ");
                    _Documents[_curDoc].Segments.UpdateSourceMarks(len, true);
                    _segment = len > _segment.Length ? "" : _segment.Remove(0, len);
                }
                finished = _segment.Length == 0;
            }
            return true;
        }

        /// <summary>
        /// The dictionary form of a Russian word: without the reflexive -ся/-сь, and a past tense
        /// (-л, -ла, -ло, -ли) as its infinitive in -ть. A word with none of them comes back as it is.
        /// </summary>
        string RuSuffixCheck(string word)
        {
            string w = word.ToLower();
            if (w.Length > 4 && (w.EndsWith("ся") || w.EndsWith("сь")))
                w = w.Substring(0, w.Length - 2);
            foreach (string end in new string[] { "ла", "ло", "ли", "л" })
                if (w.Length > end.Length + 2 && w.EndsWith(end))
                    return w.Substring(0, w.Length - end.Length) + "ть";
            return w == word.ToLower() ? word : w;
        }
        #endregion

        #region glossary of the segment
        /// <summary>
        /// Lists the terms the parse found in the current segment in the glossary grid, the user's own
        /// terms (glosses marked "*") on light blue, then highlights the tracked terms.
        /// </summary>
        private void SetTerminologyHighlight()
        {
            try
            {
                SentenceClass sent = _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr];
                dgvGloss.Rows.Clear();
                for (int i = 0; i < sent.parStart.Count && i < sent.glsStart.Count; i++)
                {
                    string term = sent.Parse.Substring(sent.parStart[i], sent.parLength[i]).Trim();
                    string gloss = sent.Gloss.Substring(sent.glsStart[i], sent.glsLength[i]).Trim();
                    if (gloss == "" || gloss == term)
                        continue;
                    bool personal = gloss.StartsWith("*");
                    int row = dgvGloss.Rows.Add(term, gloss.Replace("*", ""));
                    if (personal)
                        dgvGloss.Rows[row].Cells[1].Style.BackColor = Color.LightBlue;
                }
                UpdateTrackedTerms();
            }
            catch
            {
            }
        }

        /// <summary>
        /// The numbers of the copied source written as the target locale writes them: "1,234.5" from
        /// en-US becomes "1 234,5" for fr-FR. Text of locales that are not known stays as it is.
        /// </summary>
        private string ConvertSourceText(string str)
        {
            try
            {
                NumberFormatInfo src = CultureInfo.GetCultureInfo(_Documents[_curDoc].SrcLocale).NumberFormat;
                NumberFormatInfo tar = CultureInfo.GetCultureInfo(_Documents[_curDoc].TarLocale).NumberFormat;
                if (src.NumberDecimalSeparator == tar.NumberDecimalSeparator && src.NumberGroupSeparator == tar.NumberGroupSeparator)
                    return str;
                string number = @"(?<!\d)\d+(?:" + Regex.Escape(src.NumberGroupSeparator) + @"\d{3})*(?:" + Regex.Escape(src.NumberDecimalSeparator) + @"\d+)?";
                return Regex.Replace(str, number, m => m.Value.Replace(src.NumberGroupSeparator, "\u0001")
                    .Replace(src.NumberDecimalSeparator, tar.NumberDecimalSeparator).Replace("\u0001", tar.NumberGroupSeparator));
            }
            catch
            {
                return str;
            }
        }

        private void dgvGloss_DoubleClick(object sender, EventArgs e)
        {
            contextTerminologyInsert_Click(sender, e);
        }

        private void dgvGloss_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                contextTerminologyInsert_Click(sender, e);
                e.Handled = true;
            }
        }

        /// <summary>A glossary term the user picks is looked up in the extended resources.</summary>
        private void dgvGloss_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvGloss.Focused && dgvGloss.CurrentRow != null && dgvGloss.CurrentRow.Cells[0].Value != null)
                Resource(dgvGloss.CurrentRow.Cells[0].Value.ToString(), 1, false, true);
        }
        #endregion

        #region adding and tracking terms
        /// <summary>Opens the add/track dialog on the selected source and target text.</summary>
        private void AddTermTrackTerm(string source, string target)
        {
            if (_Documents.Count == 0 || _Documents[_curDoc].Segments.Count == 0)
            {
                ShowMessageBox("Please open a document first", "Notice", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            TrackTerm form = new TrackTerm(this, source.Trim(), target.Trim(), true);
            form.ShowDialog(this);
            UpdateTrackedTerms();
        }

        private void trackHighlightedTermToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddTermTrackTerm(WrtbSource.SelectedText, WrtbSCTarget.SelectedText);
        }

        /// <summary>Edits the document's tracked terms and their translations in a grid; a row left without a term is dropped.</summary>
        private void editTrackedTerms_Click(object sender, EventArgs e)
        {
            if (_Documents.Count == 0)
                return;
            Document doc = _Documents[_curDoc];
            using (System.Windows.Forms.Form edit = new System.Windows.Forms.Form { Text = "Edit Tracked Terms", Size = new Size(420, 320), StartPosition = FormStartPosition.CenterParent })
            {
                DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
                grid.Columns.Add("Term", "Term");
                grid.Columns.Add("Translation", "Translation");
                for (int i = 0; i < doc.TrackTerms.Count; i++)
                    grid.Rows.Add(doc.TrackTerms[i], i < doc.TrackTrans.Count ? doc.TrackTrans[i] : "NO_TRANS");
                Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                edit.Controls.Add(grid);
                edit.Controls.Add(ok);
                edit.AcceptButton = ok;
                if (edit.ShowDialog(this) != DialogResult.OK)
                    return;
                doc.TrackTerms.Clear();
                doc.TrackTrans.Clear();
                foreach (DataGridViewRow row in grid.Rows)
                    if (!row.IsNewRow && Convert.ToString(row.Cells[0].Value).Trim() != "")
                    {
                        doc.TrackTerms.Add(Convert.ToString(row.Cells[0].Value).Trim());
                        string tran = Convert.ToString(row.Cells[1].Value).Trim();
                        doc.TrackTrans.Add(tran == "" ? "NO_TRANS" : tran);
                    }
            }
            UpdateTrackedTerms();
        }

        /// <summary>Adds the clients, domains and projects of imported terms to the lists the filters offer.</summary>
        public void AddToCommons(List<TermImportData> terms)
        {
            _commonClients = _commonClients ?? new List<string>();
            _commonDomains = _commonDomains ?? new List<string>();
            _commonProjects = _commonProjects ?? new List<string>();
            foreach (TermImportData term in terms)
            {
                if (!string.IsNullOrEmpty(term.Client) && term.Client.Trim() != "") _commonClients.Add(term.Client);
                if (!string.IsNullOrEmpty(term.Domain) && term.Domain.Trim() != "") _commonDomains.Add(term.Domain);
                if (!string.IsNullOrEmpty(term.Project) && term.Project.Trim() != "") _commonProjects.Add(term.Project);
            }
            _commonClients = CleanEntries(_commonClients);
            _commonDomains = CleanEntries(_commonDomains);
            _commonProjects = CleanEntries(_commonProjects);
        }

        private void ImpExpTerminologytoolStripMenuItem_Click(object sender, EventArgs e)
        {
            ImpExpTerm form = new ImpExpTerm(this, _enterpriseSettings, _fsRes);
            form.ShowDialog(this);
            if (_Documents.Count > 0 && _Documents[_curDoc].Segments.Count > 0)
                GetUserTerminology();
        }
        #endregion

        #region extended resources
        /// <summary>
        /// Looks text up in the resources tabs: extended glossary, term definition and thesaurus, and
        /// the concordance. origin 0: selected in the source or target pane, 1: typed in a look-up box,
        /// 2: selected while typing in the target (thesaurus only). invert searches the concordance on
        /// the target side; exact matches glossary terms whole instead of by their beginning.
        /// </summary>
        public void Resource(string text, int origin, bool invert, bool exact)
        {
            text = text.Trim();
            if (text == "" || _Documents.Count == 0)
                return;
            txtThird1.Text = text;
            RunResourceWorker(ExtendedInfobackgroundWorker3, text);
            if (origin == 2)
                return;
            txtFirst1.Text = text;
            txtSecond1.Text = text;
            txtTM.Text = text;
            string pair = GetAbbreviatedFromDoc(_Documents[_curDoc]);
            string dict = LanguageConversion.GetIntegratedFromAbbreviated(pair);
            RunResourceWorker(ExtendedInfobackgroundWorker1, new ResourceQuery(dict, pair, text, 50) { Exact = exact });
            RunResourceWorker(ExtendedInfobackgroundWorker2, new ResourceQuery(dict, pair, text, 50) { Exact = true });
            if (_useMT && !_disableInternet)
                RunResourceWorker(mtTermBackgroundWorker, text);
            SearchTMConcordance(invert);
        }

        // A query that arrives while the worker is busy cancels it and runs once it has stopped (the latest one wins).
        private Dictionary<BackgroundWorker, object> _waitingResources = new Dictionary<BackgroundWorker, object>();

        private void RunResourceWorker(BackgroundWorker worker, object argument)
        {
            if (worker.IsBusy)
            {
                if (!_waitingResources.ContainsKey(worker))
                    worker.RunWorkerCompleted += RunWaitingResource;
                _waitingResources[worker] = argument;
                worker.CancelAsync();
            }
            else
                worker.RunWorkerAsync(argument);
        }

        private void RunWaitingResource(object sender, RunWorkerCompletedEventArgs e)
        {
            BackgroundWorker worker = (BackgroundWorker)sender;
            worker.RunWorkerCompleted -= RunWaitingResource;
            object argument = _waitingResources[worker];
            _waitingResources.Remove(worker);
            worker.RunWorkerAsync(argument);
        }

        /// <summary>
        /// Gathers the entries of query.Text from the dictionary behind con and, when query.Table names
        /// another table, the user's own terms of that table. Result (e.Result): a ResourceList.
        /// </summary>
        public void GetExtendedResources(bool approximate, ResourceQuery query, BackgroundWorker worker, DoWorkEventArgs e, SqlCeConnection con)
        {
            ResourceList list = new ResourceList { AppMatch = approximate && !query.Exact };
            string where = list.AppMatch ? " WHERE Term like @term" : " WHERE Term = @term";
            string term = query.Text.Trim() + (list.AppMatch ? "%" : "");
            ReadResources(list, con, "SELECT * FROM " + QuoteIdentifier(query.Dict) + where, term, query.Limit);
            if (query.Table != "" && !string.Equals(query.Table, query.Dict, StringComparison.OrdinalIgnoreCase) && !worker.CancellationPending)
                ReadResources(list, GetTermConCE(), "SELECT * FROM " + QuoteIdentifier(query.Table) + where + " and UserName = '10000'", term, query.Limit);
            e.Cancel = worker.CancellationPending;
            e.Result = list;
        }

        private void ReadResources(ResourceList list, SqlCeConnection con, string sql, string term, int limit)
        {
            DataTable table = new DataTable();
            try
            {
                SqlCeCommand cmd = new SqlCeCommand(sql, con);
                cmd.Parameters.AddWithValue("@term", term);
                new SqlCeDataAdapter(cmd).Fill(table);
            }
            catch
            {
            }
            finally
            {
                con.Dispose();
            }
            foreach (DataRow row in table.Rows)
            {
                if (list.ResList.Count >= limit)
                    break;
                Func<string, string> field = name => table.Columns.Contains(name) ? row[name].ToString() : "";
                list.Add(new ResourceItem
                {
                    Term = field("Term"), Gloss = field("Gloss"), Definition = field("Definition"), Locale = field("Locale"),
                    Domain = field("Domain"), Client = field("Client"), Notes = field("Notes"), Source = field("Source"),
                    Pos = field("PoS"), TermType = field("TermType"), Project = field("Project")
                });
            }
        }

        /// <summary>Meanings and synonyms of a word from the MyThes thesaurus of the target language; null when there is none.</summary>
        private List<string[]> GetThesaurusEntries(string word)
        {
            string dic = LanguageConversion.GetHunspellFile(_Documents[_curDoc].TarLocale);
            if (dic == "")
                return null;
            string[] dat = Directory.GetFiles(Path.GetDirectoryName(dic), "th_" + Path.GetFileNameWithoutExtension(dic) + "*.dat");
            if (dat.Length == 0)
                return null;
            if (_hunThes == null || _hunThesFile != dat[0])
            {
                _hunThes = new NHunspell.MyThes(dat[0]);
                _hunThesFile = dat[0];
            }
            List<string[]> entries = new List<string[]>();
            NHunspell.ThesResult result = _hunThes.Lookup(word.ToLower());
            if (result != null)
                foreach (NHunspell.ThesMeaning meaning in result.Meanings)
                    entries.Add(new string[] { meaning.Description, string.Join(", ", meaning.Synonyms) });
            return entries;
        }

        /// <summary>Adds the synonyms of the word under the mouse to the target's context menu; a click puts one in its place.</summary>
        private void GetThesaurusSuggestions()
        {
            try
            {
                string text = WrtbSCTarget.Text;
                int start = Math.Min(WrtbSCTarget.SelectionStart, text.Length), end = start;
                while (start > 0 && char.IsLetter(text[start - 1])) start--;
                while (end < text.Length && char.IsLetter(text[end])) end++;
                if (end <= start)
                    return;
                List<string[]> entries = GetThesaurusEntries(text.Substring(start, end - start));
                if (entries == null || entries.Count == 0)
                    return;
                contextMenuTarget.Items.Add(new ToolStripSeparator());
                List<string> added = new List<string>();
                foreach (string[] entry in entries)
                    foreach (string synonym in entry[1].Split(new string[] { ", " }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        if (added.Count >= 10 || added.Contains(synonym))
                            continue;
                        added.Add(synonym);
                        contextMenuTarget.Items.Add(synonym, null, (s, a) =>
                        {
                            WrtbSCTarget.SelectionStart = start;
                            WrtbSCTarget.SelectionLength = end - start;
                            WrtbSCTarget.SelectedText = synonym;
                        });
                    }
            }
            catch
            {
            }
        }

        private void ExtendedInfobackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            ResourceQuery query = (ResourceQuery)e.Argument;
            GetExtendedResources(true, query, (BackgroundWorker)sender, e, GetCon(query.Dict));
        }

        private void ExtendedInfobackgroundWorker2_DoWork(object sender, DoWorkEventArgs e)
        {
            ResourceQuery query = (ResourceQuery)e.Argument;
            GetExtendedResources(false, query, (BackgroundWorker)sender, e, GetCon(query.Dict));
        }

        private void ExtendedInfobackgroundWorker3_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = GetThesaurusEntries((string)e.Argument);
        }

        /// <summary>Extended glossary: every entry with its glosses and the fields any entry uses.</summary>
        private void ExtendedInfobackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null || e.Cancelled || e.Result == null)
                return;
            ResourceList list = (ResourceList)e.Result;
            List<string> columns = new List<string> { "Term", "Gloss" };
            if (list.DefinitionUsed) columns.Add("Definition");
            if (list.DomainUsed) columns.Add("Domain");
            if (list.LocaleUsed) columns.Add("Locale");
            if (list.ProjectUsed) columns.Add("Project");
            if (list.ClientUsed) columns.Add("Client");
            if (list.PosUsed) columns.Add("Pos");
            if (list.TermTypeUsed) columns.Add("TermType");
            FillResourceGrid(dgvFirst2, list, columns);
        }

        /// <summary>Term definition: the definitions, sources and notes of the exact term.</summary>
        private void ExtendedInfobackgroundWorker2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null || e.Cancelled || e.Result == null)
                return;
            ResourceList list = (ResourceList)e.Result;
            List<string> columns = new List<string> { "Term", "Definition" };
            if (list.SourceUsed) columns.Add("Source");
            if (list.NotesUsed) columns.Add("Notes");
            FillResourceGrid(dgvSecond2, list, columns);
        }

        private void ExtendedInfobackgroundWorker3_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null || e.Cancelled)
                return;
            dgvThird2.Columns.Clear();
            dgvThird2.Columns.Add("Meaning", "Meaning");
            dgvThird2.Columns.Add("Synonyms", "Synonyms");
            dgvThird2.Columns["Synonyms"].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            if (e.Result != null)
                foreach (string[] entry in (List<string[]>)e.Result)
                    dgvThird2.Rows.Add(entry[0], entry[1]);
        }

        private void FillResourceGrid(DataGridView grid, ResourceList list, List<string> columns)
        {
            grid.Columns.Clear();
            foreach (string column in columns)
            {
                grid.Columns.Add(column, column == "Definition" && grid == dgvFirst2 ? "Alternate Glossaries" : column);
                grid.Columns[column].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            }
            foreach (ResourceItem item in list.ResList)
            {
                int row = grid.Rows.Add();
                foreach (string column in columns)
                    grid.Rows[row].Cells[column].Value = typeof(ResourceItem).GetProperty(column).GetValue(item, null);
            }
            grid.RightToLeft = list.RightToLeft ? RightToLeft.Yes : RightToLeft.No;
            if (list.AppMatch)
                grid.Columns["Term"].Width = 140;
        }

        private void dgvFirst2_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            _lastCell = e.Control as DataGridViewTextBoxEditingControl;
        }

        /// <summary>A click opens the cell for editing, so a part of its text can be selected and copied to the target.</summary>
        private void dgvFirstSecondThird_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1)
                ((DataGridView)sender).BeginEdit(false);
        }

        /// <summary>A double click copies the whole cell into the target.</summary>
        private void dgvFirstSecondThird_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null)
                return;
            _selection = grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
            CopyToSCTarget();
        }

        /// <summary>Puts _selection into the target at the caret, replacing the placeholder text.</summary>
        private void CopyToSCTarget()
        {
            if (string.IsNullOrEmpty(_selection) || !WrtbSCTarget.Enabled)
                return;
            if (WrtbSCTarget.Text.Trim() == TRAN_HERE || WrtbSCTarget.Text == "\n")
            {
                WrtbSCTarget.Text = "";
                WrtbSCTarget.RightToLeft = WrtbSCTarget.RightToLeftExpected;
            }
            int start = WrtbSCTarget.SelectionStart;
            WrtbSCTarget.SelectedText = _selection;
            WrtbSCTarget.SelectionStart = start + _selection.Length;
            WrtbSCTarget.Focus();
        }

        private void txtFirst1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter) { btnFind1_Click(sender, e); e.Handled = true; }
        }

        private void txtSecond1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter) { btnFind2_Click(sender, e); e.Handled = true; }
        }

        private void txtThird1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter) { btnFind3_Click(sender, e); e.Handled = true; }
        }

        /// <summary>Text selected with the mouse in a look-up box is looked up.</summary>
        private void txtFirst1_MouseUp(object sender, MouseEventArgs e)
        {
            if (txtFirst1.SelectedText.Trim() != "") Resource(txtFirst1.SelectedText, 1, false, false);
        }

        private void txtSecond1_MouseUp(object sender, MouseEventArgs e)
        {
            if (txtSecond1.SelectedText.Trim() != "") Resource(txtSecond1.SelectedText, 1, false, false);
        }

        private void txtThird1_MouseUp(object sender, MouseEventArgs e)
        {
            if (txtThird1.SelectedText.Trim() != "") Resource(txtThird1.SelectedText, 1, false, false);
        }

        /// <summary>Enter in a look-up tab runs its Find.</summary>
        private void tabControlRes_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
                return;
            if (tabControlRes.SelectedTab == tabGlossary) btnFind1_Click(sender, e);
            else if (tabControlRes.SelectedTab == tabDefinition) btnFind2_Click(sender, e);
            else if (tabControlRes.SelectedTab == tabMisc) btnFind3_Click(sender, e);
            else if (tabControlRes.SelectedTab == tabConcordance) btnFindTM_Click(sender, e);
            else return;
            e.Handled = true;
        }
        #endregion

        #region web resources
        private void urlGoogle_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter) { btnGoogleGo_Click(sender, e); e.Handled = true; }
        }

        private void urlOnline_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter) { btnOnlineGo_Click(sender, e); e.Handled = true; }
        }

        private void urlMyURL1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter) { btnMyURL1Go_Click(sender, e); e.Handled = true; }
        }

        private void urlMyURL2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter) { btnMyURL2Go_Click(sender, e); e.Handled = true; }
        }

        private void urlMyURL3_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter) { btnMyURL3Go_Click(sender, e); e.Handled = true; }
        }

        private void urlMyURL4_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter) { btnMyURL4Go_Click(sender, e); e.Handled = true; }
        }

        /// <summary>The address box follows the page the browser went to.</summary>
        private void webBrowserGoogle_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            if (sender == webBrowserGoogle)
                urlGoogle.Text = e.Url.ToString();
        }

        private void webBrowserOnlineDict_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            urlOnline.Text = e.Url.ToString();
        }

        /// <summary>The program's shortcuts keep working while a browser has the focus.</summary>
        private void webBrowser_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.Control || e.Alt || (e.KeyCode >= Keys.F1 && e.KeyCode <= Keys.F12))
                GlobalHotKeyPress(sender, new KeyEventArgs(e.KeyData));
        }
        #endregion
    }
}
