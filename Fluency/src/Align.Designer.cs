using System;
using System.Windows.Forms;

namespace Fluency 
{
    public partial class Align : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
	
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Align));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.saveProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openAlignProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.saveAsTMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendToDBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cutSegmentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copySegmentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteSegmentssToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.splitSegmentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mergeSegmentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sourceTextFontToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.targetTextFontToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.editSegmentationCharactersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restoreDefaultSegmentationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.findReplaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.findNextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblSourceCount = new System.Windows.Forms.Label();
            this.lblTargetCount = new System.Windows.Forms.Label();
            this.dgvAlign = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiMerge = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMergeB = new System.Windows.Forms.ToolStripMenuItem();
            this.moveUpOneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveDownOneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiReorder = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.addANewSegmentAboveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addANewSegmentBelowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteThisSegmentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.undoContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redoContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alignBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.editingContextMenu = new System.Windows.Forms.ContextMenu();
            this.splitContextMenuItem = new System.Windows.Forms.MenuItem();
            this.sendToDBContextMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.editingContextMenuEditingCut = new System.Windows.Forms.MenuItem();
            this.editingContextMenuCopy = new System.Windows.Forms.MenuItem();
            this.editingContextMenuPaste = new System.Windows.Forms.MenuItem();
            this.txtSource = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtTarget = new System.Windows.Forms.TextBox();
            this.AlignToolStrip = new System.Windows.Forms.ToolStrip();
            this.undoToolStripSplitButton = new System.Windows.Forms.ToolStripSplitButton();
            this.redoToolStripSplitButton = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mergeToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.splitToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.reorderToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.statusToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.filterCountToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.numberRowsBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.disabledContextMenu = new System.Windows.Forms.ContextMenu();
            this.menuDisabledWhenFilteredContextMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItemCut = new System.Windows.Forms.MenuItem();
            this.menuItemCopy = new System.Windows.Forms.MenuItem();
            this.menuItemPaste = new System.Windows.Forms.MenuItem();
            this.disabledContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuDisabledWhenFilteredToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAlign)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alignBindingSource)).BeginInit();
            this.AlignToolStrip.SuspendLayout();
            this.disabledContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.OptionsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(885, 24);
            this.menuStrip1.TabIndex = 9;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem1,
            this.toolStripSeparator,
            this.saveProjectToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.openAlignProjectToolStripMenuItem,
            this.toolStripSeparator1,
            this.saveAsTMToolStripMenuItem,
            this.sendToDBToolStripMenuItem,
            this.toolStripSeparator6,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            this.fileToolStripMenuItem.Click += new System.EventHandler(this.fileToolStripMenuItem_Click);
            // 
            // newToolStripMenuItem1
            // 
            this.newToolStripMenuItem1.Image = global::Fluency.Properties.Resources.NewDocumentHS;
            this.newToolStripMenuItem1.Name = "newToolStripMenuItem1";
            this.newToolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.newToolStripMenuItem1.Size = new System.Drawing.Size(266, 22);
            this.newToolStripMenuItem1.Text = "&New";
            this.newToolStripMenuItem1.Click += new System.EventHandler(this.newToolStripMenuItem1_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(263, 6);
            // 
            // saveProjectToolStripMenuItem
            // 
            this.saveProjectToolStripMenuItem.Image = global::Fluency.Properties.Resources.saveHS;
            this.saveProjectToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveProjectToolStripMenuItem.Name = "saveProjectToolStripMenuItem";
            this.saveProjectToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveProjectToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.saveProjectToolStripMenuItem.Text = "&Save Align Project";
            this.saveProjectToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control) 
            | System.Windows.Forms.Keys.S)));
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.saveAsToolStripMenuItem.Text = "Save Align Project &As...";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // openAlignProjectToolStripMenuItem
            // 
            this.openAlignProjectToolStripMenuItem.Image = global::Fluency.Properties.Resources.openHS;
            this.openAlignProjectToolStripMenuItem.Name = "openAlignProjectToolStripMenuItem";
            this.openAlignProjectToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openAlignProjectToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.openAlignProjectToolStripMenuItem.Text = "&Open Align Project";
            this.openAlignProjectToolStripMenuItem.Click += new System.EventHandler(this.openAlignProjectToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(263, 6);
            // 
            // saveAsTMToolStripMenuItem
            // 
            this.saveAsTMToolStripMenuItem.Enabled = false;
            this.saveAsTMToolStripMenuItem.Name = "saveAsTMToolStripMenuItem";
            this.saveAsTMToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.saveAsTMToolStripMenuItem.Text = "Export to &Translation Memory file";
            this.saveAsTMToolStripMenuItem.Click += new System.EventHandler(this.saveAsTMToolStripMenuItem_Click);
            // 
            // sendToDBToolStripMenuItem
            // 
            this.sendToDBToolStripMenuItem.Enabled = false;
            this.sendToDBToolStripMenuItem.Name = "sendToDBToolStripMenuItem";
            this.sendToDBToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.sendToDBToolStripMenuItem.Text = "Save to Fluency &Database";
            this.sendToDBToolStripMenuItem.ToolTipText = "Send the Aligned Document to your Fluency TMs";
            this.sendToDBToolStripMenuItem.Click += new System.EventHandler(this.sendToDBToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(263, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cutSegmentsToolStripMenuItem,
            this.copySegmentsToolStripMenuItem,
            this.pasteSegmentssToolStripMenuItem,
            this.toolStripMenuItem4,
            this.undoToolStripMenuItem,
            this.redoToolStripMenuItem,
            this.toolStripMenuItem5,
            this.splitSegmentToolStripMenuItem,
            this.mergeSegmentsToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.editToolStripMenuItem.Text = "Edit";
            // 
            // cutSegmentsToolStripMenuItem
            // 
            this.cutSegmentsToolStripMenuItem.Image = global::Fluency.Properties.Resources.CutHS;
            this.cutSegmentsToolStripMenuItem.Name = "cutSegmentsToolStripMenuItem";
            this.cutSegmentsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.cutSegmentsToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
            this.cutSegmentsToolStripMenuItem.Text = "Cut Segment(s)";
            this.cutSegmentsToolStripMenuItem.Click += new System.EventHandler(this.cutSegmentsToolStripMenuItem_Click);
            // 
            // copySegmentsToolStripMenuItem
            // 
            this.copySegmentsToolStripMenuItem.Image = global::Fluency.Properties.Resources.CopyHS;
            this.copySegmentsToolStripMenuItem.Name = "copySegmentsToolStripMenuItem";
            this.copySegmentsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.copySegmentsToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
            this.copySegmentsToolStripMenuItem.Text = "Copy Segment(s)";
            this.copySegmentsToolStripMenuItem.Click += new System.EventHandler(this.copySegmentsToolStripMenuItem_Click);
            // 
            // pasteSegmentssToolStripMenuItem
            // 
            this.pasteSegmentssToolStripMenuItem.Image = global::Fluency.Properties.Resources.PasteHS;
            this.pasteSegmentssToolStripMenuItem.Name = "pasteSegmentssToolStripMenuItem";
            this.pasteSegmentssToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.pasteSegmentssToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
            this.pasteSegmentssToolStripMenuItem.Text = "Paste Segments(s)";
            this.pasteSegmentssToolStripMenuItem.Click += new System.EventHandler(this.pasteSegmentssToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(245, 6);
            // 
            // undoToolStripMenuItem
            // 
            this.undoToolStripMenuItem.Image = global::Fluency.Properties.Resources.Edit_UndoHS;
            this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
            this.undoToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.undoToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
            this.undoToolStripMenuItem.Text = "Undo";
            this.undoToolStripMenuItem.Click += new System.EventHandler(this.undoToolStripMenuItem_Click);
            // 
            // redoToolStripMenuItem
            // 
            this.redoToolStripMenuItem.Image = global::Fluency.Properties.Resources.Edit_RedoHS;
            this.redoToolStripMenuItem.Name = "redoToolStripMenuItem";
            this.redoToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.redoToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
            this.redoToolStripMenuItem.Text = "Redo";
            this.redoToolStripMenuItem.Click += new System.EventHandler(this.redoToolStripMenuItem_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(245, 6);
            // 
            // splitSegmentToolStripMenuItem
            // 
            this.splitSegmentToolStripMenuItem.Enabled = false;
            this.splitSegmentToolStripMenuItem.Image = global::Fluency.Properties.Resources.darker_split;
            this.splitSegmentToolStripMenuItem.Name = "splitSegmentToolStripMenuItem";
            this.splitSegmentToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((((((((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.Back) 
            | System.Windows.Forms.Keys.ShiftKey) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.F17) 
            | System.Windows.Forms.Keys.Control))));
            this.splitSegmentToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
            this.splitSegmentToolStripMenuItem.Text = "Split Segment";
            this.splitSegmentToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl + .";
            this.splitSegmentToolStripMenuItem.Click += new System.EventHandler(this.btnSplit_Click);
            // 
            // mergeSegmentsToolStripMenuItem
            // 
            this.mergeSegmentsToolStripMenuItem.Image = global::Fluency.Properties.Resources.darker_merge;
            this.mergeSegmentsToolStripMenuItem.Name = "mergeSegmentsToolStripMenuItem";
            this.mergeSegmentsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.M)));
            this.mergeSegmentsToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
            this.mergeSegmentsToolStripMenuItem.Text = "Merge Segments";
            this.mergeSegmentsToolStripMenuItem.Click += new System.EventHandler(this.btnMergeS_Click);
            // 
            // OptionsToolStripMenuItem
            // 
            this.OptionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sourceTextFontToolStripMenuItem,
            this.targetTextFontToolStripMenuItem,
            this.toolStripSeparator7,
            this.editSegmentationCharactersToolStripMenuItem,
            this.addToolStripMenuItem,
            this.restoreDefaultSegmentationToolStripMenuItem,
            this.toolStripSeparator2,
            this.findReplaceToolStripMenuItem,
            this.findNextToolStripMenuItem});
            this.OptionsToolStripMenuItem.Name = "OptionsToolStripMenuItem";
            this.OptionsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.OptionsToolStripMenuItem.Text = "Options";
            // 
            // sourceTextFontToolStripMenuItem
            // 
            this.sourceTextFontToolStripMenuItem.Name = "sourceTextFontToolStripMenuItem";
            this.sourceTextFontToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.sourceTextFontToolStripMenuItem.Text = "Source Text Font";
            this.sourceTextFontToolStripMenuItem.Click += new System.EventHandler(this.sourceTextFontToolStripMenuItem_Click);
            // 
            // targetTextFontToolStripMenuItem
            // 
            this.targetTextFontToolStripMenuItem.Name = "targetTextFontToolStripMenuItem";
            this.targetTextFontToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.targetTextFontToolStripMenuItem.Text = "Target Text Font";
            this.targetTextFontToolStripMenuItem.Click += new System.EventHandler(this.targetTextFontToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(277, 6);
            // 
            // editSegmentationCharactersToolStripMenuItem
            // 
            this.editSegmentationCharactersToolStripMenuItem.Name = "editSegmentationCharactersToolStripMenuItem";
            this.editSegmentationCharactersToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.editSegmentationCharactersToolStripMenuItem.Text = "Edit Segmentation Characters";
            this.editSegmentationCharactersToolStripMenuItem.Click += new System.EventHandler(this.editSegmentationCharactersToolStripMenuItem_Click);
            // 
            // addToolStripMenuItem
            // 
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            this.addToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.addToolStripMenuItem.Text = "Add/Remove Segmentation Exceptions";
            this.addToolStripMenuItem.Click += new System.EventHandler(this.addToolStripMenuItem_Click);
            // 
            // restoreDefaultSegmentationToolStripMenuItem
            // 
            this.restoreDefaultSegmentationToolStripMenuItem.Name = "restoreDefaultSegmentationToolStripMenuItem";
            this.restoreDefaultSegmentationToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.restoreDefaultSegmentationToolStripMenuItem.Text = "Restore Default Segmentation";
            this.restoreDefaultSegmentationToolStripMenuItem.Click += new System.EventHandler(this.restoreDefaultSegmentationToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(277, 6);
            // 
            // findReplaceToolStripMenuItem
            // 
            this.findReplaceToolStripMenuItem.Image = global::Fluency.Properties.Resources.FindHS;
            this.findReplaceToolStripMenuItem.Name = "findReplaceToolStripMenuItem";
            this.findReplaceToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.findReplaceToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.findReplaceToolStripMenuItem.Text = "Find/Replace";
            this.findReplaceToolStripMenuItem.Click += new System.EventHandler(this.findReplaceToolStripMenuItem_Click);
            // 
            // findNextToolStripMenuItem
            // 
            this.findNextToolStripMenuItem.Image = global::Fluency.Properties.Resources.FindNextHS;
            this.findNextToolStripMenuItem.Name = "findNextToolStripMenuItem";
            this.findNextToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.findNextToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
            this.findNextToolStripMenuItem.Text = "Find Next";
            this.findNextToolStripMenuItem.Click += new System.EventHandler(this.findNextToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // lblSourceCount
            // 
            this.lblSourceCount.AutoSize = true;
            this.lblSourceCount.BackColor = System.Drawing.Color.Transparent;
            this.lblSourceCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSourceCount.Location = new System.Drawing.Point(12, 54);
            this.lblSourceCount.Name = "lblSourceCount";
            this.lblSourceCount.Size = new System.Drawing.Size(108, 15);
            this.lblSourceCount.TabIndex = 10;
            this.lblSourceCount.Text = "Source Segments:";
            // 
            // lblTargetCount
            // 
            this.lblTargetCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTargetCount.AutoSize = true;
            this.lblTargetCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTargetCount.Location = new System.Drawing.Point(450, 54);
            this.lblTargetCount.Name = "lblTargetCount";
            this.lblTargetCount.Size = new System.Drawing.Size(104, 15);
            this.lblTargetCount.TabIndex = 14;
            this.lblTargetCount.Text = "Target Segments:";
            // 
            // dgvAlign
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.AliceBlue;
            this.dgvAlign.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvAlign.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvAlign.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvAlign.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvAlign.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvAlign.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAlign.ContextMenuStrip = this.contextMenuStrip1;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvAlign.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvAlign.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dgvAlign.Location = new System.Drawing.Point(12, 74);
            this.dgvAlign.Name = "dgvAlign";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvAlign.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvAlign.RowHeadersWidth = 45;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvAlign.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvAlign.Size = new System.Drawing.Size(861, 346);
            this.dgvAlign.TabIndex = 15;
            this.dgvAlign.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvAlign_MouseDown);
            this.dgvAlign.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dgvAlign_UserDeletingRow);
            this.dgvAlign.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAlign_CellContentDoubleClick);
            this.dgvAlign.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvAlign_EditingControlShowing);
            this.dgvAlign.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvAlign_KeyDown);
            this.dgvAlign.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dgvAlign_RowsRemoved);
            this.dgvAlign.SelectionChanged += new System.EventHandler(this.dgvAlign_SelectionChanged);
            this.dgvAlign.Click += new System.EventHandler(this.dgvAlign_Click);
            this.dgvAlign.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAlign_CellContentClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiMerge,
            this.tsmiMergeB,
            this.moveUpOneToolStripMenuItem,
            this.moveDownOneToolStripMenuItem,
            this.tsmiReorder,
            this.toolStripMenuItem2,
            this.addANewSegmentAboveToolStripMenuItem,
            this.addANewSegmentBelowToolStripMenuItem,
            this.deleteThisSegmentToolStripMenuItem,
            this.toolStripMenuItem1,
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.toolStripMenuItem3,
            this.undoContextMenuItem,
            this.redoContextMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.ShowImageMargin = false;
            this.contextMenuStrip1.Size = new System.Drawing.Size(278, 308);
            // 
            // tsmiMerge
            // 
            this.tsmiMerge.Name = "tsmiMerge";
            this.tsmiMerge.Size = new System.Drawing.Size(277, 22);
            this.tsmiMerge.Text = "Merge with next segment (or selected cells)";
            this.tsmiMerge.Click += new System.EventHandler(this.tsmiMerge_Click);
            // 
            // tsmiMergeB
            // 
            this.tsmiMergeB.Name = "tsmiMergeB";
            this.tsmiMergeB.Size = new System.Drawing.Size(277, 22);
            this.tsmiMergeB.Text = "Merge with previous Segment";
            this.tsmiMergeB.Click += new System.EventHandler(this.tsmiMergeB_Click);
            // 
            // moveUpOneToolStripMenuItem
            // 
            this.moveUpOneToolStripMenuItem.Name = "moveUpOneToolStripMenuItem";
            this.moveUpOneToolStripMenuItem.Size = new System.Drawing.Size(277, 22);
            this.moveUpOneToolStripMenuItem.Text = "Move up one";
            this.moveUpOneToolStripMenuItem.Click += new System.EventHandler(this.moveUpOneToolStripMenuItem_Click);
            // 
            // moveDownOneToolStripMenuItem
            // 
            this.moveDownOneToolStripMenuItem.Name = "moveDownOneToolStripMenuItem";
            this.moveDownOneToolStripMenuItem.Size = new System.Drawing.Size(277, 22);
            this.moveDownOneToolStripMenuItem.Text = "Move down one";
            this.moveDownOneToolStripMenuItem.Click += new System.EventHandler(this.moveDownOneToolStripMenuItem_Click);
            // 
            // tsmiReorder
            // 
            this.tsmiReorder.Name = "tsmiReorder";
            this.tsmiReorder.Size = new System.Drawing.Size(277, 22);
            this.tsmiReorder.Text = "Reorder segments";
            this.tsmiReorder.Click += new System.EventHandler(this.tsmiReorder_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(274, 6);
            // 
            // addANewSegmentAboveToolStripMenuItem
            // 
            this.addANewSegmentAboveToolStripMenuItem.Name = "addANewSegmentAboveToolStripMenuItem";
            this.addANewSegmentAboveToolStripMenuItem.Size = new System.Drawing.Size(277, 22);
            this.addANewSegmentAboveToolStripMenuItem.Text = "Add a new segment above";
            this.addANewSegmentAboveToolStripMenuItem.Click += new System.EventHandler(this.addANewSegmentAboveToolStripMenuItem_Click);
            // 
            // addANewSegmentBelowToolStripMenuItem
            // 
            this.addANewSegmentBelowToolStripMenuItem.Name = "addANewSegmentBelowToolStripMenuItem";
            this.addANewSegmentBelowToolStripMenuItem.Size = new System.Drawing.Size(277, 22);
            this.addANewSegmentBelowToolStripMenuItem.Text = "Add a new segment below";
            this.addANewSegmentBelowToolStripMenuItem.Click += new System.EventHandler(this.addANewSegmentBelowToolStripMenuItem_Click);
            // 
            // deleteThisSegmentToolStripMenuItem
            // 
            this.deleteThisSegmentToolStripMenuItem.Name = "deleteThisSegmentToolStripMenuItem";
            this.deleteThisSegmentToolStripMenuItem.Size = new System.Drawing.Size(277, 22);
            this.deleteThisSegmentToolStripMenuItem.Text = "Delete this segment";
            this.deleteThisSegmentToolStripMenuItem.Click += new System.EventHandler(this.deleteThisSegmentToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(274, 6);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.Size = new System.Drawing.Size(277, 22);
            this.cutToolStripMenuItem.Text = "Cut segment(s)";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cMenuCut_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(277, 22);
            this.copyToolStripMenuItem.Text = "Copy segment(s)";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.cMenuCopy_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(277, 22);
            this.pasteToolStripMenuItem.Text = "Paste segment(s)";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.cMenuPaste_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(274, 6);
            // 
            // undoContextMenuItem
            // 
            this.undoContextMenuItem.Name = "undoContextMenuItem";
            this.undoContextMenuItem.Size = new System.Drawing.Size(277, 22);
            this.undoContextMenuItem.Text = "Undo";
            this.undoContextMenuItem.Click += new System.EventHandler(this.undoContextMenuItem_Click);
            // 
            // redoContextMenuItem
            // 
            this.redoContextMenuItem.Name = "redoContextMenuItem";
            this.redoContextMenuItem.Size = new System.Drawing.Size(277, 22);
            this.redoContextMenuItem.Text = "Redo";
            this.redoContextMenuItem.Click += new System.EventHandler(this.redoContextMenuItem_Click);
            // 
            // editingContextMenu
            // 
            this.editingContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.splitContextMenuItem,
            this.sendToDBContextMenuItem,
            this.menuItem4,
            this.editingContextMenuEditingCut,
            this.editingContextMenuCopy,
            this.editingContextMenuPaste});
            // 
            // splitContextMenuItem
            // 
            this.splitContextMenuItem.Index = 0;
            this.splitContextMenuItem.Text = "Split segment on cursor";
            this.splitContextMenuItem.Click += new System.EventHandler(this.splitContextMenuItem_Click);
            // 
            // sendToDBContextMenuItem
            // 
            this.sendToDBContextMenuItem.Index = 1;
            this.sendToDBContextMenuItem.Text = "Add term to Fluency DB";
            this.sendToDBContextMenuItem.Click += new System.EventHandler(this.sendToDBContextMenuItem_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 2;
            this.menuItem4.Text = "-";
            // 
            // editingContextMenuEditingCut
            // 
            this.editingContextMenuEditingCut.Index = 3;
            this.editingContextMenuEditingCut.Text = "Cut";
            this.editingContextMenuEditingCut.Click += new System.EventHandler(this.editingContextMenuEditingCut_Click);
            // 
            // editingContextMenuCopy
            // 
            this.editingContextMenuCopy.Index = 4;
            this.editingContextMenuCopy.Text = "Copy";
            this.editingContextMenuCopy.Click += new System.EventHandler(this.editingContextMenuCopy_Click);
            // 
            // editingContextMenuPaste
            // 
            this.editingContextMenuPaste.Index = 5;
            this.editingContextMenuPaste.Text = "Paste";
            this.editingContextMenuPaste.Click += new System.EventHandler(this.editingContextMenuPaste_Click);
            // 
            // txtSource
            // 
            this.txtSource.Location = new System.Drawing.Point(257, 53);
            this.txtSource.Name = "txtSource";
            this.txtSource.Size = new System.Drawing.Size(163, 20);
            this.txtSource.TabIndex = 16;
            this.txtSource.TextChanged += new System.EventHandler(this.txtFilter_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(172, 54);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 15);
            this.label1.TabIndex = 17;
            this.label1.Text = "Source Filter:";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(593, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(75, 15);
            this.label2.TabIndex = 19;
            this.label2.Text = "Target Filter:";
            // 
            // txtTarget
            // 
            this.txtTarget.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTarget.Location = new System.Drawing.Point(674, 53);
            this.txtTarget.Name = "txtTarget";
            this.txtTarget.Size = new System.Drawing.Size(163, 20);
            this.txtTarget.TabIndex = 18;
            this.txtTarget.TextChanged += new System.EventHandler(this.txtFilter_TextChanged);
            // 
            // AlignToolStrip
            // 
            this.AlignToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.undoToolStripSplitButton,
            this.redoToolStripSplitButton,
            this.toolStripSeparator4,
            this.mergeToolStripButton,
            this.splitToolStripButton,
            this.toolStripSeparator5,
            this.reorderToolStripButton,
            this.toolStripSeparator3,
            this.statusToolStripLabel,
            this.filterCountToolStripLabel});
            this.AlignToolStrip.Location = new System.Drawing.Point(0, 24);
            this.AlignToolStrip.Name = "AlignToolStrip";
            this.AlignToolStrip.Size = new System.Drawing.Size(885, 25);
            this.AlignToolStrip.TabIndex = 25;
            // 
            // undoToolStripSplitButton
            // 
            this.undoToolStripSplitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.undoToolStripSplitButton.Image = global::Fluency.Properties.Resources.Edit_UndoHS;
            this.undoToolStripSplitButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.undoToolStripSplitButton.Name = "undoToolStripSplitButton";
            this.undoToolStripSplitButton.Size = new System.Drawing.Size(32, 22);
            this.undoToolStripSplitButton.Text = "Undo";
            this.undoToolStripSplitButton.ButtonClick += new System.EventHandler(this.undoToolStripSplitButton_ButtonClick);
            this.undoToolStripSplitButton.DropDownOpening += new System.EventHandler(this.undoToolStripSplitButton_DropDownOpening);
            this.undoToolStripSplitButton.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.undoToolStripSplitButton_DropDownItemClicked);
            // 
            // redoToolStripSplitButton
            // 
            this.redoToolStripSplitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.redoToolStripSplitButton.Image = global::Fluency.Properties.Resources.Edit_RedoHS;
            this.redoToolStripSplitButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.redoToolStripSplitButton.Name = "redoToolStripSplitButton";
            this.redoToolStripSplitButton.Size = new System.Drawing.Size(32, 22);
            this.redoToolStripSplitButton.Text = "Redo";
            this.redoToolStripSplitButton.ButtonClick += new System.EventHandler(this.redoToolStripSplitButton_ButtonClick);
            this.redoToolStripSplitButton.DropDownOpening += new System.EventHandler(this.redoToolStripSplitButton_DropDownOpening);
            this.redoToolStripSplitButton.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.redoToolStripSplitButton_DropDownItemClicked);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // mergeToolStripButton
            // 
            this.mergeToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mergeToolStripButton.Image = global::Fluency.Properties.Resources.darker_merge;
            this.mergeToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mergeToolStripButton.Name = "mergeToolStripButton";
            this.mergeToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.mergeToolStripButton.ToolTipText = "Merge this segment with the next or selected segments";
            this.mergeToolStripButton.Click += new System.EventHandler(this.btnMergeS_Click);
            // 
            // splitToolStripButton
            // 
            this.splitToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.splitToolStripButton.Enabled = false;
            this.splitToolStripButton.Image = global::Fluency.Properties.Resources.darker_split;
            this.splitToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.splitToolStripButton.Name = "splitToolStripButton";
            this.splitToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.splitToolStripButton.Text = "Split current segment on cursor";
            this.splitToolStripButton.Click += new System.EventHandler(this.btnSplit_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // reorderToolStripButton
            // 
            this.reorderToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.reorderToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.reorderToolStripButton.Name = "reorderToolStripButton";
            this.reorderToolStripButton.Size = new System.Drawing.Size(52, 22);
            this.reorderToolStripButton.Text = "Reorder";
            this.reorderToolStripButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.reorderToolStripButton.ToolTipText = "Reorder current segment";
            this.reorderToolStripButton.Click += new System.EventHandler(this.btnReorderS_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // statusToolStripLabel
            // 
            this.statusToolStripLabel.Name = "statusToolStripLabel";
            this.statusToolStripLabel.Size = new System.Drawing.Size(0, 22);
            // 
            // filterCountToolStripLabel
            // 
            this.filterCountToolStripLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.filterCountToolStripLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.filterCountToolStripLabel.Name = "filterCountToolStripLabel";
            this.filterCountToolStripLabel.Size = new System.Drawing.Size(47, 22);
            this.filterCountToolStripLabel.Text = "Results:";
            this.filterCountToolStripLabel.Visible = false;
            // 
            // numberRowsBackgroundWorker
            // 
            this.numberRowsBackgroundWorker.WorkerSupportsCancellation = true;
            this.numberRowsBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.numberRowsBackgroundWorker_DoWork);
            // 
            // disabledContextMenu
            // 
            this.disabledContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuDisabledWhenFilteredContextMenuItem,
            this.menuItem1,
            this.menuItemCut,
            this.menuItemCopy,
            this.menuItemPaste});
            // 
            // menuDisabledWhenFilteredContextMenuItem
            // 
            this.menuDisabledWhenFilteredContextMenuItem.Enabled = false;
            this.menuDisabledWhenFilteredContextMenuItem.Index = 0;
            this.menuDisabledWhenFilteredContextMenuItem.Text = "Menu Disabled When Filtered";
            this.menuDisabledWhenFilteredContextMenuItem.Click += new System.EventHandler(this.menuDisabledWhenContextMenuItem_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 1;
            this.menuItem1.Text = "-";
            // 
            // menuItemCut
            // 
            this.menuItemCut.Index = 2;
            this.menuItemCut.Text = "Cut";
            this.menuItemCut.Click += new System.EventHandler(this.editingContextMenuEditingCut_Click);
            // 
            // menuItemCopy
            // 
            this.menuItemCopy.Index = 3;
            this.menuItemCopy.Text = "Copy";
            this.menuItemCopy.Click += new System.EventHandler(this.editingContextMenuCopy_Click);
            // 
            // menuItemPaste
            // 
            this.menuItemPaste.Index = 4;
            this.menuItemPaste.Text = "Paste";
            this.menuItemPaste.Click += new System.EventHandler(this.editingContextMenuPaste_Click);
            // 
            // disabledContextMenuStrip
            // 
            this.disabledContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDisabledWhenFilteredToolStripMenuItem});
            this.disabledContextMenuStrip.Name = "disabledContextMenuStrip";
            this.disabledContextMenuStrip.Size = new System.Drawing.Size(230, 26);
            // 
            // menuDisabledWhenFilteredToolStripMenuItem
            // 
            this.menuDisabledWhenFilteredToolStripMenuItem.Enabled = false;
            this.menuDisabledWhenFilteredToolStripMenuItem.Name = "menuDisabledWhenFilteredToolStripMenuItem";
            this.menuDisabledWhenFilteredToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.menuDisabledWhenFilteredToolStripMenuItem.Text = "Menu Disabled When Filtered";
            this.menuDisabledWhenFilteredToolStripMenuItem.Click += new System.EventHandler(this.menuDisabledWhenContextMenuItem_Click);
            // 
            // Align
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(885, 432);
            this.Controls.Add(this.AlignToolStrip);
            this.Controls.Add(this.dgvAlign);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtTarget);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.txtSource);
            this.Controls.Add(this.lblTargetCount);
            this.Controls.Add(this.lblSourceCount);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(893, 466);
            this.Name = "Align";
            this.Text = "Fluency Align Tool";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.align_OnClose);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAlign)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alignBindingSource)).EndInit();
            this.AlignToolStrip.ResumeLayout(false);
            this.AlignToolStrip.PerformLayout();
            this.disabledContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        private int _sourceC = -1;
        private int _targetC = -1;
        private string[] exceptions = null;
        private string[] SentenceEnd = null;
        private string[] defaultSettings = new string[]
				{
					"|\n", "| ", ". ", ".#", ". ", ".\n", "! ", "!\n", "? ", "?\n", 
					"。”", "。\n", "。#", "。", "！", "\n", "\t", ".\"", "?\"", "!\""
				};
        private System.Windows.Forms.RichTextBox rtbSource = new System.Windows.Forms.RichTextBox();
        private System.Windows.Forms.RichTextBox rtbTarget = new System.Windows.Forms.RichTextBox();
        private int _selectionStart = 0;
        private string _tempS = "";
        private string WindowTitle;
        private string projectName = "";
        private Enterprise _enterprise = null;

        private int oldIndex = -1;
        private int maxUndos = 15;

        private bool _inGroupOperation = false;
        private bool _isFiltered = false;
        private bool? _userDeletingRows = false;

        private bool _restartNumbering = false;
        private bool _unOrReDoOperationPerformed = false;
        private bool _docSaved = false;
        private bool _canSplit = false;
        private Form1 _masterForm;
        private Form reOrderSegs;
        private FluencyServer _fsRes;
        private System.Windows.Forms.DataGridViewCellEventArgs _mouseLocation;
        private AlignDocument _document;
        private LoadStatus _ldStatus;
        private StringSet oldValue;
        private AlignFindReplace findReplace;
        private ChangesStack<ChangeSet<AlignChange>> changes;
        private ChangeSet<AlignChange> changeSet;
        private string _currentOperation;
        private string[] _selection;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripMenuItem saveAsTMToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveProjectToolStripMenuItem;
        private System.Windows.Forms.Label lblSourceCount;
        private System.Windows.Forms.Label lblTargetCount;
        private System.Windows.Forms.ToolStripMenuItem OptionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sourceTextFontToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem targetTextFontToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsmiMerge;
        private System.Windows.Forms.ToolStripMenuItem tsmiMergeB;
        private System.Windows.Forms.ToolStripMenuItem tsmiReorder;
        private System.Windows.Forms.ContextMenu editingContextMenu;
        private System.Windows.Forms.MenuItem splitContextMenuItem;
        private System.Windows.Forms.TextBox txtSource;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtTarget;
        private System.Windows.Forms.ToolStripMenuItem moveUpOneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveDownOneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editSegmentationCharactersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem restoreDefaultSegmentationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendToDBToolStripMenuItem;
        private System.Windows.Forms.MenuItem sendToDBContextMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openAlignProjectToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem undoContextMenuItem;
        private System.Windows.Forms.ToolStripMenuItem redoContextMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addANewSegmentBelowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addANewSegmentAboveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteThisSegmentToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStrip AlignToolStrip;
        private System.Windows.Forms.ToolStripButton mergeToolStripButton;
        private System.Windows.Forms.ToolStripButton splitToolStripButton;
        private System.Windows.Forms.ToolStripButton reorderToolStripButton;
        private System.Windows.Forms.ToolStripLabel statusToolStripLabel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.BindingSource alignBindingSource;
        private System.Windows.Forms.ToolStripLabel filterCountToolStripLabel;
        private System.ComponentModel.BackgroundWorker numberRowsBackgroundWorker;
        private System.Windows.Forms.ToolStripSplitButton undoToolStripSplitButton;
        private System.Windows.Forms.ToolStripSplitButton redoToolStripSplitButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        internal System.Windows.Forms.DataGridView dgvAlign;
        private System.Windows.Forms.ToolStripMenuItem findReplaceToolStripMenuItem;
        private System.Windows.Forms.ContextMenu disabledContextMenu;
        private System.Windows.Forms.MenuItem menuDisabledWhenFilteredContextMenuItem;
        private System.Windows.Forms.ToolStripMenuItem findNextToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cutSegmentsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copySegmentsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteSegmentssToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem undoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem redoToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip disabledContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem menuDisabledWhenFilteredToolStripMenuItem;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem editingContextMenuEditingCut;
        private System.Windows.Forms.MenuItem editingContextMenuCopy;
        private System.Windows.Forms.MenuItem editingContextMenuPaste;
        private System.Windows.Forms.MenuItem menuItemCut;
        private System.Windows.Forms.MenuItem menuItemCopy;
        private System.Windows.Forms.MenuItem menuItemPaste;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem splitSegmentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mergeSegmentsToolStripMenuItem;



        #region Properties

        public string SrcLocale
        {
            get { return AlignDoc.SrcLocale; }
            set { AlignDoc.SrcLocale = value; }
        }

        public string TarLocale
        {
            get { return AlignDoc.TarLocale; }
            set { AlignDoc.TarLocale = value; }
        }

        public String Domain
        {
            get { return AlignDoc.Domain; }
            set { AlignDoc.Domain = value; }
        }

        public String Client
        {
            get { return AlignDoc.Client; }
            set { AlignDoc.Client = value; }
        }

        public String Project
        {
            get { return AlignDoc.Project; }
            set { AlignDoc.Project = value; }
        }

        public string SrcLanguage
        {
            get { return AlignDoc.SrcLanguage; }
            set { AlignDoc.SrcLanguage = value; }
        }

        public string TarLanguage
        {
            get { return AlignDoc.TarLanguage; }
            set { AlignDoc.TarLanguage = value; }
        }

        public AlignDocument AlignDoc
        {
            get { if (_document == null) AlignDoc = new AlignDocument(); return _document; }
            set
            {
                _document = null;
                _document = value;
                if (_document != null)
                {
                    _document.Segments.RowChanged += new System.Data.DataRowChangeEventHandler(Segments_RowChanged);
                    _document.Segments.RowDeleting += new System.Data.DataRowChangeEventHandler(Segments_RowDeleting);
                    _document.Segments.RowDeleted += new System.Data.DataRowChangeEventHandler(Segments_RowChanged);
                    _document.Segments.TableNewRow += new System.Data.DataTableNewRowEventHandler(Segments_TableNewRow);
                    _document.Segments.ColumnChanging += new System.Data.DataColumnChangeEventHandler(Segments_ColumnChanging);
                }

                OtherInitilizations();
            }
        }

        public bool Filtered
        {
            get { return _isFiltered; }
            set
            {
                if (_isFiltered ^ value)
                {
                    _isFiltered = value;
                    mergeToolStripButton.Enabled = !value;
                    mergeSegmentsToolStripMenuItem.Enabled = !value;
                    reorderToolStripButton.Enabled = !value;
                    dgvAlign.ContextMenuStrip = value ? disabledContextMenuStrip : contextMenuStrip1;
                    filterCountToolStripLabel.Visible = value;
                }
            }
        }

        public bool CanSplit
        {
            get { return _canSplit; }
            set
            {
                if (_canSplit ^ value)
                {
                    _canSplit = value;
                    if (value)
                    {
                        splitToolStripButton.Enabled = !Filtered;
                        splitSegmentToolStripMenuItem.Enabled = !Filtered;
                    }
                    else
                    {
                        splitToolStripButton.Enabled = false;
                        splitSegmentToolStripMenuItem.Enabled = false;
                    }
                }
            }
        }
        #endregion
    }
}
