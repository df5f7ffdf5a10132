/*
 * Builds a borderless, topmost white window centred on screen. It shows the product name and
 * version, taken from the assembly through Application, above a Loading line. It has no buttons or
 * close handling of its own, so the code that shows it must also close it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Fluency
{
    /// <summary>Start-up window, shown on its own thread while the main window is built.</summary>
    public class Splash : Form
    {
        public Splash()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            // TopMost keeps it in front of other windows while the main window is still being
            // built.
            TopMost = true;
            BackColor = Color.White;
            ClientSize = new Size(380, 150);
            Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter,
                Font = new Font(FontFamily.GenericSansSerif, 12),
                Text = Application.ProductName + "\n\nVersion " + Application.ProductVersion + "\n\nLoading..."
            });
        }
    }
}
