/*
 * Builds a small fixed dialog that explains how an opened HTML page is presented for translation:
 * a text label and an OK button sit in a top-down panel, and the form sizes itself around them.
 */
using System.Windows.Forms;

namespace Fluency
{
	/// <summary>
	/// Tip shown after an HTML file is opened: what became of its markup.
	/// </summary>
	public class HTMLMessage : Form
	{
		public HTMLMessage()
		{
			Text = "HTML Files";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			// With AutoSize and GrowAndShrink the form takes the size of the panel, so no
			// ClientSize is set.
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			Button ok = new Button { Text = "OK", AutoSize = true, DialogResult = DialogResult.OK };
			FlowLayoutPanel panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(8) };
			panel.Controls.Add(new Label { AutoSize = true, Text = "Only the text of the page is shown for translation. Its markup has been\nreplaced with codes: #n# codes for the page structure, which stay\nout of the segments, and $n$ codes for formatting inside a sentence\n(bold, links, ...). Place each $n$ code where it belongs in your\ntranslation; Save As in HTML puts the markup back." });
			panel.Controls.Add(ok);
			Controls.Add(panel);
			AcceptButton = ok;
		}
	}
}
