using System.Drawing;
using System.Windows.Forms;

namespace Fluency
{
	/// <summary>
	/// Accessibility view: the given text large, black on white, read-only. Ctrl+O (or Read Aloud)
	/// reads the selection or the whole text aloud, Ctrl+P pauses or resumes, Ctrl+Plus/Minus
	/// zoom, Escape closes.
	/// </summary>
	public class AccessibilityView : Form
	{
		private readonly Form1 _main;
		private readonly RichTextBox rtbView = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true, BackColor = Color.White, ForeColor = Color.Black, Font = new Font("Arial", 20F) };

		public AccessibilityView(Form1 main, string text)
		{
			_main = main;
			Text = "Accessibility View";
			ClientSize = new Size(800, 500);
			StartPosition = FormStartPosition.CenterParent;
			KeyPreview = true;
			rtbView.Text = text;
			Button read = new Button { Text = "Read Aloud", Dock = DockStyle.Bottom, Height = 40 };
			read.Click += (s, e) => Read();
			Controls.Add(rtbView);
			Controls.Add(read);
		}

		private void Read()
		{
			_main.SpeakText(rtbView.SelectionLength > 0 ? rtbView.SelectedText : rtbView.Text);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.Control && e.KeyCode == Keys.O) Read();
			else if (e.Control && e.KeyCode == Keys.P) _main.PauseResumeTTS();
			else if (e.Control && (e.KeyCode == Keys.Oemplus || e.KeyCode == Keys.Add)) rtbView.ZoomFactor = System.Math.Min(rtbView.ZoomFactor + 0.25f, 5f);
			else if (e.Control && (e.KeyCode == Keys.OemMinus || e.KeyCode == Keys.Subtract)) rtbView.ZoomFactor = System.Math.Max(rtbView.ZoomFactor - 0.25f, 0.5f);
			else if (e.KeyCode == Keys.Escape) Close();
			else
			{
				base.OnKeyDown(e);
				return;
			}
			e.Handled = true;
		}
	}
}
