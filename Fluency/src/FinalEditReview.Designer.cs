namespace Fluency
{
    partial class FinalEditReview
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FinalEditReview));
            this.splitContainerWorkArea = new System.Windows.Forms.SplitContainer();
            this.wrtbSource = new Fluency.WSTRichTextBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.fontToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textColorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textBackgroundColorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.leftJustifyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.centerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rightJustifyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wrtbTarget = new Fluency.WSTRichTextBox();
            this.statusStripPrevious = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripContainerWorkArea = new System.Windows.Forms.ToolStripContainer();
            this.toolStripEdit = new System.Windows.Forms.ToolStrip();
            this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.printToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.cutToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.copyToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.pasteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.btnAddHyperlink = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnTOC = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSpellCheck = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.ddlZoomSource = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.ddlZoomTarget = new System.Windows.Forms.ToolStripComboBox();
            this.splitContainerWorkArea.Panel1.SuspendLayout();
            this.splitContainerWorkArea.Panel2.SuspendLayout();
            this.splitContainerWorkArea.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.statusStripPrevious.SuspendLayout();
            this.toolStripContainerWorkArea.ContentPanel.SuspendLayout();
            this.toolStripContainerWorkArea.TopToolStripPanel.SuspendLayout();
            this.toolStripContainerWorkArea.SuspendLayout();
            this.toolStripEdit.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerWorkArea
            // 
            this.splitContainerWorkArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerWorkArea.Location = new System.Drawing.Point(0, 0);
            this.splitContainerWorkArea.Name = "splitContainerWorkArea";
            // 
            // splitContainerWorkArea.Panel1
            // 
            this.splitContainerWorkArea.Panel1.Controls.Add(this.wrtbSource);
            this.splitContainerWorkArea.Panel1.Controls.Add(this.statusStrip1);
            // 
            // splitContainerWorkArea.Panel2
            // 
            this.splitContainerWorkArea.Panel2.Controls.Add(this.wrtbTarget);
            this.splitContainerWorkArea.Panel2.Controls.Add(this.statusStripPrevious);
            this.splitContainerWorkArea.Size = new System.Drawing.Size(983, 656);
            this.splitContainerWorkArea.SplitterDistance = 496;
            this.splitContainerWorkArea.TabIndex = 21;
            // 
            // wrtbSource
            // 
            this.wrtbSource.BorderMargin = true;
            this.wrtbSource.Command = ((short)(0));
            this.wrtbSource.ContextMenuStrip = this.contextMenuStrip1;
            this.wrtbSource.Data = "";
            this.wrtbSource.DictPath = "";
            this.wrtbSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wrtbSource.DoClassCleanup = false;
            this.wrtbSource.FittedView = false;
            this.wrtbSource.HorzScrollBar = false;
            this.wrtbSource.HtmlAddOnKey = "";
            this.wrtbSource.InServer = false;
            this.wrtbSource.InWebPage = false;
            this.wrtbSource.Location = new System.Drawing.Point(0, 22);
            this.wrtbSource.Name = "wrtbSource";
            this.wrtbSource.PageMode = true;
            this.wrtbSource.PrintViewMode = true;
            this.wrtbSource.ReadOnly = false;
            this.wrtbSource.ReadOnlyMode = false;
            this.wrtbSource.Rtf = "";
            this.wrtbSource.RTFOutput = true;
            this.wrtbSource.SelectedRtf = "";
            this.wrtbSource.SelectedText = "";
            this.wrtbSource.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            this.wrtbSource.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            this.wrtbSource.SelectionLength = 0;
            this.wrtbSource.SelectionStart = 0;
            this.wrtbSource.ShowRuler = false;
            this.wrtbSource.ShowStatusBar = false;
            this.wrtbSource.ShowToolBar = false;
            this.wrtbSource.ShowVertRuler = false;
            this.wrtbSource.Size = new System.Drawing.Size(496, 634);
            this.wrtbSource.SpellTimeDllFolder = "";
            this.wrtbSource.SpellTimeKey = "";
            this.wrtbSource.TabIndex = 0;
            this.wrtbSource.TernKey = "YOUR-TERN-LICENSE-KEY";
            this.wrtbSource.UseWindow = true;
            this.wrtbSource.VertScrollBar = true;
            this.wrtbSource.WordWrap = true;
            this.wrtbSource.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.wrtbSource_MouseWheel);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(103, 26);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(102, 22);
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.AllowMerge = false;
            this.statusStrip1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.Top;
            this.statusStrip1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 0);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(496, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 92;
            this.statusStrip1.Text = "statusStrip4";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.toolStripStatusLabel1.BorderStyle = System.Windows.Forms.Border3DStyle.Bump;
            this.toolStripStatusLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(91, 17);
            this.toolStripStatusLabel1.Text = "Source Document";
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem1,
            this.pasteToolStripMenuItem,
            this.toolStripSeparator1,
            this.fontToolStripMenuItem,
            this.textColorToolStripMenuItem,
            this.textBackgroundColorToolStripMenuItem,
            this.toolStripSeparator4,
            this.leftJustifyToolStripMenuItem,
            this.centerToolStripMenuItem,
            this.rightJustifyToolStripMenuItem});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(196, 214);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.cutToolStripMenuItem.Text = "Cut";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem1
            // 
            this.copyToolStripMenuItem1.Name = "copyToolStripMenuItem1";
            this.copyToolStripMenuItem1.Size = new System.Drawing.Size(195, 22);
            this.copyToolStripMenuItem1.Text = "Copy";
            this.copyToolStripMenuItem1.Click += new System.EventHandler(this.copyToolStripMenuItem1_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.pasteToolStripMenuItem.Text = "Paste";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(192, 6);
            // 
            // fontToolStripMenuItem
            // 
            this.fontToolStripMenuItem.Name = "fontToolStripMenuItem";
            this.fontToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.fontToolStripMenuItem.Text = "Font";
            this.fontToolStripMenuItem.Click += new System.EventHandler(this.fontToolStripMenuItem_Click);
            // 
            // textColorToolStripMenuItem
            // 
            this.textColorToolStripMenuItem.Name = "textColorToolStripMenuItem";
            this.textColorToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.textColorToolStripMenuItem.Text = "Text Color";
            this.textColorToolStripMenuItem.Click += new System.EventHandler(this.textColorToolStripMenuItem_Click);
            // 
            // textBackgroundColorToolStripMenuItem
            // 
            this.textBackgroundColorToolStripMenuItem.Name = "textBackgroundColorToolStripMenuItem";
            this.textBackgroundColorToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.textBackgroundColorToolStripMenuItem.Text = "Text Background Color";
            this.textBackgroundColorToolStripMenuItem.Click += new System.EventHandler(this.textBackgroundColorToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(192, 6);
            // 
            // leftJustifyToolStripMenuItem
            // 
            this.leftJustifyToolStripMenuItem.Name = "leftJustifyToolStripMenuItem";
            this.leftJustifyToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.leftJustifyToolStripMenuItem.Text = "Left Justify";
            this.leftJustifyToolStripMenuItem.Click += new System.EventHandler(this.leftJustifyToolStripMenuItem_Click);
            // 
            // centerToolStripMenuItem
            // 
            this.centerToolStripMenuItem.Name = "centerToolStripMenuItem";
            this.centerToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.centerToolStripMenuItem.Text = "Center";
            this.centerToolStripMenuItem.Click += new System.EventHandler(this.centerToolStripMenuItem_Click);
            // 
            // rightJustifyToolStripMenuItem
            // 
            this.rightJustifyToolStripMenuItem.Name = "rightJustifyToolStripMenuItem";
            this.rightJustifyToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.rightJustifyToolStripMenuItem.Text = "Right Justify";
            this.rightJustifyToolStripMenuItem.Click += new System.EventHandler(this.rightJustifyToolStripMenuItem_Click);
            // 
            // wrtbTarget
            // 
            this.wrtbTarget.BorderMargin = true;
            this.wrtbTarget.Command = ((short)(0));
            this.wrtbTarget.ContextMenuStrip = this.contextMenuStrip2;
            this.wrtbTarget.Data = "";
            this.wrtbTarget.DictPath = "";
            this.wrtbTarget.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wrtbTarget.DoClassCleanup = false;
            this.wrtbTarget.FittedView = false;
            this.wrtbTarget.HorzScrollBar = false;
            this.wrtbTarget.HtmlAddOnKey = "";
            this.wrtbTarget.InServer = false;
            this.wrtbTarget.InWebPage = false;
            this.wrtbTarget.Location = new System.Drawing.Point(0, 22);
            this.wrtbTarget.Name = "wrtbTarget";
            this.wrtbTarget.PageMode = true;
            this.wrtbTarget.PrintViewMode = true;
            this.wrtbTarget.ReadOnly = false;
            this.wrtbTarget.ReadOnlyMode = false;
            this.wrtbTarget.Rtf = "";
            this.wrtbTarget.RTFOutput = true;
            this.wrtbTarget.SelectedRtf = "";
            this.wrtbTarget.SelectedText = "";
            this.wrtbTarget.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            this.wrtbTarget.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            this.wrtbTarget.SelectionLength = 0;
            this.wrtbTarget.SelectionStart = 0;
            this.wrtbTarget.ShowRuler = true;
            this.wrtbTarget.ShowStatusBar = true;
            this.wrtbTarget.ShowToolBar = true;
            this.wrtbTarget.ShowVertRuler = true;
            this.wrtbTarget.Size = new System.Drawing.Size(483, 634);
            this.wrtbTarget.SpellTimeDllFolder = "";
            this.wrtbTarget.SpellTimeKey = "";
            this.wrtbTarget.TabIndex = 93;
            this.wrtbTarget.TernKey = "YOUR-TERN-LICENSE-KEY";
            this.wrtbTarget.UseWindow = true;
            this.wrtbTarget.VertScrollBar = true;
            this.wrtbTarget.WordWrap = true;
            this.wrtbTarget.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.wrtbTarget_MouseWheel);
            this.wrtbTarget.Preprocess += new SubSystems.TE.Tern.EventPreprocess(this.wrtbTarget_PreProccess);
            // 
            // statusStripPrevious
            // 
            this.statusStripPrevious.AllowMerge = false;
            this.statusStripPrevious.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.statusStripPrevious.Dock = System.Windows.Forms.DockStyle.Top;
            this.statusStripPrevious.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusStripPrevious.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel3});
            this.statusStripPrevious.Location = new System.Drawing.Point(0, 0);
            this.statusStripPrevious.Name = "statusStripPrevious";
            this.statusStripPrevious.Size = new System.Drawing.Size(483, 22);
            this.statusStripPrevious.SizingGrip = false;
            this.statusStripPrevious.TabIndex = 92;
            this.statusStripPrevious.Text = "statusStrip4";
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.toolStripStatusLabel3.BorderStyle = System.Windows.Forms.Border3DStyle.Bump;
            this.toolStripStatusLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(90, 17);
            this.toolStripStatusLabel3.Text = "Target Document";
            // 
            // toolStripContainerWorkArea
            // 
            this.toolStripContainerWorkArea.ContentPanel.Controls.Add(this.splitContainerWorkArea);
            this.toolStripContainerWorkArea.ContentPanel.Size = new System.Drawing.Size(983, 656);
            this.toolStripContainerWorkArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainerWorkArea.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainerWorkArea.Name = "toolStripContainerWorkArea";
            this.toolStripContainerWorkArea.Size = new System.Drawing.Size(983, 681);
            this.toolStripContainerWorkArea.TabIndex = 18;
            this.toolStripContainerWorkArea.Text = "toolStripContainer1";
            // 
            // toolStripContainerWorkArea.TopToolStripPanel
            // 
            this.toolStripContainerWorkArea.TopToolStripPanel.Controls.Add(this.toolStripEdit);
            // 
            // toolStripEdit
            // 
            this.toolStripEdit.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveToolStripButton,
            this.printToolStripButton,
            this.toolStripSeparator7,
            this.cutToolStripButton,
            this.copyToolStripButton,
            this.pasteToolStripButton,
            this.toolStripSeparator8,
            this.btnAddHyperlink,
            this.toolStripSeparator2,
            this.btnTOC,
            this.toolStripSeparator3,
            this.btnSpellCheck,
            this.toolStripSeparator5,
            this.toolStripLabel1,
            this.ddlZoomSource,
            this.toolStripLabel2,
            this.ddlZoomTarget});
            this.toolStripEdit.Location = new System.Drawing.Point(3, 0);
            this.toolStripEdit.Name = "toolStripEdit";
            this.toolStripEdit.Size = new System.Drawing.Size(622, 25);
            this.toolStripEdit.TabIndex = 0;
            // 
            // saveToolStripButton
            // 
            this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.saveToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripButton.Image")));
            this.saveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveToolStripButton.Name = "saveToolStripButton";
            this.saveToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.saveToolStripButton.Text = "&Save";
            this.saveToolStripButton.Click += new System.EventHandler(this.saveToolStripButton_Click);
            // 
            // printToolStripButton
            // 
            this.printToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.printToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("printToolStripButton.Image")));
            this.printToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.printToolStripButton.Name = "printToolStripButton";
            this.printToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.printToolStripButton.Text = "&Print";
            this.printToolStripButton.Click += new System.EventHandler(this.printToolStripButton_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // cutToolStripButton
            // 
            this.cutToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cutToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("cutToolStripButton.Image")));
            this.cutToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cutToolStripButton.Name = "cutToolStripButton";
            this.cutToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.cutToolStripButton.Text = "C&ut";
            this.cutToolStripButton.Click += new System.EventHandler(this.cutToolStripButton_Click);
            // 
            // copyToolStripButton
            // 
            this.copyToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.copyToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("copyToolStripButton.Image")));
            this.copyToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.copyToolStripButton.Name = "copyToolStripButton";
            this.copyToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.copyToolStripButton.Text = "&Copy";
            this.copyToolStripButton.Click += new System.EventHandler(this.copyToolStripButton_Click);
            // 
            // pasteToolStripButton
            // 
            this.pasteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.pasteToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("pasteToolStripButton.Image")));
            this.pasteToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.pasteToolStripButton.Name = "pasteToolStripButton";
            this.pasteToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.pasteToolStripButton.Text = "&Paste";
            this.pasteToolStripButton.Click += new System.EventHandler(this.pasteToolStripButton_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // btnAddHyperlink
            // 
            this.btnAddHyperlink.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAddHyperlink.Image = ((System.Drawing.Image)(resources.GetObject("btnAddHyperlink.Image")));
            this.btnAddHyperlink.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddHyperlink.Name = "btnAddHyperlink";
            this.btnAddHyperlink.Size = new System.Drawing.Size(23, 22);
            this.btnAddHyperlink.Text = "toolStripButton1";
            this.btnAddHyperlink.ToolTipText = "Add hyperlink";
            this.btnAddHyperlink.Click += new System.EventHandler(this.btnAddHyperlink_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // btnTOC
            // 
            this.btnTOC.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnTOC.Image = ((System.Drawing.Image)(resources.GetObject("btnTOC.Image")));
            this.btnTOC.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnTOC.Name = "btnTOC";
            this.btnTOC.Size = new System.Drawing.Size(105, 22);
            this.btnTOC.Text = "Table of Contents";
            this.btnTOC.Click += new System.EventHandler(this.btnTOC_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // btnSpellCheck
            // 
            this.btnSpellCheck.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSpellCheck.Image = ((System.Drawing.Image)(resources.GetObject("btnSpellCheck.Image")));
            this.btnSpellCheck.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSpellCheck.Name = "btnSpellCheck";
            this.btnSpellCheck.Size = new System.Drawing.Size(23, 22);
            this.btnSpellCheck.Text = "Run Spell Check";
            this.btnSpellCheck.Click += new System.EventHandler(this.btnSpellCheck_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(81, 22);
            this.toolStripLabel1.Text = "Source Zoom:";
            // 
            // ddlZoomSource
            // 
            this.ddlZoomSource.Items.AddRange(new object[] {
            "500%",
            "400%",
            "300%",
            "200%",
            "150%",
            "125%",
            "100%",
            "90%",
            "85%",
            "75%",
            "50%",
            "25%",
            "10%"});
            this.ddlZoomSource.Name = "ddlZoomSource";
            this.ddlZoomSource.Size = new System.Drawing.Size(75, 25);
            this.ddlZoomSource.Text = "100%";
            this.ddlZoomSource.SelectedIndexChanged += new System.EventHandler(this.ddlZoomSource_Click);
            this.ddlZoomSource.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ddlZoomSource_KeyUp);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(79, 22);
            this.toolStripLabel2.Text = "Target Zoom:";
            // 
            // ddlZoomTarget
            // 
            this.ddlZoomTarget.Items.AddRange(new object[] {
            "500%",
            "400%",
            "300%",
            "200%",
            "150%",
            "125%",
            "100%",
            "90%",
            "85%",
            "75%",
            "50%",
            "25%",
            "10%"});
            this.ddlZoomTarget.Name = "ddlZoomTarget";
            this.ddlZoomTarget.Size = new System.Drawing.Size(75, 25);
            this.ddlZoomTarget.Text = "100%";
            this.ddlZoomTarget.SelectedIndexChanged += new System.EventHandler(this.ddlZoomTarget_Click);
            this.ddlZoomTarget.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ddlZoomTarget_KeyUp);
            // 
            // FinalEditReview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(983, 681);
            this.Controls.Add(this.toolStripContainerWorkArea);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FinalEditReview";
            this.Text = "Final Review";
            this.splitContainerWorkArea.Panel1.ResumeLayout(false);
            this.splitContainerWorkArea.Panel1.PerformLayout();
            this.splitContainerWorkArea.Panel2.ResumeLayout(false);
            this.splitContainerWorkArea.Panel2.PerformLayout();
            this.splitContainerWorkArea.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.contextMenuStrip2.ResumeLayout(false);
            this.statusStripPrevious.ResumeLayout(false);
            this.statusStripPrevious.PerformLayout();
            this.toolStripContainerWorkArea.ContentPanel.ResumeLayout(false);
            this.toolStripContainerWorkArea.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainerWorkArea.TopToolStripPanel.PerformLayout();
            this.toolStripContainerWorkArea.ResumeLayout(false);
            this.toolStripContainerWorkArea.PerformLayout();
            this.toolStripEdit.ResumeLayout(false);
            this.toolStripEdit.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.SplitContainer splitContainerWorkArea;
        private WSTRichTextBox wrtbSource;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private WSTRichTextBox wrtbTarget;
        private System.Windows.Forms.StatusStrip statusStripPrevious;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ToolStripContainer toolStripContainerWorkArea;
        private System.Windows.Forms.ToolStrip toolStripEdit;
        private System.Windows.Forms.ToolStripButton btnTOC;
        private System.Windows.Forms.ToolStripButton printToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton cutToolStripButton;
        private System.Windows.Forms.ToolStripButton copyToolStripButton;
        private System.Windows.Forms.ToolStripButton pasteToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton saveToolStripButton;
        private System.Windows.Forms.ToolStripButton btnAddHyperlink;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btnSpellCheck;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem fontToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem textColorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem textBackgroundColorToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem leftJustifyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem centerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rightJustifyToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox ddlZoomSource;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripComboBox ddlZoomTarget;
    }
}
