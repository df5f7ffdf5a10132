/*
 * Context menu strip whose native window gets WS_EX_COMPOSITED, so Windows paints it and its
 * children double-buffered.
 */
using System.Windows.Forms;

namespace Fluency
{
    class ContextMenuStrip3 : ContextMenuStrip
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
