/*
 * Wraps one SOAP operation on SoapHttpClientProtocol in two forms. ConversionRate sends a blocking
 * request and unboxes the single result as a double, while ConversionRateAsync sends the same
 * request in the background and reports it through the ConversionRateCompleted event. The async
 * path uses one cached SendOrPostCallback, which receives InvokeCompletedEventArgs with the
 * results, error and cancellation flag and rewraps them as ConversionRateCompletedEventArgs, whose
 * Result rethrows any failure. Currency values travel as their member names in the request.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Fluency.net.webservicex.www
{
    /// <summary>
    /// Client of the CurrencyConvertor SOAP web service (ConversionRate: how many units of
    /// ToCurrency one unit of FromCurrency buys). The address is the setting
    /// FluencyCore_net_webservicex_www_CurrencyConvertor.
    /// </summary>
    [WebServiceBinding(Name = "CurrencyConvertorSoap", Namespace = "http://www.webserviceX.NET/")]
    public class CurrencyConvertor : SoapHttpClientProtocol
    {
        private SendOrPostCallback ConversionRateOperationCompleted;

        public event ConversionRateCompletedEventHandler ConversionRateCompleted;

        public CurrencyConvertor()
        {
            // The URL is read once, at construction, so later changes to the setting do not affect
            // an existing client.
            Url = Fluency.Properties.Settings.Default.FluencyCore_net_webservicex_www_CurrencyConvertor;
        }

        [SoapDocumentMethod("http://www.webserviceX.NET/ConversionRate", RequestNamespace = "http://www.webserviceX.NET/", ResponseNamespace = "http://www.webserviceX.NET/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public double ConversionRate(Currency FromCurrency, Currency ToCurrency)
        {
            // Invoke throws on a SOAP fault or a transport error, so the cast below runs only on a
            // completed response.
            object[] results = Invoke("ConversionRate", new object[] { FromCurrency, ToCurrency });
            // The wrapped response holds a single value, deserialized as a double to match this
            // method's return type.
            return (double)results[0];
        }

        public void ConversionRateAsync(Currency FromCurrency, Currency ToCurrency)
        {
            // The callback is created on first use and reused by every later call.
            if (ConversionRateOperationCompleted == null)
                ConversionRateOperationCompleted = new SendOrPostCallback(OnConversionRateOperationCompleted);
            // The user state passed is null, so the completed event's UserState is null for every
            // call.
            InvokeAsync("ConversionRate", new object[] { FromCurrency, ToCurrency }, ConversionRateOperationCompleted, null);
        }

        private void OnConversionRateOperationCompleted(object arg)
        {
            // With no subscriber, the result and any error are dropped.
            if (ConversionRateCompleted != null)
            {
                // The event-based pattern posts this callback to the caller's
                // SynchronizationContext, so a call started on a WinForms thread raises the event
                // on that thread.
                InvokeCompletedEventArgs args = (InvokeCompletedEventArgs)arg;
                ConversionRateCompleted(this, new ConversionRateCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }
    }

    public delegate void ConversionRateCompletedEventHandler(object sender, ConversionRateCompletedEventArgs e);

    public class ConversionRateCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal ConversionRateCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        /// <summary>The rate; throws the call's error if it failed.</summary>
        public double Result
        {
            get
            {
                // This throws TargetInvocationException wrapping the call's error, or
                // InvalidOperationException when the call was cancelled, before results is
                // touched.
                RaiseExceptionIfNecessary();
                return (double)results[0];
            }
        }
    }

    /// <summary>ISO 4217 currency codes the service knows.</summary>
    [XmlType(Namespace = "http://www.webserviceX.NET/")]
    public enum Currency
    {
        /// <summary>
        /// XmlSerializer writes the member name, so each name must match the service's code
        /// exactly. Adding or removing names shifts the numeric values but not the XML.
        /// </summary>
        AED, AFN, ALL, AMD, ANG, AOA, ARS, AUD, AWG, AZN, BAM, BBD, BDT, BGN, BHD, BIF, BMD, BND, BOB, BRL, BSD, BTN, BWP, BYN, BZD,
        CAD, CDF, CHF, CLP, CNY, COP, CRC, CUP, CVE, CZK, DJF, DKK, DOP, DZD, EGP, ERN, ETB, EUR, FJD, GBP, GEL, GHS, GIP, GMD, GNF,
        GTQ, GYD, HKD, HNL, HRK, HTG, HUF, IDR, ILS, INR, IQD, IRR, ISK, JMD, JOD, JPY, KES, KGS, KHR, KMF, KPW, KRW, KWD, KYD, KZT,
        LAK, LBP, LKR, LRD, LSL, LYD, MAD, MDL, MGA, MKD, MMK, MNT, MOP, MRU, MUR, MVR, MWK, MXN, MYR, MZN, NAD, NGN, NIO, NOK, NPR,
        NZD, OMR, PAB, PEN, PGK, PHP, PKR, PLN, PYG, QAR, RON, RSD, RUB, RWF, SAR, SBD, SCR, SDG, SEK, SGD, SHP, SLL, SOS, SRD, SSP,
        STN, SYP, SZL, THB, TJS, TMT, TND, TOP, TRY, TTD, TWD, TZS, UAH, UGX, USD, UYU, UZS, VES, VND, VUV, WST, XAF, XCD, XOF, XPF,
        YER, ZAR, ZMW
    }
}
