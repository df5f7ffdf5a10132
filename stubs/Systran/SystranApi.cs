// Stand-in for the SYSTRAN translation web service proxy (namespace SYSTRANApi, a SOAP web reference of the vendor's
// server): Translate and GetInfo post a request of name/value options to the service at Url (document/literal,
// wrapped) and read the options it answers. StandIns.MTServices answers it on this machine.
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace SYSTRANApi
{
    [WebServiceBinding(Name = "SystranTranslationWebServiceSoap", Namespace = SystranTranslationWebService.Ns)]
    public class SystranTranslationWebService : SoapHttpClientProtocol
    {
        public const string Ns = "urn:systran:api";

        public SystranTranslationWebService() { }

        public SystranTranslationWebService(string url) { Url = url; }

        /// <summary>Starts a translation: options lp ("en_fr"), input_text, translate_source; answers status and requestid
        /// (status "100" when done, with output_text, or error).</summary>
        [SoapDocumentMethod(Ns + "#Translate", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public SystranApiResponse Translate(SystranApiRequest request)
        {
            return (SystranApiResponse)Invoke("Translate", new object[] { request })[0];
        }

        /// <summary>The state of a translation by its requestid option: status, and output_text once status is "100".</summary>
        [SoapDocumentMethod(Ns + "#GetInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public SystranApiResponse GetInfo(SystranApiRequest request)
        {
            return (SystranApiResponse)Invoke("GetInfo", new object[] { request })[0];
        }
    }

    public class SystranApiRequest
    {
        [XmlElement("option")]
        public Option[] option;
    }

    public class SystranApiResponse
    {
        [XmlElement("option")]
        public Option[] option;
    }

    /// <summary>One option: &lt;option name="lp"&gt;en_fr&lt;/option&gt;.</summary>
    public class Option
    {
        [XmlAttribute]
        public string name;
        [XmlText]
        public string Value;
    }
}
