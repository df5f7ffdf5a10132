using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Fluency;
using Xunit;

public class ServerUpdatesTests
{
    static int FreePort()
    {
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    static string TempDir()
    {
        string dir = Path.Combine(Path.GetTempPath(), "serverupd" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    static Fluency.FluencyServer Connect(out StandIns.TMTermServer server, string password = "pw")
    {
        int port = FreePort();
        server = new StandIns.TMTermServer(Path.Combine(TempDir(), "server.db"), "bob", "pw");
        server.Start("http://127.0.0.1:" + port + "/");
        return new Fluency.FluencyServer(new Enterprise { ServiceURL = "http://127.0.0.1", Port = port, UserName = "bob", UserPassword = password }, false);
    }

    [Fact]
    public void ServerSignsInOnlyItsUser()
    {
        Fluency.FluencyServer good = Connect(out StandIns.TMTermServer server);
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
        TransferObject.TMItem item = Utilities.Deserialize<TransferObject.TMItem>(fs.SearchFFTMStandard(new TransferObject.TMQuery { SourceText = "Le chat est blanc", Dict = "FrEn", Percent = 50 }));
        Assert.Equal("The cat is black", item.Target);
        Assert.Equal(1, fs.GetTMDataTable("SELECT TOP 5 * FROM FrEnTM where username = 'bob'").Rows.Count);
        server.Stop();
    }

    [Fact]
    public void TermsAreInsertedUpdatedAndDeletedOnTheServer()
    {
        Fluency.FluencyServer fs = Connect(out StandIns.TMTermServer server);
        TransferObject.Term term = new TransferObject.Term { Tablename = "FrEn", tErm = "chat", Gloss = "cat", Username = "bob" };
        TransferObject.TransferObject to = new TransferObject.TransferObject { TermList = new List<TransferObject.Term> { term } };
        Assert.Equal("True", fs.InsertTerms(to));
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
        Directory.CreateDirectory(Path.Combine(folder, "1", "files"));
        File.WriteAllText(Path.Combine(folder, "1", "version.txt"), "99.0.0.0");
        File.WriteAllText(Path.Combine(folder, "1", "files", "a.txt"), "patch");
        int port = FreePort();
        StandIns.UpdateService service = new StandIns.UpdateService(folder);
        service.Start("http://127.0.0.1:" + port + "/");
        Fluency.WSWebServices.WSServices.ServiceUrl = "http://127.0.0.1:" + port + "/";
        WSServices ws = new WSServices();
        ProductUpdates updates = ws.GetUpdateList(1, 1, 0, 0, 0);
        Assert.Equal("a.txt", updates.PatchFiles[0].Word);
        Assert.Equal("patch", System.Text.Encoding.UTF8.GetString(ws.GetFileUpdate(updates.PatchFiles[0].Length)));
        Assert.True(ws.SendErrorMessage("crash"));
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
        Assert.Equal(FluencyEnums.WSRegistrationResultE.INVALID_KEY, new WSRegistrationClient().Register(Fluency.Products.FluencyTypeIdE.Professional, "KEY", "hw", "a@b"));
        service.Stop();
    }
}
