/*
 * Checks machine translation, Systran, Hunspell spell checking, dictionary reset and project
 * pricing by calling Fluency code directly. Form1 objects are allocated with
 * FormatterServices.GetUninitializedObject, so no constructor runs and each test sets only the
 * fields it uses. The MT tests send their requests to a StandIns.MTServices server on a free
 * loopback port and stop it at the end.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using Fluency;
using Xunit;

public class SpellMTTests
{
    static string StartMTServices(out StandIns.MTServices server)
    {
        // Binding to port 0 lets the system pick a free port, which is read and then released so
        // the server can listen there; the returned base URL has no trailing slash, so callers
        // append paths like /api/get.
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        server = new StandIns.MTServices();
        server.Start("http://127.0.0.1:" + port + "/");
        return "http://127.0.0.1:" + port;
    }

    [Fact]
    public void MachineTranslationRunsThePostMTRules()
    {
        string url = StartMTServices(out StandIns.MTServices server);
        Form1 form = (Form1)FormatterServices.GetUninitializedObject(typeof(Form1));
        System.GC.SuppressFinalize(form); // its Dispose needs the constructor
        form._myMemoryUrl = url + "/api/get";
        form.PostMTOptions = new MTProcessOptionTable(false);
        MTProcessOptionTable.MTRow rule = form.PostMTOptions.NewMTRow();
        rule.Search = "cat";
        rule.Replace = "chat";
        form.PostMTOptions.Rows.Add(rule);
        // The form carrying the cat to chat rule is reached through the static MT.mainForm, so it
        // is set before translating.
        MT.mainForm = form;
        Assert.Equal("[fr] The chat sat", MT.TranslateText("en", "fr", "The cat sat", (int)MT.MTChoice.MYMEMORY, true, new Enterprise()));
        // & and + must reach the server intact, which a raw query string would split or turn into
        // a space.
        Assert.Equal("[fr] Tom & Jerry + 1", MT.TranslateText("en", "fr", "Tom & Jerry + 1", (int)MT.MTChoice.MYMEMORY, true, new Enterprise()));
        server.Stop();
    }

    [Fact]
    public void SystranTranslationIsReadFromItsOptions()
    {
        string url = StartMTServices(out StandIns.MTServices server);
        Systran systran = new Systran();
        // Systran is initialized against the same /systran address that TranslateText is then
        // called with.
        systran.InitializeSystran(url + "/systran");
        Assert.Equal("[de] Good morning", systran.TranslateText(url + "/systran", "en", "de", "Good morning"));
        server.Stop();
    }

    [Fact]
    public void SpellingIsCheckedAgainstTheDictionary()
    {
        string dic = LanguageConversion.GetHunspellFile("en-US"); // SpellCheck/data beside the exe
        Form1 form = (Form1)FormatterServices.GetUninitializedObject(typeof(Form1));
        System.GC.SuppressFinalize(form);
        Assert.True(form.SpellCheckWord("translation", dic));
        Assert.False(form.SpellCheckWord("tranzlation", dic));
    }

    [Fact]
    public void ResetDictionaryDefaultsRestoresTheBackup()
    {
        // The dictionaries beside Fluency.exe (SpellCheck/data): one with an added word, and its .backup.
        string data = Path.Combine(Path.GetDirectoryName(typeof(Form1).Assembly.Location), "SpellCheck", "data");
        // The .backup holds one word and the live file two; each starts with its word count, as
        // Hunspell .dic files do.
        Directory.CreateDirectory(data);
        File.WriteAllText(Path.Combine(data, "xx_XX.dic.backup"), "1\nword\n");
        File.WriteAllText(Path.Combine(data, "xx_XX.dic"), "2\nword\nadded\n");
        Form1 form = (Form1)FormatterServices.GetUninitializedObject(typeof(Form1));
        System.GC.SuppressFinalize(form);
        typeof(Fluency.Form).GetConstructor(Type.EmptyTypes).Invoke(form, null); // a window to own the question
        Thread ui = null;
        EventHandler yes = (s, e) =>
        {
            // A modal box is looked for only on the ui thread; answering Yes closes the question
            // so the click handler can return.
            System.Windows.Forms.Form box = Thread.CurrentThread == ui ? Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.Modal) : null;
            if (box != null) box.DialogResult = DialogResult.Yes;
        };
        ui = new Thread(() => form.resetDefaultToolStripMenuItem_Click(null, EventArgs.Empty));
        // WinForms dialogs need a single-threaded apartment on the thread that shows them.
        ui.SetApartmentState(ApartmentState.STA);
        Application.Idle += yes;
        ui.Start();
        // Join returns only after the question has been answered and the reset is done.
        ui.Join();
        Application.Idle -= yes;
        Assert.Equal("1\nword\n", File.ReadAllText(Path.Combine(data, "xx_XX.dic")));
        File.Delete(Path.Combine(data, "xx_XX.dic"));
        File.Delete(Path.Combine(data, "xx_XX.dic.backup"));
    }

    /// <summary>
    /// Weighted words are 10 × 0.3 + 20 × 0.6 + 70 = 3 + 12 + 70 = 85, and 85 × 0.12 gives an
    /// expected Total of 10.20.
    /// </summary>
    [Fact]
    public void PriceChargesEachMatchBandAtItsShare()
    {
        // 100 words: 10 at 100% (30%), 20 at 90-99% (60%), 70 unmatched (100%), at 0.12 a word.
        using (ProjectPriceCalculator calc = new ProjectPriceCalculator(10, 20, 0, 0, 0, 0, 100, 500, false))
            Assert.Equal(0.12m * (10 * 0.3m + 20 * 0.6m + 70), calc.Total);
    }
}
