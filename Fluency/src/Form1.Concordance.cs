/*
 * Translation-memory and concordance lookups run on BackgroundWorker threads, and their results
 * are shown in the form's rich text boxes. A concordance search builds a TMQuery from the current
 * document and txtFirst1. The query runs against either the local SQLite memory or the remote
 * server on findConcordancebackgroundWorker. The completed handler then highlights the search text
 * in rtbTMBox. A request that arrives while that worker is busy is parked in
 * _pendingConcordanceQuery and started once the old run finishes. Remote memory lookups fetch TMX
 * over HTTP, parse it into TMSearchItem entries, merge them into the shared _stdSearchResults and
 * render them into rtbPhraseTM, pre-filling the target box when it holds no user text.
 */
using System;
using System.Web.Services;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Data.SqlServerCe;
using System.Net;
using System.Data;
using System.Data.SQLite;
using System.Web;
using WSLanguages;
using System.Drawing;
using System.Net.Sockets;
using System.Xml.Serialization;

namespace Fluency
{
    public partial class Form1 : IDualDocSerchable
    {
		//------------------------ Translation Memory and concordance methods ----------------
		private void findTMbackgroundWorker2_RunWorkerCompleted(object sender,
		System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			// Remove returns true only when this worker was in the cancelled set. A worker marked
			// there is treated as cancelled even if it ran to completion, and removing it keeps
			// the set from growing.
			bool cancelled = _cancelledTMSearches.Remove(sender as System.ComponentModel.BackgroundWorker); // its result belongs to an older search
			if (e.Error != null)
			{
				// The error box is owned by whichever form is active, falling back to this form
				// when none is.
				MessageBox.Show(Form.ActiveForm ?? this, e.Error.Message);
			}
			else if (e.Cancelled || cancelled)
			{
				// && binds tighter than ||, so there are two alternatives. The first restarts when
				// the box still shows SEARCHING and none of the four workers is busy, so no newer
				// search will replace it. The second restarts when a wanted search was held back
				// and no cancelled worker remains outstanding.
				if (rtbPhraseTM.Text.StartsWith(SEARCHING) && !_searchTMQuickOne.IsBusy && !_searchTMQuickTwo.IsBusy && !_searchTMLongOne.IsBusy && !_searchTMLongTwo.IsBusy // no newer search is left to show its result
					|| _tmSearchNotStarted && _cancelledTMSearches.Count == 0) // or a wanted search could not start until now
					btnRefreshTMs_Click(sender, e);
			}
			else
			{
				try
				{
					TMSearchResults tmResult = (TMSearchResults)e.Result;
					// IntendedSegment records the segment the search started for, so results
					// arriving after the user moved to another segment are dropped.
					if (tmResult != null && _Documents[_curDoc].Segments._sentenceCurr == tmResult.IntendedSegment)
					{
						// This run's auto-populate percentage, client and limit are copied into
						// the shared _stdSearchResults before merging, so GenerateTMRTF renders
						// with this search's settings.
						_stdSearchResults._autoPopPercent = tmResult._autoPopPercent;
						_stdSearchResults._client = _Documents[_curDoc].Client;
						_stdSearchResults._resultLimit = tmResult._resultLimit;
						MergeTMSearchResults(tmResult);
                        // First carries the RTF for the result list. Second carries the text that
                        // may be pre-filled into the target box.
                        StringPair tmPair = GenerateTMRTF(_stdSearchResults);
                        if (tmPair.First != null && tmPair.First.Trim() != "")
                        {
                            // The Rtf setter throws on a string that is not valid RTF, and the raw
                            // string is then shown as plain text.
                            try
                            {
                                rtbPhraseTM.Rtf = tmPair.First;
                            }
                            catch
                            {
                                rtbPhraseTM.Text = tmPair.First;
                            }

                            rtbPhraseTM.Refresh();
                            // The target is filled only while it is empty or still holds the
                            // TRAN_HERE placeholder, so text the user has typed is not replaced.
                            if ((WrtbSCTarget.IsTextEmpty || WrtbSCTarget.Text.Trim() == TRAN_HERE) && 
                                tmPair.Second != null && tmPair.Second != "")
                            {
                                try
                                {
                                    WrtbSCTarget.Rtf = tmPair.Second;
                                }
                                catch
                                {
                                    // The plain-text fallback strips codes so they do not appear
                                    // as literal text in the target.
                                    WrtbSCTarget.Text = TMFormat.RemoveCodes(tmPair.Second);
                                }
                                // Assigning new content can change the box's direction, so the
                                // expected direction is reapplied.
                                WrtbSCTarget.RightToLeft = WrtbSCTarget.RightToLeftExpected;

                                // These steps run in order: store the top item's percent on the
                                // segment, then highlight the TM text, then spell-check the whole
                                // target from offset 0.
                                RecordTMMatchPercent();
                                HighlightTMText();
                                SpellCheckHighlight(WrtbSCTarget.Text, 0);
                            }
                            else if ((WrtbSCTarget.IsTextEmpty || WrtbSCTarget.Text.Trim() == TRAN_HERE) && _autoCopySource)
                            {
                                // No pre-fill text came back, so the source is copied in when
                                // auto-copy is on.
                                btnCopySource_Click(sender, e);
                            }
                        }
                        else
                        {
                            // Even with no results at all, the same auto-copy fallback runs before
                            // NONE_FOUND is shown.
                            if ((WrtbSCTarget.IsTextEmpty || WrtbSCTarget.Text.Trim() == TRAN_HERE) && _autoCopySource)
                            {
                                btnCopySource_Click(sender, e);
                            }

                            rtbPhraseTM.Text = NONE_FOUND;
                            rtbPhraseTM.Refresh();
                        }
					}
				}
				catch (Exception cc)
				{
					// The exception is caught and its text is kept in an unused local, so failures
					// here leave the boxes as they were.
					String s = cc.ToString();
				}

				// This runs after every non-error, non-cancelled completion, including results
				// dropped for a stale segment.
				CheckRightToLeft();
			}
		}		

