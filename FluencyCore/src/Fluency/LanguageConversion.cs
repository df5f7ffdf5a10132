using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Fluency.net.webservicex.www;

namespace Fluency
{
    /// <summary>
    /// Conversions between language names ("French"), two-letter codes ("fr"), three-letter codes
    /// ("fra"), locales ("fr-CA"), full pairs ("French -> English"), abbreviated pairs ("FrEn") and
    /// dictionary names (an English pair that has its own dictionary, or "cucu" for all others).
    /// </summary>
    public static class LanguageConversion
    {
        internal class Language
        {
            public string Name, Code, LongCode;
            public bool NoSpaces, RightToLeft;
        }

        /// <summary>Name|code|long code|flags (s: written without spaces, r: right to left). For a
        /// code shared by two names the first name is the one given back.</summary>
        const string table =
            "Abkhazian|ab|abk;Afar|aa|aar;Afrikaans|af|afr;Akan|ak|aka;Albanian|sq|sqi;Amharic|am|amh;Arabic|ar|ara|r;" +
            "Aragonese|an|arg;Armenian|hy|hye;Assamese|as|asm;Avaric|av|ava;Avestan|ae|ave;Aymara|ay|aym;Azerbaijani|az|aze;" +
            "Bambara|bm|bam;Bashkir|ba|bak;Basque|eu|eus;Belarusian|be|bel;Bengali|bn|ben;Bihari|bh|bih;Bislama|bi|bis;" +
            "Norwegian Bokmål|nb|nob;Bokmal|nb|nob;Bosnian|bs|bos;Breton|br|bre;Bulgarian|bg|bul;Burmese|my|mya|s;Catalan|ca|cat;" +
            "Central Khmer|km|khm|s;Chamorro|ch|cha;Chechen|ce|che;Chichewa|ny|nya;Chinese Simplified|zh|zho|s;" +
            "Chinese Traditional|zh|zho|s;Church Slavic|cu|chu;Chuvash|cv|chv;Cornish|kw|cor;Corsican|co|cos;Cree|cr|cre;" +
            "Croatian|hr|hrv;Czech|cs|ces;Danish|da|dan;Dari|prs|prs|r;Divehi|dv|div|r;Dutch|nl|nld;Dzongkha|dz|dzo|s;English|en|eng;" +
            "Esperanto|eo|epo;Estonian|et|est;Ewe|ee|ewe;Faroese|fo|fao;Farsi|fa|fas|r;Persian|fa|fas|r;Fijian|fj|fij;Finnish|fi|fin;" +
            "French|fr|fra;Fulah|ff|ful;Gaelic|gd|gla;Galician|gl|glg;Ganda|lg|lug;Georgian|ka|kat;German|de|deu;Greek|el|ell;" +
            "Guarani|gn|grn;Gujarati|gu|guj;Haitian|ht|hat;Hausa|ha|hau;Hebrew|he|heb|r;Herero|hz|her;Hindi|hi|hin;Hiri Motu|ho|hmo;" +
            "Hungarian|hu|hun;Icelandic|is|isl;Ido|io|ido;Igbo|ig|ibo;Indonesian|id|ind;Interlingua|ia|ina;Interlingue|ie|ile;" +
            "Inuktitut|iu|iku;Inupiaq|ik|ipk;Irish|ga|gle;Italian|it|ita;Japanese|ja|jpn|s;Javanese|jv|jav;Kalaallisut|kl|kal;" +
            "Kannada|kn|kan;Kanuri|kr|kau;Kashmiri|ks|kas;Kazakh|kk|kaz;Kikuyu|ki|kik;Kinyarwanda|rw|kin;Kirghiz|ky|kir;Komi|kv|kom;" +
            "Kongo|kg|kon;Korean|ko|kor;Kuanyama|kj|kua;Kurdish|ku|kur;Lao|lo|lao|s;Latin|la|lat;Latvian|lv|lav;Limburgan|li|lim;" +
            "Lingala|ln|lin;Lithuanian|lt|lit;Luba-Katanga|lu|lub;Luxembourgish|lb|ltz;Macedonian|mk|mkd;Malagasy|mg|mlg;Malay|ms|msa;" +
            "Malayalam|ml|mal;Maltese|mt|mlt;Manx|gv|glv;Maori|mi|mri;Marathi|mr|mar;Marshallese|mh|mah;Mongolian|mn|mon;Nauru|na|nau;" +
            "Navajo|nv|nav;Ndebele|nd|nde;Ndonga|ng|ndo;Nepali|ne|nep;Northern Sotho|nso|nso;Norwegian|no|nor;Norwegian Nynorsk|nn|nno;" +
            "Occitan|oc|oci;Ojibwa|oj|oji;Oriya|or|ori;Oromo|om|orm;Ossetian|os|oss;Pali|pi|pli;Panjabi|pa|pan;Pashto|ps|pus|r;" +
            "Polish|pl|pol;Portuguese|pt|por;Quechua|qu|que;Romanian|ro|ron;Romansh|rm|roh;Rundi|rn|run;Russian|ru|rus;Sami|se|sme;" +
            "Samoan|sm|smo;Sango|sg|sag;Sanskrit|sa|san;Sardinian|sc|srd;Serbian|sr|srp;Shona|sn|sna;Sichuan Yi|ii|iii;Sindhi|sd|snd|r;" +
            "Sinhala|si|sin;Slovak|sk|slk;Slovenian|sl|slv;Somali|so|som;Sotho|st|sot;Spanish|es|spa;Sundanese|su|sun;Swahili|sw|swa;" +
            "Swati|ss|ssw;Swedish|sv|swe;Tagalog|tl|tgl;Tahitian|ty|tah;Tajik|tg|tgk;Tamil|ta|tam;Tatar|tt|tat;Telugu|te|tel;Thai|th|tha|s;" +
            "Tibetan|bo|bod|s;Tigrinya|ti|tir;Tonga|to|ton;Tsonga|ts|tso;Tswana|tn|tsn;Turkish|tr|tur;Turkmen|tk|tuk;Twi|tw|twi;" +
            "Uighur|ug|uig|r;Ukrainian|uk|ukr;Urdu|ur|urd|r;Uzbek|uz|uzb;Venda|ve|ven;Vietnamese|vi|vie;Volapük|vo|vol;Walloon|wa|wln;" +
            "Welsh|cy|cym;Western Frisian|fy|fry;Wolof|wo|wol;Xhosa|xh|xho;Yiddish|yi|yid|r;Yoruba|yo|yor;Zhuang|za|zha;Zulu|zu|zul";

