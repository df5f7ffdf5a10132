// Stand-in for the vendor's licence registration SOAP service (WSRegistrationWebServiceClient.Registration:
// Register, UnRegister, WhatAmI, TestService). A licence server can't be stood in for: this one refuses every key,
// so nothing makes the program count as registered.
using System;
using System.Xml;

namespace StandIns
{
    public class RegistrationService : SoapStandIn
    {
        /// <summary>INVALID_KEY of the registration results: no key is known here.</summary>
        private const int InvalidKey = -1;

        public RegistrationService() : base("http://tempuri.org/") { }

        protected override object Call(string method, XmlNode args)
        {
            switch (method)
            {
                case "Register":
                case "UnRegister":
                case "WhatAmI":
                    return InvalidKey;
                case "TestService":
                    return "Registration service on " + Environment.MachineName + ", " + DateTime.Now.ToString("u");
            }
            throw new InvalidOperationException("Unknown method " + method);
        }
    }
}
