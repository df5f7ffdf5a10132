/*
 * Lets the user pick which worksheets and columns of an open Excel workbook to import, which rows
 * to exclude, and a bilingual layout. The constructor walks every worksheet once behind a progress
 * window and lists each sheet whose used range holds more than one cell; the row and column lists
 * come from the first such sheet only. The check boxes enable or disable the lists and keep the
 * two bilingual modes exclusive, updating bilingual as they change. On OK the selections are
 * copied into the public lists with the " - Hidden" marker removed, and callers read these fields
 * and canceled after the form closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

using NetOffice.ExcelApi.Enums;
using NetOffice.ExcelApi;

namespace Fluency
{
    public partial class ExcelImport : Form
    {
        /// <summary>
        /// Indicates whether the excel file is bilingual and how the target text appears
        /// </summary>
        public ExcelBilingual Bilingual
        {
            get { return bilingual; }
            set { bilingual = value; }
        }
        /// <summary>
        /// Set to true only by the Cancel handler, so it stays false after OK.
        /// </summary>
        public bool canceled = false;
        /// <summary>
        /// These three lists start empty and are filled only by btnOK_Click; worksheets holds sheet
        /// names, columns and excludeRow hold row and column numbers as text.
        /// </summary>
        public List<String> worksheets = new List<string>();
        public List<String> columns = new List<string>();
        public List<String> excludeRow = new List<string>();
        private ExcelBilingual bilingual = ExcelBilingual.@false;
        /// <summary>
        /// Indicates that the excel processing should be performed to all project files
        /// </summary>
        public bool applyAllFiles = false;
        /// <summary>
        /// Copied from cbExcelSeg only when OK is pressed.
        /// </summary>
        public bool useExcelSegmentation = true;

        public ExcelImport(NetOffice.ExcelApi.Workbook workBook, bool showBilingual, bool isProject)
        {
            bool first = true;
            InitializeComponent();

            Sheets worksheets = workBook.Worksheets;
            int totalCount = worksheets.Count;
            // The progress bar runs up to the sheet count; totalCount is reset to count the sheets
            // processed so far.
            LoadStatus load = new LoadStatus("Analyzing Excel File", totalCount, 0);
            load.Show(this);
            load.Refresh();
            totalCount = 0;

            foreach (_Worksheet sheet in worksheets)
            {
                // Only visible sheets are activated; hidden ones are still listed, tagged " -
                // Hidden".
                if (sheet.Visible == XlSheetVisibility.xlSheetVisible) sheet.Activate();
                string hidden = "";
                if (sheet.Visible == XlSheetVisibility.xlSheetHidden ||
                    sheet.Visible == XlSheetVisibility.xlSheetVeryHidden) hidden = " - Hidden";

                totalCount++;
                load.UpdateProgressBar(totalCount);
                // A sheet whose used range is a single cell (for example an empty sheet) is left
                // out of the list.
                if (sheet.UsedRange.Count > 1)
                {
                    lbWorksheets.Items.Add(sheet.Name + hidden);
                    // Rows and columns are read from the first listed sheet only and offered as
                    // the choices for every sheet.
                    if (first)
                    {
                        first = false;
                        foreach (Range row in sheet.UsedRange.Rows)
                        {
                            string hiddenR = "";
                            // Hidden is compared through its text form, so only a value whose text
                            // is "True" marks the row.
                            if (row.Hidden.ToString() == "True") hiddenR = " - Hidden";
                            // A hidden row 5 is listed as "5 - Hidden"; btnOK_Click strips the
                            // suffix back to "5".
                            lbRows.Items.Add(row.Row + hiddenR);
                        }

                        foreach (Range column in sheet.UsedRange.Columns)
                        {
                            string hiddenC = "";
                            if (column.Hidden.ToString() == "True") hiddenC = " - Hidden";
                            lbColumns.Items.Add(column.Column + hiddenC);
                        }
                    }
                }
            }

            load.Close();
            load.Dispose();
            // Without bilingual support all three bilingual-related boxes are hidden, leaving
            // bilingual at @false and cbExcelSeg at its checked default.
            if (!showBilingual)
            {
                cbBilingualColumn.Visible = false;
                cbExcelSeg.Visible = false;
                cbExcelCell.Visible = false;
            }

            if (!isProject) cbProjectFiles.Visible = false;
        }

        /// <summary>
        /// While "all" is checked the list is disabled so its selection cannot be changed.
        /// </summary>
        private void cbAllRows_CheckedChanged(object sender, EventArgs e)
        {
            if (cbAllRows.Checked) lbRows.Enabled = false;
            else lbRows.Enabled = true;
        }

        private void cbColumns_CheckedChanged(object sender, EventArgs e)
        {
            if (cbColumns.Checked) lbColumns.Enabled = false;
            else lbColumns.Enabled = true;
        }

        private void cbWorksheets_CheckedChanged(object sender, EventArgs e)
        {
            if (cbWorksheets.Checked) lbWorksheets.Enabled = false;
            else lbWorksheets.Enabled = true;
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show(ActiveForm ?? this, "Please use the list boxes above to select which worksheets and\n" +
                "columns to import. By default, everything will be imported.\n\n" +
                "You may also specify which rows to exclude if you would like to\n" +
                "omit header or id columns and rows.\n\n" +
                "If you designate this excel file as a bilingual column file, a\n" +
                "new column will be inserted next to each source column which will\n" +
                "contain the target text. If you designate this excel file as a\n" +
                "bilingual cell file, the target text will be inserted into the\n" +
                "cell with the source text.", "Excel Wizard Help", MessageBoxButtons.OK,
                MessageBoxIcon.Asterisk);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            canceled = true;
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lbColumns.Items.Count; i++)
            {
                // A column is kept when "all" is checked and it is not a hidden column being
                // excluded, or when it is selected; with "all" and cbHidden checked, items "1" and
                // "2 - Hidden" yield just "1".
                if ((cbColumns.Checked && (!cbHidden.Checked || !lbColumns.Items[i].ToString().Contains(" - Hidden"))) ||
                    lbColumns.SelectedItems.Contains(lbColumns.Items[i]))
                    columns.Add(lbColumns.Items[i].ToString().Replace(" - Hidden", ""));
            }

            for (int i = 0; i < lbRows.Items.Count; i++)
            {
                // Rows list exclusions, so the logic is inverted: with "all rows" checked only
                // hidden rows are excluded (if cbHidden is checked), otherwise exactly the
                // selected rows.
                if ((cbAllRows.Checked && cbHidden.Checked && lbRows.Items[i].ToString().Contains(" - Hidden")) ||
                    (!cbAllRows.Checked && lbRows.SelectedItems.Contains(lbRows.Items[i])))
                    excludeRow.Add(lbRows.Items[i].ToString().Replace(" - Hidden", ""));
            }

            for (int i = 0; i < lbWorksheets.Items.Count; i++)
            {
                if ((cbWorksheets.Checked && (!cbHidden.Checked || !lbWorksheets.Items[i].ToString().Contains(" - Hidden"))) ||
                    lbWorksheets.SelectedItems.Contains(lbWorksheets.Items[i]))
                    worksheets.Add(lbWorksheets.Items[i].ToString().Replace(" - Hidden", ""));
            }

            applyAllFiles = cbProjectFiles.Checked;
            useExcelSegmentation = cbExcelSeg.Checked;

            Close();
        }

        private void cbBilingual_CheckedChanged(object sender, EventArgs e)
        {
            if (cbBilingualColumn.Checked)
            {
                cbExcelCell.Checked = false;
                bilingual = ExcelBilingual.bilingualC;
            }
            else
            {
                bilingual = ExcelBilingual.@false;
            }
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (cbExcelCell.Checked)
            {
                // As in cbBilingual_CheckedChanged, the column box is cleared before bilingual is
                // set, so its handler's reset to @false is overwritten by the user's answer.
                cbBilingualColumn.Checked = false;
                DialogResult result = MessageBox.Show(ActiveForm ?? this, "Would you like the source above the target? (Choosing no will place\n"
                + "it below the target)", "Bilingual cell", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                bilingual = (result == DialogResult.Yes) ? ExcelBilingual.BilingualCELLAbove : ExcelBilingual.BilingualCELLBelow;
            }
            else
            {
                bilingual = ExcelBilingual.@false;
            }
        }
    }
}