        /// <summary>Languages that have their own dictionary paired with English.</summary>
        static readonly string[] integrated = { "de", "es", "fr", "it", "ja", "ko", "no", "pt", "ru", "th", "zh" };

        internal static readonly List<Language> Languages = new List<Language>();

        static LanguageConversion()
        {
            foreach (string row in table.Split(';'))
            {
                string[] f = row.Split('|');
                string flags = f.Length > 3 ? f[3] : "";
                Languages.Add(new Language { Name = f[0], Code = f[1], LongCode = f[2], NoSpaces = flags.Contains("s"), RightToLeft = flags.Contains("r") });
            }
        }

        /// <summary>
        /// The language a name, two- or three-letter code or locale stands for; null if none.
        /// "zh-TW", "zh-HK" and "zh-MO" are Chinese Traditional.
        /// </summary>
        internal static Language Find(string language)
        {
            if (string.IsNullOrEmpty(language)) return null;
            string text = language.Trim().Replace('_', '-').ToLower();
            if (text == "zh-tw" || text == "zh-hk" || text == "zh-mo" || text.StartsWith("zh-hant"))
                return Languages.Find(l => l.Name == "Chinese Traditional");
            foreach (Language l in Languages)
                if (l.Name.ToLower() == text) return l;
            string code = text.Split('-')[0];
            foreach (Language l in Languages)
                if (l.Code == code || l.LongCode == code) return l;
            return null;
        }

        public static string GetLanguageCode(string language)
        {
            Language l = Find(language);
            return l == null ? "" : l.Code;
        }

        public static string GetLanguageFromCode(string code)
        {
            Language l = Find(code);
            return l == null ? "" : l.Name.ToLower();
        }

        public static string GetLanguageFromLocale(string locale)
        {
            return GetLanguageFromCode(locale);
        }

        /// <summary>
        /// The two-letter code of the locale's language ("nb-NO" gives "nb").
        /// </summary>
        public static string GetLanguageCodeFromLocale(string locale)
        {
            return GetLanguageCode(locale);
        }

        /// <summary>
        /// The language subtag exactly as the locale writes it, lowercased ("nb-NO" gives "nb",
        /// "sr-Latn-RS" gives "sr").
        /// </summary>
        public static string GetLanguageCodeFromLocaleSpecific(string locale)
        {
            return (locale ?? "").Trim().Replace('_', '-').Split('-')[0].ToLower();
        }

