#pragma warning restore 1591

namespace Fluency {
    partial class Form1 : IDualDocSerchable
    {
        private void InitializeComponentPart4() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			// 
			// btnInsertSymbolDialog
			// 
			this.btnInsertSymbolDialog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnInsertSymbolDialog.Font = new System.Drawing.Font("Tahoma", 9F);
			this.btnInsertSymbolDialog.Image = ((System.Drawing.Image)(resources.GetObject("btnInsertSymbolDialog.Image")));
			this.btnInsertSymbolDialog.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnInsertSymbolDialog.Name = "btnInsertSymbolDialog";
			this.btnInsertSymbolDialog.Size = new System.Drawing.Size(23, 22);
			this.btnInsertSymbolDialog.Text = "Ω";
			this.btnInsertSymbolDialog.ToolTipText = "Insert Symbol";
			this.btnInsertSymbolDialog.Click += new System.EventHandler(this.btnInsertSymbol_Click);
			// 
			// toolStripSeparatorUnfin
			// 
			this.toolStripSeparatorUnfin.Name = "toolStripSeparatorUnfin";
			this.toolStripSeparatorUnfin.Size = new System.Drawing.Size(6, 25);
			// 
			// btnAllIncomplete
			// 
			this.btnAllIncomplete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnAllIncomplete.Image = ((System.Drawing.Image)(resources.GetObject("btnAllIncomplete.Image")));
			this.btnAllIncomplete.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnAllIncomplete.Name = "btnAllIncomplete";
			this.btnAllIncomplete.Size = new System.Drawing.Size(23, 22);
			this.btnAllIncomplete.ToolTipText = "Mark all text as unfinished";
			this.btnAllIncomplete.Click += new System.EventHandler(this.btnAllIncomplete_Click);
			// 
			// btnUnfinished
			// 
			this.btnUnfinished.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnUnfinished.Image = ((System.Drawing.Image)(resources.GetObject("btnUnfinished.Image")));
			this.btnUnfinished.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnUnfinished.Name = "btnUnfinished";
			this.btnUnfinished.Size = new System.Drawing.Size(23, 22);
			this.btnUnfinished.ToolTipText = "Mark translation as unfinished (Ctrl + Shift + F)";
			this.btnUnfinished.Click += new System.EventHandler(this.btnUnfinished_Click);
			// 
			// tsbPrevUnfin
			// 
			this.tsbPrevUnfin.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbPrevUnfin.Enabled = false;
			this.tsbPrevUnfin.Image = ((System.Drawing.Image)(resources.GetObject("tsbPrevUnfin.Image")));
			this.tsbPrevUnfin.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbPrevUnfin.Name = "tsbPrevUnfin";
			this.tsbPrevUnfin.Size = new System.Drawing.Size(23, 22);
			this.tsbPrevUnfin.Text = "Click for previous unfinished segment";
			this.tsbPrevUnfin.ToolTipText = "Click for previous unfinished segment (Ctrl + Shift + P)";
			this.tsbPrevUnfin.Click += new System.EventHandler(this.tsbPrevUnfin_Click);
			// 
			// tsbNextUnfin
			// 
			this.tsbNextUnfin.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbNextUnfin.Enabled = false;
			this.tsbNextUnfin.Image = ((System.Drawing.Image)(resources.GetObject("tsbNextUnfin.Image")));
			this.tsbNextUnfin.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbNextUnfin.Name = "tsbNextUnfin";
			this.tsbNextUnfin.Size = new System.Drawing.Size(23, 22);
			this.tsbNextUnfin.Text = "Click for next unfinished segment";
			this.tsbNextUnfin.ToolTipText = "Click for next unfinished segment (Ctrl + Shift + N)";
			this.tsbNextUnfin.Click += new System.EventHandler(this.tsbNextUnfin_Click);
			// 
			// btnAllFinished
			// 
			this.btnAllFinished.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnAllFinished.Enabled = false;
			this.btnAllFinished.Image = ((System.Drawing.Image)(resources.GetObject("btnAllFinished.Image")));
			this.btnAllFinished.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnAllFinished.Name = "btnAllFinished";
			this.btnAllFinished.Size = new System.Drawing.Size(23, 22);
			this.btnAllFinished.ToolTipText = "Mark all segments complete";
			this.btnAllFinished.Click += new System.EventHandler(this.btnAllFinished_Click);
			// 
			// rtbComments
			// 
			this.rtbComments.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rtbComments.Location = new System.Drawing.Point(0, 22);
			this.rtbComments.Name = "rtbComments";
			this.rtbComments.Size = new System.Drawing.Size(150, 24);
			this.rtbComments.TabIndex = 2;
			this.rtbComments.Text = "";
			this.rtbComments.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.rtbComments_KeyPress);
			// 
			// statusStripComment
			// 
			this.statusStripComment.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.statusStripComment.Dock = System.Windows.Forms.DockStyle.Top;
			this.statusStripComment.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel4});
			this.statusStripComment.Location = new System.Drawing.Point(0, 0);
			this.statusStripComment.Name = "statusStripComment";
			this.statusStripComment.Size = new System.Drawing.Size(150, 22);
			this.statusStripComment.SizingGrip = false;
			this.statusStripComment.TabIndex = 1;
			// 
			// toolStripStatusLabel4
			// 
			this.toolStripStatusLabel4.BorderStyle = System.Windows.Forms.Border3DStyle.Bump;
			this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
			this.toolStripStatusLabel4.Size = new System.Drawing.Size(38, 17);
			this.toolStripStatusLabel4.Text = "Notes";
			// 
			// statusStripTarget
			// 
			this.statusStripTarget.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.statusStripTarget.Dock = System.Windows.Forms.DockStyle.Top;
			this.statusStripTarget.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblInputPane});
			this.statusStripTarget.Location = new System.Drawing.Point(0, 0);
			this.statusStripTarget.Name = "statusStripTarget";
			this.statusStripTarget.Size = new System.Drawing.Size(496, 22);
			this.statusStripTarget.SizingGrip = false;
			this.statusStripTarget.TabIndex = 0;
			this.statusStripTarget.Text = "statusStrip3";
			// 
			// lblInputPane
			// 
			this.lblInputPane.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.lblInputPane.BorderStyle = System.Windows.Forms.Border3DStyle.Bump;
			this.lblInputPane.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblInputPane.Name = "lblInputPane";
			this.lblInputPane.Size = new System.Drawing.Size(77, 17);
			this.lblInputPane.Text = "Target Text";
			// 
			// splitResources
			// 
			this.splitResources.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitResources.Location = new System.Drawing.Point(0, 0);
			this.splitResources.Name = "splitResources";
			// 
			// splitResources.Panel1
			// 
			this.splitResources.Panel1.Controls.Add(this.splitGlossandTMs);
			// 
			// splitResources.Panel2
			// 
			this.splitResources.Panel2.Controls.Add(this.tabControlRes);
			this.splitResources.Size = new System.Drawing.Size(1013, 253);
			this.splitResources.SplitterDistance = 495;
			this.splitResources.TabIndex = 0;
			// 
			// splitGlossandTMs
			// 
			this.splitGlossandTMs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitGlossandTMs.Location = new System.Drawing.Point(0, 0);
			this.splitGlossandTMs.Name = "splitGlossandTMs";
			// 
			// splitGlossandTMs.Panel1
			// 
			this.splitGlossandTMs.Panel1.Controls.Add(this.panelTMs);
			this.splitGlossandTMs.Panel1.Controls.Add(this.statusStripTM);
			// 
			// splitGlossandTMs.Panel2
			// 
			this.splitGlossandTMs.Panel2.Controls.Add(this.splitGlossary);
			this.splitGlossandTMs.Panel2.Controls.Add(this.statusStripGloss);
			this.splitGlossandTMs.Size = new System.Drawing.Size(495, 253);
			this.splitGlossandTMs.SplitterDistance = 271;
			this.splitGlossandTMs.TabIndex = 60;
			// 
			// panelTMs
			// 
			this.panelTMs.BackColor = System.Drawing.Color.White;
			this.panelTMs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelTMs.Controls.Add(this.btnMyMemory);
			this.panelTMs.Controls.Add(this.rtbPhraseTM);
			this.panelTMs.Controls.Add(this.chkFuzzy);
			this.panelTMs.Controls.Add(this.btnSendTM);
			this.panelTMs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelTMs.Location = new System.Drawing.Point(0, 22);
			this.panelTMs.Name = "panelTMs";
			this.panelTMs.Size = new System.Drawing.Size(271, 231);
			this.panelTMs.TabIndex = 63;
			// 
			// rtbPhraseTM
			// 
			this.rtbPhraseTM.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.rtbPhraseTM.BackColor = System.Drawing.Color.White;
			this.rtbPhraseTM.ContextMenuStrip = this.contextMenuTM;
			this.rtbPhraseTM.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rtbPhraseTM.Location = new System.Drawing.Point(3, 36);
			this.rtbPhraseTM.Name = "rtbPhraseTM";
			this.rtbPhraseTM.ReadOnly = true;
			this.rtbPhraseTM.Size = new System.Drawing.Size(263, 173);
			this.rtbPhraseTM.TabIndex = 0;
			this.rtbPhraseTM.Text = "";
			this.rtbPhraseTM.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rtbPhraseTM_KeyDown);
			this.rtbPhraseTM.MouseUp += new System.Windows.Forms.MouseEventHandler(this.rtbPhraseTM_MouseClick);
			this.rtbPhraseTM.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.rtbPhraseTM_MouseDoubleClick);
			// 
			// contextMenuTM
			// 
			this.contextMenuTM.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextTMCopy,
            this.toolStripSeparator28,
            this.contextMenuTMEditTU,
            this.contextTMAddTerm,
            this.contextTMAddAutoText,
            this.toolStripSeparator51,
            this.dock5});
			this.contextMenuTM.Name = "contextMenuTM";
			this.contextMenuTM.Size = new System.Drawing.Size(206, 126);
			// 
			// contextMenuTMEditTU
			// 
			this.contextMenuTMEditTU.Name = "contextMenuTMEditTU";
			this.contextMenuTMEditTU.Size = new System.Drawing.Size(205, 22);
			this.contextMenuTMEditTU.Text = "Edit...";
			this.contextMenuTMEditTU.Click += new System.EventHandler(this.contextMenuTMEditTU_Click);
			// 
			// toolStripSeparator51
			// 
			this.toolStripSeparator51.Name = "toolStripSeparator51";
			this.toolStripSeparator51.Size = new System.Drawing.Size(202, 6);
			// 
			// dock5
			// 
			this.dock5.Name = "dock5";
			this.dock5.Size = new System.Drawing.Size(205, 22);
			this.dock5.Text = "Undock";
			this.dock5.Click += new System.EventHandler(this.dockResource_Click);
			// 
			// splitGlossary
			// 
			this.splitGlossary.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitGlossary.Location = new System.Drawing.Point(0, 22);
			this.splitGlossary.Name = "splitGlossary";
			this.splitGlossary.Panel1Collapsed = true;
			// 
			// splitGlossary.Panel2
			// 
			this.splitGlossary.Panel2.Controls.Add(this.dgvGloss);
			this.splitGlossary.Size = new System.Drawing.Size(220, 231);
			this.splitGlossary.SplitterDistance = 103;
			this.splitGlossary.TabIndex = 60;
			// 
			// dgvGloss
			// 
			this.dgvGloss.AllowUserToAddRows = false;
			this.dgvGloss.AllowUserToDeleteRows = false;
			this.dgvGloss.AllowUserToResizeRows = false;
			this.dgvGloss.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvGloss.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
			this.dgvGloss.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8F);
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvGloss.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dgvGloss.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvGloss.ColumnHeadersVisible = false;
			this.dgvGloss.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Source,
            this.Gloss});
			this.dgvGloss.ContextMenuStrip = this.contextMenuTerminology;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8F);
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgvGloss.DefaultCellStyle = dataGridViewCellStyle2;
			this.dgvGloss.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvGloss.Location = new System.Drawing.Point(0, 0);
			this.dgvGloss.MultiSelect = false;
			this.dgvGloss.Name = "dgvGloss";
			this.dgvGloss.ReadOnly = true;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 8F);
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvGloss.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.dgvGloss.RowHeadersVisible = false;
			this.dgvGloss.RowTemplate.Height = 17;
			this.dgvGloss.Size = new System.Drawing.Size(220, 231);
			this.dgvGloss.TabIndex = 0;
			this.dgvGloss.DoubleClick += new System.EventHandler(this.dgvGloss_DoubleClick);
			this.dgvGloss.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvGloss_KeyDown);
			this.dgvGloss.SelectionChanged += new System.EventHandler(this.dgvGloss_SelectionChanged);
			// 
			// Source
			// 
			this.Source.HeaderText = "Source";
			this.Source.Name = "Source";
			this.Source.ReadOnly = true;
			// 
			// Gloss
			// 
			this.Gloss.HeaderText = "Gloss";
			this.Gloss.Name = "Gloss";
			this.Gloss.ReadOnly = true;
			// 
			// contextMenuTerminology
			// 
			this.contextMenuTerminology.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextTerminologyCopy,
            this.contextTerminologyInsert,
            this.toolStripSeparator53,
            this.contextTerminologyEditTerm,
            this.toolStripSeparator57,
            this.contextTerminologyUndock});
			this.contextMenuTerminology.Name = "contextMenuTerminology";
			this.contextMenuTerminology.Size = new System.Drawing.Size(165, 104);
			// 
			// contextTerminologyCopy
			// 
			this.contextTerminologyCopy.Name = "contextTerminologyCopy";
			this.contextTerminologyCopy.Size = new System.Drawing.Size(164, 22);
			this.contextTerminologyCopy.Text = "Copy (Ctrl + C)";
			this.contextTerminologyCopy.Click += new System.EventHandler(this.contextTerminologyCopy_Click);
			// 
			// contextTerminologyInsert
			// 
			this.contextTerminologyInsert.Name = "contextTerminologyInsert";
			this.contextTerminologyInsert.Size = new System.Drawing.Size(164, 22);
			this.contextTerminologyInsert.Text = "Insert into Target";
			this.contextTerminologyInsert.Click += new System.EventHandler(this.contextTerminologyInsert_Click);
			// 
			// toolStripSeparator53
			// 
			this.toolStripSeparator53.Name = "toolStripSeparator53";
			this.toolStripSeparator53.Size = new System.Drawing.Size(161, 6);
			// 
			// contextTerminologyEditTerm
			// 
			this.contextTerminologyEditTerm.Name = "contextTerminologyEditTerm";
			this.contextTerminologyEditTerm.Size = new System.Drawing.Size(164, 22);
			this.contextTerminologyEditTerm.Text = "Edit Teminology";
			this.contextTerminologyEditTerm.Click += new System.EventHandler(this.contextTerminologyEditTerm_Click);
			// 
			// toolStripSeparator57
			// 
			this.toolStripSeparator57.Name = "toolStripSeparator57";
			this.toolStripSeparator57.Size = new System.Drawing.Size(161, 6);
			// 
			// contextTerminologyUndock
			// 
			this.contextTerminologyUndock.Name = "contextTerminologyUndock";
			this.contextTerminologyUndock.Size = new System.Drawing.Size(164, 22);
			this.contextTerminologyUndock.Text = "Undock";
			this.contextTerminologyUndock.Click += new System.EventHandler(this.contextTerminologyUndock_Click);
			// 
			// tabControlRes
			// 
			this.tabControlRes.ContextMenuStrip = this.contextMenuResources;
			this.tabControlRes.Controls.Add(this.tabGlossary);
			this.tabControlRes.Controls.Add(this.tabDefinition);
			this.tabControlRes.Controls.Add(this.tabMisc);
			this.tabControlRes.Controls.Add(this.tabConcordance);
			this.tabControlRes.Controls.Add(this.tabGoogle);
			this.tabControlRes.Controls.Add(this.tabOnline);
			this.tabControlRes.Controls.Add(this.tabURL1);
			this.tabControlRes.Controls.Add(this.tabURL2);
			this.tabControlRes.Controls.Add(this.tabURL3);
			this.tabControlRes.Controls.Add(this.tabURL4);
			this.tabControlRes.Controls.Add(this.tabGoogleTranslate);
			this.tabControlRes.Controls.Add(this.tabChat);
			this.tabControlRes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlRes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tabControlRes.HotTrack = true;
			this.tabControlRes.Location = new System.Drawing.Point(0, 0);
			this.tabControlRes.Multiline = true;
			this.tabControlRes.Name = "tabControlRes";
			this.tabControlRes.SelectedIndex = 0;
			this.tabControlRes.Size = new System.Drawing.Size(514, 253);
			this.tabControlRes.TabIndex = 57;
			this.tabControlRes.Click += new System.EventHandler(this.tabControlRes_Click);
			this.tabControlRes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tabControlRes_KeyDown);
			this.contextMenuResources.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.showToolStripMenuItem,
            this.toolStripSeparator3,
            this.contextResourcesCopy,
            this.contextResourcesInsertSelected,
            this.toolStripSeparator47,
            this.contextResourcesAddTerm,
            this.contextResourcesAddAutoText,
            this.toolStripSeparator48,
            this.dock4});
			this.contextMenuResources.Name = "contextMenuResources";
			this.contextMenuResources.Size = new System.Drawing.Size(206, 154);
			this.contextMenuResources.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuResources_Opening);
			// 
			// showToolStripMenuItem
			// 
			this.showToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.googleToolStripMenuItem,
            this.onlineToolStripMenuItem,
            this.myURL1ToolStripMenuItem,
            this.myURL2ToolStripMenuItem,
            this.myURL3ToolStripMenuItem,
            this.myURL4ToolStripMenuItem,
            this.googleTranslateToolStripMenuItem});
			this.showToolStripMenuItem.Name = "showToolStripMenuItem";
			this.showToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
			this.showToolStripMenuItem.Text = "Show";
			// 
			// googleToolStripMenuItem
			// 
			this.googleToolStripMenuItem.Checked = true;
			this.googleToolStripMenuItem.CheckOnClick = true;
			this.googleToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.googleToolStripMenuItem.Name = "googleToolStripMenuItem";
			this.googleToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
			this.googleToolStripMenuItem.Text = "Google";
			this.googleToolStripMenuItem.Click += new System.EventHandler(this.ShowHideBrowserToolStripMenuItem_Click);
			// 
			// onlineToolStripMenuItem
			// 
			this.onlineToolStripMenuItem.Checked = true;
			this.onlineToolStripMenuItem.CheckOnClick = true;
			this.onlineToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.onlineToolStripMenuItem.Name = "onlineToolStripMenuItem";
			this.onlineToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
			this.onlineToolStripMenuItem.Text = "Online";
			this.onlineToolStripMenuItem.Click += new System.EventHandler(this.ShowHideBrowserToolStripMenuItem_Click);
			// 
			// myURL1ToolStripMenuItem
			// 
			this.myURL1ToolStripMenuItem.Checked = true;
			this.myURL1ToolStripMenuItem.CheckOnClick = true;
			this.myURL1ToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.myURL1ToolStripMenuItem.Name = "myURL1ToolStripMenuItem";
			this.myURL1ToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
			this.myURL1ToolStripMenuItem.Text = "My URL1";
			this.myURL1ToolStripMenuItem.Click += new System.EventHandler(this.ShowHideBrowserToolStripMenuItem_Click);
			// 
			// myURL2ToolStripMenuItem
			// 
			this.myURL2ToolStripMenuItem.Checked = true;
			this.myURL2ToolStripMenuItem.CheckOnClick = true;
			this.myURL2ToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.myURL2ToolStripMenuItem.Name = "myURL2ToolStripMenuItem";
			this.myURL2ToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
			this.myURL2ToolStripMenuItem.Text = "My URL2";
			this.myURL2ToolStripMenuItem.Click += new System.EventHandler(this.ShowHideBrowserToolStripMenuItem_Click);
			// 
			// myURL3ToolStripMenuItem
			// 
			this.myURL3ToolStripMenuItem.Checked = true;
			this.myURL3ToolStripMenuItem.CheckOnClick = true;
			this.myURL3ToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.myURL3ToolStripMenuItem.Name = "myURL3ToolStripMenuItem";
			this.myURL3ToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
			this.myURL3ToolStripMenuItem.Text = "My URL3";
			this.myURL3ToolStripMenuItem.Click += new System.EventHandler(this.ShowHideBrowserToolStripMenuItem_Click);
			// 
			// myURL4ToolStripMenuItem
			// 
			this.myURL4ToolStripMenuItem.Checked = true;
			this.myURL4ToolStripMenuItem.CheckOnClick = true;
			this.myURL4ToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.myURL4ToolStripMenuItem.Name = "myURL4ToolStripMenuItem";
			this.myURL4ToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
			this.myURL4ToolStripMenuItem.Text = "My URL4";
			this.myURL4ToolStripMenuItem.Click += new System.EventHandler(this.ShowHideBrowserToolStripMenuItem_Click);
			// 
			// googleTranslateToolStripMenuItem
			// 
			this.googleTranslateToolStripMenuItem.Checked = true;
			this.googleTranslateToolStripMenuItem.CheckOnClick = true;
			this.googleTranslateToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.googleTranslateToolStripMenuItem.Name = "googleTranslateToolStripMenuItem";
			this.googleTranslateToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
			this.googleTranslateToolStripMenuItem.Text = "Google Translate";
			this.googleTranslateToolStripMenuItem.Click += new System.EventHandler(this.ShowHideBrowserToolStripMenuItem_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(202, 6);
			// 
			// contextResourcesCopy
			// 
			this.contextResourcesCopy.Name = "contextResourcesCopy";
			this.contextResourcesCopy.Size = new System.Drawing.Size(205, 22);
			this.contextResourcesCopy.Text = "Copy (Ctrl + C)";
			this.contextResourcesCopy.Click += new System.EventHandler(this.contextResourcesCopy_Click);
			// 
			// contextResourcesInsertSelected
			// 
			this.contextResourcesInsertSelected.Name = "contextResourcesInsertSelected";
			this.contextResourcesInsertSelected.Size = new System.Drawing.Size(205, 22);
			this.contextResourcesInsertSelected.Text = "Insert into Target Text";
			this.contextResourcesInsertSelected.Click += new System.EventHandler(this.contextResourcesInsertSelected_Click);
			// 
			// toolStripSeparator47
			// 
			this.toolStripSeparator47.Name = "toolStripSeparator47";
			this.toolStripSeparator47.Size = new System.Drawing.Size(202, 6);
			// 
			// contextResourcesAddTerm
			// 
			this.contextResourcesAddTerm.Name = "contextResourcesAddTerm";
			this.contextResourcesAddTerm.Size = new System.Drawing.Size(205, 22);
			this.contextResourcesAddTerm.Text = "Add Term(s) to Database";
			this.contextResourcesAddTerm.Click += new System.EventHandler(this.contextResourcesAddTerm_Click);
			// 
			// contextResourcesAddAutoText
			// 
			this.contextResourcesAddAutoText.Name = "contextResourcesAddAutoText";
			this.contextResourcesAddAutoText.Size = new System.Drawing.Size(205, 22);
			this.contextResourcesAddAutoText.Text = "Add to AutoText";
			this.contextResourcesAddAutoText.Click += new System.EventHandler(this.contextResourcesAddAutoText_Click);
			// 
			// toolStripSeparator48
			// 
			this.toolStripSeparator48.Name = "toolStripSeparator48";
			this.toolStripSeparator48.Size = new System.Drawing.Size(202, 6);
			// 
			// dock4
			// 
			this.dock4.Name = "dock4";
			this.dock4.Size = new System.Drawing.Size(205, 22);
			this.dock4.Text = "Undock";
			this.dock4.Click += new System.EventHandler(this.dockResource_Click);
			// 
			// tabGlossary
			// 
			this.tabGlossary.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.tabGlossary.Controls.Add(this.panelDGVFirst2);
			this.tabGlossary.Controls.Add(this.lblMTProvider);
			this.tabGlossary.Controls.Add(this.txtMTTerm1);
			this.tabGlossary.Controls.Add(this.btnRtoT1);
			this.tabGlossary.Controls.Add(this.lblPinyin);
			this.tabGlossary.Controls.Add(this.txtPinyin);
			this.tabGlossary.Controls.Add(this.btnFind1);
			this.tabGlossary.Controls.Add(this.lblFirst1);
			this.tabGlossary.Controls.Add(this.txtFirst1);
			this.tabGlossary.Location = new System.Drawing.Point(4, 40);
			this.tabGlossary.Name = "tabGlossary";
			this.tabGlossary.Padding = new System.Windows.Forms.Padding(3);
			this.tabGlossary.Size = new System.Drawing.Size(506, 209);
			this.tabGlossary.TabIndex = 0;
			this.tabGlossary.Text = "Extended Glossary";
			this.tabGlossary.UseVisualStyleBackColor = true;
			// 
			// panelDGVFirst2
			// 
			this.panelDGVFirst2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelDGVFirst2.Controls.Add(this.dgvFirst2);
			this.panelDGVFirst2.Location = new System.Drawing.Point(0, 49);
			this.panelDGVFirst2.Name = "panelDGVFirst2";
			this.panelDGVFirst2.Size = new System.Drawing.Size(503, 157);
			this.panelDGVFirst2.TabIndex = 76;
			// 
			// dgvFirst2
			// 
			this.dgvFirst2.AllowUserToAddRows = false;
			this.dgvFirst2.AllowUserToDeleteRows = false;
			this.dgvFirst2.AllowUserToOrderColumns = true;
			this.dgvFirst2.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvFirst2.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
			this.dgvFirst2.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
			this.dgvFirst2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvFirst2.ContextMenuStrip = this.contextMenuResources;
			this.dgvFirst2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvFirst2.Location = new System.Drawing.Point(0, 0);
			this.dgvFirst2.Name = "dgvFirst2";
			this.dgvFirst2.RowHeadersVisible = false;
			this.dgvFirst2.Size = new System.Drawing.Size(503, 157);
			this.dgvFirst2.TabIndex = 76;
			this.dgvFirst2.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvFirst2_EditingControlShowing);
			// 
			// lblMTProvider
			// 
			this.lblMTProvider.AutoSize = true;
			this.lblMTProvider.Location = new System.Drawing.Point(227, 3);
			this.lblMTProvider.Name = "lblMTProvider";
			this.lblMTProvider.Size = new System.Drawing.Size(103, 13);
			this.lblMTProvider.TabIndex = 75;
			this.lblMTProvider.Text = "Machine Translation";
			// 
			// txtMTTerm1
			// 
			this.txtMTTerm1.Location = new System.Drawing.Point(230, 18);
			this.txtMTTerm1.Name = "txtMTTerm1";
			this.txtMTTerm1.Size = new System.Drawing.Size(182, 20);
			this.txtMTTerm1.TabIndex = 74;
			this.txtMTTerm1.DoubleClick += new System.EventHandler(this.txtMTTerm1_DoubleClick);
			this.txtMTTerm1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.txtMTTerm1_MouseUp);
			// 
			// lblPinyin
			// 
			this.lblPinyin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblPinyin.AutoSize = true;
			this.lblPinyin.Location = new System.Drawing.Point(-3, 167);
			this.lblPinyin.Name = "lblPinyin";
			this.lblPinyin.Size = new System.Drawing.Size(35, 13);
			this.lblPinyin.TabIndex = 9;
			this.lblPinyin.Text = "Pinyin";
			this.lblPinyin.Visible = false;
			// 
			// txtPinyin
			// 
			this.txtPinyin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
							| System.Windows.Forms.AnchorStyles.Right)));
			this.txtPinyin.Location = new System.Drawing.Point(-2, 183);
			this.txtPinyin.Name = "txtPinyin";
			this.txtPinyin.Size = new System.Drawing.Size(505, 23);
			this.txtPinyin.TabIndex = 8;
			this.txtPinyin.Text = "";
			this.txtPinyin.Visible = false;
			// 
			// btnFind1
			// 
			this.btnFind1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnFind1.Location = new System.Drawing.Point(171, 16);
			this.btnFind1.Name = "btnFind1";
			this.btnFind1.Size = new System.Drawing.Size(42, 23);
			this.btnFind1.TabIndex = 5;
			this.btnFind1.Text = "Find";
			this.btnFind1.UseVisualStyleBackColor = true;
			this.btnFind1.Click += new System.EventHandler(this.btnFind1_Click);
			// 
			// lblFirst1
			// 
			this.lblFirst1.AutoSize = true;
			this.lblFirst1.Location = new System.Drawing.Point(-3, 3);
			this.lblFirst1.Name = "lblFirst1";
			this.lblFirst1.Size = new System.Drawing.Size(31, 13);
			this.lblFirst1.TabIndex = 2;
			this.lblFirst1.Text = "Term";
			// 
			// txtFirst1
			// 
			this.txtFirst1.Location = new System.Drawing.Point(0, 18);
			this.txtFirst1.Name = "txtFirst1";
			this.txtFirst1.Size = new System.Drawing.Size(165, 20);
			this.txtFirst1.TabIndex = 1;
			this.txtFirst1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFirst1_KeyPress);
			this.txtFirst1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.txtFirst1_MouseUp);
			// 
			// tabDefinition
			// 
			this.tabDefinition.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.tabDefinition.Controls.Add(this.panelDGVSecond2);
			this.tabDefinition.Controls.Add(this.btnRtoT2);
			this.tabDefinition.Controls.Add(this.btnFind2);
			this.tabDefinition.Controls.Add(this.txtSecond1);
			this.tabDefinition.Controls.Add(this.lblSecond1);
			this.tabDefinition.Location = new System.Drawing.Point(4, 40);
			this.tabDefinition.Name = "tabDefinition";
			this.tabDefinition.Padding = new System.Windows.Forms.Padding(3);
			this.tabDefinition.Size = new System.Drawing.Size(506, 209);
			this.tabDefinition.TabIndex = 1;
			this.tabDefinition.Text = "Term Definition";
			this.tabDefinition.UseVisualStyleBackColor = true;
			// 
			// panelDGVSecond2
			// 
			this.panelDGVSecond2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelDGVSecond2.Controls.Add(this.dgvSecond2);
			this.panelDGVSecond2.Location = new System.Drawing.Point(0, 46);
			this.panelDGVSecond2.Name = "panelDGVSecond2";
			this.panelDGVSecond2.Size = new System.Drawing.Size(503, 160);
			this.panelDGVSecond2.TabIndex = 78;
			// 
			// dgvSecond2
			// 
			this.dgvSecond2.AllowUserToAddRows = false;
			this.dgvSecond2.AllowUserToDeleteRows = false;
			this.dgvSecond2.AllowUserToOrderColumns = true;
			this.dgvSecond2.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvSecond2.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
			this.dgvSecond2.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
			this.dgvSecond2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvSecond2.ContextMenuStrip = this.contextMenuResources;
			this.dgvSecond2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvSecond2.Location = new System.Drawing.Point(0, 0);
			this.dgvSecond2.Name = "dgvSecond2";
			this.dgvSecond2.RowHeadersVisible = false;
			this.dgvSecond2.Size = new System.Drawing.Size(503, 160);
			this.dgvSecond2.TabIndex = 77;
			this.dgvSecond2.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvFirst2_EditingControlShowing);
			// 
			// btnFind2
			// 
			this.btnFind2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnFind2.Location = new System.Drawing.Point(180, 17);
			this.btnFind2.Name = "btnFind2";
			this.btnFind2.Size = new System.Drawing.Size(42, 23);
			this.btnFind2.TabIndex = 5;
			this.btnFind2.Text = "Find";
			this.btnFind2.UseVisualStyleBackColor = true;
			this.btnFind2.Click += new System.EventHandler(this.btnFind2_Click);
			// 
			// txtSecond1
			// 
			this.txtSecond1.Location = new System.Drawing.Point(0, 18);
			this.txtSecond1.Name = "txtSecond1";
			this.txtSecond1.Size = new System.Drawing.Size(174, 20);
			this.txtSecond1.TabIndex = 2;
			this.txtSecond1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSecond1_KeyPress);
			this.txtSecond1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.txtSecond1_MouseUp);
			// 
			// lblSecond1
			// 
			this.lblSecond1.AutoSize = true;
			this.lblSecond1.Location = new System.Drawing.Point(-3, 3);
			this.lblSecond1.Name = "lblSecond1";
			this.lblSecond1.Size = new System.Drawing.Size(31, 13);
			this.lblSecond1.TabIndex = 1;
			this.lblSecond1.Text = "Term";
			// 
			// tabMisc
			// 
			this.tabMisc.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.tabMisc.Controls.Add(this.panelDGVThird2);
			this.tabMisc.Controls.Add(this.btnRtoT3);
			this.tabMisc.Controls.Add(this.btnFind3);
			this.tabMisc.Controls.Add(this.txtThird1);
			this.tabMisc.Controls.Add(this.lblThird1);
			this.tabMisc.Location = new System.Drawing.Point(4, 40);
			this.tabMisc.Name = "tabMisc";
			this.tabMisc.Size = new System.Drawing.Size(506, 209);
			this.tabMisc.TabIndex = 2;
			this.tabMisc.Text = "Thesaurus";
			this.tabMisc.UseVisualStyleBackColor = true;
			// 
			// panelDGVThird2
			// 
			this.panelDGVThird2.Controls.Add(this.dgvThird2);
			this.panelDGVThird2.Location = new System.Drawing.Point(0, 49);
			this.panelDGVThird2.Name = "panelDGVThird2";
			this.panelDGVThird2.Size = new System.Drawing.Size(503, 157);
			this.panelDGVThird2.TabIndex = 78;
			// 
			// dgvThird2
			// 
			this.dgvThird2.AllowUserToAddRows = false;
			this.dgvThird2.AllowUserToDeleteRows = false;
			this.dgvThird2.AllowUserToOrderColumns = true;
			this.dgvThird2.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvThird2.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
			this.dgvThird2.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
			this.dgvThird2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvThird2.ContextMenuStrip = this.contextMenuResources;
			this.dgvThird2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvThird2.Location = new System.Drawing.Point(0, 0);
			this.dgvThird2.Name = "dgvThird2";
			this.dgvThird2.RowHeadersVisible = false;
			this.dgvThird2.Size = new System.Drawing.Size(503, 157);
			this.dgvThird2.TabIndex = 77;
			this.dgvThird2.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvFirst2_EditingControlShowing);
			// 
			// btnFind3
			// 
			this.btnFind3.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnFind3.Location = new System.Drawing.Point(180, 17);
			this.btnFind3.Name = "btnFind3";
			this.btnFind3.Size = new System.Drawing.Size(42, 23);
			this.btnFind3.TabIndex = 5;
			this.btnFind3.Text = "Find";
			this.btnFind3.UseVisualStyleBackColor = true;
			this.btnFind3.Click += new System.EventHandler(this.btnFind3_Click);
			// 
			// txtThird1
			// 
			this.txtThird1.Location = new System.Drawing.Point(0, 18);
			this.txtThird1.Name = "txtThird1";
			this.txtThird1.Size = new System.Drawing.Size(174, 20);
			this.txtThird1.TabIndex = 2;
			this.txtThird1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtThird1_KeyPress);
			this.txtThird1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.txtThird1_MouseUp);
			// 
			// lblThird1
			// 
			this.lblThird1.AutoSize = true;
			this.lblThird1.Location = new System.Drawing.Point(-3, 3);
			this.lblThird1.Name = "lblThird1";
			this.lblThird1.Size = new System.Drawing.Size(31, 13);
			this.lblThird1.TabIndex = 1;
			this.lblThird1.Text = "Term";
			// 
			// tabConcordance
			// 
			this.tabConcordance.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.tabConcordance.Controls.Add(this.panelrtbTMBox);
			this.tabConcordance.Controls.Add(this.chkConTarget);
			this.tabConcordance.Controls.Add(this.label3);
			this.tabConcordance.Controls.Add(this.txtMTTerm2);
			this.tabConcordance.Controls.Add(this.btnRtoTTM);
			this.tabConcordance.Controls.Add(this.btnFindTM);
			this.tabConcordance.Controls.Add(this.label1);
			this.tabConcordance.Controls.Add(this.label2);
			this.tabConcordance.Controls.Add(this.txtTM);
			this.tabConcordance.Location = new System.Drawing.Point(4, 40);
			this.tabConcordance.Name = "tabConcordance";
			this.tabConcordance.Size = new System.Drawing.Size(506, 209);
			this.tabConcordance.TabIndex = 6;
			this.tabConcordance.Text = "Concordance Search";
			this.tabConcordance.UseVisualStyleBackColor = true;
			// 
			// panelrtbTMBox
			// 
			this.panelrtbTMBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelrtbTMBox.Controls.Add(this.rtbTMBox);
			this.panelrtbTMBox.Location = new System.Drawing.Point(0, 71);
			this.panelrtbTMBox.Name = "panelrtbTMBox";
			this.panelrtbTMBox.Size = new System.Drawing.Size(503, 135);
			this.panelrtbTMBox.TabIndex = 79;
			// 
			// rtbTMBox
			// 
			this.rtbTMBox.BackColor = System.Drawing.Color.White;
			this.rtbTMBox.ContextMenuStrip = this.contextMenuConcordance;
			this.rtbTMBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rtbTMBox.Location = new System.Drawing.Point(0, 0);
			this.rtbTMBox.Name = "rtbTMBox";
			this.rtbTMBox.ReadOnly = true;
			this.rtbTMBox.Size = new System.Drawing.Size(503, 135);
			this.rtbTMBox.TabIndex = 0;
			this.rtbTMBox.Text = "";
			this.rtbTMBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rtbTMBox_KeyDown);
			this.rtbTMBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.rtbTMBox_MouseClick);
			this.contextMenuConcordance.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuConcordanceCopy,
            this.contextMenuConcordanceInsert,
            this.toolStripSeparator36,
            this.contextMenuConcordanceEdit,
            this.contextMenuConcordanceAddTerm,
            this.contextMenuConcordanceAutoText,
            this.toolStripSeparator56,
            this.contextMenuConcordanceUndock});
			this.contextMenuConcordance.Name = "contextMenuResources";
			this.contextMenuConcordance.Size = new System.Drawing.Size(206, 148);
			// 
			// contextMenuConcordanceCopy
			// 
			this.contextMenuConcordanceCopy.Name = "contextMenuConcordanceCopy";
			this.contextMenuConcordanceCopy.Size = new System.Drawing.Size(205, 22);
			this.contextMenuConcordanceCopy.Text = "Copy (Ctrl + C)";
			this.contextMenuConcordanceCopy.Click += new System.EventHandler(this.contextMenuConcordanceCopy_Click);
			// 
			// contextMenuConcordanceInsert
			// 
			this.contextMenuConcordanceInsert.Name = "contextMenuConcordanceInsert";
			this.contextMenuConcordanceInsert.Size = new System.Drawing.Size(205, 22);
			this.contextMenuConcordanceInsert.Text = "Insert into Target Text";
			this.contextMenuConcordanceInsert.Click += new System.EventHandler(this.contextMenuConcordanceInsert_Click);
			// 
			// toolStripSeparator36
			// 
			this.toolStripSeparator36.Name = "toolStripSeparator36";
			this.toolStripSeparator36.Size = new System.Drawing.Size(202, 6);
			// 
			// contextMenuConcordanceEdit
			// 
			this.contextMenuConcordanceEdit.Name = "contextMenuConcordanceEdit";
			this.contextMenuConcordanceEdit.Size = new System.Drawing.Size(205, 22);
			this.contextMenuConcordanceEdit.Text = "Edit...";
			this.contextMenuConcordanceEdit.Click += new System.EventHandler(this.contextMenuConcordanceEdit_Click);
			// 
			// contextMenuConcordanceAddTerm
			// 
			this.contextMenuConcordanceAddTerm.Name = "contextMenuConcordanceAddTerm";
			this.contextMenuConcordanceAddTerm.Size = new System.Drawing.Size(205, 22);
			this.contextMenuConcordanceAddTerm.Text = "Add Term(s) to Database";
			this.contextMenuConcordanceAddTerm.Click += new System.EventHandler(this.contextMenuConcordanceAddTerm_Click);
			// 
			// contextMenuConcordanceAutoText
			// 
			this.contextMenuConcordanceAutoText.Name = "contextMenuConcordanceAutoText";
			this.contextMenuConcordanceAutoText.Size = new System.Drawing.Size(205, 22);
			this.contextMenuConcordanceAutoText.Text = "Add to AutoText";
			this.contextMenuConcordanceAutoText.Click += new System.EventHandler(this.contextMenuConcordanceAutoText_Click);
			// 
			// toolStripSeparator56
			// 
			this.toolStripSeparator56.Name = "toolStripSeparator56";
			this.toolStripSeparator56.Size = new System.Drawing.Size(202, 6);
			// 
			// contextMenuConcordanceUndock
			// 
			this.contextMenuConcordanceUndock.Name = "contextMenuConcordanceUndock";
			this.contextMenuConcordanceUndock.Size = new System.Drawing.Size(205, 22);
			this.contextMenuConcordanceUndock.Text = "Undock";
			this.contextMenuConcordanceUndock.Click += new System.EventHandler(this.contextMenuConcordanceUndock_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(230, 2);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(103, 13);
			this.label3.TabIndex = 77;
			this.label3.Text = "Machine Translation";
			// 
			// txtMTTerm2
			// 
			this.txtMTTerm2.Location = new System.Drawing.Point(233, 18);
			this.txtMTTerm2.Name = "txtMTTerm2";
			this.txtMTTerm2.Size = new System.Drawing.Size(190, 20);
			this.txtMTTerm2.TabIndex = 76;
			this.txtMTTerm2.DoubleClick += new System.EventHandler(this.txtMTTerm2_DoubleClick);
			this.txtMTTerm2.TextChanged += new System.EventHandler(this.txtMTTerm_TextChanged);
			this.txtMTTerm2.Click += new System.EventHandler(this.txtMTTerm2_Click);
			this.txtMTTerm2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.txtMTTerm2_MouseUp);
			// 
			// btnFindTM
			// 
			this.btnFindTM.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnFindTM.Location = new System.Drawing.Point(170, 15);
			this.btnFindTM.Name = "btnFindTM";
			this.btnFindTM.Size = new System.Drawing.Size(42, 23);
			this.btnFindTM.TabIndex = 13;
			this.btnFindTM.Text = "Find";
			this.btnFindTM.UseVisualStyleBackColor = true;
			this.btnFindTM.Click += new System.EventHandler(this.btnFindTM_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(-1, 55);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(51, 13);
			this.label1.TabIndex = 12;
			this.label1.Text = "Matches:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(-2, 3);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(79, 13);
			this.label2.TabIndex = 11;
			this.label2.Text = "Term or Phrase";
			// 
			// txtTM
			// 
			this.txtTM.Location = new System.Drawing.Point(1, 17);
			this.txtTM.Name = "txtTM";
			this.txtTM.Size = new System.Drawing.Size(163, 20);
			this.txtTM.TabIndex = 10;
			this.txtTM.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTM_KeyPress);
			this.txtTM.MouseUp += new System.Windows.Forms.MouseEventHandler(this.txtTM_MouseUp);
			// 
			// tabGoogle
			// 
			this.tabGoogle.Controls.Add(this.toolStripGoogle);
			this.tabGoogle.Location = new System.Drawing.Point(4, 40);
			this.tabGoogle.Name = "tabGoogle";
			this.tabGoogle.Size = new System.Drawing.Size(506, 209);
			this.tabGoogle.TabIndex = 4;
			this.tabGoogle.Text = "Google";
			this.tabGoogle.UseVisualStyleBackColor = true;
			// 
			// toolStripGoogle
			// 
			this.toolStripGoogle.ContentPanel.Controls.Add(this.webBrowserGoogle);
			this.toolStripGoogle.ContentPanel.Size = new System.Drawing.Size(506, 184);
			this.toolStripGoogle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolStripGoogle.LeftToolStripPanelVisible = false;
			this.toolStripGoogle.Location = new System.Drawing.Point(0, 0);
			this.toolStripGoogle.Name = "toolStripGoogle";
			this.toolStripGoogle.RightToolStripPanelVisible = false;
			this.toolStripGoogle.Size = new System.Drawing.Size(506, 209);
			this.toolStripGoogle.TabIndex = 8;
			this.toolStripGoogle.Text = "toolStripContainer1";
			// 
			// toolStripGoogle.TopToolStripPanel
			// 
			this.toolStripGoogle.TopToolStripPanel.Controls.Add(this.toolStripToolbarGoogle);
			// 
			// webBrowserGoogle
			// 
			this.webBrowserGoogle.AllowWebBrowserDrop = false;
			this.webBrowserGoogle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webBrowserGoogle.Location = new System.Drawing.Point(0, 0);
			this.webBrowserGoogle.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowserGoogle.Name = "webBrowserGoogle";
			this.webBrowserGoogle.Size = new System.Drawing.Size(506, 184);
			this.webBrowserGoogle.TabIndex = 0;
			this.webBrowserGoogle.Url = new System.Uri("", System.UriKind.Relative);
			this.webBrowserGoogle.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.webBrowser_PreviewKeyDown);
			// 
			// toolStripToolbarGoogle
			// 
			this.toolStripToolbarGoogle.Dock = System.Windows.Forms.DockStyle.None;
			this.toolStripToolbarGoogle.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnGoogleBack,
            this.btnGoogleForward,
            this.toolStripLabel1,
            this.urlGoogle,
            this.btnGoogleGo,
            this.btnGoogleGrow});
			this.toolStripToolbarGoogle.Location = new System.Drawing.Point(0, 0);
			this.toolStripToolbarGoogle.Name = "toolStripToolbarGoogle";
			this.toolStripToolbarGoogle.Size = new System.Drawing.Size(506, 25);
			this.toolStripToolbarGoogle.Stretch = true;
			this.toolStripToolbarGoogle.TabIndex = 0;
			// 
			// btnGoogleBack
			// 
			this.btnGoogleBack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnGoogleBack.Image = ((System.Drawing.Image)(resources.GetObject("btnGoogleBack.Image")));
			this.btnGoogleBack.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnGoogleBack.Name = "btnGoogleBack";
			this.btnGoogleBack.Size = new System.Drawing.Size(23, 22);
			this.btnGoogleBack.Text = "Back";
			this.btnGoogleBack.Click += new System.EventHandler(this.btnGoogleBack_Click);
			// 
			// btnGoogleForward
			// 
			this.btnGoogleForward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnGoogleForward.Image = ((System.Drawing.Image)(resources.GetObject("btnGoogleForward.Image")));
			this.btnGoogleForward.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnGoogleForward.Name = "btnGoogleForward";
			this.btnGoogleForward.Size = new System.Drawing.Size(23, 22);
			this.btnGoogleForward.Text = "Forward";
			this.btnGoogleForward.Click += new System.EventHandler(this.btnGoogleForward_Click);
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size(31, 22);
			this.toolStripLabel1.Text = "URL:";
			// 
			// urlGoogle
			// 
			this.urlGoogle.Name = "urlGoogle";
			this.urlGoogle.Size = new System.Drawing.Size(250, 25);
			this.urlGoogle.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.urlGoogle_KeyPress);
			// 
			// btnGoogleGo
			// 
			this.btnGoogleGo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnGoogleGo.Image = ((System.Drawing.Image)(resources.GetObject("btnGoogleGo.Image")));
			this.btnGoogleGo.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnGoogleGo.Name = "btnGoogleGo";
			this.btnGoogleGo.Size = new System.Drawing.Size(23, 22);
			this.btnGoogleGo.Text = "Go";
			this.btnGoogleGo.Click += new System.EventHandler(this.btnGoogleGo_Click);
			// 
			// btnGoogleGrow
			// 
			this.btnGoogleGrow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnGoogleGrow.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnGoogleGrow.Name = "btnGoogleGrow";
			this.btnGoogleGrow.Size = new System.Drawing.Size(94, 22);
			this.btnGoogleGrow.Text = "Expand Browser";
			this.btnGoogleGrow.Click += new System.EventHandler(this.ExpandBrowsers);
			// 
			// tabOnline
			// 
			this.tabOnline.Controls.Add(this.toolStripContainerOnline);
			this.tabOnline.Location = new System.Drawing.Point(4, 40);
			this.tabOnline.Name = "tabOnline";
			this.tabOnline.Size = new System.Drawing.Size(506, 209);
			this.tabOnline.TabIndex = 3;
			this.tabOnline.Text = "Online";
			this.tabOnline.UseVisualStyleBackColor = true;
			// 
			// toolStripContainerOnline
			// 
			this.toolStripContainerOnline.ContentPanel.Controls.Add(this.webBrowserOnlineDict);
			this.toolStripContainerOnline.ContentPanel.Size = new System.Drawing.Size(506, 184);
			this.toolStripContainerOnline.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolStripContainerOnline.LeftToolStripPanelVisible = false;
			this.toolStripContainerOnline.Location = new System.Drawing.Point(0, 0);
			this.toolStripContainerOnline.Name = "toolStripContainerOnline";
			this.toolStripContainerOnline.RightToolStripPanelVisible = false;
			this.toolStripContainerOnline.Size = new System.Drawing.Size(506, 209);
			this.toolStripContainerOnline.TabIndex = 12;
			this.toolStripContainerOnline.Text = "toolStripContainer1";
			// 
			// toolStripContainerOnline.TopToolStripPanel
			// 
			this.toolStripContainerOnline.TopToolStripPanel.Controls.Add(this.toolStripToolbarOnline);
			// 
			// webBrowserOnlineDict
			// 
			this.webBrowserOnlineDict.AllowWebBrowserDrop = false;
			this.webBrowserOnlineDict.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webBrowserOnlineDict.Location = new System.Drawing.Point(0, 0);
			this.webBrowserOnlineDict.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowserOnlineDict.Name = "webBrowserOnlineDict";
			this.webBrowserOnlineDict.Size = new System.Drawing.Size(506, 184);
			this.webBrowserOnlineDict.TabIndex = 0;
			this.webBrowserOnlineDict.Url = new System.Uri("", System.UriKind.Relative);
			this.webBrowserOnlineDict.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.webBrowser_PreviewKeyDown);
			// 
			// toolStripToolbarOnline
			// 
			this.toolStripToolbarOnline.Dock = System.Windows.Forms.DockStyle.None;
			this.toolStripToolbarOnline.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnOnlineBack,
            this.btnOnlineForward,
            this.toolStripLabel2,
            this.urlOnline,
            this.btnOnlineGo,
            this.btnOnlineGrow});
			this.toolStripToolbarOnline.Location = new System.Drawing.Point(0, 0);
			this.toolStripToolbarOnline.Name = "toolStripToolbarOnline";
			this.toolStripToolbarOnline.Size = new System.Drawing.Size(506, 25);
			this.toolStripToolbarOnline.Stretch = true;
			this.toolStripToolbarOnline.TabIndex = 0;
			// 
			// btnOnlineBack
			// 
			this.btnOnlineBack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnOnlineBack.Image = ((System.Drawing.Image)(resources.GetObject("btnOnlineBack.Image")));
			this.btnOnlineBack.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnOnlineBack.Name = "btnOnlineBack";
			this.btnOnlineBack.Size = new System.Drawing.Size(23, 22);
			this.btnOnlineBack.Text = "Back";
			this.btnOnlineBack.Click += new System.EventHandler(this.btnOnlineBack_Click);
			// 
			// btnOnlineForward
			// 
			this.btnOnlineForward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnOnlineForward.Image = ((System.Drawing.Image)(resources.GetObject("btnOnlineForward.Image")));
			this.btnOnlineForward.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnOnlineForward.Name = "btnOnlineForward";
			this.btnOnlineForward.Size = new System.Drawing.Size(23, 22);
			this.btnOnlineForward.Text = "Forward";
			this.btnOnlineForward.Click += new System.EventHandler(this.btnOnlineForward_Click);
			// 
			// toolStripLabel2
			// 
			this.toolStripLabel2.Name = "toolStripLabel2";
			this.toolStripLabel2.Size = new System.Drawing.Size(31, 22);
			this.toolStripLabel2.Text = "URL:";
			// 
			// urlOnline
			// 
			this.urlOnline.Name = "urlOnline";
			this.urlOnline.Size = new System.Drawing.Size(250, 25);
			this.urlOnline.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.urlOnline_KeyPress);
			// 
			// btnOnlineGo
			// 
			this.btnOnlineGo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnOnlineGo.Image = ((System.Drawing.Image)(resources.GetObject("btnOnlineGo.Image")));
			this.btnOnlineGo.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnOnlineGo.Name = "btnOnlineGo";
			this.btnOnlineGo.Size = new System.Drawing.Size(23, 22);
			this.btnOnlineGo.Text = "Go";
			this.btnOnlineGo.Click += new System.EventHandler(this.btnOnlineGo_Click);
			// 
			// btnOnlineGrow
			// 
			this.btnOnlineGrow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnOnlineGrow.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnOnlineGrow.Name = "btnOnlineGrow";
			this.btnOnlineGrow.Size = new System.Drawing.Size(94, 22);
			this.btnOnlineGrow.Text = "Expand Browser";
			this.btnOnlineGrow.Click += new System.EventHandler(this.ExpandBrowsers);
			// 
			// tabURL1
			// 
			this.tabURL1.Controls.Add(this.toolStripContainerURL1);
			this.tabURL1.Location = new System.Drawing.Point(4, 40);
			this.tabURL1.Name = "tabURL1";
			this.tabURL1.Size = new System.Drawing.Size(506, 209);
			this.tabURL1.TabIndex = 7;
			this.tabURL1.Text = "My URL1";
			this.tabURL1.UseVisualStyleBackColor = true;
			// 
			// toolStripContainerURL1
			// 
			this.toolStripContainerURL1.ContentPanel.Controls.Add(this.MywebBrowserURL1);
			this.toolStripContainerURL1.ContentPanel.Size = new System.Drawing.Size(506, 184);
			this.toolStripContainerURL1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolStripContainerURL1.LeftToolStripPanelVisible = false;
			this.toolStripContainerURL1.Location = new System.Drawing.Point(0, 0);
			this.toolStripContainerURL1.Name = "toolStripContainerURL1";
			this.toolStripContainerURL1.RightToolStripPanelVisible = false;
			this.toolStripContainerURL1.Size = new System.Drawing.Size(506, 209);
			this.toolStripContainerURL1.TabIndex = 2;
			this.toolStripContainerURL1.Text = "toolStripContainer1";
			// 
			// toolStripContainerURL1.TopToolStripPanel
			// 
			this.toolStripContainerURL1.TopToolStripPanel.Controls.Add(this.MyURL1toolStrip1);
			// 
			// MywebBrowserURL1
			// 
			this.MywebBrowserURL1.AllowWebBrowserDrop = false;
			this.MywebBrowserURL1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MywebBrowserURL1.Location = new System.Drawing.Point(0, 0);
			this.MywebBrowserURL1.MinimumSize = new System.Drawing.Size(20, 20);
			this.MywebBrowserURL1.Name = "MywebBrowserURL1";
			this.MywebBrowserURL1.Size = new System.Drawing.Size(506, 184);
			this.MywebBrowserURL1.TabIndex = 0;
			this.MywebBrowserURL1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.webBrowser_PreviewKeyDown);
			// 
			// MyURL1toolStrip1
			// 
			this.MyURL1toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
			this.MyURL1toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnMyURL1Back,
            this.btnMyURL1Forward,
            this.toolStripLabel3,
            this.urlMyURL1,
            this.btnMyURL1Go,
            this.btnMyURL1Grow});
			this.MyURL1toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.MyURL1toolStrip1.Name = "MyURL1toolStrip1";
			this.MyURL1toolStrip1.Size = new System.Drawing.Size(506, 25);
			this.MyURL1toolStrip1.Stretch = true;
			this.MyURL1toolStrip1.TabIndex = 1;
			// 
			// btnMyURL1Back
			// 
			this.btnMyURL1Back.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnMyURL1Back.Image = ((System.Drawing.Image)(resources.GetObject("btnMyURL1Back.Image")));
			this.btnMyURL1Back.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnMyURL1Back.Name = "btnMyURL1Back";
			this.btnMyURL1Back.Size = new System.Drawing.Size(23, 22);
			this.btnMyURL1Back.Text = "Back";
			this.btnMyURL1Back.Click += new System.EventHandler(this.btnMyURL1Back_Click);
			// 
			// btnMyURL1Forward
			// 
			this.btnMyURL1Forward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnMyURL1Forward.Image = ((System.Drawing.Image)(resources.GetObject("btnMyURL1Forward.Image")));
			this.btnMyURL1Forward.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnMyURL1Forward.Name = "btnMyURL1Forward";
			this.btnMyURL1Forward.Size = new System.Drawing.Size(23, 22);
			this.btnMyURL1Forward.Text = "Forward";
			this.btnMyURL1Forward.Click += new System.EventHandler(this.btnMyURL1Forward_Click);
			// 
			// toolStripLabel3
			// 
			this.toolStripLabel3.Name = "toolStripLabel3";
			this.toolStripLabel3.Size = new System.Drawing.Size(31, 22);
			this.toolStripLabel3.Text = "URL:";
			// 
			// urlMyURL1
			// 
			this.urlMyURL1.Name = "urlMyURL1";
			this.urlMyURL1.Size = new System.Drawing.Size(250, 25);
			this.urlMyURL1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.urlMyURL1_KeyPress);
			// 
			// btnMyURL1Go
			// 
			this.btnMyURL1Go.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnMyURL1Go.Image = ((System.Drawing.Image)(resources.GetObject("btnMyURL1Go.Image")));
			this.btnMyURL1Go.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnMyURL1Go.Name = "btnMyURL1Go";
			this.btnMyURL1Go.Size = new System.Drawing.Size(23, 22);
			this.btnMyURL1Go.Text = "Go";
			this.btnMyURL1Go.Click += new System.EventHandler(this.btnMyURL1Go_Click);
			// 
			// btnMyURL1Grow
			// 
			this.btnMyURL1Grow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnMyURL1Grow.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnMyURL1Grow.Name = "btnMyURL1Grow";
			this.btnMyURL1Grow.Size = new System.Drawing.Size(94, 22);
			this.btnMyURL1Grow.Text = "Expand Browser";
			this.btnMyURL1Grow.Click += new System.EventHandler(this.ExpandBrowsers);
			// 
			// tabURL2
			// 
			this.tabURL2.Controls.Add(this.toolStripContainerURL2);
			this.tabURL2.Location = new System.Drawing.Point(4, 40);
			this.tabURL2.Name = "tabURL2";
			this.tabURL2.Size = new System.Drawing.Size(506, 209);
			this.tabURL2.TabIndex = 8;
			this.tabURL2.Text = "My URL2";
			this.tabURL2.UseVisualStyleBackColor = true;
			// 
			// toolStripContainerURL2
			// 
			this.toolStripContainerURL2.ContentPanel.Controls.Add(this.MywebBrowserURL2);
			this.toolStripContainerURL2.ContentPanel.Size = new System.Drawing.Size(506, 184);
			this.toolStripContainerURL2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolStripContainerURL2.LeftToolStripPanelVisible = false;
			this.toolStripContainerURL2.Location = new System.Drawing.Point(0, 0);
			this.toolStripContainerURL2.Name = "toolStripContainerURL2";
			this.toolStripContainerURL2.RightToolStripPanelVisible = false;
			this.toolStripContainerURL2.Size = new System.Drawing.Size(506, 209);
			this.toolStripContainerURL2.TabIndex = 3;
			this.toolStripContainerURL2.Text = "toolStripContainer1";
			// 
			// toolStripContainerURL2.TopToolStripPanel
			// 
			this.toolStripContainerURL2.TopToolStripPanel.Controls.Add(this.MyURL2toolStrip2);
			// 
			// MywebBrowserURL2
			// 
			this.MywebBrowserURL2.AllowWebBrowserDrop = false;
			this.MywebBrowserURL2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MywebBrowserURL2.Location = new System.Drawing.Point(0, 0);
			this.MywebBrowserURL2.MinimumSize = new System.Drawing.Size(20, 20);
			this.MywebBrowserURL2.Name = "MywebBrowserURL2";
			this.MywebBrowserURL2.Size = new System.Drawing.Size(506, 184);
			this.MywebBrowserURL2.TabIndex = 0;
			this.MywebBrowserURL2.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.webBrowser_PreviewKeyDown);
			// 
			// MyURL2toolStrip2
			// 
			this.MyURL2toolStrip2.Dock = System.Windows.Forms.DockStyle.None;
			this.MyURL2toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnMyURL2Back,
            this.btnMyURL2Forward,
            this.toolStripLabel4,
            this.urlMyURL2,
            this.btnMyURL2Go,
            this.btnMyURL2Grow});
			this.MyURL2toolStrip2.Location = new System.Drawing.Point(0, 0);
			this.MyURL2toolStrip2.Name = "MyURL2toolStrip2";
			this.MyURL2toolStrip2.Size = new System.Drawing.Size(506, 25);
			this.MyURL2toolStrip2.Stretch = true;
		}
    }
}
