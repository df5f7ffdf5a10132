/*
 * Tests terminology features: TBX export from a table, replacement of tracked terms when the
 * source is copied to the target, the Manage Terminology save when the database refuses a write,
 * Korean glossing by dictionary prefix, and the field flags of ResourceList. Form1 is made without
 * its constructor and is given, directly or through reflection, only the fields each method reads.
 * Tests that write to the term database work on a copy of DB/FluencyTerm.sdf from the test folder,
 * so that file stays unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Fluency;
using Xunit;

public class TermTests
{
    [Fact]
    public void ExportTBX_puts_term_and_gloss_in_their_language_sets()
    {
        DataTable terms = new DataTable();
        // The column names are in lower case except PoS, and the second row below has an empty
        // term.
        foreach (string column in new[] { "term", "gloss", "definition", "PoS" })
            terms.Columns.Add(column);
        terms.Rows.Add("house", "maison", "maison", "noun");
        terms.Rows.Add("", "skipped", "", "");
        // saved counts the entries written: the row with an empty term is skipped, which leaves 1.
        string tbx = Utilities.ExportTBX(new BackgroundWorker(), terms, "English", "French", "Fluency", out int saved);
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(tbx);
        Assert.Equal(1, saved);
        // The first langSet carries the English term with its part of speech as a termNote, and
        // the second carries the gloss as the French term.
        XmlNodeList sets = doc.SelectNodes("//termEntry/langSet");
        Assert.Equal("en", sets[0].Attributes["xml:lang"].Value);
        Assert.Equal("house", sets[0].SelectSingleNode("tig/term").InnerText);
        Assert.Equal("noun", sets[0].SelectSingleNode("tig/termNote[@type='partOfSpeech']").InnerText);
        Assert.Equal("maison", sets[1].SelectSingleNode("tig/term").InnerText);
    }

    [Fact]
    public void CopySource_replaces_each_tracked_term_by_its_gloss()
    {
        Form1 form = (Form1)FormatterServices.GetUninitializedObject(typeof(Form1));
        System.GC.SuppressFinalize(form); // its Dispose needs the constructor
        // Only the target editor and an empty terminology table with Term and Gloss columns are
        // set.
        form.WrtbSCTarget = new WSTRichTextBoxSpellCheck();
        form._terminologyTable = new DataTable();
        form._terminologyTable.Columns.Add("Term");
        form._terminologyTable.Columns.Add("Gloss");
        Document doc = new Document { SrcLocale = "en-US", TarLocale = "fr-FR" };
        doc.Segments.Add(new SentenceClass(0, 26) { Source = "The user opens the window." });
        // Tracked terms and their translations are matched by index: user with utilisateur and
        // window with fenetre.
        doc.TrackTerms.AddRange(new[] { "user", "window" });
        doc.TrackTrans.AddRange(new[] { "utilisateur", "fenetre" });
        form._Documents = new DocumentList { doc };
        typeof(Form1).GetMethod("CopySourceAndReplaceTerms", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
        // Each tracked term in the copied source is replaced, and the final full stop is kept.
        Assert.Equal("The utilisateur opens the fenetre.", form.WrtbSCTarget.Text);
    }

    // Manage Terminology > Save while another program holds the terminology database (or, with a TM & Term server, while the
    // server can't be reached): the edit is not written, so it stays pending and the save says it failed.
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void SaveChanges_keeps_an_edit_the_database_did_not_take(bool server)
    {
        string db = Path.Combine(Path.GetTempPath(), "term-" + Path.GetRandomFileName() + ".sdf");
        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DB", "FluencyTerm.sdf"), db);
        Form1 form = (Form1)FormatterServices.GetUninitializedObject(typeof(Form1));
        GC.SuppressFinalize(form); // its Dispose needs the constructor
        form._termDBLocation = db;
        // This connection stands for the other program. It adds a row and fills the table that
        // ManageTerm will edit, then opens a transaction and updates every row without committing.
        // The rows stay locked until the connection is disposed after the UI thread ends.
        SqlCeConnection other = form.GetTermConCE();
        other.Open();
        new SqlCeCommand("insert into EnFr (Term, Gloss, UserName) values ('house', 'maison', '10000')", other).ExecuteNonQuery();
        DataTable table = new DataTable();
        new SqlCeDataAdapter(new SqlCeCommand("select * from EnFr", other)).Fill(table);
        other.BeginTransaction();
        new SqlCeCommand("update EnFr set Notes = 'busy'", other).ExecuteNonQuery();
        List<string> shown = new List<string>();
        int pending = -1;
        EventHandler idle = (s, e) =>
        {
            var dialog = Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.Modal && !f.InvokeRequired);
            // Each modal dialog is recorded by its title and closed, so the save's message box
            // doesn't block the thread.
            if (dialog != null) { shown.Add(dialog.Text); dialog.Close(); }
        };
        Thread ui = new Thread(() =>
        {
            Application.Idle += idle;
            Enterprise settings = new Enterprise { _tmAndTermServer = server, ServiceURL = "http://127.0.0.1", Port = 1 };
            ManageTerm manage = new ManageTerm(form, "English -> French", settings, table, new FluencyServer(settings, true));
            // The changed gloss is the pending edit that the save tries to write.
            table.Rows[0]["Gloss"] = "demeure";
            typeof(ManageTerm).GetMethod("saveChangesToolStripMenuItem_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(manage, new object[] { null, EventArgs.Empty });
            // _changedRows is read after the save, and one entry means the edit is still pending.
            pending = ((List<DataRow>)typeof(ManageTerm).GetField("_changedRows", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manage)).Count;
            manage.Dispose();
            Application.Idle -= idle;
        });
        ui.SetApartmentState(ApartmentState.STA);
        ui.Start();
        Assert.True(ui.Join(TimeSpan.FromMinutes(2)));
        other.Dispose();
        // Exactly one dialog is expected, titled Save Failed.
        Assert.Equal(new[] { "Save Failed" }, shown);
        Assert.Equal(1, pending);
    }

    [Fact]
    public void KoreanWord_is_glossed_by_its_longest_dictionary_prefix()
    {
        string db = Path.GetTempFileName();
        File.Copy(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "DB", "FluencyTerm.sdf"), db, true);
        using (SqlCeConnection con = new SqlCeConnection("Data Source=" + db))
        {
            con.Open();
            new SqlCeCommand("INSERT INTO KoEn (Term, Gloss, Definition) VALUES ('사과', 'apple', 'a round fruit')", con).ExecuteNonQuery();
        }
        Form1 form = (Form1)FormatterServices.GetUninitializedObject(typeof(Form1));
        System.GC.SuppressFinalize(form); // its Dispose needs the constructor
        form._termDBLocation = db;
        // nonAlpha is null without the constructor, so a pattern is set by hand for KoEnTran.
        typeof(Form1).GetField("nonAlpha", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, new System.Text.RegularExpressions.Regex("[^A-Za-z0-9\\u002D]"));
        Document doc = new Document();
        doc.Segments.Add(new SentenceClass(0, 3) { Source = "사과를" });
        form._Documents = new DocumentList { doc };
        typeof(Form1).GetMethod("KoEnTran", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
        // 사과 is the longest prefix of the word found in KoEn and is glossed as apple; the rest of
        // the word, 를, follows unglossed after a space.
        Assert.Equal("apple 를", doc.Segments[0].Gloss);
    }

    [Fact]
    public void ResourceList_shows_only_the_fields_its_entries_fill()
    {
        ResourceList list = new ResourceList();
        list.Add(new ResourceItem { Term = "house", Gloss = "maison", Definition = "maison", Domain = "building" });
        list.Add(new ResourceItem { Term = "book", Gloss = "كتاب" });
        // DomainUsed holds because one entry has a domain. DefinitionUsed is expected false even
        // though the first entry's definition equals its gloss, and ClientUsed is false with no
        // client set. RightToLeft is expected true from the second entry's gloss, which is in
        // Arabic script.
        Assert.True(list.DomainUsed);
        Assert.False(list.DefinitionUsed);
        Assert.False(list.ClientUsed);
        Assert.True(list.RightToLeft);
    }
}
