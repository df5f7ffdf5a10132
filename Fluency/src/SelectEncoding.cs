/*
 * Asks how to read a text file and leaves the answer in _isUnicode. The constructor guesses with
 * IsUtf8, selects the matching radio button, and shows a sample of the file read that way through
 * the main window. Switching buttons rereads the sample and updates _isUnicode.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Fluency
{
	/// <summary>
	/// Asks whether a text file is Unicode (UTF-8) or in the system code page, showing the
	/// start of the file read each way. Valid UTF-8 (or a byte order mark) is proposed first.
	/// </summary>
	public class SelectEncoding : Form
	{
		private readonly Form1 _main;
		private readonly string _fileName;
		private readonly RadioButton rbUnicode = new RadioButton { Text = "Unicode (UTF-8)", AutoSize = true };
		private readonly RadioButton rbAnsi = new RadioButton { Text = "ANSI (" + Encoding.Default.EncodingName + ")", AutoSize = true };
		private readonly TextBox txtSample = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Width = 460, Height = 200 };
		public bool _isUnicode;

		public SelectEncoding(Form1 main, string fileName)
		{
			_main = main;
			_fileName = fileName;
			Text = "Select Encoding - " + Path.GetFileName(fileName);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			Button ok = new Button { Text = "OK", AutoSize = true, DialogResult = DialogResult.OK };
			FlowLayoutPanel panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(8) };
			panel.Controls.AddRange(new Control[] { new Label { Text = "Choose the encoding in which the text reads correctly:", AutoSize = true }, rbUnicode, rbAnsi, txtSample, ok });
			Controls.Add(panel);
			AcceptButton = ok;
			// Radio buttons in one panel uncheck each other, so this one handler fires for either
			// choice.
			rbUnicode.CheckedChanged += (s, e) => ShowSample();
			_isUnicode = IsUtf8(fileName);
			rbUnicode.Checked = _isUnicode;
			rbAnsi.Checked = !_isUnicode;
			// Needed when the guess is ANSI: rbUnicode then never changes, so its handler does not
			// run.
			ShowSample();
		}

		private static bool IsUtf8(string fileName)
		{
			try
			{
				byte[] bytes = File.ReadAllBytes(fileName);
				// A first byte of EF, FF or FE counts as a byte order mark, without checking the
				// bytes after it.
				if (bytes.Length >= 2 && (bytes[0] == 0xEF || bytes[0] == 0xFF || bytes[0] == 0xFE)) return true;
				// A strict decoder throws on any invalid byte sequence, and the catch turns that
				// into false, as it does for a file that cannot be read. An empty file passes as
				// UTF-8.
				new UTF8Encoding(false, true).GetString(bytes);
				return true;
			}
			catch
			{
				return false;
			}
		}

		private void ShowSample()
		{
			_isUnicode = rbUnicode.Checked;
			txtSample.Text = _main.LoadTextFileSample(_fileName, _isUnicode);
		}
	}
}
