/*
 * Loads an XLIFF file into the internal load document and writes edited translations back into the
 * original file text. OpenXLIFF walks the XML and hands each translatable trans-unit's outer XML
 * to XLIFFProcess. XLIFFProcess records the unit's opening-tag prefix in the code table under a
 * #n# marker, turns inline tags into $n$ markers through the two getter methods, and appends
 * segments to _loadDoc. One counter, passed by ref, numbers both kinds of marker. Saving reverses
 * this: SaveXLIFF finds the #n# markers in the editor text, and XLIFFProcessSave splices a rebuilt
 * target element into the stored file text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.IO;
using System.Media;
using System.Reflection;
using System.Resources;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Runtime.Remoting.Services;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Xml;
using BCL.EasyConverterLib.Interop;

namespace Fluency
{
    public partial class Form1 : Form, IDualDocSerchable
    {

        /// <summary>
        /// The raw file text is kept in FileHeader before parsing, because saving patches that text
        /// rather than re-serializing the XML; an empty result means the file could not be read,
        /// and then nothing is parsed.
        /// </summary>
        private void OpenXLIFF(string filename)
        {
            string noteHold = "";
            // Running count that numbers markers for the whole file; it is incremented before each
            // unit, so the first unit gets #1#, and XLIFFProcess advances it further by ref for
            // the unit's inline tags.
            int transUnitCount = 0;
            string inText = "";
            bool gotFirstFile = false;

            _loadDoc.InitCodeTable(true);
            _loadDoc.FileHeader = LoadTextFile(filename, true);
            if (_loadDoc.FileHeader != "")
            {
                try
                {
                    using (XmlTextReader reader = new XmlTextReader(filename))
                    {
                        // External resources, such as a DTD the file refers to, are not resolved.
                        reader.XmlResolver = null;
                        bool onNextNode = false;
                        // ReadOuterXml on a trans-unit already leaves the reader on the following
                        // node, so onNextNode skips one Read; without it the sibling right after
                        // each unit would be passed over.
                        while (onNextNode || reader.Read())
                        {
                            onNextNode = false;
                            // Read the next node.
                            XmlNodeType nType = reader.NodeType;
                            if (nType == XmlNodeType.Element)
                            {
                                if (reader.Name.ToLower() == "note")
                                {
                                    // The note's text is the node right after the element; each
                                    // note read overwrites the last, so only the last one read is
                                    // shown.
                                    reader.Read();
                                    noteHold = reader.Value;
                                }
                                else if (reader.Name.ToLower() == "file")
                                {
                                    // Only the first file element sets the locales; later file
                                    // elements are not used for language detection.
                                    if (!gotFirstFile)
                                    {
                                        gotFirstFile = true;
                                        try
                                        {
                                            // MoveToAttribute leaves the reader where it was when
                                            // the attribute is missing, so the Name check keeps
                                            // the element's own value from being stored as a
                                            // locale.
                                            reader.MoveToAttribute("source-language");
                                            if (reader.Name == "source-language") _loadDoc.SrcLocale = reader.Value;
                                            reader.MoveToAttribute("target-language");
                                            if (reader.Name == "target-language") _loadDoc.TarLocale = reader.Value;

                                            if (_loadDoc.SrcLocale != "" && _loadDoc.TarLocale != "")
                                            {
                                                // The pair key is the two language codes, each with
                                                // a capitalized first letter, joined source first;
                                                // GetFullPair then maps that key to the stored pair.
                                                _loadDoc.LanguagePair =
                                                    LanguageConversion
                                                        .AddCapToFirstLetter(LanguageConversion.GetLanguageCodeFromLocale(_loadDoc.SrcLocale))
                                                        + LanguageConversion.AddCapToFirstLetter(LanguageConversion.GetLanguageCodeFromLocale(_loadDoc.TarLocale));
                                                _loadDoc.LanguagePair = LanguageConversion.GetFullPair(_loadDoc.LanguagePair);
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                                else if (reader.Name.ToLower() == "trans-unit")
                                {
                                    inText = reader.ReadOuterXml();
                                    onNextNode = true;
                                    // Units marked translate="no" are read past but produce no
                                    // segment and use no marker number; the test is a plain text
                                    // search over the whole unit's markup.
                                    if (!inText.Contains("translate=\"no\""))
                                    {
                                        transUnitCount++;
                                        XLIFFProcess(inText, ref transUnitCount);
                                    }
                                }
                            }
                        }
                    }

                    if (noteHold != "") MessageBox.Show(ActiveForm ?? this,
                    noteHold, "XLIFF Note", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    FileMessage();
                    UpdateUnfinishedStats();
                    // All segment text collected in SrcText is handed to the editor buffer at
                    // once, then cleared because XLIFFProcess only appends to it.
                    SetWRTBTempText(_loadDoc.SrcText);
                    _loadDoc.SrcText = "";
                }

                catch (Exception e)
                {
                    // Errors are routed by message text: DTD problems get advice, invalid
                    // characters go to FixBrokenXMLFile with the message, anything else gets a
                    // generic error, and in every case the partly loaded document is then closed.
                    if (e.Message.ToLower().Contains("dtd"))

                        MessageBox.Show(ActiveForm ?? this,
                            "Can't find DTD. Either comment out DTD line in file,\nor provide DTD.",
                            "Missing DTD",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);

                    else if (e.Message.Contains("is an invalid character"))
                    {
                        FixBrokenXMLFile(filename, e.Message);
                    }
                    else
                        MessageBox.Show(ActiveForm ?? this,
                            "Error in processing XML",
                            CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    closeDocumentToolStripMenuItem_Click(this, EventArgs.Empty);
                }
            }
            else
            {
                MessageBox.Show(ActiveForm ?? this,
                    "An error occured while trying to open the file.",
                    CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Process a single XML unit for an XLIFF file
        /// </summary>
        /// <param name="text"></param>
        /// <param name="count"></param>
        private void XLIFFProcess(string text, ref int count)
        {
            // Matches the first run of digits, used to pull the score out of a match-quality
            // attribute.
            Regex _matchNumbers = new Regex(@"[0-9]+", RegexOptions.Compiled);
            string idHold = "";
            string closeHold = "";
            int start = 0;
            int nestcount = 0;
            int scount = 0; //used for save point
            string sourceText = "";
            string targetText = "";
            List<string> altTrans = new List<string>();
            List<string> targTrans = new List<string>();
            string scoreHold = "";
            int score = 0;
            WSTRichTextBox hold = new WSTRichTextBox();

            // An off-screen rich text box turns each plain target string into the RTF stored in
            // Segment.Target, so it needs no window and no undo history.
            hold.UseWindow = false;
            hold.TerSetMaxUndo(0);
            hold.TerSetFlags5(false, 0x2000000);

            // Step 1: identify id of segment.
            start = text.IndexOf(@"""");
            // idHold is the opening tag up to and including the closing quote of its first
            // attribute value, e.g. <trans-unit id="7" resname="a"> gives <trans-unit id="7";
            // XLIFFProcessSave later searches the file text for this exact prefix.
            start = text.IndexOf(@"""", start + 1) + 1;

            idHold = text.Substring(0, start);


            //Store in Code Table
            start = 0;
            // Every segment from this unit is preceded by the same #n# marker in SrcText, which is
            // how SaveXLIFF groups them back into one unit.
            AddCodeRow("#" + count + "#", idHold);

            // CloseOut
            closeHold = "#" + count + "#"; //store for close tag setup

            // Iterate Count
            count++;


            // Keeps only what follows the opening tag's first '>'.
            text = text.Substring(text.IndexOf(">", 0) + 1, text.Length - text.IndexOf(">", 0) - 1);

            try
            {
                // Newlines followed by spaces before a tag go first, then every remaining CR, LF
                // and tab, so indentation between elements does not become segment text; line
                // breaks inside text are removed too.
                Regex pattern = new Regex(@"[\r\n] *<");
                text = pattern.Replace(text, "<");

                text = text.Replace("\r", "").Replace("\n", "").Replace("\t", "");



                // Units with seg-source are split per mrk piece into several segments; other units
                // yield at most one segment.
                if (text.Contains("<seg-source"))
                {
                    // if seg-source use special getter
                    scount = count;
                    altTrans = XLIFFGetSrcORTarPreSeg("seg-source", text, ref count, out start);
                    nestcount = count;
                    // Source and target getters start numbering from the same value, so the
                    // target's nth tag gets the same $n$ as the source's; afterwards the counter
                    // continues from where the source left off.
                    count = scount;
                    targTrans = XLIFFGetSrcORTarPreSeg("target", text, ref count, out start);
                    count = nestcount;
                    //get score

                    if (text.Contains("match-quality="))
                    {
                        // Takes an 18-character window from the first match-quality in the unit
                        // and its first digit run: match-quality="87" yields 87, and
                        // match-quality="100" is cut to match-quality="100, which still yields
                        // 100. If fewer than 18 characters remain, Substring throws and the catch
                        // at the end drops the rest of the unit.
                        scoreHold = text.Substring(text.IndexOf("match-quality="), 18);
                        scoreHold = _matchNumbers.Match(scoreHold).ToString();
                        int.TryParse(scoreHold, out score);
                    }
                    if (altTrans.Count > 0)
                    {

                        // Targets pair with source pieces by position; a piece with no target at
                        // its index is marked unfinished.
                        for (int y = 0; y < altTrans.Count; y++)
                        {
                            if (y < targTrans.Count)
                            {
                                hold.Text = targTrans[y];
                            }
                            else
                            {
                                hold.Text = "";
                            }


                            _loadDoc.SrcText += closeHold;
                            // The segment starts at SrcText's length right after the marker, where
                            // its source is about to be appended, and its length excludes trailing
                            // whitespace; e.g. an empty SrcText plus "#2#" gives start 3.
                            _loadDoc.Segments.Add(_loadDoc.SrcText.Length, altTrans[y].TrimEnd().Length);
                            _loadDoc.Segments[_loadDoc.Segments.Count - 1].Source = altTrans[y];
                            if (hold.Text != "")
                            {
                                // In this path the score is stored only for pieces that have a
                                // target.
                                _loadDoc.Segments[_loadDoc.Segments.Count - 1].tmMatchPercent = score;
                                _loadDoc.Segments[_loadDoc.Segments.Count - 1].Target = hold.Rtf;
                                _loadDoc.Segments[_loadDoc.Segments.Count - 1].targetCount = Words.WordCountGeneric(hold.Text);
                            }
                            else
                                _loadDoc.Segments[_loadDoc.Segments.Count - 1].Unfinished = true;
                            // The newline separates segments in the load buffer and is not part of
                            // the segment's length.
                            _loadDoc.SrcText += (altTrans[y] + "\n");
                        }
                    }
                }
                else
                {
                    // else use getter that grabs everything between < >.
                    scount = count;
                    // The same numbering scheme as the seg-source path, with a single source and
                    // target.
                    sourceText = XLIFFGetSrcORTar("source", text, ref count, out start);

                    nestcount = count;
                    count = scount;
                    targetText = XLIFFGetSrcORTar("target", text, ref count, out start);
                    count = nestcount;
                    //get score

                    if (text.Contains("match-quality="))
                    {
                        scoreHold = text.Substring(text.IndexOf("match-quality="), 18);
                        scoreHold = _matchNumbers.Match(scoreHold).ToString();
                        int.TryParse(scoreHold, out score);
                    }

                    // A unit with no source text adds nothing, not even its marker.
                    if (sourceText != "")
                    {
                        hold.Text = targetText;

                        _loadDoc.SrcText += closeHold;
                        _loadDoc.Segments.Add(_loadDoc.SrcText.Length, sourceText.TrimEnd().Length);
                        // Unlike the seg-source path, the score is stored even when the target is
                        // empty.
                        _loadDoc.Segments[_loadDoc.Segments.Count - 1].tmMatchPercent = score;
                        _loadDoc.Segments[_loadDoc.Segments.Count - 1].Source = sourceText;
                        if (hold.Text != "")
                        {
                            _loadDoc.Segments[_loadDoc.Segments.Count - 1].Target = hold.Rtf;
                            _loadDoc.Segments[_loadDoc.Segments.Count - 1].targetCount = Words.WordCountGeneric(hold.Text);
                        }
                        else
                            _loadDoc.Segments[_loadDoc.Segments.Count - 1].Unfinished = true;
                        _loadDoc.SrcText += (sourceText + "\n");
                    }
                }



            }


            catch { }
        }

        /// <summary>
        /// If the XLIFF file uses the standard form, goes and grabs src or tar info and returns it.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="text"></param>
        /// <param name="innerCount"></param>
        /// <param name="startPos"></param>
        /// <returns></returns>
        private string XLIFFGetSrcORTar(string type, string text, ref int innerCount, out int startPos)
        {
            int start, end;
            string newText = "";
            startPos = 0;
            start = 0;

            // Returns the element's inner text with each tag replaced by a $n$ marker recorded in
            // the code table; any exception, such as a missing target making IndexOf receive -1,
            // returns what was built so far, which is then empty.
            try
            {
                //get tag data
                if (type == "target")
                {
                    // The target is searched in the whole unit; one that first appears after an
                    // alt-trans belongs to a suggested translation, so the unit is treated as
                    // having no target.
                    start = text.IndexOf("<" + type);
                    start = text.IndexOf(">", start) + 1;

                    if (start > text.IndexOf("<alt-trans") && text.IndexOf("<alt-trans") > -1)
                    {
                        return newText;
                    }
                }
                else
                {
                    // For the source, the text is cut to what follows the opening tag so the
                    // closing-tag search starts inside the element.
                    start = text.IndexOf(type);
                    start = text.IndexOf(">", start) + 1;
                    text = text.Substring(start, text.Length - start);
                    start = 0;
                }
                end = text.IndexOf("</" + type + ">", start);

                startPos = end;

                if (start > -1 && end > start)
                {
                    newText = text.Substring(start, end - start);
                }
                // Each pass swaps the first tag for a marker: with innerCount 4, Click <b>here</b>
                // becomes Click $4$here</b>, then Click $4$here$5$, leaving innerCount at 6. The
                // loop stops when the first '<' has no '>' after it.
                while (newText.IndexOf("<") > -1 && newText.IndexOf(">") > -1)
                {
                    start = newText.IndexOf("<");
                    end = newText.IndexOf(">", start) + 1;
                    if (start > -1 && end > -1 && start < end)
                    {
                        AddCodeRow("$" + innerCount + "$", newText.Substring(start, end - start));
                        newText = newText.Remove(start, end - start);
                        newText = newText.Insert(start, "$" + innerCount + "$");
                        innerCount++;
                    }
                    else
                    {
                        break;
                    }
                }
            }
            catch { }
            return newText;
        }

        /// <summary>
        /// If the source file has seg-source tags, this function will handle the tags.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="text"></param>
        /// <param name="innerCount"></param>
        /// <param name="startPos"></param>
        /// <returns></returns>
        private List<string> XLIFFGetSrcORTarPreSeg(string type, string text, ref int innerCount, out int startPos)
        {
            int start, end;
            string newText = "";
            Regex mrk = new Regex("<mrk.*?(</mrk|/)>");
            List<string> fin = new List<string>();

            start = 0;

            //get tag data
            if (type == "target")
            {
                start = text.IndexOf("<" + type);
                if (start > -1)
                {
                    start = text.IndexOf(">", start) + 1;
                    if (start > text.IndexOf("<alt-trans") && text.IndexOf("<alt-trans") > -1)
                    {
                        startPos = 0;
                        return fin;
                    }
                }
            }
            else
            {
                start = text.IndexOf(type);
                if (start > -1)
                {
                    start = text.IndexOf(">", start) + 1;

                    text = text.Substring(start, text.Length - start);
                    start = 0;
                }
            }
            if (start > -1)
            {
                end = text.IndexOf("</" + type + ">", start);

                startPos = end;

                if (start > -1 && end > start)
                {
                    newText = text.Substring(start, end - start);
                }

                MatchCollection mrkCol = mrk.Matches(newText);

                // Every tag becomes a $n$ marker as in XLIFFGetSrcORTar; in addition, a closing
                // </mrk> or a self-closing <mrk .../> that is followed by another <mrk or sits at
                // the end closes the current piece, which is cut off, HTML-decoded and added to
                // the list.
                while (newText.IndexOf("<") > -1 && newText.IndexOf(">") > -1)
                {
                    start = newText.IndexOf("<");
                    end = newText.IndexOf(">", start) + 1;
                    if (start > -1 && end > -1 && start < end)
                    {
                        bool endsCorrectly = false;
                        bool weird = false;
                        AddCodeRow("$" + innerCount + "$", newText.Substring(start, end - start));

                        // E.g. with innerCount 3, <mrk mid="1">Hello</mrk><mrk mid="2">World</mrk>
                        // gives the pieces $3$Hello$4$ and $5$World$6$, and innerCount ends at 7.
                        if ((newText.Substring(end).Contains("<mrk") || end == newText.Trim().Length) &&
                            (newText.Substring(start, end - start).Contains("</mrk") ||
                             (newText.Substring(start, end - start).Contains("<mrk") &&
                              newText.Substring(start, end - start).Contains("/>"))))
                        {
                            endsCorrectly = true;
                            if (newText.Substring(start, end - start).Contains("<mrk") &&
                                              newText.Substring(start, end - start).Contains("/>"))
                            {
                                weird = true;
                            }
                        }

                        newText = newText.Remove(start, end - start);
                        newText = newText.Insert(start, "$" + innerCount + "$");
                        if (endsCorrectly)
                        {
                            if (weird)
                            {
                                innerCount++;
                                // A self-closing mrk both ends one piece and starts the next, so a
                                // second marker numbered one higher is inserted after the first
                                // and the cut is moved past it, leaving both markers in this
                                // piece.
                                newText = newText.Insert(start + 2 + innerCount.ToString().Length, "$" + innerCount + "$");
                                start += 2 + innerCount.ToString().Length;
                            }
                            // 2 plus the digit count is the length of a $n$ marker, so the cut
                            // ends right after the marker; \x0002 characters are then stripped
                            // from the piece.
                            fin.Add(HttpUtility.HtmlDecode(newText.Substring(0, start + 2 + innerCount.ToString().Length)));
                            fin[fin.Count - 1] = fin[fin.Count - 1].Replace("\x0002", "");
                            newText = newText.Substring(start + 2 + innerCount.ToString().Length);
                        }
                        innerCount++;
                    }
                    else
                    {
                        break;
                    }
                }

                // Text after the last closing mrk, or the whole content when there is none,
                // becomes a final piece without HTML decoding.
                if (newText != "")
                    fin.Add(newText);
            }
            else
            {
                startPos = 0;
            }

            return fin;
        }

        /// <summary>
        /// Patches the original file text kept in FileHeader one trans-unit at a time, then writes
        /// the result through XMLUtilities.SanitizeXmlStringNoIntervention.
        /// </summary>
        private void SaveXLIFF(string filename, WSTRichTextBox docOut, Document saveDoc)
        {
            RichTextBox rTB = new RichTextBox();
            Regex getSegments = new Regex(@"[#][0-9]*[#]", RegexOptions.Compiled);
            string finID = "";
            string targString = "";
            string targSave = "";
            string text = saveDoc.FileHeader;
            string visText = docOut.Text;

            // Each #n# marker in the editor's plain text begins the target text of one segment.
            MatchCollection basicTargCol = getSegments.Matches(visText);

            if (basicTargCol.Count > 0)
            {
                for (int i = 0; i < basicTargCol.Count; i++)
                {
                    finID = basicTargCol[i].Value;
                    targString = basicTargCol[i].Value;
                    finID = XLIFFGetSegID(saveDoc, finID);
                    targSave = XLIFFGetTarget(basicTargCol[i].Index + basicTargCol[i].Value.Length, visText);
                    // Consecutive segments with the same marker came from one seg-source unit, so
                    // their targets are joined into one target for that unit.
                    while (i < (basicTargCol.Count - 1) && basicTargCol[i + 1].Value == targString)
                    {
                        i++;
                        targSave += XLIFFGetTarget(basicTargCol[i].Index + basicTargCol[i].Value.Length, visText);
                    }

                    // A target that is only an escaped segment placeholder with a single digit
                    // counts as empty.
                    targSave = Regex.Replace(targSave, @"^&lt;[Ss]egment \d&gt;$", "");

                    // Units whose target is blank are left unchanged in the file.
                    if (targSave.Trim() != "")
                        text = XLIFFProcessSave(finID, targSave, text);
                }
            }



            FileInfo outFile = new FileInfo(filename);
            // CreateText overwrites any existing file and writes UTF-8.
            StreamWriter sw = outFile.CreateText();
            sw.WriteLine(XMLUtilities.SanitizeXmlStringNoIntervention(text));
            sw.Close();
        }

        /// <summary>
        /// Returns the stored unit prefix for a #n# marker: rows are filtered on ColA and column 1
        /// holds the text; with several rows the first wins, and an unknown marker gives an empty
        /// string.
        /// </summary>
        private string XLIFFGetSegID(Document doc, string refID)
        {
            DataRow[] res;
            string text = "";
            res = doc.CodeTable.Select("ColA = '" + refID + "'");
            if (res.Length > 0)
            {

                text = res[0][1].ToString();
            }
            return text;
        }

        private string XLIFFGetTarget(int start, string text)
        {
            // The target runs from just after the marker to the next non-inline tag code match, or
            // to the end of the text when there is none; a failed Match reports Index 0, hence the
            // < 1 test.
            int end = FluencyRegEx._regexTagCodesNonInline.Match(text, start).Index;

            if (end < 1) end = text.Length;

            string saveholder = UnConvertXMLEntities(text.Substring(start, end - start));
            // Text still holding a <segment tag after entity conversion is discarded; otherwise
            // $n$ markers are expanded through the code table of the document at _curDoc.
            if (saveholder.Contains(@"<segment ")) saveholder = ""; else
            {
                saveholder = RebuildFromCodeTable(_Documents[_curDoc], saveholder, false, true);
            }


            return saveholder.Trim();
        }

        private string XLIFFProcessSave(string segID, string target, string text)
        {
            int start = 0, end = 0, endOld = 0;
            bool hold = false;
            bool secondtarget = false;
            bool targetExists = true;
            string inPiece = "";
            int verOld = 0, verIndex = 0;

            // The unit is found by its stored prefix anywhere in the file text; if the prefix is
            // not found the text is returned unchanged.
            start = text.IndexOf(segID);

            if (start > -1)
            {
                endOld = start;
                // 13 is the length of "</trans-unit>", so inPiece ends with the unit's closing
                // tag.
                end = text.IndexOf("</trans-unit>", start) + 13;
                inPiece = text.Substring(start, end - start);
                if (inPiece.IndexOf("<source xml:lang=") > -1) hold = true;

                if (start < end && start > -1 && end > -1) // split out
                {
                    // This builds the full new target element. It keeps an existing target's
                    // attributes and bumps its version, or it is a plain target element when the
                    // unit has no target.
                    target = XliffProcessSaveTargetPiece(inPiece, target);



                    start = inPiece.IndexOf("<target", 0);

                    // A target that first appears after alt-trans belongs to a suggestion, so the
                    // unit counts as having no target of its own.
                    if (start < 0) targetExists = false;
                    else if (start > inPiece.IndexOf("<alt-trans", 0)
                        && inPiece.IndexOf("<alt-trans", 0) > -1)
                        targetExists = false;


                    if (targetExists)
                    {

                        //if old target, remove

                        start = text.IndexOf("<target", endOld);
                        if (start == -1) start = text.IndexOf("</target>", endOld);
                        // Removes the first target element after the unit start, 9 being the
                        // length of "</target>"; the new target is inserted where the old one
                        // began.
                        end = text.IndexOf("</target>", start) + 9;
                        if (start < end && start > -1 && end > -1)
                        {
                            text = text.Remove(start, end - start);
                        }
                    }
                    else
                    {
                        // With no target, the new one goes right after </seg-source> (13
                        // characters) when the unit has one, else after </source> (9), searching
                        // from the unit start; when alt-trans exists, seg-source is chosen only if
                        // it comes before alt-trans.
                        target = "\n" + target;

                        if (inPiece.Contains("<alt-trans"))
                        {
                            // if seg-source is not last, insert after
                            if (inPiece.Contains("<seg-source")
                                && inPiece.IndexOf("<seg-source") < inPiece.IndexOf("<alt-trans"))
                            {
                                start = text.IndexOf("</seg-source>", endOld) + 13;
                            }
                            else // otherwise source
                            {
                                start = text.IndexOf("</source>", endOld) + 9;
                            }
                        }
                        else
                        {
                            if (inPiece.Contains("<seg-source"))
                            {
                                start = text.IndexOf("</seg-source>", endOld) + 13;
                            }
                            else
                            {
                                start = text.IndexOf("</source>", endOld) + 9;
                            }
                        }
                    }

                    text = text.Insert(start, target);
                }

            }
            return text;
        }

        /// <summary>
        /// Builds the target element to insert: with no &lt;target in the unit a bare element is
        /// returned, otherwise the existing element keeps its attributes and has its content
        /// replaced.
        /// </summary>
        private string XliffProcessSaveTargetPiece(string text, string target)
        {
            int start = text.IndexOf("<target", 0);
            if (start < 0) return "<target>" + target + "</target>";
            int end = text.IndexOf("</target", start);
            string verStr = "";
            int verNum = 0;

            if (end > -1 && start > -1)
            {
                // The +9 keeps the "</target>" closing tag in the cut.
                text = text.Substring(start, end - start + 9);
                start = text.IndexOf(">", 0) + 1;
                end = text.LastIndexOf("</target");

                text = text.Remove(start, end - start);
                text = text.Insert(start, target);
            }

            if (text.IndexOf("version=", 0) > -1)
            {
                // verStr spans from version= to the closing quote of its value: version="3" is 11
                // characters, parses to 3 and is replaced by version="4".
                verStr = text.Substring(text.IndexOf("version="), text.IndexOf("\"", text.IndexOf("version=") + 9) - text.IndexOf("version=") + 1);
                Match num = FluencyRegEx._nums.Match(verStr);
                Int32.TryParse(num.Value, out verNum);
                verNum++;
                text = text.Replace(verStr, "version=\"" + verNum + "\"");
            }

            return text;
        }

    }
}
