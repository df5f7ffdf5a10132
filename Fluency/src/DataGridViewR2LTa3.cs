/*
 * Grid that calls SetTranslationCellStyle after every data-binding pass and adds WS_EX_COMPOSITED
 * to its window, so Windows double-buffers painting of it and its child windows.
 */
using System.Windows.Forms;

namespace Fluency
{
    partial class DataGridViewR2LTa3 : DataGridView
    {
        private const int WS_EX_COMPOSITED = 0x02000000;

        protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            // Base runs first, so DataBindingComplete handlers finish before the style pass.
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