		/// <summary>
		/// Only the most recent query waiting for a busy worker is kept. The completed handler
		/// starts it and clears this field before looking at any result.
		/// </summary>
		private TransferObject.TMQuery _pendingConcordanceQuery = null;

		/// <summary>
		/// When invert is true, the pair is passed through PairNormalizer and the target locale's
		/// language is used to clean the search text. Otherwise the raw pair and the source
		/// language are used.
		/// </summary>
		private void SearchTMConcordance(bool invert)
		{
			string language = "";
			rtbTMBox.Text = "Searching...0%";
			rtbTMBox.Refresh();

			TransferObject.TMQuery queryParams = new TransferObject.TMQuery();

			// A fresh result list replaces the previous one. SearchTMConcordanceMain replaces it
			// again on the worker thread.
			_concSearchResult = new TMSearchResults();
			_concSearchResult.tmItems = new List<TMSearchItem>();

			// The checkbox is read here on the UI thread and kept in a field, so the worker thread
			// reads the field instead of the control.
			_targetConcordance = chkConTarget.Checked;

			if (invert)
			{
				queryParams.Dict = TranslationMemory.PairNormalizer(GetAbbreviatedFromDoc(_Documents[_curDoc]));
				language = LanguageConversion.GetLanguageFromLocale(_Documents[_curDoc].TarLocale);
			}
			else
			{
				queryParams.Dict = GetAbbreviatedFromDoc(_Documents[_curDoc]);
				language = LanguageConversion.GetLanguageFromLocale(_Documents[_curDoc].SrcLocale);
			}

			queryParams.SourceText = TMCleaner(FluencyCodeCleaner(txtFirst1.Text, language));
			queryParams.ResultLimit = _tmSearchMaxResult;
			queryParams.CurrSentence = _Documents[_curDoc].Segments._sentenceCurr;

			// A busy BackgroundWorker cannot be restarted, and CancelAsync only requests a stop.
			// The new query is therefore parked for the completed handler. When both resource menu
			// items are not checked, nothing is parked and the running search is only cancelled.
			if (findConcordancebackgroundWorker.IsBusy)
			{
				findConcordancebackgroundWorker.CancelAsync();
				if (showOtherResourcestoolStripMenuItem.Checked && showAllResourcesToolStripMenuItem.Checked)
					_pendingConcordanceQuery = queryParams;
			}

			try
			{
				// IsBusy is still true right after CancelAsync, so this starts only when the
				// worker was idle. RunWorkerAsync on a busy worker throws
				// InvalidOperationException, which the empty catch absorbs.
				if (!findConcordancebackgroundWorker.IsBusy && showOtherResourcestoolStripMenuItem.Checked && showAllResourcesToolStripMenuItem.Checked)
					findConcordancebackgroundWorker.RunWorkerAsync(queryParams);
			}
			catch
			{
			}
		}

        private void findConcordancebackgroundWorker_DoWork(object sender,
        System.ComponentModel.DoWorkEventArgs e)
        {
            System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;
            TransferObject.TMQuery query = (TransferObject.TMQuery)e.Argument;
            // A cancellation requested before the worker got going skips the search entirely,
            // leaving e.Result unset.
            if (!worker.CancellationPending)
                SearchTMConcordanceMain(query, _targetConcordance, worker, e);

        }

        private void findConcordancebackgroundWorker_ProgressChanged(object sender,
        System.ComponentModel.ProgressChangedEventArgs e)
        {
            try
            {
                // UserState carries the label and the percentage is appended. For example,
                // SEARCHING with 40 shows the label followed by "40%".
                rtbTMBox.Text = (String)e.UserState + e.ProgressPercentage.ToString() + "%";
            }
            catch (Exception r)
            {
                String q = r.ToString();
            }
            rtbTMBox.Refresh();
        }

		/// <summary>
		/// The item starts with Target "Concordance Search+". The local path switches it to
		/// "Concordance Search" only when nothing matched, and that exact text then decides whether
		/// the hits get coloured.
		/// </summary>
		public void SearchTMConcordanceMain(TransferObject.TMQuery queryParams, bool targetConcordance,
			System.ComponentModel.BackgroundWorker tmWorker, System.ComponentModel.DoWorkEventArgs e)
		{
			TransferObject.TMItem tmResult = new TransferObject.TMItem();
			tmResult.count = 0;
			tmResult.Source = "";
			tmResult.Target = "Concordance Search+";

			// This is true unless ResultLimit is zero or less or a cancellation is already
			// pending.
			if (tmResult.count < queryParams.ResultLimit && !tmWorker.CancellationPending)
			{
				_concSearchResult = new TMSearchResults();
				if (_enterpriseSettings._tmAndTermServer)
					tmResult = SearchTMConcordanceSrvr(targetConcordance, tmWorker, queryParams);
				else
					tmResult = SearchTMConcordanceLite(tmResult, targetConcordance, tmWorker, queryParams);
			}

			// Setting e.Cancel makes the completed handler see Cancelled and return without
			// reading e.Result.
			if (tmWorker.CancellationPending)
			{
				e.Cancel = true;
			}
			e.Result = tmResult;
		}

