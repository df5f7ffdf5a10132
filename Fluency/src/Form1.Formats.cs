using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;

namespace Fluency
{
	/// <summary>
	/// Importers of the tagged formats that need no Office (XML, HTML, TXML, ITD, RESX, MIF, RC,
	/// .properties) and the code-table writers. The markup kept outside the translation becomes
	/// #n# codes, markup inside a sentence $n$ codes; the code table holds what each code stands
	/// for, and RebuildFromCodeTable puts it back when the translation is saved.
	/// </summary>
	public partial class Form1
	{
		private static readonly Regex _markupToken = new Regex(@"<!--.*?-->|<!\[CDATA\[|\]\]>|<[^<>]*>", RegexOptions.Singleline);
		private static readonly Regex _codeToken = new Regex(@"#\d+#|\$\d+\$");
		private static readonly HashSet<string> _htmlInline = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "a", "b", "i", "u", "em", "strong", "span", "font", "img", "sup", "sub", "small", "big", "code", "abbr", "q", "s", "strike", "tt" };
		private int _importCodeCount;

		private string ElementName(string tag)
		{
			Match m = Regex.Match(tag, @"^</?([\w:.\-]+)");
			return m.Success ? m.Groups[1].Value : "";
		}

		/// <summary>
		/// Code for the skeleton gathered so far, or nothing when it is empty. It begins a line, so
		/// the text before it ends its segment.
		/// </summary>
		private string FlushSkeleton(StringBuilder skeleton)
		{
			if (skeleton.Length == 0) return "";
			_importCodeCount++;
			AddCodeRow("#" + _importCodeCount + "#", skeleton.ToString());
			skeleton.Length = 0;
			return "\n#" + _importCodeCount + "#";
		}

		/// <summary>
		/// Splits markup into translatable text and codes. translatable decides from the open
		/// elements (innermost last) whether their text is translated; values of the attributes
		/// named in properties are translated too; tags named in inline become $n$ codes when
		/// they stand inside translated text.
		/// </summary>
		private string CodeMarkup(string input, Func<List<string>, bool> translatable, ICollection<string> properties, ICollection<string> inline)
		{
			StringBuilder output = new StringBuilder();
			StringBuilder skeleton = new StringBuilder();
			List<string> open = new List<string>();
			bool inText = false;
			int pos = 0;
			foreach (Match m in _markupToken.Matches(input + "<>"))
			{
				string text = input.Substring(pos, Math.Min(m.Index, input.Length) - pos);
				if (text.Trim() != "" && translatable(open))
				{
					output.Append(FlushSkeleton(skeleton) + text);
					inText = true;
				}
				else if (text != "")
				{
					skeleton.Append(text);
					inText &= text.Trim() == "";
				}
				pos = Math.Min(m.Index + m.Length, input.Length);
				if (m.Index >= input.Length) break;
				string tag = m.Value, name = ElementName(tag);
				if (inText && inline.Contains(name))
				{
					_importCodeCount++;
					AddCodeRow("$" + _importCodeCount + "$", tag);
					output.Append(skeleton.ToString() + "$" + _importCodeCount + "$");
					skeleton.Length = 0;
				}
				else
				{
					inText = false;
					int start = 0;
					foreach (Match a in Regex.Matches(tag, "\\b([\\w:.\\-]+)\\s*=\\s*\"([^\"]*)\""))
					{
						if (!properties.Contains(a.Groups[1].Value) || a.Groups[2].Value.Trim() == "") continue;
						skeleton.Append(tag.Substring(start, a.Groups[2].Index - start));
						output.Append(FlushSkeleton(skeleton) + a.Groups[2].Value);
						start = a.Groups[2].Index + a.Groups[2].Length;
					}
					skeleton.Append(tag.Substring(start));
				}
				if (name != "" && !tag.StartsWith("</") && !tag.EndsWith("/>") && !tag.StartsWith("<?") && !tag.StartsWith("<!")) open.Add(tag);
				else if (tag.StartsWith("</"))
				{
					int i = open.FindLastIndex(t => ElementName(t) == name);
					if (i > -1) open.RemoveRange(i, open.Count - i);
				}
			}
			output.Append(FlushSkeleton(skeleton));
			return output.ToString();
		}

