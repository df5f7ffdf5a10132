// Stand-in for the FluencyFlow workflow service (Enterprise.FlowServiceURL), which can't be had: it keeps the job
// files in a folder on this machine and answers the FluencyFlowFiles window's TransferObject requests (list, get,
// insert a file), signing in against the one user and password it is started with.
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml;

namespace StandIns
{
    public class FlowFilesServer : HttpStandIn
    {
        private readonly string _folder, _user, _password;

        public FlowFilesServer(string folder, string user, string password)
        {
            _folder = folder;
            _user = user;
            _password = password;
            Directory.CreateDirectory(folder);
        }

        protected override string Answer(HttpListenerRequest request, string body)
        {
            XmlNode to = ReadMessage(body).DocumentElement;
            XmlNode security = to.SelectSingleNode("*[local-name()='Security']");
            if (Field(security, "Login") != _user || Field(security, "Password") != _password)
                return Reply("NOT_AUTHORIZED");
            string name = Path.GetFileName(Field(to, "TableName"));
            switch (Field(to, "RequestType"))
            {
                case "FLOW_WSTFILES_GETALLFILES":
                    DataTable files = new DataTable("Files");
                    files.Columns.Add("Filename");
                    files.Columns.Add("Size", typeof(long));
                    files.Columns.Add("Uploaded", typeof(DateTime));
                    foreach (FileInfo f in new DirectoryInfo(_folder).GetFiles().OrderBy(f => f.Name))
                        files.Rows.Add(f.Name, f.Length, f.LastWriteTime);
                    StringWriter sw = new StringWriter();
                    files.WriteXml(sw, XmlWriteMode.WriteSchema);
                    return Reply(sw.ToString());
                case "FLOW_WSTFILESFILEITEM_GETFILE":
                    string path = Path.Combine(_folder, name);
                    return File.Exists(path) ? Reply("True", File.ReadAllBytes(path)) : Reply("False");
                case "FLOW_WSTFILES_INSERT":
                    File.WriteAllBytes(Path.Combine(_folder, name), Convert.FromBase64String(Field(to, "Data")));
                    return Reply("True");
            }
            return Reply("SERVER_ERROR");
        }
    }
}
