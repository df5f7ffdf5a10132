/*
 * Tests sync files, the TM and term server client, and the update and registration web clients
 * against services run locally. Install builds a windowless Form1 over fresh copies of the shipped
 * databases, and Wizard runs one SyncWizard step on such a form. Connect starts a
 * StandIns.TMTermServer for user "bob" on a free loopback port and returns a FluencyServer client
 * aimed at it. Each test stops the services it started.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlServerCe;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Net;
using System.Net.Sockets;
using Fluency;
using Xunit;

public class ServerUpdatesTests
{
    static int FreePort()
    {
        // Binding port 0 lets the system pick an unused loopback port. The listener is stopped
        // again so that the service can bind that port next.
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    static string TempDir()
    {
        // A GUID in "N" form, 32 hex digits without hyphens, keeps each call's folder separate
        // from every other.
        string dir = Path.Combine(Path.GetTempPath(), "serverupd" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    static Fluency.FluencyServer Connect(out StandIns.TMTermServer server, string password = "pw")
    {
        int port = FreePort();
        // Each server gets its own database in a new folder. The client's Enterprise holds the URL
        // and the port separately, and the password parameter lets a test sign in with the wrong
        // one.
        server = new StandIns.TMTermServer(Path.Combine(TempDir(), "server.db"), "bob", "pw");
        server.Start("http://127.0.0.1:" + port + "/");
        return new Fluency.FluencyServer(new Enterprise { ServiceURL = "http://127.0.0.1", Port = port, UserName = "bob", UserPassword = password }, false);
    }

    // An install: Form1 (no window) over copies of the shipped TM and term databases, with one saved unit or none.
    static Form1 Install(bool unit)
    {
        // The copies live in a new folder, so no test changes the shipped databases or another
        // test's copies.
        string dir = TempDir();
        foreach (string db in new[] { "FluencyTM.db", "FluencyTerm.sdf" })
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DB", db), Path.Combine(dir, db));
        Form1 form = (Form1)FormatterServices.GetUninitializedObject(typeof(Form1));
        GC.SuppressFinalize(form); // its Dispose needs the constructor
        form._tmDBLocation = Path.Combine(dir, "FluencyTM.db");
        form._termDBLocation = Path.Combine(dir, "FluencyTerm.sdf");
        // Saves one enfr unit with every field set, so the sync test can check that each field
        // arrives.
        if (unit) form.InsertIntoLiteTMDB(null, null, new SaveTUItems { TmList = new List<TMX> { new TMX { Pair = "enfr", Source = "The cat", Target = "Le chat", SrcLocale = "en-US", TarLocale = "fr-FR", Domain = "pets", Project = "p", Note = "n", Client = "c", CreationDate = new DateTime(2020, 1, 2) } } });
        return form;
    }

    // Runs a step of the Synchronization Wizard (as its worker does) with the wizard's fields set.
    static object Wizard(Form1 form, string step, params object[] fields)
    {
        // Fields are given as name and value pairs and set on the new wizard's private fields.
        SyncWizard wizard = new SyncWizard(form, new Enterprise(), null);
        for (int i = 0; i < fields.Length; i += 2)
            typeof(SyncWizard).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.NonPublic).SetValue(wizard, fields[i + 1]);
        MethodInfo m = typeof(SyncWizard).GetMethod(step, BindingFlags.Instance | BindingFlags.NonPublic);
        // Steps that take parameters get a worker with WorkerReportsProgress set, because
        // ReportProgress throws without it, plus empty work arguments.
        return m.Invoke(wizard, m.GetParameters().Length == 0 ? null : new object[] { new BackgroundWorker { WorkerReportsProgress = true }, new DoWorkEventArgs(null) });
    }

    [Fact]
    public void SyncListsOnlyTheTMTables()
    {
        // Exactly cucuTM and frenTM, in that order, are listed from the install's TM database.
        Assert.Equal(new[] { "cucuTM", "frenTM" }, (List<string>)Wizard(Install(true), "GetTableList"));
    }

    [Fact]
    public void SyncFileCarriesUnitsAndTermsToAFreshInstall()
    {
        Form1 from = Install(true), to = Install(false);
        string file = Path.Combine(TempDir(), "x.sync");
        using (SqlCeConnection con = from.GetTermConCE())
        {
            con.Open();
            // Adds one term with every column filled to the source install's EnFr table.
            new SqlCeCommand("INSERT INTO EnFr (Term, Gloss, Definition, UserName, Locale, Domain, Project, PoS, TermType, Client, Source, Notes, SrcLang, TarLang) " +
                "VALUES ('cat', 'chat', 'd', '10000', 'fr-FR', 'pets', 'p', 'noun', 't', 'c', 's', 'n', 'English', 'French')", con).ExecuteNonQuery();
        }
        Wizard(from, "ExportData", "_filename", file);
        // Imports into the install that has no unit. Both checkboxes are set, so TM units and
        // terms are brought in.
        Wizard(to, "ImportData", "_filename", file, "_tmChecked", true, "_termChecked", true);

        using (SQLiteConnection con = to.GetTMConLite())
        {
            con.Open();
            SQLiteDataReader dr = new SQLiteCommand("SELECT source, target, srcLocale, tarLocale, domain, project, note, client, CreationDate FROM frenTM", con).ExecuteReader();
            Assert.True(dr.Read());
            // The unit arrives in frenTM with source and target, and the two locales, the other
            // way round from how it was saved. The creation time is compared by day only.
            Assert.Equal("Le chat|The cat|fr-FR|en-US|pets|p|n|c|2020-01-02", string.Join("|", new[] { 0, 1, 2, 3, 4, 5, 6, 7 }.Select(i => dr[i].ToString())) + "|" + Convert.ToDateTime(dr[8]).ToString("yyyy-MM-dd"));
        }
        using (SqlCeConnection con = to.GetTermConCE())
        {
            con.Open();
            SqlCeDataReader dr = new SqlCeCommand("SELECT Term, Gloss, Definition, Locale, Domain, Project, PoS, TermType, Client, Source, Notes, SrcLang, TarLang FROM EnFr", con).ExecuteReader();
            Assert.True(dr.Read());
            // All 13 columns except UserName must come through unchanged.
            Assert.Equal("cat|chat|d|fr-FR|pets|p|noun|t|c|s|n|English|French", string.Join("|", Enumerable.Range(0, 13).Select(i => dr[i].ToString())));
        }
    }

    [Fact]
    public void ServerTablesGiveANewRowNoId()
    {
        Fluency.FluencyServer fs = Connect(out StandIns.TMTermServer server);
        fs.InsertTerms(new TransferObject.TransferObject { TermList = new List<TransferObject.Term> { new TransferObject.Term { Tablename = "EnFr", tErm = "house", Gloss = "maison", Username = "bob" } } });
        DataTable terms = fs.GetTermDataTable("SELECT * FROM EnFr where username = 'bob'", false);
        // The new row's ID cell holds DBNull, whose ToString is empty, so the table fills in no ID
        // of its own.
        Assert.Equal("", terms.Rows.Add()[0].ToString()); // Manage Terminology files a row without ID as a new term
        server.Stop();
    }

    [Fact]
    public void ServerSignsInOnlyItsUser()
    {
        Fluency.FluencyServer good = Connect(out StandIns.TMTermServer server);
        // A second server with the same user is queried by a client that sends "guess" as its
        // password.
        Fluency.FluencyServer wrong = Connect(out StandIns.TMTermServer other, "guess");
        Assert.Equal("AUTHORIZED", good.TestAuthorize());
        Assert.Equal("NOT_AUTHORIZED", wrong.TestAuthorize());
        other.Stop();
        server.Stop();
    }

    [Fact]
    public void SavedUnitsAreFoundByTheServerSearch()
    {
        Fluency.FluencyServer fs = Connect(out StandIns.TMTermServer server);
        fs.SaveTMs(new TransferObject.TransferObject { TmList = new List<TransferObject.TM> { new TransferObject.TM { TableName = "FrEnTM", Source = "Le chat est noir", Target = "The cat is black", Username = "bob" } } }, false);
        // "Le chat est blanc" shares three of its four words with the saved "Le chat est noir",
        // and the reply is deserialized into a TMItem.
        TransferObject.TMItem item = Utilities.Deserialize<TransferObject.TMItem>(fs.SearchFFTMStandard(new TransferObject.TMQuery { SourceText = "Le chat est blanc", Dict = "FrEn", Percent = 50 }));
        Assert.Equal("The cat is black", item.Target);
        // Exactly one row for bob shows that the unit was stored once.
        Assert.Equal(1, fs.GetTMDataTable("SELECT TOP 5 * FROM FrEnTM where username = 'bob'").Rows.Count);
        server.Stop();
    }

    [Fact]
    public void TermsAreInsertedUpdatedAndDeletedOnTheServer()
    {
        Fluency.FluencyServer fs = Connect(out StandIns.TMTermServer server);
        TransferObject.Term term = new TransferObject.Term { Tablename = "FrEn", tErm = "chat", Gloss = "cat", Username = "bob" };
        TransferObject.TransferObject to = new TransferObject.TransferObject { TermList = new List<TransferObject.Term> { term } };
        // InsertTerms reports success as the string "True".
        Assert.Equal("True", fs.InsertTerms(to));
        // The server assigns the ID, which is copied into GlobalID so that the update and the
        // delete find this row.
        term.GlobalID = Convert.ToInt32(fs.GetTermDataTable("SELECT * FROM FrEn where username = 'bob'", false).Rows[0]["ID"]);
        term.Gloss = "tomcat";
        fs.UpdateTerms(to);
        Assert.Equal("tomcat", fs.GetTermDataTable("SELECT * FROM FrEn", true).Rows[0]["Gloss"]);
        fs.DeleteTermsFromTable(to);
        Assert.Equal(0, fs.GetTermDataTable("SELECT * FROM FrEn", true).Rows.Count);
        server.Stop();
    }

    [Fact]
    public void UpdatesAreListedAndDownloadedAndErrorReportsArrive()
    {
        string folder = TempDir();
        // Folder "1" holds version.txt and a files folder with the one patch file the service is
        // expected to list.
        Directory.CreateDirectory(Path.Combine(folder, "1", "files"));
        File.WriteAllText(Path.Combine(folder, "1", "version.txt"), "99.0.0.0");
        File.WriteAllText(Path.Combine(folder, "1", "files", "a.txt"), "patch");
        int port = FreePort();
        StandIns.UpdateService service = new StandIns.UpdateService(folder);
        service.Start("http://127.0.0.1:" + port + "/");
        // ServiceUrl is set through the type, so it is static and points every WSServices at this
        // service.
        Fluency.WSWebServices.WSServices.ServiceUrl = "http://127.0.0.1:" + port + "/";
        WSServices ws = new WSServices();
        ProductUpdates updates = ws.GetUpdateList(1, 1, 0, 0, 0);
        Assert.Equal("a.txt", updates.PatchFiles[0].Word);
        // GetFileUpdate takes the listed entry's Length value, and the bytes it returns decode as
        // UTF-8 to the text written above.
        Assert.Equal("patch", System.Text.Encoding.UTF8.GetString(ws.GetFileUpdate(updates.PatchFiles[0].Length)));
        Assert.True(ws.SendErrorMessage("crash"));
        // The service keeps each report it receives, and the first report begins with the message
        // sent.
        Assert.StartsWith("crash", service.ErrorReports[0]);
        service.Stop();
    }

    [Fact]
    public void RegistrationIsRefused()
    {
        int port = FreePort();
        StandIns.RegistrationService service = new StandIns.RegistrationService();
        service.Start("http://127.0.0.1:" + port + "/");
        WSRegistrationWebServiceClient.Registration.ServiceUrl = "http://127.0.0.1:" + port + "/";
        // Register must return INVALID_KEY for the key sent to this service.
        Assert.Equal(FluencyEnums.WSRegistrationResultE.INVALID_KEY, new WSRegistrationClient().Register(Fluency.Products.FluencyTypeIdE.Professional, "KEY", "hw", "a@b"));
        service.Stop();
    }
}