		/// <summary>
		/// Codes everything outside the "t" groups of the pattern; for line formats (MIF, RC,
		/// .properties).
		/// </summary>
		private string CodeByPattern(string input, Regex pattern)
		{
			StringBuilder output = new StringBuilder();
			StringBuilder skeleton = new StringBuilder();
			int pos = 0;
			foreach (Match m in pattern.Matches(input))
			{
				Group t = m.Groups["t"];
				if (t.Value.Trim() == "") continue;
				skeleton.Append(input.Substring(pos, t.Index - pos));
				output.Append(FlushSkeleton(skeleton) + t.Value);
				pos = t.Index + t.Length;
			}
			skeleton.Append(input.Substring(pos));
			output.Append(FlushSkeleton(skeleton));
			return output.ToString();
		}

		private void StartImport()
		{
			_loadDoc.InitCodeTable(true);
			_importCodeCount = 0;
		}

		/// <summary>
		/// XML: the XMLTags wizard picks the translatable elements and attributes (kept for the
		/// other files of a project when asked); HTML escaped inside the text can become $n$ codes.
		/// </summary>
		private void GetXML(string fileName)
		{
			string input = LoadTextFile(fileName, true);
			try
			{
				new XmlDocument { XmlResolver = null }.LoadXml(input);
			}
			catch (XmlException ex)
			{
				if (ex.Message.Contains("is an invalid character"))
				{
					FixBrokenXMLFile(fileName, ex.Message);
					return;
				}
			}
			// A DTD reference is commented out; SaveXMLText makes it active again.
			input = Regex.Replace(input, "<!DOCTYPE([^>]*?\\.dtd\">)", "<!--<!DOCTYPE$1-->");
			List<string> names = new List<string>(), attributes = new List<string>();
			foreach (Match m in _markupToken.Matches(input))
			{
				string name = ElementName(m.Value);
				if (name != "" && !m.Value.StartsWith("</") && !names.Contains(name)) names.Add(name);
				foreach (Match a in Regex.Matches(m.Value, "\\b([\\w:.\\-]+)\\s*=\\s*\""))
					if (!attributes.Contains(a.Groups[1].Value)) attributes.Add(a.Groups[1].Value);
			}
			if (!(_loadingProject && projectImportXML != null && projectImportXML.applyAllFiles))
			{
				projectImportXML = new XMLTags(names, attributes, _Project.ProjectName != null && _Project.ProjectName != "");
				projectImportXML.ShowDialog(this);
			}
			XMLTags choice = projectImportXML;
			List<Regex> patterns = choice.tags.Where(t => t.StartsWith("REGEX")).Select(t => new Regex(t.Substring(5))).ToList();
			StartImport();
			string output = ConvertXMLEntities(CodeMarkup(input, open => open.Count > 0 && (choice.tags.Contains(ElementName(open[open.Count - 1])) || patterns.Any(p => p.IsMatch(ElementName(open[open.Count - 1])))), choice.properties, new string[0]));
			if (choice.stripHTML)
			{
				output = Regex.Replace(output, "<[^<>]+>", m =>
				{
					_importCodeCount++;
					AddCodeRow("$" + _importCodeCount + "$", m.Value);
					return "$" + _importCodeCount + "$";
				});
			}
			FileMessage();
			SetWRTBTempText(output);
		}

		/// <summary>
		/// HTML: the text of the body outside scripts and styles, alt and title attributes; the
		/// inline tags within a sentence become $n$ codes.
		/// </summary>
		private void OpenHTML(string fileName)
		{
			StartImport();
			string input = LoadTextFile(fileName, true);
			string output = CodeMarkup(input, open => !open.Any(t => Regex.IsMatch(ElementName(t), "^(script|style|head)$", RegexOptions.IgnoreCase)) || open.Any(t => ElementName(t).ToLower() == "title"), new[] { "alt", "title" }, _htmlInline);
			FileMessage();
			SetWRTBTempText(ConvertXMLEntities(output));
		}

