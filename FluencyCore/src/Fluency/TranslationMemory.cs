namespace Fluency
{
    using System;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;
    using System.Data.SqlClient;

    using System.Web;

    /// <summary>
    /// Helpers that normalise language-pair codes and import TMX entries into TMX objects.
    /// </summary>
    public class TranslationMemory
    {
        //THIS METHOD SETS THE ENGLISH LANGUAGE TO THE TARGET AND 
        //REVERSES THE ORDER IF NEEDED FOR QUERYING
        /// <summary>
        /// Normalizes the specified LANG pair.
        /// </summary>
        /// <param name="tmx">The TMX.</param>
        /// <returns></returns>
        static public TMX TMInverter(TMX tmx)
        {
            //normalize input
            tmx.Pair = tmx.Pair.ToLower();
            // A trailing "tm" is removed first, so "engfratm" is handled like "engfra".
            if (tmx.Pair.EndsWith("tm"))
                tmx.Pair = tmx.Pair.Substring(0, tmx.Pair.Length - 2);
            string text;
            // Six characters means two three-letter codes. Shorter pairs fall to the two-letter
            // branch below.
            if (tmx.Pair.Length == 6)
            {
                //Considered a valid Lang Pair, now invert it if needed
                if (LanguagePairNeedsInvert(tmx.Pair) && tmx.Pair != "thaien") // "thaien" is this method's own name for Thai with English last
                {
                    // Swaps the two halves, for example "fraeng" becomes "engfra". Source, target
                    // and the two locales are swapped with it so the pair still describes the
                    // text.
                    tmx.Pair = tmx.Pair.Substring(3) + tmx.Pair.Substring(0, 3);
                    text = tmx.Source;
                    tmx.Source = tmx.Target;
                    tmx.Target = text;

                    text = tmx.SrcLocale;
                    tmx.SrcLocale = tmx.TarLocale;
                    tmx.TarLocale = text;
                }
            }
            //check for valid and then do skip/parse mode
            else if (tmx.Pair.Trim() != "")
            {


                //Flip stuff around if starting with en or then
                if (tmx.Pair.Substring(0, 2) == "en")
                {
                    // For example "enfr" becomes "fren", with English moved last. Segments and
                    // locales are swapped to match.
                    tmx.Pair = tmx.Pair.Remove(0, 2) + "en";
                    text = tmx.Source;
                    tmx.Source = tmx.Target;
                    tmx.Target = text;

                    text = tmx.SrcLocale;
                    tmx.SrcLocale = tmx.TarLocale;
                    tmx.TarLocale = text;
                }


                //Get rid of the "the" thai
                if (tmx.Pair.ToLower() == "then")
                    tmx.Pair = "thaien";

            }
            return tmx;
        }

        /// <summary>
        /// Normalizes the LANG pair to en followed by other language or abc followe DEf style (alphabetization)
        /// </summary>
        /// <param name="langPair">The lang pair.</param>
        /// <returns></returns>
        static public string PairNormalizer(string langPair)
        {
            // The tm stripping and length rules match TMInverter, but only the string is returned.
            // No TMX is touched.
            langPair = langPair.ToLower();
            if (langPair.EndsWith("tm"))
                langPair = langPair.Substring(0, langPair.Length - 2);

            if (langPair.Length == 6)
            {
                //Special case where Thai needs to be set to enth instead of thais
                if (langPair.EndsWith("thai"))
                {
                    if (langPair.StartsWith("en"))
                        return ("enth");
                    else
                        return langPair;
                }

                string src = langPair.Substring(0, 3).ToLower();
                string tar = langPair.Substring(3).ToLower();

                //if in reverse first thing is smaller
                if (string.Compare(src, tar) > 0)
                {
                    langPair = tar + src;
                }
            }
            else
            {
                //Case: English is always last
                if (langPair.Substring(0, 2) == "en")
                {
                    langPair = langPair.Remove(0, 2) + "en";
                }

                //Correct THEn to THAi since TaisZYmem is not languagepair indenpedent
                langPair = langPair.Replace("then", "thaien");
            }
            return langPair;
        }

        /// <summary>
        /// We need to ALWAIS invert if language starts with en (EN always last for wordfast pro)
        /// </summary>
        /// <param name="abbPair">The abb pair.</param>
        /// <returns></returns>
        static public bool LanguagePairNeedsInvert(string abbPair)
        {
            //Remove the "TM" if present
            if (abbPair.ToLower().EndsWith("tm"))
                abbPair = abbPair.Substring(0, abbPair.Length - 2);

            // This uses the same comparison as PairNormalizer, so a pair it reports as needing
            // inversion is exactly one that PairNormalizer would reorder.
            if (abbPair.Length == 6)
            {
                string src = abbPair.Substring(0, 3).ToLower();
                string tar = abbPair.Substring(3).ToLower();

                //first string greater than the second, we need invert
                if (string.Compare(src, tar) > 0)
                    return true;
                //Strings are equal, or in correct order
                else
                    return false;
            }
            //Case where we have two letter language pair like Ch thus the need for 4 length
            else if (abbPair.Length == 4)
            {
                //Case: English is always last
                if (abbPair.Substring(0, 2) == "en")
                    return true;
                else
                    return false;
            }

            else //If bad data just leave alone without inverting
                return false;
        }

        /// <summary>
        /// Gets the x amount of words from the string text segment.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="wordCount">The x.</param>
        /// <param name="language">The language.</param>
        /// <returns></returns>
        static public string GetXWords(string text, int wordCount, string language)
        {
            string newString = "";
            text = text.Trim();

            //For Latin languages
            if (LanguageConversion.isTextHaveSpace(language))
            {
                // The loop stops one word past wordCount and records where that word starts. The
                // text is then cut just before it, keeping wordCount words.
                string[] wordSplit = text.Split(Words.wordSplit);
                int index = 0;
                // IndexOf searches from the end of the previous word, so a repeated word matches its
                // later occurrence. A word that is also a substring of an earlier word cannot
                // match inside that earlier word.
                for (int i = 0; i <= wordCount && i < wordSplit.Length; i++)
                    index = text.IndexOf(wordSplit[i], i == 0 ? 0 : index + wordSplit[i - 1].Length);

                //Make sure wordSplit is smaller than index count to prevent error
                if (wordCount < wordSplit.Length)
                    newString = text.Substring(0, index);
                else
                    newString = text;
            }
            else
            {
                //Cut the string down to appropriate size for asian languages
                newString = text.Substring(0, Math.Min(wordCount, text.Length));
            }

            //This collapses runs of spaces into one
            System.Text.RegularExpressions.Regex csE = new System.Text.RegularExpressions.Regex("[ ]+");
            // Runs of spaces left around the cut are collapsed into one, and the result is
            // trimmed.
            newString = csE.Replace(newString, " ");

            return newString.Trim();
        }

        /// <summary>
        /// Removes the x amount of words from beginning of string.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="numWords">The num words.</param>
        /// <param name="language">The language.</param>
        /// <returns></returns>
        static public string RemoveXWordsBegin(string text, int numWords, string language)
        {
            text = text.Trim();
            string newString = "";



            //Latin languages
            if (LanguageConversion.isTextHaveSpace(language))
            {
                string[] wordSplit = text.Split(Words.wordSplit);
                int index = 0;
                // This finds the start of word numWords, counting from 0, and keeps the text from
                // there. For example, with numWords 2, "a b c d" becomes "c d".
                for (int i = 0; i <= numWords && i < wordSplit.Length; i++)
                    index = text.IndexOf(wordSplit[i], i == 0 ? 0 : index + wordSplit[i - 1].Length);

                // When numWords is at least the word count, index stays at the last word found, so
                // that word remains.
                newString = text.Substring(index);
            }
            else
            {
                //Asian languages
                newString = text.Remove(0, Math.Min(numWords, text.Length));
            }
            return newString.Trim();
        }

        /// <summary>
        /// Imports from a list of TMXEntries
        /// </summary>
        /// <param name="imports">The imports.</param>
        /// <returns></returns>
        static public List<TMX> ImportFromTMXEntryList(List<string> selectedPairs, List<TMXEntry> imports, string project, string client, string domain)
        {
            List<TMX> tempTMXList = new List<TMX>();
            TMX tmx = new TMX();
            string notes = "";
            // Each entry can carry several target languages. tLang, tSeg, srclocale and tarlocale
            // are indexed together and must be equally long.
            foreach (TMXEntry thisExtTMX in imports)
            {
                // Now we start looking...
                for (int index = 0; index < thisExtTMX.tLang.Count; index++)
                {
                    notes = "";
                    string srcLang = thisExtTMX.sLang;
                    string tarLang = thisExtTMX.tLang[index];
                    srcLang = LanguageResource.GetLongCodeFromShortCode(srcLang);
                    tarLang = LanguageResource.GetLongCodeFromShortCode(tarLang);

                    string langPairLongCode = srcLang + tarLang;

                    // Only pairs that the user selected, written in long codes as "src <-> tar" in
                    // lowercase, are imported.
                    if (selectedPairs.Contains(srcLang.ToLower() + " <-> " + tarLang.ToLower()) == true)
                    {
                        try
                        {
                            // Metadata from the file indicating project/client/domain is only used when no value
                            // was given yet
                            if (thisExtTMX.project != null)
                            {
                                project = (project == "") ? thisExtTMX.project : project;
                            }

                            if (thisExtTMX.domain != null)
                            {
                                domain = (domain == "") ? thisExtTMX.domain : domain;
                            }

                            if (thisExtTMX.client != null)
                            {
                                client = (client == "") ? thisExtTMX.client : client;
                            }

                            if (thisExtTMX.note != null)
                                notes = thisExtTMX.note;

                            // A new TMX is built for every added entry, so list items never share
                            // an instance.
                            tmx = new TMX();
                            tmx.Pair = langPairLongCode;

                            // Segments and metadata are HTML-decoded, so the stored text holds
                            // entities in decoded form.
                            tmx.Source = HttpUtility.HtmlDecode(thisExtTMX.sSeg);
                            tmx.Target = HttpUtility.HtmlDecode(thisExtTMX.tSeg[index]);
                            tmx.SrcLocale = LanguageConversion.GetCountryCodeFromLocale(thisExtTMX.srclocale[index]);
                            tmx.TarLocale = LanguageConversion.GetCountryCodeFromLocale(thisExtTMX.tarlocale[index]);
                            tmx.Domain = HttpUtility.HtmlDecode(domain);
                            tmx.Project = HttpUtility.HtmlDecode(project);
                            tmx.Client = HttpUtility.HtmlDecode(client);
                            tmx.Note = HttpUtility.HtmlDecode(notes);
                            if (thisExtTMX.changeDate != null)
                                tmx.ChangeDate = thisExtTMX.changeDate;
                            else
                                tmx.ChangeDate = null;
                            if (thisExtTMX.creationDate != null)
                                tmx.CreationDate = thisExtTMX.creationDate;
                            else
                                tmx.CreationDate = null;
                            tmx.CreationID = HttpUtility.HtmlDecode(thisExtTMX.creationID);
                            tmx.PropertyType = HttpUtility.HtmlDecode(thisExtTMX.propertyType);

                            // Any exception while building an entry drops only that entry. Import
                            // continues with the rest.
                            tempTMXList.Add(tmx);
                        }
                        catch
                        {
                            // Something bad happened. Just quietly drop it for now
                        }
                    }
                }
            }
            return tempTMXList;
        }
    }
}
