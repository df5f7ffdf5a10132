/*
 * Translates a text segment through one of several online machine translation services and returns
 * plain translated text. TranslateText normalizes the language codes. It then either sends an HTTP
 * GET built by BuildRequestUri and pulls the translation out of the response body with a cleanup
 * routine for that service, or hands the work to the Systran class. Failures travel as strings
 * beginning "Error - ", which a chain of substring checks maps to message boxes before the result
 * is cleared. Every result then passes through the user's post-translation replacement rules held
 * on the shared mainForm, which must be assigned before any call.
 */
using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Fluency
{
   
    public static class MT
    {
        /// <summary>
        /// Shared form whose PostMTOptions rules and _myMemoryUrl are read on every call; it is set
        /// from outside this class and never assigned in it.
        /// </summary>
        public static Form1 mainForm;
        /// <summary>
        /// Values are cast to and from the int mtChoice parameter, so their order fixes the
        /// numbers: GOOGLE is 0 and MYMEMORY is 4.
        /// </summary>
        public enum MTChoice
        {
            GOOGLE,
            BING,
            SYSTRAN,
            LanguageWeaver,
            MYMEMORY
        }

        /// <summary>
        /// Matches digits or the letters B, I, U or P enclosed by a # or $ on each side, such as
        /// "#12#" or "$b$"; IgnoreCase admits the lowercase letters.
        /// </summary>
        private static Regex _regexTagCodesAll = new Regex(@"[#\$][0-9BIUP]+[#\$]", RegexOptions.Compiled | RegexOptions.IgnoreCase);

        /// <summary>
        /// Translates the text with the chosen machine translation service and
        /// applies the post-translation replacements to the result.
        /// </summary>
        public static string TranslateText(string langFrom, string langTo, string text, int mtChoice, bool suppressErrors, Enterprise settings)
        {
            string translation = "";
            bool errorOccurred = false;

            // Null or empty text skips the services and the post-translation rules and is returned
            // unchanged.
            if (text != null && text != "")
            {
                if (mtChoice != (int)MTChoice.SYSTRAN)
                {
                    string requestText = "";
                    MTChoice mtChoiceEnum = (MTChoice)mtChoice;
                    
                    // Codes are lowercased and then patched, so "JP" becomes "ja" and "CZ" becomes
                    // "cs"; Replace works on any substring, so the same mapping also applies
                    // inside longer codes.
                    string requestUri = BuildRequestUri(text, langFrom.ToLower().Replace("jp", "ja").Replace("cz", "cs"), langTo.ToLower().Replace("jp", "ja").Replace("cz", "cs"), mtChoiceEnum, settings);

                    Uri uri = new Uri(requestUri);
                    requestText = uri.ToString();
                    HttpWebRequest webRequest = (HttpWebRequest)HttpWebRequest.Create(requestText);
                    // Any exception from the request or the read, including HTTP status errors,
                    // becomes "Error - " plus the exception message, which the cleanup routines
                    // and the checks below recognize by its text.
                    try
                    {
                        // Execute the request
                        WebResponse response = webRequest.GetResponse();
                        Stream stream = response.GetResponseStream();

                        // Retrieve the JSON-escaped translated text
                        StreamReader reader = new StreamReader(stream);
                        translation = reader.ReadToEnd();
                    }
                    catch (Exception ex)
                    {
                        translation = "Error - " + ex.Message;
                    }

                    // The body is parsed even after a failure, so each cleanup routine has to pass
                    // "Error - " strings through for the checks below to see them.
                    translation = ExtractTranslationFromJSONResult(translation, mtChoiceEnum);
                }
                else // Call Systran web service
                {
                    // Each call builds a new Systran object and reinitializes its shared client
                    // with the configured URL before translating.
                    Systran systran = new Systran();
                    systran.InitializeSystran(settings.SystranURL);
                    translation = systran.TranslateText(settings.SystranURL, langFrom.ToLower().Replace("jp", "ja").Replace("cz", "cs"), langTo.ToLower().Replace("jp", "ja").Replace("cz", "cs"), text);
                }

                // Used only in the messages below; the LanguageWeaver choice leaves it empty.
                string mtServerName = "";
                if (mtChoice == (int)MTChoice.BING)
                    mtServerName = "Microsoft Machine Translation server";
                else if (mtChoice == (int)MTChoice.GOOGLE)
                    mtServerName = "Google Machine Translation server";
                else if (mtChoice == (int)MTChoice.MYMEMORY)
                    mtServerName = "Translated.net Machine Translation server";
                else if (mtChoice == (int)MTChoice.SYSTRAN)
                    mtServerName = "Systran Machine Translation server";

                // The checks run in order and only the first match counts, so specific texts must
                // come before general ones: the exact 403 text is tested before the general "(403)
                // Forbidden" case.
                if (translation.Contains("Error - The remote server returned an error: (400) Bad Request"))
                {
                    if (!suppressErrors)
                        MessageBox.Show("The " + mtServerName + " did not respond.", "Machine Translation Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    errorOccurred = true;
                }
                else if (translation.Contains("is an invalid source language"))
                {
                    if (!suppressErrors)
                        MessageBox.Show("The source language is not supported by the " + mtServerName + ".", "Machine Translation Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    errorOccurred = true;
                }
                else if (translation == "Error - The remote server returned an error: (403) Forbidden.")
                {
                    // Matches only the exact exception text, which CleanupGoogle returns
                    // unchanged; text altered by another cleanup falls to the general 403 case.
                    // This message is shown even when suppressErrors is set.
                    MessageBox.Show("Google API key is missing or Google is declining to process your request.", "Google API Key Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    errorOccurred = true;
                }
                else if (translation.Contains("(403) Forbidden"))
                {
                    if (!suppressErrors)
                        MessageBox.Show("The " + mtServerName + " did not accept the username and password.", "Machine Translation Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    errorOccurred = true;
                }
                else if (translation.Contains("is an invalid target language"))
                {
                    if (!suppressErrors)
                        MessageBox.Show("The target language is not supported by the " + mtServerName + ".", "Machine Translation Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    errorOccurred = true;
                }
                else if (translation.Contains("Query length limit excedeed"))
                {
                    if (!suppressErrors)
                        MessageBox.Show("The text is too long for the " + mtServerName + ".", "Machine Translation Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    errorOccurred = true;
                }
                else if (translation.Contains("responseStatus\":400}"))
                {
                    if (!suppressErrors)
                        MessageBox.Show("An unknown error occurred while communicating with the " + mtServerName + ".", "Machine Translation Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    errorOccurred = true;
                }
                else if (translation.Contains("<b>Warning</b>"))
                {
                    if (!suppressErrors)
                        MessageBox.Show("An unknown error occurred while communicating with the " + mtServerName + ".", "Machine Translation Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    errorOccurred = true;
                }
                else if (translation.Contains("Error - The remote name could not be resolved"))
                {
                    if (!suppressErrors)
                        MessageBox.Show("An unknown error occurred while communicating with the " + mtServerName + ".", "Machine Translation Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    errorOccurred = true;
                }

                // Clearing the text on any recognized error keeps error wording out of the result,
                // and the post-translation rules then run on the empty string.
                if (errorOccurred)
                    translation = "";

                return RunPostOps(translation).Trim();
            }
            else return text;
        }

        /// <summary>
        /// Applies each enabled rule in table order, each working on the previous rule's output, so
        /// a rule can depend on earlier ones. Literal rules are escaped first: a Search of "a.b"
        /// becomes the pattern "a\.b" and matches only that text.
        /// </summary>
        private static string RunPostOps(string output)
        {
            // Kept so that any exception, such as an invalid user pattern or a null mainForm,
            // discards every rule applied so far and returns the input as it came in.
            string before = output;

            try
            {
                //Apply any post MT replacements.
                foreach (MTProcessOptionTable.MTRow row in mainForm.PostMTOptions)
                {
                    if (row.Enabled)
                    {
                        output = Regex.Replace(output, row.RegEx ? row.Search : Regex.Escape(row.Search), row.Replace, row.CaseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase);
                    }
                }
                return output;
            }
            catch (Exception)
            {
                return before;
            }
        }

        /// <summary>
        /// Returns the GET address for the chosen service, with the text already line-break encoded
        /// and percent-escaped; LanguageWeaver and any unlisted choice yield an empty string.
        /// </summary>
        private static string BuildRequestUri(string text, string from, string to, MTChoice choice, Enterprise settings)
        {
            string encrypted_keybefore = "YOUR_ENCRYPTED_KEY";
            Int32x q = new Int32x();
            string encrypted_key = q.Dp(encrypted_keybefore);
            string typeEdge_key = "YOUR_BING_APP_ID";
            string google_key = "YOUR_GOOGLE_API_KEY";
            string requestUri = "";

            // Line breaks become "<br/>" before escaping so that they survive the query string,
            // and CleanupGoogle turns them back into "\r\n". EscapeDataString then encodes the
            // result, so "a<br/>b c" becomes "a%3Cbr%2F%3Eb%20c".
            EncodeForAJAX(ref text);
            text = Uri.EscapeDataString(text);

            switch (choice)
            {
                case MTChoice.BING:
                    // A MicrosoftTranslatorUrl app setting overrides the built-in address through
                    // ??, and Chinese is sent as "zh-CHS", so "zh" becomes "zh-CHS".
                    requestUri = (System.Configuration.ConfigurationManager.AppSettings["MicrosoftTranslatorUrl"] ?? "http://api.microsofttranslator.com/v2/Http.svc/Translate") + "?appId=" + typeEdge_key + "&text=" + text + "&from=" + from.Replace("zh", "zh-CHS") + "&to=" + to.Replace("zh", "zh-CHS");
                    break;
                case MTChoice.GOOGLE:
                    // The key comes from the Enterprise settings and the language codes go out
                    // unchanged; a GoogleTranslateUrl app setting can override the address.
                    requestUri = (System.Configuration.ConfigurationManager.AppSettings["GoogleTranslateUrl"] ?? "https://www.googleapis.com/language/translate/v2") + "?key=" + settings.GoogleApiKey + "&source=" + from + "&target=" + to + "&q=" + text;
                    break;
                case MTChoice.LanguageWeaver:
                    requestUri = "";
                    break;
                case MTChoice.MYMEMORY:
                    // Uses the address held on mainForm and asks for JSON output; the pair is
                    // joined with "|" after "zh" is mapped to "zh-CN".
                    requestUri = mainForm._myMemoryUrl + "?q=" + text + "&langpair=" + from.Replace("zh", "zh-CN") + "|" + to.Replace("zh", "zh-CN") + "&of=json&ip=203.0.113.10&de=contact@translator.example";
                    break;
            }

            return requestUri;
        }

        /// <summary>
        /// Order matters: "\r\n" is replaced before a lone "\r" or "\n", so "a\r\nb" yields
        /// "a&lt;br/&gt;b" and not "a&lt;br/&gt;&lt;br/&gt;b". The "&amp;#160;" entity also becomes
        /// a plain space.
        /// </summary>
        private static void EncodeForAJAX(ref string source)
        {
            source = source.Replace("\r\n", "<br/>");
            source = source.Replace("\r", "<br/>");
            source = source.Replace("\n", "<br/>");
            source = source.Replace("&#160;", " ");
        }

        private static void callMyMemoryAJAX_OpenReadCompleted(Object sender, OpenReadCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Extract the translated text from the returned JSON text
        /// </summary>
        /// <returns>Translated text segment</returns>
        private static string ExtractTranslationFromJSONResult(string resultText, MTChoice mtChoice)
        {
            string translationExtract = "";

            // Choices without a case, such as LanguageWeaver, leave the result empty.
            switch (mtChoice)
            {

                case MTChoice.BING:
                    translationExtract = CleanupMicrosoft(resultText);
                    break;
                case MTChoice.GOOGLE:
                    translationExtract = CleanupGoogle(resultText);
                    break;
                case MTChoice.MYMEMORY:
                    translationExtract = CleanupMyMemory(resultText);
                    break;
            }

            return (translationExtract);
        }

        /// <summary>
        /// Takes the text between the first "\"translatedText\": \"" and the next quote followed by
        /// a newline, so it depends on the response being laid out one field per line.
        /// </summary>
        private static string CleanupGoogle(string resultText)
        {
            string returnValue = "";
            string startString = "\"translatedText\": \"";
            string endString = "\"\n";
            int startPos = 0;
            int endPos = 0;

            if (resultText == "Error - The remote server returned an error: (403) Forbidden.")
                returnValue = "Error - The remote server returned an error: (403) Forbidden.";
            else
            {
                startPos = resultText.IndexOf(startString, 0) + startString.Length;
                // IndexOf gives -1 when the marker is absent, so startPos is 18 and fails this
                // test against the marker length of 19, while a match at index 10 gives 29 and
                // passes. A match at index 0 also fails, which cannot occur when the body starts
                // with "{".
                if (startPos > startString.Length)
                {
                    endPos = resultText.IndexOf(endString, startPos);
                    returnValue = resultText.Substring(startPos, endPos - startPos);
                    returnValue = returnValue.Replace("<br/>", "\r\n");
                }
                else if (resultText.StartsWith("Error - "))
                    returnValue = resultText;
                // A body that neither matched nor starts with "Error - " reaches this conversion
                // as an empty string.
                returnValue = Utilities.ConvertHexToChars(returnValue);
            }
            return returnValue;
        }

        /// <summary>
        /// Repeatedly removes the first span from "&lt;" to the next "&gt;", so
        /// "&lt;string&gt;Hallo&lt;/string&gt;" becomes "Hallo"; text with no "&lt;", such as an
        /// "Error - " string, passes through.
        /// </summary>
        private static string CleanupMicrosoft(string output)
        {
            int start = 0;
            int end = 0;
            while (start > -1)
            {
                start = output.IndexOf("<");
                if (start > -1)
                {
                    end = output.IndexOf(">", start) + 1;
                    if (start > -1 && end > start)
                        output = output.Remove(start, end - start);
                }
                else break;
            }

            output = Utilities.ConvertHexToChars(output);

            return output.Trim();
        }

        /// <summary>
        /// Keeps the text after the first "\"translatedText\":\"" up to the next "\"},". If either
        /// marker is missing, the whole response goes on, which lets "Error - " strings reach
        /// TranslateText's checks.
        /// </summary>
        private static string CleanupMyMemory(string output)
        {
            int start = 0;
            int end = 0;
            start = output.IndexOf("\"translatedText\":\"", 0);
            if (start > -1)
            {
                // 18 is the length of the marker, so start now points at the first character of
                // the translated value.
                start += 18;
                end = output.IndexOf("\"},", start);
                if (end > -1)
                {
                    output = output.Substring(start, end - start);
                }
            }

            output = Utilities.ConvertHexToChars(output);

            return output.Trim();
        }
    }


}