		/// <summary>
		/// Results are collected as plain text entries, then converted to RTF with colours through
		/// an off-screen RichTextBox.
		/// </summary>
		private TransferObject.TMItem SearchTMConcordanceLite(TransferObject.TMItem tmResult, bool targetConcordance,
			System.ComponentModel.BackgroundWorker tmWorker, TransferObject.TMQuery queryParams)
		{
			SQLiteCommand sqlCommand1 = null;
			SQLiteDataReader readerTM1 = null;
			TMSearchItem item;
			int percentageComplete = 0;
			String queryText;

			// These are column names read from each row: the column matched against the search
			// text and the column shown with it.
			string ffSearchFrom = "Source";
			string ffSearchTo = "Target";
            // Hyphens and slashes become spaces before querying, so "e-mail/fax" is searched as "e
            // mail fax".
            string sourceSearch = queryParams.SourceText.Replace("-", " ").Replace("/", " ").Replace("\\", " ");
			TMX transMem = new TMX();

			// count becomes 1. That labels the first hit "[1]", and a count still at 1 later means
			// no row was read.
			tmResult.count++;

			transMem.Pair = queryParams.Dict;

			// Substring(0, 2) needs a pair string of at least two characters.
			if (queryParams.Dict.ToLower().Substring(0, 2) == "en") // The source language is English
			{
				ffSearchFrom = "Target";
				ffSearchTo = "Source";
			}

			// Target concordance flips whichever direction was chosen above. For a pair starting
			// with "en", the Source column ends up searched again.
			if (targetConcordance)
			{
				if (ffSearchFrom == "Target")
				{
					ffSearchFrom = "Source";
					ffSearchTo = "Target";
				}
				else
				{
					ffSearchFrom = "Target";
					ffSearchTo = "source";
				}
			}

			// Long search text is cut to LotsOfSegments characters and trimmed.
			if (sourceSearch.Length > LotsOfSegments)
			{
                sourceSearch = sourceSearch.Substring(0, LotsOfSegments).Trim();
			}

			transMem = TranslationMemory.TMInverter(transMem);

			string lang;
			// The locale column name passed to GetSQLITEQuery follows the searched column:
			// searching Target uses srcLocale, and anything else uses tarLocale.
			if (ffSearchFrom.ToLower() == "target")
				lang = "srcLocale";
			else
				lang = "tarLocale";

			queryText = GetSQLITEQuery(transMem.Pair, lang, sourceSearch, ffSearchFrom, false);
			try
			{
				sqlCommand1 = new SQLiteCommand(queryText, _tmCon);
				readerTM1 = sqlCommand1.ExecuteReader();

                // All-upper search text retries the whole query lowercased, all-lower retries it
                // uppercased, and mixed case keeps its case. In every case tag codes then become
                // wildcards and _superStar matches collapse to a single "*".
                if (!readerTM1.HasRows)   // try case-opposite searches
                {
                    if (sourceSearch == sourceSearch.ToUpper())
                        queryText = queryText.ToLower();
                    else
                        if (sourceSearch == sourceSearch.ToLower())
                        queryText = queryText.ToUpper();
                    queryText = FluencyRegEx._regexTagCodesAll.Replace(queryText, "*");
                    queryText = FluencyRegEx._superStar.Replace(queryText, "*");
                    sqlCommand1 = new SQLiteCommand(queryText, _tmCon);
                    readerTM1 = sqlCommand1.ExecuteReader();
                }

				// Reading stops at the last row, at cancellation, or when count reaches
				// ResultLimit. Because count starts at 1, a limit of 10 yields at most nine
				// entries, [1] to [9].
				while (readerTM1.Read() && tmResult.count < queryParams.ResultLimit && !tmWorker.CancellationPending)
				{
					string next = "";
					var creator = "";
					string creationAndClient = "";

					item = new TMSearchItem();
					// Each hit's row id and pair are also recorded in _concSearchResult.tmItems.
					item.id = Convert.ToInt32(readerTM1["RowID"].ToString());
					item.pair = queryParams.Dict;
					_concSearchResult.tmItems.Add(item);
					if (readerTM1["srclocale"] != null && readerTM1["tarlocale"] != null)
						creationAndClient = readerTM1["srclocale"].ToString().ToUpper() + '>' + readerTM1["tarlocale"].ToString().ToUpper() + " ";

					if (readerTM1["CreationID"] != null &&
						readerTM1["CreationID"].ToString() != "")
						creator = " Creator:" + readerTM1["CreationID"];
					if (readerTM1["Client"] != null &&
						readerTM1["Client"].ToString() != "")
						creator += " Client:" + readerTM1["Client"];

					// The header line reads like "[1] EN-US>FR-FR Changed:… Created:…", followed
					// by the Creator and Client parts when those columns are non-empty.
					next = "[" + tmResult.count + "] " +
                        creationAndClient + "Changed:" + readerTM1["ChangeDate"] +
                                    " Created:" + readerTM1["CreationDate"] + creator;

					// Each entry is laid out as header "\n", searched text ending in "\t\n", then
					// the other text ending in "\n\n". The colouring loop below finds entries by
					// these markers.
					tmResult.Source += next + "\n" +
									   TMFormat.RemoveCodes(readerTM1[ffSearchFrom].ToString()).Trim() + "\t\n";
					tmResult.Source += TMFormat.RemoveCodes(readerTM1[ffSearchTo].ToString()).Trim() + "\n\n";

					// Progress is the share of the limit used so far, so count 3 of limit 10
					// reports 30.
					percentageComplete = (100 * tmResult.count) / queryParams.ResultLimit;
					tmWorker.ReportProgress(percentageComplete, SEARCHING);
					tmResult.count++;
				}

				// This second attempt uses TrimQueryText's shortened text. Its case fallback does
				// not rewrite tag codes into wildcards.
				if (tmResult.count == 1 && tmResult.Source == "")
				{
                    // Truncate the sourceSearch text to avoid truncation by the database search below
                    queryText = GetSQLITEQuery(transMem.Pair, lang, TrimQueryText(sourceSearch), ffSearchFrom, false);
					sqlCommand1 = new SQLiteCommand(queryText, _tmCon);
					readerTM1 = sqlCommand1.ExecuteReader();

                    if (!readerTM1.HasRows)   // try case-opposite searches
                    {
                        if (sourceSearch == sourceSearch.ToUpper())
                            queryText = queryText.ToLower();
                        else
                            if (sourceSearch == sourceSearch.ToLower())
                            queryText = queryText.ToUpper();
                        sqlCommand1 = new SQLiteCommand(queryText, _tmCon);
                        readerTM1 = sqlCommand1.ExecuteReader();
                    }

					while (readerTM1.Read() && tmResult.count < queryParams.ResultLimit && !tmWorker.CancellationPending)
					{
						string next = "";
						var creator = "";
						string creationAndClient = "";
						item = new TMSearchItem();
						item.id = Convert.ToInt32(readerTM1["RowID"].ToString());
						item.pair = queryParams.Dict;
						_concSearchResult.tmItems.Add(item);
						if (readerTM1["srclocale"] != null && readerTM1["tarlocale"] != null)
							creationAndClient = readerTM1["srclocale"].ToString().ToUpper() + '>' +
												readerTM1["tarlocale"].ToString().ToUpper() + " ";
						if (readerTM1["CreationID"] != null &&
							readerTM1["CreationID"].ToString() != "")
							creator = " Creator:" + readerTM1["CreationID"];
						if (readerTM1["Client"] != null &&
							readerTM1["Client"].ToString() != "")
							creator += " Client:" + readerTM1["Client"];

						next = "[" + tmResult.count + "] " +
							   creationAndClient + "Changed:" + readerTM1["ChangeDate"] +
									" Created:" + readerTM1["CreationDate"] +
									creator;

						tmResult.Source += next + "\n" +
										  TMFormat.RemoveCodes(readerTM1[ffSearchFrom].ToString()).Trim() + "\t\n";
						tmResult.Source += TMFormat.RemoveCodes(readerTM1[ffSearchTo].ToString()).Trim() + "\n\n";

						percentageComplete = (100 * tmResult.count) / queryParams.ResultLimit;
						tmWorker.ReportProgress(percentageComplete, SEARCHING);
						tmResult.count++;
					}
				}
			}
			catch
			{
				// A database failure is only written to the console. Entries gathered before it
				// are kept.
				Console.WriteLine("SQL error in: " + transMem.Source);
			}

			// With no hits, Target becomes "Concordance Search", which skips the colouring and
			// shows NONE_FOUND.
			if (tmResult.Source == "")
			{
				tmResult.Target = "Concordance Search";
				tmResult.Source = NONE_FOUND;
			}

			// An off-screen RichTextBox in the current font turns the plain text and colour
			// selections into RTF.
			RichTextBox convTM = new RichTextBox();
			convTM.Text = tmResult.Source;
			convTM.Font = _curFont;
			if (tmResult.Target != "Concordance Search")
			{
				int start = 0;
				int prevStart = 0;
				// For each "[", the loop skips to the end of the header line. It colours up to the
				// next "\t\n" blue (the searched text), then from the following "\n" up to "\n\n"
				// green (the other text). The next "[" search starts where the green span ended,
				// and the loop ends once no "[" is found.
				while (start > -1)
				{
					start = convTM.Text.IndexOf("[", prevStart);
					if (start > -1)
					{
						start = convTM.Text.IndexOf("\n", start);
						if (start > -1)
						{
							prevStart = convTM.Text.IndexOf("\t\n", start);
							if (start > -1 && prevStart > -1)
							{
								convTM.Select(start, prevStart - start);
								convTM.SelectionColor = System.Drawing.Color.Blue;
								start = prevStart;
								start = convTM.Text.IndexOf("\n", prevStart);
								if (start > -1)
								{
									prevStart = convTM.Text.IndexOf("\n\n", start);
									if (start > -1 && prevStart > -1)
									{
										convTM.Select(start, prevStart - start);
										convTM.SelectionColor = System.Drawing.Color.Green;
										start = prevStart;
									}
								}
							}
						}
					}
				}
			}
			// The caller receives RTF in Source, which the completed handler assigns to
			// rtbTMBox.Rtf.
			tmResult.Source = convTM.Rtf;

			return tmResult;
		}


