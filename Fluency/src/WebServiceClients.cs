/*
 * Provides SOAP clients for two services. The first reports errors and fetches product updates;
 * the second registers, unregisters and identifies licence keys. Each client reads its address
 * from an appSettings key into a static field once, and every constructor copies that value into
 * Url. A change to the static field therefore reaches only clients created afterwards. Each method
 * passes its arguments to Invoke as an object array whose order must match the service operation's
 * parameters. It then casts element 0 of the reply to the declared return type.
 */
using System.Configuration;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

// Imported by Form1.TargetKeys.cs; the service clients are the two below.
namespace WebServices { }

namespace Fluency.WSWebServices
{
    /// <summary>
    /// Client of the vendor's update and error-report SOAP service; the address is the appSettings key
    /// UpdateServiceUrl (Fluency.exe.config).
    /// </summary>
    [WebServiceBinding(Name = "WSServicesSoap", Namespace = "http://tempuri.org/")]
    public class WSServices : SoapHttpClientProtocol
    {
        /// <summary>
        /// This is null when the key is absent from appSettings.
        /// </summary>
        public static string ServiceUrl = ConfigurationManager.AppSettings["UpdateServiceUrl"];

        public WSServices()
        {
            // Url is set per instance from the static address.
            Url = ServiceUrl;
        }

        /// <summary>
        /// The action string and the name passed to Invoke must match the service's operation name
        /// exactly as it is spelled here.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/RecieveErrorMessage", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void RecieveErrorMessage(string error)
        {
            // A void operation, so the reply array is ignored.
            Invoke("RecieveErrorMessage", new object[] { error });
        }

        /// <summary>The ProductUpdates (XML) of the updates there are for that product and version.</summary>
        [SoapDocumentMethod("http://tempuri.org/CheckForUpdates", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string CheckForUpdates(int product, int major, int minor, int build, int revision)
        {
            // The four version numbers follow the product id in parameter order; the reply is XML
            // text.
            return (string)Invoke("CheckForUpdates", new object[] { product, major, minor, build, revision })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetFileUpdate", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] GetFileUpdate(int fileID)
        {
            // The framework decodes the reply's encoded binary content into the byte array.
            return (byte[])Invoke("GetFileUpdate", new object[] { fileID })[0];
        }
    }
}

namespace WSRegistrationWebServiceClient
{
    /// <summary>
    /// Client of the vendor's licence registration SOAP service; the address is the appSettings key
    /// RegistrationServiceUrl. Results are FluencyEnums.WSRegistrationResultE values (WhatAmI: the edition of a key).
    /// </summary>
    [WebServiceBinding(Name = "RegistrationSoap", Namespace = "http://tempuri.org/")]
    public class Registration : SoapHttpClientProtocol
    {
        public static string ServiceUrl = ConfigurationManager.AppSettings["RegistrationServiceUrl"];

        public Registration()
        {
            Url = ServiceUrl;
        }

        [SoapDocumentMethod("http://tempuri.org/Register", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int Register(int prodID, string regCode, string hardID, string email)
        {
            // The ints returned here and below are result codes defined by the service.
            return (int)Invoke("Register", new object[] { prodID, regCode, hardID, email })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/UnRegister", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int UnRegister(int prodID, string hardID, string regCode)
        {
            // The argument order here is hardID before regCode, the reverse of Register.
            return (int)Invoke("UnRegister", new object[] { prodID, hardID, regCode })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/WhatAmI", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int WhatAmI(string regCode)
        {
            return (int)Invoke("WhatAmI", new object[] { regCode })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/TestService", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string TestService()
        {
            // The operation takes no arguments, so an empty array is passed.
            return (string)Invoke("TestService", new object[0])[0];
        }
    }
}
