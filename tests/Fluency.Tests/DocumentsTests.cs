/*
 * Exercises Fluency's document formats and its window startup through Form1, in two ways. Most
 * format tests make a Form1 without running its constructor and set by hand each field the code
 * under test reads. They then call a non-public import through Call and save with SaveTranslation,
 * comparing the segment text (#n# and $n$ codes around the source text) and the file written back.
 * Tests that need dialogs or a message loop go through RunWindow, which starts a new main window
 * on its own STA thread, and WithForm, which builds on RunWindow to run one job and answer its
 * dialogs. Both helpers reset Form1's static instance and Program's static fields, so two of them
 * must not run at once.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using Fluency;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

public class DocumentsTests
{
    /// <summary>
    /// Finds a non-public instance method of Form1 by name and invokes it on form with args; the
    /// result comes back boxed, or null for a void method. An exception thrown inside the method
    /// arrives wrapped in a TargetInvocationException, and a name that matches no method or several
    /// overloads fails before the method runs.
    /// </summary>
    private static object Call(Form1 form, string name, params object[] args)
    {
        return typeof(Form1).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
    }

    [Fact]
    public void PropertiesImportRebuildsTheFile()
    {
        // GetUninitializedObject skips the constructor and every field initializer, so each field
        // starts null; the next lines give the form only a document and the hidden editor that
        // receives the segment text.
        Form1 form = (Form1)FormatterServices.GetUninitializedObject(typeof(Form1));
        System.GC.SuppressFinalize(form); // its Dispose needs the constructor
        form._loadDoc = new Document();
        form.WrtbTemp = new WSTRichTextBox();
        // GetTempFileName creates an empty .tmp file; the import is called directly, so the
        // extension doesn't choose the format. The input has a comment line and two entries, one
        // with '=' and one with ':' as separator.
        string file = Path.GetTempFileName(), input = "# menu\nopen = Open file\nquit: Quit\n";
        File.WriteAllText(file, input);
        Call(form, "ImportProperties", file);
        // Only the values become segments: the comment and the keys with their separators stay out
        // of the text, each value follows its own #n# code, and a last code, #3#, closes the text
        // after the final value.
        Assert.Equal("\n#1#Open file\n#2#Quit\n#3#", form.WrtbTemp.Text);
        // Rebuilding from the code table with a translated value must give back the input with
        // only Quit changed, so the comment line, the keys, both separators and the final newline
        // all come from what the import kept. 'quit:' is lower case, so the Replace touches only
        // the value.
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
        // Each block element (title, h1, p) starts a segment with a #n# code, while the inline <b>
        // and </b> stay inside the third segment as $4$ and $5$. Inline and block codes share one
        // count, so the text after the last block ends with #6#.
        Assert.Equal("\n#1#Shop\n#2#Welcome\n#3#Come $4$again$5$ soon.\n#6#", form.WrtbTemp.Text);
        // The translation keeps every code in its place and changes only the words between the
        // codes.
        WSTRichTextBox target = new WSTRichTextBox { Text = "\n#1#Boutique\n#2#Bienvenue\n#3#Revenez $4$encore$5$ vite.\n#6#" };
        // Saving to file + '.html' leaves the source page untouched, and the written page must
        // match the original tag for tag, with each code turned back into the tag it stood for.
        form.SaveTranslation(file + ".html", target, false, false, form._loadDoc);
        Assert.Equal("<html><head><title>Boutique</title></head><body><h1>Bienvenue</h1><p>Revenez <b>encore</b> vite.</p></body></html>", File.ReadAllText(file + ".html"));
    }

    // Escaped markup in an XML file's text is shown once unescaped and saved back escaped as it was.
    [Fact]
    public void XmlEscapedEntitySurvivesImportAndSave()
    {
        Form1 form = (Form1)FormatterServices.GetUninitializedObject(typeof(Form1));
        System.GC.SuppressFinalize(form);
        form._loadDoc = new Document { DefaultFileFormat = "xml", DefaultFileFormatUsesDaggers = true };
        form.WrtbTemp = new WSTRichTextBox();
        form._loadingProject = true;
        form.projectImportXML = new XMLTags(new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), true) { applyAllFiles = true };
        form.projectImportXML.tags.Add("p"); // as the wizard's OK leaves it with <p> chosen
        // The text holds markup that is escaped twice: &amp;lt; is XML for the characters &lt;, so
        // after parsing, the editor shows &lt;b&gt; (checked on the next line) and not <b>.
        string file = Path.GetTempFileName(), xml = "<doc><p>Type &amp;lt;b&amp;gt; for bold.</p></doc>";
        File.WriteAllText(file, xml);
        Call(form, "GetXML", file);
        Assert.Contains("Type &lt;b&gt; for bold.", form.WrtbTemp.Text);
        // Only the words around the markup change, so the translation still carries &lt;b&gt;
        // exactly as it was shown.
        WSTRichTextBox target = new WSTRichTextBox { Text = form.WrtbTemp.Text.Replace("Type", "Tapez").Replace("for bold", "pour le gras") };
        form.SaveTranslation(file + ".xml", target, false, false, form._loadDoc);
        // On save the ampersands are escaped again, which gives back &amp;lt;b&amp;gt;; TrimEnd
        // allows for whitespace or a line break written after the root element.
        Assert.Equal("<doc><p>Tapez &amp;lt;b&amp;gt; pour le gras.</p></doc>", File.ReadAllText(file + ".xml").TrimEnd());
    }

    // An XML translation whose code table is gone is not saved: the file already there stays as it was.
    [Fact]
    public void XmlSaveWithoutCodeTableLeavesTheFileAsItWas()
    {
        // The file already has content, and the save below is aimed at that same path, so any
        // write would show in the comparison at the end.
        string file = Path.GetTempFileName() + ".xml";
        File.WriteAllText(file, "<doc><p>Hello</p></doc>");
        // The code table exists as an empty DataTable named CodeTable, so it holds no rows for the
        // #1# and #2# in the translation.
        Document doc = new Document { DefaultFileFormat = "xml", DefaultFileFormatUsesDaggers = true, CodeTable = new System.Data.DataTable("CodeTable") };
        // SaveTranslation runs inside a live window so that its message box can show; WithForm
        // answers each dialog of the job with OK and returns their titles, one of which must read
        // Error.
        var titles = WithForm(form => form.SaveTranslation(file, new WSTRichTextBox { Text = "\n#1#Bonjour\n#2#" }, false, false, doc), dialog => dialog.DialogResult = DialogResult.OK);
        Assert.Contains("Error", titles);
        Assert.Equal("<doc><p>Hello</p></doc>", File.ReadAllText(file));
    }

    [Fact]
    public void XliffUnitsWrittenBackToBackAllOpenAndAUnitWithoutTargetGetsOne()
    {
        Form1 form = (Form1)FormatterServices.GetUninitializedObject(typeof(Form1));
        System.GC.SuppressFinalize(form);
        form._loadDoc = new Document { DefaultFileFormat = "xlf", DefaultFileFormatUsesDaggers = true };
        // The XLIFF open is given a document list that holds the same document, as the running
        // window would have.
        form._Documents = new DocumentList { form._loadDoc };
        form.WrtbTemp = new WSTRichTextBox();
        // Every ToolStripItem field, public or not, is null after GetUninitializedObject; each one
        // gets a new instance of its own declared type so that the open can write to it.
        foreach (FieldInfo f in typeof(Form1).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
            if (typeof(ToolStripItem).IsAssignableFrom(f.FieldType)) f.SetValue(form, Activator.CreateInstance(f.FieldType)); // the status bar
        // Three units are written with no whitespace between them: the first already has a target,
        // and the second and third have none.
        string file = Path.GetTempFileName() + ".xlf", body = "<xliff version=\"1.2\"><file source-language=\"en-US\" target-language=\"fr-FR\"><body>"
            + "<trans-unit id=\"1\"><source>Open file</source><target>Ouvrir</target></trans-unit><trans-unit id=\"2\"><source>Save file</source></trans-unit>"
            + "<trans-unit id=\"3\"><source>Quit</source></trans-unit></body></file></xliff>";
        File.WriteAllText(file, body);
        Call(form, "OpenXLIFF", file);
        // Each unit's source becomes one line of text whether or not the unit has a target (Ouvrir
        // isn't shown), and the codes step by two per unit: 1, 3 and 5.
        Assert.Equal("#1#Open file\n#3#Save file\n#5#Quit\n", form.WrtbTemp.Text);
        // The translation is saved under a new name, so the original file stays available for
        // comparison.
        form.SaveTranslation(file + ".xlf", new WSTRichTextBox { Text = "#1#Ouvrir le fichier\n#3#Enregistrer\n#5#Quitter\n" }, false, false, form._loadDoc);
        // The existing target's text is replaced in place, and each unit that had no target gets a
        // new one on its own line directly after </source>; everything else must match the input
        // unchanged.
        Assert.Equal(body.Replace(">Ouvrir<", ">Ouvrir le fichier<").Replace("Save file</source>", "Save file</source>\n<target>Enregistrer</target>")
            .Replace("Quit</source>", "Quit</source>\n<target>Quitter</target>"), File.ReadAllText(file + ".xlf").TrimEnd());
    }

    [Fact]
    public void PoImportTakesEntriesThatNoCommentOpens()
    {
        Form1 form = (Form1)FormatterServices.GetUninitializedObject(typeof(Form1));
        System.GC.SuppressFinalize(form);
        form._loadDoc = new Document();
        form.WrtbTemp = new WSTRichTextBox();
        // The Unquoter delegate field is null without the constructor, so it is set to
        // GlobalClass.Unquoter for the PO import.
        typeof(Form1).GetField("Unquoter", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, new ItemEdit.ItemEdit<string>(FluencyUtilities.GlobalClass.Unquoter));
        string file = Path.GetTempFileName();
        // The first entry has an empty msgid and a header msgstr; the two real entries follow,
        // each with an empty msgstr.
        File.WriteAllText(file, "msgid \"\"\nmsgstr \"Content-Type: text/plain\"\n\nmsgid \"Open file\"\nmsgstr \"\"\n\nmsgid \"Save file\"\nmsgstr \"\"\n");
        Call(form, "ImportPortableObjectFile", file);
        Assert.Contains("Open file", form.WrtbTemp.Text);
        Assert.Contains("Save file", form.WrtbTemp.Text);
        // Without a header the first entry is kept as a segment.
        form._loadDoc = new Document();
        File.WriteAllText(file, "msgid \"Open file\"\nmsgstr \"\"\n\nmsgid \"Save file\"\nmsgstr \"\"\n");
        Call(form, "ImportPortableObjectFile", file);
        // The segments must be exactly the two msgids in file order, so the first entry isn't
        // dropped as if it were a header.
        Assert.Equal(new[] { "Open file", "Save file" }, form._loadDoc.Segments.Cast<SentenceClass>().Select(s => s.Source));
    }

    // A msgctxt line after an entry's comments is kept with them and written back before the msgid; quotes, backslashes and
    // line breaks are read from their PO escapes and written back escaped.
    [Fact]
    public void PoContextLinesAndEscapesSurviveImportAndExport()
    {
        Form1 form = (Form1)FormatterServices.GetUninitializedObject(typeof(Form1));
        System.GC.SuppressFinalize(form);
        form._loadDoc = new Document();
        form.WrtbTemp = new WSTRichTextBox();
        typeof(Form1).GetField("Unquoter", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, new ItemEdit.ItemEdit<string>(FluencyUtilities.GlobalClass.Unquoter));
        string file = Path.GetTempFileName();
        // The file has one header entry, then an entry with a fuzzy flag comment and a msgctxt
        // line before its msgid, and with an existing msgstr.
        File.WriteAllText(file, "msgid \"\"\nmsgstr \"\"\n\n#, fuzzy\nmsgctxt \"menu\"\nmsgid \"Open\"\nmsgstr \"Ouvrir\"\n");
        Call(form, "ImportPortableObjectFile", file);
        Assert.Equal("Open", form._loadDoc.Segments[0].Source);
        Call(form, "ExportPortableObject", file + ".po", form._loadDoc);
        // Removing \r lets the check pass whether the export writes CRLF or LF; the comment,
        // context, msgid and msgstr must come back in their original order and content.
        Assert.Contains("\n#, fuzzy\nmsgctxt \"menu\"\nmsgid \"Open\"\nmsgstr \"Ouvrir\"\n", File.ReadAllText(file + ".po").Replace("\r", ""));

        form._loadDoc = new Document();
        // In the file, the header msgstr is empty on its own line and continues on a second quoted
        // line ending in an escaped \n. The msgid is split over two quoted lines and holds escaped
        // quotes, an escaped line break and an escaped backslash.
        File.WriteAllText(file, "msgid \"\"\nmsgstr \"\"\n\"Content-Type: text/plain; charset=UTF-8\\n\"\n\nmsgid \"Click \\\"Open\\\"\\n\"\n\"in C:\\\\temp\"\nmsgstr \"\"\n");
        Call(form, "ImportPortableObjectFile", file);
        // The import joins the msgid's quoted lines and turns each escaped quote, \n and doubled
        // backslash back into a quote, a line break and a single backslash.
        Assert.Equal("Click \"Open\"\nin C:\\temp", form._loadDoc.Segments[0].Source);
        // Targets are held as RTF, so the French text is set through an editor and its Rtf is
        // taken.
        form._loadDoc.Segments[0].Target = new WSTRichTextBox { Text = "Cliquez \"Ouvrir\"\ndans C:\\temp" }.Rtf;
        Call(form, "ExportPortableObject", file + ".po", form._loadDoc);
        string po = File.ReadAllText(file + ".po").Replace("\r", "");
        // The header keeps its two-line form at the top of the exported file.
        Assert.StartsWith("msgid \"\"\nmsgstr \"\"\n\"Content-Type: text/plain; charset=UTF-8\\n\"\n", po);
        // The entry is written on single lines: source and target each in one quoted string, with
        // the quote, the line break and the backslash escaped again.
        Assert.Contains("msgid \"Click \\\"Open\\\"\\nin C:\\\\temp\"\nmsgstr \"Cliquez \\\"Ouvrir\\\"\\ndans C:\\\\temp\"\n", po);
    }

    [Fact]
    public void LanguageOfTextIsDetected()
    {
        // Detect returns a locale name, and the French, Russian and English texts must each map to
        // their own locale.
        WSLanguages.NGramLangID id = new WSLanguages.NGramLangID();
        Assert.Equal("fr-FR", id.Detect("Le chat est sur la table et il ne veut pas descendre pour le dîner."));
        Assert.Equal("ru-RU", id.Detect("Кошка сидит на столе."));
        Assert.Equal("en-US", id.Detect("A boy found a coin. A dog ran after a ball."));
    }

    [Fact]
    public void ProjectFileRoundTrip()
    {
        // Each run uses a new folder under the temp path, so a Demo.fpf from an earlier run can't
        // be read back.
        string dir = Path.Combine(Path.GetTempPath(), "fpf-" + Path.GetRandomFileName());
        Directory.CreateDirectory(dir);
        Project p = new Project { ProjectName = "Demo", ProjectPath = dir };
        // A document entry pairs a full path with the bare file name, and the check below reads
        // the bare name back.
        p.DocumentList.Add(new StringPair(Path.Combine(dir, "a_enfr.ftf"), "a_enfr.ftf"));
        // Save writes Demo.fpf, named after ProjectName, into ProjectPath, and that is the file
        // Load reads below.
        p.Save();
        Project q = Project.Load(Path.Combine(dir, "Demo.fpf"));
        Assert.Equal("a_enfr.ftf", q.DocumentList[0].Second);
        Assert.Equal(dir, q.ProjectPath);
    }

    [Fact]
    public void OdtSavesAsItsPackageWithTheTranslation()
    {
        Form1 form = (Form1)FormatterServices.GetUninitializedObject(typeof(Form1));
        System.GC.SuppressFinalize(form);
        form._loadDoc = new Document { DefaultFileFormat = "odt", DefaultFileFormatUsesDaggers = true };
        form.WrtbTemp = new WSTRichTextBox();
        // _appDirectory points at a new folder that also holds the package and its translation.
        form._appDirectory = Path.Combine(Path.GetTempPath(), "odt-" + Path.GetRandomFileName());
        Directory.CreateDirectory(form._appDirectory);
        // content.xml is a bare fragment with two paragraphs, one of which contains an escaped
        // ampersand.
        string odt = Path.Combine(form._appDirectory, "letter.odt"), content = "<office:text><text:p>First line.</text:p><text:p>Tom &amp; Jerry.</text:p></office:text>";
        // Builds a minimal ODF package: mimetype as the first entry, then content.xml, each
        // written as UTF-8.
        using (ZipOutputStream zip = new ZipOutputStream(File.Create(odt)))
            foreach (string[] part in new[] { new[] { "mimetype", "application/vnd.oasis.opendocument.text" }, new[] { "content.xml", content } })
            {
                zip.PutNextEntry(new ZipEntry(part[0]));
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(part[1]);
                zip.Write(bytes, 0, bytes.Length);
            }
        form.GetOOD(odt);
        // The translation is built from the extracted text, so its codes match what GetOOD
        // produced.
        WSTRichTextBox target = new WSTRichTextBox { Text = form.WrtbTemp.Text.Replace("First line", "Premiere ligne").Replace("Jerry", "Gerard") };
        form.SaveTranslation(Path.Combine(form._appDirectory, "letter_fr.odt"), target, false, false, form._loadDoc);
        using (ZipFile zip = new ZipFile(Path.Combine(form._appDirectory, "letter_fr.odt")))
        {
            // mimetype must stay the first entry of the saved package, as the ODF package format
            // requires.
            Assert.Equal("mimetype", zip[0].Name);
            // content.xml must equal the original fragment with only the two words changed and the
            // &amp; still escaped.
            Assert.Equal(content.Replace("First line", "Premiere ligne").Replace("Jerry", "Gerard"), new StreamReader(zip.GetInputStream(zip.GetEntry("content.xml"))).ReadToEnd());
        }
    }

    // A project reopened through File > Recent Files, also as a .fpfx file, shows the document last worked on, loaded into the empty first slot.
    [Theory]
    [InlineData(".fpf")]
    [InlineData(".fpfx")]
    public void ReopenedProjectShowsItsDocument(string ext)
    {
        string dir = Path.Combine(Path.GetTempPath(), "fpf-" + Path.GetRandomFileName());
        Directory.CreateDirectory(dir);
        // CurDoc is 1, so the document expected to show is the second in the list, proj2.
        Project p = new Project { ProjectName = "Demo", ProjectPath = dir, CurDoc = 1 };
        foreach (string name in new[] { "proj1", "proj2" })
        {
            // Each document gets plain text, RTF built from that text by a RichTextBox and a
            // single segment that spans the whole text, and is then saved as an .ftf in the
            // project folder.
            Document doc = new Document { SrcText = "The text of " + name + ".", LanguagePair = "English -> French", SrcLocale = "en-US", TarLocale = "fr-FR" };
            using (RichTextBox rtb = new RichTextBox { Text = doc.SrcText }) doc.SrcRtf = rtb.Rtf;
            doc.Segments.Add(new SentenceClass(0, doc.SrcText.Length) { Source = doc.SrcText });
            doc.SaveFTF(Path.Combine(dir, name + ".ftf"), false);
            p.DocumentList.Add(new StringPair(Path.Combine(dir, name + ".ftf"), name + ".ftf"));
        }
        p.Save();
        // For the .fpfx case, the saved project file is renamed so that it is opened under that
        // extension.
        if (ext != ".fpf") File.Move(Path.Combine(dir, "Demo.fpf"), Path.Combine(dir, "Demo" + ext));
        string shown = null;
        bool opened = false, loaded = false;
        // On each idle, a modal dialog of this thread is answered No. Otherwise, once the window
        // shows, the recent-file handler is called with the project path as its sender, and on a
        // later idle the source editor's text is read and the window closed.
        RunWindow(form =>
        {
            var dialog = Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.Modal && !f.InvokeRequired);
            if (dialog != null) dialog.DialogResult = DialogResult.No;
            else if (form != null && form.Visible && !opened)
            {
                opened = true;
                // The handler runs synchronously, so loaded is set only after it returns and the
                // text is read on a later idle rather than within this one.
                Call(form, "recentFIleItem_Click", Path.Combine(dir, "Demo" + ext), EventArgs.Empty);
                loaded = true;
            }
            else if (loaded && shown == null)
            {
                // WrtbSource is a non-public property, so it is read through reflection.
                shown = ((WSTRichTextBox)typeof(Form1).GetProperty("WrtbSource", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Text;
                form.Close();
            }
        });
        Assert.Equal("The text of proj2.", shown.Trim());
    }

    // Runs a window of its own, started as Program.Main starts it (this process's remote server, if any, stays with the first), and
    // hands it to onIdle (null while its constructor runs) each time its thread is idle, until onIdle closes it.
    internal static void RunWindow(Action<Form1> onIdle)
    {
        // form stays null until GetInstance returns, because Application.Run's argument is built
        // before the loop starts.
        Form1 form = null;
        Thread ui = null;
        // The handler passes the idle on only on this test's UI thread, so onIdle never runs on
        // any other thread that raises Idle.
        EventHandler idle = (s, e) => { if (Thread.CurrentThread == ui) onIdle(form); };
        ui = new Thread(() =>
        {
            // Form1's static _instance is cleared before and after the run, so GetInstance(true)
            // builds a new window instead of returning one left by an earlier test.
            FieldInfo instance = typeof(Form1).GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic);
            instance.SetValue(null, null);
            // Program's static state is reset for this run: no lock taken, and this thread as the
            // main thread.
            Program.gotLock = false;
            Program.mainThread = Thread.CurrentThread;
            Application.Idle += idle;
            try { Application.Run(form = Form1.GetInstance(true)); }
            finally { Application.Idle -= idle; instance.SetValue(null, null); }
        });
        // Windows Forms needs a single-threaded apartment.
        ui.SetApartmentState(ApartmentState.STA);
        ui.Start();
        // The test fails if onIdle hasn't closed the window within two minutes.
        Assert.True(ui.Join(TimeSpan.FromMinutes(2)));
    }

    // Saves name in a folder of its own: an English -> French translation of untranslated segments as its preview was rendered
    // (each segment's place in the preview), and hands back its path.
    internal static string SavedTranslation(string name, params string[] sentences)
    {
        // rtf is the header that both the source and the preview RTF begin with; each body follows
        // it and ends with \par}.
        string dir = Path.Combine(Path.GetTempPath(), "ftf-" + Path.GetRandomFileName()), rtf = @"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\f0\fs20 ";
        Directory.CreateDirectory(dir);
        // The sentences are joined with one space, which the start offsets below account for.
        Document doc = new Document { SrcText = string.Join(" ", sentences), LanguagePair = "English -> French", SrcLocale = "en-US", TarLocale = "fr-FR", TargetGenerated = true };
        doc.SrcRtf = rtf + doc.SrcText + "\\par}";
        // The preview holds one placeholder '<segment n>' per sentence, joined with spaces,
        // standing as the rendered target.
        doc.PreviewRTF = rtf + string.Join(" ", sentences.Select((s, i) => "<segment " + (i + 1) + ">")) + "\\par}";
        // start advances by each sentence's length plus the joining space. TargetPreviewStart is
        // the placeholder's offset after the header, and TargetTextLength is its length. For the
        // sentences 'A.' and 'B c.', the starts are 0 and 3, the preview starts 0 and 12, and both
        // lengths 11.
        for (int i = 0, start = 0; i < sentences.Length; start += sentences[i].Length + 1, i++)
            doc.Segments.Add(new SentenceClass(start, sentences[i].Length) { Source = sentences[i], TargetPreviewStart = doc.PreviewRTF.IndexOf("<segment " + (i + 1) + ">") - rtf.Length, TargetTextLength = ("<segment " + (i + 1) + ">").Length });
        // SaveFTF writes the given name into the new folder, and that path is returned.
        doc.SaveFTF(Path.Combine(dir, name), false);
        return Path.Combine(dir, name);
    }

    // Runs a window of its own (RunWindow; the dialogs of the start are closed), does the job once it shows, answers each dialog
    // of the job with answer and hands back their titles.
    private static System.Collections.Generic.List<string> WithForm(Action<Form1> job, Action<System.Windows.Forms.Form> answer)
    {
        var titles = new System.Collections.Generic.List<string>();
        bool done = false;
        // job runs inside an idle callback, so any dialog it opens runs a nested loop whose idles
        // re-enter this handler. done is set before job, so those dialogs go to answer, while
        // dialogs seen before the job are answered No; a title is added each time the handler
        // finds a dialog after the job has started.
        RunWindow(form =>
        {
            var dialog = Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.Modal && !f.InvokeRequired);
            if (dialog != null && !done) dialog.DialogResult = DialogResult.No;
            else if (dialog != null) { titles.Add(dialog.Text); answer(dialog); }
            else if (form != null && form.Visible && !done) { done = true; job(form); form.Close(); }
        });
        return titles;
    }

    // With the trial ended, File > New > Fluency Project and a project's files are refused before any wizard or load.
    [Fact]
    public void NewProjectAndProjectFilesAreBehindTheTrialCheck()
    {
        string dir = Path.Combine(Path.GetTempPath(), "trial-" + Path.GetRandomFileName());
        Directory.CreateDirectory(dir);
        Document doc = new Document { SrcText = "Some text.", LanguagePair = "English -> French", SrcLocale = "en-US", TarLocale = "fr-FR" };
        using (RichTextBox rtb = new RichTextBox { Text = doc.SrcText }) doc.SrcRtf = rtb.Rtf;
        doc.Segments.Add(new SentenceClass(0, doc.SrcText.Length) { Source = doc.SrcText });
        doc.SaveFTF(Path.Combine(dir, "e1.ftf"), false);
        int segments = -1;
        var titles = WithForm(form =>
        {
            // The trial date is set twenty days back, which the test expects to count as an ended
            // trial.
            typeof(Form1).GetField("_trialDate", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, DateTime.Now.AddDays(-20));
            // The new-project menu handler is invoked directly, and each trial dialog is answered
            // Cancel.
            Call(form, "newFluencyProjectToolStripMenuItem_Click", null, EventArgs.Empty);
            // The project folder is pointed at the one that holds e1.ftf before that file is
            // opened as a project file.
            form._Project.ProjectPath = dir;
            form.ProjectFileOpen(Path.Combine(dir, "e1.ftf"));
            // Counting the segments over all open documents shows whether the refused load added
            // anything, and the assert expects none.
            segments = form._Documents.Sum(d => d.Segments.Count);
        }, dialog => dialog.DialogResult = DialogResult.Cancel);
        // Two Trial Expired dialogs are expected, one for each refused action.
        Assert.Equal(new[] { "Trial Expired", "Trial Expired" }, titles);
        Assert.Equal(0, segments);
    }

    // A second start handing over a source that is open switches to it: the source keeps its own path and no second copy opens.
    [Fact]
    public void HandedOverOpenSourceIsSwitchedTo()
    {
        string path = Path.Combine(Path.GetTempPath(), "src-" + Path.GetRandomFileName(), "b.txt");
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, "The first sentence. The second sentence.");
        string[] paths = null;
        WithForm(form =>
        {
            // The same path is handed over twice; the second call must switch to the open source
            // and leave one document.
            Call(form, "OpenFileArgs", path);
            Call(form, "OpenFileArgs", path);
            paths = form._Documents.Select(d => d.FullPath).ToArray();
        }, dialog => { if (dialog.AcceptButton is Button ok) ok.PerformClick(); else dialog.DialogResult = DialogResult.No; });
        Assert.Equal(new[] { path }, paths);
    }

    // A file handed over while an opening's dialog is up opens once the opening is done: both documents are kept.
    [Fact]
    public void FileHandedOverDuringAnOpeningsDialogOpensAfterIt()
    {
        string dir = Path.Combine(Path.GetTempPath(), "src-" + Path.GetRandomFileName()), first = Path.Combine(dir, "a.txt"), second = Path.Combine(dir, "b.txt");
        Directory.CreateDirectory(dir);
        File.WriteAllText(first, "The first sentence. The second sentence.");
        File.WriteAllText(second, "Another sentence.");
        string[] paths = null;
        bool handed = false;
        // MaxValue in started means the opening hasn't begun yet, which is also how the branches
        // tell startup dialogs from the opening's dialogs.
        DateTime started = DateTime.MaxValue;
        WindowsFormsSynchronizationContext.AutoInstall = false; // a dialog's loop would put Mono's own context back
        try
        {
            RunWindow(form =>
            {
                // Only visible modal dialogs on this thread count here, unlike the filter used by
                // WithForm.
                var dialog = Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.Modal && f.Visible && !f.InvokeRequired);
                if (dialog != null && started == DateTime.MaxValue) dialog.DialogResult = DialogResult.No;
                else if (dialog != null)
                {
                    // The second file is handed over once, while the first file's SelectEncoding
                    // dialog is up.
                    if (dialog is SelectEncoding && !handed) { handed = true; Call(form, "OpenFileArgs", second); }
                    if (dialog.AcceptButton is Button ok) ok.PerformClick(); else dialog.DialogResult = DialogResult.No;
                }
                else if (form != null && form.Visible && started == DateTime.MaxValue)
                {
                    started = DateTime.Now;
                    // Worker completions are posted back to this window's thread through
                    // WindowContext.
                    SynchronizationContext.SetSynchronizationContext(new WindowContext(form));
                    Call(form, "OpenFileArgs", first);
                }
                else if (form != null && form.Visible && (form._Documents.Count(d => d.Segments.Count > 0) == 2 || DateTime.Now > started.AddSeconds(20)))
                {
                    paths = form._Documents.Select(d => d.FullPath).ToArray();
                    form.Close();
                }
            });
        }
        finally { WindowsFormsSynchronizationContext.AutoInstall = true; }
        // Both documents are kept, in the order they were opened.
        Assert.Equal(new[] { first, second }, paths);
    }

    // A dialog text whose line cell has fewer sentences than its speaker's cell is malformed: it is segmented as a normal
    // document, each sentence once. A sentence said twice in a cell is two segments, each at its own place.
    [Theory]
    [InlineData("Good morning. How are you?\tBonjour.\n", "0 Good morning.|14 How are you?|27 Bonjour.")]
    [InlineData("No. No.\tNon. Non.\n", "0 No.|4 No.")]
    public void DialogIsSegmentedSentenceBySentence(string text, string segments)
    {
        string path = Path.Combine(Path.GetTempPath(), "dlg-" + Path.GetRandomFileName(), "d.txt");
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, text);
        string shown = null;
        DateTime started = DateTime.MaxValue;
        WindowsFormsSynchronizationContext.AutoInstall = false;
        try
        {
            RunWindow(form =>
            {
                var dialog = Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.Modal && f.Visible && !f.InvokeRequired);
                if (dialog != null && started == DateTime.MaxValue) dialog.DialogResult = DialogResult.No;
                else if (dialog != null)
                {
                    // The private chkDialog box of DocumentSettings is ticked before accepting, so
                    // the text is opened as a dialog.
                    if (dialog is DocumentSettings) ((CheckBox)typeof(DocumentSettings).GetField("chkDialog", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Checked = true;
                    if (dialog.AcceptButton is Button ok) ok.PerformClick(); else dialog.DialogResult = DialogResult.OK;
                }
                else if (form != null && form.Visible && started == DateTime.MaxValue)
                {
                    started = DateTime.Now;
                    SynchronizationContext.SetSynchronizationContext(new WindowContext(form));
                    Call(form, "OpenFileArgs", path);
                }
                else if (form != null && form.Visible && (form.CurrentDoc.Segments.Count > 0 || DateTime.Now > started.AddSeconds(20)))
                {
                    // The segments are listed as 'start source'. In the first case 'Good morning.
                    // ' is 14 characters long and 'How are you?' ends at 26, where the tab sits,
                    // so 'Bonjour.' starts at 27; in the second case, the two 'No.' segments start
                    // at 0 and 4.
                    shown = string.Join("|", form.CurrentDoc.Segments.Select(s => s.Start + " " + s.Source.Trim()));
                    form.Close();
                }
            });
        }
        finally { WindowsFormsSynchronizationContext.AutoInstall = true; }
        Assert.Equal(segments, shown);
    }

    // Runs a worker's completion on the window's thread: Mono's own context runs it on the thread that made its first control,
    // another test's thread here.
    private sealed class WindowContext : SynchronizationContext
    {
        /// <summary>
        /// Post queues the callback on the window's thread with BeginInvoke and returns at once;
        /// Send is inherited and runs the callback on the calling thread.
        /// </summary>
        private readonly Control _window;
        public WindowContext(Control window) { _window = window; }
        public override void Post(SendOrPostCallback d, object state) { _window.BeginInvoke(d, state); }
    }
}