		/// <summary>
		/// The server variant adds the current document's project, domain, locale and client
		/// filters plus language codes to the query. It encodes the search text for transport and
		/// expects a serialized TMItem string back.
		/// </summary>
		private TransferObject.TMItem SearchTMConcordanceSrvr(bool targetConcordance, 
			System.ComponentModel.BackgroundWorker tmWorker, TransferObject.TMQuery queryParams)
		{
			String result = "";

			TransferObject.TMFilters queryFilters = new TransferObject.TMFilters();
			queryFilters.project = _Documents[_curDoc].ProjectFilter;
			queryFilters.domain = _Documents[_curDoc].DomainFilter;
			queryFilters.locale = _Documents[_curDoc].LocaleFilter;
			queryFilters.client = _Documents[_curDoc].ClientFilter;

			queryParams.QueryFilters = queryFilters;

			queryParams.SrcLang = LanguageConversion.GetLanguageCodeFromLocale(_Documents[_curDoc].SrcLocale);
			queryParams.TarLang = LanguageConversion.GetLanguageCodeFromLocale(_Documents[_curDoc].TarLocale);
			queryParams.SourceText = XMLUtilities.SanitizeXmlString(XMLUtilities.ServerEncode(queryParams.SourceText));

			TransferObject.TMItem tmResult = new TransferObject.TMItem();
			RichTextBox convTM = new RichTextBox();

			try
			{
				result = _fsRes.SearchFFTMConcordance(tmResult, queryParams, targetConcordance);
				// An empty reply leaves Source empty, and no NONE_FOUND text is added on this
				// path.
				if (result != "")
				{
					tmResult = Utilities.Deserialize<TransferObject.TMItem>(result);

					if (tmResult.Source == "")
					{
						tmResult.Target = "Concordance Search";
						tmResult.Source = NONE_FOUND;
					}
					else
					{
						// Server text is decoded before colouring.
						convTM.Text = XMLUtilities.ServerDecode(tmResult.Source);
						convTM.Font = _curFont;
						int start = 0;
						int prevStart = 0;
						// Here header lines are coloured in pairs. Text from one "[" to its line
						// end turns blue, and the next "[" line turns green, so successive headers
						// alternate.
						while (start > -1)   // Work around right to left text color issues with the RTF text box
						{
							start = convTM.Text.IndexOf("[", prevStart);
							if (start > -1)
							{
								prevStart = convTM.Text.IndexOf("\n", start);
								if (start > -1 && prevStart > -1)
								{
									convTM.Select(start, prevStart - start);
									convTM.SelectionColor = System.Drawing.Color.Blue;
									start = prevStart;
									start = convTM.Text.IndexOf("[", prevStart);
									if (start > -1)
									{
										prevStart = convTM.Text.IndexOf("\n", start);
										if (start > -1 && prevStart > -1)
										{
											convTM.Select(start, prevStart - start);
											convTM.SelectionColor = System.Drawing.Color.Green;
											start = prevStart;
										}
									}
								}
							}
						}
					}
				}
				else
				{
					tmResult.Source = result;
				}
			}
			catch
			{

			}
			tmResult.Source = convTM.Rtf;
			return tmResult;
		}

