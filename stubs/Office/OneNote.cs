// Stand-in for Microsoft.Office.Interop.OneNote (the OneNote COM PIA; needs an installed OneNote). A notebook file holds its
// text: pages are separated by '\f' and their lines become outline elements of the page XML. Nothing is rendered.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.OneNote
{
    public enum CreateFileType { cftNone = 0 }
    public enum HierarchyScope { hsPages = 4 }
    public enum PageInfo { piBasic = 0 }

    public class ApplicationClass
    {
        private static readonly XNamespace One = "http://schemas.microsoft.com/office/onenote/2013/onenote";
        /// <summary>Open notebooks by ID. A notebook's ID is a GUID made from its full path; a page's ID is "{notebook}{n}{B0}".</summary>
        private static readonly Dictionary<string, string> Notebooks = new Dictionary<string, string>();

        public void OpenHierarchy(string path, string relativeToObjectID, out string objectID, CreateFileType createFileType)
        {
            string full = Path.GetFullPath(path);
            if (!File.Exists(full)) throw new FileNotFoundException("The notebook does not exist.", path);
            using (MD5 md5 = MD5.Create())
                objectID = "{" + new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(full))).ToString().ToUpperInvariant() + "}";
            Notebooks[objectID] = full;
        }

        private static string[] Pages(string notebookID, string method) { return NetOffice.Tools.OfficeFile.ReadParts(Notebooks[notebookID], method); }

        private static string NotebookOf(string pageID) { return pageID.Substring(0, pageID.IndexOf('}') + 1); }

        private static int IndexOf(string pageID) { return int.Parse(pageID.Split('{', '}')[3]) - 1; }

        /// <summary>Lists the notebook's pages as OneNote hierarchy XML.</summary>
        public void GetHierarchy(string startNodeID, HierarchyScope scope, out string xml)
        {
            xml = new XElement(One + "Section", new XAttribute(XNamespace.Xmlns + "one", One), new XAttribute("ID", startNodeID),
                Pages(startNodeID, "GetHierarchy").Select((p, i) => new XElement(One + "Page", new XAttribute("ID", startNodeID + "{" + (i + 1) + "}{B0}"), new XAttribute("name", p.Split('\n')[0])))).ToString();
        }

        public void GetPageContent(string pageID, out string xml, PageInfo pageInfo)
        {
            string page = Pages(NotebookOf(pageID), "GetPageContent")[IndexOf(pageID)];
            xml = new XElement(One + "Page", new XAttribute(XNamespace.Xmlns + "one", One), new XAttribute("ID", pageID), new XAttribute("name", page.Split('\n')[0]),
                new XAttribute("lastModifiedTime", File.GetLastWriteTimeUtc(Notebooks[NotebookOf(pageID)]).ToString("yyyy-MM-ddTHH:mm:ss.000Z")),
                new XElement(One + "Outline", new XElement(One + "OEChildren", page.Split('\n').Select(l => new XElement(One + "OE", new XElement(One + "T", new XCData(l)))))))
                .ToString();
        }

        /// <summary>Writes the text elements of the page XML back as the lines of that page of its notebook.</summary>
        public void UpdatePageContent(string xml, DateTime dateExpectedLastModified)
        {
            XElement page = XElement.Parse(xml);
            string pageID = (string)page.Attribute("ID");
            string[] pages = Pages(NotebookOf(pageID), "UpdatePageContent");
            pages[IndexOf(pageID)] = string.Join("\n", page.Descendants(One + "T").Select(t => t.Value));
            NetOffice.Tools.OfficeFile.WriteParts(Notebooks[NotebookOf(pageID)], pages);
        }
    }
}
