using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using NetOffice.OfficeApi.Enums;

namespace Fluency
{
    public partial class Form1
    {
        #region PPT Conversion
        /// <summary>
        /// Opens the presentation read-only and puts the text of every text box and table cell of the slides, then of the
        /// notes pages, into WrtbTemp: paragraphs become lines and each frame ends with the "\n\t\t\t\n" marker that
        /// insertPPTShapeText looks for. A copy of the file is kept in the application directory for saving later.
        /// </summary>
        private void GetPowerPointText(string filename, bool isSource)
        {
            string text = "";
            gotGroup = false;
            NetOffice.PowerPointApi.Application objApp = new NetOffice.PowerPointApi.Application();
            try
            {
                NetOffice.PowerPointApi._Presentation objPres = objApp.Presentations.Open(filename, MsoTriState.msoTrue, MsoTriState.msoTrue, MsoTriState.msoFalse);
                pptversion = double.Parse(objApp.Version, System.Globalization.CultureInfo.InvariantCulture);
                _officeStatus = new LoadStatus("Loading PowerPoint...", objPres.Slides.Count, 0);
                _officeStatus.Show(this);
                int currSlide = 0;
                // The same order as InsertPowerPointText: all slides, then all notes pages.
                isNoteShape = false;
                foreach (NetOffice.PowerPointApi.Slide slide in objPres.Slides)
                {
                    _officeStatus.UpdateProgressBar(currSlide++);
                    foreach (NetOffice.PowerPointApi.Shape shape in slide.Shapes)
                        text += GetPPTShapeText(shape);
                }
                isNoteShape = true;
                foreach (NetOffice.PowerPointApi.Slide slide in objPres.Slides)
                    foreach (NetOffice.PowerPointApi.Shape shape in slide.NotesPage.Shapes)
                        text += GetPPTShapeText(shape);
                isNoteShape = false;
                objPres.Close();
                _officeStatus.Close();

                try
                {
                    //clean copy of original
                    string copy = _appDirectory + filename.Substring(filename.LastIndexOf('\\'), filename.LastIndexOf('.') - filename.LastIndexOf('\\')) + "temp" + Path.GetExtension(filename);
                    File.Copy(filename, copy, true);
                    _loadDoc.PPTFile = copy;
                }
                catch
                { _loadDoc.PPTFile = filename; }
            }
            finally
            {
                objApp.Quit();
                objApp.Dispose();
            }
            WrtbTemp.Text = text;
        }

        /// <summary>Text of a shape's table cells (each cell position once), then of its text frame, as insertPPTShapeText visits them.</summary>
        private string GetPPTShapeText(NetOffice.PowerPointApi.Shape currShape)
        {
            string text = "";
            if ((int)currShape.HasTable == -1)
            {
                List<string> checkedTables = new List<string>();
                foreach (NetOffice.PowerPointApi.Row objRow in currShape.Table.Rows)
                    foreach (NetOffice.PowerPointApi.Cell objCell in objRow.Cells)
                        if (objCell.Shape != null && (int)objCell.Shape.HasTextFrame == -1 && !checkedTables.Contains(objCell.Shape.Top + " " + objCell.Shape.Left + " " + objCell.Shape.Width))
                        {
                            checkedTables.Add(objCell.Shape.Top + " " + objCell.Shape.Left + " " + objCell.Shape.Width);
                            text += GetPPTFrameText(objCell.Shape.TextFrame);
                        }
            }
            if ((int)currShape.HasTextFrame == -1)
                text += GetPPTFrameText(currShape.TextFrame);
            return text;
        }

        private string GetPPTFrameText(NetOffice.PowerPointApi.TextFrame oTextFrame)
        {
            if ((int)oTextFrame.HasText == -1 && oTextFrame.TextRange.Text.Trim() != "" && (nonAlpha.IsMatch(oTextFrame.TextRange.Text) || !isNoteShape))
                return oTextFrame.TextRange.Text.Replace("\r", "\n").Replace("\v", "\n") + "\n\t\t\t\n";
            return "";
        }

        /// <summary>Writes the target preview into the presentation, slides first and then notes pages, in GetPowerPointText's order.</summary>
        private void InsertPowerPointText(NetOffice.PowerPointApi._Presentation objPres)
        {
            int currNum = 0, whichPara = 0, whichSent = -1, currSlide = 0;
            RichTextBox sourceTempBox = new RichTextBox();
            gotGroup = false;
            _officeStatus = new LoadStatus("Writing PowerPoint...", objPres.Slides.Count, 0);
            _officeStatus.Show(this);
            isNoteShape = false;
            foreach (NetOffice.PowerPointApi.Slide slide in objPres.Slides)
            {
                _officeStatus.UpdateProgressBar(currSlide++);
                foreach (NetOffice.PowerPointApi.Shape shape in slide.Shapes)
                    insertPPTShapeText(shape, ref currNum, ref whichPara, ref whichSent, ref sourceTempBox);
            }
            isNoteShape = true;
            foreach (NetOffice.PowerPointApi.Slide slide in objPres.Slides)
                foreach (NetOffice.PowerPointApi.Shape shape in slide.NotesPage.Shapes)
                    insertPPTShapeText(shape, ref currNum, ref whichPara, ref whichSent, ref sourceTempBox);
            isNoteShape = false;
            _officeStatus.Close();
            sourceTempBox.Dispose();
        }