		private static bool matchCon(String s)
		{
			// The predicate reads the static _searchForCon, so that value must be set before the
			// method is used.
			bool result = s.Contains(_searchForCon);
			return result;
		}
		private void findConcordancebackgroundWorker_RunWorkerCompleted(object sender,
		System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			TransferObject.TMItem tmResult = new TransferObject.TMItem();
			string content;
			int count = 1;
			int start = count;
			// A parked query is started before errors or results are examined, so output from a
			// superseded run is never shown. By the time this handler runs, IsBusy is false and
			// restarting is allowed.
			if (_pendingConcordanceQuery != null)
			{
				TransferObject.TMQuery pending = _pendingConcordanceQuery;
				_pendingConcordanceQuery = null;
				findConcordancebackgroundWorker.RunWorkerAsync(pending);
				return;
			}
			if (e.Error != null)
			{
				MessageBox.Show(Form.ActiveForm ?? this, e.Error.Message);
			}
			else if (e.Cancelled)
			{
				return;
			}
			else
			{
				try
				{
					tmResult = (TransferObject.TMItem)e.Result;
					string language = "";

					if (tmResult.Source != null && tmResult.Source != "")
					{
						try
						{
							rtbTMBox.Rtf = tmResult.Source;
						}
						catch
						{
							rtbTMBox.Text = tmResult.Source;
						}

						// Panes 1 and 2 clean the search text with the source language, and other
						// panes use the target language.
						if (_currPane == 1 || _currPane == 2)
							language = LanguageConversion.GetLanguageFromLocale(_Documents[_curDoc].SrcLocale);
						else
							language = LanguageConversion.GetLanguageFromLocale(_Documents[_curDoc].TarLocale);

						content = rtbTMBox.Text.ToLower();
						// Every occurrence of the cleaned, lowercased search text is highlighted
						// yellow in the lowercased box text. The search begins at index 1 and
						// moves one character past each hit. The highlight length is the length of
						// the raw txtFirst1 text.
						while (count > 0)
						{
							count = content.IndexOf(TMCleaner(FluencyCodeCleaner(txtFirst1.Text.ToLower(), language)), start);
							if (count > 0)
							{
								rtbTMBox.SelectionStart = count;
								rtbTMBox.SelectionLength = txtFirst1.Text.Length;
								rtbTMBox.SelectionBackColor = System.Drawing.Color.Yellow;
								start = count + 1;
							}
						}
					}
					else
						rtbTMBox.Text = NONE_FOUND;
				}
				catch (Exception cc)
				{
					String s = cc.ToString();
				}
			}
		}

