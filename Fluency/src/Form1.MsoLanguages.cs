/*
 * Maps a target locale such as "fr-ca" to the NetOffice MsoLanguageID that Office uses. It first
 * looks up the locale's language name and then, for languages with regional variants, checks the
 * text after the first hyphen. It also runs machine translation of the current document on a
 * BackgroundWorker. MTTran checks the preference fields, asks whether translated segments should
 * be marked incomplete, opens an MTStatus window and starts the worker with that answer. DoWork
 * hands the work to PerformMT, ProgressChanged feeds the status window and the taskbar, and
 * RunWorkerCompleted shows the reported segment, resets the taskbar and closes the window.
 * _mtStatus is shared by these handlers, so it must exist before the worker starts and is disposed
 * only on completion.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Fluency.Properties;
using Microsoft.WindowsAPICodePack.Taskbar;

namespace Fluency;

public partial class Form1 : Form, IDualDocSerchable
{
    /// <summary>
    /// Works in two steps. The language name from LanguageConversion.GetLanguageFromLocale selects
    /// the outer case; for Arabic, Chinese, Dutch, English, French, Gaelic, German, Italian,
    /// Romanian, Russian and Spanish, the region suffix then selects a variant. Every other listed
    /// language maps to one fixed ID whatever its region. Names the switch does not list keep the
    /// English US default. Worked example: "es-mx" gives "spanish" and "mx", so the result is
    /// msoLanguageIDMexicanSpanish.
    /// </summary>
    public NetOffice.OfficeApi.Enums.MsoLanguageID GetMicrosoftMsoFromTarget(string targetLocale)
    {
        // English US is returned for any language name not matched below. It is also returned for
        // Gaelic with a region other than ie or gb, because that path never assigns result.
        NetOffice.OfficeApi.Enums.MsoLanguageID result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDEnglishUS;
        // Lowercased so the case labels, which are all lowercase, match however the name is
        // capitalised. Multiword names keep their spaces, as in "norwegian bokmål" and "western
        // frisian".
        string text = LanguageConversion.GetLanguageFromLocale(targetLocale).ToLower();
        // Takes everything after the first hyphen. With no hyphen, IndexOf returns -1 and the
        // start becomes 0, so the whole locale is kept: "de" yields "de", which matches no German
        // region and gives standard German. "zh-hant-tw" yields "hant-tw", which matches no region
        // label. The suffix is not lowercased, so region labels match only lowercase input;
        // "en-GB" yields "GB" and falls to English US.
        string value = targetLocale.Substring(targetLocale.IndexOf('-') + 1);
        // The switch works on this copy; text and text2 hold the same lowercased name.
        string text2 = text;
        switch (text2)
        {
            case "afrikaans":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDAfrikaans;
                break;
            case "albanian":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDAlbanian;
                break;
            case "amharic":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDAmharic;
                break;
            case "arabic":
                // Regions are compared as two-letter lowercase codes. Any other suffix, such as
                // "sa", or a locale with no region, gives the generic Arabic ID.
                switch (value)
                {
                    case "dz":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDArabicAlgeria;
                        break;
                    case "bh":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDArabicBahrain;
                        break;
                    case "eg":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDArabicEgypt;
                        break;
                    case "iq":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDArabicIraq;
                        break;
                    case "jo":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDArabicJordan;
                        break;
                    case "kw":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDArabicKuwait;
                        break;
                    case "lb":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDArabicLebanon;
                        break;
                    case "ly":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDArabicLibya;
                        break;
                    case "ma":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDArabicMorocco;
                        break;
                    case "om":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDArabicOman;
                        break;
                    case "qa":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDArabicQatar;
                        break;
                    case "sy":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDArabicSyria;
                        break;
                    case "tn":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDArabicTunisia;
                        break;
                    case "ae":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDArabicUAE;
                        break;
                    case "ye":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDArabicYemen;
                        break;
                    default:
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDArabic;
                        break;
                }
                break;
            case "armenian":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDArmenian;
                break;
            case "assamese":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDAssamese;
                break;
            // Azerbaijani always gets the Latin-script Azeri ID; neither region nor script is
            // consulted.
            case "azerbaijan":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDAzeriLatin;
                break;
            case "basque":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDBasque;
                break;
            case "byelorussian":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDByelorussian;
                break;
            case "bengali":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDBengali;
                break;
            case "bulgarian":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDBulgarian;
                break;
            case "burmese":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDBurmese;
                break;
            case "catalan":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDCatalan;
                break;
            case "cherokee":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDCherokee;
                break;
            case "chinese":
                // Only Hong Kong, Macao, Singapore and Taiwan are singled out. "tw" is the one
                // suffix that gives Traditional Chinese, while "cn" and every other suffix give
                // Simplified Chinese.
                switch (value)
                {
                    case "hk":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDChineseHongKongSAR;
                        break;
                    case "mo":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDChineseMacaoSAR;
                        break;
                    case "sg":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDChineseSingapore;
                        break;
                    case "tw":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDTraditionalChinese;
                        break;
                    default:
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDSimplifiedChinese;
                        break;
                }
                break;
            case "croatian":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDCroatian;
                break;
            case "czech":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDCzech;
                break;
            case "danish":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDDanish;
                break;
            case "divehi":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDDivehi;
                break;
            case "dutch":
                // Belgium is the only Dutch region with its own ID; "nl" and any other suffix give
                // plain Dutch.
                if (value == "be")
                {
                    result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDBelgianDutch;
                }
                else
                {
                    result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDDutch;
                }
                break;
            case "edo":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDEdo;
                break;
            case "english":
                // Caribbean English is chosen by "bb" alone. Unlisted regions, including "us"
                // itself, get English US, the same value as the method-wide fallback.
                switch (value)
                {
                    case "au":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDEnglishAUS;
                        break;
                    case "bz":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDEnglishBelize;
                        break;
                    case "ca":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDEnglishCanadian;
                        break;
                    case "bb":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDEnglishCaribbean;
                        break;
                    case "ie":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDEnglishIreland;
                        break;
                    case "jm":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDEnglishJamaica;
                        break;
                    case "nz":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDEnglishNewZealand;
                        break;
                    case "ph":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDEnglishPhilippines;
                        break;
                    case "za":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDEnglishSouthAfrica;
                        break;
                    case "tt":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDEnglishTrinidadTobago;
                        break;
                    case "gb":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDEnglishUK;
                        break;
                    case "zw":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDEnglishZimbabwe;
                        break;
                    case "id":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDEnglishIndonesia;
                        break;
                    default:
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDEnglishUS;
                        break;
                }
                break;
            case "estonian":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDEstonian;
                break;
            case "faeroese":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDFaeroese;
                break;
            case "filipino":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDFilipino;
                break;
            case "finnish":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDFinnish;
                break;
            case "fulfulde":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDFulfulde;
                break;
            case "french":
                // "gp" and "gf" both map to the French West Indies ID, so two suffixes share one
                // result. "fr" and unlisted regions give plain French.
                switch (value)
                {
                    case "be":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDBelgianFrench;
                        break;
                    case "cm":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDFrenchCameroon;
                        break;
                    case "ca":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDFrenchCanadian;
                        break;
                    case "ci":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDFrenchCotedIvoire;
                        break;
                    case "lu":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDFrenchLuxembourg;
                        break;
                    case "ml":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDFrenchMali;
                        break;
                    case "mc":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDFrenchMonaco;
                        break;
                    case "re":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDFrenchReunion;
                        break;
                    case "sn":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDFrenchSenegal;
                        break;
                    case "ma":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDFrenchMorocco;
                        break;
                    case "ht":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDFrenchHaiti;
                        break;
                    case "ch":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDSwissFrench;
                        break;
                    case "gp":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDFrenchWestIndies;
                        break;
                    case "gf":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDFrenchWestIndies;
                        break;
                    case "cd":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDFrenchZaire;
                        break;
                    default:
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDFrench;
                        break;
                }
                break;
            // Matches only the full two-word name, so a lookup returning just "frisian" would keep
            // the English US default.
            case "western frisian":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDFrisianNetherlands;
                break;
            case "gaelic":
                // This inner switch has no default. For any region other than ie or gb, result
                // keeps its initial English US value instead of a Gaelic ID.
                switch (value)
                {
                    case "ie":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDGaelicIreland;
                        break;
                    case "gb":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDGaelicScotland;
                        break;
                }
                break;
            case "galician":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDGalician;
                break;
            case "georgian":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDGeorgian;
                break;
            case "german":
                // Austria, Liechtenstein, Luxembourg and Switzerland have their own IDs; "de" and
                // other suffixes give standard German.
                switch (value)
                {
                    case "at":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDGermanAustria;
                        break;
                    case "li":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDGermanLiechtenstein;
                        break;
                    case "lu":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDGermanLuxembourg;
                        break;
                    case "ch":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDSwissGerman;
                        break;
                    default:
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDGerman;
                        break;
                }
                break;
            case "greek":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDGreek;
                break;
            case "guarani":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDGuarani;
                break;
            case "gujarati":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDGujarati;
                break;
            case "hausa":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDHausa;
                break;
            case "hawaiian":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDHawaiian;
                break;
            case "hebrew":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDHebrew;
                break;
            case "hindi":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDHindi;
                break;
            case "hungarian":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDHungarian;
                break;
            case "ibibio":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDIbibio;
                break;
            case "icelandic":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDIcelandic;
                break;
            case "igbo":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDIgbo;
                break;
            case "indonesian":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDIndonesian;
                break;
            case "inuktitut":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDInuktitut;
                break;
            case "italian":
                // Only Swiss Italian is distinguished; "it" and every other suffix give Italian.
                if (value == "ch")
                {
                    result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDSwissItalian;
                }
                else
                {
                    result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDItalian;
                }
                break;
            case "japanese":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDJapanese;
                break;
            case "kannada":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDKannada;
                break;
            case "kanuri":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDKanuri;
                break;
            case "kashmiri":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDKashmiri;
                break;
            case "kazakh":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDKazakh;
                break;
            case "khmer":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDKhmer;
                break;
            case "kirghiz":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDKirghiz;
                break;
            case "konkani":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDKonkani;
                break;
            case "korean":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDKorean;
                break;
            // "kirghiz" and "kyrgyz" both resolve to msoLanguageIDKirghiz, so either spelling from
            // the locale lookup gives the same ID.
            case "kyrgyz":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDKirghiz;
                break;
            case "lao":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDLao;
                break;
            case "latin":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDLatin;
                break;
            case "latvian":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDLatvian;
                break;
            case "lithuanian":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDLithuanian;
                break;
            case "macedonian":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDMacedonian;
                break;
            // Every Malay locale maps to the Brunei Darussalam ID, because the region suffix is
            // not checked here.
            case "malay":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDMalayBruneiDarussalam;
                break;
            case "malayalam":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDMalayalam;
                break;
            case "maltese":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDMaltese;
                break;
            case "manipuri":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDManipuri;
                break;
            case "marathi":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDMarathi;
                break;
            case "mongolian":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDMongolian;
                break;
            case "nepali":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDNepali;
                break;
            // The label contains the letter å, so the lowercased name must keep that character for
            // this case to match.
            case "norwegian bokmål":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDNorwegianBokmol;
                break;
            case "norwegian nynorsk":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDNorwegianNynorsk;
                break;
            case "oriya":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDOriya;
                break;
            case "oromo":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDOromo;
                break;
            case "pashto":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDPashto;
                break;
            case "polish":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDPolish;
                break;
            // The region suffix is ignored, so every Portuguese locale gives the single Portuguese
            // ID.
            case "portuguese":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDPortuguese;
                break;
            case "punjabi":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDPunjabi;
                break;
            case "romansh":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDRhaetoRomanic;
                break;
            case "romanian":
                // Only "md" selects the Moldova variant; every other suffix, including "ro", gives
                // Romanian.
                if (value == "md")
                {
                    result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDRomanianMoldova;
                }
                else
                {
                    result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDRomanian;
                }
                break;
            case "russian":
                // Same single check as Romanian: "md" gives the Moldova variant and anything else
                // gives Russian.
                if (value == "md")
                {
                    result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDRussianMoldova;
                }
                else
                {
                    result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDRussian;
                }
                break;
            case "sami":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDSamiLappish;
                break;
            case "sanskrit":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDSanskrit;
                break;
            // Serbian always gets the Cyrillic ID, whatever script or region the locale carries.
            case "serbian":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDSerbianCyrillic;
                break;
            case "sinhalese":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDSinhalese;
                break;
            case "sindhi":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDSindhi;
                break;
            case "slovak":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDSlovak;
                break;
            case "slovenian":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDSlovenian;
                break;
            case "somali":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDSomali;
                break;
            case "sorbian":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDSorbian;
                break;
            case "spanish":
                // Mexico maps to msoLanguageIDMexicanSpanish, the one Spanish variant not named in
                // the Spanish-plus-country pattern. "es" and unlisted suffixes give the generic
                // Spanish ID.
                switch (value)
                {
                    case "ar":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDSpanishArgentina;
                        break;
                    case "bo":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDSpanishBolivia;
                        break;
                    case "cl":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDSpanishChile;
                        break;
                    case "co":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDSpanishColombia;
                        break;
                    case "cr":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDSpanishCostaRica;
                        break;
                    case "do":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDSpanishDominicanRepublic;
                        break;
                    case "ec":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDSpanishEcuador;
                        break;
                    case "sv":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDSpanishElSalvador;
                        break;
                    case "gt":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDSpanishGuatemala;
                        break;
                    case "hn":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDSpanishHonduras;
                        break;
                    case "mx":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDMexicanSpanish;
                        break;
                    case "ni":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDSpanishNicaragua;
                        break;
                    case "pa":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDSpanishPanama;
                        break;
                    case "py":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDSpanishParaguay;
                        break;
                    case "pe":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDSpanishPeru;
                        break;
                    case "pr":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDSpanishPuertoRico;
                        break;
                    case "uy":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDSpanishUruguay;
                        break;
                    case "ve":
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDSpanishVenezuela;
                        break;
                    default:
                        result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDSpanish;
                        break;
                }
                break;
            case "sesotho":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDSesotho;
                break;
            // "sesotho" and "sutu" are two names that map to the same Sesotho ID.
            case "sutu":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDSesotho;
                break;
            case "swahili":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDSwahili;
                break;
            case "swedish":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDSwedish;
                break;
            case "syriac":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDSyriac;
                break;
            case "tajik":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDTajik;
                break;
            case "tamazight":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDTamazight;
                break;
            case "tamil":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDTamil;
                break;
            case "tatar":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDTatar;
                break;
            case "telugu":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDTelugu;
                break;
            case "thai":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDThai;
                break;
            case "tibetan":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDTibetan;
                break;
            case "tigrinya":
                // Tigrinya always maps to the Eritrea variant, whatever the region.
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDTigrignaEritrea;
                break;
            case "tsonga":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDTsonga;
                break;
            case "tswana":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDTswana;
                break;
            case "turkish":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDTurkish;
                break;
            case "turkmen":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDTurkmen;
                break;
            case "ukrainian":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDUkrainian;
                break;
            case "urdu":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDUrdu;
                break;
            // Uzbek always maps to the Latin-script ID, in the same way Azerbaijani maps to Azeri
            // Latin above.
            case "uzbek":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDUzbekLatin;
                break;
            case "venda":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDVenda;
                break;
            case "vietnamese":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDVietnamese;
                break;
            case "welsh":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDWelsh;
                break;
            case "xhosa":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDXhosa;
                break;
            case "yi":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDYi;
                break;
            case "yiddish":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDYiddish;
                break;
            case "yoruba":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDYoruba;
                break;
            case "zulu":
                result = NetOffice.OfficeApi.Enums.MsoLanguageID.msoLanguageIDZulu;
                break;
        }
        // result is an enum value that is assigned a default at the top, so any name that reaches
        // the switch yields some ID.
        return result;
    }

    /// <summary>
    /// Starts machine translation of the current document, or tells the user why it cannot. The
    /// Yes/No question about marking segments comes before the internet and MT preference checks,
    /// so the user answers it even when the run is then refused. The answer reaches the worker as
    /// the RunWorkerAsync argument.
    /// </summary>
    private void MTTran()
    {
        // text and caption are passed to the MTStatus window. caption is fixed; text depends on
        // the engine chosen below.
        string text = "";
        string caption = "Machine Translation";
        // Stays false for any answer other than Yes, so segments are marked incomplete only on an
        // explicit Yes.
        bool flag = false;
        if (MessageBox.Show(this, "Would you like to mark machine translated segments as incomplete?", "Mark Segments", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
            flag = true;
        }
        // Disabled internet takes precedence over disabled MT: when both are off, only the
        // internet message appears.
        if (_disableInternet || !_useMT)
        {
            if (_disableInternet)
            {
                ShowMessageBox("All internet connections are disabled in Preferences.", "No Internet", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (!_useMT)
            {
                ShowMessageBox("Machine Translation is disabled in Tools > Preferences.", "No Machine Translation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        else if (_useMT)
        {
            // CancelAsync only sets a cancellation request that the running work must notice.
            // IsBusy stays true until DoWork returns, so the next check starts a new run only when
            // the worker is already idle.
            if (mtBackgroundWorker.IsBusy)
            {
                mtBackgroundWorker.CancelAsync();
            }
            if (!mtBackgroundWorker.IsBusy)
            {
                // Picks the status text for the selected engine. Any other _mtMode value leaves
                // text empty, and the window shows no description.
                switch (_mtMode)
                {
                    case FluencyEnums.MTChoice.GOOGLE:
                        text = "Performing Machine Translation using Google Translate";
                        break;
                    case FluencyEnums.MTChoice.BING:
                        text = "Performing Machine Translation using Microsoft Translate";
                        break;
                    case FluencyEnums.MTChoice.SYSTRAN:
                        text = "Performing Machine Translation using Systran Translate";
                        break;
                    case FluencyEnums.MTChoice.LanguageWeaver:
                        text = "Performing Machine Translation using Language Weaver";
                        break;
                    case FluencyEnums.MTChoice.MYMEMORY:
                        text = "Performing Machine Translation using MyMemory/Translated.net";
                        break;
                }
                // Any exception raised while reading the current document, creating the status
                // window or starting the worker is caught and dropped. The method then ends
                // without showing a message.
                try
                {
                    // A run needs a non-null, non-empty segment list and non-empty source text;
                    // otherwise the user is asked to open a document.
                    if (_Documents[_curDoc].Segments != null && _Documents[_curDoc].SrcText != "" && _Documents[_curDoc].Segments.Count > 0)
                    {
                        // _mtStatus must be created before RunWorkerAsync because ProgressChanged
                        // and RunWorkerCompleted both use it without a null check. Show(this)
                        // opens it modeless and owned by this form, so the main window keeps
                        // handling the worker's events.
                        _mtStatus = new MTStatus(this, caption, text);
                        _mtStatus.Show(this);
                        // flag is boxed into DoWorkEventArgs.Argument, and the DoWork handler
                        // casts it back with (bool), so the argument must stay a bool.
                        mtBackgroundWorker.RunWorkerAsync(flag);
                    }
                    else
                    {
                        ShowMessageBox("Please open a document first.", "Tip", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                catch
                {
                }
            }
        }
    }

    /// <summary>
    /// BackgroundWorker runs this handler off the UI thread, and the whole job is delegated to
    /// PerformMT with the worker and the event args. The completion handler casts e.Result to int
    /// whenever the run neither failed nor was cancelled, so the work must leave a segment index
    /// there on success.
    /// </summary>
    private void mtBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
    {
        BackgroundWorker sender2 = sender as BackgroundWorker;
        // Unboxes the flag from MTTran. A non-bool argument would throw here, and BackgroundWorker
        // would then report that exception through e.Error in the completion handler.
        bool Mark = (bool)e.Argument;
        PerformMT(sender2, e, Mark);
    }

    /// <summary>
    /// BackgroundWorker raises this on the context that called RunWorkerAsync, here the form's
    /// thread, so the status window and taskbar can be updated directly. The taskbar maximum is
    /// 100, so a report of 40 fills it 40 percent.
    /// </summary>
    private void mtBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
        _mtStatus.UpdateProgress(e.ProgressPercentage);
        SetTaskBarProgress(e.ProgressPercentage, 100);
    }

    /// <summary>
    /// Covers all three endings: error, cancellation and success. e.Result is read only on success,
    /// which matters because RunWorkerCompletedEventArgs.Result throws when the run failed or was
    /// cancelled. The cleanup after the branches runs in every case, so the taskbar is reset and
    /// the status window closed even after an error.
    /// </summary>
    private void mtBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        if (e.Error != null)
        {
            // The taskbar shows the error state while the modal message box is open. After the
            // user dismisses it, the NoProgress call below clears that state.
            SetTaskBarProgressState(TaskbarProgressBarState.Error);
            // Form.ActiveForm is null when none of the application's forms is active, so this form
            // is used as the owner instead.
            MessageBox.Show(Form.ActiveForm ?? this, e.Error.Message);
        }
        else if (!e.Cancelled)
        {
            // e.Result is a segment index, and that segment's Target RTF is loaded into the target
            // editor. For example, a result of 12 loads segment 12's target into WrtbSCTarget, and
            // the next call then makes segment 12 current.
            WrtbSCTarget.Rtf = _Documents[_curDoc].Segments[(int)e.Result].Target;
            // Moves the current sentence to the same index. processMacro is passed as false for
            // this programmatic move.
            ChangeCurrentSentence(CurrentSentenceSetterSpecific, CheckScrollForward, (int)e.Result, processMacro: false);
        }
        SetTaskBarProgressState(TaskbarProgressBarState.NoProgress);
        // This call and UpdateTargetCount run after every ending, so they also run when the run
        // failed or was cancelled partway.
        TranslationFormatInitFromSource();
        // Close removes the status window and Dispose releases it. _mtStatus is not set to null;
        // the next run creates a new window in MTTran before any handler uses the field again.
        _mtStatus.Close();
        _mtStatus.Dispose();
        UpdateTargetCount();
    }
}
