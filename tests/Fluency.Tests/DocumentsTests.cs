using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using Fluency;
using Xunit;

public class DocumentsTests
{
    private static object Call(Form1 form, string name, params object[] args)
    {
        return typeof(Form1).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
    }

    [Fact]
    public void PropertiesImportRebuildsTheFile()
    {
        Form1 form = (Form1)FormatterServices.GetUninitializedObject(typeof(Form1));
        System.GC.SuppressFinalize(form); // its Dispose needs the constructor
        form._loadDoc = new Document();
        form.WrtbTemp = new WSTRichTextBox();
        string file = Path.GetTempFileName(), input = "# menu\nopen = Open file\nquit: Quit\n";
        File.WriteAllText(file, input);
        Call(form, "ImportProperties", file);
        Assert.Equal("\n#1#Open file\n#2#Quit\n#3#", form.WrtbTemp.Text);
        Assert.Equal(input.Replace("Quit", "Beenden"), Call(form, "RebuildFromCodeTable", form._loadDoc, "#1#Open file#2#Beenden#3#", false, true));
    }

    [Fact]
    public void HtmlBlocksEndSegmentsAndSaveAsPutsEveryTagBack()
    {
        Form1 form = (Form1)FormatterServices.GetUninitializedObject(typeof(Form1));
        System.GC.SuppressFinalize(form);
        form._loadDoc = new Document { DefaultFileFormat = "html", DefaultFileFormatUsesDaggers = true };
        form.WrtbTemp = new WSTRichTextBox();
        string file = Path.GetTempFileName(), page = "<html><head><title>Shop</title></head><body><h1>Welcome</h1><p>Come <b>again</b> soon.</p></body></html>";
        File.WriteAllText(file, page);
        Call(form, "OpenHTML", file);
        Assert.Equal("\n#1#Shop\n#2#Welcome\n#3#Come $4$again$5$ soon.\n#6#", form.WrtbTemp.Text);
        WSTRichTextBox target = new WSTRichTextBox { Text = "\n#1#Boutique\n#2#Bienvenue\n#3#Revenez $4$encore$5$ vite.\n#6#" };
        form.SaveTranslation(file + ".html", target, false, false, form._loadDoc);
        Assert.Equal("<html><head><title>Boutique</title></head><body><h1>Bienvenue</h1><p>Revenez <b>encore</b> vite.</p></body></html>", File.ReadAllText(file + ".html"));
    }

    [Fact]
    public void PoImportTakesEntriesThatNoCommentOpens()
    {
        Form1 form = (Form1)FormatterServices.GetUninitializedObject(typeof(Form1));
        System.GC.SuppressFinalize(form);
        form._loadDoc = new Document();
        form.WrtbTemp = new WSTRichTextBox();
        typeof(Form1).GetField("Unquoter", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, new ItemEdit.ItemEdit<string>(FluencyUtilities.GlobalClass.Unquoter));
        string file = Path.GetTempFileName();
        File.WriteAllText(file, "msgid \"\"\nmsgstr \"Content-Type: text/plain\"\n\nmsgid \"Open file\"\nmsgstr \"\"\n\nmsgid \"Save file\"\nmsgstr \"\"\n");
        Call(form, "ImportPortableObjectFile", file);
        Assert.Contains("Open file", form.WrtbTemp.Text);
        Assert.Contains("Save file", form.WrtbTemp.Text);
    }

    [Fact]
    public void LanguageOfTextIsDetected()
    {
        WSLanguages.NGramLangID id = new WSLanguages.NGramLangID();
        Assert.Equal("fr-FR", id.Detect("Le chat est sur la table et il ne veut pas descendre pour le dîner."));
        Assert.Equal("ru-RU", id.Detect("Кошка сидит на столе."));
    }

    [Fact]
    public void ProjectFileRoundTrip()
    {
        string dir = Path.Combine(Path.GetTempPath(), "fpf-" + Path.GetRandomFileName());
        Directory.CreateDirectory(dir);
        Project p = new Project { ProjectName = "Demo", ProjectPath = dir };
        p.DocumentList.Add(new StringPair(Path.Combine(dir, "a_enfr.ftf"), "a_enfr.ftf"));
        p.Save();
        Project q = Project.Load(Path.Combine(dir, "Demo.fpf"));
        Assert.Equal("a_enfr.ftf", q.DocumentList[0].Second);
        Assert.Equal(dir, q.ProjectPath);
    }
}
