/*
 * Reads and writes text for the form: it loads plain-text files in an encoding the user picks,
 * saves segments as text, imports gettext PO catalogues into segments, and holds a
 * Korean-to-English glossing routine and a retired terminology check. SelectFileEncoding shows a
 * dialog whose true/false answer the loaders turn into UTF-8 or Encoding.Default. Most methods
 * work on the shared state of the form: _Documents[_curDoc] for the current document, WrtbTemp as
 * a scratch rich text box that converts between plain text and RTF, and _loadDoc, which the PO
 * import fills. LoadFileWithProgress fills the caller's StringBuilder on a background thread and
 * reports progress only while the caller enumerates it.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Deployment;
using System.Deployment.Application;
using System.Web;
using System.Media;
using System.Text;
using System.Drawing.Printing;
using System.Runtime.Remoting;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Mail;
using System.Windows.Forms;
using System.Linq;
using System.Text.RegularExpressions;
using System.Speech.Synthesis;
using System.Speech.Recognition;
using System.Xml.Serialization;
using FluencyCore;
using System.Data.SqlServerCe;
using System.Web.Services;
using System.Data.SQLite;
using NHunspell;

using PublisherApi = Microsoft.Office.Interop.Publisher;
using WMPLib;
using System.Data.SqlClient;
using SelectLanguageCore;

namespace Fluency
{
	public partial class Form1 : Form, IDualDocSerchable
	{
		/// <summary>
		/// With the error flag set, Obsolete turns any call to this method into a compile error.
		/// For segment seg it looks up each source word, or each character for some language pairs,
		/// in _terminologyTable and writes one tab-separated Hit or Miss line per lookup that found
		/// a row, counting each kind in misses and hits.
		/// </summary>
		[Obsolete("Use ReportGen instead", true)]
		private string GetTerminologyExceptions(int seg, out int misses, out int hits)
		{
			string strTermExc = "";
			misses = 0;
			hits = 0;
			// Used only to turn the segment's RTF target into plain text.
			RichTextBox rTargetSegment = new RichTextBox();

			try
			{
				string targetSegment, sourceSegment;
				// In this branch targetSegment ends up as the control's Rtf, so the gloss is
				// searched in RTF markup. The other branch lowers the source and the plain-text
				// target so the search ignores case.
				if (_trackedTermCaseSensitive)
				{
					rTargetSegment.Rtf = targetSegment = _Documents[_curDoc].Segments[seg].Target;
					sourceSegment = _Documents[_curDoc].Segments[seg].Source;
					targetSegment = rTargetSegment.Rtf;
				}
				else
				{
					rTargetSegment.Rtf = _Documents[_curDoc].Segments[seg].Target;
					sourceSegment = _Documents[_curDoc].Segments[seg].Source.ToLower();
					targetSegment = rTargetSegment.Text.ToLower();
				}

				// Pairs whose name mentions Chinese, Japanese or Thai are scanned one character at
				// a time instead of being split into words.
				if (!_Documents[_curDoc].LanguagePair.ToLower().Contains("chinese") &&
					 !_Documents[_curDoc].LanguagePair.ToLower().Contains("japanese") &&
					 !_Documents[_curDoc].LanguagePair.ToLower().Contains("thai"))
				{
					// Runs of delimiters yield empty strings, which the check below skips.
					string[] srcArr = _Documents[_curDoc].Segments[seg].Source.Split(new char[] { ' ', '"', '\'', ';', ':', ',', '.', '(', ')', '!', '{', '}', '[', ']', '&', '/', '\\' });

					foreach (string s in srcArr)
					{
						string newEntry, source, target;

						if (s != "")
						{
							// Prefix match, and only the first row is used: the word "data" can
							// pick the term "database", which then has to appear in the whole
							// source segment.
							System.Data.DataRow[] sRow = ((System.Data.DataTable)_terminologyTable).Select("term like '" + s + "%'");
							if (sRow.Length != 0)
							{
								if (_trackedTermCaseSensitive)
								{
									source = sRow[0]["term"].ToString();
									target = sRow[0]["gloss"].ToString();
								}
								else
								{
									source = (string)(sRow[0]["term"]).ToString().ToLower();
									target = (string)(sRow[0]["gloss"]).ToString().ToLower();
								}

								// A Miss needs the term in the source and the gloss absent from
								// the target. Every other case, including a term the source does
								// not contain, counts as a hit.
								if (sourceSegment.Contains(source) && !targetSegment.Contains(target))
								{
									newEntry = strTermExc;
									newEntry += "\t\tCondition: Miss\tWord:\t";
									newEntry += sRow[0]["term"].ToString();
									newEntry += "\tTerm:\t";
									newEntry += sRow[0]["gloss"].ToString();
									newEntry += "\n";
									strTermExc = newEntry;
									misses += 1;
								}
								else
								{
									newEntry = strTermExc;
									newEntry += "\t\tCondition: Hit\tWord:\t";
									newEntry += sRow[0]["term"].ToString();
									newEntry += "\tTerm:\t";
									newEntry += sRow[0]["gloss"].ToString();
									newEntry += "\n";
									strTermExc = newEntry;
									hits += 1;
								}
							}

						}
					}
				}
				else
				{
					char[] delimit = new char[] { ' ', '"', '\'', ';', ':', ',', '.', '(', ')', '!', '{', '}', '[', ']', '&', '/', '\\' };
					// Each non-delimiter character of the source acts as the lookup prefix.
					foreach (char c in _Documents[_curDoc].Segments[seg].Source.ToCharArray())
					{
						string newEntry, source, target;
						bool validChar = true;
						foreach (char d in delimit)
						{
							if (d == c) validChar = false;
						}
						if (validChar)
						{
							// Single quotes are doubled to fit DataTable filter syntax.
							System.Data.DataRow[] sRow = ((System.Data.DataTable)_terminologyTable).Select("term like '" + c.ToString().Replace("'", "''") + "%'");
							if (sRow.Length != 0)
							{
								if (_trackedTermCaseSensitive)
								{
									source = (string)(sRow[0]["term"]).ToString();
									target = (string)(sRow[0]["gloss"]).ToString();
								}
								else
								{
									source = (string)(sRow[0]["term"]).ToString().ToLower();
									target = (string)(sRow[0]["gloss"]).ToString().ToLower();
								}

								if (sourceSegment.Contains(source) && !targetSegment.Contains(target))
								{
									newEntry = strTermExc;
									newEntry += "\t\tCondition: Miss\tWord:\t";
									newEntry += sRow[0]["term"].ToString();
									newEntry += "\tTerm:\t";
									newEntry += sRow[0]["gloss"].ToString();
									newEntry += "\n";
									strTermExc = newEntry;
									misses += 1;
								}
								else
								{
									newEntry = strTermExc;
									newEntry += "\t\tCondition: Hit\tWord:\t";
									newEntry += sRow[0]["term"].ToString();
									newEntry += "\tTerm:\t";
									newEntry += sRow[0]["gloss"].ToString();
									newEntry += "\n";
									strTermExc = newEntry;
									hits += 1;
								}
							}
						}
					}
				}
			}
			catch { }
			// Any exception above ends the scan, and the lines gathered so far are still returned.
			if (strTermExc == "")
				strTermExc = "\t\tCondition: None\n";
			return strTermExc;
		}


		/// <summary>
		/// Glosses the current sentence of the current document word by word from the KoEn
		/// database, writing parse and gloss marks into the segments. Each pass of the outer loop
		/// consumes one word from the front of _segment, and the method returns true once _segment
		/// is empty or after any exception.
		/// </summary>
		bool KoEnTran()
		{
			SqlCeConnection cn = GetDictConCE("KoEn");
			SqlCeCommand cm = null;
			SqlCeDataReader dr = null;
			System.Data.SqlServerCe.SqlCeDataAdapter adapter = new System.Data.SqlServerCe.SqlCeDataAdapter();
			string sw = "";
			string verbform = "";
			string subverb = "";
			string newform = "";
			string holdVerb = "";
			string dt = "KoEn";
			string tb = "Term";
			char semiCh;
			int len;
			int sub = 0;
			int top = 0;
			bool blnSwitch = false;
			bool blnFound = false;
			bool blnFound2 = false;
			bool blnWritten = false;
			bool blnVerbToWrite = false;
			bool segDone = false;
			bool blnVerbListDone = false;
			bool blnAffixNotChosen = false;
			bool blnPairFound = false;
			// _segment shrinks from the front by the length of each word handled, and the loop
			// ends when it is empty.
			_segment = ParseCodeRemover(_Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Source);
			try
			{
				while (!segDone)
				{
					blnWritten = false;
					blnVerbToWrite = false;
					blnSwitch = false;
					newform = "";
					verbform = "";
					// When ParseSwitch returns true, the lookup stages below are skipped for this
					// pass.
					blnSwitch = ParseSwitch(dt);

					if (!blnSwitch)
					{
						sw = GetSingleWord();

						if (nonAlpha.IsMatch(sw))
						{
							sw = QueryCleaner(sw);
						}

						// verbform keeps the word as it was taken, so its full length is removed
						// from _segment at the end even after sw has been cut down.
						verbform = sw;
						len = verbform.Length;

						if (sw.Length == 0)
						{
							blnSwitch = true;
						}
						// Only words that match nonAlpha are looked up; any other word is written
						// as its own gloss.
						if (nonAlpha.IsMatch(sw))
						{
							// Personal terminology is tried first, and the dictionary only when
							// that gives "".
							if (_usePersonalTerminology && _terminologyTable != null && _terminologyTable.Rows.Count > 0)
							{
								newform = ExactTerminologyMatch(sw);
							}
							if (newform == "")
							{
								newform = ExactMatch("Gloss", "KoEn", tb, sw);
							}
						}
						else newform = sw;
						if (newform != "")
						{
							_Documents[_curDoc].Segments.UpdateParseMarks(sw, "");
							_Documents[_curDoc].Segments.UpdateGlossMarks(newform, " ");
							blnSwitch = true;
						}
					}


					if (!blnSwitch)
					{
						if (cn != null)
						{
							blnVerbToWrite = false;
							blnVerbListDone = false;
							sub = 0;
							blnFound2 = false;

							// holdVerb holds the part of the word not yet glossed.
							holdVerb = sw;

							// Longest-prefix search. Rows whose Term starts with the first
							// character are fetched, then sw is shortened one character at a time
							// until a Term matches exactly. For example, with the word ABCD and
							// the term AB: ABCD and ABC fail, AB matches and is glossed, and the
							// search goes on with CD.
							while (sw.Length > 0 && !blnVerbListDone)
							{
								len = sw.Length;
								semiCh = sw[0];

								cm = new SqlCeCommand("SELECT * FROM KoEn WHERE Term like N'" + Utilities.AppDoubler(semiCh.ToString()) + "%'", cn);
								adapter.SelectCommand = cm;
								DataTable dtVerb = new DataTable();
								if (cn != null)
								{
									cn.Open();
									if (cn.State == ConnectionState.Open)
										adapter.Fill(dtVerb);
								}
								// The connection is opened for each fill and closed after it; an
								// empty table is treated as no match.
								cn.Close();

								// No term starts with this character, so the rest of the word is
								// left for the substitution stage below.
								if (dtVerb != null && dtVerb.Rows.Count == 0)
								{
									if (sub == 0)
									{
										blnSwitch = false;
										blnVerbToWrite = true;
										blnVerbListDone = true;
									}
									else
									{
										blnVerbToWrite = true;
										blnAffixNotChosen = true;
										blnVerbListDone = true;
										blnSwitch = false;
									}
								}
								else
								{
									blnAffixNotChosen = false;
									while (!blnAffixNotChosen)
									{
										DataRow[] rw = dtVerb.Select("Term = '" + Utilities.AppDoubler(sw) + "'");
										if (rw.Length > 0)
										{
											_Documents[_curDoc].Segments.UpdateParseMarks(sw, " ");
											_Documents[_curDoc].Segments.UpdateGlossMarks(rw[0]["Gloss"].ToString(), " ");
											blnSwitch = true;
											blnFound2 = true;
											blnAffixNotChosen = true;
											sub++;
										}
										else
										{
											// A single character that matches nothing is written
											// unchanged as both parse and gloss.
											if (len == 1)
											{
												_Documents[_curDoc].Segments.UpdateParseMarks(sw, "");
												_Documents[_curDoc].Segments.UpdateGlossMarks(sw, "");
												blnSwitch = true;
												blnAffixNotChosen = true;
											}
											else if (len == 2 && !blnFound2)
											{
												blnAffixNotChosen = true;
												blnVerbToWrite = true;
												blnVerbListDone = true;
												blnSwitch = false;
												break;
											}
											else if ((len == 2) && (blnFound2))
											{
												blnVerbToWrite = true;
												blnAffixNotChosen = true;
												blnVerbListDone = true;
												blnSwitch = false;
											}
											else
											{
												len -= 1;
												sw = sw.Substring(0, len);
											}
										}
									}
									if (blnSwitch)
									{
										// len is the length of the prefix that matched, because sw
										// was cut down to exactly len characters.
										holdVerb = holdVerb.Remove(0, len);
										sw = holdVerb;
									}
									if (sw.Length < 1)
									{
										blnVerbListDone = true;
									}
								}
							}
						}
					}

					// Substitution stage. At each position top, the character is looked up in
					// KoSub. When it is found, subverb is built from sw before top plus NewForm
					// and looked up in KoEn. For example, with sw XYZ and Y mapped to Q, top 1
					// gives XQ; if XQ has a gloss, sw becomes Z and top goes back to 0.
					if (!blnSwitch)
					{
						if (cn != null)
						{
							blnWritten = false;
							top = 0;
							blnPairFound = false;

							// Works on the remainder from the prefix stage if that stage gave up,
							// otherwise on the whole word.
							if (blnVerbToWrite == true)
								sw = holdVerb;
							else
								sw = verbform;

							while (top < sw.Length)
							{
								blnFound = false;
								semiCh = sw[top];

								cm = new SqlCeCommand("SELECT NewForm FROM KoSub WHERE VerbForm = N'" + Utilities.AppDoubler(semiCh.ToString()) + "'", cn);
								cn.Open();
								dr = cm.ExecuteReader();

								if (dr.Read())
								{
									subverb = sw.Substring(0, top);
									subverb += dr["NewForm"].ToString();
									cn.Close();
									cm = new SqlCeCommand("SELECT Gloss FROM KoEn WHERE Term = N'" + Utilities.AppDoubler(subverb) + "'", cn);
									cn.Open();
									dr = cm.ExecuteReader();
									if (dr.Read())
									{
										_Documents[_curDoc].Segments.UpdateParseMarks(subverb, " ");
										string gloss = dr["Gloss"].ToString();
										_Documents[_curDoc].Segments.UpdateGlossMarks(gloss, " ");
										sw = sw.Remove(0, top + 1);
										top = 0;
										blnWritten = true;
										blnFound = true;
									}
									cn.Close();
									// A substituted form with no gloss is written as its own
									// gloss, and its characters are dropped from sw.
									if (!blnFound)
									{
										_Documents[_curDoc].Segments.UpdateParseMarks(subverb, "");
										_Documents[_curDoc].Segments.UpdateGlossMarks(subverb, "");
										blnWritten = true;
										sw = sw.Remove(0, top + 1);
									}
								}
								cn.Close();

								// When two characters remain at top 1, the pair is tried as one
								// term first, then each character on its own.
								if (top == 1 && sw.Length == 2)
								{
									cm = new SqlCeCommand("SELECT Gloss FROM KoEn WHERE Term = N'" + Utilities.AppDoubler(sw) + "'", cn);
									cn.Open();
									dr = cm.ExecuteReader();

									if (dr.Read())
									{
										_Documents[_curDoc].Segments.UpdateParseMarks(sw, " ");
										string gloss = dr["Gloss"].ToString();
										_Documents[_curDoc].Segments.UpdateGlossMarks(gloss, " ");
										blnPairFound = true;
										blnWritten = true;
									}
									cn.Close();
									if (!blnPairFound)
									{
										cm = new SqlCeCommand("SELECT Gloss FROM KoEn WHERE Term = N'" + Utilities.AppDoubler(sw[0].ToString()) + "'", cn);
										cn.Open();
										dr = cm.ExecuteReader();

										if (dr.Read())
										{
											_Documents[_curDoc].Segments.UpdateParseMarks(Convert.ToString(sw[0]), " ");
											string gloss = dr["Gloss"].ToString();
											_Documents[_curDoc].Segments.UpdateGlossMarks(gloss, " ");
											blnWritten = true;
										}
										cn.Close();

										cm = new SqlCeCommand("SELECT Gloss FROM KoEn WHERE Term = N'" + Utilities.AppDoubler(sw[1].ToString()) + "'", cn);
										cn.Open();
										dr = cm.ExecuteReader();

										if (dr.Read())
										{
											_Documents[_curDoc].Segments.UpdateParseMarks(Convert.ToString(sw[1]), " ");
											string gloss = dr["Gloss"].ToString();
											_Documents[_curDoc].Segments.UpdateGlossMarks(gloss, " ");
											blnWritten = true;
										}
										cn.Close();
									}
								}
								if (sw.Length < 1)
								{
									blnSwitch = true;
								}
								// top moves on only when nothing was glossed; after a gloss it was
								// reset to 0 for the shortened sw.
								if (!blnFound)
									top++;
							}
						}
					}

					// Whatever the substitution stage did not write is copied through unchanged.
					if (blnVerbToWrite && !blnWritten)
					{
						_Documents[_curDoc].Segments.UpdateParseMarks(sw, "");
						_Documents[_curDoc].Segments.UpdateGlossMarks(sw, "");
					}
					// The source marks advance by the full original word length, which keeps them
					// in step with _segment.
					_Documents[_curDoc].Segments.UpdateSourceMarks(verbform.Length, true);
					_segment = _segment.Remove(0, verbform.Length);

					if (_segment.Length == 0)
						segDone = true;
				}
				return segDone;
			}
			catch
			{
				return true;
			}
		}

		/// <summary>
		/// Shows the encoding dialog modally. Its _isUnicode answer selects UTF-8 when true and
		/// Encoding.Default when false in every loader here.
		/// </summary>
		public bool SelectFileEncoding(string filename)
		{
			SelectEncoding wizard = new SelectEncoding(this, filename);
			wizard.ShowDialog(this);
			return wizard._isUnicode;
		}


		/// <summary>
		/// Returns at most the first 40 lines joined with no line breaks, because ReadLine strips
		/// them. The UTF-8 reader also honours a byte order mark; the Default reader does not. On
		/// failure it shows a message and returns what was read so far, which is "" if opening
		/// failed.
		/// </summary>
		public string LoadTextFileSample(string filename, bool isUnicode)
		{
			string strFile = "";
			int lineCount = 0;

			try
			{
				if (isUnicode)
				{
					StreamReader sr = new StreamReader(filename, Encoding.UTF8, true);
					while ((sr.Peek() >= 0) && lineCount < 40)
					{
						strFile += sr.ReadLine();
						lineCount++;
					}
					sr.Close();
					sr.Dispose();
				}
				else
				{
					StreamReader sr = new StreamReader(filename, Encoding.Default);
					while ((sr.Peek() >= 0) && lineCount < 40)
					{
						strFile += sr.ReadLine();
						lineCount++;
					}
					sr.Close();
					sr.Dispose();
				}
			}
			catch (Exception ex)
			{
				// Out-of-memory errors get their own message; every other error gets the generic
				// one.
				if (ex is OutOfMemoryException) MessageBox.Show(Form.ActiveForm ?? this, "This file is too large and cannot be opened.", CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
				else MessageBox.Show(Form.ActiveForm ?? this, "Unable to open file.", CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			return strFile;
		}

		/// <summary>
		/// Reads every line of the file. On failure it returns an empty array after the message.
		/// </summary>
		public string[] LoadTextArray(string filename, bool isUnicode)
		{
			string[] strFile = new string[0];

			try
			{
				if (isUnicode)
				{
					strFile = File.ReadAllLines(filename, Encoding.UTF8);
				}
				else
				{
					strFile = File.ReadAllLines(filename, Encoding.Default);
				}
			}
			catch (Exception ex)
			{
				// Out of memory is recognised here by the type name in the exception text, not by
				// the exception type.
				if (ex.ToString().Contains("System.OutOfMemoryException")) MessageBox.Show(Form.ActiveForm ?? this, "This file is too large and cannot be opened.", CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
				else MessageBox.Show(Form.ActiveForm ?? this, "Unable to open file.", CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			return strFile;
		}

		/// <summary>
		/// Asks the user for the encoding, then stores the whole text in WrtbTemp.Data.
		/// </summary>
		void LoadTextFile(string fileName)
		{
			WrtbTemp.Data = LoadTextFile(fileName, SelectFileEncoding(fileName));
		}

		/// <summary>
		/// Returns the whole file with its line breaks kept, or "" after showing a message on
		/// failure.
		/// </summary>
		public string LoadTextFile(string filename, bool isUnicode)
		{
			string strFile = "";

			try
			{
				if (isUnicode)
				{
					using (StreamReader sr = new StreamReader(filename, Encoding.UTF8, true))
					{
						strFile = sr.ReadToEnd();
					}
				}
				else
				{
					using (StreamReader sr = new StreamReader(filename, Encoding.Default))
					{
						strFile = sr.ReadToEnd();
					}
				}
			}
			catch (Exception ex)
			{
				if (ex is OutOfMemoryException) MessageBox.Show(Form.ActiveForm ?? this, "This file is too large and cannot be opened.", CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
				else MessageBox.Show(Form.ActiveForm ?? this, "Unable to open file.", CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);

			}

			return strFile;
		}


		/// <summary>
		/// This is an iterator, so nothing runs, not even the encoding dialog, until the caller
		/// starts to enumerate it. The first reader only settles the encoding, with byte order mark
		/// detection on, and is disposed at once.
		/// </summary>
		public IEnumerable<int> LoadFileWithProgress(string filename, StringBuilder stringData)
		{
			StreamReader fileReader;
			Encoding fileEncoding;
			try
			{
				Encoding staticEncoding;
				if (SelectFileEncoding(filename))
					staticEncoding = Encoding.UTF8;
				else staticEncoding = Encoding.Default;
				fileReader = new StreamReader(filename, staticEncoding, true);
				fileEncoding = fileReader.CurrentEncoding;
				fileReader.Dispose();
			}
			catch (Exception ex)
			{
				if (ex is OutOfMemoryException) MessageBox.Show(Form.ActiveForm ?? this, "This file is too large and cannot be opened.", CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
				else MessageBox.Show(Form.ActiveForm ?? this, "Unable to open file.", CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
				yield break;
			}
			// The file is reopened in the encoding taken from the first reader.
			fileReader = new StreamReader(filename, fileEncoding);
			var taskCompletionSource = new TaskCompletionSource<bool>();
			// Reads 4096-character blocks into the caller's StringBuilder until ReadBlock returns
			// 0, then marks the task complete.
			var thread = new Thread((ThreadStart)delegate
			{
				char[] charBuffer = new char[4096];
				int count;
				while (true)
				{
					if ((count = fileReader.ReadBlock(charBuffer, 0, 4096)) > 0)
					{
						stringData.Append(charBuffer, 0, count);
					}
					else
					{
						break;
					}
				}
				taskCompletionSource.SetResult(true);
			});
			// A background thread does not keep the process alive on exit.
			thread.IsBackground = true;
			thread.Start();
			// Each MoveNext returns at once with the character count so far, so the caller sets
			// the pace, for example by updating a progress bar between steps.
			while (!taskCompletionSource.Task.IsCompleted)
			{
				yield return stringData.Length;
				continue;
			}
			fileReader.Close();
			fileReader.Dispose();
			yield break;
		}

		/// <summary>
		/// Loads the file through WrtbTemp.LoadFile and returns the control's plain text. A missing
		/// file or a load error shows a message and returns "".
		/// </summary>
		public string ReadTextFile(string fileName)
		{
			SetWRTBTemp();
			string strFile = "";

			if (System.IO.File.Exists(fileName))
			{
				try
				{
					WrtbTemp.LoadFile(fileName);
					strFile = WrtbTemp.Text;
				}
				catch
				{
					MessageBox.Show(Form.ActiveForm ?? this, "Unable to open file.", CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			else
			{
				MessageBox.Show(Form.ActiveForm ?? this, "File not found.", CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			return strFile;
		}


		/// <summary>
		/// Writes one line per segment: the source, a tab, the trimmed plain-text target, and CRLF.
		/// For example, source "Hello" with target " Hola " gives "Hello\tHola\r\n". A null
		/// encoding falls back to UTF-8.
		/// </summary>
		private void SaveTabText(string filename, Encoding textEncoding)
		{
			LoadStatus ls = new LoadStatus("Saving Text...", CurrentDoc.Segments.Count, 0);
			string strFile = "";
			System.Windows.Forms.RichTextBox rTargetSegment = new RichTextBox();
			// The progress window is shown only for documents above LotsOfSegments, but it is
			// updated either way.
			if (CurrentDoc.Segments.Count > Form1.LotsOfSegments) ls.Show();
			for (int i = 0; i < _Documents[_curDoc].Segments.Count; i++)
			{
				// The whole file is built in memory before anything is written.
				strFile = strFile + _Documents[_curDoc].Segments[i].Source + "\t";
				rTargetSegment.Rtf = _Documents[_curDoc].Segments[i].Target;
				strFile = strFile + rTargetSegment.Text.Trim() + "\r\n";
				ls.UpdateProgressBar(i);
			}

			StreamWriter sw = new StreamWriter(filename, false, textEncoding ?? Encoding.UTF8);
			sw.Write(strFile);
			sw.Close();

			if (ls != null)
			{
				// Close only applies if the window was shown; it is disposed either way.
				if (ls.Visible) ls.Close();
				ls.Dispose();
			}
		}

		/// <summary>
		/// The rich text box separates lines with "\n", so each becomes CRLF: "a\nb" is written as
		/// "a\r\nb". A null encoding falls back to UTF-8.
		/// </summary>
		private void SaveTranslationText(string fileName, WSTRichTextBox docOut, Encoding textEncoding)
		{
			StreamWriter sw = new StreamWriter(fileName, false, textEncoding ?? Encoding.UTF8);
			sw.Write(docOut.Text.Replace("\n", "\r\n"));
			sw.Close();
		}

		/// <summary>
		/// Overwrites the file. Encoding.UTF8 makes the writer start the file with a byte order
		/// mark.
		/// </summary>
		public void WriteOutText(string filename, string text)
		{
			try
			{
				StreamWriter sw = new StreamWriter(filename, false, Encoding.UTF8);
				sw.Write(text);
				sw.Close();
			}
			catch
			{
				MessageBox.Show(Form.ActiveForm ?? this, "Unable to write file.", CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Records which field the last keyword line opened, so that a bare quoted continuation
		/// line is appended to that field.
		/// </summary>
		enum PoNode { MsgId, MsgIdPlural, MsgStr, Comment, MsgStrPlural };

		/// <summary>
		/// Parses a gettext PO file into a four-column StringTable: 0 msgid, 1 msgstr, 2 comment
		/// and extra lines, 3 plural index. Ordinary entries get -1, the singular of a plural entry
		/// gets 0, and each plural form gets its number. Each row then becomes one segment of
		/// _loadDoc.
		/// </summary>
		private void ImportPortableObjectFile(string fileName)
		{
			StringTable poParse = new StringTable(4);
			// Matches "msgstr[2] " or "msgstr[n] ", and group 1 holds the index.
			Regex poMsgStrPluralRegex = new Regex("^msgstr\\[(\\d+|n)\\] ?");
			var buffer = File.ReadAllText(fileName);
			using (var reader = new StringReader(buffer))
			{
				var state = PoNode.MsgStr;
				bool inComment = false;
				bool firstrun = false;
				int curPoEntry = -1;
				// Plural keywords are honoured only when "Plural-Forms:" appears anywhere in the
				// file.
				bool hasPlurals = buffer.Contains("Plural-Forms:");
				var numPlurals = 1;
				bool hasMsgId = false;
				var plurals = new StringTable(4);

				while (reader.Peek() > 0)
				{
					var line = reader.ReadLine().Trim();

					// A new entry starts on a comment line that follows non-comment text, or on a
					// msgid that no comment opened (the first, or a second one when no comment separated the
					// entries). Pending plural rows are flushed first so they land right after their singular entry.
					if ((!inComment && FluencyRegEx.poCommentBlock.IsMatch(line)) || (hasMsgId || curPoEntry < 0) && line.StartsWith("msgid "))
					{
						if (plurals.Count > 0)
						{ poParse.AddRange(plurals); plurals.Clear(); }
						// When the second entry starts, the entry just finished is the header, and
						// nplurals is read from its msgstr. "nplurals=3" gives 3; if it is absent,
						// the count stays 1.
						if (!firstrun && poParse.Count > 0)
						{
							firstrun = true;
							if (!int.TryParse(Regex.Match(poParse[curPoEntry, 1], @"nplurals=(\d+)").Groups[1].Value, out numPlurals))
								numPlurals = 1;
						}

						//Add a new entry.
						poParse.AddNew()[3] = -1 + "";
						curPoEntry = poParse.Count - 1;
						hasMsgId = false;
					}

					// Each comment line is kept with a trailing "\n" in column 2.
					if (FluencyRegEx.poCommentBlock.IsMatch(line))
					{
						state = PoNode.Comment;
						if (poParse[curPoEntry, 2] == null)
							poParse[curPoEntry, 2] = line + '\n';
						else
							poParse[curPoEntry, 2] = poParse[curPoEntry, 2] + line + "\n";
						inComment = true;
					}
					else if (line.Trim() != "")
					{
						inComment = false;

						if (line.StartsWith("msgid"))
						{
							if (line.StartsWith("msgid "))
							{
								state = PoNode.MsgId;
								hasMsgId = true;
								var trimmed = line.Replace("msgid ", "");
								poParse[curPoEntry, 0] = Unquoter(trimmed);
							}
							else if (hasPlurals && line.StartsWith("msgid_plural"))
							{
								// The current entry becomes the singular, index 0, and a pending
								// row with index 1 holds the plural msgid.
								state = PoNode.MsgIdPlural;
								var trimmed = line.Replace("msgid_plural ", "");
								poParse[curPoEntry, 3] = 0 + "";
								plurals.Add(Unquoter(trimmed), "", "", 1 + "");
							}
						}
						else if (line.StartsWith("msgstr"))
						{
							var match = poMsgStrPluralRegex.Match(line);
							// Index 0 sets the singular's msgstr. Other indexes fill the pending
							// row for that index, or add a copy of row 0's msgid and notes with
							// the new index. For example, with nplurals=3, msgstr[1] fills the row
							// made by msgid_plural and msgstr[2] adds a row. Indexes at or above
							// numPlurals are dropped, and "n" maps to the last pending row.
							if (hasPlurals && match.Success)
							{
								state = PoNode.MsgStrPlural;
								var contents = Unquoter(poMsgStrPluralRegex.Replace(line, ""));
								//Number of the msgstr
								int index = 0;
								if (!int.TryParse(match.Groups[1].Value, out index))
									index = plurals.Count - 1;
								if (index < numPlurals)
								{
									if (plurals.Count > 0)
									{
										if (index == 0) poParse[curPoEntry, 1] = contents;
										else
										{
											var singularIndex = plurals.IndexOf(true, 3, index + "");
											if (singularIndex > -1)
												plurals[singularIndex, 1] = contents;
											else
												plurals.Add(plurals[0, 0], contents, plurals[0, 2], index + "");
										}
									}
								}
							}
							else if (!match.Success)
							{
								state = PoNode.MsgStr;
								var trimmed = line.Replace("msgstr ", "");
								poParse[curPoEntry, 1] = Unquoter(trimmed);
							}
						}
						else
						{
							// A continuation line is appended to the field named by state.
							var txt = Unquoter(line);
							switch (state)
							{
								case PoNode.MsgId:
									poParse[curPoEntry, 0] = poParse[curPoEntry, 0] + txt;
									break;
								case PoNode.MsgIdPlural:
									plurals[0, 0] = plurals[0, 0] + txt;
									break;
								case PoNode.MsgStr:
									poParse[curPoEntry, 1] = poParse[curPoEntry, 1] + txt;
									break;
								case PoNode.Comment:
									// Lines after the comments that are no msgid or msgstr (such as
									// msgctxt) are kept as they are with the notes in column 2,
									// which are written back before the msgid.
									poParse[curPoEntry, 2] = poParse[curPoEntry, 2] + line + "\n";
									break;
								case PoNode.MsgStrPlural:
									if (plurals.Count > 0)
										plurals[plurals.Count - 1, 2] = plurals[plurals.Count - 1, 2] + txt;
									break;
							}
						}
					}
				}
				// Plural rows still pending after the last line are added at the end.
				if (plurals.Count > 0) poParse.AddRange(plurals);
			}
			// Entry 0 is the header when its msgid is empty: its comments and msgstr become
			// FileHeader and it is removed. A catalogue without a header keeps its first entry.
			if (poParse[0, 0] == "")
			{
				_loadDoc.FileHeader = poParse[0, 2] + Environment.NewLine + poParse[0, 1];
				poParse.RemoveAt(0);
			}
			_loadDoc.DisableFlexibility = true;
			_loadDoc.SourceFileFormat = _loadDoc.DefaultFileFormat = "po";
			// Each row appends its msgid and "\n" to SrcText, and SentenceClass receives the start
			// offset and the length. For example, with SrcText "ab\n" and msgid "cde", it gets 3
			// and 3, and SrcText becomes "ab\ncde\n".
			foreach (StringSet lineVars in poParse)
			{
				var from = _loadDoc.SrcText.Length;
				_loadDoc.SrcText += lineVars[0];
				var to = lineVars[0].Length;
				_loadDoc.SrcText += '\n';
				var toAdd = new SentenceClass(from, to);
				toAdd.Source = lineVars[0];
				WrtbTemp.Text = lineVars[1];
				// An empty msgstr stays "" and is not turned into RTF, so the segment reads as
				// untranslated.
				toAdd.Target = (lineVars[1] == "") ? "" : WrtbTemp.Rtf;
				toAdd.targetCount = Words.WordCountGeneric(WrtbTemp.Text);
				toAdd.notes = lineVars[2] ?? "";
				// A fuzzy flag marks the segment Unfinished, and poFuzzyMarker removes it from the
				// notes.
				if (toAdd.notes.Contains("#, fuzzy"))
				{
					toAdd.Unfinished = true;
					toAdd.notes = FluencyRegEx.poFuzzyMarker.Replace(toAdd.notes, "");
				}
				_loadDoc.Segments.Add(toAdd);
				// Plural indexes are stored in the same order as the segments, one per segment.
				_loadDoc.HeaderIntList.Add(int.Parse(lineVars[3]));
			}
			SetWRTBTempText(_loadDoc.SrcText);
		}
	}
}
