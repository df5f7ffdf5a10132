using System;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using Fluency;
using TransferObject;

// Imported by Form1.ProjectFiles.cs; the client itself is Fluency_Server.FluencyServer (Fluency.FluencyServer in the program's own namespace).
namespace FluencyServer { }
// Imported by Form1.TermDatabase.cs (a websocket library); nothing of it is used.
namespace Alchemy { }
namespace Alchemy.Classes { }

namespace Fluency_Server
{
    /// <summary>
    /// Client of the enterprise TM &amp; Term server at the Enterprise settings' ServiceURL and Port. Each call
    /// posts one TransferObject (SerializeTObj) signed with the user's login, password and machine id, and reads
    /// the TransferObject the server answers; its Result carries the answer (a status, or the XML of a table or
    /// a search result).
    /// </summary>
    public class FluencyServer
    {
        private readonly Enterprise _settings;

        public FluencyServer(Enterprise settings, bool registered)
        {
            _settings = settings;
        }

        private TransferObject.TransferObject Send(TransferObject.TransferObject to, QueryType request)
        {
            to.RequestType = request;
            to.Security = new QuerySecurity { Login = _settings.UserName, Password = _settings.UserPassword, MacAddress = SystemInfo.HardwareID };
            UriBuilder address = new UriBuilder(_settings.ServiceURL) { Port = _settings.Port };
            using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
                return TransferObject.TransferObject.DeserializeTObj(client.UploadString(address.Uri, TransferObject.TransferObject.SerializeTObj(to)));
        }

        /// <summary>AUTHORIZED, NOT_AUTHORIZED or SERVER_ERROR as the server answers; SERVER_NOT_CONNECTED when it can't be reached.</summary>
        public string TestAuthorize()
        {
            try { return Send(new TransferObject.TransferObject(), QueryType.TEST_AUTHORIZE).Result; }
            catch (WebException) { return "SERVER_NOT_CONNECTED"; }
        }

        /// <summary>Sets the user's new password on the server: "True" when it took it.</summary>
        public string ChangePassword(string newPassword)
        {
            return Send(new TransferObject.TransferObject { Query = newPassword }, QueryType.CHANGE_PASSWORD).Result;
        }

        /// <summary>Rows of a SELECT on the server's TM tables; null when the server sends no table.</summary>
        public DataTable GetTMDataTable(string query)
        {
            return ReadTable(Send(new TransferObject.TransferObject { Query = query }, QueryType.TM_GET_TABLE_SINGLE).Result);
        }

        /// <summary>Rows of a SELECT on the server's term tables; allUsers asks for the terms of every user the query names.</summary>
        public DataTable GetTermDataTable(string query, bool allUsers)
        {
            return ReadTable(Send(new TransferObject.TransferObject { Query = query }, allUsers ? QueryType.TERM_TABLE_ALL : QueryType.TERM_TABLE_SINGLE).Result);
        }

        private static DataTable ReadTable(string xml)
        {
            if (!xml.StartsWith("<")) return null;
            DataTable table = new DataTable();
            table.ReadXml(new StringReader(xml));
            return table;
        }

        public string InsertTerms(TransferObject.TransferObject to) { return TermRequest(to, QueryType.TERM_INSERT); }

        /// <summary>"True" when the server took the terms.</summary>
        public string ImportTerms(TransferObject.TransferObject to) { return TermRequest(to, QueryType.TERM_IMPORT); }

        public string UpdateTerms(TransferObject.TransferObject to) { return TermRequest(to, QueryType.TERM_UDPATE); }

        public string DeleteTermsFromTable(TransferObject.TransferObject to) { return TermRequest(to, QueryType.TERM_DELETE); }

        /// <summary>The server's answer, or the message the callers show when it can't be reached.</summary>
        private string TermRequest(TransferObject.TransferObject to, QueryType request)
        {
            try { return Send(to, request).Result; }
            catch (WebException) { return "Unable to connect to Server"; }
        }

        /// <summary>Saves the units: a save replaces the user's unit of the same source, an import adds them.</summary>
        public string SaveTMs(TransferObject.TransferObject to, bool import)
        {
            return Send(to, import ? QueryType.TM_IMPORT : QueryType.TM_SAVE).Result;
        }

        /// <summary>Adds the units of TmList and of Query (tab-separated lines); check skips those stored already.</summary>
        public string ImportTMs(TransferObject.TransferObject to, bool check)
        {
            return Send(to, check ? QueryType.TM_IMPORT_CHECK : QueryType.TM_IMPORT).Result;
        }

        /// <summary>The projects, domains, locales and clients of a language pair's TMs and terms.</summary>
        public DocFilters GetDocFilters(string pair)
        {
            return Utilities.Deserialize<DocFilters>(Send(new TransferObject.TransferObject { TableName = pair }, QueryType.GET_DOC_FILTERS).Result);
        }

        /// <summary>Fuzzy matches of the query's source text: a TMItem (XML) of "#$#$"-joined sources and targets.</summary>
        public string SearchFFTMStandard(TMQuery query)
        {
            return Send(new TransferObject.TransferObject { TmQuery = query }, QueryType.TM_SEARCH).Result;
        }

        /// <summary>Units holding the query's text in their source (or target): a TMItem (XML) whose Source lists them
        /// as the local concordance does. The column searched goes as the request's TableName.</summary>
        public string SearchFFTMConcordance(TMItem result, TMQuery query, bool targetConcordance)
        {
            return Send(new TransferObject.TransferObject { TmQuery = query, TableName = targetConcordance ? "Target" : "Source" }, QueryType.TM_CONCORDANCE).Result;
        }
    }
}

namespace Fluency
{
    /// <summary>The server client under the program's own namespace.</summary>
    public class FluencyServer : Fluency_Server.FluencyServer
    {
        public FluencyServer(Enterprise settings, bool registered) : base(settings, registered) { }
    }
}
