using System;
using System.Collections.Generic;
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
}
