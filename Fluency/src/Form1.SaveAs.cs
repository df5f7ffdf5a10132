using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Fluency
{
	/// <summary>
	/// Save As in the original format, the bilingual work file (RTF table) and printing.
	/// </summary>
	public partial class Form1
	{
		private string _printText = "";
		private int _printPos;

		private void saveTranslationAsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (_Documents[_curDoc].Segments.Count > 0)
			{
				UpdateCurrentDocument();
				SaveAs(false);
			}
		}

		/// <summary>
		/// Saves the translation in the format of its source (Office formats through their own
		/// save routines), or as RTF or text; tabDelimited writes source and target side by side.
		/// </summary>
		private void SaveAs(bool tabDelimited)
		{
			Document doc = _Documents[_curDoc];
			string format = doc.DefaultFileFormat;
			string name = Path.GetFileNameWithoutExtension(doc.CurrentFilename) + "_" + LanguageConversion.GetLanguageCodeFromLocale(doc.TarLocale);
			if (!tabDelimited)
			{
				if (Regex.IsMatch(format, "^(ppt|pps)x?$")) { PreSavePowerPoint(name); return; }
				if (Regex.IsMatch(format, "^xls[xm]?$")) { SaveExcelCultureSpecific(name); return; }
				if (format == "pub") { PreSavePublisher(name); return; }
			}
			string ext = format == "idt" ? "itd" : format;
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Title = "Save Translation";
			dlg.Filter = tabDelimited ? "Tab delimited text (*.txt)|*.txt" : ext.ToUpper() + " file (*." + ext + ")|*." + ext + "|Rich Text (*.rtf)|*.rtf|Text (*.txt)|*.txt";
			dlg.FileName = name;
			dlg.InitialDirectory = Path.GetDirectoryName(doc.FullPath ?? _saveDirectory);
			if (dlg.ShowDialog(this) != DialogResult.OK) return;
			if (tabDelimited) SaveTabText(dlg.FileName, Encoding.UTF8);
			else SaveTranslation(dlg.FileName, WrtbTargetPreview, false, true, doc);
		}

		/// <summary>
		/// Writes the translation held in docOut. The writer follows the file's extension; when it
		/// is the document's own format, that format's writer puts the codes back. fromEditor
		/// means docOut is an editing window's box rather than the target preview (no comments
		/// are added); showMessage reports the saved file.
		/// </summary>
		public void SaveTranslation(string fileName, WSTRichTextBox docOut, bool fromEditor, bool showMessage, Document saveDoc)
		{
			string ext = Path.GetExtension(fileName).ToLower().TrimStart('.');
			string format = saveDoc.DefaultFileFormat == "idt" ? "itd" : saveDoc.DefaultFileFormat;
			if (ext == "htm") ext = "html";
			try
			{
				// The tagged writers serve only the document's own format; any other extension
				// gets the text or the formatted translation.
				switch (format == "one" || ext == format && (saveDoc.DefaultFileFormatUsesDaggers || format == "po") ? format : ext == "txt" ? ext : "")
				{
					case "xliff": case "xlf": case "sdlxliff": SaveXLIFF(fileName, docOut, saveDoc); break;
					case "ttx": case "itd": case "txml": case "html": case "resx": SaveTTX(fileName, docOut, saveDoc); break;
					case "inx": SaveINXText(fileName, docOut, saveDoc); break;
					case "idml": SaveIDMLText(fileName, docOut, saveDoc); break;
					case "odt": SaveOODText(fileName, docOut, saveDoc); break;
					case "xml": case "hmxp": SaveXMLText(fileName, docOut, saveDoc); break;
					case "po": case "pot": ExportPortableObject(fileName, saveDoc); break;
					case "mif": case "rc": case "properties": SaveCodeTableText(fileName, docOut, saveDoc); break;
					case "one": SaveOneNote(fileName, docOut, saveDoc); break;
					case "txt": SaveTranslationText(fileName, docOut, Encoding.UTF8); break;
					default:
						if (fromEditor) docOut.SaveFile(fileName);
						else SaveFormattedRTF(fileName, docOut);
						break;
				}
				if (showMessage && File.Exists(fileName))
					ShowMessageBox("The translation has been saved to\n" + fileName, "Saved", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (Exception ex)
			{
				ShowMessageBox("Unable to save " + fileName + "\n\n" + ex.Message, CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private static string RtfEscape(string text)
		{
			StringBuilder sb = new StringBuilder();
			foreach (char c in text.Replace("\r", ""))
			{
				if (c == '\\' || c == '{' || c == '}') sb.Append('\\').Append(c);
				else if (c == '\n') sb.Append("\\line ");
				else if (c > 127) sb.Append("\\u" + (short)c + "?");
				else sb.Append(c);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Plain text of one RTF table cell as Word or Fluency writes it.
		/// </summary>
		private static string RtfCellText(string cell)
		{
			int intbl = cell.LastIndexOf("\\intbl");
			if (intbl > -1) cell = cell.Substring(intbl + 6);
			cell = Regex.Replace(cell, @"\{\\\*[^{}]*\}", "");
			cell = Regex.Replace(cell, @"\\(line|par)\b ?", "\n");
			cell = Regex.Replace(cell, @"\\u(-?\d+) ?\??", m => ((char)(short)int.Parse(m.Groups[1].Value)).ToString());
			cell = Regex.Replace(cell, @"\\'([0-9a-fA-F]{2})", m => Encoding.Default.GetString(new[] { Convert.ToByte(m.Groups[1].Value, 16) }));
			cell = Regex.Replace(cell, @"\\[a-z]+-?\d* ?|(?<!\\)[{}]", "");
			return Regex.Replace(cell, @"\\([\\{}])", "$1").Trim();
		}

		/// <summary>
		/// Writes the document as an RTF table (number, source, target) to be translated or
		/// reviewed in a word processor.
		/// </summary>
		private void ExportWorkFile()
		{
			Document doc = _Documents[_curDoc];
			if (doc.Segments.Count == 0) return;
			UpdateCurrentDocument();
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Title = "Export Work File";
			dlg.Filter = "Rich Text (*.rtf)|*.rtf";
			dlg.FileName = Path.GetFileNameWithoutExtension(doc.CurrentFilename) + "_workfile.rtf";
			dlg.InitialDirectory = _saveDirectory;
			if (dlg.ShowDialog(this) != DialogResult.OK) return;
			const string row = "\\trowd\\trgaph108\\cellx700\\cellx5200\\cellx9700\\pard\\intbl ";
			StringBuilder rtf = new StringBuilder("{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0 Arial;}}\\fs20\n");
			rtf.Append(row + "\\b #\\cell " + RtfEscape(LanguageConversion.GetSourceFromFullPair(doc.LanguagePair)) + "\\cell " + RtfEscape(LanguageConversion.GetTargetFromFullPair(doc.LanguagePair)) + "\\cell\\b0\\row\n");
			using (RichTextBox target = new RichTextBox())
			{
				for (int i = 0; i < doc.Segments.Count; i++)
				{
					target.Text = "";
					if (!string.IsNullOrEmpty(doc.Segments[i].Target)) target.Rtf = doc.Segments[i].Target;
					rtf.Append(row + (i + 1) + "\\cell " + RtfEscape(doc.Segments[i].Source) + "\\cell " + RtfEscape(target.Text.Trim()) + "\\cell\\row\n");
				}
			}
			rtf.Append("}");
			File.WriteAllText(dlg.FileName, rtf.ToString(), Encoding.ASCII);
			doc.exportedWorkfile = true;
		}

		/// <summary>
		/// Reads the targets back from an exported work file (third column, by segment number).
		/// </summary>
		private void ImportWorkFile()
		{
			Document doc = _Documents[_curDoc];
			if (doc.Segments.Count == 0) return;
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Title = "Import Work File";
			dlg.Filter = "Rich Text (*.rtf)|*.rtf";
			dlg.InitialDirectory = _saveDirectory;
			if (dlg.ShowDialog(this) != DialogResult.OK) return;
			int count = 0, n;
			using (RichTextBox target = new RichTextBox())
			{
				foreach (string row in Regex.Split(File.ReadAllText(dlg.FileName), @"\\row(?![a-z])"))
				{
					string[] cells = Regex.Split(row, @"\\cell(?![a-z])");
					if (cells.Length < 4 || !int.TryParse(RtfCellText(cells[0]), out n) || n < 1 || n > doc.Segments.Count) continue;
					string text = RtfCellText(cells[2]);
					if (text == "") continue;
					target.Text = text;
					doc.Segments[n - 1].Target = target.Rtf;
					doc.Segments[n - 1].targetCount = Words.WordCountGeneric(text);
					UpdateTargetPreview(n - 1);
					count++;
				}
			}
			if (count > 0) doc.fileSaved = false;
			if (!string.IsNullOrEmpty(doc.Segments[doc.Segments._sentenceCurr].Target)) WrtbSCTarget.Rtf = doc.Segments[doc.Segments._sentenceCurr].Target;
			ShowMessageBox(count + " translations were imported.", "Import Work File", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void pageSetupToolStripMenuItem_Click(object sender, EventArgs e)
		{
			pageSetupDialog1.PageSettings = pgSettings;
			if (pageSetupDialog1.ShowDialog(this) == DialogResult.OK) pgSettings = pageSetupDialog1.PageSettings;
		}

		/// <summary>
		/// The translation (target preview) is printed, or the source while nothing is translated.
		/// </summary>
		private void PreparePrint()
		{
			_printText = WrtbTargetPreview.Text.Trim() != "" ? WrtbTargetPreview.Text : WrtbSource.Text;
			printDocument1.DocumentName = _Documents[_curDoc].CurrentFilename ?? Text;
			printDocument1.DefaultPageSettings = pgSettings;
			printDocument1.BeginPrint -= printDocument1_BeginPrint;
			printDocument1.BeginPrint += printDocument1_BeginPrint;
			printDocument1.PrintPage -= printDocument1_PrintPage;
			printDocument1.PrintPage += printDocument1_PrintPage;
		}

		private void printDocument1_BeginPrint(object sender, PrintEventArgs e)
		{
			_printPos = 0;
		}

		private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
		{
			using (Font font = new Font("Arial", 10))
			{
				int chars, lines;
				string rest = _printText.Substring(_printPos);
				e.Graphics.MeasureString(rest, font, e.MarginBounds.Size, StringFormat.GenericTypographic, out chars, out lines);
				e.Graphics.DrawString(rest.Substring(0, chars), font, Brushes.Black, e.MarginBounds, StringFormat.GenericTypographic);
				_printPos += chars;
				e.HasMorePages = chars > 0 && _printPos < _printText.Length;
			}
		}

		private void printToolStripMenuItem_Click(object sender, EventArgs e)
		{
			PreparePrint();
			printDialog1.Document = printDocument1;
			if (printDialog1.ShowDialog(this) == DialogResult.OK) printDocument1.Print();
		}

		private void printPreviewToolStripMenuItem_Click(object sender, EventArgs e)
		{
			PreparePrint();
			printPreviewDialog1.ShowDialog(this);
		}
	}
}
