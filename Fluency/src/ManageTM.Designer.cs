namespace Fluency
{
    partial class ManageTM
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManageTM));
            this.dgvTMs = new System.Windows.Forms.DataGridView();
            this.txtSource = new System.Windows.Forms.TextBox();
            this.txtTarget = new System.Windows.Forms.TextBox();
            this.txtTarLocale = new System.Windows.Forms.TextBox();
            this.lblSource = new System.Windows.Forms.Label();
            this.lblTarget = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtSrcLocale = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importExportTranslationMemoriesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.saveChangesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.findToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.findAndReplaceToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.formatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fontToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fieldsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autoSizeRowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.sourceTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.targetTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sourceLocaleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.targetLocaleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.notesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.domainToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.projectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clientToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.creatorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.creationDateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeDateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.propertyTypeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.findAndRemoveDuplicatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scanForProblemsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.massDeleteWizardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetFilterListsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mineTranslationMemoriesForTerminologyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtNotes = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnGo = new System.Windows.Forms.Button();
            this.txtClient = new System.Windows.Forms.ComboBox();
            this.txtProject = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtDomain = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.ddlTargetLang = new System.Windows.Forms.ComboBox();
            this.ddlSourceLang = new System.Windows.Forms.ComboBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.GetFiltersbackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblTUs = new System.Windows.Forms.ToolStripStatusLabel();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTMs)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvTMs
            // 
            this.dgvTMs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvTMs.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTMs.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvTMs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTMs.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvTMs.Location = new System.Drawing.Point(-2, 162);
            this.dgvTMs.Name = "dgvTMs";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 8F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTMs.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvTMs.Size = new System.Drawing.Size(922, 297);
            this.dgvTMs.TabIndex = 0;
            this.dgvTMs.VirtualMode = true;
            // 
            // txtSource
            // 
            this.txtSource.Location = new System.Drawing.Point(65, 51);
            this.txtSource.Name = "txtSource";
            this.txtSource.Size = new System.Drawing.Size(231, 22);
            this.txtSource.TabIndex = 2;
            // 
            // txtTarget
            // 
            this.txtTarget.Location = new System.Drawing.Point(65, 75);
            this.txtTarget.Name = "txtTarget";
            this.txtTarget.Size = new System.Drawing.Size(231, 22);
            this.txtTarget.TabIndex = 3;
            // 
            // txtTarLocale
            // 
            this.txtTarLocale.Location = new System.Drawing.Point(407, 75);
            this.txtTarLocale.Name = "txtTarLocale";
            this.txtTarLocale.Size = new System.Drawing.Size(58, 22);
            this.txtTarLocale.TabIndex = 5;
            // 
            // lblSource
            // 
            this.lblSource.AutoSize = true;
            this.lblSource.Location = new System.Drawing.Point(19, 54);
            this.lblSource.Name = "lblSource";
            this.lblSource.Size = new System.Drawing.Size(40, 13);
            this.lblSource.TabIndex = 6;
            this.lblSource.Text = "__ Text";
            // 
            // lblTarget
            // 
            this.lblTarget.AutoSize = true;
            this.lblTarget.Location = new System.Drawing.Point(19, 75);
            this.lblTarget.Name = "lblTarget";
            this.lblTarget.Size = new System.Drawing.Size(40, 13);
            this.lblTarget.TabIndex = 7;
            this.lblTarget.Text = "__ Text";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(487, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Domain";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(327, 54);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Source Locale";
            // 
            // txtSrcLocale
            // 
            this.txtSrcLocale.Location = new System.Drawing.Point(407, 51);
            this.txtSrcLocale.Name = "txtSrcLocale";
            this.txtSrcLocale.Size = new System.Drawing.Size(58, 22);
            this.txtSrcLocale.TabIndex = 22;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(327, 78);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(74, 13);
            this.label4.TabIndex = 23;
            this.label4.Text = "Target Locale";
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.formatToolStripMenuItem,
            this.fieldsToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(920, 24);
            this.menuStrip1.TabIndex = 26;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.importExportTranslationMemoriesToolStripMenuItem,
            this.toolStripSeparator3,
            this.saveChangesToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // importExportTranslationMemoriesToolStripMenuItem
            // 
            this.importExportTranslationMemoriesToolStripMenuItem.Name = "importExportTranslationMemoriesToolStripMenuItem";
            this.importExportTranslationMemoriesToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
            this.importExportTranslationMemoriesToolStripMenuItem.Text = "Import / Export Translation Memories";
            this.importExportTranslationMemoriesToolStripMenuItem.Click += new System.EventHandler(this.importExportTranslationMemoriesToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(269, 6);
            // 
            // saveChangesToolStripMenuItem
            // 
            this.saveChangesToolStripMenuItem.Name = "saveChangesToolStripMenuItem";
            this.saveChangesToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
            this.saveChangesToolStripMenuItem.Text = "Save Changes";
            this.saveChangesToolStripMenuItem.Click += new System.EventHandler(this.saveChangesToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.findToolStripMenuItem,
            this.findAndReplaceToolStripMenuItem1});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.editToolStripMenuItem.Text = "Edit";
            // 
            // findToolStripMenuItem
            // 
            this.findToolStripMenuItem.Name = "findToolStripMenuItem";
            this.findToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.findToolStripMenuItem.Text = "Find";
            this.findToolStripMenuItem.Click += new System.EventHandler(this.findToolStripMenuItem_Click);
            // 
            // findAndReplaceToolStripMenuItem1
            // 
            this.findAndReplaceToolStripMenuItem1.Name = "findAndReplaceToolStripMenuItem1";
            this.findAndReplaceToolStripMenuItem1.Size = new System.Drawing.Size(164, 22);
            this.findAndReplaceToolStripMenuItem1.Text = "Find and Replace";
            this.findAndReplaceToolStripMenuItem1.Click += new System.EventHandler(this.findAndReplaceToolStripMenuItem1_Click);
            // 
            // formatToolStripMenuItem
            // 
            this.formatToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fontToolStripMenuItem});
            this.formatToolStripMenuItem.Name = "formatToolStripMenuItem";
            this.formatToolStripMenuItem.Size = new System.Drawing.Size(57, 20);
            this.formatToolStripMenuItem.Text = "Format";
            // 
            // fontToolStripMenuItem
            // 
            this.fontToolStripMenuItem.Name = "fontToolStripMenuItem";
            this.fontToolStripMenuItem.Size = new System.Drawing.Size(98, 22);
            this.fontToolStripMenuItem.Text = "Font";
            this.fontToolStripMenuItem.Click += new System.EventHandler(this.fontToolStripMenuItem_Click);
            // 
            // fieldsToolStripMenuItem
            // 
            this.fieldsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.autoSizeRowsToolStripMenuItem,
            this.toolStripSeparator1,
            this.sourceTextToolStripMenuItem,
            this.targetTextToolStripMenuItem,
            this.sourceLocaleToolStripMenuItem,
            this.targetLocaleToolStripMenuItem,
            this.notesToolStripMenuItem,
            this.domainToolStripMenuItem,
            this.projectToolStripMenuItem,
            this.clientToolStripMenuItem,
            this.creatorToolStripMenuItem,
            this.creationDateToolStripMenuItem,
            this.changeDateToolStripMenuItem,
            this.propertyTypeToolStripMenuItem});
            this.fieldsToolStripMenuItem.Name = "fieldsToolStripMenuItem";
            this.fieldsToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.fieldsToolStripMenuItem.Text = "View";
            // 
            // autoSizeRowsToolStripMenuItem
            // 
            this.autoSizeRowsToolStripMenuItem.CheckOnClick = true;
            this.autoSizeRowsToolStripMenuItem.Name = "autoSizeRowsToolStripMenuItem";
            this.autoSizeRowsToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.autoSizeRowsToolStripMenuItem.Text = "Auto Size Rows";
            this.autoSizeRowsToolStripMenuItem.Click += new System.EventHandler(this.autoSizeRowsToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(151, 6);
            // 
            // sourceTextToolStripMenuItem
            // 
            this.sourceTextToolStripMenuItem.Checked = true;
            this.sourceTextToolStripMenuItem.CheckOnClick = true;
            this.sourceTextToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.sourceTextToolStripMenuItem.Name = "sourceTextToolStripMenuItem";
            this.sourceTextToolStripMenuItem.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.sourceTextToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.sourceTextToolStripMenuItem.Text = "Source Text";
            this.sourceTextToolStripMenuItem.Click += new System.EventHandler(this.sourceTextToolStripMenuItem_Click);
            // 
            // targetTextToolStripMenuItem
            // 
            this.targetTextToolStripMenuItem.Checked = true;
            this.targetTextToolStripMenuItem.CheckOnClick = true;
            this.targetTextToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.targetTextToolStripMenuItem.Name = "targetTextToolStripMenuItem";
            this.targetTextToolStripMenuItem.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.targetTextToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.targetTextToolStripMenuItem.Text = "Target Text";
            this.targetTextToolStripMenuItem.Click += new System.EventHandler(this.targetTextToolStripMenuItem_Click);
            // 
            // sourceLocaleToolStripMenuItem
            // 
            this.sourceLocaleToolStripMenuItem.Checked = true;
            this.sourceLocaleToolStripMenuItem.CheckOnClick = true;
            this.sourceLocaleToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.sourceLocaleToolStripMenuItem.Name = "sourceLocaleToolStripMenuItem";
            this.sourceLocaleToolStripMenuItem.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.sourceLocaleToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.sourceLocaleToolStripMenuItem.Text = "Source Locale";
            this.sourceLocaleToolStripMenuItem.Click += new System.EventHandler(this.sourceLocaleToolStripMenuItem_Click);
            // 
            // targetLocaleToolStripMenuItem
            // 
            this.targetLocaleToolStripMenuItem.Checked = true;
            this.targetLocaleToolStripMenuItem.CheckOnClick = true;
            this.targetLocaleToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.targetLocaleToolStripMenuItem.Name = "targetLocaleToolStripMenuItem";
            this.targetLocaleToolStripMenuItem.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.targetLocaleToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.targetLocaleToolStripMenuItem.Text = "Target Locale";
            this.targetLocaleToolStripMenuItem.Click += new System.EventHandler(this.targetLocaleToolStripMenuItem_Click);
            // 
            // notesToolStripMenuItem
            // 
            this.notesToolStripMenuItem.CheckOnClick = true;
            this.notesToolStripMenuItem.Name = "notesToolStripMenuItem";
            this.notesToolStripMenuItem.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.notesToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.notesToolStripMenuItem.Text = "Notes";
            this.notesToolStripMenuItem.Click += new System.EventHandler(this.notesToolStripMenuItem_Click);
            // 
            // domainToolStripMenuItem
            // 
            this.domainToolStripMenuItem.Checked = true;
            this.domainToolStripMenuItem.CheckOnClick = true;
            this.domainToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.domainToolStripMenuItem.Name = "domainToolStripMenuItem";
            this.domainToolStripMenuItem.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.domainToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.domainToolStripMenuItem.Text = "Domain";
            this.domainToolStripMenuItem.Click += new System.EventHandler(this.domainToolStripMenuItem_Click);
            // 
            // projectToolStripMenuItem
            // 
            this.projectToolStripMenuItem.Checked = true;
            this.projectToolStripMenuItem.CheckOnClick = true;
            this.projectToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.projectToolStripMenuItem.Name = "projectToolStripMenuItem";
            this.projectToolStripMenuItem.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.projectToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.projectToolStripMenuItem.Text = "Project";
            this.projectToolStripMenuItem.Click += new System.EventHandler(this.projectToolStripMenuItem_Click);
            // 
            // clientToolStripMenuItem
            // 
            this.clientToolStripMenuItem.Checked = true;
            this.clientToolStripMenuItem.CheckOnClick = true;
            this.clientToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.clientToolStripMenuItem.Name = "clientToolStripMenuItem";
            this.clientToolStripMenuItem.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.clientToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.clientToolStripMenuItem.Text = "Client";
            this.clientToolStripMenuItem.Click += new System.EventHandler(this.clientToolStripMenuItem_Click);
            // 
            // creatorToolStripMenuItem
            // 
            this.creatorToolStripMenuItem.CheckOnClick = true;
            this.creatorToolStripMenuItem.Name = "creatorToolStripMenuItem";
            this.creatorToolStripMenuItem.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.creatorToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.creatorToolStripMenuItem.Text = "Creator";
            this.creatorToolStripMenuItem.Click += new System.EventHandler(this.creatorToolStripMenuItem_Click);
            // 
            // creationDateToolStripMenuItem
            // 
            this.creationDateToolStripMenuItem.CheckOnClick = true;
            this.creationDateToolStripMenuItem.Name = "creationDateToolStripMenuItem";
            this.creationDateToolStripMenuItem.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.creationDateToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.creationDateToolStripMenuItem.Text = "Creation Date";
            this.creationDateToolStripMenuItem.Click += new System.EventHandler(this.creationDateToolStripMenuItem_Click);
            // 
            // changeDateToolStripMenuItem
            // 
            this.changeDateToolStripMenuItem.CheckOnClick = true;
            this.changeDateToolStripMenuItem.Name = "changeDateToolStripMenuItem";
            this.changeDateToolStripMenuItem.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.changeDateToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.changeDateToolStripMenuItem.Text = "Change Date";
            this.changeDateToolStripMenuItem.Click += new System.EventHandler(this.changeDateToolStripMenuItem_Click);
            // 
            // propertyTypeToolStripMenuItem
            // 
            this.propertyTypeToolStripMenuItem.CheckOnClick = true;
            this.propertyTypeToolStripMenuItem.Name = "propertyTypeToolStripMenuItem";
            this.propertyTypeToolStripMenuItem.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.propertyTypeToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.propertyTypeToolStripMenuItem.Text = "Property Type";
            this.propertyTypeToolStripMenuItem.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.propertyTypeToolStripMenuItem.Click += new System.EventHandler(this.propertyTypeToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.findAndRemoveDuplicatesToolStripMenuItem,
            this.scanForProblemsToolStripMenuItem,
            this.massDeleteWizardToolStripMenuItem,
            this.resetFilterListsToolStripMenuItem,
            this.toolStripSeparator2,
            this.mineTranslationMemoriesForTerminologyToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.toolsToolStripMenuItem.Text = "Tools";
            // 
            // findAndRemoveDuplicatesToolStripMenuItem
            // 
            this.findAndRemoveDuplicatesToolStripMenuItem.Name = "findAndRemoveDuplicatesToolStripMenuItem";
            this.findAndRemoveDuplicatesToolStripMenuItem.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.findAndRemoveDuplicatesToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.findAndRemoveDuplicatesToolStripMenuItem.Text = "Find and Remove Duplicates";
            this.findAndRemoveDuplicatesToolStripMenuItem.Click += new System.EventHandler(this.findAndRemoveDuplicatesToolStripMenuItem_Click);
            // 
            // scanForProblemsToolStripMenuItem
            // 
            this.scanForProblemsToolStripMenuItem.Name = "scanForProblemsToolStripMenuItem";
            this.scanForProblemsToolStripMenuItem.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.scanForProblemsToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.scanForProblemsToolStripMenuItem.Text = "Scan for Problems";
            this.scanForProblemsToolStripMenuItem.ToolTipText = "Look for problems in the source and target columns.";
            this.scanForProblemsToolStripMenuItem.Click += new System.EventHandler(this.scanForProblemsToolStripMenuItem_Click);
            // 
            // massDeleteWizardToolStripMenuItem
            // 
            this.massDeleteWizardToolStripMenuItem.Name = "massDeleteWizardToolStripMenuItem";
            this.massDeleteWizardToolStripMenuItem.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.massDeleteWizardToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.massDeleteWizardToolStripMenuItem.Text = "Remove TMs Wizard";
            this.massDeleteWizardToolStripMenuItem.Click += new System.EventHandler(this.massDeleteWizardToolStripMenuItem_Click);
            // 
            // resetFilterListsToolStripMenuItem
            // 
            this.resetFilterListsToolStripMenuItem.Name = "resetFilterListsToolStripMenuItem";
            this.resetFilterListsToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.resetFilterListsToolStripMenuItem.Text = "Refresh Filter Lists";
            this.resetFilterListsToolStripMenuItem.Click += new System.EventHandler(this.resetFilterListsToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(221, 6);
            // 
            // mineTranslationMemoriesForTerminologyToolStripMenuItem
            // 
            this.mineTranslationMemoriesForTerminologyToolStripMenuItem.Name = "mineTranslationMemoriesForTerminologyToolStripMenuItem";
            this.mineTranslationMemoriesForTerminologyToolStripMenuItem.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.mineTranslationMemoriesForTerminologyToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.mineTranslationMemoriesForTerminologyToolStripMenuItem.Text = "Mine TMs for Terms";
            this.mineTranslationMemoriesForTerminologyToolStripMenuItem.Click += new System.EventHandler(this.mineTranslationMemoriesForTerminologyToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(492, 78);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(42, 13);
            this.label5.TabIndex = 28;
            this.label5.Text = "Project";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(700, 78);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(37, 13);
            this.label6.TabIndex = 30;
            this.label6.Text = "Notes";
            // 
            // txtNotes
            // 
            this.txtNotes.Location = new System.Drawing.Point(743, 75);
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.Size = new System.Drawing.Size(115, 22);
            this.txtNotes.TabIndex = 29;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnGo);
            this.groupBox1.Controls.Add(this.txtClient);
            this.groupBox1.Controls.Add(this.txtProject);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.txtDomain);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.ddlTargetLang);
            this.groupBox1.Controls.Add(this.txtNotes);
            this.groupBox1.Controls.Add(this.ddlSourceLang);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txtSource);
            this.groupBox1.Controls.Add(this.txtTarget);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtTarLocale);
            this.groupBox1.Controls.Add(this.lblSource);
            this.groupBox1.Controls.Add(this.lblTarget);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtSrcLocale);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(12, 32);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(896, 124);
            this.groupBox1.TabIndex = 31;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Filter by:";
            // 
            // btnGo
            // 
            this.btnGo.Location = new System.Drawing.Point(794, 19);
            this.btnGo.Name = "btnGo";
            this.btnGo.Size = new System.Drawing.Size(64, 23);
            this.btnGo.TabIndex = 37;
            this.btnGo.Text = "Go";
            this.btnGo.UseVisualStyleBackColor = true;
            this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
            // 
            // txtClient
            // 
            this.txtClient.FormattingEnabled = true;
            this.txtClient.Location = new System.Drawing.Point(743, 51);
            this.txtClient.Name = "txtClient";
            this.txtClient.Size = new System.Drawing.Size(115, 21);
            this.txtClient.TabIndex = 36;
            // 
            // txtProject
            // 
            this.txtProject.FormattingEnabled = true;
            this.txtProject.Location = new System.Drawing.Point(539, 75);
            this.txtProject.Name = "txtProject";
            this.txtProject.Size = new System.Drawing.Size(141, 21);
            this.txtProject.TabIndex = 35;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(14, 24);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(96, 13);
            this.label8.TabIndex = 35;
            this.label8.Text = "Source Language";
            // 
            // txtDomain
            // 
            this.txtDomain.FormattingEnabled = true;
            this.txtDomain.Location = new System.Drawing.Point(539, 51);
            this.txtDomain.Name = "txtDomain";
            this.txtDomain.Size = new System.Drawing.Size(141, 21);
            this.txtDomain.TabIndex = 34;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(276, 24);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(93, 13);
            this.label7.TabIndex = 34;
            this.label7.Text = "Target Language";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(700, 54);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(37, 13);
            this.label9.TabIndex = 33;
            this.label9.Text = "Client";
            // 
            // ddlTargetLang
            // 
            this.ddlTargetLang.FormattingEnabled = true;
            this.ddlTargetLang.Items.AddRange(new object[] {
            "Select a language",
            "Abkhazian",
            "Afar",
            "Afrikaans",
            "Akan",
            "Albanian",
            "Amharic",
            "Arabic",
            "Aragonese",
            "Armenian",
            "Assamese",
            "Avaric",
            "Avestan",
            "Aymara",
            "Azerbaijani",
            "Bambara",
            "Bashkir",
            "Basque",
            "Belarusian",
            "Bengali",
            "Bihari",
            "Bislama",
            "Bokmal",
            "Bosnian",
            "Breton",
            "Bulgarian",
            "Burmese",
            "Catalan",
            "Central Khmer",
            "Chamorro",
            "Chechen",
            "Chichewa",
            "Chinese Simplified",
            "Chinese Traditional",
            "Church Slavic",
            "Chuvash",
            "Cornish",
            "Corsican",
            "Cree",
            "Croatian",
            "Czech",
            "Danish",
            "Dari",
            "Divehi",
            "Dutch",
            "Dzongkha",
            "English",
            "Esperanto",
            "Estonian",
            "Ewe",
            "Faroese",
            "Farsi",
            "Fijian",
            "Finnish",
            "French",
            "Fulah",
            "Gaelic",
            "Galician",
            "Ganda",
            "Georgian",
            "German",
            "Greek",
            "Guarani",
            "Gujarati",
            "Haitian",
            "Hausa",
            "Hebrew",
            "Herero",
            "Hindi",
            "Hiri Motu",
            "Hungarian",
            "Icelandic",
            "Ido",
            "Igbo",
            "Indonesian",
            "Interlingua",
            "Interlingue",
            "Inuktitut",
            "Inupiaq",
            "Irish",
            "Italian",
            "Japanese",
            "Javanese",
            "Kalaallisut",
            "Kannada",
            "Kanuri",
            "Kashmiri",
            "Kazakh",
            "Kikuyu",
            "Kinyarwanda",
            "Kirghiz",
            "Komi",
            "Kongo",
            "Korean",
            "Kuanyama",
            "Kurdish",
            "Lao",
            "Latin",
            "Latvian",
            "Limburgan",
            "Lingala",
            "Lithuanian",
            "Luba-Katanga",
            "Luxembourgish",
            "Macedonian",
            "Malagasy",
            "Malay",
            "Malayalam",
            "Maltese",
            "Manx",
            "Maori",
            "Marathi",
            "Marshallese",
            "Mongolian",
            "Nauru",
            "Navajo",
            "Ndebele",
            "Ndonga",
            "Nepali",
            "Northern Sotho",
            "Norwegian Bokmål",
            "Norwegian Nynorsk",
            "Occitan",
            "Ojibwa",
            "Oriya",
            "Oromo",
            "Ossetian",
            "Pali",
            "Panjabi",
            "Pashto",
            "Persian",
            "Polish",
            "Portuguese",
            "Quechua",
            "Romanian",
            "Romansh",
            "Rundi",
            "Russian",
            "Sami",
            "Samoan",
            "Sango",
            "Sanskrit",
            "Sardinian",
            "Serbian",
            "Shona",
            "Sichuan Yi",
            "Sindhi",
            "Sinhala",
            "Slovak",
            "Slovenian",
            "Somali",
            "Sotho",
            "Spanish",
            "Sundanese",
            "Swahili",
            "Swati",
            "Swedish",
            "Tagalog",
            "Tahitian",
            "Tajik",
            "Tamil",
            "Tatar",
            "Telugu",
            "Thai",
            "Tibetan",
            "Tigrinya",
            "Tonga",
            "Tsonga",
            "Tswana",
            "Turkish",
            "Turkmen",
            "Twi",
            "Uighur",
            "Ukrainian",
            "Urdu",
            "Uzbek",
            "Venda",
            "Vietnamese",
            "Volapük",
            "Walloon",
            "Welsh",
            "Western Frisian",
            "Wolof",
            "Xhosa",
            "Yiddish",
            "Yoruba",
            "Zhuang",
            "Zulu"});
            this.ddlTargetLang.Location = new System.Drawing.Point(371, 21);
            this.ddlTargetLang.Name = "ddlTargetLang";
            this.ddlTargetLang.Size = new System.Drawing.Size(150, 21);
            this.ddlTargetLang.TabIndex = 33;
            this.ddlTargetLang.SelectedIndexChanged += new System.EventHandler(this.ddlTargetLang_SelectedIndexChanged);
            // 
            // ddlSourceLang
            // 
            this.ddlSourceLang.FormattingEnabled = true;
            this.ddlSourceLang.Items.AddRange(new object[] {
            "Select a language",
            "Abkhazian",
            "Afar",
            "Afrikaans",
            "Akan",
            "Albanian",
            "Amharic",
            "Arabic",
            "Aragonese",
            "Armenian",
            "Assamese",
            "Avaric",
            "Avestan",
            "Aymara",
            "Azerbaijani",
            "Bambara",
            "Bashkir",
            "Basque",
            "Belarusian",
            "Bengali",
            "Bihari",
            "Bislama",
            "Bokmal",
            "Bosnian",
            "Breton",
            "Bulgarian",
            "Burmese",
            "Catalan",
            "Central Khmer",
            "Chamorro",
            "Chechen",
            "Chichewa",
            "Chinese Simplified",
            "Chinese Traditional",
            "Church Slavic",
            "Chuvash",
            "Cornish",
            "Corsican",
            "Cree",
            "Croatian",
            "Czech",
            "Danish",
            "Dari",
            "Divehi",
            "Dutch",
            "Dzongkha",
            "English",
            "Esperanto",
            "Estonian",
            "Ewe",
            "Faroese",
            "Farsi",
            "Fijian",
            "Finnish",
            "French",
            "Fulah",
            "Gaelic",
            "Galician",
            "Ganda",
            "Georgian",
            "German",
            "Greek",
            "Guarani",
            "Gujarati",
            "Haitian",
            "Hausa",
            "Hebrew",
            "Herero",
            "Hindi",
            "Hiri Motu",
            "Hungarian",
            "Icelandic",
            "Ido",
            "Igbo",
            "Indonesian",
            "Interlingua",
            "Interlingue",
            "Inuktitut",
            "Inupiaq",
            "Irish",
            "Italian",
            "Japanese",
            "Javanese",
            "Kalaallisut",
            "Kannada",
            "Kanuri",
            "Kashmiri",
            "Kazakh",
            "Kikuyu",
            "Kinyarwanda",
            "Kirghiz",
            "Komi",
            "Kongo",
            "Korean",
            "Kuanyama",
            "Kurdish",
            "Lao",
            "Latin",
            "Latvian",
            "Limburgan",
            "Lingala",
            "Lithuanian",
            "Luba-Katanga",
            "Luxembourgish",
            "Macedonian",
            "Malagasy",
            "Malay",
            "Malayalam",
            "Maltese",
            "Manx",
            "Maori",
            "Marathi",
            "Marshallese",
            "Mongolian",
            "Nauru",
            "Navajo",
            "Ndebele",
            "Ndonga",
            "Nepali",
            "Northern Sotho",
            "Norwegian Bokmål",
            "Norwegian Nynorsk",
            "Occitan",
            "Ojibwa",
            "Oriya",
            "Oromo",
            "Ossetian",
            "Pali",
            "Panjabi",
            "Pashto",
            "Persian",
            "Polish",
            "Portuguese",
            "Quechua",
            "Romanian",
            "Romansh",
            "Rundi",
            "Russian",
            "Sami",
            "Samoan",
            "Sango",
            "Sanskrit",
            "Sardinian",
            "Serbian",
            "Shona",
            "Sichuan Yi",
            "Sindhi",
            "Sinhala",
            "Slovak",
            "Slovenian",
            "Somali",
            "Sotho",
            "Spanish",
            "Sundanese",
            "Swahili",
            "Swati",
            "Swedish",
            "Tagalog",
            "Tahitian",
            "Tajik",
            "Tamil",
            "Tatar",
            "Telugu",
            "Thai",
            "Tibetan",
            "Tigrinya",
            "Tonga",
            "Tsonga",
            "Tswana",
            "Turkish",
            "Turkmen",
            "Twi",
            "Uighur",
            "Ukrainian",
            "Urdu",
            "Uzbek",
            "Venda",
            "Vietnamese",
            "Volapük",
            "Walloon",
            "Welsh",
            "Western Frisian",
            "Wolof",
            "Xhosa",
            "Yiddish",
            "Yoruba",
            "Zhuang",
            "Zulu"});
            this.ddlSourceLang.Location = new System.Drawing.Point(112, 21);
            this.ddlSourceLang.Name = "ddlSourceLang";
            this.ddlSourceLang.Size = new System.Drawing.Size(150, 21);
            this.ddlSourceLang.TabIndex = 32;
            this.ddlSourceLang.SelectedIndexChanged += new System.EventHandler(this.ddlSourceLang_SelectedIndexChanged);
            // 
            // GetFiltersbackgroundWorker
            // 
            this.GetFiltersbackgroundWorker.WorkerSupportsCancellation = true;
            this.GetFiltersbackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.GetFiltersbackgroundWorker_DoWork);
            this.GetFiltersbackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.GetFiltersbackgroundWorker_RunWorkerCompleted);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblCount,
            this.lblTUs});
            this.statusStrip1.Location = new System.Drawing.Point(0, 478);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(920, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 38;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lblCount
            // 
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(72, 17);
            this.lblCount.Text = "Total TMs: 0";
            // 
            // lblTUs
            // 
            this.lblTUs.Name = "lblTUs";
            this.lblTUs.Size = new System.Drawing.Size(69, 17);
            this.lblTUs.Text = "Total TUs: 0";
            // 
            // ManageTM
            // 
            this.AcceptButton = this.btnGo;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(920, 500);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.dgvTMs);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(928, 403);
            this.Name = "ManageTM";
            this.Text = "Manage Translation Memories";
            ((System.ComponentModel.ISupportInitialize)(this.dgvTMs)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvTMs;
        private System.Windows.Forms.TextBox txtSource;
        private System.Windows.Forms.TextBox txtTarget;
        private System.Windows.Forms.TextBox txtTarLocale;
        private System.Windows.Forms.Label lblSource;
        private System.Windows.Forms.Label lblTarget;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtSrcLocale;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtNotes;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox ddlTargetLang;
        private System.Windows.Forms.ComboBox ddlSourceLang;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ToolStripMenuItem fieldsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sourceTextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem targetTextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sourceLocaleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem targetLocaleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem notesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem domainToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem projectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clientToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem creationDateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeDateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem propertyTypeToolStripMenuItem;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem massDeleteWizardToolStripMenuItem;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripMenuItem findAndRemoveDuplicatesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mineTranslationMemoriesForTerminologyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem creatorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem scanForProblemsToolStripMenuItem;
        private System.Windows.Forms.ComboBox txtClient;
        private System.Windows.Forms.ComboBox txtProject;
        private System.Windows.Forms.ComboBox txtDomain;
        private System.ComponentModel.BackgroundWorker GetFiltersbackgroundWorker;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveChangesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem findToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem findAndReplaceToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem formatToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fontToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem autoSizeRowsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblCount;
        private System.Windows.Forms.ToolStripStatusLabel lblTUs;
        private System.Windows.Forms.Button btnGo;
        private System.Windows.Forms.ToolStripMenuItem importExportTranslationMemoriesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem resetFilterListsToolStripMenuItem;
    }
}