		private void GetMyMemoryTMX(String text, String srcLocale, String tarLocale)
		{
			TransferObject.TMQuery queryParams = new TransferObject.TMQuery();
			queryParams.SourceText = text;
			queryParams.SrcLang = LanguageConversion.GetLanguageCodeFromLocale(srcLocale);
			queryParams.TarLang = LanguageConversion.GetLanguageCodeFromLocale(tarLocale);
			queryParams.ResultLimit = _tmSearchMaxResult;
			queryParams.Dict = GetAbbreviatedFromDoc(_Documents[_curDoc]);

			// Unlike the concordance search, a request made while this worker is busy is not
			// queued and is simply not run.
			if (!MyMemorybackgroundWorker.IsBusy)
				MyMemorybackgroundWorker.RunWorkerAsync(queryParams);
		}

		private void MyMemorybackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			TransferObject.TMQuery queryParams = (TransferObject.TMQuery)e.Argument;
			System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;
			DoMyMemoryLookup(worker, e, queryParams);
		}

		private void DoMyMemoryLookup(System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e, TransferObject.TMQuery query)
		{
			bool abort = false;
			// http://mymemory.translated.net/doc/spec.php
			// http://api.mymemory.translated.net/get

			string text = query.SourceText;
			// Search text is capped at 250 characters before encoding.
			if (text.Length > 250) text = text.Substring(0, 250);

			// Every "zh" in either language code becomes "zh-CN", and of=tmx asks for TMX output,
			// which GetTMListFromMyMemoryTMX parses.
			string url = _myMemoryUrl + "?q=" +
						 Uri.EscapeDataString(text) + "&" +
						 "langpair=" + query.SrcLang.Replace("zh", "zh-CN") + "|" + query.TarLang.Replace("zh", "zh-CN") +
						 "&of=tmx" +
						 "&ip=203.0.113.10" +
						 "&de=translator@mail.example";

			string mmResponse = "";
			Uri myMemoryUri = new Uri(url);
			string myMemoryRequest = "";
			myMemoryRequest = myMemoryUri.ToString();

			TMSearchResults tmResults = new TMSearchResults();
			StringPair langPair = new StringPair();

			// Any failure during the request becomes "Error - " plus the message, so the checks
			// below can match transport errors and errors reported in the body the same way.
			HttpWebRequest httpMyMemoryRequest = (HttpWebRequest)System.Net.HttpWebRequest.Create(myMemoryRequest);

			try
			{
				using (WebResponse httpResponse = httpMyMemoryRequest.GetResponse())
				using (System.IO.Stream streamMyMemoryRespons = httpResponse.GetResponseStream())
				using (System.IO.StreamReader readStream = new StreamReader(streamMyMemoryRespons))
				{
					mmResponse = readStream.ReadToEnd();
				}
			}
			catch (Exception exMemory)
			{
				mmResponse = "Error - " + exMemory.Message;
			}

			// Each known failure phrase shows a message box and leaves tmResults as an empty
			// result. Only an unmatched response is parsed.
			if (mmResponse.Contains("Error - The remote server returned an error: (400) Bad Request"))
			{
				MessageBox.Show(Form.ActiveForm ?? this, "The machine translation server did not respond.", "Machine Translation Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				abort = true;
			}
			else if (mmResponse.Contains("is an invalid source language"))
			{
				MessageBox.Show(Form.ActiveForm ?? this, "The source language is not supported by the machine translation engine.", "Machine Translation Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				abort = true;
			}
			else if (mmResponse.Contains("(403) Forbidden"))
			{
				MessageBox.Show(Form.ActiveForm ?? this, "The machine translation engine did not accept the username and password.", "Machine Translation Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				abort = true;
			}
			else if (mmResponse.Contains("is an invalid target language"))
			{
				MessageBox.Show(Form.ActiveForm ?? this, "The target language is not supported by the machine translation engine.", "Machine Translation Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				abort = true;
			}
			else if (mmResponse.Contains("Query length limit excedeed"))
			{
				MessageBox.Show(Form.ActiveForm ?? this, "The text is too long for the current machine translation engine.", "Machine Translation Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				abort = true;
			}
			else if (mmResponse.Contains("responseStatus\":400}"))
			{
				MessageBox.Show(Form.ActiveForm ?? this, "An unknown error occurred while communicating with the machine translation server.", "Machine Translation Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				abort = true;
			}
			else if (mmResponse.Contains("<b>Warning</b>"))
			{
				MessageBox.Show(Form.ActiveForm ?? this, "An unknown error occurred while communicating with the machine translation server.", "Machine Translation Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				abort = true;
			}
			else
			{
				tmResults = GetTMListFromMyMemoryTMX(mmResponse, query);
			}

			// e.Result is set on every path, so the completed handler always has a result to
			// merge.
			e.Result = tmResults;
		}

		/// <summary>
		/// The reader streams the TMX and tracks the source language from srclang. A flag called go
		/// is set while inside seg elements so their text is collected. Text goes into source or
		/// target depending on the current tuv's language, and each finished tu is scored into a
		/// TMSearchItem.
		/// </summary>
		private TMSearchResults GetTMListFromMyMemoryTMX(String tmx, TransferObject.TMQuery query)
		{
			TMSearchResults tmResult = new TMSearchResults();
			TMSearchItem tmItem = new TMSearchItem();
			XmlReaderSettings xmlSettings = new XmlReaderSettings();
			// With a null XmlResolver, external references in the document are not fetched.
			xmlSettings.XmlResolver = null;
			xmlSettings.ProhibitDtd = false;

			// The two-character string "· " is removed from the whole response before parsing.
			tmx = tmx.Replace("· ", ""); // attempting to strip out anomalous characters

			try
			{
				System.IO.StringReader xmlReadStr = new StringReader(tmx);
				XmlReader xmlReader = XmlReader.Create(xmlReadStr, xmlSettings);
				tmItem = new TMSearchItem();
				bool legacyTMX = false;

				string xmlLang = "";
				string tuvLang = "";
				String xmlName = "";
				string xmlBit = "";

				Int32 percent = 0;
				bool go = false;
				try
				{
					while (xmlReader.Read())
					{
						xmlBit = "";
						xmlName = xmlReader.Name.ToString();
						switch (xmlReader.NodeType)
						{
							case XmlNodeType.Element: // The node is an element.

								// For note elements, the reader steps to the attribute and reads
								// on, so note content is not treated like seg text.
								if (xmlName.ToLower() == "note") { xmlReader.MoveToNextAttribute(); xmlReader.Read(); }
								else
								{
									while (xmlReader.MoveToNextAttribute()) // Read the attributes.
									{
										string name = xmlReader.Name;
										string temp = xmlReader.Value;
										// Only the first two letters are kept, lowercased, so
										// "en-US" gives "en".
										if (xmlReader.Name.ToLower() == "srclang")
											xmlLang = xmlReader.Value.Substring(0, 2).ToLower();
										else
											if (xmlReader.Name == "tuid")
												tmItem.header = xmlReader.Value;
											else
												if (xmlReader.Name.ToLower() == "xml:lang" ||
													xmlReader.Name.ToLower() == "lang")
												{

													if (xmlReader.Value.Length > 1)
														xmlBit = xmlReader.Value.Substring(0, 2).ToLower();
													// A lang attribute with no srclang seen first marks
													// a legacy file. The first language met becomes the
													// source language, and a warning is shown.
													if (xmlReader.Name.ToLower() == "lang" && xmlLang == "")
													{
														xmlLang = xmlBit;
														legacyTMX = true;
														MessageBox.Show(Form.ActiveForm ?? this, "Whoa, this is not a normal TMX file.\n\n" +
														  "Fluency will try and import this file,\n" +
														  "but it may not work.", "Warning", MessageBoxButtons.OK,
														  MessageBoxIcon.Warning);
													}
													// A tuv in the source language records its locale in
													// header. Any other tuv appends ">" and its locale,
													// giving headers like "en-US>fr-FR".
													if (xmlBit == xmlLang)
													{
														if (legacyTMX)
															go = true;

														string[] splitText = xmlReader.Value.Split('-');

														try
														{
															// rtf briefly holds the language prefix here. It is
															// overwritten with the rendered RTF when the tu
															// closes.
															tmItem.rtf = splitText[0].ToLower();
															tuvLang = tmItem.rtf;
															tmItem.header = xmlReader.Value;
														}
														catch
														{

														}
													}
													else
													{
														if (legacyTMX)
															go = true;
														string[] splitText = xmlReader.Value.Split('-');
														tuvLang = splitText[0].ToLower();
														tmItem.target = "";
														tmItem.header = tmItem.header + ">" + xmlReader.Value;
													}
												}
												else if (xmlReader.Name.ToLower() == "seg")
													go = true;
												else
												{
													if (xmlReader.Name.ToLower() == "creationdate")
													{
														continue;
													}
													if (xmlReader.Name.ToLower() == "creationid")
													{
														continue;
													}
													if (xmlReader.Name.ToLower() == "changedate")
													{
														continue;
													}
													if (xmlName.ToLower() == "prop" &&
														xmlReader.Name.ToLower() == "type")
													{
													}
												}
									}
								}
								if (xmlReader.Name.ToLower() == "seg")
									go = true;

								break;

							case XmlNodeType.Comment:
								break;

							case XmlNodeType.Text:
								// Text counts as source when the current tuv's language equals the
								// source language and otherwise as target. "{}" fragments are
								// skipped.
								if (go && tuvLang == xmlLang && xmlReader.Value != "{}")  // Do not include empty tags
								{
									tmItem.source += xmlReader.Value;
								}
								else
									if (go && xmlReader.Value != "{}")
										tmItem.target += xmlReader.Value;
								break;

							case XmlNodeType.CDATA:
								break;

							case XmlNodeType.Entity:
								break;

							case XmlNodeType.Whitespace:
								// Whitespace inside a collected seg is appended to source in both
								// branches.
								if (go && tuvLang == xmlLang)
								{
									tmItem.source += xmlReader.Value;
								}
								else
									if (go)
										tmItem.source += xmlReader.Value;
								break;

							case XmlNodeType.EndElement:

								// At the end of a tu, the item is scored by TMrtfHighlighted
								// against the query's word count and text, and the percent comes
								// back through the out parameter.
								if (xmlReader.Name.ToLower() == "tu")
								{
									try
									{
										if (tmItem.source != null && tmItem.target != "")
										{
											tmItem.rtf = TMrtfHighlighted(false,
												Words.WordCountSpecific(LanguageConversion.GetSourceFromAbreviated(query.Dict), query.SourceText),
												Words.WordCountSpecific(LanguageConversion.GetSourceFromAbreviated(query.Dict), query.SourceText),
												tmItem.source,
												ref tmItem.target,
												query.SourceText,
												out percent,
												tmItem.header + " Creator:MyMemory");

											tmItem.percent = percent;
											// Ids count down as 0, -1, -2, … in parse order.
											tmItem.id = tmResult.tmItems.Count * -1;
											tmResult.tmItems.Add(tmItem);
										}
									}
									catch
									{
									}
									// A new item is started for the next tu whether or not this
									// one was added.
									tmItem = new TMSearchItem();
								}
								else
									if (xmlReader.Name.ToLower() == "seg")
										go = false;
									else
										if (legacyTMX && xmlReader.Name.ToLower() == "tuv")
										{
											go = false;
										}

								break;

							case XmlNodeType.Attribute:
								break;

							case XmlNodeType.EntityReference:
								break;

							case XmlNodeType.ProcessingInstruction:
								break;

							case XmlNodeType.SignificantWhitespace:
								break;
						}
					}
					// Parse errors are swallowed, and items completed before the failure are still
					// returned.
					xmlReader.Close();
				}
				catch
				{
				}
			}
			catch
			{
			}
			return tmResult;
		}

		private void MyMemorybackgroundWorker_RunWorkerCompleted(object sender,
		System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			StringPair tmPair = new StringPair();
			// The shared list is reset before the error checks, so an error or cancellation still
			// clears the previous standard results.
			_stdSearchResults = new TMSearchResults();
			_stdSearchResults.tmItems = new List<TMSearchItem>();
			if (e.Error != null)
			{
				MessageBox.Show(Form.ActiveForm ?? this, e.Error.Message);
			}
			else if (e.Cancelled)
			{
				return;
			}
			else
			{
				try
				{
					TMSearchResults tmResult = (TMSearchResults)e.Result;
					_stdSearchResults._resultLimit = _tmSearchMaxResult;
					// A setting of 0 is replaced by 150 for the auto-populate percentage.
					// Otherwise the user's pre-populate percent is used.
					if (_tmPrePopPercent == 0)
						_stdSearchResults._autoPopPercent = 150;
					else
						_stdSearchResults._autoPopPercent = _tmPrePopPercent;

					// The merged list is rendered into rtbPhraseTM. This handler never pre-fills
					// the target box.
					MergeTMSearchResults(tmResult);
					tmPair = GenerateTMRTF(_stdSearchResults);
					if (tmPair.First != null && tmPair.First.Trim() != "")
					{
						try
						{
							rtbPhraseTM.Rtf = tmPair.First;
						}
						catch
						{
							// When the RTF is rejected, the raw string is appended to the existing
							// text rather than replacing it.
							rtbPhraseTM.Text += tmPair.First;
						}
						rtbPhraseTM.Refresh();
					}
					else
					{
						rtbPhraseTM.Text = NONE_FOUND;
						rtbPhraseTM.Refresh();
					}
				}
				catch (Exception cc)
				{
					String s = cc.ToString();
				}
			}
		}

		/// <summary>
		/// Tag codes become "*": all codes when removeFormatting is true, otherwise those matched
		/// by the ignore-format pattern. _superStar matches then collapse to a single "*". Without
		/// addStar, every "*" is removed, including any that were already in the text.
		/// </summary>
		private string RemoveTMTags(string text, bool addStar, bool removeFormatting)
		{
            if (removeFormatting)
                text = FluencyRegEx._regexTagCodesAll.Replace(text, "*");
            else
                text = FluencyRegEx._regexTagCodesIgnoreFormat.Replace(text, "*");
			text = FluencyRegEx._superStar.Replace(text, "*");
			if (!addStar)
				text = text.Replace("*", "");
			return text;
		}

        /// <summary>
        /// The top result's percent is stored on the current segment. Any failure, such as an empty
        /// result list, is ignored, and the segment keeps its previous value.
        /// </summary>
        private void RecordTMMatchPercent() 
        {
            try
            {
                ((List<SentenceClass>)_Documents[_curDoc].Segments)[_Documents[_curDoc].Segments._sentenceCurr].tmMatchPercent = _stdSearchResults.tmItems[0].percent;
            }
            catch
            {
            }
        }
    }
}
