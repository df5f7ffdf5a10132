using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AxWMPLib;

namespace Fluency
{
	/// <summary>
	/// Transcription / OCR project: plays an audio or video file (F5 play/pause, F6 back 5 seconds,
	/// F7 inserts the playing time) while the text is typed, and adds the text recognized in
	/// images (Tesseract or the ABBYY Recognition Server of the enterprise settings). Translate
	/// hands the text to the main window as a new source document. A .tfp project holds the media
	/// path on its first line and the RTF text after it. The main window, hidden meanwhile, comes
	/// back when this window closes.
	/// </summary>
	public class Transcription : Form
	{
		private readonly Form1 _main;
		private readonly Enterprise _enterprise;
		private readonly AxWindowsMediaPlayer player = new AxWindowsMediaPlayer { Dock = DockStyle.Top, Height = 40 };
		private readonly RichTextBox rtbText = new RichTextBox { Dock = DockStyle.Fill, Font = new Font("Arial", 12F) };
		private readonly ToolStripComboBox cboEngine = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
		private readonly ToolStripComboBox cboLanguage = new ToolStripComboBox();

		public Transcription(Form1 main, Enterprise enterprise, string projectPath)
		{
			_main = main;
			_enterprise = enterprise;
			Text = "Transcription / OCR";
			ClientSize = new Size(760, 520);
			StartPosition = FormStartPosition.CenterScreen;
			KeyPreview = true;
			cboEngine.Items.AddRange(new object[] { "Tesseract", "ABBYY Recognition Server" });
			cboEngine.SelectedIndex = 0;
			cboLanguage.Items.AddRange(main._langList.SelectMany(p => new[] { LanguageConversion.GetSourceFromFullPair(p), LanguageConversion.GetTargetFromFullPair(p) }).Distinct().ToArray());
			cboLanguage.Text = main._SrcLang;

			ToolStrip tools = new ToolStrip();
			tools.Items.Add("Open Media...", null, (s, e) => OpenMedia());
			tools.Items.Add("Play/Pause (F5)", null, (s, e) => PlayPause());
			tools.Items.Add("Back 5 s (F6)", null, (s, e) => player.Ctlcontrols.currentPosition -= 5);
			tools.Items.Add("Insert Time (F7)", null, (s, e) => InsertTime());
			tools.Items.Add(new ToolStripSeparator());
			tools.Items.Add("OCR Image...", null, (s, e) => OcrImage());
			tools.Items.Add(cboEngine);
			tools.Items.Add(cboLanguage);
			tools.Items.Add(new ToolStripSeparator());
			tools.Items.Add("Save Project...", null, (s, e) => SaveProject());
			tools.Items.Add("Translate", null, (s, e) => { _main.PassTranscription(rtbText.Rtf); Close(); });
			Controls.Add(rtbText);
			Controls.Add(player);
			Controls.Add(tools);
			Shown += (s, e) => tools.PerformLayout(); // Mono places the hosted combo box only on a layout after the window shows

			if (projectPath != "")
			{
				string[] project = File.ReadAllText(projectPath).Split(new[] { '\n' }, 2);
				if (File.Exists(project[0])) player.URL = project[0];
				player.Ctlcontrols.pause();
				if (project.Length > 1) rtbText.Rtf = project[1];
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F5) PlayPause();
			else if (e.KeyCode == Keys.F6) player.Ctlcontrols.currentPosition -= 5;
			else if (e.KeyCode == Keys.F7) InsertTime();
			else base.OnKeyDown(e);
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			player.Ctlcontrols.pause();
			_main.Show();
			base.OnFormClosed(e);
		}

		private void OpenMedia()
		{
			using (OpenFileDialog dlg = new OpenFileDialog { Title = "Open Media", Filter = "Media files (*.mp3;*.wav;*.wma;*.mp4;*.wmv;*.avi)|*.mp3;*.wav;*.wma;*.mp4;*.wmv;*.avi|All files (*.*)|*.*" })
				if (dlg.ShowDialog(this) == DialogResult.OK) player.URL = dlg.FileName;
		}

		private void PlayPause()
		{
			if (player.playState == WMPLib.WMPPlayState.wmppsPlaying) player.Ctlcontrols.pause();
			else player.Ctlcontrols.play();
		}

		private void InsertTime()
		{
			rtbText.SelectedText = "[" + player.Ctlcontrols.currentPositionString + "] ";
		}

		private void OcrImage()
		{
			using (OpenFileDialog dlg = new OpenFileDialog { Title = "OCR Image", Filter = "Images (*.png;*.jpg;*.jpeg;*.tif;*.tiff;*.bmp;*.gif)|*.png;*.jpg;*.jpeg;*.tif;*.tiff;*.bmp;*.gif|All files (*.*)|*.*" })
			{
				if (dlg.ShowDialog(this) != DialogResult.OK) return;
				Cursor = Cursors.WaitCursor;
				if (cboEngine.SelectedIndex == 0)
					rtbText.SelectedText = new TesseractOCR(cboLanguage.Text, dlg.FileName).OCRText();
				else
				{
					string result = new ABBYY(_enterprise, Path.GetDirectoryName(dlg.FileName)).Recognize(dlg.FileName, _enterprise.WorkFlow);
					if (result.StartsWith("{\\rtf")) rtbText.SelectedRtf = result;
					else rtbText.SelectedText = result;
				}
				Cursor = Cursors.Default;
			}
		}

		private void SaveProject()
		{
			using (SaveFileDialog dlg = new SaveFileDialog { Title = "Save Transcription Project", DefaultExt = ".tfp", Filter = "Transcription projects (*.tfp)|*.tfp" })
				if (dlg.ShowDialog(this) == DialogResult.OK) File.WriteAllText(dlg.FileName, player.URL + "\n" + rtbText.Rtf);
		}
	}
}
