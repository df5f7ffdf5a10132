namespace Fluency
{
    partial class ExcelImport
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExcelImport));
            this.lbWorksheets = new System.Windows.Forms.ListBox();
            this.lbColumns = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.lbRows = new System.Windows.Forms.ListBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbHidden = new System.Windows.Forms.CheckBox();
            this.cbProjectFiles = new System.Windows.Forms.CheckBox();
            this.cbExcelCell = new System.Windows.Forms.CheckBox();
            this.cbWorksheets = new System.Windows.Forms.CheckBox();
            this.cbColumns = new System.Windows.Forms.CheckBox();
            this.cbAllRows = new System.Windows.Forms.CheckBox();
            this.cbBilingualColumn = new System.Windows.Forms.CheckBox();
            this.cbExcelSeg = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbWorksheets
            // 
            this.lbWorksheets.Enabled = false;
            this.lbWorksheets.FormattingEnabled = true;
            this.lbWorksheets.Location = new System.Drawing.Point(23, 37);
            this.lbWorksheets.Name = "lbWorksheets";
            this.lbWorksheets.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbWorksheets.Size = new System.Drawing.Size(149, 95);
            this.lbWorksheets.TabIndex = 0;
            // 
            // lbColumns
            // 
            this.lbColumns.Enabled = false;
            this.lbColumns.FormattingEnabled = true;
            this.lbColumns.Location = new System.Drawing.Point(191, 37);
            this.lbColumns.Name = "lbColumns";
            this.lbColumns.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbColumns.Size = new System.Drawing.Size(129, 95);
            this.lbColumns.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(43, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Worksheets to import";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(209, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(93, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Columns to import";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(431, 220);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(377, 220);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(48, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(19, 220);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 23);
            this.btnHelp.TabIndex = 7;
            this.btnHelp.Text = "Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(360, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(86, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Rows to exclude";
            // 
            // lbRows
            // 
            this.lbRows.Enabled = false;
            this.lbRows.FormattingEnabled = true;
            this.lbRows.Location = new System.Drawing.Point(337, 37);
            this.lbRows.Name = "lbRows";
            this.lbRows.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbRows.Size = new System.Drawing.Size(137, 95);
            this.lbRows.TabIndex = 8;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbExcelSeg);
            this.groupBox1.Controls.Add(this.cbHidden);
            this.groupBox1.Controls.Add(this.cbProjectFiles);
            this.groupBox1.Controls.Add(this.cbExcelCell);
            this.groupBox1.Controls.Add(this.cbWorksheets);
            this.groupBox1.Controls.Add(this.cbColumns);
            this.groupBox1.Controls.Add(this.cbAllRows);
            this.groupBox1.Controls.Add(this.lbColumns);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.lbWorksheets);
            this.groupBox1.Controls.Add(this.lbRows);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cbBilingualColumn);
            this.groupBox1.Location = new System.Drawing.Point(13, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(502, 202);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Excel Import Options";
            // 
            // cbHidden
            // 
            this.cbHidden.AutoSize = true;
            this.cbHidden.Checked = true;
            this.cbHidden.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbHidden.Location = new System.Drawing.Point(6, 159);
            this.cbHidden.Name = "cbHidden";
            this.cbHidden.Size = new System.Drawing.Size(98, 17);
            this.cbHidden.TabIndex = 15;
            this.cbHidden.Text = "Exclude hidden";
            this.cbHidden.UseVisualStyleBackColor = true;
            // 
            // cbProjectFiles
            // 
            this.cbProjectFiles.AutoSize = true;
            this.cbProjectFiles.Location = new System.Drawing.Point(191, 182);
            this.cbProjectFiles.Name = "cbProjectFiles";
            this.cbProjectFiles.Size = new System.Drawing.Size(138, 17);
            this.cbProjectFiles.TabIndex = 14;
            this.cbProjectFiles.Text = "Apply to all project files";
            this.cbProjectFiles.UseVisualStyleBackColor = true;
            // 
            // cbExcelCell
            // 
            this.cbExcelCell.AutoSize = true;
            this.cbExcelCell.Location = new System.Drawing.Point(242, 159);
            this.cbExcelCell.Name = "cbExcelCell";
            this.cbExcelCell.Size = new System.Drawing.Size(110, 17);
            this.cbExcelCell.TabIndex = 13;
            this.cbExcelCell.Text = "Bilingual cell Excel";
            this.cbExcelCell.UseVisualStyleBackColor = true;
            this.cbExcelCell.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // cbWorksheets
            // 
            this.cbWorksheets.AutoSize = true;
            this.cbWorksheets.Checked = true;
            this.cbWorksheets.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbWorksheets.Location = new System.Drawing.Point(36, 135);
            this.cbWorksheets.Name = "cbWorksheets";
            this.cbWorksheets.Size = new System.Drawing.Size(129, 17);
            this.cbWorksheets.TabIndex = 12;
            this.cbWorksheets.Text = "Import all worksheets";
            this.cbWorksheets.UseVisualStyleBackColor = true;
            this.cbWorksheets.CheckedChanged += new System.EventHandler(this.cbWorksheets_CheckedChanged);
            // 
            // cbColumns
            // 
            this.cbColumns.AutoSize = true;
            this.cbColumns.Checked = true;
            this.cbColumns.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbColumns.Location = new System.Drawing.Point(204, 135);
            this.cbColumns.Name = "cbColumns";
            this.cbColumns.Size = new System.Drawing.Size(112, 17);
            this.cbColumns.TabIndex = 11;
            this.cbColumns.Text = "Import all columns";
            this.cbColumns.UseVisualStyleBackColor = true;
            this.cbColumns.CheckedChanged += new System.EventHandler(this.cbColumns_CheckedChanged);
            // 
            // cbAllRows
            // 
            this.cbAllRows.AutoSize = true;
            this.cbAllRows.Checked = true;
            this.cbAllRows.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAllRows.Location = new System.Drawing.Point(358, 135);
            this.cbAllRows.Name = "cbAllRows";
            this.cbAllRows.Size = new System.Drawing.Size(97, 17);
            this.cbAllRows.TabIndex = 10;
            this.cbAllRows.Text = "Import all rows";
            this.cbAllRows.UseVisualStyleBackColor = true;
            this.cbAllRows.CheckedChanged += new System.EventHandler(this.cbAllRows_CheckedChanged);
            // 
            // cbBilingualColumn
            // 
            this.cbBilingualColumn.AutoSize = true;
            this.cbBilingualColumn.Location = new System.Drawing.Point(108, 159);
            this.cbBilingualColumn.Name = "cbBilingualColumn";
            this.cbBilingualColumn.Size = new System.Drawing.Size(128, 17);
            this.cbBilingualColumn.TabIndex = 4;
            this.cbBilingualColumn.Text = "Bilingual column Excel";
            this.cbBilingualColumn.UseVisualStyleBackColor = true;
            this.cbBilingualColumn.CheckedChanged += new System.EventHandler(this.cbBilingual_CheckedChanged);
            // 
            // cbExcelSeg
            // 
            this.cbExcelSeg.AutoSize = true;
            this.cbExcelSeg.Checked = true;
            this.cbExcelSeg.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbExcelSeg.Location = new System.Drawing.Point(358, 159);
            this.cbExcelSeg.Name = "cbExcelSeg";
            this.cbExcelSeg.Size = new System.Drawing.Size(119, 17);
            this.cbExcelSeg.TabIndex = 16;
            this.cbExcelSeg.Text = "Excel segmentation";
            this.toolTip1.SetToolTip(this.cbExcelSeg, "Each cell is a segment");
            this.cbExcelSeg.UseVisualStyleBackColor = true;
            // 
            // ExcelImport
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(527, 249);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExcelImport";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Excel Import Wizard";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListBox lbWorksheets;
        private System.Windows.Forms.ListBox lbColumns;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ListBox lbRows;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox cbWorksheets;
        private System.Windows.Forms.CheckBox cbColumns;
        private System.Windows.Forms.CheckBox cbAllRows;
        private System.Windows.Forms.CheckBox cbExcelCell;
        private System.Windows.Forms.CheckBox cbBilingualColumn;
        private System.Windows.Forms.CheckBox cbProjectFiles;
        private System.Windows.Forms.CheckBox cbHidden;
        private System.Windows.Forms.CheckBox cbExcelSeg;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