        /// <summary>Sets whichSent to the last segment that starts before preview position currNum (-1 when none does).</summary>
        private void WhichSent(int currNum, ref int whichSent)
        {
            whichSent = -1;
            while (whichSent + 1 < _Documents[_curDoc].Segments.Count && _Documents[_curDoc].Segments[whichSent + 1].TargetPreviewStart < currNum)
                whichSent++;
        }
        #endregion PPT Conversion

        #region OneNote text
        /// <summary>Turns CDATA sections into escaped XML text, so the page XML holds its text like any other XML.</summary>
        private string GenericXMLString(string xml)
        {
            return Regex.Replace(xml, @"<!\[CDATA\[(.*?)\]\]>", m => m.Groups[1].Value.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;"), RegexOptions.Singleline);
        }

        /// <summary>
        /// Stores every run of tags (with the white space around it) in the code table as a "#n#" code on its own line, so
        /// only the text between tags is left to translate; RebuildFromCodeTable puts the tags back.
        /// </summary>
        private string StoreHTML(string text, bool clearTable)
        {
            _loadDoc.InitCodeTable(clearTable);
            int count = _loadDoc.CodeTable.Rows.Count, last = 0;
            string result = "";
            foreach (Match m in Regex.Matches(text, @"(\s*<[^>]*>)+\s*"))
            {
                count++;
                AddCodeRow("#" + count + "#", m.Value);
                result += text.Substring(last, m.Index - last) + "\n#" + count + "#\n";
                last = m.Index + m.Length;
            }
            return result + text.Substring(last);
        }
        #endregion OneNote text

        #region PDF
        /// <summary>
        /// Converts the PDF to RTF with the BCL converter, using the PDF options of the preferences. With rtfFile empty the
        /// RTF goes to the temp folder and is loaded as the document; otherwise it is only written to rtfFile.
        /// </summary>
        private void LoadPDF(string filename, bool isSource, string rtfFile)
        {
            // Created the way its COM server is, so a converter that is not installed fails inside
            // Activator.CreateInstance, which OpenSourceFile recognises to offer the download.
            BCL.EasyConverterLib.Interop.IPDF2RTF converter = (BCL.EasyConverterLib.Interop.IPDF2RTF)Activator.CreateInstance(typeof(BCL.EasyConverterLib.PDF2RTF));
            converter.DocumentType = (BCL.EasyConverterLib.EnumConstants.cnvDocumentType)(int)_pdfDocType;
            converter.ConversionMethod = (BCL.EasyConverterLib.EnumConstants.cnvConversionMethod)(int)_pdfConversionMethod;
            string rtf = rtfFile == "" ? Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(filename) + ".rtf") : rtfFile;
            converter.ConvertToRTF(filename, rtf);
            if (rtfFile == "")
                LoadDocRTF(rtf, isSource);
        }

        private void cvtPDFtoRTFStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog open = new OpenFileDialog { Title = "Convert from PDF", Filter = "PDF (*.pdf)|*.pdf" };
            if (open.ShowDialog(this) != DialogResult.OK) return;
            SaveFileDialog save = new SaveFileDialog { Title = "Save RTF As", Filter = "Rich Text Format (*.rtf)|*.rtf", FileName = Path.GetFileNameWithoutExtension(open.FileName) + ".rtf" };
            if (save.ShowDialog(this) != DialogResult.OK) return;
            try
            {
                LoadPDF(open.FileName, false, save.FileName);
                MessageBox.Show(ActiveForm ?? this, "File converted.", "Converted", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ActiveForm ?? this, "Fluency could not convert this PDF file.\n\n" + ex.Message, "PDF Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>Writes the text of an RTF file as a PDF, one paragraph per line (iTextSharp).</summary>
        private void cvtRTFtoPDFStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog open = new OpenFileDialog { Title = "Convert to PDF", Filter = "Rich Text Format (*.rtf)|*.rtf" };
            if (open.ShowDialog(this) != DialogResult.OK) return;
            SaveFileDialog save = new SaveFileDialog { Title = "Save PDF As", Filter = "PDF (*.pdf)|*.pdf", FileName = Path.GetFileNameWithoutExtension(open.FileName) + ".pdf" };
            if (save.ShowDialog(this) != DialogResult.OK) return;
            try
            {
                using (RichTextBox box = new RichTextBox())
                using (FileStream fs = new FileStream(save.FileName, FileMode.Create))
                {
                    box.LoadFile(open.FileName);
                    iTextSharp.text.Document pdf = new iTextSharp.text.Document();
                    iTextSharp.text.pdf.PdfWriter.GetInstance(pdf, fs);
                    pdf.Open();
                    foreach (string line in box.Lines)
                        pdf.Add(new iTextSharp.text.Paragraph(line));
                    pdf.Close();
                }
                MessageBox.Show(ActiveForm ?? this, "File converted.", "Converted", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ActiveForm ?? this, "Fluency could not convert this file to PDF.\n\n" + ex.Message, "PDF Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion PDF
    }
}
