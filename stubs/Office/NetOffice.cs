// Stand-in for NetOffice (NetOffice.Core: COMObject, NetOffice.Exceptions, NetOffice.Tools), the Office COM wrapper that
// needs an installed Office. Office documents are plain text files here: pages/slides/sheets are separated by a form feed.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace NetOffice
{
    /// <summary>Base of the wrapped Office objects; Dispose releases nothing but marks the object as released.</summary>
    public class COMObject : IDisposable
    {
        public bool IsDisposed { get; private set; }
        public void Dispose() { IsDisposed = true; }
    }
}

namespace NetOffice.Exceptions
{
    /// <summary>Thrown when an Office method fails; the cause is the inner exception, as NetOffice reports it.</summary>
    public class MethodCOMException : COMException
    {
        public MethodCOMException(string method, Exception inner) : base("Failed to proceed " + method + ".", inner) { }
    }
}

namespace NetOffice.Tools
{
    /// <summary>Reads and writes the text a stand-in Office file holds: parts (pages, slides, sheets) are separated by '\f'.</summary>
    internal static class OfficeFile
    {
        internal static string[] ReadParts(string path, string method)
        {
            try { return File.ReadAllText(path).Replace("\r\n", "\n").Split('\f'); }
            catch (Exception ex) { throw new NetOffice.Exceptions.MethodCOMException(method, ex); }
        }

        internal static void WriteParts(string path, System.Collections.Generic.IEnumerable<string> parts)
        {
            File.WriteAllText(path, string.Join("\f", parts));
        }

        /// <summary>Writes the parts as a web page (one block each) into the temp folder and gives its path.</summary>
        internal static string WritePreview(string path, System.Collections.Generic.IEnumerable<string> parts)
        {
            string page = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(path) + ".htm");
            File.WriteAllText(page, "<html><body>" + string.Concat(System.Linq.Enumerable.Select(parts, p => "<pre>" + System.Net.WebUtility.HtmlEncode(p) + "</pre><hr/>")) + "</body></html>");
            return page;
        }
    }
}
