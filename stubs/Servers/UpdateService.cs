// Stand-in for the vendor's update and error-report SOAP service (WSServices: CheckForUpdates, GetFileUpdate,
// RecieveErrorMessage), which can't be reached: it serves the updates of a folder on this machine and keeps the
// error reports it receives. Folder layout: <folder>/<product id>/version.txt (the version the patches bring),
// notes.txt, an optional file named "critical", and the patch files under files/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace StandIns
{
    public class UpdateService : SoapStandIn
    {
        private readonly string _folder;
        private readonly Dictionary<int, string> _files = new Dictionary<int, string>();

        /// <summary>The error reports received, oldest first (also written to &lt;folder&gt;/ErrorReports).</summary>
        public List<string> ErrorReports { get; } = new List<string>();

        public UpdateService(string folder) : base("http://tempuri.org/")
        {
            _folder = folder;
        }

        protected override object Call(string method, XmlNode args)
        {
            switch (method)
            {
                case "RecieveErrorMessage":
                    string report = Field(args, "error");
                    lock (ErrorReports) ErrorReports.Add(report);
                    Directory.CreateDirectory(Path.Combine(_folder, "ErrorReports"));
                    File.WriteAllText(Path.Combine(_folder, "ErrorReports", DateTime.Now.Ticks + ".txt"), report);
                    return null;
                case "CheckForUpdates":
                    return Updates(Field(args, "product"), new Version(int.Parse(Field(args, "major")), int.Parse(Field(args, "minor")), int.Parse(Field(args, "build")), int.Parse(Field(args, "revision"))));
                case "GetFileUpdate":
                    lock (_files) return File.ReadAllBytes(_files[int.Parse(Field(args, "fileID"))]);
            }
            throw new InvalidOperationException("Unknown method " + method);
        }

        /// <summary>A ProductUpdates (XML): the product's patch files when its version.txt is newer than the caller's
        /// version (each with the id GetFileUpdate takes), else none.</summary>
        private string Updates(string product, Version current)
        {
            string dir = Path.Combine(_folder, product);
            string files = Path.Combine(dir, "files");
            bool newer = File.Exists(Path.Combine(dir, "version.txt")) && Version.Parse(File.ReadAllText(Path.Combine(dir, "version.txt")).Trim()) > current;
            StringBuilder sb = new StringBuilder();
            using (XmlWriter w = XmlWriter.Create(sb, NoDeclaration))
            {
                w.WriteStartElement("ProductUpdates");
                w.WriteElementString("Notes", newer && File.Exists(Path.Combine(dir, "notes.txt")) ? File.ReadAllText(Path.Combine(dir, "notes.txt")) : "");
                w.WriteElementString("Critical", (newer && File.Exists(Path.Combine(dir, "critical"))) ? "true" : "false");
                w.WriteStartElement("PatchFiles");
                if (newer && Directory.Exists(files))
                    foreach (string file in Directory.GetFiles(files, "*", SearchOption.AllDirectories).OrderBy(f => f))
                    {
                        int id;
                        lock (_files) _files[id = _files.Count + 1] = file;
                        w.WriteStartElement("Strint");
                        w.WriteElementString("Length", id.ToString());
                        w.WriteElementString("Word", file.Substring(files.Length + 1).Replace('\\', '/'));
                        w.WriteEndElement();
                    }
                w.WriteEndElement();
                w.WriteEndElement();
            }
            return sb.ToString();
        }
    }
}
