// Stand-in for NetOffice.WordApi (Word automation through NetOffice; needs an installed Word). Fluency uses Word only as a
// clipboard channel: a document holds text, ranges copy and paste plain text through the Windows clipboard.
using System.Collections;
using System.Collections.Generic;

namespace NetOffice.WordApi.Enums
{
    public enum WdLanguageID
    {
        wdAfrikaans = 1078,
        wdAlbanian = 1052,
        wdAmharic = 1118,
        wdArabic = 1025,
        wdArabicAlgeria = 5121,
        wdArabicBahrain = 15361,
        wdArabicEgypt = 3073,
        wdArabicIraq = 2049,
        wdArabicJordan = 11265,
        wdArabicKuwait = 13313,
        wdArabicLebanon = 12289,
        wdArabicLibya = 4097,
        wdArabicMorocco = 6145,
        wdArabicOman = 8193,
        wdArabicQatar = 16385,
        wdArabicSyria = 10241,
        wdArabicTunisia = 7169,
        wdArabicUAE = 14337,
        wdArabicYemen = 9217,
        wdArmenian = 1067,
        wdAssamese = 1101,
        wdAzerbaijaniLatin = 1068,
        wdBasque = 1069,
        wdBelgianDutch = 2067,
        wdBelgianFrench = 2060,
        wdBengali = 1093,
        wdBulgarian = 1026,
        wdBurmese = 1109,
        wdByelorussian = 1059,
        wdCatalan = 1027,
        wdCherokee = 1116,
        wdChineseHongKongSAR = 3076,
        wdChineseMacaoSAR = 5124,
        wdChineseSingapore = 4100,
        wdChineseTaiwan = 1028,
        wdCroatian = 1050,
        wdCzech = 1029,
        wdDanish = 1030,
        wdDivehi = 1125,
        wdDutch = 1043,
        wdEdo = 1126,
        wdEnglishAUS = 3081,
        wdEnglishBelize = 10249,
        wdEnglishCanadian = 4105,
        wdEnglishCaribbean = 9225,
        wdEnglishIndonesia = 14345,
        wdEnglishIreland = 6153,
        wdEnglishJamaica = 8201,
        wdEnglishNewZealand = 5129,
        wdEnglishPhilippines = 13321,
        wdEnglishSouthAfrica = 7177,
        wdEnglishTrinidadTobago = 11273,
        wdEnglishUK = 2057,
        wdEnglishUS = 1033,
        wdEnglishZimbabwe = 12297,
        wdEstonian = 1061,
        wdFaeroese = 1080,
        wdFarsi = 1065,
        wdFilipino = 1124,
        wdFinnish = 1035,
        wdFrench = 1036,
        wdFrenchCameroon = 11276,
        wdFrenchCanadian = 3084,
        wdFrenchCongoDRC = 9228,
        wdFrenchCotedIvoire = 12300,
        wdFrenchHaiti = 15372,
        wdFrenchLuxembourg = 5132,
        wdFrenchMali = 13324,
        wdFrenchMonaco = 6156,
        wdFrenchMorocco = 14348,
        wdFrenchReunion = 8204,
        wdFrenchSenegal = 10252,
        wdFrenchWestIndies = 7180,
        wdFrisianNetherlands = 1122,
        wdFulfulde = 1127,
        wdGaelicScottish = 1084,
        wdGalician = 1110,
        wdGeorgian = 1079,
        wdGerman = 1031,
        wdGermanAustria = 3079,
        wdGermanLiechtenstein = 5127,
        wdGermanLuxembourg = 4103,
        wdGreek = 1032,
        wdGuarani = 1140,
        wdGujarati = 1095,
        wdHausa = 1128,
        wdHawaiian = 1141,
        wdHebrew = 1037,
        wdHindi = 1081,
        wdHungarian = 1038,
        wdIbibio = 1129,
        wdIcelandic = 1039,
        wdIgbo = 1136,
        wdIndonesian = 1057,
        wdInuktitut = 1117,
        wdIrishGaelic = 2108,
        wdItalian = 1040,
        wdJapanese = 1041,
        wdKannada = 1099,
        wdKanuri = 1137,
        wdKashmiri = 1120,
        wdKazakh = 1087,
        wdKhmer = 1107,
        wdKirghiz = 1088,
        wdKonkani = 1111,
        wdKorean = 1042,
        wdLao = 1108,
        wdLatin = 1142,
        wdLatvian = 1062,
        wdLithuanian = 1063,
        wdMacedonian = 1071,
        wdMalayBruneiDarussalam = 2110,
        wdMalayalam = 1100,
        wdMaltese = 1082,
        wdManipuri = 1112,
        wdMarathi = 1102,
        wdMexicanSpanish = 2058,
        wdMongolian = 1104,
        wdNepali = 1121,
        wdNorwegianBokmol = 1044,
        wdNorwegianNynorsk = 2068,
        wdOriya = 1096,
        wdOromo = 1138,
        wdPashto = 1123,
        wdPolish = 1045,
        wdPortuguese = 2070,
        wdPortugueseBrazil = 1046,
        wdPunjabi = 1094,
        wdRhaetoRomanic = 1047,
        wdRomanian = 1048,
        wdRomanianMoldova = 2072,
        wdRussian = 1049,
        wdRussianMoldova = 2073,
        wdSamiLappish = 1083,
        wdSanskrit = 1103,
        wdSerbianCyrillic = 3098,
        wdSimplifiedChinese = 2052,
        wdSindhi = 1113,
        wdSinhalese = 1115,
        wdSlovak = 1051,
        wdSlovenian = 1060,
        wdSomali = 1143,
        wdSorbian = 1070,
        wdSpanish = 1034,
        wdSpanishArgentina = 11274,
        wdSpanishBolivia = 16394,
        wdSpanishChile = 13322,
        wdSpanishColombia = 9226,
        wdSpanishCostaRica = 5130,
        wdSpanishDominicanRepublic = 7178,
        wdSpanishEcuador = 12298,
        wdSpanishElSalvador = 17418,
        wdSpanishGuatemala = 4106,
        wdSpanishHonduras = 18442,
        wdSpanishNicaragua = 19466,
        wdSpanishPanama = 6154,
        wdSpanishParaguay = 15370,
        wdSpanishPeru = 10250,
        wdSpanishPuertoRico = 20490,
        wdSpanishUruguay = 14346,
        wdSpanishVenezuela = 8202,
        wdSutu = 1072,
        wdSwahili = 1089,
        wdSwedish = 1053,
        wdSwissFrench = 4108,
        wdSwissGerman = 2055,
        wdSwissItalian = 2064,
        wdSyriac = 1114,
        wdTajik = 1064,
        wdTamazight = 1119,
        wdTamil = 1097,
        wdTatar = 1092,
        wdTelugu = 1098,
        wdThai = 1054,
        wdTibetan = 1105,
        wdTigrignaEritrea = 2163,
        wdTsonga = 1073,
        wdTswana = 1074,
        wdTurkish = 1055,
        wdTurkmen = 1090,
        wdUkrainian = 1058,
        wdUrdu = 1056,
        wdUzbekLatin = 1091,
        wdVenda = 1075,
        wdVietnamese = 1066,
        wdWelsh = 1106,
        wdXhosa = 1076,
        wdYi = 1144,
        wdYiddish = 1085,
        wdYoruba = 1130,
        wdZulu = 1077,
    }
}

