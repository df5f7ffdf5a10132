/*
 * Runs a translation through a SYSTRAN web service client held in one static field that every
 * instance shares. TranslateText submits the language pair and the text, then polls by request id
 * every two seconds until the service reports status "100" or an error. It returns the output text
 * or an empty string. InitializeSystran always replaces the shared client, while TranslateText and
 * the URL property create one only when none exists.
 */
using System;
using System.Collections;
using System.Threading;
using System.Web;

namespace Fluency
{
    using SYSTRANApi;

    public class Systran
    {
        /// <summary>
        /// Shared by all instances and calls, so initializing one Systran object changes the client
        /// that every other object uses.
        /// </summary>
        private static SystranTranslationWebService _tws = null;

        public static String TranslationWebServiceUrl
        {
            // Returns null until a client has been created by this setter, InitializeSystran or
            // TranslateText.
            get { return _tws != null ? _tws.Url : null; }
            set
            {
                if (_tws == null)
                {
                    _tws = new SystranTranslationWebService();
                }
                _tws.Url = value;
            }
        }

        public void InitializeSystran(string url)
        {
            _tws = new SystranTranslationWebService(url);
        }

        public string TranslateText(string url, string from, string to, string text)
        {
            if (_tws == null)
                _tws = new SystranTranslationWebService(url);

            SystranApiRequest SAR;

            // The language pair is the two codes joined by an underscore, so "en" and "ja" give
            // "en_ja".
            string SystranLang = from + "_" + to;
            SAR = new SystranApiRequest();
            SAR.option = new Option[3];
            SAR.option[0] = new Option();
            SAR.option[0].name = "lp";
            SAR.option[0].Value = SystranLang;
            SAR.option[1] = new Option();
            SAR.option[1].name = "input_text";
            SAR.option[1].Value = text;
            SAR.option[2] = new Option();
            SAR.option[2].name = "translate_source";
            SAR.option[2].Value = "string";
            // The first response may already carry the result; otherwise its requestid is needed
            // for the polling below.
            SystranApiResponse Response = _tws.Translate(SAR);

            string Status = null;
            string RequestId = null;
            string Error = null;
            foreach (Option Option1 in Response.option)
            {
                if (Option1.name == "status")
                {
                    Status = Option1.Value;
                }
                else if (Option1.name == "requestid")
                {
                    RequestId = Option1.Value;
                }
                else if (Option1.name == "error")
                {
                    Error = Option1.Value;
                }
            }
            // Blocks the calling thread with two-second waits between GetInfo calls; each poll
            // updates Status and Error but keeps the first RequestId.
            while (Status != "100" && Error == null)
            {
                Thread.Sleep(TimeSpan.FromSeconds(2));
                SAR = new SystranApiRequest();
                SAR.option = new Option[1];
                SAR.option[0] = new Option();
                SAR.option[0].name = "requestid";
                SAR.option[0].Value = RequestId;
                Response = _tws.GetInfo(SAR);
                foreach (Option Option1 in Response.option)
                {
                    if (Option1.name == "status")
                    {
                        Status = Option1.Value;
                    }
                    else if (Option1.name == "error")
                    {
                        Error = Option1.Value;
                    }
                }
            }

            // Built from the last response received; a later option with the same name overwrites
            // an earlier one.
            Hashtable restable = new Hashtable();
            foreach (Option Prop in Response.option)
            {
                restable[Prop.name] = Prop.Value;
            }
            if ((string)restable["error"] == null)
            {
                try
                {
                    // A response without output_text makes ToString throw on null, and the catch
                    // turns this into an empty string, the same result a reported error gives.
                    return restable["output_text"].ToString();
                }
                catch
                {
                    return "";
                }
            }
            else
            {
                return "";
            }
        }
    }
}
