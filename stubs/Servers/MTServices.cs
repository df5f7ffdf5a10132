// Stand-in for the online services Fluency asks for machine translation and exchange rates, which can't be reached
// here: Google Translate (v2 REST, JSON), Microsoft Translator (v2 Http.svc Translate, XML string), MyMemory /
// Translated.net (api/get, JSON for MT and TMX for the TM look-up), the SYSTRAN SOAP translation service
// (SYSTRANApi proxy) and webserviceX.NET's CurrencyConvertor (SOAP ConversionRate). One HttpListener answers each in
// its own request/reply shape. No translation engine is served: a translation is the text received, marked with
// the target language ("[fr] text"). Exchange rates come from the table below (units of a currency per US dollar);
// an unknown currency gets the rate 0.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Text;
using System.Xml;

namespace StandIns
{
    public class MTServices : HttpStandIn
    {
        private const string SystranNs = "urn:systran:api", CurrencyNs = "http://www.webserviceX.NET/";
        private static readonly Dictionary<string, double> PerDollar = new Dictionary<string, double>
        {
            { "USD", 1 }, { "EUR", 0.92 }, { "GBP", 0.79 }, { "JPY", 150 }, { "CNY", 7.2 }, { "KRW", 1330 }, { "CAD", 1.36 },
            { "MXN", 17 }, { "BRL", 5 }, { "CHF", 0.88 }, { "RUB", 90 }, { "INR", 83 }, { "AUD", 1.52 }, { "SEK", 10.5 },
            { "NOK", 10.6 }, { "DKK", 6.9 }, { "PLN", 4 }, { "CZK", 23 }, { "HUF", 360 }, { "TRY", 32 }, { "ILS", 3.7 },
            { "SAR", 3.75 }, { "AED", 3.67 }, { "THB", 36 }, { "TWD", 32 }, { "HKD", 7.8 }, { "ARS", 870 }, { "ZAR", 18.5 }
        };
        private readonly Dictionary<string, string> _systranDone = new Dictionary<string, string>();

        /// <summary>The pseudo-translation of a text into a language.</summary>
        public static string Translate(string text, string to) => "[" + to + "] " + text;

        protected override string Answer(HttpListenerRequest request, string body)
        {
            if (request.HttpMethod == "POST")
                return Soap(body);
            var q = request.QueryString;
            if (request.Url.AbsolutePath.EndsWith("/Translate"))   // Microsoft: appId, text, from, to
                return "<string xmlns=\"http://schemas.microsoft.com/2003/10/Serialization/\">" + SecurityElement(Translate(q["text"], q["to"])) + "</string>";
            if (q["langpair"] != null)                              // MyMemory: q, langpair=from|to, of=json|tmx
            {
                string[] pair = q["langpair"].Split('|');
                string translation = Translate(q["q"], pair[1]);
                if (q["of"] == "tmx")
                    return "<?xml version=\"1.0\" encoding=\"UTF-8\"?><tmx version=\"1.4\"><header srclang=\"" + pair[0] + "\" datatype=\"plaintext\" segtype=\"sentence\" />" +
                        "<body><tu tuid=\"1\"><tuv xml:lang=\"" + pair[0] + "\"><seg>" + SecurityElement(q["q"]) + "</seg></tuv><tuv xml:lang=\"" + pair[1] +
                        "\"><seg>" + SecurityElement(translation) + "</seg></tuv></tu></body></tmx>";
                return "{\"responseData\":{\"translatedText\":\"" + Json(translation) + "\"},\"responseDetails\":\"\",\"responseStatus\":200}";
            }
            // Google: key, source, target, q; the text comes back HTML-escaped, as Google's html format has it.
            return "{\n \"data\": {\n  \"translations\": [\n   {\n    \"translatedText\": \"" +
                Json(Translate(q["q"], q["target"]).Replace("\"", "&quot;").Replace("'", "&#39;")) + "\"\n   }\n  ]\n }\n}\n";
        }

        private static string SecurityElement(string text) => System.Security.SecurityElement.Escape(text);

        private static string Json(string text)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in text)
                sb.Append(c == '"' || c == '\\' ? "\\" + c : c < ' ' ? "\\u" + ((int)c).ToString("x4") : c.ToString());
            return sb.ToString();
        }

        /// <summary>SOAP 1.1, document/literal wrapped: the body's first element is the call.</summary>
        private string Soap(string body)
        {
            XmlDocument doc = new XmlDocument { XmlResolver = null };
            doc.LoadXml(body);
            XmlNode call = doc.SelectSingleNode("/*[local-name()='Envelope']/*[local-name()='Body']/*");
            StringBuilder sb = new StringBuilder();
            using (XmlWriter w = XmlWriter.Create(sb, NoDeclaration))
            {
                w.WriteStartElement("soap", "Envelope", "http://schemas.xmlsoap.org/soap/envelope/");
                w.WriteStartElement("soap", "Body", "http://schemas.xmlsoap.org/soap/envelope/");
                string ns = call.LocalName == "ConversionRate" ? CurrencyNs : SystranNs;
                w.WriteStartElement(call.LocalName + "Response", ns);
                w.WriteStartElement(call.LocalName + "Result", ns);
                if (call.LocalName == "ConversionRate")
                {
                    PerDollar.TryGetValue(Field(call, "FromCurrency"), out double from);
                    PerDollar.TryGetValue(Field(call, "ToCurrency"), out double to);
                    w.WriteString(XmlConvert.ToString(from == 0 ? 0 : Math.Round(to / from, 4)));
                }
                else
                    foreach (KeyValuePair<string, string> option in Systran(call.LocalName, call.SelectNodes("*/*[local-name()='option']")))
                    {
                        w.WriteStartElement("option", ns);
                        w.WriteAttributeString("name", option.Key);
                        w.WriteString(option.Value);
                        w.WriteEndElement();
                    }
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
            }
            return sb.ToString();
        }

        /// <summary>Translate (options lp "en_fr", input_text) is done at once: status 100, a requestid and output_text;
        /// GetInfo (requestid) answers the same again, or status 100 with an error for an unknown id.</summary>
        private List<KeyValuePair<string, string>> Systran(string method, XmlNodeList options)
        {
            Dictionary<string, string> request = new Dictionary<string, string>();
            foreach (XmlNode option in options)
                request[option.Attributes["name"].Value] = option.InnerText;
            List<KeyValuePair<string, string>> answer = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("status", "100") };
            string id, output;
            lock (_systranDone)
                if (method == "Translate")
                {
                    id = (_systranDone.Count + 1).ToString(CultureInfo.InvariantCulture);
                    _systranDone[id] = output = Translate(request["input_text"], request["lp"].Substring(request["lp"].IndexOf('_') + 1));
                }
                else if (!_systranDone.TryGetValue(id = request["requestid"], out output))
                {
                    answer.Add(new KeyValuePair<string, string>("error", "unknown request " + id));
                    return answer;
                }
            answer.Add(new KeyValuePair<string, string>("requestid", id));
            answer.Add(new KeyValuePair<string, string>("output_text", output));
            return answer;
        }
    }
}
