/*
 * Declares two public enums for tracked changes, TrackedChangeViewOptions with seven members and
 * TrackedChangeVersions with six, plus an internal Doc class with no members; neither enum assigns
 * explicit values, so both number their members from zero in declaration order.
 */
using System.Windows.Forms;

using NHunspell;
using WordApi = NetOffice.WordApi;
using NetOffice.WordApi.Enums;
using NetOffice.Tools;
using NetOffice.Exceptions;
using Excel = NetOffice.ExcelApi;
using NetOffice.ExcelApi.Enums;
using WSLanguages;
using Fluency.Definitions;
using Fluency.Controls;
using Microsoft.Office.Interop.Excel;
using System.Speech.Synthesis;
using System.Speech;


using PublisherModel;

using PaletteMode = Fluency.ELTENIAColorTable.PaletteMode;

using TranslationDocs;

namespace Fluency
{
    public enum TrackedChangeViewOptions {finalorigships, final, finalmarkships, origmarkships, finalmarkshipsorigmark, finalorigshipsmark, markfinalshipsorig}
    public enum TrackedChangeVersions {Current, Final, FinalOft, Original, OriginalMarkFinal, NOTHING}   

    class Doc
    {
    }
}
