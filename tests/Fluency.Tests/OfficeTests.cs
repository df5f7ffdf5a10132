/*
 * Calls private Form1 conversion methods by reflection on a form built without its constructor.
 * Page XML is turned into numbered-code text and rebuilt, a bilingual cell choice is written into
 * a file name and read back, and a one-line PDF is converted to RTF.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using Fluency;
using Xunit;

public class OfficeTests
{
    private static Form1 NewForm()
    {
        // Built without its constructor; never finalized, as it holds no window.
        Form1 form = (Form1)FormatterServices.GetUninitializedObject(typeof(Form1));
        System.GC.SuppressFinalize(form);
        return form;
    }

    private static object Call(Form1 form, string name, params object[] args)
    {
        // Looks the method up by name alone among public and non-public instance methods, so
        // reflection throws if that name is overloaded.
        return typeof(Form1).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(form, args);
    }

    [Fact]
    public void OneNotePageTextIsStoredAndRebuilt()
    {
        Form1 form = NewForm();
        // StoreHTML runs with _loadDoc set, and that same Document is handed to
        // RebuildFromCodeTable for the rebuild.
        form._loadDoc = new Document();
        string page = "<PageID: {A}>\n<one:Page><one:T><![CDATA[Hello & bye]]></one:T></one:Page>";
        string text = (string)Call(form, "StoreHTML", Call(form, "GenericXMLString", page), true);
        Assert.Equal("\n#1#\nHello &amp; bye\n#2#\n", text);
        // Moves the markers into place for the rebuild: "\n#1#\nHallo &amp; bye\n#2#\n" loses the
        // newlines beside each #, becoming "#1#Hallo &amp; bye#2#".
        string translated = text.Replace("Hello", "Hallo").Replace("\n#", "#").Replace("#\n", "#");
        // The CDATA text comes back escaped rather than in CDATA, and the page ID line is kept.
        Assert.Equal("<PageID: {A}>\n<one:Page><one:T>Hallo &amp; bye</one:T></one:Page>", Call(form, "RebuildFromCodeTable", form._loadDoc, translated, true, true));
    }

    [Fact]
    public void CellChoiceSourceAboveComesBackFromTheFileName()
    {
        Form1 form = NewForm();
        form._loadDoc = new Document();
        form._appDirectory = Path.GetTempPath();
        string name = (string)Call(form, "ExcelEncodeNewFileName", @"C:\a\Book.xlsx", new List<string> { "Sheet1" }, new List<string> { "2" }, new List<string>(), ExcelBilingual.BilingualCELLAbove);
        // The BilingualCELLAbove choice, once encoded into the name, is read back as bilingualST.
        Assert.Equal(ExcelBilingual.bilingualST, Call(form, "getExcelBilingual", name));
    }

    [Fact]
    public void PdfTextIsConvertedToRtf()
    {
        string dir = Path.Combine(Path.GetTempPath(), "pdf-" + Path.GetRandomFileName());
        Directory.CreateDirectory(dir);
        string pdf = Path.Combine(dir, "a.pdf"), rtf = Path.Combine(dir, "a.rtf");
        using (FileStream fs = new FileStream(pdf, FileMode.Create))
        {
            iTextSharp.text.Document doc = new iTextSharp.text.Document();
            iTextSharp.text.pdf.PdfWriter.GetInstance(doc, fs);
            doc.Open();
            doc.Add(new iTextSharp.text.Paragraph("Hello {world}"));
            doc.Close();
        }
        Form1 form = NewForm();
        Call(form, "LoadPDF", pdf, false, rtf);
        // Braces are RTF group delimiters, so the PDF's text must come out with them escaped and
        // the paragraph closed by \par.
        Assert.Contains(@"Hello \{world\}\par", File.ReadAllText(rtf));
    }
}
