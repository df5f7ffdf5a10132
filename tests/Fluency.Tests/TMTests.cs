using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.IO;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Fluency;
using Xunit;

public class TMTests
{
    [Fact]
    public void ReplaceCodesGivesRtfWithoutTagCodes()
    {
        using (RichTextBox rtb = new RichTextBox())
        {
            rtb.Rtf = TMFormat.ReplaceCodes("Open #1#{file}$2$ now", "");
            Assert.Equal("Open {file} now", rtb.Text);
        }
    }

    [Fact]
    public void SavedUnitsAreMergedAndFoundAgain()
    {
        string db = Path.Combine(Path.GetTempPath(), "tmtest-" + Guid.NewGuid() + ".db");
        Form1 form = (Form1)FormatterServices.GetUninitializedObject(typeof(Form1));
        GC.SuppressFinalize(form); // its Dispose needs the constructor
        form._tmDBLocation = db;
        SaveTUItems items = new SaveTUItems { CheckExisting = true, MergeDuplicate = true, RunUnlocked = false, TmList = new List<TMX>() };
        foreach (string target in new[] { "Le chat", "Le chat noir" })
            items.TmList.Add(new TMX { Pair = "enfr", Source = "The black cat", Target = target, SrcLocale = "en-us", TarLocale = "fr-fr", CreationDate = DateTime.Now });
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
        form.InsertIntoLiteTMDB(null, null, new SaveTUItems { TmList = units(new[] { "Un chat", "Deux chats", "Trois chats" }) });

        List<TMX> import = units(new[] { "Un seul chat", "Deux chats", "Trois chats" });
        import[1].Project = "";
        using (ImpExpTMs impExp = new ImpExpTMs { _mainForm = form })
            Assert.True(impExp.CheckCeTMExists(import));
        DoWorkEventArgs e = new DoWorkEventArgs(null);
        form.InsertIntoLiteTMDB(null, e, new SaveTUItems { TmList = import, CheckExisting = true, MergeDuplicate = true });
        Assert.Equal("0 translation units were added and 3 were updated.|Translation Memory", e.Result);

        SQLiteConnection con = form.GetTMConLite();
        con.Open();
        SQLiteDataReader dr = new SQLiteCommand(form.GetTMQuery(false, "enfr", "Two cats", 0, 1, new Document()), con).ExecuteReader();
        Assert.True(dr.Read());
        Assert.Equal("tm1", dr["project"].ToString()); // a merge keeps what the new unit leaves empty
        con.Close();
    }

    [Fact]
    public void RepairRemovesExtraTagsFromTheTranslation()
    {
        Form1 form = (Form1)FormatterServices.GetUninitializedObject(typeof(Form1));
        ManageTM manage = (ManageTM)FormatterServices.GetUninitializedObject(typeof(ManageTM));
        GC.SuppressFinalize(form); // their Dispose needs the constructor
        GC.SuppressFinalize(manage);
        foreach (string[] pair in new[] { new[] { "English", "French", "Le #1#chat#2#", "The #1#cat" }, new[] { "German", "French", "Die #1#Katze", "Le #1#chat#2#" } })
        {
            System.Data.DataTable tms = new System.Data.DataTable();
            tms.Columns.Add("source");
            tms.Columns.Add("target");
            tms.Rows.Add(pair[2], pair[3]); // English-first pairs are stored with English in target
            manage.DGVTMs = new DataGridView { BindingContext = new BindingContext(), DataSource = tms };
            using (TMRepairWizard wizard = new TMRepairWizard(false, false, true, pair[0], pair[1], form, manage))
            {
                wizard.Show();
                foreach (Control control in wizard.Controls)
                    if (control.Text == "Repair Checked") ((Button)control).PerformClick();
            }
            Assert.True(manage._applyRepairChanges);
            Assert.Equal(pair[0] == "English" ? "Le #1#chat" : "Die #1#Katze", tms.Rows[0]["source"]);
            Assert.Equal(pair[0] == "English" ? "The #1#cat" : "Le #1#chat", tms.Rows[0]["target"]);
        }
    }
}
