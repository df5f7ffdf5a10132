using System.Windows.Forms;

namespace Fluency
{
    // Grids whose translation ("Target") column holds right-to-left text: after each bind every
    // row's translation cell is right aligned and wraps.
    partial class DataGridViewR2LTa3
    {
        private void SetTranslationCellStyle()
        {
            DataGridViewR2LTaC3.SetTranslationCellStyle(this);
        }
    }

    partial class DataGridViewR2LTaC3
    {
        private void SetTranslationCellStyle()
        {
            SetTranslationCellStyle(this);
        }

        internal static void SetTranslationCellStyle(DataGridView grid)
        {
            if (!grid.Columns.Contains("Target"))
                return;
            foreach (DataGridViewRow row in grid.Rows)
            {
                row.Cells["Target"].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                row.Cells["Target"].Style.WrapMode = DataGridViewTriState.True;
            }
        }
    }
}
