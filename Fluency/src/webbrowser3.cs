/*
 * WebBrowser whose CreateParams add WS_EX_COMPOSITED, asking Windows to paint the window and its
 * descendants in one double-buffered pass to cut flicker.
 */
using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Security;

namespace Fluency
{
    class webbrowser3 : WebBrowser
    {
        private const int WS_EX_COMPOSITED = 0x02000000;

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= WS_EX_COMPOSITED;
                return cp;
            }
        }
    }
}
