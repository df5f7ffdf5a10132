/*
 * Glosses the current segment word by word against a dictionary, and imports and exports Trados
 * TTX, InDesign INX and IDML files. The gloss routines consume the shared `_segment` field from
 * the front. Each word gets an exact lookup first and then shorter fuzzy lookups, and every result
 * is written back through UpdateParseMarks, UpdateGlossMarks and UpdateSourceMarks on the current
 * document's segments. The importers fill `_loadDoc`: InitCodeTable must run first, then
 * AddCodeRow stores each markup run under a placeholder, `#n#` for the skeleton between text
 * blocks and `$n$` for inline tags, and SetWRTBTempText receives the placeholder text. The savers
 * reverse this, turning placeholders back into stored markup through RebuildFromCodeTable or
 * SaveCodeTable*, with IDML work done in an extracted folder under `_appDirectory`.
 */
using System;
using System.IO;
using System.Web;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using PdfMetamorphosis.PdfToText;
using Fluency;
using static Fluency.Utilities;

using System.Data;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace Fluency
{
    public partial class Form1
    {
        /// <summary>
        /// Starts a new line before every digit 1 to 9, not 0, so numbered senses each begin their
        /// own line, then HTML-decodes the result; for example "a1b&amp;amp;2c" becomes
        /// "a\n1b&amp;\n2c".
        /// </summary>
        string CleanUpDictionary(string _results)
        {
            int _charMath = 0;
            string _R = "";

            while (_charMath < _results.Length)
            {
                if ((_results[_charMath] == Convert.ToChar("1")) || (_results[_charMath] == Convert.ToChar("2")) || (_results[_charMath] == Convert.ToChar("3")) ||
                    (_results[_charMath] == Convert.ToChar("4")) || (_results[_charMath] == Convert.ToChar("5")) || (_results[_charMath] == Convert.ToChar("6")) ||
                    (_results[_charMath] == Convert.ToChar("7")) || (_results[_charMath] == Convert.ToChar("8")) || (_results[_charMath] == Convert.ToChar("9")))
                {
                    _R = _R + "\n" + _results[_charMath];
                }
                else
                {
                    _R = _R + _results[_charMath];
                }
                _charMath++;
            }
            _R = HttpUtility.HtmlDecode(_R);

            return _R;
        }

        /// <summary>
        /// Returns the part after the last backslash, so "C:\\dir\\f.ttx" gives "f.ttx". With no
        /// backslash the scan stops at -1, Remove(0, 0) changes nothing and the whole name is
        /// returned. Null or empty input gives "".
        /// </summary>
        private string ParseFilename(string _filename)
        {
            if (_filename == null || _filename == "")
                return "";

            int i = _filename.Length - 1;
            while (i >= 0 && _filename[i] != Convert.ToChar("\\"))
            {
                i--;
            }
            return _filename.Remove(0, i + 1);
        }

        /// <summary>
        /// setDict must have at least two characters, because Substring(0, 2) throws on shorter
        /// input.
        /// </summary>
        bool ForeignEnTran(string setDict)
        {

            String parseTerm = "";
            String _gloss = "";
            String _glossextra = "";
            String fuzy = "";
            String SearchList = setDict.Substring(0, 2) + "List";
            int wc = 0;
            int len;
            int _FuzyCount = 0;
            int _MaxStore = 0;
            bool _NumberFlag = false;
            bool _finished = false;
            
            // `_segment` is a shared field; it starts as the current sentence's source with codes
            // removed by ParseCodeRemover, and each pass of the loop below removes the word just
            // handled from its front.
            _segment = ParseCodeRemover(_Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Source);
            _MaxStore =  _segment.Length;

            while (!_finished)
            {
                _gloss = "";
                _glossextra = "";
                len = 0;
                // When ParseSwitch returns true, every lookup is skipped, len stays 0 and this
                // method removes nothing from `_segment` in that pass.
                _NumberFlag = ParseSwitch(setDict);
                if (_NumberFlag == false)
                {
                    parseTerm = (GetSingleWord());
                    if (nonAlpha.IsMatch(parseTerm))
                    {
                        parseTerm = QueryCleaner(parseTerm);
                    }
                    fuzy = parseTerm;
                    len = fuzy.Length;

                    // An empty word counts as handled, so neither the exact nor the fuzzy lookups
                    // run for it.
                    if (parseTerm.Length == 0)
                    {
                        _NumberFlag = true;
                    }
                    wc = len;
                    if (_NumberFlag == false)
                    {
                        // Words matching nonAlpha are looked up: the personal terminology table
                        // first, when it is enabled and has rows, then the Term column of the
                        // setDict dictionary.
                        if (nonAlpha.IsMatch(parseTerm))
                        {
                            if (_usePersonalTerminology && _terminologyTable.Rows.Count > 0)
                                _gloss = ExactTerminologyMatch(parseTerm);
                            if (_gloss == "")
                                _gloss = ExactMatch("Gloss", setDict, "Term", parseTerm);
                        }
                        else
                        {

                            // A one-character token, or one that is a single character once
                            // trimmed, that is in `_endChars` is dropped from `_segment` with no
                            // parse or gloss marks.
                            if ((len == 1) || (_segment.Substring(0, len).Trim().Length == 1))
                            {
                                if (_endChars.Contains(Convert.ToChar(_segment.Substring(0, len).Trim())))
                                {
                                    _segment = _segment.Remove(0, len);
                                    if (_segment.Length == 0)
                                    {
                                        _finished = true;
                                    }

                                    // continue skips UpdateSourceMarks and the removal at the end
                                    // of the loop, because the token was already removed above.
                                    continue;
                                }
                            }
                            // Words that do not match nonAlpha are copied through unchanged as
                            // their own gloss.
                            _gloss = parseTerm;
                        }

                        if (_gloss != "")
                        {

                            _Documents[_curDoc].Segments.UpdateParseMarks(fuzy, "");
                            _Documents[_curDoc].Segments.UpdateGlossMarks(_gloss, " ");
                            _NumberFlag = true;
                        }
                    }
                }
                if (_NumberFlag == false)
                {
                    // The fuzzy search first drops two characters. For "Haeuser" (7) it tries
                    // "Haeus", then "Hae", then "H", and stops after three misses. A term of two
                    // characters or fewer is tried once untrimmed and then given up, because it is
                    // shorter than 3.
                    if (parseTerm.Length > 2)
                    {
                        wc = wc - 2;
                        parseTerm = parseTerm.Substring(0, wc);// trim the chars we try to match.
                    }
                    while (_NumberFlag == false)
                    {
                        _gloss = FuzzyMatch("Gloss", setDict, "Term", parseTerm);
                        _FuzyCount = _FuzyCount + 1;
                        if (_gloss != "")
                        {
                            // After a hit, one character more of the full word is tried. If a
                            // gloss exists for "Haeu" as well as "Hae", the longer one wins.
                            if (fuzy.Length > parseTerm.Length)
                            {
                                _glossextra = FuzzyMatch("Gloss", setDict, "Term", fuzy.Substring(0, wc + 1));
                                if (_glossextra != "")
                                {
                                    _gloss = _glossextra;
                                    parseTerm = fuzy.Substring(0, wc + 1);
                                    wc = wc + 1;
                                }
                            }
                            _Documents[_curDoc].Segments.UpdateParseMarks(fuzy, " ");
                            // Glosses found by the fuzzy search are prefixed with "~" so they can
                            // be told apart from exact ones.
                            _Documents[_curDoc].Segments.UpdateGlossMarks("~" + _gloss, " ");
                            _NumberFlag = true;
                        }
                        else
                        {
                            if ((_FuzyCount >= 3) || (parseTerm.Length < 3))
                            {
                                // When every fuzzy attempt fails, the word is marked with a blank
                                // gloss.
                                _Documents[_curDoc].Segments.UpdateParseMarks(fuzy, "");
                                _Documents[_curDoc].Segments.UpdateGlossMarks(" ", " ");
                                _NumberFlag = true;
                            }
                            else
                            {
                                wc = wc - 2;
                                parseTerm = parseTerm.Substring(0, wc);
                            }
                        }
                    }
                }
                _NumberFlag = false;
                _FuzyCount = 0;
                // Moves the source marks forward by the word's length; len is 0 for passes handled
                // by ParseSwitch or for an empty word.
                _Documents[_curDoc].Segments.UpdateSourceMarks(len, true);

                // Guards Remove against a word longer than what is left, which would throw.
                if (len > _segment.Length)
					_segment = "";
                else
					_segment = _segment.Remove(0, len);


                if (_segment.Length == 0)
                {
                    _finished = true;
                }
            }
            return _finished;
        }

        /// <summary>
        /// Works like ForeignEnTran but always uses the "DeEn" dictionary. It has no end-character
        /// skipping, adds a second exact lookup without "zu", leaves no "~" on fuzzy glosses and
        /// falls back to the word itself.
        /// </summary>
        bool DeEnTran()
        {

            String parseTerm = "";
            String _gloss = "";
            String _glossextra = "";
            String fuzy = "";
            String _searchList = "DeEn";
            int wc = 0;
            int len;
            int _FuzyCount = 0;
            int _MaxStore = 0;
            bool _NumberFlag = false;
            bool _finished = false;

            _segment = ParseCodeRemover(_Documents[_curDoc].Segments[_Documents[_curDoc].Segments._sentenceCurr].Source);
            _MaxStore =  _segment.Length;

            while (!_finished)
            {
                _gloss = "";
                _glossextra = "";
                len = 0;
                _NumberFlag = ParseSwitch(_searchList);
                if (_NumberFlag == false)
                {
                    parseTerm = (GetSingleWord());
                    if (nonAlpha.IsMatch(parseTerm))
                    {
                        parseTerm = QueryCleaner(parseTerm);
                    }
                    fuzy = parseTerm;
                    len = fuzy.Length;

                    if (parseTerm.Length == 0)
                    {
                        _NumberFlag = true;
                    }
                    wc = len;
                    if (_NumberFlag == false)
                    {
                        if (nonAlpha.IsMatch(parseTerm))
                        {
                            if (_usePersonalTerminology && _terminologyTable != null && _terminologyTable.Rows.Count > 0)
                                _gloss = ExactTerminologyMatch(parseTerm);
                            if (_gloss == "")
                                _gloss = ExactMatch("Gloss", _searchList, "Term", parseTerm);
                        }
                        else
                            _gloss = parseTerm;
                        if (_gloss != "")
                        {
                            _Documents[_curDoc].Segments.UpdateParseMarks(fuzy, "");
                            _Documents[_curDoc].Segments.UpdateGlossMarks(_gloss, " ");
                            _NumberFlag = true;
                        }

                    }
                    // Removes every "zu" before a second exact lookup, so "anzufangen" is tried as
                    // "anfangen"; this runs only when the first exact lookup found nothing.
                    if (_NumberFlag == false)
                    {//try switching the standard german compound markings
                        if (_usePersonalTerminology && _terminologyTable != null && _terminologyTable.Rows.Count > 0)
                            _gloss = ExactTerminologyMatch(parseTerm.Replace("zu", ""));
                        if (_gloss == "")
                            _gloss = ExactMatch("Gloss", _searchList, "Term", parseTerm.Replace("zu", ""));
                        if (_gloss != "")
                        {
                            _Documents[_curDoc].Segments.UpdateParseMarks(fuzy, "");
                            _Documents[_curDoc].Segments.UpdateGlossMarks(_gloss, " ");
                            _NumberFlag = true;
                        }
                    }
                }
                if (_NumberFlag == false)
                {
                    if (parseTerm.Length > 2)
                    {
                        wc = wc - 2;
                        parseTerm = parseTerm.Substring(0, wc);// trimm the chars we try to match.
                    }
                    while (_NumberFlag == false)
                    {
                        _gloss = FuzzyMatch("Gloss", _searchList, "Term", parseTerm);
                        _FuzyCount = _FuzyCount + 1;
                        if (_gloss != "")
                        {
                            if (fuzy.Length > parseTerm.Length)
                            {
                                _glossextra = FuzzyMatch("Gloss", _searchList, "Term", fuzy.Substring(0, wc + 1));
                                if (_glossextra != "")
                                {
                                    _gloss = _glossextra;
                                    parseTerm = fuzy.Substring(0, wc + 1);
                                    wc = wc + 1;
                                }
                            }
                            // Splits the parse mark into the matched stem and the rest of the
                            // word. For "Haeuser" matched on "Haeus" (wc 5), the rest is "er ".
                            _Documents[_curDoc].Segments.UpdateParseMarks(parseTerm, fuzy.Substring(wc, fuzy.Length - wc) + " ");
                            _Documents[_curDoc].Segments.UpdateGlossMarks(_gloss, " ");
                            _NumberFlag = true;
                        }
                        else
                        {
                            if ((_FuzyCount >= 3) || (parseTerm.Length < 3))
                            {
                                _Documents[_curDoc].Segments.UpdateParseMarks(fuzy, "");
                                // After three misses, the untranslated word itself becomes the
                                // gloss, unlike ForeignEnTran, which leaves it blank.
                                _Documents[_curDoc].Segments.UpdateGlossMarks(fuzy, " ");
                                _NumberFlag = true;
                            }
                            else
                            {
                                wc = wc - 2;
                                parseTerm = parseTerm.Substring(0, wc);
                            }
                        }
                    }
                }
                _NumberFlag = false;
                _FuzyCount = 0;
                _Documents[_curDoc].Segments.UpdateSourceMarks(len, true);
                // Unlike ForeignEnTran there is no length check here, so len must not exceed the
                // remaining `_segment`.
                _segment = _segment.Remove(0, len);
                if (_segment.Length == 0)
                {
                    _finished = true;
                }
            }
            return _finished;
        }

		//////////////////////////////////////////////
		//////////////////////////////////////////////
		//////////////////////TTX
		//////////////////////////////////////////////
		//////////////////////////////////////////////

		public void ImportTTX(string fileName)
        {
            string sInput;
            // The whole TTX file is read as one string. `sInput_orig` is then cut down as each
            // target's content is stored, while offsets into it stay in step with the code table.
            sInput = File.ReadAllText(fileName);

            string sInput_orig = sInput;

            // Off-screen rich text box used only to turn each plain target string into RTF for
            // SentenceClass.Target.
            WSTRichTextBox _tempTarget = new WSTRichTextBox();

            string tempOut = "";

            bool removeSourceFromTarget = false;

            if (
                MessageBox.Show(ActiveForm ?? this,
                                "Would you like Fluency to automatically remove instances of Source\ntext from the Target Text?" +
                                "\n\n* TTX files will often fill in non-translated segments with source text.",
                                "Remove Source from Target?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                DialogResult.Yes)
            {
				removeSourceFromTarget = true;
            }




            // The code table must be set up before AddCodeRow is called below.
            _loadDoc.InitCodeTable(true);



            // Matches the start of each inline `<ut` tag; each one becomes a `$n$` placeholder.
            Regex begintags = new Regex("<ut");
            Regex endtags = new Regex("</ut");

			// All `<df...>` and `</df...>` tags are stripped before any parsing, so they never
			// reach segments or code rows.
			Regex df = new Regex("(<df.*?>|</df.*?>)+");//heading different
			sInput_orig = df.Replace(sInput_orig, "");


			try
            {


                if (sInput_orig.Contains("Tuv") || sInput_orig.Contains("</Tuv"))//Tuv has to come first, at least it will match on the 'best case' for TTX, but not always
                {//SDL Trados TTX

					// The locale is the quoted value after `SourceLanguage="`; the offset of 16
					// skips those 16 characters. A four-letter value such as "DEDE" becomes
					// "DE-DE", and a two-letter value such as "de" becomes "de-de".
					if (sInput_orig.Contains("SourceLanguage="))
						_loadDoc.SrcLocale = sInput_orig.Substring(sInput_orig.IndexOf("SourceLanguage=") + 16, sInput_orig.IndexOf("\"", sInput_orig.IndexOf("SourceLanguage=") + 16) - (sInput_orig.IndexOf("SourceLanguage=") + 16));
					if (_loadDoc.SrcLocale.Length == 4)//change 'de-DE' to '2 char de- DE'
						_loadDoc.SrcLocale = _loadDoc.SrcLocale.Substring(0, 2) + "-" + _loadDoc.SrcLocale.Substring(2);
					else if (_loadDoc.SrcLocale.Length == 2)//change 'de-DE' to '2 char de- DE'
						_loadDoc.SrcLocale = _loadDoc.SrcLocale + "-" + _loadDoc.SrcLocale;

					if (sInput_orig.Contains("TargetLanguage="))
						_loadDoc.TarLocale = sInput_orig.Substring(sInput_orig.IndexOf("TargetLanguage=") + 16, sInput_orig.IndexOf("\"", sInput_orig.IndexOf("TargetLanguage=") + 16) - (sInput_orig.IndexOf("TargetLanguage=") + 16));
					if (_loadDoc.TarLocale.Length == 4)//change 'de-DE' to '2 char de- DE'
						_loadDoc.TarLocale = _loadDoc.TarLocale.Substring(0, 2) + "-" + _loadDoc.TarLocale.Substring(2);
					else if (_loadDoc.TarLocale.Length == 2)//change 'de-DE' to '2 char de- DE'
						_loadDoc.TarLocale = _loadDoc.TarLocale + "-" + _loadDoc.TarLocale;

					string source = LanguageConversion.GetLanguageFromLocale(_loadDoc.SrcLocale);
					string target = LanguageConversion.GetLanguageFromLocale(_loadDoc.TarLocale);

					// Converts the full language names to an abbreviated pair and back to a full
					// pair, so LanguagePair always takes LanguageConversion's own spelling.
					string pairToUse = LanguageConversion.GetAbbreviatedFromFullPair(source + " -> " +  target);
					pairToUse = LanguageConversion.GetAbbreviatedFromFullPair(pairToUse);
					pairToUse = LanguageConversion.GetFullPair(pairToUse);
					_loadDoc.LanguagePair = pairToUse;

					// `_segmentstart` is the scan cursor, `lengthCheck` is where the next skeleton
					// chunk begins, `xtranlateCount` numbers `$n$` across the whole file and
					// `tagcount` numbers `#n#`.
					int _segmentstart = 0;
					int lengthCheck = 0;
					int _segmentend = 0;
					int xtranlateCount = 1;
					int tagcount = 1;
					string _temptext = "";
					bool _srcunfinished = false;
					int matchPercent = -1;

					// Each pass takes one source `<Tuv>` and, if another `<Tuv` follows, treats it
					// as that source's target.
					while (sInput_orig.IndexOf("<Tuv", _segmentstart) > -1)
					{
						SetTaskBarProgress(_segmentstart, sInput_orig.Length);
						if (sInput_orig.IndexOf("xtranslate", _segmentstart) > -1)
						{
							// A unit with "xtranslate" before its next `<Tuv` is skipped: the
							// cursor jumps past both the source and target `<Tuv>` openings and no
							// segment is created.
							if (sInput_orig.IndexOf("xtranslate", _segmentstart) < sInput_orig.IndexOf("<Tuv", _segmentstart))
							{
								_segmentstart = sInput_orig.IndexOf("<Tuv", _segmentstart);
								_segmentstart = sInput_orig.IndexOf(">", _segmentstart) + 1;
								_segmentstart = sInput_orig.IndexOf("<Tuv", _segmentstart);
								_segmentstart = sInput_orig.IndexOf(">", _segmentstart) + 1;
								continue;
							}
						}
						if (sInput_orig.IndexOf("MatchPercent=", _segmentstart) > -1)
						{
							// The quoted MatchPercent value before the unit's `<Tuv` is kept in
							// matchPercent until a segment with target text takes it.
							if (sInput_orig.IndexOf("MatchPercent=", _segmentstart) < sInput_orig.IndexOf("<Tuv", _segmentstart))
								matchPercent = Convert.ToInt32(sInput_orig.Substring(sInput_orig.IndexOf("MatchPercent=", _segmentstart) + "MatchPercent=\"".Length,
									sInput_orig.IndexOf("\"", sInput_orig.IndexOf("MatchPercent=", _segmentstart) + "MatchPercent=\"".Length) - (sInput_orig.IndexOf("MatchPercent=", _segmentstart) + "MatchPercent=\"".Length)));
						}


						_segmentstart = sInput_orig.IndexOf("<Tuv", _segmentstart);
						_segmentstart = sInput_orig.IndexOf(">", _segmentstart) + 1;

						if (_segmentstart < sInput_orig.Length)
						{
							// When the next closing `</ut` comes before any new `<ut`, the text
							// after `<Tuv>` lies inside an open inline tag, so the segment starts
							// at that `</ut` instead.
							if ((sInput_orig.IndexOf("</ut", _segmentstart) < sInput_orig.IndexOf("<ut", _segmentstart) ||
								sInput_orig.IndexOf("<ut", _segmentstart) == -1) &&
								sInput_orig.IndexOf("</ut", _segmentstart) != -1)
							{
								_segmentstart = sInput_orig.IndexOf("</ut", _segmentstart);
							}
						}

						_segmentend = sInput_orig.IndexOf("</Tuv", _segmentstart);
						_temptext = sInput_orig.Substring(_segmentstart, _segmentend - _segmentstart);

						int fix = 0;
						int fix2 = 0;
						int codecount = 0;
						// Each inline tag is replaced by `$n$` and stored. For "a<ut x>{b}</ut>c",
						// the tag starts at 1, the `>` gives 7 and the `</ut` at 10 gives 15 after
						// adding 5, so code `$1$` is "<ut x>{b}</ut>" and the text becomes
						// "a$1$c".
						while (begintags.IsMatch(_temptext))
						{
							fix = begintags.Match(_temptext).Index;

							// Extends the start backwards over tags that end right before `<ut`.
							// It stops just after a `</ut>` or `</df>`, so a tag that is already
							// closed is not taken in again.
							while (fix > 0 && _temptext[fix - 1] == '>')
							{
								fix--;
								while (_temptext[fix] != '<') fix--;
								if (_temptext.IndexOf("</ut", fix) == fix ||
									_temptext.IndexOf("</df", fix) == fix)
								{
									// The 5 assumes the closing tag is exactly "</ut>" or "</df>"
									// with no attributes.
									fix += 5;//length of "</ut>" or '</df>'
									break;
								}
							}

							fix2 = _temptext.IndexOf('>', begintags.Match(_temptext).Index) + 1;
							if (fix2 < _temptext.Length)
							{
								if ((_temptext.IndexOf("</ut", fix2) < _temptext.IndexOf("<ut", fix2) ||
									_temptext.IndexOf("<ut", fix2) == -1) &&
									_temptext.IndexOf("</ut", fix2) != -1)
								{
									fix2 = _temptext.IndexOf("</ut", fix2) + 5;
								}
							}
							// codecount counts source codes that no target tag has used yet.
							AddCodeRow("$" + xtranlateCount + "$", _temptext.Substring(fix, fix2 - fix));
							_temptext = _temptext.Substring(0, fix) + "$" + xtranlateCount + "$" + _temptext.Substring(fix2);
							xtranlateCount++;
							codecount++;
						}

						string _tarttext = "";

						if (sInput_orig.IndexOf("<Tuv", _segmentend) > -1)
						{
							_srcunfinished = true;
							// `_segmentstart` still points into the source, so this finds the
							// target `<Tuv` that follows it.
							_segmentstart = sInput_orig.IndexOf("<Tuv", _segmentstart);
							_segmentstart = sInput_orig.IndexOf(">", _segmentstart) + 1;
							if (_segmentstart < sInput_orig.Length)
							{
								if ((sInput_orig.IndexOf("</ut", _segmentstart) < sInput_orig.IndexOf("<ut", _segmentstart) ||
									sInput_orig.IndexOf("<ut", _segmentstart) == -1) &&
									sInput_orig.IndexOf("</ut", _segmentstart) != -1)
								{
									_segmentstart = sInput_orig.IndexOf("</ut", _segmentstart);
								}
							}
							_segmentend = sInput_orig.IndexOf("</Tuv", _segmentstart);
							_tarttext = sInput_orig.Substring(_segmentstart, _segmentend - _segmentstart);

							fix = 0;
							fix2 = 0;
							while (begintags.IsMatch(_tarttext))
							{
								fix = begintags.Match(_tarttext).Index;

								while (fix > 0 && _tarttext[fix - 1] == '>')
								{
									fix--;
									while (_tarttext[fix] != '<') fix--;

									if (_tarttext.IndexOf("</ut", fix) == fix ||
										_tarttext.IndexOf("</df", fix) == fix)
									{
										fix += 5;//length of "</ut>"
										break;
									}
								}

								fix2 = _tarttext.IndexOf('>', begintags.Match(_tarttext).Index) + 1;
								if (fix2 < _tarttext.Length)
								{
									if ((_tarttext.IndexOf("</ut", fix2) < _tarttext.IndexOf("<ut", fix2) ||
										_tarttext.IndexOf("<ut", fix2) == -1) &&
										_tarttext.IndexOf("</ut", fix2) != -1)
									{
										fix2 = _tarttext.IndexOf("</ut", fix2) + 5;
									}
								}

								// A target tag reuses the source's placeholder when its exact text
								// is in ColB of the code table; quotes are doubled as
								// DataTable.Select filter syntax requires.
								DataRow[] rows = _loadDoc.CodeTable.Select("ColB = '" + _tarttext.Substring(fix, fix2 - fix).Replace("'", "''") + "'");
								string ttt = "";
								if (rows.Length == 1)
								{
									ttt = rows[0][0].ToString();
									codecount--;
								}
								else
								{
									// With several identical tags, the first placeholder found in
									// the source but not yet in the target is used.
									for (int i = 0; i < rows.Length; i++)
									{
										if (!_tarttext.Contains(rows[i][0].ToString()) && _temptext.Contains(rows[i][0].ToString()))
										{
											ttt = rows[i][0].ToString();
											codecount--;
											break;
										}
									}
								}
								if (ttt == "")
								{
									// An unmatched tag gets the next source code not yet used:
									// with `$3$` and `$4$` created (xtranlateCount 5, codecount
									// 2), the first gets `$3$` and the second `$4$`.
									ttt = "$" + (xtranlateCount - codecount) + "$";
									codecount--;
								}
								_tarttext = _tarttext.Substring(0, fix) + ttt + _tarttext.Substring(fix2);
							}
							// Stores everything from the previous skeleton point up to the target
							// content as `#n#`, then removes the target content from the file
							// text. lengthCheck becomes `_segmentstart`, the point just before
							// that target's `</Tuv`.
							AddCodeRow("#" + tagcount + "#", sInput_orig.Substring(lengthCheck, _segmentstart - lengthCheck));
							lengthCheck = _segmentend;
							lengthCheck -= (_segmentend - _segmentstart);
							tempOut = tempOut + "#" + tagcount + "#\n";
							tagcount++;
							sInput_orig = sInput_orig.Remove(_segmentstart, _segmentend - _segmentstart);
						}
						_temptext = HttpUtility.HtmlDecode(ConvertXMLEntities(_temptext));

						// `\x0002` is removed before the length is taken, so the offset passed to
						// Segments.Add matches the final text.
						tempOut = tempOut.Replace("\x0002", "");

						_loadDoc.Segments.Add(tempOut.Length, _temptext.Length);
						((List<SentenceClass>)_loadDoc.Segments)[((List<SentenceClass>)_loadDoc.Segments).Count - 1].tmMatchPercent = 0;

						if (_tarttext != "")
						{
							_tempTarget.Text = HttpUtility.HtmlDecode(ConvertXMLEntities(_tarttext));
							_tempTarget.Text = _tempTarget.Text.Replace("\x0002", "");
							if (removeSourceFromTarget)
							{
								// When the user chose removal, a target that equals the source
								// after trimming is left empty.
								if (_tempTarget.Text.Trim() != _temptext.Trim())
								{
									((List<SentenceClass>)_loadDoc.Segments)[((List<SentenceClass>)_loadDoc.Segments).Count - 1].Target = _tempTarget.Rtf;
									((List<SentenceClass>)_loadDoc.Segments)[((List<SentenceClass>)_loadDoc.Segments).Count - 1].targetCount = Words.WordCountGeneric(_tempTarget.Text);
								}
							}
							else
							{
								((List<SentenceClass>)_loadDoc.Segments)[((List<SentenceClass>)_loadDoc.Segments).Count - 1].Target = _tempTarget.Rtf;
								((List<SentenceClass>)_loadDoc.Segments)[((List<SentenceClass>)_loadDoc.Segments).Count - 1].targetCount = Words.WordCountGeneric(_tempTarget.Text);
							}
							// A pending MatchPercent is applied only to a segment with target
							// text, then cleared to -1.
							if (matchPercent != -1)
							{
								((List<SentenceClass>)_loadDoc.Segments)[((List<SentenceClass>)_loadDoc.Segments).Count - 1].tmMatchPercent = matchPercent;
								matchPercent = -1;
							}
						}
						else if (_srcunfinished)
						{
							((List<SentenceClass>)_loadDoc.Segments)[((List<SentenceClass>)_loadDoc.Segments).Count - 1].Unfinished = true;
						}
						((List<SentenceClass>)_loadDoc.Segments)[((List<SentenceClass>)_loadDoc.Segments).Count - 1].Source = _temptext;
						// Builds the editor text as "#n#\n" skeleton lines with one decoded source
						// line between them.
						tempOut += HttpUtility.HtmlDecode(_temptext) + "\n";
					}

					// Whatever follows the last stored skeleton point becomes the final `#n#`.
					if (_segmentstart < sInput_orig.Length)
                    {
                        AddCodeRow("#" + tagcount + "#", sInput_orig.Substring(lengthCheck));
                        tempOut = tempOut + "#" + tagcount + "#" + "\n";
                    }
                }
				else
				{
					MessageBox.Show(ActiveForm ?? this, "There are no pre-segmented translation units in\n" + fileName + "\nYou must first define the segments in Trados.",
					                "Non-segmented TTX", MessageBoxButtons.OK,
					                MessageBoxIcon.Error);
				}
            }
            catch
            {
                // On any exception the partial results are kept, and the calls below still load
                // what was built so far into the editor.
                MessageBox.Show(ActiveForm ?? this, "Error in processing TTX\n" + fileName, "TTX error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            FileMessage();
            UpdateUnfinishedStats();
            SetWRTBTempText(ConvertXMLEntities(tempOut));
            ResetTaskBarProgress();
        }

        private void SaveTTX(string filename, WSTRichTextBox doc, Document saveDoc)
        {
            string all = doc.Text;
            all = UnConvertXMLEntities(all);//reverse the codes changed from '>' to "&gt;" which is what the machine expects
            // Undoes the editor layout: "$ $" is rejoined, and the newlines next to `#`
            // placeholders are removed so they sit against the skeleton markup again.
            all = all.Replace("$ $", "$$");
            all = all.Replace("#\n", "#");
            all = all.Replace("\n#", "#");

            WSTRichTextBox wrtb = new WSTRichTextBox();
            wrtb.Text = all;
            all = "";

            all = XMLUtilities.SanitizeXmlStringNoIntervention(all);

            // A file name containing "itd" in any case is saved through the Unicode writer
            // instead.
            if (filename.ToLower().Contains("itd"))//we want unicode
                SaveCodeTableUnicodeText(filename, wrtb, saveDoc);
            else
                SaveCodeTableText(filename, wrtb, saveDoc);
        }












        //////////////////////////////////////////////
        //////////////////////////////////////////////
        //////////////////////INX
        //////////////////////////////////////////////
        //////////////////////////////////////////////









        public void GetINX(string _fileName)
        {

            string _tempText = "";
            string _inputText = "";
            string _inputText2 = "";

            _inputText = File.ReadAllText(_fileName);
            _inputText2 = _inputText;
            int _count = 0;

            _loadDoc.InitCodeTable(true);

            string tempCodeText = "";
            // Each ">c_" ends a skeleton chunk, stored as `#n#`. The text from there to the next
            // "</" is the paragraph, or a newline when it is blank.
            while (_inputText2.Contains(">c_"))//opening tag
            {

                tempCodeText = tempCodeText + _inputText2.Substring(0, _inputText2.IndexOf(">c_") + 3);
                _inputText2 = _inputText2.Remove(0, _inputText2.IndexOf(">c_") + 3);
                _count++;
                AddCodeRow("#" + _count + "#", tempCodeText);
                _tempText = _tempText + "#" + _count + "#";
                tempCodeText = "";
                if (_inputText2.Substring(0, _inputText2.IndexOf("</")).Trim() != "")
                {
                    _tempText = _tempText + _inputText2.Substring(0, _inputText2.IndexOf("</"));
                }
                else
                    _tempText = _tempText + "\n";
                // Processing instructions `<?...?>` in the gathered text become `$n$`; `#` and `$`
                // share one counter, and Replace swaps every identical occurrence.
                while (_tempText.Contains("<?"))
                {
                    _count++;
                    AddCodeRow("$" + _count + "$", _tempText.Substring(_tempText.IndexOf("<?"), _tempText.IndexOf("?>") - _tempText.IndexOf("<?") + 2));
                    _tempText = _tempText.Replace(_tempText.Substring(_tempText.IndexOf("<?"), _tempText.IndexOf("?>") - _tempText.IndexOf("<?") + 2), "$" + _count + "$");
                }

                _inputText2 = _inputText2.Substring(_inputText2.IndexOf("</"), _inputText2.Length - _inputText2.IndexOf("</"));
            }

            // The rest of the file after the last paragraph becomes the closing `#n#` code.
            tempCodeText = tempCodeText + _inputText2.Substring(0, _inputText2.Length);
            _count++;
            _inputText2 = "";
            AddCodeRow("#" + _count + "#", tempCodeText);
            _tempText = _tempText + "#" + _count + "#";

            _tempText = ConvertXMLEntities(_tempText);
            FileMessage();
            SetWRTBTempText(_tempText);
        }

        private void SaveINXText(string _fileName, WSTRichTextBox docOut, Document saveDoc)
        {
            string _alltext = "";

            FileInfo t = new FileInfo(_fileName);
            StreamWriter sw = t.CreateText();

            _alltext = docOut.Text;


            // "#\n#" is joined back first, so the newline added for blank paragraphs on import
            // does not reach the rebuilt INX. CreateText overwrites any existing file.
            _alltext = RebuildFromCodeTable(saveDoc, UnConvertXMLEntities(_alltext.Replace("#\n#", "##")), true, true);

            sw.WriteLine(_alltext);
            sw.Close();
        }

		//////////////////////////////////////////////
		//////////////////////////////////////////////
		//////////////////////InDesign 	serialisation
		//////////////////////////////////////////////
		//////////////////////////////////////////////

		public void GetIDML(string fileName)
        {
            string _tempText = "";
            string output = "";
            int globalCodeCount = 0;
            // Stories are only read when extraction succeeds; RemoveIDML and the editor update run
            // in either case.
            if (DecompressIDML(fileName))
            {
                List<string> stories = GetIDMLStories();
                _loadDoc.GeneralFile = fileName;
                _loadDoc.InitCodeTable(true);

                foreach (string fle in stories)
                {
                    _tempText = LoadTextFile(fle, true);
					if (_tempText != "")
					{
						int startPara = 0;
						int endPara = 0;
						int saveStart = 0;

						while (startPara > -1)
						{
							// The markup from `saveStart` through "<Content>" (9 characters)
							// becomes `#n#`. Since `saveStart` then moves to "</Content>", that
							// closing tag opens the next skeleton chunk.
							startPara = _tempText.IndexOf("<Content>", startPara + 1);
							if (startPara > -1)
							{
								endPara = _tempText.IndexOf("</Content>", startPara);
								if (endPara > -1)
								{
									globalCodeCount++;
									output = output + "#" + globalCodeCount + "#";

									AddCodeRow("#" + globalCodeCount + "#", _tempText.Substring(saveStart, startPara + 9 - saveStart));
									output = output + CheckForInnerIDMLTags(_tempText.Substring(startPara + 9, endPara - startPara - 9), ref globalCodeCount) + "\n";
									saveStart = endPara;
								}
							}
						}

						// After the last Content, the story's tail becomes a `#n#`, followed by
						// one more `#n#` whose code is "###path###". DecodeIDMLText later splits
						// the saved text on that marker to know which story file to write.
						globalCodeCount++;
						output = output + "#" + globalCodeCount + "#";
						AddCodeRow("#" + globalCodeCount + "#", _tempText.Substring(saveStart, _tempText.Length - saveStart));
						globalCodeCount++;
						output = output + "\n#" + globalCodeCount + "#\n";

						AddCodeRow("#" + globalCodeCount + "#", "###" + fle + "###");
					}
				}
            }
            RemoveIDML();
            FileMessage();
            SetWRTBTempText(ConvertXMLEntities(output));
        }

        /// <summary>
        /// Extracts every file entry of the IDML archive into `_appDirectory\IDML`, creating
        /// subfolders as needed. Directories and entries that would land outside that folder are
        /// skipped. An exception passes to the caller after the archive is closed.
        /// </summary>
        private bool DecompressIDML(string filename)
        {
			bool unzipped = false;
			String rootDirectory = "";
            string tempDir = _appDirectory + "\\IDML";
			if (!Directory.Exists(tempDir))
				Directory.CreateDirectory(tempDir);


			ICSharpCode.SharpZipLib.Zip.ZipFile file = null;
			try
			{
				file = new ICSharpCode.SharpZipLib.Zip.ZipFile(File.OpenRead(filename));
				foreach (ICSharpCode.SharpZipLib.Zip.ZipEntry entry in file)
				{
					if (!entry.IsFile)
						continue;              // Ignore directories

					String entryFileName = entry.Name;
					if (!IsInsideFolder(tempDir, entryFileName))
						continue;              // Ignore entries that point outside the folder
					if (entryFileName.Contains("/"))
					{
						rootDirectory = Path.GetDirectoryName(entryFileName);
						entryFileName = entryFileName.Replace("/", "\\");
						if (!Directory.Exists(Path.Combine(tempDir, rootDirectory)))
							Directory.CreateDirectory(Path.Combine(tempDir, rootDirectory));
					}
					entryFileName = Path.Combine(tempDir, entryFileName);

					// Write the file to disk
					byte[] buffer = new byte[4096];
					var zipStream = file.GetInputStream(entry);

					using (FileStream streamWriter = File.Create(entryFileName))
					{
						ICSharpCode.SharpZipLib.Core.StreamUtils.Copy(zipStream, streamWriter, buffer);
					}
				}
				unzipped = true;
			}
			finally
			{
				if (file != null)
				{
					// IsStreamOwner makes Close also close the FileStream opened on the archive.
					file.IsStreamOwner = true;
					file.Close();
				}
			}
			return unzipped;
		}

        private static bool IsInsideFolder(string baseDir, string entryName)
        {
            // The trailing separator on root keeps a sibling such as "IDML2" from passing the
            // prefix test. An entry "../x.xml" resolves outside "…\IDML\" and is rejected.
            string root = Path.GetFullPath(baseDir).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(Path.Combine(baseDir, entryName.Replace("/", "\\")));
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        private List<string> GetIDMLStories()
        {
            List<string> _stories = new List<string>();
            // Only top-level *.xml files in the extracted Stories folder are returned, as full
            // paths; if the folder is missing the list is empty.
            string story = _appDirectory + "\\IDML\\Stories";
            if (Directory.Exists(story))
            {
                var dirInfo = new DirectoryInfo(story);
                var files = dirInfo.GetFiles("*.xml");
                foreach (var file in files)
                {
                    _stories.Add(file.FullName);
                }
            }
            return _stories;
        }

        private string CheckForInnerIDMLTags(string text, ref int codeCount)
        {
            int start = 0;
            int end = 0;

            string tempStorage = "";
            if (text.Contains("<?ACE 18?>"))
                Console.Write("");
			try
			{
				if (text != null && text != "")
				{
					// Each pass takes the first "<" up to the next ">", stores it as `$n$` and
					// replaces every identical occurrence. The loop ends once no "<" remains, so
					// "Hi <?ACE 7?> x" with codeCount 4 becomes "Hi $5$ x".
					while (start > -1)
					{
						start = text.IndexOf("<", 0);
						if (start > -1)
						{
							end = text.IndexOf(">", start);
							if (end > -1)
							{
								codeCount++;
								tempStorage = text.Substring(start, end - start + 1);
								AddCodeRow("$" + codeCount + "$", tempStorage);
								text = text.Replace(tempStorage, "$" + codeCount + "$");
							}
						}
					}
				}
			}
            catch
            {
            }
			return text;
		}
		
        public void SaveIDMLText(string fileName, WSTRichTextBox docOut, Document saveDoc)
        {
            string _finalText = "";
            bool newSource = false;

            _finalText = docOut.Text;
            _finalText = XMLUtilities.SanitizeXmlString(_finalText);
            // The newline removed before "</Content>" is the one import adds after each Content
            // line.
            _finalText = RebuildFromCodeTable(saveDoc, UnConvertXMLEntities(_finalText), true, true);

            _finalText = _finalText.Replace("\n</Content>", "</Content>");

            List<StringPair> _idmlStories = DecodeIDMLText(_finalText);

            if (_idmlStories.Count > 0)
            {
                // If the original IDML is gone, the user must pick it. Cancelling returns without
                // writing anything and without calling RemoveIDML.
                if (!File.Exists(saveDoc.GeneralFile))
                {
					OpenFileDialog _openFileDialog = new OpenFileDialog();
					_openFileDialog.Title = "Source File Required";
					_openFileDialog.FileName = saveDoc.GeneralFile;
					if (_openFileDialog.ShowDialog(this) == DialogResult.OK)
                    {
						saveDoc.GeneralFile = _openFileDialog.FileName;
						newSource = true;
                    }
					else
						return;
                }
                // The original package is extracted again so the untouched parts are present when
                // CompressIDML rebuilds it.
                DecompressIDML(saveDoc.GeneralFile);

                if (newSource)
                {
                    // For a newly chosen source, each story path is pointed into the fresh
                    // extraction by file name.
                    string storyDir = _appDirectory + "\\IDML\\Stories";
                    for (int i = 0; i < _idmlStories.Count; i++)
                    {
                        _idmlStories[i].Second = Path.Combine(storyDir, Path.GetFileName(_idmlStories[i].Second));
                    }
                }

                foreach (StringPair _story in _idmlStories)
                {
                    FileInfo t = new FileInfo(_story.Second);
                    StreamWriter sw = t.CreateText();
                    sw.WriteLine(_story.First);
                    sw.Close();
                }

                CompressIDML(fileName);
            }
            RemoveIDML();
        }

        /// <summary>
        /// Splits rebuilt text on "\n###path###\n" markers into content and path pairs:
        /// "A\n###C:\\s.xml###\nB" gives ("A", "C:\\s.xml"), and text after the last marker is
        /// dropped.
        /// </summary>
        private List<StringPair> DecodeIDMLText(string text)
        {
            List<StringPair> _output = new List<StringPair>();
            StringPair _item;
            int start = 0;
            int end = 0;
            int saveStart = 0;
            while (start > -1)
            {
                _item = new StringPair();
                start = text.IndexOf("\n###", saveStart);

                if (start > -1)
                {
                    end = text.IndexOf("###\n", start);
                    if (end > -1)
                    {
                        _item.First = text.Substring(saveStart, start - saveStart);
                        _item.Second = text.Substring(start + 4, end - start - 4);
                    }
                    saveStart = end + 4;
                    _output.Add(_item);
                }
            }
            return _output;
        }
    }
}
