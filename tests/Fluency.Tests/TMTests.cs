/*
 * Tests the translation memory: tag codes turned into RTF, saving units into the SQLite TM
 * database and finding them again, import merging, .sync and TMX import and export, the repair
 * wizard, match lookup and ManageTM editing. Each test builds a Form1 without running its
 * constructor, points _tmDBLocation at a new temporary database file, fills it through
 * InsertIntoLiteTMDB and reads it back with GetTMConLite and GetTMQuery. Units of English-first
 * pairs are stored with English in the target column, so the queries' source column holds the
 * other language. Private handlers and fields are reached through reflection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml;
using Fluency;
using Xunit;

public class TMTests
{
    [Fact]
    public void ReplaceCodesGivesRtfWithoutTagCodes()
    {
        using (RichTextBox rtb = new RichTextBox())
        {
            // ReplaceCodes turns the #n# and $n$ tag codes into RTF; loading that into a
            // RichTextBox gives back the plain text, and the braces of {file}, which RTF treats as
            // group delimiters, must come through as literal text.
            rtb.Rtf = TMFormat.ReplaceCodes("Open #1#{file}$2$ now", "");
            Assert.Equal("Open {file} now", rtb.Text);
        }
    }

    [Fact]
    public void SavedUnitsAreMergedAndFoundAgain()
    {
        // A Guid in the file name gives each test its own database.
        string db = Path.Combine(Path.GetTempPath(), "tmtest-" + Guid.NewGuid() + ".db");
        Form1 form = (Form1)FormatterServices.GetUninitializedObject(typeof(Form1));
        GC.SuppressFinalize(form); // its Dispose needs the constructor
        form._tmDBLocation = db;
        // Both units share one source, so with CheckExisting and MergeDuplicate the second is
        // merged into the first rather than added, and the stored translation becomes the later
        // target.
        SaveTUItems items = new SaveTUItems { CheckExisting = true, MergeDuplicate = true, RunUnlocked = false, TmList = new List<TMX>() };
        foreach (string target in new[] { "Le chat", "Le chat noir" })
            items.TmList.Add(new TMX { Pair = "enfr", Source = "The black cat", Target = target, SrcLocale = "en-us", TarLocale = "fr-fr", CreationDate = DateTime.Now });
        // With no worker and no event args the insert runs on this thread and has nowhere to put a
        // result message.
        form.InsertIntoLiteTMDB(null, null, items);

        SQLiteConnection con = form.GetTMConLite();
        con.Open();
        SQLiteDataReader dr = new SQLiteCommand(form.GetTMQuery(false, "enfr", "The black cat", 0, 1, new Document()), con).ExecuteReader();
        Assert.True(dr.Read());
        Assert.Equal("Le chat noir", dr["source"].ToString()); // English-first pairs are stored English last
        Assert.False(dr.Read());
        con.Close();
    }

    [Fact]
    public void ImportMergeFindsUnitsByTheirSource()
    {
        Form1 form = (Form1)FormatterServices.GetUninitializedObject(typeof(Form1));
        GC.SuppressFinalize(form); // its Dispose needs the constructor
        form._tmDBLocation = Path.Combine(Path.GetTempPath(), "tmtest-" + Guid.NewGuid() + ".db");
        string[] sources = { "One cat", "Two cats", "Three cats" };
        Func<string[], List<TMX>> units = targets => new List<TMX>(Array.ConvertAll(new[] { 0, 1, 2 }, i =>
            new TMX { Pair = "enfr", Source = sources[i], Target = targets[i], SrcLocale = "en-us", TarLocale = "fr-fr", Project = "tm1" }));
        // Seeds the database with three units of project tm1 without checking for existing ones.
        form.InsertIntoLiteTMDB(null, null, new SaveTUItems { TmList = units(new[] { "Un chat", "Deux chats", "Trois chats" }) });

        // The import changes the first translation, leaves the second with no project but its own
        // change date, and repeats the third unchanged.
        List<TMX> import = units(new[] { "Un seul chat", "Deux chats", "Trois chats" });
        import[1].Project = "";
        import[1].ChangeDate = new DateTime(2020, 5, 1);
        using (ImpExpTMs impExp = new ImpExpTMs { _mainForm = form })
            Assert.True(impExp.CheckCeTMExists(import));
        DoWorkEventArgs e = new DoWorkEventArgs(null);
        form.InsertIntoLiteTMDB(null, e, new SaveTUItems { TmList = import, CheckExisting = true, MergeDuplicate = true });
        // e.Result holds the message and its caption joined by '|'; every imported source already
        // exists, so all three count as updated, the unchanged third included.
        Assert.Equal("0 translation units were added and 3 were updated.|Translation Memory", e.Result);

        SQLiteConnection con = form.GetTMConLite();
        con.Open();
        SQLiteDataReader dr = new SQLiteCommand(form.GetTMQuery(false, "enfr", "Two cats", 0, 1, new Document()), con).ExecuteReader();
        Assert.True(dr.Read());
        Assert.Equal("tm1", dr["project"].ToString()); // a merge keeps what the new unit leaves empty
        Assert.Equal("2020-05-01 00:00:00", dr["ChangeDate"].ToString()); // and takes the unit's own change date
        con.Close();
    }

    [Fact]
    public void RepairRemovesExtraTagsFromTheTranslation()
    {
        Form1 form = (Form1)FormatterServices.GetUninitializedObject(typeof(Form1));
        ManageTM manage = (ManageTM)FormatterServices.GetUninitializedObject(typeof(ManageTM));
        GC.SuppressFinalize(form); // their Dispose needs the constructor
        GC.SuppressFinalize(manage);
        // Each case gives the two languages and the stored source and target, and the French text
        // carries a #2# the other side lacks. For English -> French the French sits in the source
        // column, for German -> French in target, so the repair must strip the extra tag from
        // whichever column holds the translation and leave the other text as it was.
        foreach (string[] pair in new[] { new[] { "English", "French", "Le #1#chat#2#", "The #1#cat" }, new[] { "German", "French", "Die #1#Katze", "Le #1#chat#2#" } })
        {
            System.Data.DataTable tms = new System.Data.DataTable();
            tms.Columns.Add("source");
            tms.Columns.Add("target");
            tms.Rows.Add(pair[2], pair[3]); // English-first pairs are stored with English in target
            // A BindingContext lets the grid bind its DataSource while it sits on no shown form.
            manage.DGVTMs = new DataGridView { BindingContext = new BindingContext(), DataSource = tms };
            using (TMRepairWizard wizard = new TMRepairWizard(false, false, true, pair[0], pair[1], form, manage))
            {
                // The wizard is shown so its button is visible; PerformClick does nothing on a
                // button that cannot be selected.
                wizard.Show();
                foreach (Control control in wizard.Controls)
                    if (control.Text == "Repair Checked") ((Button)control).PerformClick();
            }
            Assert.True(manage._applyRepairChanges);
            Assert.Equal(pair[0] == "English" ? "Le #1#chat" : "Die #1#Katze", tms.Rows[0]["source"]);
            Assert.Equal(pair[0] == "English" ? "The #1#cat" : "Le #1#chat", tms.Rows[0]["target"]);
        }
    }

    [Fact]
    public void PhraseMatchesShowUntickedAndPrePopulationOffFillsNothing()
    {
        Form1 form = (Form1)FormatterServices.GetUninitializedObject(typeof(Form1));
        GC.SuppressFinalize(form); // its Dispose needs the constructor
        form._tmDBLocation = Path.Combine(Path.GetTempPath(), "tmtest-" + Guid.NewGuid() + ".db");
        form._Documents = new DocumentList();
        string[] sources = { "Please water the plants in the garden every evening.", "Turn off the lights before leaving.", "The garden door is painted blue." };
        form.InsertIntoLiteTMDB(null, null, new SaveTUItems { TmList = new List<TMX>(Array.ConvertAll(sources, s =>
            new TMX { Pair = "enfr", Source = s, Target = "fr " + s, SrcLocale = "en-us", TarLocale = "fr-fr" })) });
        MethodInfo quick = typeof(Form1).GetMethod("findTMbackgroundWorker_DoWork", BindingFlags.Instance | BindingFlags.NonPublic);
        // Runs the private handler on this thread with an enfr query limited to five results and
        // returns the best hit's percent, or 0 when nothing matches.
        Func<string, int> phrase = text =>
        {
            DoWorkEventArgs e = new DoWorkEventArgs(new TransferObject.TMQuery { Dict = "enfr", SourceText = text, ResultLimit = 5 });
            quick.Invoke(form, new object[] { new BackgroundWorker(), e });
            List<TMSearchItem> items = ((TMSearchResults)e.Result).tmItems;
            return items.Count == 0 ? 0 : items[0].percent;
        };
        // A shorter sentence sharing most words scores 66, and one differing only in its final
        // punctuation scores 99.
        Assert.Equal(66, phrase("Water the plants in the garden."));
        Assert.Equal(99, phrase("Turn off the lights before leaving!"));
        Assert.Equal(0, phrase("The garden door is painted green.")); // any-words matches only with Use Fuzzy Matching

        Document doc = new Document { LanguagePair = "enfr", SrcLocale = "en-us" };
        // The offsets and lengths, 0 and 35, then 36 and 33, match each source's place in the text
        // with one space between segments.
        doc.Segments.Add(new SentenceClass(0, 35) { Source = "Turn off the lights before leaving!", Target = "" });
        doc.Segments.Add(new SentenceClass(36, 33) { Source = "The garden door is painted green.", Target = "" });
        MethodInfo scan = typeof(Form1).GetMethod("ScanForTMs", BindingFlags.Instance | BindingFlags.NonPublic);
        scan.Invoke(form, new object[] { 0, doc, false, false, false }); // opening a document with pre-population Off
        Assert.Equal(new[] { "", "" }, new[] { doc.Segments[0].Target, doc.Segments[1].Target });
        // At a threshold of 90 the 99% match fills the first segment and records its percent.
        scan.Invoke(form, new object[] { 90, doc, false, false, false });
        Assert.Equal(99, doc.Segments[0].tmMatchPercent);
        Assert.Equal("", doc.Segments[1].Target); // 83% stays below 90%
    }

    // A .sync import (rows in their table's orientation, English last) keeps English units that share a translation and updates a unit whose translation changed;
    // German units sharing a French translation stay apart too (a table without English is looked up by its source); a Thai table keeps its name.
    [Fact]
    public void SyncImportKeepsUnitsThatShareATranslation()
    {
        Form1 form = (Form1)FormatterServices.GetUninitializedObject(typeof(Form1));
        SyncWizard sync = (SyncWizard)FormatterServices.GetUninitializedObject(typeof(SyncWizard));
        GC.SuppressFinalize(form); // their Dispose needs the constructor
        GC.SuppressFinalize(sync);
        form._tmDBLocation = Path.Combine(Path.GetTempPath(), "tmtest-" + Guid.NewGuid() + ".db");
        BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
        // The wizard is uninitialized too, so its form and the TM-checked flag are set through its
        // private fields.
        typeof(SyncWizard).GetField("_mainForm", flags).SetValue(sync, form);
        typeof(SyncWizard).GetField("_tmChecked", flags).SetValue(sync, true);
        // One tab-separated .sync row: a leading 1, the French text, the English text, the two
        // locales and further fields kept the same for every row.
        Func<string, string, string> row = (fr, en) => string.Join("\t", "1", fr, en, "", "fr-fr", "en-us", "", "", "", "10000", "", "2026-01-01", "", "", "");
        Action<string, string[]> import = (table, rows) =>
        {
            string file = Path.Combine(Path.GetTempPath(), "sync-" + Guid.NewGuid() + ".sync");
            typeof(SyncWizard).GetField("_filename", flags).SetValue(sync, file);
            // A .sync file is written as True, the table name, its rows and finally the row count.
            File.WriteAllLines(file, new[] { "True", table }.Concat(rows).Concat(new[] { rows.Length.ToString() }));
            // ImportData runs on this thread; the worker allows progress reports, since
            // ReportProgress throws when WorkerReportsProgress is false.
            typeof(SyncWizard).GetMethod("ImportData", flags).Invoke(sync, new object[] { new BackgroundWorker { WorkerReportsProgress = true }, new DoWorkEventArgs(null) });
        };
        import("frenTM", new[] { row("La voiture est rouge.", "The car is red."), row("La voiture est rouge.", "The automobile is red.") });
        // accepting an unchanged match while translating French -> English saves that unit, not the other one sharing its French
        form.InsertIntoLiteTMDB(null, null, new SaveTUItems { CheckExisting = true, MergeDuplicate = true, TmList = new List<TMX> { new TMX { Pair = "fren", Source = "La voiture est rouge.", Target = "The car is red." } } });
        import("frenTM", new[] { row("L'automobile est rouge.", "The automobile is red.") });
        import("defrTM", new[] { row("Das Auto ist rot.", "La voiture est rouge."), row("Der Wagen ist rot.", "La voiture est rouge.") });
        import("thaienTM", new[] { row("สวัสดีตอนเช้า", "Good morning.") }); // English -> Thai units are stored Thai first and found there again

        SQLiteConnection con = form.GetTMConLite();
        con.Open();
        // frenTM must hold two rows: the two English units that shared a French text stay apart,
        // and the last frenTM import replaces the automobile unit's French; ordering by target
        // puts the automobile row first.
        SQLiteDataReader dr = new SQLiteCommand("SELECT source, target FROM frenTM ORDER BY target", con).ExecuteReader();
        Assert.True(dr.Read());
        Assert.Equal("L'automobile est rouge.|The automobile is red.", dr["source"] + "|" + dr["target"]);
        Assert.True(dr.Read());
        Assert.Equal("La voiture est rouge.|The car is red.", dr["source"] + "|" + dr["target"]);
        Assert.False(dr.Read());
        // The two German units with the same French are both kept.
        Assert.Equal(2L, new SQLiteCommand("SELECT count(*) FROM defrTM", con).ExecuteScalar());
        // An enth lookup reaches the units imported into thaienTM, with the Thai text in the
        // source column.
        dr = new SQLiteCommand(form.GetTMQuery(false, "enth", "Good morning.", 0, 1, new Document()), con).ExecuteReader();
        Assert.True(dr.Read());
        Assert.Equal("สวัสดีตอนเช้า", dr["source"].ToString());
        con.Close();
    }

    [Fact]
    public void TmxExportKeepsSegmentTextAndTwoTargetTmxImportsBothPairs()
    {
        Form1 form = (Form1)FormatterServices.GetUninitializedObject(typeof(Form1));
        GC.SuppressFinalize(form); // its Dispose needs the constructor
        form._tmDBLocation = Path.Combine(Path.GetTempPath(), "tmtest-" + Guid.NewGuid() + ".db");
        string file = Path.Combine(Path.GetTempPath(), "tmtest-" + Guid.NewGuid() + ".tmx");
        // One unit with an English source and French and German targets; the < checks that
        // WriteTMX escapes text so the file parses and reads back unchanged.
        TMXEntry tu = new TMXEntry { sLang = "en", sSeg = "If a < b", creationDate = DateTime.Now, changeDate = DateTime.Now };
        tu.srclocale.Add("en-US");
        tu.tLang.AddRange(new[] { "fr", "de" });
        tu.tarlocale.AddRange(new[] { "fr-FR", "de-DE" });
        tu.tSeg.AddRange(new[] { "Si a < b", "Wenn a < b" });
        using (ImpExpTMs impExp = new ImpExpTMs { _mainForm = form })
        {
            Assert.True(impExp.WriteTMX(new List<TMXEntry> { tu }, file));
            XmlDocument tmx = new XmlDocument { XmlResolver = null };
            tmx.Load(file);
            // In document order the first seg is the source and the second the first target.
            XmlNodeList segs = tmx.SelectNodes("//seg");
            Assert.Equal("If a < b|Si a < b", segs[0].InnerText + "|" + segs[1].InnerText);

            // a unit with two target languages goes into both pairs
            typeof(ImpExpTMs).GetField("_enterpriseSettings", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(impExp, FormatterServices.GetUninitializedObject(typeof(Enterprise)));
            // The current context is kept and restored straight after the import, so only the
            // worker started inside runs its completion without it.
            System.Threading.SynchronizationContext ui = System.Threading.SynchronizationContext.Current;
            System.Threading.SynchronizationContext.SetSynchronizationContext(null); // the save worker then ends on a pool thread
            impExp.ImportFromTMXEntryList(new List<TMXEntry> { tu });
            System.Threading.SynchronizationContext.SetSynchronizationContext(ui);
            // Waits up to 500 × 20 ms, ten seconds, for the save worker before the database is
            // read.
            for (int i = 0; i < 500 && impExp._saveTMsBackgroundWorker.IsBusy; i++)
                System.Threading.Thread.Sleep(20);
        }
        SQLiteConnection con = form.GetTMConLite();
        con.Open();
        // Each target language must have landed in its own English-first pair.
        foreach (string[] pair in new[] { new[] { "enfr", "Si a < b" }, new[] { "ende", "Wenn a < b" } })
        {
            SQLiteDataReader dr = new SQLiteCommand(form.GetTMQuery(false, pair[0], "If a < b", 0, 1, new Document()), con).ExecuteReader();
            Assert.True(dr.Read(), pair[0]);
            Assert.Equal(pair[1], dr["source"].ToString()); // English-first pairs are stored English last
            dr.Close();
        }
        con.Close();
    }

    // Clear All then Save empties the pair's table; edits made after that save are saved as edits and wipe nothing.
    [Fact]
    public void ManageTMSavesEditsMadeAfterAClearAllWasSaved()
    {
        Form1 form = (Form1)FormatterServices.GetUninitializedObject(typeof(Form1));
        GC.SuppressFinalize(form); // its Dispose needs the constructor
        form._tmDBLocation = Path.Combine(Path.GetTempPath(), "tmtest-" + Guid.NewGuid() + ".db");
        // Adds one enfr unit straight to the database, outside ManageTM.
        Action<string, string> add = (source, target) => form.InsertIntoLiteTMDB(null, null, new SaveTUItems { TmList = new List<TMX> {
            new TMX { Pair = "enfr", Source = source, Target = target, SrcLocale = "en-us", TarLocale = "fr-fr" } } });
        add("One cat", "Un chat");
        BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
        using (ManageTM manage = new ManageTM(form, "English -> French", (Enterprise)FormatterServices.GetUninitializedObject(typeof(Enterprise)), null))
        {
            // SaveTMChanges takes a single bool; the other names are click handlers taking sender
            // and event args.
            Action<string> call = name => typeof(ManageTM).GetMethod(name, flags).Invoke(manage, name == "SaveTMChanges" ? new object[] { false } : new object[] { manage, EventArgs.Empty });
            // Go loads the English -> French units into the grid; Clear All and Save then empty
            // the table.
            call("btnGo_Click");
            call("btnClearAll_Click");
            call("SaveTMChanges");
            // The new unit is added after the clear was saved, and Go reloads the grid so it holds
            // only that unit.
            add("Two cats", "Deux chats");
            call("btnGo_Click");
            System.Data.DataTable tms = (System.Data.DataTable)((BindingSource)manage.DGVTMs.DataSource).DataSource;
            // The pair starts with English, so target holds the English text.
            tms.Rows[0]["target"] = "Two black cats";
            call("SaveTMChanges");
            SQLiteConnection con = form.GetTMConLite();
            con.Open();
            // _currLang holds the name of the table being edited.
            SQLiteDataReader dr = new SQLiteCommand("SELECT source, target FROM " + typeof(ManageTM).GetField("_currLang", flags).GetValue(manage), con).ExecuteReader();
            Assert.True(dr.Read());
            Assert.Equal("Deux chats|Two black cats", dr["source"] + "|" + dr["target"]);
            Assert.False(dr.Read());
            con.Close();
        }
    }
}
