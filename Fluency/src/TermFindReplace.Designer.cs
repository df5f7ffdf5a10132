namespace Fluency
{
    partial class TermFindReplace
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
            this.lblClient = new System.Windows.Forms.Label();
            this.lnkLblExpandCollapse = new System.Windows.Forms.LinkLabel();
            this.txtReplace = new System.Windows.Forms.TextBox();
            this.lblReplace = new System.Windows.Forms.Label();
            this.txtFind = new System.Windows.Forms.TextBox();
            this.cbSearchColumn = new System.Windows.Forms.ComboBox();
            this.lblSourceTar = new System.Windows.Forms.Label();
            this.lblFind = new System.Windows.Forms.Label();
            this.btnReplace = new System.Windows.Forms.Button();
            this.btnFindN = new System.Windows.Forms.Button();
            this.btnRepAll = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.ckbxCaseReplace = new System.Windows.Forms.CheckBox();
            this.ckbxWholeReplace = new System.Windows.Forms.CheckBox();
            this.ckbxRegexReplace = new System.Windows.Forms.CheckBox();
            this.cbClient = new System.Windows.Forms.ComboBox();
            this.txtNote = new System.Windows.Forms.TextBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.lblDefinition = new System.Windows.Forms.Label();
            this.cbDefinition = new System.Windows.Forms.ComboBox();
            this.lblLocale = new System.Windows.Forms.Label();
            this.lblProject = new System.Windows.Forms.Label();
            this.lblDomain = new System.Windows.Forms.Label();
            this.cbProject = new System.Windows.Forms.ComboBox();
            this.cbDomain = new System.Windows.Forms.ComboBox();
            this.cbLocale = new System.Windows.Forms.ComboBox();
            this.lblGloss = new System.Windows.Forms.Label();
            this.cbGloss = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // lblClient
            // 
            this.lblClient.AutoSize = true;
            this.lblClient.Location = new System.Drawing.Point(117, 287);
            this.lblClient.Name = "lblClient";
            this.lblClient.Size = new System.Drawing.Size(36, 13);
            this.lblClient.TabIndex = 50;
            this.lblClient.Text = "Client:";
            // 
            // lnkLblExpandCollapse
            // 
            this.lnkLblExpandCollapse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.lnkLblExpandCollapse.AutoSize = true;
            this.lnkLblExpandCollapse.Location = new System.Drawing.Point(184, 128);
            this.lnkLblExpandCollapse.Name = "lnkLblExpandCollapse";
            this.lnkLblExpandCollapse.Size = new System.Drawing.Size(79, 13);
            this.lnkLblExpandCollapse.TabIndex = 17;
            this.lnkLblExpandCollapse.TabStop = true;
            this.lnkLblExpandCollapse.Text = "Use more filters";
            this.lnkLblExpandCollapse.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLblExpandCollapse_LinkClicked);
            // 
            // txtReplace
            // 
            this.txtReplace.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtReplace.Location = new System.Drawing.Point(157, 38);
            this.txtReplace.Name = "txtReplace";
            this.txtReplace.Size = new System.Drawing.Size(212, 20);
            this.txtReplace.TabIndex = 12;
            // 
            // lblReplace
            // 
            this.lblReplace.AutoSize = true;
            this.lblReplace.Location = new System.Drawing.Point(13, 41);
            this.lblReplace.Name = "lblReplace";
            this.lblReplace.Size = new System.Drawing.Size(140, 13);
            this.lblReplace.TabIndex = 18;
            this.lblReplace.Text = "Replacement Word/Phrase:";
            // 
            // txtFind
            // 
            this.txtFind.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFind.Location = new System.Drawing.Point(157, 12);
            this.txtFind.Name = "txtFind";
            this.txtFind.Size = new System.Drawing.Size(212, 20);
            this.txtFind.TabIndex = 11;
            // 
            // cbSearchColumn
            // 
            this.cbSearchColumn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbSearchColumn.FormattingEnabled = true;
            this.cbSearchColumn.Items.AddRange(new object[] {
            "Term",
            "Gloss",
            "Definition",
            "Project",
            "Client",
            "Domain"});
            this.cbSearchColumn.Location = new System.Drawing.Point(157, 65);
            this.cbSearchColumn.Name = "cbSearchColumn";
            this.cbSearchColumn.Size = new System.Drawing.Size(212, 21);
            this.cbSearchColumn.TabIndex = 13;
            // 
            // lblSourceTar
            // 
            this.lblSourceTar.AutoSize = true;
            this.lblSourceTar.Location = new System.Drawing.Point(59, 68);
            this.lblSourceTar.Name = "lblSourceTar";
            this.lblSourceTar.Size = new System.Drawing.Size(94, 13);
            this.lblSourceTar.TabIndex = 14;
            this.lblSourceTar.Text = "Column to Search:";
            // 
            // lblFind
            // 
            this.lblFind.AutoSize = true;
            this.lblFind.Location = new System.Drawing.Point(44, 15);
            this.lblFind.Name = "lblFind";
            this.lblFind.Size = new System.Drawing.Size(109, 13);
            this.lblFind.TabIndex = 10;
            this.lblFind.Text = "Phrase/Word to Find:";
            // 
            // btnReplace
            // 
            this.btnReplace.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReplace.Location = new System.Drawing.Point(220, 92);
            this.btnReplace.Name = "btnReplace";
            this.btnReplace.Size = new System.Drawing.Size(75, 23);
            this.btnReplace.TabIndex = 29;
            this.btnReplace.Text = "&Replace";
            this.btnReplace.UseVisualStyleBackColor = true;
            this.btnReplace.Click += new System.EventHandler(this.btnReplace_Click);
            // 
            // btnFindN
            // 
            this.btnFindN.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFindN.Location = new System.Drawing.Point(139, 92);
            this.btnFindN.Name = "btnFindN";
            this.btnFindN.Size = new System.Drawing.Size(75, 23);
            this.btnFindN.TabIndex = 27;
            this.btnFindN.Text = "&Find Next";
            this.btnFindN.UseVisualStyleBackColor = true;
            this.btnFindN.Click += new System.EventHandler(this.btnFindN_Click);
            // 
            // btnRepAll
            // 
            this.btnRepAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRepAll.Location = new System.Drawing.Point(301, 92);
            this.btnRepAll.Name = "btnRepAll";
            this.btnRepAll.Size = new System.Drawing.Size(75, 23);
            this.btnRepAll.TabIndex = 28;
            this.btnRepAll.Text = "Replace &All";
            this.btnRepAll.UseVisualStyleBackColor = true;
            this.btnRepAll.Click += new System.EventHandler(this.btnRepAll_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(301, 121);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 30;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ckbxCaseReplace
            // 
            this.ckbxCaseReplace.AutoSize = true;
            this.ckbxCaseReplace.Location = new System.Drawing.Point(12, 92);
            this.ckbxCaseReplace.Name = "ckbxCaseReplace";
            this.ckbxCaseReplace.Size = new System.Drawing.Size(94, 17);
            this.ckbxCaseReplace.TabIndex = 38;
            this.ckbxCaseReplace.Text = "Case sensitive";
            this.ckbxCaseReplace.UseVisualStyleBackColor = true;
            // 
            // ckbxWholeReplace
            // 
            this.ckbxWholeReplace.AutoSize = true;
            this.ckbxWholeReplace.Location = new System.Drawing.Point(12, 110);
            this.ckbxWholeReplace.Name = "ckbxWholeReplace";
            this.ckbxWholeReplace.Size = new System.Drawing.Size(110, 17);
            this.ckbxWholeReplace.TabIndex = 37;
            this.ckbxWholeReplace.Text = "Whole words only";
            this.ckbxWholeReplace.UseVisualStyleBackColor = true;
            // 
            // ckbxRegexReplace
            // 
            this.ckbxRegexReplace.AutoSize = true;
            this.ckbxRegexReplace.Location = new System.Drawing.Point(12, 127);
            this.ckbxRegexReplace.Name = "ckbxRegexReplace";
            this.ckbxRegexReplace.Size = new System.Drawing.Size(138, 17);
            this.ckbxRegexReplace.TabIndex = 36;
            this.ckbxRegexReplace.Text = "Use regular expressions";
            this.ckbxRegexReplace.UseVisualStyleBackColor = true;
            // 
            // cbClient
            // 
            this.cbClient.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbClient.FormattingEnabled = true;
            this.cbClient.Location = new System.Drawing.Point(157, 284);
            this.cbClient.Name = "cbClient";
            this.cbClient.Size = new System.Drawing.Size(212, 21);
            this.cbClient.TabIndex = 44;
            // 
            // txtNote
            // 
            this.txtNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNote.Location = new System.Drawing.Point(157, 258);
            this.txtNote.Name = "txtNote";
            this.txtNote.Size = new System.Drawing.Size(212, 20);
            this.txtNote.TabIndex = 43;
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.Location = new System.Drawing.Point(120, 261);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(33, 13);
            this.lblNote.TabIndex = 49;
            this.lblNote.Text = "Note:";
            // 
            // lblDefinition
            // 
            this.lblDefinition.AutoSize = true;
            this.lblDefinition.Location = new System.Drawing.Point(96, 207);
            this.lblDefinition.Name = "lblDefinition";
            this.lblDefinition.Size = new System.Drawing.Size(54, 13);
            this.lblDefinition.TabIndex = 48;
            this.lblDefinition.Text = "Definition:";
            // 
            // cbDefinition
            // 
            this.cbDefinition.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbDefinition.FormattingEnabled = true;
            this.cbDefinition.Location = new System.Drawing.Point(157, 204);
            this.cbDefinition.Name = "cbDefinition";
            this.cbDefinition.Size = new System.Drawing.Size(212, 21);
            this.cbDefinition.TabIndex = 41;
            // 
            // lblLocale
            // 
            this.lblLocale.AutoSize = true;
            this.lblLocale.Location = new System.Drawing.Point(111, 180);
            this.lblLocale.Name = "lblLocale";
            this.lblLocale.Size = new System.Drawing.Size(42, 13);
            this.lblLocale.TabIndex = 47;
            this.lblLocale.Text = "Locale:";
            // 
            // lblProject
            // 
            this.lblProject.AutoSize = true;
            this.lblProject.Location = new System.Drawing.Point(107, 234);
            this.lblProject.Name = "lblProject";
            this.lblProject.Size = new System.Drawing.Size(43, 13);
            this.lblProject.TabIndex = 46;
            this.lblProject.Text = "Project:";
            // 
            // lblDomain
            // 
            this.lblDomain.AutoSize = true;
            this.lblDomain.Location = new System.Drawing.Point(107, 153);
            this.lblDomain.Name = "lblDomain";
            this.lblDomain.Size = new System.Drawing.Size(46, 13);
            this.lblDomain.TabIndex = 45;
            this.lblDomain.Text = "Domain:";
            // 
            // cbProject
            // 
            this.cbProject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbProject.FormattingEnabled = true;
            this.cbProject.Location = new System.Drawing.Point(157, 231);
            this.cbProject.Name = "cbProject";
            this.cbProject.Size = new System.Drawing.Size(212, 21);
            this.cbProject.TabIndex = 42;
            // 
            // cbDomain
            // 
            this.cbDomain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbDomain.FormattingEnabled = true;
            this.cbDomain.Location = new System.Drawing.Point(157, 150);
            this.cbDomain.Name = "cbDomain";
            this.cbDomain.Size = new System.Drawing.Size(212, 21);
            this.cbDomain.TabIndex = 39;
            // 
            // cbLocale
            // 
            this.cbLocale.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbLocale.FormattingEnabled = true;
            this.cbLocale.Location = new System.Drawing.Point(157, 177);
            this.cbLocale.Name = "cbLocale";
            this.cbLocale.Size = new System.Drawing.Size(212, 21);
            this.cbLocale.TabIndex = 40;
            // 
            // lblGloss
            // 
            this.lblGloss.AutoSize = true;
            this.lblGloss.Location = new System.Drawing.Point(114, 314);
            this.lblGloss.Name = "lblGloss";
            this.lblGloss.Size = new System.Drawing.Size(36, 13);
            this.lblGloss.TabIndex = 51;
            this.lblGloss.Text = "Gloss:";
            // 
            // cbGloss
            // 
            this.cbGloss.FormattingEnabled = true;
            this.cbGloss.Location = new System.Drawing.Point(157, 311);
            this.cbGloss.Name = "cbGloss";
            this.cbGloss.Size = new System.Drawing.Size(212, 21);
            this.cbGloss.TabIndex = 52;
            // 
            // TermFindReplace
            // 
            this.AcceptButton = this.btnFindN;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(381, 337);
            this.Controls.Add(this.cbGloss);
            this.Controls.Add(this.lblGloss);
            this.Controls.Add(this.cbClient);
            this.Controls.Add(this.lblClient);
            this.Controls.Add(this.txtNote);
            this.Controls.Add(this.lblNote);
            this.Controls.Add(this.lblDefinition);
            this.Controls.Add(this.cbDefinition);
            this.Controls.Add(this.lblLocale);
            this.Controls.Add(this.lblProject);
            this.Controls.Add(this.lblDomain);
            this.Controls.Add(this.cbProject);
            this.Controls.Add(this.cbDomain);
            this.Controls.Add(this.cbLocale);
            this.Controls.Add(this.ckbxCaseReplace);
            this.Controls.Add(this.ckbxWholeReplace);
            this.Controls.Add(this.ckbxRegexReplace);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnReplace);
            this.Controls.Add(this.btnFindN);
            this.Controls.Add(this.btnRepAll);
            this.Controls.Add(this.lnkLblExpandCollapse);
            this.Controls.Add(this.txtReplace);
            this.Controls.Add(this.lblReplace);
            this.Controls.Add(this.txtFind);
            this.Controls.Add(this.cbSearchColumn);
            this.Controls.Add(this.lblSourceTar);
            this.Controls.Add(this.lblFind);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TermFindReplace";
            this.Text = "Term Find & Replace";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.LinkLabel lnkLblExpandCollapse;
        private System.Windows.Forms.TextBox txtReplace;
        private System.Windows.Forms.Label lblReplace;
        private System.Windows.Forms.TextBox txtFind;
        private System.Windows.Forms.ComboBox cbSearchColumn;
        private System.Windows.Forms.Label lblSourceTar;
        private System.Windows.Forms.Label lblFind;
        private System.Windows.Forms.Button btnReplace;
        private System.Windows.Forms.Button btnRepAll;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox ckbxCaseReplace;
        private System.Windows.Forms.CheckBox ckbxWholeReplace;
        private System.Windows.Forms.CheckBox ckbxRegexReplace;
        private System.Windows.Forms.ComboBox cbClient;
        private System.Windows.Forms.TextBox txtNote;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.Label lblDefinition;
        private System.Windows.Forms.ComboBox cbDefinition;
        private System.Windows.Forms.Label lblLocale;
        private System.Windows.Forms.Label lblProject;
        private System.Windows.Forms.Label lblDomain;
        private System.Windows.Forms.ComboBox cbProject;
        private System.Windows.Forms.ComboBox cbDomain;
        private System.Windows.Forms.ComboBox cbLocale;
        public System.Windows.Forms.Button btnFindN;
        private System.Windows.Forms.Label lblClient;
        private System.Windows.Forms.Label lblGloss;
        private System.Windows.Forms.ComboBox cbGloss;


    }
}