        /// <summary>
        /// The region part of a locale in capitals ("fr-ca" gives "CA"); "" without one.
        /// </summary>
        public static string GetCountryCodeFromLocale(string locale)
        {
            string[] parts = (locale ?? "").Trim().Replace('_', '-').Split('-');
            return parts.Length > 1 ? parts[parts.Length - 1].ToUpper() : "";
        }

        /// <summary>
        /// A two-letter region code for a locale, a region code or an English country name.
        /// </summary>
        public static string GetCountryCode(string country)
        {
            if (country.Contains("-") || country.Contains("_")) return GetCountryCodeFromLocale(country);
            if (country.Length == 2) return country.ToUpper();
            RegionInfo region = FindRegion(country);
            return region == null ? "" : region.TwoLetterISORegionName;
        }

        /// <summary>
        /// The English name of the locale's country, lowercased ("fr-CA" gives "canada").
        /// </summary>
        public static string GetCountryFromLocale(string locale)
        {
            try { return new RegionInfo(GetCountryCodeFromLocale(locale)).EnglishName.ToLower(); }
            catch (ArgumentException) { return ""; }
        }

        /// <summary>
        /// The country where a language is mainly spoken ("fr" gives "france").
        /// </summary>
        public static string GetCountryFromCode(string code)
        {
            try { return new RegionInfo(CultureInfo.CreateSpecificCulture(GetLanguageCode(code)).Name).EnglishName.ToLower(); }
            catch (ArgumentException) { return ""; }
        }

        static RegionInfo FindRegion(string countryName)
        {
            foreach (CultureInfo culture in CultureInfo.GetCultures(CultureTypes.SpecificCultures))
            {
                try
                {
                    RegionInfo region = new RegionInfo(culture.Name);
                    if (string.Equals(region.EnglishName, countryName, StringComparison.OrdinalIgnoreCase)) return region;
                }
                catch (ArgumentException) { }
            }
            return null;
        }

        /// <summary>
        /// The currency of an English-named country; throws ArgumentException for an unknown one.
        /// </summary>
        public static Currency GetCurrencyCodeFromCountryName(string countryName)
        {
            RegionInfo region = FindRegion(countryName);
            if (region == null) throw new ArgumentException("Unknown country: " + countryName);
            return (Currency)Enum.Parse(typeof(Currency), region.ISOCurrencySymbol);
        }

        /// <summary>
        /// Capitalises the first letter of each word: "western frisian" gives "Western Frisian".
        /// </summary>
        public static string AddCapToFirstLetter(string text)
        {
            return CultureInfo.InvariantCulture.TextInfo.ToTitleCase(text ?? "");
        }

        /// <summary>
        /// False for languages written without spaces between words (Chinese, Japanese, Thai, ...).
        /// </summary>
        public static bool isTextHaveSpace(string language)
        {
            Language l = Find(language);
            return l == null || !l.NoSpaces;
        }

        public static RightToLeft DetectRightToLeft(string language)
        {
            Language l = Find(language);
            return (l != null && l.RightToLeft) ? RightToLeft.Yes : RightToLeft.No;
        }

        static string Cap(string code)
        {
            return code.Length == 0 ? code : char.ToUpper(code[0]) + code.Substring(1);
        }

        static string[] SplitFullPair(string pair)
        {
            return (pair ?? "").Split(new string[] { "->" }, StringSplitOptions.None);
        }

        public static string GetSourceFromFullPair(string pair)
        {
            return SplitFullPair(pair)[0].Trim();
        }

        public static string GetTargetFromFullPair(string pair)
        {
            string[] parts = SplitFullPair(pair);
            return parts.Length > 1 ? parts[1].Trim() : "";
        }

        /// <summary>
        /// "French -> English" gives "FrEn"; a language not known gives "Cu". Text that is no full
        /// pair (no "->") is given back as it is.
        /// </summary>
        public static string GetAbbreviatedFromFullPair(string pair)
        {
            if (!pair.Contains("->")) return pair;
            string src = GetLanguageCode(GetSourceFromFullPair(pair)), tar = GetLanguageCode(GetTargetFromFullPair(pair));
            return Cap(src == "" ? "cu" : src) + Cap(tar == "" ? "cu" : tar);
        }

        /// <summary>
        /// The source and target codes of a two-letter abbreviated pair ("FrEn" gives "fr", "en").
        /// </summary>
        public static string GetSourceFromAbreviated(string abbreviated)
        {
            return abbreviated.Length < 4 ? "" : abbreviated.Substring(0, 2).ToLower();
        }