namespace NetOffice.WordApi
{
    public class Application : COMObject
    {
        public Documents Documents { get; } = new Documents();

        /// <summary>Closes every document (they are never saved: Fluency only uses them as a clipboard channel).</summary>
        public void Quit(object saveChanges, object originalFormat, object routeDocument) { Documents.Items.Clear(); }
    }

    public class Documents : COMObject, IEnumerable
    {
        internal readonly List<Document> Items = new List<Document>();
        public int Count { get { return Items.Count; } }
        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }

        /// <summary>Adds a new empty document (the template arguments are not used).</summary>
        public Document Add(object template, object newTemplate, object documentType, object visible)
        {
            Document doc = new Document(this);
            Items.Add(doc);
            return doc;
        }
    }

    public class Document : COMObject
    {
        private readonly Documents _owner;
        /// <summary>
        /// A new document starts with empty text here, while a new Word document always holds one
        /// final paragraph mark, so its text is never empty.
        /// </summary>
        internal string Text = "";
        internal Document(Documents owner) { _owner = owner; }

        /// <summary>The range from start to end (0-based); a missing end gives an insertion point at start.</summary>
        public Range Range(object start, object end)
        {
            int s = start is int ? (int)start : 0;
            return new Range(this, s, end is int ? (int)end : s);
        }

        public void Close(object saveChanges, object originalFormat, object routeDocument) { _owner.Items.Remove(this); }
    }

    public class Range : COMObject
    {
        private readonly Document _doc;
        public int Start { get; private set; }
        public int End { get; private set; }
        internal Range(Document doc, int start, int end) { _doc = doc; Start = start; End = end; }

        public string Text { get { return _doc.Text.Substring(Start, End - Start); } }
        /// <summary>
        /// This gives back the same plain-text range; in Word, FormattedText carries the text
        /// together with its formatting.
        /// </summary>
        public Range FormattedText { get { return this; } }

        /// <summary>Replaces the range with the clipboard text; the range then covers the pasted text.</summary>
        public void Paste()
        {
            // Only plain text is pasted here, while Word pastes the clipboard's richest format it
            // can use, keeping its formatting.
            string text = Microsoft.Office.Interop.Word.OfficeClipboard.GetText();
            _doc.Text = _doc.Text.Remove(Start, End - Start).Insert(Start, text);
            End = Start + text.Length;
        }

        /// <summary>
        /// Only plain text is placed on the clipboard here, while Word's Copy also puts the
        /// formatted text there.
        /// </summary>
        public void Copy() { Microsoft.Office.Interop.Word.OfficeClipboard.SetText(Text); }
    }
}

namespace Microsoft.Office.Interop.Word
{
    /// <summary>The clipboard the Office stand-ins copy and paste through (plain text).</summary>
    internal static class OfficeClipboard
    {
        internal static string GetText() { return System.Windows.Forms.Clipboard.ContainsText() ? System.Windows.Forms.Clipboard.GetText() : ""; }

        internal static void SetText(string text)
        {
            if (text == "") System.Windows.Forms.Clipboard.Clear(); else System.Windows.Forms.Clipboard.SetText(text);
        }
    }
}
