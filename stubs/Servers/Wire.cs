// Shared by the stand-in servers of this folder: an HttpListener loop on this machine, and the text form of the
// program's wire messages (TransferObject XML, sent gzip+base64 when that is shorter, as FluencyCore's
// Utilities.CompressText does). Stands in for no outside code itself.
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace StandIns
{
    public abstract class HttpStandIn
    {
        private HttpListener _listener;
        // The answers go out as UTF-8, so they carry no (UTF-16) declaration of the string they were written to.
        protected static readonly XmlWriterSettings NoDeclaration = new XmlWriterSettings { OmitXmlDeclaration = true };

        /// <summary>Listens on the prefix (e.g. http://127.0.0.1:1987/) until Stop.</summary>
        public void Start(string prefix)
        {
            _listener = new HttpListener();
            _listener.Prefixes.Add(prefix);
            _listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
        }

        public void Stop() => _listener.Close();

        private void Loop()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = _listener.GetContext(); }
                catch (Exception) { return; }
                byte[] answer;
                try
                {
                    string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    answer = Encoding.UTF8.GetBytes(Answer(ctx.Request, body));
                    ctx.Response.ContentType = "text/xml; charset=utf-8";
                }
                catch (Exception ex)
                {
                    ctx.Response.StatusCode = 500;
                    answer = Encoding.UTF8.GetBytes(ex.Message);
                }
                ctx.Response.OutputStream.Write(answer, 0, answer.Length);
                ctx.Response.Close();
            }
        }

        /// <summary>The answer to one request (its body already read).</summary>
        protected abstract string Answer(HttpListenerRequest request, string body);

        /// <summary>Reads a wire message: gzip+base64 text (starting "H4sI") is unpacked first.</summary>
        public static XmlDocument ReadMessage(string text)
        {
            if (text.StartsWith("H4sI"))
                using (GZipStream zip = new GZipStream(new MemoryStream(Convert.FromBase64String(text)), CompressionMode.Decompress))
                    text = new StreamReader(zip, Encoding.UTF8).ReadToEnd();
            XmlDocument doc = new XmlDocument { XmlResolver = null };
            doc.LoadXml(text);
            return doc;
        }

        /// <summary>Text of the first element of that name under node ("" when absent).</summary>
        public static string Field(XmlNode node, string name)
        {
            XmlNode n = node?.SelectSingleNode("*[local-name()='" + name + "']");
            return n == null ? "" : n.InnerText;
        }

        /// <summary>Writes a TransferObject answer: its Result and, when given, its Data.</summary>
        public static string Reply(string result, byte[] data = null)
        {
            StringBuilder sb = new StringBuilder();
            using (XmlWriter w = XmlWriter.Create(sb, NoDeclaration))
            {
                w.WriteStartElement("TransferObject");
                w.WriteElementString("Result", result);
                if (data != null) w.WriteElementString("Data", Convert.ToBase64String(data));
                w.WriteEndElement();
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// A SOAP 1.1 service (document/literal, wrapped, as .NET web services are): each call is the body's first
    /// element, named as the method, with one child per argument; the answer is &lt;MethodResponse&gt;&lt;MethodResult&gt;.
    /// </summary>
    public abstract class SoapStandIn : HttpStandIn
    {
        private readonly string _ns;

        protected SoapStandIn(string ns) { _ns = ns; }

        protected override string Answer(HttpListenerRequest request, string body)
        {
            XmlDocument doc = new XmlDocument { XmlResolver = null };
            doc.LoadXml(body);
            XmlNode call = doc.SelectSingleNode("/*[local-name()='Envelope']/*[local-name()='Body']/*");
            object result = Call(call.LocalName, call);
            StringBuilder sb = new StringBuilder();
            using (XmlWriter w = XmlWriter.Create(sb, NoDeclaration))
            {
                w.WriteStartElement("soap", "Envelope", "http://schemas.xmlsoap.org/soap/envelope/");
                w.WriteStartElement("soap", "Body", "http://schemas.xmlsoap.org/soap/envelope/");
                w.WriteStartElement(call.LocalName + "Response", _ns);
                if (result != null)
                    w.WriteElementString(call.LocalName + "Result", _ns, result is byte[] b ? Convert.ToBase64String(b) : result.ToString());
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
            }
            return sb.ToString();
        }

        /// <summary>Runs the method; null for a method without result.</summary>
        protected abstract object Call(string method, XmlNode args);
    }
}
