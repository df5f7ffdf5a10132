/*
 * Keeps translation units in one SQLite full-text table per language pair and searches them for
 * the current segment. The cleaned source goes to background workers that run SearchTMLite, or the
 * TM server. TMrtfHighlighted scores each hit by word edit distance. The hits are merged into
 * _stdSearchResults, and GenerateTMRTF renders them as a numbered list whose [n] markers GetTMPos
 * and the number keys map back to list indices. ScanForTMs runs the same search synchronously to
 * fill targets, and SaveTMs turns finished segments into TMX units that a background worker writes
 * through InsertIntoLiteTMDB. Pairs starting with "en" are read and written with source and target
 * columns swapped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Fluency
{
    // Translation memory: the SQLite TM database, match search, pre-translation and saving units.
    public partial class Form1
    {
        /// <summary>Columns a new unit is written to (the pair table of DB/FluencyTM.sql also holds Security).</summary>
        private const string TM_COLUMNS = "source, target, srcLocale, tarLocale, domain, project, note, username, client, CreationDate, ChangeDate, PropertyType, CreationID";
        /// <summary>
        /// A word is a run of letters, digits, underscores, '#' or '$'. Word counts, full-text
        /// query words, scoring and per-word highlighting all use this one definition, so changing
        /// it shifts matching and percentages together.
        /// </summary>
        private static readonly Regex _tmWords = new Regex(@"[\w#\$]+", RegexOptions.Compiled);
        /// <summary>
        /// Set from txtTM when Enter is pressed, just before btnFindTM_Click runs; being static it
        /// is shared by every Form1 instance.
        /// </summary>
        private static string _searchForCon;
        /// <summary>
        /// The top-row digits 1 to 9 come first and the numpad digits 1 to 9 follow in the same
        /// order; GetNumberFromKey depends on this layout of nine plus nine.
        /// </summary>
        private List<Keys> numKeys = new List<Keys> { Keys.D1, Keys.D2, Keys.D3, Keys.D4, Keys.D5, Keys.D6, Keys.D7, Keys.D8, Keys.D9,
            Keys.NumPad1, Keys.NumPad2, Keys.NumPad3, Keys.NumPad4, Keys.NumPad5, Keys.NumPad6, Keys.NumPad7, Keys.NumPad8, Keys.NumPad9 };
        /// <summary>
        /// Suggestions from the last completed auto-complete search: First is the typed text and
        /// Second the offered completion. tempList_Click indexes this list by the list box
        /// position, so the two must keep the same order.
        /// </summary>
        private List<StringPair> _tmWheelSuggest = new List<StringPair>();
        /// <summary>Address of the MyMemory lookup (appSettings key MyMemoryUrl of Fluency.exe.config).</summary>
        public string _myMemoryUrl = System.Configuration.ConfigurationManager.AppSettings["MyMemoryUrl"] ?? "http://mymemory.translated.net/api/get";

        #region Database
        /// <summary>
        /// A new, unopened connection to the TM database.
        /// </summary>
        public SQLiteConnection GetTMConLite()
        {
            // Each call returns a fresh connection that the caller opens and closes. Backslashes
            // in the stored path become the platform separator, so one setting works on any
            // directory convention.
            return new SQLiteConnection("Data Source=" + _tmDBLocation.Replace('\\', Path.DirectorySeparatorChar));
        }

        /// <summary>
        /// Makes the full-text table of a language pair the first time a unit of that pair is saved.
        /// </summary>
        private void CreateTMTable(SQLiteConnection con, string table)
        {
            // An fts3 table indexes every column as text and keys rows by the implicit rowid that
            // GetTMX and the updates use. IF NOT EXISTS makes repeated calls harmless, and
            // InsertIntoLiteTMDB calls this once per table on every save run.
            using (SQLiteCommand cmd = new SQLiteCommand("CREATE VIRTUAL TABLE IF NOT EXISTS " + QuoteIdentifier(table) + " USING fts3(source, target, username, srcLocale, tarLocale, domain, project, note, Security, client, CreationDate, ChangeDate, CreationID, PropertyType)", con))
                cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Words of a text for a full-text query, quotes removed.
        /// </summary>
        private static List<string> TMQueryWords(string text)
        {
            // Tag codes are replaced by a space first so they cannot glue neighbouring words
            // together; null gives an empty list. Quotes and punctuation fall outside the word
            // class, so the words can sit inside a quoted MATCH phrase.
            return _tmWords.Matches(FluencyRegEx._regexTagCodesAll.Replace(text ?? "", " ")).Cast<Match>().Select(m => m.Value).ToList();
        }

        /// <summary>
        /// Select statement of the pair table for the text in the given column: the words as one
        /// phrase, or (fuzzy) any of the words. The locale column and the document's filters narrow it.
        /// </summary>
        private string GetSQLITEQuery(string pair, string lang, string text, string column, bool fuzzy)
        {
            // Lowercased before splitting, so the query does not depend on the case of the
            // segment.
            List<string> words = TMQueryWords(text.ToLower());
            // Example: "The red car" becomes the OR red OR car when fuzzy, and the quoted phrase
            // "the red car" otherwise. Distinct applies only to the OR form; the phrase keeps word
            // order and repeats.
            string match = fuzzy ? string.Join(" OR ", words.Distinct()) : "\"" + string.Join(" ", words) + "\"";
            // Single quotes in the match text are doubled so it stays one SQL string literal; the
            // table name goes through QuoteIdentifier.
            string sql = "SELECT rowid, * FROM " + QuoteIdentifier(TranslationMemory.PairNormalizer(pair) + "TM") +
                         " WHERE " + column + " MATCH '" + match.Replace("'", "''") + "'";
            // The filters come from the current document; with no document open the query runs
            // unfiltered.
            if (_Documents.Count > 0)
                sql += TMFilterSQL(_Documents[_curDoc], lang);
            // Fuzzy queries hit far more rows, so they may return 500 instead of 100. SearchTMLite
            // scores these rows and then cuts them to the result limit.
            return sql + " LIMIT " + (fuzzy ? 500 : 100);
        }

        /// <summary>
        /// Builds one AND clause for each non-empty filter; with no filters it returns "" and the
        /// query is unchanged. The locale filter is a prefix match, e.g. filter "de" with lang
        /// tarLocale gives " AND tarLocale LIKE 'de%'", which matches de-DE and de-AT.
        /// </summary>
        private static string TMFilterSQL(Document doc, string lang)
        {
            string sql = "";
            if (!string.IsNullOrEmpty(doc.ClientFilter)) sql += " AND client = '" + doc.ClientFilter.Replace("'", "''") + "'";
            if (!string.IsNullOrEmpty(doc.DomainFilter)) sql += " AND domain = '" + doc.DomainFilter.Replace("'", "''") + "'";
            if (!string.IsNullOrEmpty(doc.ProjectFilter)) sql += " AND project = '" + doc.ProjectFilter.Replace("'", "''") + "'";
            // lang is written into the SQL as a column name; the callers here pass only srcLocale
            // or tarLocale.
            if (!string.IsNullOrEmpty(doc.LocaleFilter)) sql += " AND " + lang + " LIKE '" + doc.LocaleFilter.Replace("'", "''") + "%'";
            return sql;
        }

        /// <summary>
        /// Shortens a search text to its first words, so a long segment still finds units that
        /// share its beginning.
        /// </summary>
        private string TrimQueryText(string text)
        {
            // Keeps at most five words, with tags and punctuation dropped: "Press the red button
            // to start now." becomes "Press the red button to". A text with no words gives "".
            return string.Join(" ", TMQueryWords(text).Take(5));
        }

        /// <summary>
        /// Select statement for the report: the window of the sentence's words that starts at word
        /// flexStart and covers the given share of its words, within the filters of docFilters.
        /// </summary>
        public string GetTMQuery(bool fuzzy, string pair, string sentence, int flexStart, double share, Document docFilters)
        {
            // Unlike GetSQLITEQuery, the words keep their case here and are not deduplicated.
            List<string> words = TMQueryWords(sentence);
            // The window is always at least one word. Math.Round rounds halves to even: 10 words
            // at share 0.25 gives 2.5, which becomes 2.
            int count = Math.Max(1, (int)Math.Round(share * words.Count));
            // Example: 10 words, flexStart 2, share 0.5 gives count 5 and the window of words 3 to
            // 7. A flexStart past the end gives an empty window.
            string window = string.Join(" ", words.Skip(flexStart).Take(count));
            // Same rule as SearchTMLite: for pairs starting with "en", the document's source text
            // is looked up in the Target column. The filter locale column follows this, so Target
            // goes with srcLocale.
            string column = pair.ToLower().StartsWith("en") ? "Target" : "Source";
            string match = fuzzy ? window.Replace(" ", " OR ") : "\"" + window + "\"";
            return "SELECT rowid, * FROM " + QuoteIdentifier(TranslationMemory.PairNormalizer(pair) + "TM") + " WHERE " + column +
                   " MATCH '" + match.Replace("'", "''") + "'" + TMFilterSQL(docFilters, column == "Target" ? "srcLocale" : "tarLocale");
        }

        /// <summary>
        /// The whole unit for tmx.Id in the table of tmx.Pair; Id is -1 when there is none.
        /// </summary>
        private TMX GetTMX(TMX tmx)
        {
            // Fills the passed TMX in place and returns it. Any failure, including a missing
            // table, sets Id to -1, the same signal as a row that is not found.
            SQLiteConnection con = GetTMConLite();
            try
            {
                con.Open();
                SQLiteCommand cmd = new SQLiteCommand("SELECT rowid, * FROM " + QuoteIdentifier(TranslationMemory.PairNormalizer(tmx.Pair) + "TM") + " WHERE rowid = @id", con);
                // The rowid goes in as a parameter; only the table name is built into the SQL
                // text.
                cmd.Parameters.AddWithValue("@id", tmx.Id);
                SQLiteDataReader dr = cmd.ExecuteReader();
                if (!dr.Read())
                    tmx.Id = -1;
                else
                {
                    tmx.Source = dr["source"].ToString();
                    tmx.Target = dr["target"].ToString();
                    tmx.SrcLocale = dr["srcLocale"].ToString();
                    tmx.TarLocale = dr["tarLocale"].ToString();
                    tmx.Domain = dr["domain"].ToString();
                    tmx.Project = dr["project"].ToString();
                    tmx.Client = dr["client"].ToString();
                    tmx.Note = dr["note"].ToString();
                    tmx.PropertyType = dr["PropertyType"].ToString();
                    tmx.CreationID = dr["CreationID"].ToString();
                    DateTime date;
                    // A date is overwritten only when its stored text parses; otherwise the TMX
                    // keeps whatever date it came in with.
                    if (DateTime.TryParse(dr["CreationDate"].ToString(), out date)) tmx.CreationDate = date;
                    if (DateTime.TryParse(dr["ChangeDate"].ToString(), out date)) tmx.ChangeDate = date;
                }
                dr.Close();
            }
            catch
            {
                tmx.Id = -1;
            }
            // Closed outside the try, so the connection is released after a failure as well.
            con.Close();
            return tmx;
        }
        #endregion

        #region Match search
        /// <summary>
        /// Starts the TM search for the current segment: a quick worker for phrase matches and a
        /// long worker for fuzzy matches (only with Use Fuzzy Matching ticked, or on the TM server);
        /// both results are merged into _stdSearchResults.
        /// </summary>
        private void SearchTMStandard()
        {
            // Without a document or segments there is nothing to search, and the pane keeps its
            // text.
            if (_Documents.Count == 0 || _Documents[_curDoc].Segments.Count == 0)
                return;
            Document doc = _Documents[_curDoc];
            // CancelAsync only sets a flag, so a cancelled worker may still be busy below. It is
            // recorded in _cancelledTMSearches, and a second worker of each kind lets a new search
            // start meanwhile.
            foreach (BackgroundWorker w in new[] { _searchTMQuickOne, _searchTMQuickTwo, _searchTMLongOne, _searchTMLongTwo })
                if (w.IsBusy) { w.CancelAsync(); _cancelledTMSearches.Add(w); }

            TransferObject.TMQuery query = new TransferObject.TMQuery();
            query.Dict = GetAbbreviatedFromDoc(doc);
            // The same cleaning as ScanForTMs: codes are removed for the source language, then
            // TMCleaner runs.
            query.SourceText = TMCleaner(FluencyCodeCleaner(doc.Segments[doc.Segments._sentenceCurr].Source, LanguageConversion.GetLanguageFromLocale(doc.SrcLocale)));
            query.ResultLimit = _tmSearchMaxResult;
            query.CurrSentence = doc.Segments._sentenceCurr;
            // 0 means auto-fill is off, and 150 is used instead. Percentages never exceed 100, so
            // GenerateTMRTF then never fills the target.
            query.AutoPopPercent = _tmPrePopPercent == 0 ? 150 : _tmPrePopPercent;
            query.SrcLang = LanguageConversion.GetLanguageCodeFromLocale(doc.SrcLocale);
            query.TarLang = LanguageConversion.GetLanguageCodeFromLocale(doc.TarLocale);

            // Reset before the workers start, so older results cannot mix with the new search.
            _stdSearchResults = new TMSearchResults();
            rtbPhraseTM.Text = SEARCHING;
            // Takes whichever worker of the pair is free. When both are busy it picks the second,
            // which is busy, and no search of that kind starts.
            BackgroundWorker quick = !_searchTMQuickOne.IsBusy ? _searchTMQuickOne : _searchTMQuickTwo;
            BackgroundWorker slow = !_searchTMLongOne.IsBusy ? _searchTMLongOne : _searchTMLongTwo;
            // True when a needed kind of worker could not start because both of its pair are still
            // busy. The quick kind is needed only without the TM server; the slow kind is needed
            // with fuzzy matching or the server. && binds tighter than ||.
            _tmSearchNotStarted = quick.IsBusy && !_enterpriseSettings._tmAndTermServer || slow.IsBusy && (chkFuzzy.Checked || _enterpriseSettings._tmAndTermServer);
            // With the TM server the quick local worker is never used, and the slow worker handles
            // the whole search.
            if (!quick.IsBusy && !_enterpriseSettings._tmAndTermServer) quick.RunWorkerAsync(query);
            if (!slow.IsBusy && (chkFuzzy.Checked || _enterpriseSettings._tmAndTermServer)) slow.RunWorkerAsync(query);
        }

        private void btnRefreshTMs_Click(object sender, EventArgs e)
        {
            SearchTMStandard();
        }

        private void findTMbackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = (BackgroundWorker)sender;
            // The quick worker runs the phrase search only. Setting Cancel after the search lets
            // the completed handler tell a superseded result by e.Cancelled.
            e.Result = SearchTMLite((TransferObject.TMQuery)e.Argument, worker, false);
            e.Cancel = worker.CancellationPending;
        }

        private void findTMbackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Both quick workers share the handlers of the slow ones.
            findTMbackgroundWorker2_ProgressChanged(sender, e);
        }

        private void findTMbackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            findTMbackgroundWorker2_RunWorkerCompleted(sender, e);
        }

        private void findTMbackgroundWorker2_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = (BackgroundWorker)sender;
            TransferObject.TMQuery query = (TransferObject.TMQuery)e.Argument;
            // The slow worker asks the TM server when it is enabled; otherwise it runs the fuzzy
            // local search.
            e.Result = _enterpriseSettings._tmAndTermServer ? SearchTMSrvr(query) : SearchTMLite(query, worker, true);
            e.Cancel = worker.CancellationPending;
        }

        private void findTMbackgroundWorker2_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Progress is shown only while the pane still reads SEARCHING, so it never overwrites
            // a list already on display.
            if (rtbPhraseTM.Text.StartsWith(SEARCHING))
                rtbPhraseTM.Text = SEARCHING + e.ProgressPercentage + "%";
        }

        /// <summary>
        /// Searches the pair table for the query text: units holding it as a phrase or fuzzy ones
        /// (units sharing words), each scored, best first; both from 50%.
        /// </summary>
        private TMSearchResults SearchTMLite(TransferObject.TMQuery query, BackgroundWorker worker, bool fuzzy)
        {
            TMSearchResults result = new TMSearchResults();
            result.IntendedSegment = query.CurrSentence;
            result._autoPopPercent = query.AutoPopPercent;
            result._resultLimit = query.ResultLimit;
            // For pairs starting with "en", units are stored inverted: the searched text is looked
            // for in Target, and Source is returned as the translation.
            bool inverted = query.Dict.ToLower().StartsWith("en");
            string from = inverted ? "Target" : "Source", to = inverted ? "Source" : "Target";
            // The search text's word count is passed to TMrtfHighlighted as both word counts, so
            // the percent denominator is never smaller than the searched text.
            int words = TMQueryWords(query.SourceText).Count;
            // A text of only codes or punctuation returns empty results without opening the
            // database or building an empty MATCH.
            if (words == 0)
                return result;
            if (worker != null && worker.WorkerReportsProgress)
                worker.ReportProgress(0); // the pane no longer reads SEARCHING, so a cancelled older search doesn't restart this one
            SQLiteConnection con = GetTMConLite();
            try
            {
                con.Open();
                // The filter locale column is the one that holds the document's target locale
                // under the same inversion.
                SQLiteDataReader dr = new SQLiteCommand(GetSQLITEQuery(query.Dict, inverted ? "srcLocale" : "tarLocale", query.SourceText, from, fuzzy), con).ExecuteReader();
                int read = 0;
                // Stops reading once cancellation is requested; the rows scored so far are still
                // sorted and returned.
                while (dr.Read() && (worker == null || !worker.CancellationPending))
                {
                    TMSearchItem item = new TMSearchItem();
                    item.id = Convert.ToInt32(dr["rowid"]);
                    item.pair = query.Dict;
                    item.source = dr[from].ToString();
                    item.target = dr[to].ToString();
                    // Locales are shown in document order whatever the storage order, e.g.
                    // "EN-US>DE-DE Changed:... Creator:x Client:y". Creator and Client appear only
                    // when non-empty.
                    item.header = dr[inverted ? "tarLocale" : "srcLocale"].ToString().ToUpper() + ">" + dr[inverted ? "srcLocale" : "tarLocale"].ToString().ToUpper() + " Changed:" + dr["ChangeDate"] +
                                  (dr["CreationID"].ToString() != "" ? " Creator:" + dr["CreationID"] : "") + (dr["client"].ToString() != "" ? " Client:" + dr["client"] : "");
                    // item.target is passed by ref, and TMrtfHighlighted replaces it with the
                    // code-free, trimmed target.
                    item.rtf = TMrtfHighlighted(true, words, words, item.source, ref item.target, query.SourceText, out item.percent, item.header);
                    // Matches under 50% are dropped for both phrase and fuzzy searches.
                    if (item.percent >= 50)
                        result.tmItems.Add(item);
                    if (worker != null && worker.WorkerReportsProgress)
                        worker.ReportProgress(Math.Min(99, ++read / 5));
                }
                dr.Close();
            }
            catch
            {
                // A pair without a table yet has no matches.
            }
            con.Close();
            // Best first, then cut to ResultLimit. ScanForTMs passes 1 to keep only the best, and
            // a limit of 0 leaves nothing.
            result.tmItems = result.tmItems.OrderByDescending(i => i.percent).Take(query.ResultLimit).ToList();
            return result;
        }

        /// <summary>
        /// Standard search on the TM server; its results come as "#$#$"-separated sources and targets.
        /// </summary>
        private TMSearchResults SearchTMSrvr(TransferObject.TMQuery query)
        {
            TMSearchResults result = new TMSearchResults();
            result.IntendedSegment = query.CurrSentence;
            result._autoPopPercent = query.AutoPopPercent;
            result._resultLimit = query.ResultLimit;
            // Asks the server for matches from 50%, the same floor SearchTMLite applies locally.
            query.Percent = 50;
            int words = TMQueryWords(query.SourceText).Count;
            try
            {
                TransferObject.TMItem item = Utilities.Deserialize<TransferObject.TMItem>(_fsRes.SearchFFTMStandard(query));
                string[] sources = item.Source.Split(new string[] { "#$#$" }, StringSplitOptions.None);
                string[] targets = item.Target.Split(new string[] { "#$#$" }, StringSplitOptions.None);
                // Sources and targets are paired by position; extra entries in the longer array
                // are ignored.
                for (int i = 0; i < sources.Length && i < targets.Length; i++)
                {
                    // Empty entries and the NONE_FOUND marker are not matches.
                    if (sources[i] == "" || sources[i] == NONE_FOUND) continue;
                    TMSearchItem tm = new TMSearchItem();
                    // Server items have no local row, so their ids count down from -1 in reply
                    // order.
                    tm.id = -1 - i;
                    tm.pair = query.Dict;
                    tm.source = sources[i];
                    tm.target = targets[i];
                    tm.header = "Server";
                    tm.rtf = TMrtfHighlighted(true, words, words, tm.source, ref tm.target, query.SourceText, out tm.percent, tm.header);
                    result.tmItems.Add(tm);
                }
            }
            catch { }
            // Whatever fails in the call or parsing, the items gathered so far are returned. They
            // are neither sorted nor cut here; MergeTMSearchResults does that.
            return result;
        }

        /// <summary>
        /// Scores a TM source against the searched text by word edits and returns the match as an
        /// RTF fragment for the match list: percent and header, the source (words that differ from
        /// the searched text in the highlight colour when highlight is set) and the target.
        /// Colours: 1 high, 2 medium, 3 low match, 4 differing words (see GenerateTMRTF).
        /// </summary>
        private string TMrtfHighlighted(bool highlight, int srcWords, int srcWords2, string tmSource, ref string tmTarget, string source, out int percent, string header)
        {
            // Both texts are compared as lowercased word lists, so case and punctuation do not
            // count as edits.
            List<string> a = TMQueryWords(source.ToLower());
            List<string> tmWords = TMQueryWords(tmSource.ToLower());
            // d[i, j] is the fewest word insertions, deletions or substitutions that turn the
            // first i searched words into the first j TM words. The first row and column hold pure
            // insertion or deletion counts.
            int[,] d = new int[a.Count + 1, tmWords.Count + 1];
            for (int i = 0; i <= a.Count; i++) d[i, 0] = i;
            for (int j = 0; j <= tmWords.Count; j++) d[0, j] = j;
            for (int i = 1; i <= a.Count; i++)
                for (int j = 1; j <= tmWords.Count; j++)
                    d[i, j] = Math.Min(Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1), d[i - 1, j - 1] + (a[i - 1] == tmWords[j - 1] ? 0 : 1));
            int most = Math.Max(Math.Max(srcWords, srcWords2), Math.Max(a.Count, tmWords.Count));
            // Integer percent of words that need no edit. Example: "the red car" against "the blue
            // car" gives distance 1 and most 3, so 100 * 2 / 3 = 66. Two empty texts give 0 rather
            // than dividing by zero.
            percent = most == 0 ? 0 : 100 * (most - d[a.Count, tmWords.Count]) / most;
            // 100 survives only when the code-free TM source equals the searched text exactly
            // after trimming. ScanForTMs relies on this when it marks only exact matches as
            // finished.
            if (percent == 100 && TMFormat.RemoveCodes(tmSource).Trim() != source.Trim())
                percent = 99; // same words, other punctuation or case
            // Changes the caller's target as well: codes removed and trimmed.
            tmTarget = TMFormat.RemoveCodes(tmTarget).Trim();

            // Colour indexes 1 to 3 refer to the colour table of GenerateTMRTF: 95 and up is high,
            // 75 and up medium, the rest low; 66% uses \cf3. \cf0 resets the colour after the
            // header.
            StringBuilder rtf = new StringBuilder(@"\cf" + (percent >= 95 ? 1 : percent >= 75 ? 2 : 3) + " " + percent + "% " + TMFormat.RtfEscape(header) + @"\cf0\par ");
            int last = 0;
            // Walks the TM source word by word, copying the text between words unchanged. A word
            // absent from the searched words, at any position and ignoring case, is wrapped in a
            // \cf4 group.
            foreach (Match m in _tmWords.Matches(tmSource))
            {
                rtf.Append(TMFormat.RtfEscape(tmSource.Substring(last, m.Index - last)));
                bool differs = highlight && !a.Contains(m.Value.ToLower());
                rtf.Append(differs ? @"{\cf4 " + TMFormat.RtfEscape(m.Value) + "}" : TMFormat.RtfEscape(m.Value));
                last = m.Index + m.Length;
            }
            // The double \par ends the entry with a blank line; HighlightTMText finds the first
            // entry's end through this "\n\n".
            rtf.Append(TMFormat.RtfEscape(tmSource.Substring(last))).Append(@"\par ").Append(TMFormat.RtfEscape(tmTarget)).Append(@"\par\par ");
            return rtf.ToString();
        }

        /// <summary>
        /// Adds new matches to _stdSearchResults, best first, up to its result limit.
        /// </summary>
        private void MergeTMSearchResults(TMSearchResults tmResult)
        {
            // Null is ignored. A match with the same source and target as one already listed is
            // skipped, and the earlier copy stays.
            if (tmResult == null) return;
            foreach (TMSearchItem item in tmResult.tmItems)
                if (!_stdSearchResults.tmItems.Exists(i => i.source == item.source && i.target == item.target))
                    _stdSearchResults.tmItems.Add(item);
            // The whole list is re-sorted each time, so entries from both workers interleave by
            // percent. A result limit of 0 still keeps one entry.
            _stdSearchResults.tmItems = _stdSearchResults.tmItems.OrderByDescending(i => i.percent).Take(Math.Max(1, _stdSearchResults._resultLimit)).ToList();
        }

        /// <summary>
        /// First: the RTF of the match list, numbered [1], [2], ...; Second: the RTF of the best
        /// match's target when it reaches the auto-fill percent, else "".
        /// </summary>
        private StringPair GenerateTMRTF(TMSearchResults results)
        {
            StringPair pair = new StringPair();
            // No matches give two empty strings: no list and nothing to fill.
            if (results.tmItems.Count == 0)
            {
                pair.First = "";
                pair.Second = "";
                return pair;
            }
            Font font = TMFont ?? _curFont;
            // Colour table entries: index 0 is left empty (default), then 1 high, 2 medium, 3 low,
            // and 4 red for differing words, the indexes TMrtfHighlighted uses. \fs counts half
            // points, so a 10 pt font gives \fs20.
            StringBuilder rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0 " + font.Name + @";}}{\colortbl ;" + RtfColor(_tmMatchHigh) +
                RtfColor(_tmMatchMedium) + RtfColor(_tmMatchLow) + @"\red255\green0\blue0;}\f0\fs" + (int)(font.SizeInPoints * 2) + " ");
            for (int i = 0; i < results.tmItems.Count; i++)
                rtf.Append("[" + (i + 1) + "] ").Append(results.tmItems[i].rtf);
            pair.First = rtf.Append("}").ToString();
            // The list is sorted, so index 0 is the best match. It fills only when it reaches the
            // auto-fill percent, which never happens with 150 (off).
            pair.Second = results.tmItems[0].percent >= results._autoPopPercent ? TMFormat.ReplaceCodes(results.tmItems[0].target, "$0") : "";
            return pair;
        }

        private static string RtfColor(Color c)
        {
            // Each colour table entry is closed by its own semicolon.
            return @"\red" + c.R + @"\green" + c.G + @"\blue" + c.B + ";";
        }

        /// <summary>
        /// Marks the match that filled the target ([1]) in the match list with the highlight colour
        /// of its percent.
        /// </summary>
        private void HighlightTMText()
        {
            // Reads tmItems[0], so it needs at least one match.
            int percent = _stdSearchResults.tmItems[0].percent;
            int end = rtbPhraseTM.Text.IndexOf("\n\n");
            // Selects the first entry, up to its blank line, or the whole text when no blank line
            // is found after position 0.
            rtbPhraseTM.Select(0, end > 0 ? end : rtbPhraseTM.TextLength);
            // The same 95 and 75 thresholds as the text colours in TMrtfHighlighted.
            rtbPhraseTM.SelectionBackColor = percent >= 95 ? _tmHighlightHigh : percent >= 75 ? _tmHighlightMedium : _tmHighlightLow;
            // Clears the selection so the highlight stays visible and no text is left selected.
            rtbPhraseTM.Select(0, 0);
        }

        /// <summary>
        /// Index into _stdSearchResults.tmItems of the match under the last mouse position.
        /// </summary>
        private int GetTMPos()
        {
            int pos = -1;
            // Takes the last [n] marker at or before the stored mouse position. A click inside the
            // second entry gives 1; a click before any marker, or an empty pane, gives -1.
            foreach (Match m in Regex.Matches(rtbPhraseTM.Text, @"^\[([0-9]+)\]", RegexOptions.Multiline))
                if (m.Index <= _mouseCharPosition)
                    pos = Convert.ToInt32(m.Groups[1].Value) - 1;
            return pos;
        }

        private int GetNumberFromKey(Keys key)
        {
            // The list index modulo 9 plus 1: NumPad3 is index 11, and 11 % 9 + 1 = 3. A key not
            // in the list has index -1, and -1 % 9 + 1 gives 0.
            return numKeys.IndexOf(key) % 9 + 1;
        }

        private void InsertTMMatch(int index)
        {
            // Out-of-range indexes, such as -1 from GetTMPos, and a missing result set are
            // ignored.
            if (_stdSearchResults == null || index < 0 || index >= _stdSearchResults.tmItems.Count) return;
            // Replaces the current selection in the target editor, or inserts at the caret.
            WrtbSCTarget.SelectedRtf = TMFormat.ReplaceCodes(_stdSearchResults.tmItems[index].target, "$0");
            // Records the chosen match's percent on the current segment.
            _Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].tmMatchPercent = _stdSearchResults.tmItems[index].percent;
        }

        private void rtbPhraseTM_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnSendTM_Click(sender, e);
                // Handled keeps Enter from also inserting a line break in the pane.
                e.Handled = true;
            }
        }

        private void rtbPhraseTM_MouseClick(object sender, MouseEventArgs e)
        {
            // Stored for GetTMPos, which works from the character index rather than the mouse
            // point.
            _mouseCharPosition = rtbPhraseTM.GetCharIndexFromPosition(e.Location);
        }

        private void rtbPhraseTM_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            _mouseCharPosition = rtbPhraseTM.GetCharIndexFromPosition(e.Location);
            // The position is stored first because GetTMPos reads it.
            InsertTMMatch(GetTMPos());
        }
        #endregion

        #region Concordance
        private void rtbTMBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnRtoTTM_Click(sender, e);
                // Handled keeps Enter from also inserting a line break in the box.
                e.Handled = true;
            }
        }

        private void rtbTMBox_MouseClick(object sender, MouseEventArgs e)
        {
            _mouseCharPosition = rtbTMBox.GetCharIndexFromPosition(e.Location);
        }

        private void txtTM_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                // Stored before the find runs, so the concordance search reads the text taken at
                // this moment.
                _searchForCon = txtTM.Text;
                btnFindTM_Click(sender, e);
                e.Handled = true;
            }
        }

        private void txtTM_MouseUp(object sender, MouseEventArgs e)
        {
            if (txtTM.SelectionLength == 0)
                txtTM.SelectAll();
        }
        #endregion

        #region TM auto-complete
        /// <summary>
        /// Looks for TM targets that contain the text before the caret (argument: text, tab,
        /// target length) and offers each with its next words.
        /// </summary>
        private void wheelSearch_DoWork(object sender, DoWorkEventArgs e)
        {
            // Only the text before the first tab is used; the target length after it is not read
            // here.
            string typed = ((string)e.Argument).Split('\t')[0];
            List<string> words = TMQueryWords(typed);
            List<StringPair> found = new List<StringPair>();
            // No words or no open document gives an empty result without a query.
            if (words.Count == 0 || _Documents.Count == 0) { e.Result = found; return; }
            string dict = GetAbbreviatedFromDoc(_Documents[_curDoc]);
            // Reads the column that holds target-language text under the "en" inversion, the same
            // column SearchTMLite returns as the translation.
            string column = dict.ToLower().StartsWith("en") ? "Source" : "Target";
            SQLiteConnection con = GetTMConLite();
            try
            {
                con.Open();
                SQLiteCommand cmd = new SQLiteCommand("SELECT " + column + " FROM " + QuoteIdentifier(TranslationMemory.PairNormalizer(dict) + "TM") +
                                                      " WHERE " + column + " MATCH @m LIMIT 50", con);
                // A phrase whose last word is a prefix, so typed "good mor" matches "good
                // morning". The words contain no quotes, so the phrase stays well formed.
                cmd.Parameters.AddWithValue("@m", "\"" + string.Join(" ", words) + "*\"");
                SQLiteDataReader dr = cmd.ExecuteReader();
                while (dr.Read() && !((BackgroundWorker)sender).CancellationPending)
                {
                    string text = TMFormat.RemoveCodes(dr[0].ToString());
                    int at = text.IndexOf(typed, StringComparison.OrdinalIgnoreCase);
                    // Takes the rest of the current word plus up to three further words. Typed
                    // "Good mor" in "Good morning to you all now" gives "ning to you all", and the
                    // offer "Good morning to you all".
                    Match next = at < 0 ? null : Regex.Match(text.Substring(at + typed.Length), @"^\w*(\W+\w+){0,3}");
                    // Rows not containing the typed text verbatim, empty continuations and
                    // repeated offers are skipped.
                    if (next != null && next.Value.Trim() != "" && !found.Exists(p => p.Second == typed + next.Value))
                        found.Add(new StringPair(typed, typed + next.Value));
                }
                dr.Close();
            }
            catch { }
            con.Close();
            // The result is always a list, even when the query fails.
            e.Result = found;
        }

        private void wheelSearch_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Errors, cancellations and unexpected results leave the previous suggestions and show
            // nothing.
            if (e.Error != null || e.Cancelled || !(e.Result is List<StringPair>)) return;
            _tmWheelSuggest = (List<StringPair>)e.Result;
            // Returns when there are no suggestions or the container three levels above the editor
            // holds more than one control. A list box from an earlier completion, added there,
            // counts toward this.
            if (_tmWheelSuggest.Count == 0 || WrtbSCTarget.Parent.Parent.Parent.Controls.Count > 1) return;
            ListBox templist = new ListBox();
            foreach (StringPair suggestion in _tmWheelSuggest)
                templist.Items.Add(suggestion.Second);
            templist.Name = "TM";
            templist.TabStop = false;
            templist.Click += new EventHandler(tempList_Click);
            // Return or Tab takes the selected item, and Escape disposes the list and returns
            // focus to the editor.
            templist.KeyDown += (s, k) => { if (k.KeyCode == Keys.Return || k.KeyCode == Keys.Tab) tempList_Click(s, k); else if (k.KeyCode == Keys.Escape) { templist.Dispose(); WrtbSCTarget.Focus(); } };
            int left, top;
            WrtbSCTarget.TerTextPosToPix(1, -1, -1, out left, out top);
            // Placed 45 pixels below the point from TerTextPosToPix, 200 by 50 pixels.
            templist.SetBounds(left, top + 45, 200, 50);
            templist.HorizontalScrollbar = true;
            WrtbSCTarget.Parent.Parent.Parent.Controls.Add(templist);
            templist.BringToFront();
        }

        /// <summary>
        /// Replaces the typed text before the caret with the chosen suggestion.
        /// </summary>
        private void tempList_Click(object sender, EventArgs e)
        {
            ListBox templist = (ListBox)sender;
            // With no selection (-1) the first suggestion is used.
            int index = Math.Max(0, templist.SelectedIndex);
            if (index < _tmWheelSuggest.Count)
            {
                int caret = WrtbSCTarget.SelectionStart;
                // Treats the text before the caret as the typed text that the suggestion began
                // with. Caret 12 with "Good mor" (8 characters) selects 4 to 12, which the
                // completion then replaces. Clamped at 0 near the start.
                int start = Math.Max(0, caret - _tmWheelSuggest[index].First.Length);
                WrtbSCTarget.Select(start, caret - start);
                WrtbSCTarget.SelectedText = _tmWheelSuggest[index].Second;
            }
            // The list goes away whether or not a suggestion applied.
            templist.Dispose();
            WrtbSCTarget.Focus();
        }
        #endregion

        #region Pre-translation
        /// <summary>
        /// Fills the targets of the document from the TM where the best match reaches the percent (0 is Off):
        /// empty targets only unless overwrite; with markFinished exact matches count as finished;
        /// with report the number filled is shown.
        /// </summary>
        private Document ScanForTMs(int percent, Document doc, bool overwrite, bool report, bool markFinished)
        {
            int filled = 0;
            _foundTMfromScan = false;
            string lang = LanguageConversion.GetLanguageFromLocale(doc.SrcLocale);
            for (int s = 0; s < doc.Segments.Count; s++)
            {
                SentenceClass seg = doc.Segments[s];
                // The stored RTF target is compared as plain text; a null target counts as empty.
                string current = TMFormat.RTFToText(seg.Target ?? "") ?? "";
                // Unless overwrite is set, only empty targets or ones holding the TRAN_HERE
                // placeholder are filled.
                if (!overwrite && current.Trim() != "" && current.Trim() != TRAN_HERE) continue;
                TransferObject.TMQuery query = new TransferObject.TMQuery();
                query.Dict = GetAbbreviatedFromDoc(doc);
                query.SourceText = TMCleaner(FluencyCodeCleaner(seg.Source, lang));
                // Only the best match is kept; the auto-fill percent is not set, because the
                // threshold is checked below.
                query.ResultLimit = 1;
                TMSearchResults res = SearchTMLite(query, null, false);
                // Phrase search first. The fuzzy search runs only when that gives no exact 100, as
                // in the match pane, but synchronously and without a worker.
                if (res.tmItems.Count == 0 || res.tmItems[0].percent < 100) res = SearchTMLite(query, null, true);
                // 0 becomes 150, which no match reaches, so Off fills nothing. With 85, a 90%
                // match fills and an 80% one does not.
                if (res.tmItems.Count > 0 && res.tmItems[0].percent >= (percent == 0 ? 150 : percent))
                {
                    seg.Target = TMFormat.ReplaceCodes(res.tmItems[0].target, "$0");
                    seg.tmMatchPercent = res.tmItems[0].percent;
                    // Only exact matches, 100 after TMrtfHighlighted's exact-text check, are
                    // marked finished.
                    if (markFinished && seg.tmMatchPercent == 100) seg.Unfinished = false;
                    filled++;
                }
            }
            // The document is changed in place and also returned; the flag tells whether anything
            // was filled.
            _foundTMfromScan = filled > 0;
            if (report)
                ShowMessageBox(filled + " segment(s) were filled from the translation memory.", "Translate Using TM Matches", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return doc;
        }
        #endregion

        #region Saving units
        /// <summary>
        /// Stores the translated segments of the current document in the TM, in the background.
        /// </summary>
        private void SaveTMs()
        {
            // Works on the current document only, one unit per segment that SegmentTMX accepts.
            Document doc = _Documents[_curDoc];
            List<TMX> list = new List<TMX>();
            for (int s = 0; s < doc.Segments.Count; s++)
            {
                TMX tmx = SegmentTMX(doc, s);
                if (tmx != null) list.Add(tmx);
            }
            StartSaveTUs(list);
        }

        /// <summary>The TM unit of a translated segment; null for an unfinished or empty one.</summary>
        private TMX SegmentTMX(Document doc, int s)
        {
            SentenceClass seg = doc.Segments[s];
            string target = (TMFormat.RTFToText(seg.Target ?? "") ?? "").Trim();
            // Unfinished segments, empty or placeholder targets and empty sources are not saved.
            if (seg.Unfinished || target == "" || target == TRAN_HERE || seg.Source.Trim() == "") return null;
            TMX tmx = new TMX();
            tmx.Pair = GetAbbreviatedFromDoc(doc);
            tmx.Source = seg.Source.Trim();
            tmx.Target = target;
            tmx.SrcLocale = doc.SrcLocale;
            tmx.TarLocale = doc.TarLocale;
            tmx.Client = doc.Client ?? "";
            tmx.Domain = doc.Domain ?? "";
            tmx.Project = doc.Project ?? "";
            tmx.Note = (TMFormat.RTFToText(seg.notes ?? "") ?? "").Trim();
            tmx.CreationID = _enterpriseSettings.UserName ?? "";
            tmx.PropertyType = "";
            // Both dates are set to now; when a unit merges into an existing row, only ChangeDate
            // is written.
            tmx.CreationDate = DateTime.Now;
            tmx.ChangeDate = DateTime.Now;
            return tmx;
        }

        /// <summary>Saves the units in the background (merging units whose source is already in the TM).</summary>
        private void StartSaveTUs(List<TMX> list)
        {
            SaveTUItems items = new SaveTUItems();
            items.TmList = list;
            // A unit whose source already exists updates that row instead of adding a duplicate.
            items.CheckExisting = true;
            items.MergeDuplicate = true;
            // No transaction: each statement in InsertIntoLiteTMDB commits on its own.
            items.RunUnlocked = true;
            if (_saveTUBackgroundWorker == null)
            {
                // Created once on first use. The handler checks the server setting on every run,
                // not once at creation.
                _saveTUBackgroundWorker = new BackgroundWorker();
                _saveTUBackgroundWorker.DoWork += (s, e) =>
                {
                    if (_enterpriseSettings._tmAndTermServer)
                        InsertIntoSrvrTMDB(((SaveTUItems)e.Argument).TmList, false);
                    else
                        SaveTMsBackgroundMethod((BackgroundWorker)s, (SaveTUItems)e.Argument);
                };
            }
            // An empty list starts nothing, and while an earlier save is still running this call
            // starts no new one.
            if (list.Count > 0 && !_saveTUBackgroundWorker.IsBusy)
                _saveTUBackgroundWorker.RunWorkerAsync(items);
        }

        public void SaveTMsBackgroundMethod(BackgroundWorker worker, SaveTUItems data)
        {
            // No DoWorkEventArgs is passed, so no summary result is set. This worker does not
            // report progress, so no progress is reported either.
            InsertIntoLiteTMDB(worker, null, data);
        }

        /// <summary>
        /// Writes the units into their pair tables: UpdateList rows by Id, TmList as new rows,
        /// where CheckExisting finds a unit with the same source either merging it (new target and
        /// change date; the unit keeps what the new one leaves empty) or skipping it. Progress:
        /// (count, text) sets the task, (n, null) the units done.
        /// </summary>
        public void InsertIntoLiteTMDB(BackgroundWorker worker, DoWorkEventArgs e, SaveTUItems items)
        {
            int added = 0, merged = 0, done = 0;
            // A copy: new units first, updates appended after them. Null lists count as empty.
            List<TMX> all = new List<TMX>(items.TmList ?? new List<TMX>());
            if (items.UpdateList != null) all.AddRange(items.UpdateList);
            // The first report carries the total and the task text; later ones carry a running
            // count and null text.
            if (worker != null && worker.WorkerReportsProgress) worker.ReportProgress(all.Count, "Saving translation units...");
            SQLiteConnection con = GetTMConLite();
            // Opened outside any try, so a failure here ends the method with its exception.
            con.Open();
            // The transaction, when one is used, is committed once after the loop.
            SQLiteTransaction tran = items.RunUnlocked ? null : con.BeginTransaction();
            List<string> tables = new List<string>();
            foreach (TMX unit in all)
            {
                // On cancel the loop stops. Units already written stay, and an open transaction is
                // still committed below.
                if (worker != null && worker.CancellationPending) { if (e != null) e.Cancel = true; break; }
                bool update = items.UpdateList != null && items.UpdateList.Contains(unit);
                string key = unit.Pair.ToLower().EndsWith("entm") ? unit.Target : unit.Source; // a row of a table storing English last ("..enTM") is looked up by its English, as an English-first unit
                TMX tmx = TranslationMemory.TMInverter(unit);
                string keyColumn = tmx.Source == key ? "source" : "target"; // English-first pairs are stored inverted
                string table = QuoteIdentifier(tmx.Pair + "TM");
                // Each table is created at most once per run; the list tracks tables by their
                // quoted name.
                if (!tables.Contains(table)) { CreateTMTable(con, tmx.Pair + "TM"); tables.Add(table); }
                // Updates target the unit's own Id; new units start at -1 until a duplicate is
                // found.
                long rowid = update ? tmx.Id : -1;
                try
                {
                    if (!update && items.CheckExisting)
                    {
                        // The full-text phrase only narrows the candidates; the exact key
                        // comparison below decides.
                        SQLiteCommand find = new SQLiteCommand("SELECT rowid, source, target FROM " + table + " WHERE " + keyColumn + " MATCH @m", con);
                        find.Parameters.AddWithValue("@m", "\"" + string.Join(" ", TMQueryWords(key)) + "\"");
                        SQLiteDataReader dr = find.ExecuteReader();
                        bool same = false; // a row holding this very unit (same source and target) is taken before any other with the same key
                        while (dr.Read())
                            if (!same && dr[keyColumn].ToString() == key) { rowid = Convert.ToInt64(dr["rowid"]); same = dr["source"].ToString() == tmx.Source && dr["target"].ToString() == tmx.Target; }
                        dr.Close();
                        // When a duplicate is found and merging is off, the unit counts as done
                        // and is skipped.
                        if (rowid > -1 && !items.MergeDuplicate) { done++; continue; }
                    }
                    // An update rewrites source, target, locales and ChangeDate.
                    // COALESCE(NULLIF(x, ''), col) keeps the stored domain, project, note, client
                    // and PropertyType when the new value is empty, and creation fields are left
                    // untouched. The insert values follow TM_COLUMNS position by position, so the
                    // two lists must change together.
                    SQLiteCommand cmd = new SQLiteCommand(rowid > -1
                        ? "UPDATE " + table + " SET source = @source, target = @target, srcLocale = @srclocale, tarLocale = @tarlocale, domain = COALESCE(NULLIF(@domain, ''), domain), project = COALESCE(NULLIF(@project, ''), project), note = COALESCE(NULLIF(@note, ''), note), client = COALESCE(NULLIF(@client, ''), client), ChangeDate = @changedate, PropertyType = COALESCE(NULLIF(@propertytype, ''), PropertyType) WHERE rowid = @rowid"
                        : "INSERT INTO " + table + " (" + TM_COLUMNS + ") VALUES (@source, @target, @srclocale, @tarlocale, @domain, @project, @note, '10000', @client, @creationdate, @changedate, @propertytype, @creationid)", con);
                    cmd.Parameters.AddWithValue("@source", tmx.Source);
                    cmd.Parameters.AddWithValue("@target", tmx.Target);
                    cmd.Parameters.AddWithValue("@srclocale", tmx.SrcLocale ?? "");
                    cmd.Parameters.AddWithValue("@tarlocale", tmx.TarLocale ?? "");
                    cmd.Parameters.AddWithValue("@domain", tmx.Domain ?? "");
                    cmd.Parameters.AddWithValue("@project", tmx.Project ?? "");
                    cmd.Parameters.AddWithValue("@note", tmx.Note ?? "");
                    cmd.Parameters.AddWithValue("@client", tmx.Client ?? "");
                    // A null or DateTime.MinValue date becomes now before Utilities.SQLDate
                    // formats it.
                    cmd.Parameters.AddWithValue("@creationdate", Utilities.SQLDate(tmx.CreationDate > DateTime.MinValue ? tmx.CreationDate.Value : DateTime.Now));
                    cmd.Parameters.AddWithValue("@changedate", Utilities.SQLDate(tmx.ChangeDate > DateTime.MinValue ? tmx.ChangeDate.Value : DateTime.Now));
                    cmd.Parameters.AddWithValue("@propertytype", tmx.PropertyType ?? "");
                    cmd.Parameters.AddWithValue("@creationid", tmx.CreationID ?? "");
                    // Always bound, but only the UPDATE text refers to @rowid.
                    cmd.Parameters.AddWithValue("@rowid", rowid);
                    cmd.ExecuteNonQuery();
                    if (rowid > -1) merged++; else added++;
                }
                catch { Console.WriteLine("TM unit not saved: " + tmx.Source); }
                // A failed unit is written to the console and still counts as done. Progress goes
                // out every 100 units, at 100, 200 and so on.
                if (worker != null && worker.WorkerReportsProgress && ++done % 100 == 0) worker.ReportProgress(done, null);
            }
            if (tran != null) tran.Commit();
            con.Close();
            if (e != null)
                e.Result = added + " translation units were added and " + merged + " were updated.|Translation Memory";
        }

        /// <summary>
        /// Sends the units to the TM server.
        /// </summary>
        public void InsertIntoSrvrTMDB(List<TMX> tmxList, bool import)
        {
            TransferObject.TransferObject to = new TransferObject.TransferObject();
            to.TmList = new List<TransferObject.TM>();
            foreach (TMX unit in tmxList)
            {
                // Inverted the same way as local saves, so the server table name and column order
                // match the local layout.
                TMX tmx = TranslationMemory.TMInverter(unit);
                TransferObject.TM tm = new TransferObject.TM();
                tm.TableName = tmx.Pair + "TM";
                tm.Source = tmx.Source;
                tm.Target = tmx.Target;
                tm.SrcLocale = tmx.SrcLocale;
                tm.TarLocale = tmx.TarLocale;
                tm.Domain = tmx.Domain;
                tm.Project = tmx.Project;
                tm.Client = tmx.Client;
                tm.Note = tmx.Note;
                tm.PropertyType = tmx.PropertyType;
                tm.CreationID = tmx.CreationID;
                // Missing dates become now, as in InsertIntoLiteTMDB; the user name comes from the
                // enterprise settings.
                tm.CreationDate = Utilities.SQLDate(tmx.CreationDate > DateTime.MinValue ? tmx.CreationDate.Value : DateTime.Now);
                tm.ChangeDate = Utilities.SQLDate(tmx.ChangeDate > DateTime.MinValue ? tmx.ChangeDate.Value : DateTime.Now);
                tm.Username = _enterpriseSettings.UserName;
                to.TmList.Add(tm);
            }
            // Nothing is sent for an empty list; import is passed through unchanged.
            if (to.TmList.Count > 0)
                _fsRes.SaveTMs(to, import);
        }
        #endregion

        #region TU look-up
        /// <summary>
        /// Reads the unit (TMX with Id and Pair) in the background; the result opens it for editing.
        /// </summary>
        private void TULookupBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The argument needs Id and Pair set; GetTMX fills the rest, or sets Id to -1.
            e.Result = GetTMX((TMX)e.Argument);
        }

        private void TULookupBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The editor opens only for a unit that was found, with no error and no cancellation.
            if (e.Error == null && !e.Cancelled && e.Result is TMX && ((TMX)e.Result).Id > -1)
                ShowWindowDialog(new TMEdit(this, (TMX)e.Result));
        }
        #endregion

        private void importTMtoolStripMenuItem_Click(object sender, EventArgs e)
        {
            ImpExpTMs ieTMs = new ImpExpTMs(this, _enterpriseSettings, _fsRes);
            // Modal; the dialog is disposed once it closes.
            ieTMs.ShowDialog(this);
            ieTMs.Dispose();
        }
    }
}