        public static string GetTargetFromAbreviated(string abbreviated)
        {
            return abbreviated.Length < 4 ? "" : abbreviated.Substring(2).ToLower();
        }

        /// <summary>
        /// "FrEn" gives "French -> English"; "" when either code is not known.
        /// </summary>
        public static string GetFullPair(string abbreviated)
        {
            Language src = Find(GetSourceFromAbreviated(abbreviated)), tar = Find(GetTargetFromAbreviated(abbreviated));
            if (src == null || tar == null || src.Code == "cu" || tar.Code == "cu") return "";
            return src.Name + " -> " + tar.Name;
        }

        static string Correct(string code)
        {
            Language l = Find(code);
            if (l == null) return "cu";
            return (l.Code == "nb" || l.Code == "nn") ? "no" : l.Code;
        }

        /// <summary>
        /// Puts a code or an abbreviated pair into the form the TM and dictionary tables use: a
        /// single code (two- or three-letter, or a locale) becomes its two-letter code; in a pair
        /// both codes are corrected (Norwegian Bokmål/Nynorsk become "no") keeping their case, and a
        /// pair with an unknown language becomes "cucu".
        /// </summary>
        public static string LanguageCodeCorrection(string code)
        {
            if (code.Length != 4 || code.Contains("-")) return Correct(code);
            string src = Correct(code.Substring(0, 2)), tar = Correct(code.Substring(2));
            if (src == "cu" || tar == "cu") return "cucu";
            return (char.IsUpper(code[0]) ? Cap(src) : src) + (char.IsUpper(code[2]) ? Cap(tar) : tar);
        }

        /// <summary>
        /// The dictionary for an abbreviated pair: the pair itself (as "FrEn") when it is English
        /// with a language that has its own dictionary, otherwise "cucu".
        /// </summary>
        public static string GetIntegratedFromAbbreviated(string abbreviated)
        {
            string pair = LanguageCodeCorrection(abbreviated).ToLower();
            if (pair.Length != 4) return "cucu";
            string src = pair.Substring(0, 2), tar = pair.Substring(2);
            string other = src == "en" ? tar : (tar == "en" ? src : null);
            if (other == null || Array.IndexOf(integrated, other) < 0) return "cucu";
            return Cap(src) + Cap(tar);
        }

        /// <summary>
        /// The Hunspell dictionary (.dic) for a locale in the SpellCheck\data folder beside the
        /// program: "fr_CA.dic", else the first "fr*.dic"; "" when there is none.
        /// </summary>
        public static string GetHunspellFile(string locale)
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SpellCheck", "data");
            string code = GetLanguageCodeFromLocaleSpecific(locale);
            if (code == "" || !Directory.Exists(folder)) return "";
            string exact = Path.Combine(folder, code + "_" + GetCountryCodeFromLocale(locale) + ".dic");
            if (File.Exists(exact)) return exact;
            string[] files = Directory.GetFiles(folder, code + "*.dic");
            return files.Length > 0 ? files[0] : "";
        }
    }

    /// <summary>
    /// Conversions between ISO 639-1 ("en") and ISO 639-2 ("eng") codes and language names.
    /// </summary>
    public static class LanguageResource
    {
        public static string GetLongCodeFromShortCode(string shortCode)
        {
            LanguageConversion.Language l = LanguageConversion.Find(shortCode);
            return l == null ? shortCode : l.LongCode;
        }

        public static string GetShortCodeFromLongCode(string longCode)
        {
            LanguageConversion.Language l = LanguageConversion.Find(longCode);
            return l == null ? longCode : l.Code;
        }

        public static string GetLanguageFromLongCode(string longCode)
        {
            LanguageConversion.Language l = LanguageConversion.Find(longCode);
            return l == null ? longCode : l.Name;
        }
    }

    /// <summary>
    /// Word counting.
    /// </summary>
    public static class Words
    {
        /// <summary>Characters that separate words.</summary>
        public static readonly char[] wordSplit = { ' ', '\t', '\r', '\n', '\u00A0', '\u3000' };

        public static int WordCountGeneric(string text)
        {
            return (text ?? "").Split(wordSplit, StringSplitOptions.RemoveEmptyEntries).Length;
        }

        /// <summary>
        /// Words for languages written with spaces; for the others each non-space character counts.
        /// </summary>
        public static int WordCountSpecific(string language, string text)
        {
            if (LanguageConversion.isTextHaveSpace(language)) return WordCountGeneric(text);
            int count = 0;
            foreach (char c in text ?? "")
                if (Array.IndexOf(wordSplit, c) < 0) count++;
            return count;
        }
    }
}