		/// <summary>
		/// Wordfast TXML: the source of each segment is translated; the translation is written
		/// into the segment's target, which replaces any target the file had.
		/// </summary>
		private void OpenTXML(string fileName)
		{
			StartImport();
			string input = LoadTextFile(fileName, true);
			StringBuilder output = new StringBuilder();
			StringBuilder skeleton = new StringBuilder();
			int pos = 0;
			foreach (Match m in Regex.Matches(input, "<segment\\b[^>]*>.*?</segment>", RegexOptions.Singleline))
			{
				Match src = Regex.Match(m.Value, "<source>(.*?)</source>", RegexOptions.Singleline);
				if (!src.Success || src.Groups[1].Value.Trim() == "") continue;
				skeleton.Append(input.Substring(pos, m.Index - pos) + m.Value.Substring(0, src.Index + src.Length) + "<target>");
				output.Append(FlushSkeleton(skeleton) + CheckForInnerIDMLTags(src.Groups[1].Value, ref _importCodeCount));
				skeleton.Append("</target>" + Regex.Replace(m.Value.Substring(src.Index + src.Length), "<target>.*?</target>", "", RegexOptions.Singleline));
				pos = m.Index + m.Length;
			}
			skeleton.Append(input.Substring(pos));
			output.Append(FlushSkeleton(skeleton));
			FileMessage();
			SetWRTBTempText(ConvertXMLEntities(output.ToString()));
		}

		/// <summary>
		/// SDL Edit ITD (Unicode XML): all element text is translated.
		/// </summary>
		private void ImportITD(string fileName)
		{
			StartImport();
			string output = CodeMarkup(File.ReadAllText(fileName, Encoding.Unicode), open => open.Count > 0, new string[0], new string[0]);
			FileMessage();
			SetWRTBTempText(ConvertXMLEntities(output));
		}

		/// <summary>
		/// .NET resources: the string values (data elements without a type), not the designer
		/// entries whose names start with "&gt;&gt;".
		/// </summary>
		private void ImportResx(string fileName)
		{
			StartImport();
			string output = CodeMarkup(LoadTextFile(fileName, true), open => open.Count > 1 && ElementName(open[open.Count - 1]) == "value" && ElementName(open[open.Count - 2]) == "data"
				&& !Regex.IsMatch(open[open.Count - 2], "\\b(type|mimetype)\\s*=|name=\"[^\"]*>>"), new string[0], new string[0]);
			FileMessage();
			SetWRTBTempText(ConvertXMLEntities(output));
		}

		/// <summary>
		/// FrameMaker MIF: the String statements of the paragraphs.
		/// </summary>
		private void ImportMIF(string fileName)
		{
			StartImport();
			string output = CodeByPattern(LoadTextFile(fileName, false), new Regex("<String `(?<t>(?:[^'\\\\]|\\\\.)*)'>"));
			FileMessage();
			SetWRTBTempText(output);
		}

		/// <summary>
		/// Windows resource scripts: captions, menu items, control texts and string tables.
		/// </summary>
		private void ImportRC(string fileName)
		{
			StartImport();
			string output = CodeByPattern(LoadTextFile(fileName, false), new Regex("^[ \\t]*(?!VALUE\\b)\\w+[ \\t]*,?[ \\t]*\"(?<t>(?:[^\"\\r\\n]|\"\")*)\"", RegexOptions.Multiline));
			FileMessage();
			SetWRTBTempText(output);
		}

		/// <summary>
		/// Java .properties: the value of each key.
		/// </summary>
		private void ImportProperties(string fileName)
		{
			StartImport();
			string output = CodeByPattern(LoadTextFile(fileName, false), new Regex("^[ \\t]*[^#!\\s][^=:\\r\\n]*[=:][ \\t]*(?<t>[^\\r\\n]*?)[ \\t]*\\r?$", RegexOptions.Multiline));
			FileMessage();
			SetWRTBTempText(output);
		}

