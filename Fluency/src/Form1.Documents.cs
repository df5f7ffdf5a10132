/*
 * Opens a file chosen by path or through an open-file dialog and imports it by extension into a
 * fresh Document held in _loadDoc, recording its default and source formats, the dagger flag and
 * whether the tags menu shows. OpenSourceFile first resets per-load state, then either switches to
 * an already-open document or shows the LoadStatus window and runs the importer for the extension.
 * It then copies locale data into the language fields. For source loads it moves the RTF left in
 * WrtbTemp into WrtbSource and makes _loadDoc the current entry of _Documents. GetFileFilters
 * builds the filter string the dialog uses.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Data;
using System.IO;
using System.Linq;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Runtime.Remoting.Messaging;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Xsl;
using BCL;
using Fluency;
using FluencyCore.Extensions;
using Microsoft.Win32;
using System.Linq.Expressions;
using BindToFactories;
using LateNight.LateBinding;
using FluencySpell;
using static Fluency.Enterprise;
using Fluency.Forms.OptionForms;

namespace Fluency
{
	public partial class Form1
	{
		/// <summary>
		/// Loads a document as source text when isSource is true, otherwise as a non-source file.
		/// An empty or non-existent optionalFileName falls back to the dialog, and cancelling it
		/// leaves the path empty so only the final status cleanup runs.
		/// </summary>
		public void OpenSourceFile(bool isSource, string optionalFileName)
		{
			// Stored before any importer runs, so importers that read _isSource see the current
			// mode.
			_isSource = isSource;
			// A new Document is built on every call, but it only replaces _Documents[_curDoc] in
			// the source branch further down, and only once WrtbTemp yields non-empty RTF.
			_loadDoc = new Document();
			SetWRTBTemp();
			MemoryCleanup();
			OpenFileDialog open = new OpenFileDialog();
			string path = optionalFileName;
			// Hidden by default. Each branch for a tagged format (XML-like, XLIFF, HTML, resource
			// files and others) turns it back on.
			tagsToolStripMenuItem.Visible = false;
			// A name that does not exist is not loaded directly but pre-fills the dialog. For
			// example, a missing "report.docx" opens the dialog with that name already typed in.
			if (optionalFileName != "" && !System.IO.File.Exists(optionalFileName))
			{
				path = "";
				open.FileName = optionalFileName;
			}
			if (path == "")
			{
				open.Filter = GetFileFilters(isSource);
				open.InitialDirectory = _saveDirectory;
				if (isSource)
					open.Title = "Load Source File";
				else
					open.Title = "Load File";

				// Cancelling leaves path empty, which skips every loading step below.
				DialogResult r = open.ShowDialog(this);
				if (r == DialogResult.OK)
				{
					path = open.FileName;
					// Remembered so the next dialog opens in the same folder.
					_saveDirectory = System.IO.Path.GetDirectoryName(path);
				}
			}
			// The dialog is disposed before loading starts, because only the chosen path is used
			// from here on.
			open.Dispose();
			// A path that is already open only switches to that document, so the same file is
			// never imported twice.
			if (!string.IsNullOrEmpty(path) && DocIsOpen(path)) SwitchDocument(path);
			else if (path != "")
			{
				// These are defaults that most branches overwrite. Branches such as .apj, .po,
				// .tfp and the project and document formats never set them, so those loads keep
				// "doc".
				_loadDoc.DefaultFileFormat = "doc";
				_loadDoc.SourceFileFormat = "doc";

				if (isSource)
				{
					// FullPath and CurrentFilename are only filled for source loads.
					_loadDoc.CurrentFilename = System.IO.Path.GetFileName(path);
					// FullPath is rebuilt from the directory and the file name.
					_loadDoc.FullPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(path), _loadDoc.CurrentFilename);
					_ldStatus = new LoadStatus("Loading Source Text...", "");
				}
				else _ldStatus = new LoadStatus("Loading Text...", "");
				// The status window is shown for every extension. Some branches close it early,
				// and the block at the end of the method closes it in all other cases.
				_ldStatus.Show(this);
				_ldStatus.Refresh();

				// Starts false for each load. Only tagged formats set it back to true.
				_loadDoc.DefaultFileFormatUsesDaggers = false;
				// Lower-cased so the switch matches regardless of case, for example ".DOCX"
				// becomes ".docx".
				string ext = System.IO.Path.GetExtension(path).ToLower();

				#region parse source document
				try
				{
					string docFormat = "";
					switch (ext)
					{
						case ".txml":
							// DisableFlexibility is set only for the TXML, XLIFF-family, TTX, ITD
							// and OneNote branches.
							_loadDoc.DisableFlexibility = true;
							OpenTXML(path);
							_loadDoc.DefaultFileFormat = _loadDoc.SourceFileFormat = docFormat = "txml";
							_loadDoc.DefaultFileFormatUsesDaggers = true;
							tagsToolStripMenuItem.Visible = true;
							break;
						case ".sdlxliff":
							_loadDoc.DisableFlexibility = true;
							OpenXLIFF(path);
							_loadDoc.DefaultFileFormat = _loadDoc.SourceFileFormat = docFormat = "sdlxliff";
							_loadDoc.DefaultFileFormatUsesDaggers = true;
							tagsToolStripMenuItem.Visible = true;
							break;
						case ".xlf":
							_loadDoc.DisableFlexibility = true;
							OpenXLIFF(path);
							_loadDoc.DefaultFileFormat = _loadDoc.SourceFileFormat = docFormat = "xlf";
							_loadDoc.DefaultFileFormatUsesDaggers = true;
							tagsToolStripMenuItem.Visible = true;
							break;
						case ".xliff":
							_loadDoc.DisableFlexibility = true;
							OpenXLIFF(path);
							_loadDoc.DefaultFileFormat = _loadDoc.SourceFileFormat = docFormat = "xliff";
							_loadDoc.DefaultFileFormatUsesDaggers = true;
							tagsToolStripMenuItem.Visible = true;
							break;
						case ".odt":
							_loadDoc.DefaultFileFormat = _loadDoc.SourceFileFormat = docFormat = "odt";
							_loadDoc.DefaultFileFormatUsesDaggers = true;
							tagsToolStripMenuItem.Visible = true;
							GetOOD(path);
							break;
						case ".inx":
							_loadDoc.DefaultFileFormat = _loadDoc.SourceFileFormat = docFormat = "inx";
							_loadDoc.DefaultFileFormatUsesDaggers = true;
							GetINX(path);
							tagsToolStripMenuItem.Visible = true;
							break;
						case ".idml":
							_loadDoc.DefaultFileFormat = _loadDoc.SourceFileFormat = docFormat = "idml";
							_loadDoc.DefaultFileFormatUsesDaggers = true;
							GetIDML(path);
							tagsToolStripMenuItem.Visible = true;
							break;
						case ".pubx":
						case ".pub":
							_loadDoc.DefaultFileFormat = _loadDoc.SourceFileFormat = docFormat = "pub";
							// An importer failure here is caught locally and shown as a message,
							// so it never reaches the outer catch and the branch goes on to the
							// tip check.
							try
							{
                                GetPublisherText(path, isSource);
                            }
							catch
							{
								MessageBox.Show((Form.ActiveForm == null ? this : Form.ActiveForm), "Fluency could not locate a valid copy of Publisher.", "Publisher Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							}
							// The tip dialog appears only for source loads with tips enabled, and
							// only when the importer left non-blank text in WrtbTemp.
							if (isSource && _showTips && WrtbTemp.Text.Trim() != "")
							{
								PubMessage pubMessage = new PubMessage();
								pubMessage.ShowDialog(this);
							}
							break;
						case ".rtf":
							LoadDocRTF(path, isSource);
							_loadDoc.DefaultFileFormat = _loadDoc.SourceFileFormat = docFormat = "rtf";
							break;
						case ".pdf":
							// docFormat stays empty here. The default format is "doc", while the
							// source format records that the input was a PDF.
							_loadDoc.SourceFileFormat = "pdf"; // can be either docx or rtf
							_loadDoc.DefaultFileFormat = "doc";
							// Updates the status text before the conversion, since the PDF path
							// can take much longer than the other importers.
							_ldStatus.UpdateStatus("Converting PDF to RTF...", "This may take as long as a few minutes...");
                            _ldStatus.Refresh();
                            LoadPDF(path, isSource, "");
                            break;
						case ".txt":
							_loadDoc.DefaultFileFormat = _loadDoc.SourceFileFormat = docFormat = "txt";
							LoadTextFile(path);
							break;
						case ".htm":
						case ".html":
							_loadDoc.DefaultFileFormat = _loadDoc.SourceFileFormat = docFormat = "html";
							_loadDoc.DefaultFileFormatUsesDaggers = true;
							OpenHTML(path);
							tagsToolStripMenuItem.Visible = true;
							if (isSource && _showTips && WrtbTemp.Text.Trim() != "")
							{
								HTMLMessage htmlmessage = new HTMLMessage();
								htmlmessage.ShowDialog(this);
							}
							break;
						case ".dotx":
						case ".dot":
						case ".docx":
						case ".doc":
							// Substring(1) drops the leading dot, so ".dotx" is stored as "dotx".
							_loadDoc.DefaultFileFormat = _loadDoc.SourceFileFormat = docFormat = ext.Substring(1);
							LoadDocRTF(path, isSource);
							break;
						case ".pptx":
						case ".ppsx":
						case ".ppt":
						case ".pps":
							_loadDoc.DefaultFileFormat = _loadDoc.SourceFileFormat = docFormat = ext.Substring(1);
							try
							{
								GetPowerPointText(path, isSource);
							}
							catch (Exception)
							{
    						    MessageBox.Show(Form.ActiveForm == null ? this : Form.ActiveForm, "Fluency cannot locate a valid copy of PowerPoint.", "PowerPoint Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
							if (_showTips && isSource && WrtbTemp.Text.Trim() != "")
							{
								PPMessage pPMessage = new PPMessage();
								pPMessage.ShowDialog(this);
							}
							break;
						case ".xlsx":
						case ".xls":
						case ".xlr":
						case ".xlsm":
							_loadDoc.DefaultFileFormat = _loadDoc.SourceFileFormat = docFormat = ext.Substring(1);
							// The ".xlr" and ".xlsm" extensions are stored as "xls", so ".xlsm"
							// ends up with "xls" as both default and source format.
							if (ext.Substring(1) == "xlr" || ext.Substring(1) == "xlsm") _loadDoc.DefaultFileFormat = _loadDoc.SourceFileFormat = docFormat = "xls";
							try
							{
								ImportExcel(path, isSource);
							}    
							catch (Exception)
							{
                                MessageBox.Show(Form.ActiveForm == null ? this : Form.ActiveForm, "Fluency cannot locate a valid copy of Excel.", "Excel Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
							if (isSource && _showTips && WrtbTemp.Text.Trim() != "")
							{
								XLSMessage xLSMessage = new XLSMessage();
								xLSMessage.ShowDialog(this);
							}
							break;
						case ".xml":
						case ".hmxp":
							// Remove(0, 1) drops the dot the same way, so ".hmxp" becomes "hmxp".
							_loadDoc.DefaultFileFormat = _loadDoc.SourceFileFormat = docFormat = ext.Remove(0, 1);
							_loadDoc.DefaultFileFormatUsesDaggers = true;
							GetXML(path);
							tagsToolStripMenuItem.Visible = true;
							break;
						case ".ttx":
							_loadDoc.DisableFlexibility = true;
							_loadDoc.DefaultFileFormat = _loadDoc.SourceFileFormat = docFormat = "ttx";
							_loadDoc.DefaultFileFormatUsesDaggers = true;
							ImportTTX(path);
							tagsToolStripMenuItem.Visible = true;
							break;
						case ".mif":
							_loadDoc.DefaultFileFormat = _loadDoc.SourceFileFormat = docFormat = "mif";
							_loadDoc.DefaultFileFormatUsesDaggers = true;
							ImportMIF(path);
							tagsToolStripMenuItem.Visible = true;
							break;
						case ".frd":
							if (isSource)
							{
								// Unlike the .ftf and .fpf branches, the status window stays open
								// here and is closed by the cleanup at the end.
								LoadDocument(path);
							}
							else
								MessageBox.Show(Form.ActiveForm == null ? this : Form.ActiveForm, "The file is not supported for this function.", CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
							break;
						case ".ftfx":
						case ".ftf":
							if (isSource)
							{
								try
								{
									// The status window is closed before LoadDocument, and any
									// failure in closing it is ignored. The final cleanup only
									// touches it if it is still visible.
									_ldStatus.Close();
									_ldStatus.Dispose();
								}
								catch { }
								LoadDocument(path);
							}
							else
								MessageBox.Show(Form.ActiveForm == null ? this : Form.ActiveForm, "The file is not supported for this function.", CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
							break;
						case ".tmp":
							if (isSource)
							{
								try
								{
									_ldStatus.Close();
									_ldStatus.Dispose();
								}
								catch { }
								// Backup files bypass the normal importer, and the extension check
								// below does not exclude them from the WrtbTemp copy.
								LoadBackup();
							}
							else
								MessageBox.Show(Form.ActiveForm == null ? this : Form.ActiveForm, "The file is not supported for this function.", CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
							break;
						case ".fpf":
						case ".fpfx":
							if (isSource)
							{
								try
								{
									_ldStatus.Close();
									_ldStatus.Dispose();
								}
								catch { }
								LoadProject(path);
							}
							else
								MessageBox.Show(Form.ActiveForm == null ? this : Form.ActiveForm, "The file is not supported for this function.", CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
							break;
						case ".resx":
							_loadDoc.DefaultFileFormat = _loadDoc.SourceFileFormat = docFormat = "resx";
							ImportResx(path);
							_loadDoc.DefaultFileFormatUsesDaggers = true;
							tagsToolStripMenuItem.Visible = true;
							break;
						case ".rc":
							_loadDoc.DefaultFileFormat = _loadDoc.SourceFileFormat = docFormat = "rc";
							ImportRC(path);
							_loadDoc.DefaultFileFormatUsesDaggers = true;
							tagsToolStripMenuItem.Visible = true;
							break;
						case ".properties":
							_loadDoc.DefaultFileFormat = _loadDoc.SourceFileFormat = docFormat = "properties";
							ImportProperties(path);
							_loadDoc.DefaultFileFormatUsesDaggers = true;
							tagsToolStripMenuItem.Visible = true;
							break;
						case ".itd":
							_loadDoc.DisableFlexibility = true;
							_loadDoc.DefaultFileFormat = _loadDoc.SourceFileFormat = docFormat = "idt";
							ImportITD(path);
							_loadDoc.DefaultFileFormatUsesDaggers = true;
							tagsToolStripMenuItem.Visible = true;
							break;
						case ".one":
							_loadDoc.DisableFlexibility = true;
							_loadDoc.DefaultFileFormat = _loadDoc.SourceFileFormat = docFormat = "one";
							// Unlike the other branches, the OneNote path is also kept on the
							// document as GeneralFile.
							_loadDoc.GeneralFile = path;
							try
							{
								OpenOneNote(path);
							}
							catch
							{
                                MessageBox.Show(
                                    Form.ActiveForm == null ? this : Form.ActiveForm,
                                    "OneNote did not respond to the request to open your file.\n\nPlease try closing OneNote and then try again.",
                                    "OneNote Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
							_loadDoc.DefaultFileFormatUsesDaggers = true;
							tagsToolStripMenuItem.Visible = true;
							break;
						case ".apj":
							OpenAlignProject(path);
							break;
						case ".tfp":
							try
							{
								// The transcription window is modal and the main form is hidden
								// while it is open. If constructing or showing it throws, a
								// message is shown and the main form is shown again.
								Transcription t = new Transcription(this, _enterpriseSettings, path);
								_ldStatus.Close();
                                Hide();
                                t.ShowDialog(this);
							}
							catch
							{
								MessageBox.Show(Form.ActiveForm == null ? this : Form.ActiveForm, "Unable to access Windows Media Player.");
                                Show();
							}
							break;
						case ".po":
						case ".pot":
							ImportPortableObjectFile(path);
							break;
						default:
							// For an unknown extension the user is asked whether the file is XML.
							// Yes imports it with the extension as the format, so ".abc" gives
							// "abc"; No only shows an unsupported message.
							DialogResult result = MessageBox.Show(Form.ActiveForm == null ? this : Form.ActiveForm, "Is this an XML based file?", "File type", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
							if (result == DialogResult.Yes)
							{
								_loadDoc.DefaultFileFormat = _loadDoc.SourceFileFormat = docFormat = ext.Remove(0, 1);
								_loadDoc.DefaultFileFormatUsesDaggers = true;
								tagsToolStripMenuItem.Visible = true;
								GetXML(path);
							}
							else
							{
								MessageBox.Show(Form.ActiveForm == null ? this : Form.ActiveForm, "That file type is not supported, please try another.", "Unsupported", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							}
							break;
					}
				}
				catch (Exception ex)
				{
					// Errors are told apart by text. An exception message containing "cannot
					// access" gives the locked-file message. A stack trace passing through
					// Activator.CreateInstance offers the PDF add-on download. Anything else is
					// sent through SendErrorReport.
					if (ex.Message.Contains("cannot access"))
						MessageBox.Show(Form.ActiveForm == null ? this : Form.ActiveForm, "The file is being used by another process or Fluency does not have\npermissions to open this file.", "File Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					else if (ex.StackTrace.Contains("System.Activator.CreateInstance"))
					{
						DialogResult result = MessageBox.Show(Form.ActiveForm == null ? this : Form.ActiveForm, "To translate text-based PDFs in Fluency you will need\nto install the PDF converter from BCL Technologies.\n\nWould you like to download and install this free\nupdate now?", "Download PDF Add-on", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
						if (result == DialogResult.Yes)
						{
							// Transparency is switched on only while the download dialog is open,
							// and switched off again before the restart notice.
							SetTransparency(true);
							Fluency.FileFormats.BCLDownloader bcl = new Fluency.FileFormats.BCLDownloader(_os);
							bcl.ShowDialog();
							SetTransparency(false);
							MessageBox.Show(Form.ActiveForm == null ? this : Form.ActiveForm, "*Note - You will need to close and restart Fluency\nbefore using the new PDF converter.", "Please Restart Fluency", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
					}
					else
						SendErrorReport(ex.Message + " " + ex.StackTrace + " ", false);
				}
				#endregion

				//process languages
				if (_loadDoc.LanguagePair != "" && _loadDoc.LanguagePair != "Select a language")
				{
					// This runs only when the importer set a language pair other than the
					// placeholder. Each locale becomes a language name with a capital first letter
					// plus an upper-case country code.
					_SrcLang = LanguageConversion.AddCapToFirstLetter(LanguageConversion.GetLanguageFromLocale(_loadDoc.SrcLocale));
					_TarLang = LanguageConversion.AddCapToFirstLetter(LanguageConversion.GetLanguageFromLocale(_loadDoc.TarLocale));
					_TarLocale = LanguageConversion.GetCountryFromLocale(_loadDoc.TarLocale).ToUpper();
					_SrcLocale = LanguageConversion.GetCountryFromLocale(_loadDoc.SrcLocale).ToUpper();
				}

				#region process source file into working area
				if (isSource)
				{
					// .ftf, .ftfx, .fpf and .fpfx go through LoadDocument or LoadProject instead of an
					// importer that fills WrtbTemp, so copying WrtbTemp into the source editor is
					// skipped for them.
					if (!_Documents[_curDoc].TargetGenerated && ext != ".fpf" && ext != ".fpfx" && ext != ".ftf" && ext != ".ftfx")
					{
						// WrtbTemp.Rtf is read up to ten times until it is non-empty. If every
						// read is empty, nothing is copied and _Documents[_curDoc] stays
						// unchanged.
						int attempts = 0;
						string rtftext = "";
						MemoryCleanup();
						while (rtftext == "" && attempts < 10)
						{
							rtftext = WrtbTemp.Rtf;
							attempts++;
						}

						if (rtftext != "")
						{
							// WrtbTemp is disposed and _loadDoc is cleared only after its RTF has
							// been captured in rtftext. From here on, _Documents[_curDoc] is the
							// only reference to the loaded document.
							WrtbTemp.Dispose();
							_Documents[_curDoc] = _loadDoc;
							_loadDoc = null;
							MemoryCleanup();
							WrtbSource.Rtf = rtftext;
							rtftext = "";
							MemoryCleanup();
							// SrcRtf is read back from the editor rather than taken from rtftext,
							// so it stores the RTF exactly as WrtbSource holds it.
							_Documents[_curDoc].SrcRtf = WrtbSource.Rtf;

							// The command runs only when the menu check reports it as available.
							if (WrtbSource.TerMenuSelect2(801))
								WrtbSource.TerCommand(801);
							WrtbSource.TerSetFlags(true, 256);
							int atStart = 0;
							int atEnd = 0;
							bool foundDynamicText = WrtbSource.TerLocateStyleChar(1024, true, ref atStart, ref atEnd, true);
							// These two commands run only when the style search finds a match, and
							// fnoteCommandCalled keeps them from running again on later loads.
							if (foundDynamicText && !fnoteCommandCalled)
							{
								WrtbSource.Command = 778;
								WrtbSource.Command = 722;
								fnoteCommandCalled = true;
							}
							WrtbSource.TerRepaginate(false);
							WrtbSource.TerUpdateDynField(false);
							// SrcText is captured only after repagination and the field update, so
							// it matches what the editor displays.
							_Documents[_curDoc].SrcText = WrtbSource.Text;
						}
					}
				}
				#endregion
			}

			try
			{
				// Runs on every path, including a cancelled dialog. The Visible check skips
				// windows that a branch already closed, and the empty catch ignores failures
				// during the close.
				if (_ldStatus != null && _ldStatus.Visible)
				{
					_ldStatus.Close();
					_ldStatus.Dispose();
				}
			}
			catch { }
		}

		/// <summary>
		/// Builds an OpenFileDialog filter as pairs of label and pattern separated by '|'. For
		/// non-source loads the "All Supported Formats" entry uses a fixed list without .ftf,
		/// .ftfx, .fpf, .fpfx, .tmp and .frd, which a non-source load refuses anyway.
		/// </summary>
		public string GetFileFilters(bool isSource)
		{
			var allSupportedFormats = _supportedFormats;
			var extensions = "";

			if (!isSource)
				allSupportedFormats =
							"*.doc;*.docx;*.dot;*.dotx;*.pdf;*.rtf;*.one;*.txt;*.html;*.htm;*.inx;*.mif;*.ppt;*.pps;*.pptx;*.ppsx;*.xml;*.xls;*.xlsx;*.xlr;*.ttx;*.pub;*.pubx;*.xliff;*.xlf;*.sdlxliff;*.hmxp;*.idml;*.resx;*.rc;*.properties;";
            // Entry order sets each filter's index in the dialog. "All Supported Formats" comes
            // first and is selected by default, and "All Files" comes last.
            extensions =
				"All Supported Formats|" + allSupportedFormats +
				"|MS Word files (*.doc,*.docx)|*.doc;*.docx;*.dotx;*.dot" +
				"|MS Excel files (*.xls,*.xlsx)|*.xls;*.xlsx;*.xlr;*.xlsm" +
				"|MS PowerPoint files (*.ppt, *.pps,*.pptx, *.ppsx)|*.ppt;*.pps;*.pptx;*.ppsx" +
				"|MS Publisher files (*.pub, *.pubx)|*.pub;*.pubx" +
				"|MS OneNote files (*.one)|*.one" +
				"|Bilingual Word files (*.doc,*.docx)|*.doc;*.docx" +
				"|Help and Manual (*.hmxp)|*.hmxp" +
				"|OpenOffice Documents (*.odt)|*.odt" +
				"|XLIFF files (*.xliff, *.xlf)|*.xliff; *.xlf" +
				"|SDLXLIFF files (*.sdlxliff)|*.sdlxliff" +
				"|SDL TTX files (*.ttx) |*.ttx" +
				"|Adobe PDF files (*.pdf)|*.pdf" +
				"|Adobe InDesign IDML, INX files (*.idml, .inx)|*.inx;*.idml" +
				"|Adobe FrameMaker files (*.mif) |*.mif" +
				"|Rich Text files (*.rtf)|*.rtf" +
				"|Text files (*.txt) |*.txt" +
				"|HTML files (*.html, *.htm) |*.html;*.htm" +
				"|XML files (*.xml) |*.xml" +
				"|Resource Files (*.resx, *.rc, *.properties) |*.resx;*.rc;*.properties" +
				"|WordFast Files (*.txml) |*.txml" +
				"|Portable Object File (*.po, *.pot) |*.po;*.pot" +
				"|All Files (*.*) |*.*";
			return extensions;
		}
	}
}
