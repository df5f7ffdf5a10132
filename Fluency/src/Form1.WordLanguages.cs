/*
 * Maps a target locale to the Word language used for spell checking. The locale is split into a
 * language name, taken from LanguageConversion and lower-cased, and a region code, the text after
 * the first hyphen. The name selects a case in the outer switch, and for languages with regional
 * variants an inner switch on the region picks the variant. Anything matching no case ends as US
 * English, which is also the starting value.
 */
using System;
using System.Windows.Forms;
using System.Web.Services;
using System.Data.SqlServerCe;
using System.Speech.Synthesis;
using NetOffice.WordApi;
using NetOffice.OfficeApi;
using NetOffice.PowerPointApi;
using NetOffice.ExcelApi;
using Fluency.Properties;
using NetOffice.WordApi.Enums;
using System.Speech.Recognition;
using System.Net.Mail;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;
using Microsoft.WindowsAPICodePack.Shell;
using System.Data.Common;

namespace Fluency
{
    public partial class Form1 : Form, IDualDocSerchable
    {
        /// <summary>
        /// targetLocale must not be null, because IndexOf and Substring are called on it directly.
        /// The result is always a value from the cases below or US English.
        /// </summary>
        public WdLanguageID GetMicrosoftSpellCheckFromTarget(String targetLocale)
        {
            // This starting value is what comes back whenever no case assigns one. One example is
            // gaelic with a region other than ie or gb.
            WdLanguageID spellcheck = WdLanguageID.wdEnglishUS; 
            // Lower-casing lets the name match the lower-case cases in any capitalisation. Names
            // with spaces or accents, such as western frisian or norwegian bokmål, must still
            // match those characters exactly.
            String language = LanguageConversion.GetLanguageFromLocale(targetLocale).ToLower();
            // Everything after the first hyphen becomes the region. For es-mx, IndexOf gives 2 and
            // Substring(3) is mx. For a locale with no hyphen, IndexOf gives -1 and Substring(0)
            // returns the whole locale. For zh-Hant-TW, the region is Hant-TW. Regions are
            // compared case-sensitively, so only lower-case codes pick a variant.
            String set = targetLocale.Substring(targetLocale.IndexOf('-') + 1);
   
            // Each inner switch runs only for its own language, so a region code can mean
            // different variants under different languages without clashing. Examples are ca under
            // english and french, ma under arabic and french, md under romanian and russian, and
            // ch under french, german and italian.
            switch (language)
            {
                case "afrikaans": spellcheck = WdLanguageID.wdAfrikaans; break;
                case "albanian": spellcheck = WdLanguageID.wdAlbanian; break;
                case "amharic": spellcheck = WdLanguageID.wdAmharic; break;
                // Example: region eg gives Arabic Egypt, while a region not listed, such as sa,
                // falls to the generic Arabic value.
                case "arabic":
                    switch (set)
                    {
                        case "dz": spellcheck = WdLanguageID.wdArabicAlgeria; break;
                        case "bh": spellcheck = WdLanguageID.wdArabicBahrain; break;
                        case "eg": spellcheck = WdLanguageID.wdArabicEgypt; break;
                        case "iq": spellcheck = WdLanguageID.wdArabicIraq; break;
                        case "jo": spellcheck = WdLanguageID.wdArabicJordan; break;
                        case "kw": spellcheck = WdLanguageID.wdArabicKuwait; break;
                        case "lb": spellcheck = WdLanguageID.wdArabicLebanon; break;
                        case "ly": spellcheck = WdLanguageID.wdArabicLibya; break;
                        case "ma": spellcheck = WdLanguageID.wdArabicMorocco; break;
                        case "om": spellcheck = WdLanguageID.wdArabicOman; break;
                        case "qa": spellcheck = WdLanguageID.wdArabicQatar; break;
                        case "sy": spellcheck = WdLanguageID.wdArabicSyria; break;
                        case "tn": spellcheck = WdLanguageID.wdArabicTunisia; break;
                        case "ae": spellcheck = WdLanguageID.wdArabicUAE; break;
                        case "ye": spellcheck = WdLanguageID.wdArabicYemen; break;
                        default: spellcheck = WdLanguageID.wdArabic; break;
                    } break;
                case "armenian": spellcheck = WdLanguageID.wdArmenian; break;
                case "assamese": spellcheck = WdLanguageID.wdAssamese; break;
                // Only the exact name azerbaijan matches, and it always gives the Latin variant
                // without looking at the region.
                case "azerbaijan": spellcheck = WdLanguageID.wdAzerbaijaniLatin; break;
                case "basque": spellcheck = WdLanguageID.wdBasque; break;
                // The name must be spelled byelorussian to match.
                case "byelorussian": spellcheck = WdLanguageID.wdByelorussian; break;
                case "bengali": spellcheck = WdLanguageID.wdBengali; break;
                case "bulgarian": spellcheck = WdLanguageID.wdBulgarian; break;
                case "burmese": spellcheck = WdLanguageID.wdBurmese; break;
                case "catalan": spellcheck = WdLanguageID.wdCatalan; break;
                case "cherokee": spellcheck = WdLanguageID.wdCherokee; break;
                // Example: region tw gives Chinese Taiwan. Region cn, a locale with no hyphen, or
                // a script subtag such as Hant-TW matches no case and gives simplified Chinese.
                case "chinese":
                    switch (set)
                    {
                        case "hk": spellcheck = WdLanguageID.wdChineseHongKongSAR; break;
                        case "mo": spellcheck = WdLanguageID.wdChineseMacaoSAR; break;
                        case "sg": spellcheck = WdLanguageID.wdChineseSingapore; break;
                        case "tw": spellcheck = WdLanguageID.wdChineseTaiwan; break;
                        default: spellcheck = WdLanguageID.wdSimplifiedChinese; break;
                    } break;
                case "croatian": spellcheck = WdLanguageID.wdCroatian; break;
                case "czech": spellcheck = WdLanguageID.wdCzech; break;
                case "danish": spellcheck = WdLanguageID.wdDanish; break;
                case "divehi": spellcheck = WdLanguageID.wdDivehi; break;
                // Only region be selects the Belgian variant, and every other region gives plain
                // Dutch.
                case "dutch":
                    switch (set)
                    {
                        case "be": spellcheck = WdLanguageID.wdBelgianDutch; break;
                        default: spellcheck = WdLanguageID.wdDutch; break;
                    } break;
                case "edo": spellcheck = WdLanguageID.wdEdo; break;
                // Example: region gb gives UK English and bb gives the Caribbean value. Regions
                // us, in or any other unlisted code fall to US English.
                case "english":
                    switch (set)
                    {
                        case "au": spellcheck = WdLanguageID.wdEnglishAUS; break;
                        case "bz": spellcheck = WdLanguageID.wdEnglishBelize; break;
                        case "ca": spellcheck = WdLanguageID.wdEnglishCanadian; break;
                        case "bb": spellcheck = WdLanguageID.wdEnglishCaribbean; break;
                        case "ie": spellcheck = WdLanguageID.wdEnglishIreland; break;
                        case "jm": spellcheck = WdLanguageID.wdEnglishJamaica; break;
                        case "nz": spellcheck = WdLanguageID.wdEnglishNewZealand; break;
                        case "ph": spellcheck = WdLanguageID.wdEnglishPhilippines; break;
                        case "za": spellcheck = WdLanguageID.wdEnglishSouthAfrica; break;
                        case "tt": spellcheck = WdLanguageID.wdEnglishTrinidadTobago; break;
                        case "gb": spellcheck = WdLanguageID.wdEnglishUK; break;
                        case "zw": spellcheck = WdLanguageID.wdEnglishZimbabwe; break;
                        case "id": spellcheck = WdLanguageID.wdEnglishIndonesia; break;
                        default: spellcheck = WdLanguageID.wdEnglishUS; break;
                    } break;
                case "estonian": spellcheck = WdLanguageID.wdEstonian; break;
                case "faeroese": spellcheck = WdLanguageID.wdFaeroese; break;
                // The persian name maps to the Farsi value.
                case "persian": spellcheck = WdLanguageID.wdFarsi; break;
                case "filipino": spellcheck = WdLanguageID.wdFilipino; break;
                case "finnish": spellcheck = WdLanguageID.wdFinnish; break;
                case "fulfulde": spellcheck = WdLanguageID.wdFulfulde; break;
                // Example: region ch gives Swiss French, while fr or an unlisted region gives
                // plain French.
                case "french":
                    switch (set)
                    {
                        case "be": spellcheck = WdLanguageID.wdBelgianFrench; break;
                        case "cm": spellcheck = WdLanguageID.wdFrenchCameroon; break;
                        case "ca": spellcheck = WdLanguageID.wdFrenchCanadian; break;
                        case "ci": spellcheck = WdLanguageID.wdFrenchCotedIvoire; break;
                        case "lu": spellcheck = WdLanguageID.wdFrenchLuxembourg; break;
                        case "ml": spellcheck = WdLanguageID.wdFrenchMali; break;
                        case "mc": spellcheck = WdLanguageID.wdFrenchMonaco; break;
                        case "re": spellcheck = WdLanguageID.wdFrenchReunion; break;
                        case "sn": spellcheck = WdLanguageID.wdFrenchSenegal; break;
                        case "ma": spellcheck = WdLanguageID.wdFrenchMorocco; break;
                        case "ht": spellcheck = WdLanguageID.wdFrenchHaiti; break;
                        case "ch": spellcheck = WdLanguageID.wdSwissFrench; break;
                        case "gp": spellcheck = WdLanguageID.wdFrenchWestIndies; break; //added but there is no wdFrenchGuadaloupe so I chose West Indies
                        case "gf": spellcheck = WdLanguageID.wdFrenchWestIndies; break; //added but there is no wdFrenchEcuador so I chose West Indies
                        case "cd": spellcheck = WdLanguageID.wdFrenchCongoDRC; break;
                        //the list says the tag is fr-cd, so we'll use French DRC
                        default: spellcheck = WdLanguageID.wdFrench; break;
                    } break;
                // The two-word name maps to the Netherlands Frisian value whatever the region.
                case "western frisian": spellcheck = WdLanguageID.wdFrisianNetherlands; break;
                // This inner switch has no default. Region ie gives Irish Gaelic and gb gives
                // Scottish Gaelic, but any other region assigns nothing, so the US English
                // starting value is returned.
                case "gaelic":
                    switch (set)
                    {
                        case "ie": spellcheck = WdLanguageID.wdIrishGaelic; break;
                        case "gb": spellcheck = WdLanguageID.wdGaelicScottish; break;
                    } break;
                case "galician": spellcheck = WdLanguageID.wdGalician; break;
                case "georgian": spellcheck = WdLanguageID.wdGeorgian; break;
                // Example: region at gives German Austria and ch gives Swiss German, while de or
                // an unlisted region gives plain German.
                case "german":
                    switch (set)
                    {
                        case "at": spellcheck = WdLanguageID.wdGermanAustria; break;
                        case "li": spellcheck = WdLanguageID.wdGermanLiechtenstein; break;
                        case "lu": spellcheck = WdLanguageID.wdGermanLuxembourg; break;
                        case "ch": spellcheck = WdLanguageID.wdSwissGerman; break;
                        default: spellcheck = WdLanguageID.wdGerman; break;
                    } break;
                case "greek": spellcheck = WdLanguageID.wdGreek; break;
                case "guarani": spellcheck = WdLanguageID.wdGuarani; break;
                case "gujarati": spellcheck = WdLanguageID.wdGujarati; break;
                case "hausa": spellcheck = WdLanguageID.wdHausa; break;
                case "hawaiian": spellcheck = WdLanguageID.wdHawaiian; break;
                case "hebrew": spellcheck = WdLanguageID.wdHebrew; break;
                case "hindi": spellcheck = WdLanguageID.wdHindi; break;
                case "hungarian": spellcheck = WdLanguageID.wdHungarian; break;
                case "ibibio": spellcheck = WdLanguageID.wdIbibio; break;
                case "icelandic": spellcheck = WdLanguageID.wdIcelandic; break;
                case "igbo": spellcheck = WdLanguageID.wdIgbo; break;
                case "indonesian": spellcheck = WdLanguageID.wdIndonesian; break;
                case "inuktitut": spellcheck = WdLanguageID.wdInuktitut; break;
                // Only region ch selects Swiss Italian.
                case "italian":
                    switch (set)
                    {
                        case "ch": spellcheck = WdLanguageID.wdSwissItalian; break;
                        default: spellcheck = WdLanguageID.wdItalian; break;
                    } break;
                case "japanese": spellcheck = WdLanguageID.wdJapanese; break;
                case "kannada": spellcheck = WdLanguageID.wdKannada; break;
                case "kanuri": spellcheck = WdLanguageID.wdKanuri; break;
                case "kashmiri": spellcheck = WdLanguageID.wdKashmiri; break;
                case "kazakh": spellcheck = WdLanguageID.wdKazakh; break;
                case "khmer": spellcheck = WdLanguageID.wdKhmer; break;
                // Both spellings, kirghiz here and kyrgyz below, give the same value.
                case "kirghiz": spellcheck = WdLanguageID.wdKirghiz; break;
                case "konkani": spellcheck = WdLanguageID.wdKonkani; break;
                case "korean": spellcheck = WdLanguageID.wdKorean; break;
                case "kyrgyz": spellcheck = WdLanguageID.wdKirghiz; break;
                case "lao": spellcheck = WdLanguageID.wdLao; break;
                case "latin": spellcheck = WdLanguageID.wdLatin; break;
                case "latvian": spellcheck = WdLanguageID.wdLatvian; break;
                case "lithuanian": spellcheck = WdLanguageID.wdLithuanian; break;
                case "macedonian": spellcheck = WdLanguageID.wdMacedonian; break;
                // Every region of malay maps to the Brunei Darussalam variant.
                case "malay": spellcheck = WdLanguageID.wdMalayBruneiDarussalam; break;
                case "malayalam": spellcheck = WdLanguageID.wdMalayalam; break;
                case "maltese": spellcheck = WdLanguageID.wdMaltese; break;
                case "manipuri": spellcheck = WdLanguageID.wdManipuri; break;
                case "marathi": spellcheck = WdLanguageID.wdMarathi; break;
                case "mongolian": spellcheck = WdLanguageID.wdMongolian; break;
                case "nepali": spellcheck = WdLanguageID.wdNepali; break;
                // Only the spelling with å matches this case. A name without it falls to the
                // default US English.
                case "norwegian bokmål": spellcheck = WdLanguageID.wdNorwegianBokmol; break;
                case "norwegian nynorsk": spellcheck = WdLanguageID.wdNorwegianNynorsk; break;
                case "oriya": spellcheck = WdLanguageID.wdOriya; break;
                case "oromo": spellcheck = WdLanguageID.wdOromo; break;
                case "pashto": spellcheck = WdLanguageID.wdPashto; break;
                case "polish": spellcheck = WdLanguageID.wdPolish; break;
                // Only region br selects Brazilian Portuguese, and pt or any other region gives
                // the plain Portuguese value.
                case "portuguese":
                    switch (set)
                    {
                        case "br": spellcheck = WdLanguageID.wdPortugueseBrazil; break;
                        default: spellcheck = WdLanguageID.wdPortuguese; break;
                    } break;
                case "punjabi": spellcheck = WdLanguageID.wdPunjabi; break;
                // The romansh name maps to the Rhaeto-Romanic value.
                case "romansh": spellcheck = WdLanguageID.wdRhaetoRomanic; break;
                // Region md selects the Moldova variant here and for russian below, and any other
                // region gives the plain value.
                case "romanian":
                    switch (set)
                    {
                        case "md": spellcheck = WdLanguageID.wdRomanianMoldova; break;
                        default: spellcheck = WdLanguageID.wdRomanian; break;
                    } break;
                case "russian":
                    switch (set)
                    {
                        case "md": spellcheck = WdLanguageID.wdRussianMoldova; break;
                        default: spellcheck = WdLanguageID.wdRussian; break;
                    } break;
                // The sami name maps to the Lappish value for every region.
                case "sami": spellcheck = WdLanguageID.wdSamiLappish; break;
                case "sanskrit": spellcheck = WdLanguageID.wdSanskrit; break;
                // Serbian always gives the Cyrillic value, even for a locale whose region part
                // names the Latin script.
                case "serbian": spellcheck = WdLanguageID.wdSerbianCyrillic; break;
                case "sinhalese": spellcheck = WdLanguageID.wdSinhalese; break;
                case "sindhi": spellcheck = WdLanguageID.wdSindhi; break;
                case "slovak": spellcheck = WdLanguageID.wdSlovak; break;
                case "slovenian": spellcheck = WdLanguageID.wdSlovenian; break;
                case "somali": spellcheck = WdLanguageID.wdSomali; break;
                case "sorbian": spellcheck = WdLanguageID.wdSorbian; break;
                // Example: region mx gives Mexican Spanish and ar gives Argentina, while es, us or
                // any unlisted region gives generic Spanish.
                case "spanish":
                    switch (set)
                    {
                        case "ar": spellcheck = WdLanguageID.wdSpanishArgentina; break;
                        case "bo": spellcheck = WdLanguageID.wdSpanishBolivia; break;
                        case "cl": spellcheck = WdLanguageID.wdSpanishChile; break;
                        case "co": spellcheck = WdLanguageID.wdSpanishColombia; break;
                        case "cr": spellcheck = WdLanguageID.wdSpanishCostaRica; break;
                        case "do": spellcheck = WdLanguageID.wdSpanishDominicanRepublic; break;
                        case "ec": spellcheck = WdLanguageID.wdSpanishEcuador; break;
                        case "sv": spellcheck = WdLanguageID.wdSpanishElSalvador; break;
                        case "gt": spellcheck = WdLanguageID.wdSpanishGuatemala; break;
                        case "hn": spellcheck = WdLanguageID.wdSpanishHonduras; break;
                        case "mx": spellcheck = WdLanguageID.wdMexicanSpanish; break;
                        case "ni": spellcheck = WdLanguageID.wdSpanishNicaragua; break;
                        case "pa": spellcheck = WdLanguageID.wdSpanishPanama; break;
                        case "py": spellcheck = WdLanguageID.wdSpanishParaguay; break;
                        case "pe": spellcheck = WdLanguageID.wdSpanishPeru; break;
                        case "pr": spellcheck = WdLanguageID.wdSpanishPuertoRico; break;
                        case "uy": spellcheck = WdLanguageID.wdSpanishUruguay; break;
                        case "ve": spellcheck = WdLanguageID.wdSpanishVenezuela; break;
                        default: spellcheck = WdLanguageID.wdSpanish; break;
                    } break;
                // The sesotho and sutu names both map to the Sutu value.
                case "sesotho": spellcheck = WdLanguageID.wdSutu; break;
                case "sutu": spellcheck = WdLanguageID.wdSutu; break;
                case "swahili": spellcheck = WdLanguageID.wdSwahili; break;
                case "swedish": spellcheck = WdLanguageID.wdSwedish; break;
                case "syriac": spellcheck = WdLanguageID.wdSyriac; break;
                case "tajik": spellcheck = WdLanguageID.wdTajik; break;
                case "tamazight": spellcheck = WdLanguageID.wdTamazight; break;
                case "tamil": spellcheck = WdLanguageID.wdTamil; break;
                case "tatar": spellcheck = WdLanguageID.wdTatar; break;
                case "telugu": spellcheck = WdLanguageID.wdTelugu; break;
                case "thai": spellcheck = WdLanguageID.wdThai; break;
                case "tibetan": spellcheck = WdLanguageID.wdTibetan; break;
                // Every region of tigrinya maps to the Eritrea variant.
                case "tigrinya": spellcheck = WdLanguageID.wdTigrignaEritrea; break;
                case "tsonga": spellcheck = WdLanguageID.wdTsonga; break;
                case "tswana": spellcheck = WdLanguageID.wdTswana; break;
                case "turkish": spellcheck = WdLanguageID.wdTurkish; break;
                case "turkmen": spellcheck = WdLanguageID.wdTurkmen; break;
                case "ukrainian": spellcheck = WdLanguageID.wdUkrainian; break;
                case "urdu": spellcheck = WdLanguageID.wdUrdu; break;
                // Uzbek always gives the Latin value, whatever the region.
                case "uzbek": spellcheck = WdLanguageID.wdUzbekLatin; break;
                case "venda": spellcheck = WdLanguageID.wdVenda; break;
                case "vietnamese": spellcheck = WdLanguageID.wdVietnamese; break;
                case "welsh": spellcheck = WdLanguageID.wdWelsh; break;
                case "xhosa": spellcheck = WdLanguageID.wdXhosa; break;
                case "yi": spellcheck = WdLanguageID.wdYi; break;
                case "yiddish": spellcheck = WdLanguageID.wdYiddish; break;
                case "yoruba": spellcheck = WdLanguageID.wdYoruba; break;
                case "zulu": spellcheck = WdLanguageID.wdZulu; break;
                // A language name not listed above is spell-checked as US English rather than
                // being reported as unknown.
                default: spellcheck = WdLanguageID.wdEnglishUS; break;
            }
            // The single return covers every path, including cases whose inner switch left the
            // starting value.
            return spellcheck;
        }
        
    }

}