		/// <summary>
		/// Offers to write a copy of an XML file without the characters XML does not allow
		/// (raw or as character references), which the reader refused with message.
		/// </summary>
		public void FixBrokenXMLFile(string fileName, string message)
		{
			string fixedName = Path.Combine(Path.GetDirectoryName(fileName), Path.GetFileNameWithoutExtension(fileName) + "_fixed" + Path.GetExtension(fileName));
			if (MessageBox.Show(Form.ActiveForm ?? this, "The file contains characters that are not allowed in XML:\n" + message + "\n\nWould you like Fluency to remove them and save the result as\n" + fixedName + "?", "Invalid XML", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return;
			string text = File.ReadAllText(fileName);
			text = Regex.Replace(text, "[^\\x09\\x0A\\x0D\\x20-\\uFFFD]", "");
			text = Regex.Replace(text, "&#(x0*([0-8BbCcEeFf]|1[0-9A-Fa-f])|0*([0-8]|1[124-9]|2[0-9]|3[01]));", "");
			File.WriteAllText(fileName == fixedName ? fileName : fixedName, text, Encoding.UTF8);
			MessageBox.Show(Form.ActiveForm ?? this, "The repaired file has been saved. Please open\n" + fixedName, "Invalid XML", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Bilingual Word text ({0&gt;source&lt;}NN{&gt;target&lt;0}): the source of every unit
		/// takes its place, as RTF.
		/// </summary>
		private string OpenBilingualWord(WSTRichTextBox box)
		{
			string text = Regex.Replace(box.Text, "\\{[0-9]{1,3}>(.*?)<\\}[0-9]{1,3}\\{>.*?<[0-9]{1,3}\\}", "$1", RegexOptions.Singleline);
			using (RichTextBox plain = new RichTextBox())
			{
				plain.Text = text;
				return plain.Rtf;
			}
		}

		private void RemoveIDML()
		{
			if (Directory.Exists(Path.Combine(_appDirectory, "IDML"))) Directory.Delete(Path.Combine(_appDirectory, "IDML"), true);
		}

		private void RemoveOOD()
		{
			if (Directory.Exists(Path.Combine(_appDirectory, "OOD"))) Directory.Delete(Path.Combine(_appDirectory, "OOD"), true);
		}

		/// <summary>
		/// OpenDocument text: the source package with its content.xml rebuilt from the translation.
		/// </summary>
		private void SaveOODText(string fileName, WSTRichTextBox docOut, Document saveDoc)
		{
			string content = RebuildFromCodeTable(saveDoc, UnConvertXMLEntities(docOut.Text.Replace("\n#", "#")), true, true);
			if (DecompressOOD(saveDoc.GeneralFile))
			{
				File.WriteAllText(Path.Combine(_appDirectory, "OOD", "content.xml"), content, new UTF8Encoding(false));
				CompressIDML(fileName, "OOD");
			}
			RemoveOOD();
		}

		/// <summary>
		/// Packs the unpacked IDML (or OOD) folder into fileName; the mimetype part comes first and
		/// is stored uncompressed, as both formats require.
		/// </summary>
		private void CompressIDML(string fileName, string folder = "IDML")
		{
			string dir = Path.Combine(_appDirectory, folder);
			using (ZipOutputStream zip = new ZipOutputStream(File.Create(fileName)))
			{
				byte[] buffer = new byte[4096];
				foreach (string file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => Path.GetFileName(f) == "mimetype" ? 0 : 1))
				{
					ZipEntry entry = new ZipEntry(file.Substring(dir.Length + 1).Replace('\\', '/'));
					if (Path.GetFileName(file) == "mimetype") entry.CompressionMethod = CompressionMethod.Stored;
					zip.PutNextEntry(entry);
					using (FileStream fs = File.OpenRead(file))
						ICSharpCode.SharpZipLib.Core.StreamUtils.Copy(fs, zip, buffer);
					zip.CloseEntry();
				}
			}
		}

		/// <summary>
		/// Puts back the markup the codes of doc stand for: #n# codes always, $n$ codes when
		/// inlineCodes is set. warnMissing reports codes the text no longer holds.
		/// </summary>
		private string RebuildFromCodeTable(Document doc, string text, bool warnMissing, bool inlineCodes)
		{
			Dictionary<string, string> codes = new Dictionary<string, string>();
			foreach (DataRow row in doc.CodeTable.Rows)
				if (inlineCodes || !row[0].ToString().StartsWith("$")) codes[row[0].ToString()] = row[1].ToString();
			HashSet<string> used = new HashSet<string>();
			text = _codeToken.Replace(text, m =>
			{
				string value;
				if (!codes.TryGetValue(m.Value, out value)) return m.Value;
				used.Add(m.Value);
				return value;
			});
			List<string> missing = codes.Keys.Where(c => !used.Contains(c)).ToList();
			if (warnMissing && missing.Count > 0)
				MessageBox.Show(Form.ActiveForm ?? (IWin32Window)this, "The translated text is missing the following tags:\n\n" + string.Join("\n", missing) + "\nThere will be missing tags in the file.", "Missing tags", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return text;
		}

		private void SaveCodeTableText(string fileName, WSTRichTextBox docOut, Document saveDoc)
		{
			File.WriteAllText(fileName, RebuildFromCodeTable(saveDoc, docOut.Text.Replace("\n#", "#"), true, true), new UTF8Encoding(false));
		}

		private void SaveCodeTableUnicodeText(string fileName, WSTRichTextBox docOut, Document saveDoc)
		{
			File.WriteAllText(fileName, RebuildFromCodeTable(saveDoc, docOut.Text, true, true), Encoding.Unicode);
		}
	}
}
