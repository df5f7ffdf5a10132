using System;
using System.Drawing;
using System.Windows.Forms;

namespace Fluency
{
    /// <summary>Grid column whose cells show an int percentage (0-100) as a bar with the number on it.</summary>
    public class DataGridViewProgressColumn : DataGridViewColumn
    {
        public DataGridViewProgressColumn() : base(new DataGridViewProgressCell()) { }
    }

    public class DataGridViewProgressCell : DataGridViewTextBoxCell
    {
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState,
            object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentForeground);
            int percent;
            if (value == null || !int.TryParse(value.ToString(), out percent)) return;
            percent = Math.Max(0, Math.Min(100, percent));
            graphics.FillRectangle(Brushes.YellowGreen, cellBounds.X + 2, cellBounds.Y + 2, (cellBounds.Width - 5) * percent / 100, cellBounds.Height - 5);
            TextRenderer.DrawText(graphics, percent + "%", cellStyle.Font, cellBounds, cellStyle.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
