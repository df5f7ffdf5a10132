/*
 * xUnit tests that exercise the translation core through its public calls: saving and reloading
 * documents in both file layouts, sentence and segment lists, translation memory, TBX and term
 * types, RTF and regex helpers, pricing through a SQLite database, and the XML wire objects. Files
 * get unique temporary names from Temp, so tests do not share files. The pricing test does set the
 * global connection string setting, which any later data-layer call in the same process will also
 * use. Assertions pin exact output strings and numbers, so a changed format or rounding shows up
 * as a failing value.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using BridgeObject;
using Fluency;
using Fluency.TBX;
using FluencyFlow.BLL;
using FluencyFlow.Core;
using TransferObject;
using Xunit;

public class CoreTests
{
    /// <summary>
    /// A GUID in "N" format (32 hex digits, no dashes) keeps each path distinct across tests and
    /// reruns; the path is only named here, and the file is not created.
    /// </summary>
    static string Temp(string ext) { return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ext); }

    /// <summary>
    /// Shared fixture: SrcText holds the phrase "This is a test" that the save test looks for in
    /// the raw file, and the one segment runs from 0 for 12 characters, exactly "Hello world.".
    /// </summary>
    static Document NewDoc()
    {
        Document doc = new Document();
        doc.SrcText = "Hello world. This is a test of saving and loading translation files.";
        doc.SrcRtf = @"{\rtf1\ansi{\fonttbl{\f0 Arial;}}\f0 Hello world.\par}";
        doc.TarRtf = @"{\rtf1\ansi{\fonttbl{\f0 Arial;}}\f0 Hallo Welt.\par}";
        doc.PreviewRTF = "";
        doc.LanguagePair = "English -> German";
        doc.Segments.Add(0, 12);
        return doc;
    }

    [Fact]
    public void DocumentSavesAndLoadsFtf()
    {
        // Both paths end in .ftf and LoadFTF reads both below, so the XML and binary layouts are
        // told apart by content, not by extension.
        string xmlFile = Temp(".ftf"), binFile = Temp(".ftf");
        Document doc = NewDoc();
        Assert.True(Document.SaveFTF(xmlFile, doc, false));
        Assert.DoesNotContain("This is a test", File.ReadAllText(xmlFile));   // SrcText is stored compressed
        // Saving must leave the in-memory SrcText readable, not swap it for the compressed form
        // written to disk.
        Assert.Equal("Hello world. This is a test of saving and loading translation files.", doc.SrcText);
        string name;
        Document loaded = new Document().LoadFTF(xmlFile, out name);
        Assert.Equal(doc.SrcText, loaded.SrcText);
        Assert.Equal(doc.SrcRtf, loaded.SrcRtf);
        Assert.Equal("English -> German", loaded.LanguagePair);
        Assert.Equal(12, loaded.Segments[0].Length);
        // The fixture never sets TarText, so the loader must derive it from TarRtf; Trim allows
        // for whitespace the RTF-to-text step may leave.
        Assert.Equal("Hallo Welt.", loaded.TarText.Trim());

        Assert.True(doc.SaveFTF_V2(doc, binFile));                            // binary fallback
        Document fromBinary = new Document().LoadFTF(binFile, out name);
        Assert.Equal(doc.SrcText, fromBinary.SrcText);
        // After a binary load, CurrentFilename holds the bare file name without the temp
        // directory.
        Assert.Equal(Path.GetFileName(binFile), fromBinary.CurrentFilename);

        string otherFile = Temp(".ftf");                                      // a binary file holding no Document
        using (FileStream stream = File.Create(otherFile))
            new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(stream, new NotADocument());
        // LoadFTF_V2 must return null for a binary stream whose root object is not a Document, and
        // Made staying false shows the foreign type was refused before an instance was rebuilt.
        Assert.Null(new Document().LoadFTF_V2(otherFile));
        Assert.False(NotADocument.Made);                                      // its type was never made
    }

    [Serializable]
    class NotADocument
    {
        /// <summary>
        /// Static flag set only by the OnDeserialized callback, so true would prove an instance was
        /// rebuilt from the stream.
        /// </summary>
        public static bool Made;
        [System.Runtime.Serialization.OnDeserialized]
        void Deserialized(System.Runtime.Serialization.StreamingContext context) { Made = true; }
    }

    [Fact]
    public void DocumentListAddsBlankAndClearsEmpty()
    {
        DocumentList list = new DocumentList();
        // A new DocumentList starts with one placeholder document whose LanguagePair is this
        // prompt text.
        Assert.Equal("Select a language", list[0].LanguagePair);
        Document doc = NewDoc();
        doc.CurrentFilename = "a.ftf";
        list.Add(doc);
        // ClearAllEmptyDocs removes the placeholder, so the added file is the only one left and
        // moves to index 0.
        list.ClearAllEmptyDocs();
        Assert.Equal(new List<string> { "a.ftf" }, list.OpenFileNames);
        // The two-index indexer picks document then segment: the fixture's one 12-character
        // segment.
        Assert.Equal(12, list[0, 0].Length);

        FluencyTranslationFile file = FluencyTranslationFile.DeserializeFluencyTranslationFile(
            "<FluencyTranslationFile><SrcText>Hi</SrcText><SrcLang>eng</SrcLang><SrcLoc>US</SrcLoc><TarLang>fra</TarLang><TarLoc>FR</TarLoc></FluencyTranslationFile>", @"c:\x\b.ftf");
        DocumentList fromFiles = new DocumentList(new FluencyTranslationFileList { file });
        // Building from translation files turns eng plus US into the locale en-US, and eng and fra
        // into a full pair written without spaces around the arrow, unlike the "English -> German"
        // form above.
        Assert.Equal("en-US", fromFiles[0].SrcLocale);
        Assert.Equal("English->French", fromFiles[0].LanguagePair);
    }

    [Fact]
    public void SentencesSplitByTerminatorsAndSrx()
    {
        // With no abbreviations given, the unterminated tail "Five" still counts as a third
        // sentence; StartsWith allows a trailing space to stay attached to the second.
        List<string> sentences = Sentence.GetSentences("One two. Three four? Five", null, new string[0], true);
        Assert.Equal(3, sentences.Count);
        Assert.StartsWith("Three four?", sentences[1]);
        // An abbreviation before the real end does not hide that end.
        Assert.Equal(new List<string> { "Dr. Smith came.", "Then he left." }, Sentence.GetSentences("Dr. Smith came. Then he left.", null, new[] { "Dr. " }, true));
        // The standard SRX regex yields two matches for text with two terminators and an
        // unterminated tail.
        Assert.Equal(2, new SRX().GetParseSRXRegexStandard().Matches("A b. C d! E").Count);
    }

    [Fact]
    public void SegmentsSplitMergeAndNavigate()
    {
        const string text = "First part. Second part.";
        SentenceList list = new SentenceList();
        list.Add(0, text.Length);
        list[0].Source = text;
        // The text is 24 characters; Split(11, 12) ends the first sentence at 11, before the
        // space, and starts the second at 12, so the space belongs to neither.
        list.Split(11, 12);
        Assert.Equal(2, list.Count);
        Assert.Equal("First part.", list[0].Source);
        Assert.Equal(12, list[1].Start);
        // Next moves _sentenceCurr from 0 to 1, and offset 15 lies inside the second sentence,
        // which spans 12 to 24.
        list.Next();
        Assert.Equal(1, list._sentenceCurr);
        Assert.Equal(1, list.GetWhichSentence(15));
        list.Prev();
        // Merging from index 0 over both sentences leaves a single sentence covering all 24
        // characters.
        list.Merge(0, text.Length, true, text, false, 0, 2);
        Assert.Single(list);
        Assert.Equal(text.Length, list[0].Length);

        SegmentList segments = new SegmentList(list, null);
        // Offset 5 falls in segment 0, while 500 lies past the 24-character text and gives -1;
        // converting back to a SentenceList keeps the full length.
        Assert.Equal(0, segments.GetWhichSegment(5));
        Assert.Equal(-1, segments.GetWhichSegment(500));
        Assert.Equal(text.Length, new SentenceList(segments)[0].Length);

        // A backward merge onto the second segment keeps the first segment's translation.
        SentenceList two = new SentenceList { new SentenceClass(0, 11) { Source = "First part.", Target = "Premier", TargetPreviewStart = 3 }, new SentenceClass(12, 12) { Source = "Second part.", Target = "Second" } };
        // Making the second segment current turns the merge below into a backward one; the first
        // segment's Target and TargetPreviewStart of 3 must reach the result as TargetRTF and
        // TargetStart.
        two._sentenceCurr = 1;
        SegmentList merged = new SegmentList(two, null);
        merged.Merge(0, text.Length, false, text, false, 1, 2);
        Assert.Single(merged);
        Assert.Equal("Premier", merged[0].TargetRTF);
        Assert.Equal(3, merged[0].TargetStart);
    }

    [Fact]
    public void StringSetCancelEditUndoesEveryWrite()
    {
        StringSet row = new StringSet("Hello.", "Bonjour.");
        row.BeginEdit();
        row[0] = "Hi.";
        row[1] = "Salut.";
        // CancelEdit must restore both columns written since BeginEdit, not just the last write.
        row.CancelEdit();
        Assert.Equal(new[] { "Hello.", "Bonjour." }, new[] { row[0], row[1] });
    }

    [Fact]
    public void TranslationMemoryPairsAndTmxImport()
    {
        // The result is lowercased with the TM suffix gone and the halves swapped to "deen"; this
        // and the next line fit alphabetical order of the codes, since "fraeng" is flagged because
        // "eng" sorts before "fra".
        Assert.Equal("deen", TranslationMemory.PairNormalizer("ENDETM"));
        Assert.True(TranslationMemory.LanguagePairNeedsInvert("fraeng"));
        // TMInverter swaps the pair halves and source with target: enfr, cat, chat becomes fren,
        // chat.
        TMX inverted = TranslationMemory.TMInverter(new TMX { Pair = "enfr", Source = "cat", Target = "chat", SrcLocale = "en-US", TarLocale = "fr-FR" });
        Assert.Equal("fren", inverted.Pair);
        Assert.Equal("chat", inverted.Source);
        Assert.Equal("two words", TranslationMemory.GetXWords("two words here", 2, "english"));
        // GetXWords keeps the first three words; RemoveXWordsBegin drops "It is very", leaving the
        // second "very" and "cold".
        Assert.Equal("It is very", TranslationMemory.GetXWords("It is very very cold", 3, "english"));
        Assert.Equal("very cold", TranslationMemory.RemoveXWordsBegin("It is very very cold", 3, "english"));

        // sSeg holds the escaped form as it appears in TMX, and import must decode &amp; back to a
        // plain ampersand.
        TMXEntry entry = new TMXEntry { sLang = "en", sSeg = "Fish &amp; chips", project = "P1" };
        entry.tLang.Add("fr"); entry.tSeg.Add("Poisson"); entry.srclocale.Add("en-GB"); entry.tarlocale.Add("fr-FR");
        // The two-letter entry codes are matched against the requested "eng <-> fra" pair, giving
        // the pair "engfra", and the locale keeps only its region part, GB.
        List<TMX> tms = TranslationMemory.ImportFromTMXEntryList(new List<string> { "eng <-> fra" }, new List<TMXEntry> { entry }, "", "", "");
        Assert.Single(tms);
        Assert.Equal("engfra", tms[0].Pair);
        Assert.Equal("Fish & chips", tms[0].Source);
        Assert.Equal("GB", tms[0].SrcLocale);
        Assert.Equal("P1", tms[0].Project);
        // The same entry is dropped when the requested pair is eng and deu, so nothing is
        // imported.
        Assert.Empty(TranslationMemory.ImportFromTMXEntryList(new List<string> { "eng <-> deu" }, new List<TMXEntry> { entry }, "", "", ""));
    }

    [Fact]
    public void RtfAndRegexHelpers()
    {
        const string rtf = @"{\rtf1\ansi{\fonttbl{\f0\fcharset0 Arial;}}{\colortbl;\red255\green0\blue0;}\f0 Hi\par}";
        Assert.True(Rtf.DetectRTF(rtf));
        // GetRTFHeader returns the header with the fcharset control words removed.
        Assert.DoesNotContain("fcharset", Rtf.GetRTFHeader(rtf));
        // GetColorTableColors skips the empty default slot, so index 0 is the red entry.
        Assert.Equal(Color.FromArgb(255, 0, 0), Rtf.GetColorTableColors(rtf)[0]);
        // HightlightAll appends the colour to the table and marks text with \highlight2: slot 1 is
        // red and slot 2 the new yellow, which the list reports at index 1.
        string highlighted = Rtf.HightlightAll(@"{\rtf1\ansi{\colortbl;\red255\green0\blue0;}" + "\n" + @"\f0 Hi\par}", Color.Yellow);
        Assert.Contains(@"\highlight2", highlighted);
        Assert.Equal(Color.FromArgb(255, 255, 0), Rtf.GetColorTableColors(highlighted)[1]);
        Assert.True(FluencyRegEx.isMatchDate.IsMatch("2014-05-06"));
        Assert.False(FluencyRegEx.isMatchDate.IsMatch("May 6"));
        // contiguousSpaces matches a mixed run of spaces and tabs, so two spaces, a tab and a
        // space become one space.
        Assert.Equal("a b", FluencyRegEx.contiguousSpaces.Replace("a  \t b", " "));
    }

    [Fact]
    public void TbxElementsAndTermImportTypes()
    {
        termEntry entry = new termEntry { id = "t1" };
        langSet set = new langSet { lang = "fr" };
        set.tig.Add(new tig { term = "chat" });
        set.tig[0].termNote.Add(new termNote { type = "partOfSpeech", Value = "noun" });
        entry.langSet.Add(set);
        XmlSerializer serializer = new XmlSerializer(typeof(termEntry));
        StringWriter writer = new StringWriter();
        serializer.Serialize(writer, entry);
        // The lang property is written as the xml:lang attribute, and the nested termNote value
        // survives the round trip.
        Assert.Contains("xml:lang=\"fr\"", writer.ToString());
        termEntry back = (termEntry)serializer.Deserialize(new StringReader(writer.ToString()));
        Assert.Equal("noun", back.langSet[0].tig[0].termNote[0].Value);

        // The message is a fixed prefix followed by the detail passed in.
        Assert.StartsWith("Terminology import data is not in the correct format. line 3", new TermImportDataFormatException("line 3").Message);
        // Twelve string arguments: Source is expected empty even though "cat" is passed third, and
        // the tenth argument, "p", becomes Project.
        TermImportData data = new TermImportData("en", "fr", "cat", "", "chat", "", "", "n", "", "p", "c", "");
        Assert.Equal("", data.Source);
        Assert.Equal("p", data.Project);
    }

    [Fact]
    public void FlowPricesAndMarginsThroughDataLayer()
    {
        string db = Temp(".db");
        // The data layer reads its connection from application settings, so the test points that
        // setting at a new SQLite file and creates the three tables with the rows the price calls
        // need.
        Fluency.Properties.Settings.Default.FluencyFlowConnectionString = "Data Source=" + db;
        using (SQLiteConnection con = new SQLiteConnection("Data Source=" + db))
        {
            con.Open();
            // Rate row 7 gives 0.1 for 100% matches; CharPriceSettings gives 50 characters per
            // line and 1500 per page.
            new SQLiteCommand("CREATE TABLE TMRate (TmRateID INTEGER, TmRate100 NUMERIC, TmRepetitions NUMERIC, TmRate95 NUMERIC, TmRate85 NUMERIC, TmRate75 NUMERIC, TmRate50 NUMERIC);" +
                "INSERT INTO TMRate VALUES (7, 0.1, 0.2, 0.3, 0.5, 0.7, 0.9);" +
                "CREATE TABLE Currency (Code TEXT, Symbol TEXT); INSERT INTO Currency VALUES ('EUR', '€');" +
                "CREATE TABLE CharPriceSettings (Type TEXT, NumChars INTEGER); INSERT INTO CharPriceSettings VALUES ('Line', 50), ('Page', 1500);", con).ExecuteNonQuery();
        }
        // Of 100 words, 10 are 100% matches and 5 fall in Tm0; the other bands are zero, so only
        // those two feed the TM item.
        ELTENIAFiles file = new ELTENIAFiles { WordCount = 100, CharacterCount = 1000, Tm100 = 10, Repetitions = 0, Tm95 = 0, Tm85 = 0, Tm75 = 0, Tm50 = 0, Tm0 = 5 };
        // Line item: bid 2 and price 1.5 per line; TM item: bid 1 and price 0.5, scaled by the
        // rate row. On the price side, 1.5 × 20 = 30 and 0.5 × 0.1 × 10 + 0.5 × 5 = 3, so the
        // margin is 46 − 33 = 13.
        file.FileItems.Add(new ELTENIAFileItem { Unit = Unit.LINE, BidPrice = 2, Price = 1.5 });
        file.FileItems.Add(new ELTENIAFileItem { TmModifier = true, BidPrice = 1, Price = 0.5 });
        // TmRateID 7 selects the inserted rate row, and EUR the currency whose symbol prefixes the
        // text total.
        ELTENIAProject project = new ELTENIAProject { TmRateID = 7, Currency = "EUR" };
        project.Files.Add(file);

        Assert.Equal(20, Calculations.PriceCalculation_GetUnitCount(file.FileItems[0], file));   // 1000 chars / 50 per line
        // Line item: 2 * (int)LINE(3) * 20 = 120; TM item: 1 * 0.1 * 10 + 1 * 5 = 6
        Assert.Equal(126, Calculations.PriceCalculation_CalculateProjectTotal(project));
        double total = 0;
        string text;
        Calculations.PriceCalculation_CalculateFileTotalRefText(file, project, FluencyFlow.DAL.DALOps.TMRateGetForID(7)[0], out text, ref total);
        // The text total is the line bid 2 × 20 plus the TM item's 6, with the euro symbol read
        // from the Currency table.
        Assert.Equal("€46", text);
        // bid 40 + 6, price 30 + 3
        Assert.Equal(13m, Calculations.CalculateProjectMargin(project));
    }

    [Fact]
    public void WireObjectsRoundTrip()
    {
        // A 300-character password checks that a long field survives the wire format unchanged.
        QuerySecurity security = new QuerySecurity { Login = "user", Password = new string('p', 300) };
        TransferObject.TransferObject request = new TransferObject.TransferObject { RequestType = QueryType.TEST_AUTHORIZE, Security = security, Query = "q" };
        request.TermList = new List<Term> { new Term { tErm = "cat", Gloss = "chat", SrcLang = "en", TarLang = "fr" } };
        string wire = TransferObject.TransferObject.SerializeTObj(request);
        // The serialized form carries no Query element, while RequestType, Security and TermList
        // come back.
        Assert.DoesNotContain("<Query>", wire);
        TransferObject.TransferObject back = TransferObject.TransferObject.DeserializeTObj(wire);
        Assert.Equal(QueryType.TEST_AUTHORIZE, back.RequestType);
        Assert.Equal(new string('p', 300), back.Security.Password);
        Assert.Equal("user", back.Security.Login);
        Assert.Equal("chat", back.TermList[0].Gloss);
        // Term XML writes the tErm field under the element name TErm.
        Assert.Contains("<TErm>cat</TErm>", new Term().ConvertTermtoXML(back.TermList));
        List<Term> parsed = new Term().ConvertXMLtoTermList(new Term().ConvertTermtoXML(new List<Term> { new Term { GlobalID = 7, tErm = "cat", Gloss = "chat", SrcLang = "en", TarLang = "fr" } }));
        Assert.Single(parsed);
        Assert.Equal(7, parsed[0].GlobalID);
        Assert.Equal("cat", parsed[0].tErm);
        Assert.Equal("chat", parsed[0].Gloss);
        // Ampersands and angle brackets must be escaped on output, so the XML loads as
        // well-formed, and decoded again on input.
        string termXml = new Term().ConvertTermtoXML(new List<Term> { new Term { tErm = "R&D <beta>", Definition = "Research & development", Project = "A&B" } });
        new System.Xml.XmlDocument().LoadXml(termXml);                        // well-formed
        Term read = new Term().ConvertXMLtoTermList(termXml)[0];
        Assert.Equal("R&D <beta>", read.tErm);
        Assert.Equal("Research & development", read.Definition);
        Assert.Equal("A&B", read.Project);
        // SERVER_ERROR is the enum's zero value, so an unset ResponseCode reads as a server error.
        Assert.Equal(ResponseCode.SERVER_ERROR, default(ResponseCode));

        BridgeRequest bridge = new BridgeRequest { Request = BridgeRequest.RequestType.UPDATE_REQUEST, HardwareID = "hw", Architecture = Fluency.Products.ProductIdE.Product11 };
        // Strint pairs a number with a word: 42 comes back as Length and "patch.exe" as Word.
        bridge.UpdateResult.PatchFiles.Add(new Strint(42, "patch.exe"));
        bridge.UpdateResult.Notes = "notes";
        string xml = Utilities.Serialize(bridge);
        BridgeRequest bridgeBack = Utilities.Deserialize<BridgeRequest>(xml);
        Assert.Equal(BridgeRequest.RequestType.UPDATE_REQUEST, bridgeBack.Request);
        Assert.Equal(Fluency.Products.ProductIdE.Product11, bridgeBack.Architecture);
        Assert.Equal("patch.exe", bridgeBack.UpdateResult.PatchFiles[0].Word);
        // DeserializeUpdate reads an UpdateResult serialized on its own, outside a BridgeRequest.
        Assert.Equal(42, new ProductUpdates().DeserializeUpdate(Utilities.Serialize(bridge.UpdateResult)).PatchFiles[0].Length);
    }

    [Fact]
    public void LanguageWordAndTextHelpers()
    {
        // Full pairs with spaced arrows map to capitalised two-letter codes and back.
        Assert.Equal("FrEn", LanguageConversion.GetAbbreviatedFromFullPair("French -> English"));
        Assert.Equal("French -> English", LanguageConversion.GetFullPair("FrEn"));
        Assert.Equal("NoEn", LanguageConversion.GetIntegratedFromAbbreviated("NbEn"));
        Assert.Equal("cucu", LanguageConversion.GetIntegratedFromAbbreviated("FrDe"));
        Assert.Equal("japanese", LanguageConversion.GetLanguageFromLocale("ja-JP"));
        Assert.Equal("canada", LanguageConversion.GetCountryFromLocale("fr-CA"));
        // The code de is mapped to a country name and that name to the EUR currency.
        Assert.Equal(Fluency.net.webservicex.www.Currency.EUR, LanguageConversion.GetCurrencyCodeFromCountryName(LanguageConversion.GetCountryFromCode("de")));
        Assert.Equal(System.Windows.Forms.RightToLeft.Yes, LanguageConversion.DetectRightToLeft("hebrew"));
        Assert.Equal("fra", LanguageResource.GetLongCodeFromShortCode("fr"));
        // With "english", runs of whitespace split words, so the double space adds none; for "ja",
        // the expected 4 equals the number of non-space characters.
        Assert.Equal(3, Words.WordCountSpecific("english", "one  two three"));
        Assert.Equal(4, Words.WordCountSpecific("ja", "日本 語だ"));

        // TIN trims, then keeps the first two characters: "  abc " becomes "ab".
        Assert.Equal("ab", Utilities.TIN("  abc ", 2));
        // AppDoubler doubles each single quote, as SQL string literals need.
        Assert.Equal("it''s", Utilities.AppDoubler("it's"));
        // Split leaves " b" with a leading space, and SQLWrapList trims each item before quoting
        // it.
        Assert.Equal("'a', 'b'", string.Join(", ", Utilities.SQLWrapList("a, b".Split(','))));
        Assert.Equal("é'", Utilities.ConvertHexToChars(@"\u00e9&#39;"));
        // The control character U+0001 is not allowed in XML 1.0 and is removed.
        Assert.Equal("ab", XMLUtilities.SanitizeXmlString("a\u0001b"));
        // The first range stops before 5: a range at 4 overlaps it, one at 5 only touches it.
        Assert.True(Utilities.DoRangesOverlap(0, 5, 4, 4));
        Assert.False(Utilities.DoRangesOverlap(0, 5, 5, 5));
    }
}
