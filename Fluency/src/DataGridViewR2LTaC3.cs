/*
 * Same pattern as the other grid: each completed binding triggers SetTranslationCellStyle, and
 * CreateParams adds WS_EX_COMPOSITED for double-buffered painting.
 */
using System.Windows.Forms;

namespace Fluency
{
    partial class DataGridViewR2LTaC3 : DataGridView
    {
        private const int WS_EX_COMPOSITED = 0x02000000;

        protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            // Base first, so subscribers to DataBindingComplete see the grid before restyling.
            base.OnDataBindingComplete(e);

            SetTranslationCellStyle();
        }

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
