// Stand-in for BCL EasyConverter (BCL.EasyConverterLib, a commercial PDF-to-Word/RTF COM converter) and for the PDF text
// reading of PdfMetamorphosis (SautinSoft). It reads the text a PDF holds (the strings its pages show, through iTextSharp)
// and writes it as plain RTF paragraphs: no layout, fonts, images or tables are converted.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using iTextSharp.text.pdf;

namespace BCL.EasyConverterLib.EnumConstants
{
    /// <summary>Layout of the PDF pages.</summary>
    public enum cnvDocumentType { SingleColumn = 1, MultiColumn = 2, Pleading = 3 }
    /// <summary>How the layout is rebuilt in the RTF.</summary>
    public enum cnvConversionMethod { Default = 0, SpacesAndTabs = 1, TextBoxes = 2, Reflow = 3 }
}

namespace BCL.EasyConverterLib.Interop
{
    using BCL.EasyConverterLib.EnumConstants;

    public interface IPDF2RTF
    {
        cnvDocumentType DocumentType { get; set; }
        cnvConversionMethod ConversionMethod { get; set; }
        void ConvertToRTF(string pdfFile, string rtfFile);
    }
}

namespace BCL.EasyConverterLib
{
    using BCL.EasyConverterLib.EnumConstants;
    using BCL.EasyConverterLib.Interop;

    public class PDF2RTF : IPDF2RTF
    {
        public cnvDocumentType DocumentType { get; set; } = cnvDocumentType.SingleColumn;
        public cnvConversionMethod ConversionMethod { get; set; }

        /// <summary>Writes the text lines of every page of the PDF as RTF paragraphs, a page break between pages.</summary>
        public void ConvertToRTF(string pdfFile, string rtfFile)
        {
            if (!BCL.FileAssociationListUI.FileTypes.IsPdf(pdfFile))
                throw new COMException("The file is not a PDF document: " + pdfFile);
            File.WriteAllText(rtfFile, BCL.Conversion.Util.RtfText.FromPages(PdfMetamorphosis.PdfToText.PdfText.Pages(pdfFile)), Encoding.ASCII);
        }
    }
}

namespace BCL.FileAssociationListUI
{
    internal static class FileTypes
    {
        /// <summary>A PDF starts with "%PDF-".</summary>
        internal static bool IsPdf(string path)
        {
            byte[] head = new byte[5];
            using (FileStream fs = File.OpenRead(path))
                return fs.Read(head, 0, 5) == 5 && Encoding.ASCII.GetString(head) == "%PDF-";
        }
    }
}

namespace BCL.Conversion.Util
{
    internal static class RtfText
    {
        /// <summary>One paragraph per line; '\', '{', '}' are escaped and other than ASCII goes as \uN.</summary>
        internal static string FromPages(List<List<string>> pages)
        {
            StringBuilder rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0 Times New Roman;}}\f0\fs24 ");
            for (int p = 0; p < pages.Count; p++)
            {
                if (p > 0) rtf.Append(@"\page ");
                foreach (string line in pages[p])
                {
                    foreach (char c in line)
                        rtf.Append(c == '\\' || c == '{' || c == '}' ? "\\" + c : c < 128 ? c.ToString() : @"\u" + (short)c + "?");
                    rtf.Append(@"\par ");
                }
            }
            return rtf.Append("}").ToString();
        }
    }
}

namespace PdfMetamorphosis.PdfToText
{
    internal static class PdfText
    {
        /// <summary>The text lines of each page: the strings shown by Tj, TJ, ' and ", a new line at each line move or text block end.</summary>
        internal static List<List<string>> Pages(string pdfFile)
        {
            List<List<string>> pages = new List<List<string>>();
            PdfReader reader = new PdfReader(pdfFile);
            for (int p = 1; p <= reader.NumberOfPages; p++)
            {
                List<string> lines = new List<string>();
                StringBuilder line = new StringBuilder();
                PdfContentParser parser = new PdfContentParser(new PrTokeniser(reader.GetPageContent(p)));
                List<PdfObject> operands = new List<PdfObject>();
                while (parser.Parse(operands).Count > 0)
                {
                    string op = operands[operands.Count - 1].ToString();
                    if (op == "T*" || op == "Td" || op == "TD" || op == "ET" || op == "'" || op == "\"")
                    {
                        if (line.Length > 0) lines.Add(line.ToString());
                        line.Clear();
                    }
                    if (op == "Tj" || op == "'" || op == "\"")
                        line.Append(((PdfString)operands[operands.Count - 2]).ToUnicodeString());
                    else if (op == "TJ")
                        foreach (PdfObject part in ((PdfArray)operands[0]).ArrayList)
                            if (part is PdfString) line.Append(((PdfString)part).ToUnicodeString());
                }
                if (line.Length > 0) lines.Add(line.ToString());
                pages.Add(lines);
            }
            reader.Close();
            return pages;
        }
    }
}
