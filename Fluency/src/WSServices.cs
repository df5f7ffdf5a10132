/*
 * Wraps the generated WSServices web-service proxy for error reporting and product updates. The
 * constructor attaches network credentials to the proxy, with the four parts supplied by
 * SetWSAccessStrings. Each public method makes one service call and turns any failure into a
 * fallback value instead of an exception: false, a default ProductUpdates, or a one-byte array.
 */
using System;
using Fluency.WSWebServices;
using System.Net;


namespace Fluency
{
public class WSServices
    {
        private Fluency.WSWebServices.WSServices _services;
        public WSServices()
        {
            _services = new Fluency.WSWebServices.WSServices();
            CredentialCache creds = new CredentialCache();
            string authType;
            string userName;
            string pw;
            string domain;
            SetWSAccessStrings(out authType, out userName, out pw, out domain);
            creds.Add(new Uri(_services.Url), authType, new NetworkCredential(userName, pw, domain));
            _services.Credentials = creds;
        }

        private void SetWSAccessStrings(out string authType, out string userName, out string pw, out string domain)
        {
            Int32x i = new Int32x();
            string s = "ijs/LtWm7iY=";
            authType = i.Dp(s);
            s = "Bn3IV7HUTmc=";
            userName = i.Dp(s);
            s = "HBbcHDcyM/jX+zOIOErTbA==";
            pw = i.Dp(s);
            s = "Fs8rLJkSTIwGE+On8j8Gr4uortRDt/Jn";
            domain = i.Dp(s);
        }
        /// <summary>
        /// Returns true only if the service call completes. The message is prefixed when a debugger
        /// is attached. The product version and lower-cased OS info are appended unless the version
        /// already appears. "&lt;br /&gt;" is inserted after each run of line breaks, so
        /// "a\r\n\r\nb" becomes "a\r\n\r\n&lt;br /&gt;b".
        /// </summary>
        public bool SendErrorMessage(string error)
        {
            try
            {
                if (System.Diagnostics.Debugger.IsAttached) error = "Debugger: " + error;
                if (!error.Contains(System.Windows.Forms.Application.ProductVersion))
                {
                    error += "\r\nVersion:" + System.Windows.Forms.Application.ProductVersion.ToString() + " OS: " + SystemInfo.GetOSInfo().ToLower();
                }
                _services.RecieveErrorMessage(System.Text.RegularExpressions.Regex.Replace(error, @"([\r\n]+)", "$1<br />"));

                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Sends the product id and version parts and deserializes the reply; on any failure the
        /// freshly constructed ProductUpdates is returned unchanged.
        /// </summary>
        public ProductUpdates GetUpdateList(int product, int major, int minor, int build, int revision)
        {
            ProductUpdates updatelist = new ProductUpdates();
            try
            {
                updatelist = updatelist.DeserializeUpdate(_services.CheckForUpdates(product, major, minor, build, revision));
                return updatelist;
            }
            catch
            {
                return updatelist;
            }
        }
        public byte[] GetFileUpdate(int fileID)
        {
            // The timeout of 2 * 60 * 1000 = 120,000 ms (two minutes) is set on the shared proxy,
            // so it also applies to later calls made through this instance. On failure the caller
            // gets a one-byte array holding zero, not null.
            _services.Timeout = 2 * 60 * 1000;
            byte[] update = new byte[1];
            try
            {
                update = _services.GetFileUpdate(fileID);
                return update;
            }
            catch
            {
                return update;
            }
        }
    }
 }
