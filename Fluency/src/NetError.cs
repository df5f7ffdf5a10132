/*
 * Fixed warning dialog that names the running runtime version and asks the user to install
 * framework updates. It has only an OK button, which Enter also presses.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Fluency
{
    /// <summary>Warns that the installed .NET Framework build has a defect that crashes Fluency.</summary>
    public class NetError : Form
    {
        public NetError()
        {
            Text = "Fluency - .NET Framework";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 130);
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(330, 95, 80, 26) };
            Controls.Add(new Label
            {
                Bounds = new Rectangle(12, 12, 396, 75),
                Text = "This computer runs .NET Framework " + System.Environment.Version + ", a release with a known defect " +
                    "that can make Fluency close unexpectedly.\n\nPlease install the latest .NET Framework updates from Windows Update."
            });
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
