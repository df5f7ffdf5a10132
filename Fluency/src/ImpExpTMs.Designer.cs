namespace Fluency
{
    partial class ImpExpTMs
    {
        private System.ComponentModel.IContainer components;

        private static readonly object[] LanguageNames = new object[]
        {
            "Select a language", "Abkhazian", "Afar", "Afrikaans", "Akan", "Albanian", "Amharic", "Arabic",
            "Aragonese", "Armenian", "Assamese", "Avaric", "Avestan", "Aymara", "Azerbaijani", "Bambara",
            "Bashkir", "Basque", "Belarusian", "Bengali", "Bihari", "Bislama", "Bokmal", "Bosnian", "Breton",
            "Bulgarian", "Burmese", "Catalan", "Central Khmer", "Chamorro", "Chechen", "Chichewa",
            "Chinese Simplified", "Chinese Traditional", "Church Slavic", "Chuvash", "Cornish", "Corsican",
            "Cree", "Croatian", "Czech", "Danish", "Dari", "Divehi", "Dutch", "Dzongkha", "English",
            "Esperanto", "Estonian", "Ewe", "Faroese", "Farsi", "Fijian", "Finnish", "French", "Fulah",
            "Gaelic", "Galician", "Ganda", "Georgian", "German", "Greek", "Guarani", "Gujarati", "Haitian",
            "Hausa", "Hebrew", "Herero", "Hindi", "Hiri Motu", "Hungarian", "Icelandic", "Ido", "Igbo",
            "Indonesian", "Interlingua", "Interlingue", "Inuktitut", "Inupiaq", "Irish", "Italian",
            "Japanese", "Javanese", "Kalaallisut", "Kannada", "Kanuri", "Kashmiri", "Kazakh", "Kikuyu",
            "Kinyarwanda", "Kirghiz", "Komi", "Kongo", "Korean", "Kuanyama", "Kurdish", "Lao", "Latin",
            "Latvian", "Limburgan", "Lingala", "Lithuanian", "Luba-Katanga", "Luxembourgish", "Macedonian",
            "Malagasy", "Malay", "Malayalam", "Maltese", "Manx", "Maori", "Marathi", "Marshallese",
            "Mongolian", "Nauru", "Navajo", "Ndebele", "Ndonga", "Nepali", "Northern Sotho",
            "Norwegian Bokmål", "Norwegian Nynorsk", "Occitan", "Ojibwa", "Oriya", "Oromo", "Ossetian",
            "Pali", "Panjabi", "Pashto", "Persian", "Polish", "Portuguese", "Quechua", "Romanian",
            "Romansh", "Rundi", "Russian", "Sami", "Samoan", "Sango", "Sanskrit", "Sardinian", "Serbian",
            "Shona", "Sichuan Yi", "Sindhi", "Sinhala", "Slovak", "Slovenian", "Somali", "Sotho", "Spanish",
            "Sundanese", "Swahili", "Swati", "Swedish", "Tagalog", "Tahitian", "Tajik", "Tamil", "Tatar",
            "Telugu", "Thai", "Tibetan", "Tigrinya", "Tonga", "Tsonga", "Tswana", "Turkish", "Turkmen",
            "Twi", "Uighur", "Ukrainian", "Urdu", "Uzbek", "Venda", "Vietnamese", "Volapük", "Walloon",
            "Welsh", "Western Frisian", "Wolof", "Xhosa", "Yiddish", "Yoruba", "Zhuang", "Zulu"
        };

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImpExpTMs));
            this.btnImportBrowse = new System.Windows.Forms.Button();
            this.lbLangs = new System.Windows.Forms.ListBox();
            this.lblSelectLang = new System.Windows.Forms.Label();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.lblExport = new System.Windows.Forms.Label();
            this.lblImportStatus = new System.Windows.Forms.Label();
            this.progressImport = new System.Windows.Forms.ProgressBar();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabImport = new System.Windows.Forms.TabPage();
            this.lblImpSrc = new System.Windows.Forms.Label();
            this.lblImpTar = new System.Windows.Forms.Label();
            this.ddlImportTarLang = new System.Windows.Forms.ComboBox();
            this.ddlImportSrcLang = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtDomain = new System.Windows.Forms.TextBox();
            this.txtClient = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtProject = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.Button();
            this.txtFilePath = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tabExport = new System.Windows.Forms.TabPage();
            this.ckbxExportAll = new System.Windows.Forms.CheckBox();
            this.ddlExpClient = new System.Windows.Forms.ComboBox();
            this.lblExpDomain = new System.Windows.Forms.Label();
            this.ddlExpDomain = new System.Windows.Forms.ComboBox();
            this.lblExpClient = new System.Windows.Forms.Label();
            this.lblExpProject = new System.Windows.Forms.Label();
            this.ddlExpProject = new System.Windows.Forms.ComboBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cbRemoveCodes = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.ddlTargetLang = new System.Windows.Forms.ComboBox();
            this.ddlSourceLang = new System.Windows.Forms.ComboBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.GetFiltersbackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.tabControl1.SuspendLayout();
            this.tabImport.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabExport.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnImportBrowse
            // 
            this.btnImportBrowse.Location = new System.Drawing.Point(246, 15);
            this.btnImportBrowse.Name = "btnImportBrowse";
            this.btnImportBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnImportBrowse.TabIndex = 2;
            this.btnImportBrowse.Text = "Browse";
            this.btnImportBrowse.UseVisualStyleBackColor = true;
            this.btnImportBrowse.Click += new System.EventHandler(this.btnImportBrowse_Click);
            // 
            // lbLangs
            // 
            this.lbLangs.Enabled = false;
            this.lbLangs.FormattingEnabled = true;
            this.lbLangs.Location = new System.Drawing.Point(6, 78);
            this.lbLangs.Name = "lbLangs";
            this.lbLangs.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbLangs.Size = new System.Drawing.Size(173, 95);
            this.lbLangs.TabIndex = 3;
            this.lbLangs.SelectedValueChanged += new System.EventHandler(this.lbLangs_SelectedValueChanged);
            // 
            // lblSelectLang
            // 
            this.lblSelectLang.AutoSize = true;
            this.lblSelectLang.Location = new System.Drawing.Point(3, 53);
            this.lblSelectLang.Name = "lblSelectLang";
            this.lblSelectLang.Size = new System.Drawing.Size(157, 13);
            this.lblSelectLang.TabIndex = 3;
            this.lblSelectLang.Text = "Select Languages for import: ";
            // 
            // btnImport
            // 
            this.btnImport.Enabled = false;
            this.btnImport.Location = new System.Drawing.Point(185, 207);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(75, 23);
            this.btnImport.TabIndex = 7;
            this.btnImport.Text = "Import";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(9, 257);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.TabIndex = 7;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // lblExport
            // 
            this.lblExport.AutoSize = true;
            this.lblExport.Location = new System.Drawing.Point(6, 10);
            this.lblExport.Name = "lblExport";
            this.lblExport.Size = new System.Drawing.Size(153, 13);
            this.lblExport.TabIndex = 7;
            this.lblExport.Text = "Select Languages for export:";
            // 
            // lblImportStatus
            // 
            this.lblImportStatus.AutoSize = true;
            this.lblImportStatus.Location = new System.Drawing.Point(14, 238);
            this.lblImportStatus.Name = "lblImportStatus";
            this.lblImportStatus.Size = new System.Drawing.Size(117, 13);
            this.lblImportStatus.TabIndex = 19;
            this.lblImportStatus.Text = "Processing TMX file ...";
            this.lblImportStatus.Visible = false;
            // 
            // progressImport
            // 
            this.progressImport.Location = new System.Drawing.Point(14, 257);
            this.progressImport.Name = "progressImport";
            this.progressImport.Size = new System.Drawing.Size(346, 23);
            this.progressImport.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressImport.TabIndex = 18;
            this.progressImport.Value = 100;
            this.progressImport.Visible = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabImport);
            this.tabControl1.Controls.Add(this.tabExport);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(381, 314);
            this.tabControl1.TabIndex = 20;
            // 
            // tabImport
            // 
            this.tabImport.Controls.Add(this.lblImpSrc);
            this.tabImport.Controls.Add(this.lblImpTar);
            this.tabImport.Controls.Add(this.ddlImportTarLang);
            this.tabImport.Controls.Add(this.ddlImportSrcLang);
            this.tabImport.Controls.Add(this.groupBox1);
            this.tabImport.Controls.Add(this.btnHelp);
            this.tabImport.Controls.Add(this.txtFilePath);
            this.tabImport.Controls.Add(this.label2);
            this.tabImport.Controls.Add(this.lblImportStatus);
            this.tabImport.Controls.Add(this.btnImportBrowse);
            this.tabImport.Controls.Add(this.progressImport);
            this.tabImport.Controls.Add(this.lbLangs);
            this.tabImport.Controls.Add(this.btnImport);
            this.tabImport.Controls.Add(this.lblSelectLang);
            this.tabImport.Location = new System.Drawing.Point(4, 22);
            this.tabImport.Name = "tabImport";
            this.tabImport.Padding = new System.Windows.Forms.Padding(3);
            this.tabImport.Size = new System.Drawing.Size(373, 288);
            this.tabImport.TabIndex = 1;
            this.tabImport.Text = "Import Translation Memories";
            this.tabImport.UseVisualStyleBackColor = true;
            // 
            // lblImpSrc
            // 
            this.lblImpSrc.AutoSize = true;
            this.lblImpSrc.Location = new System.Drawing.Point(8, 76);
            this.lblImpSrc.Name = "lblImpSrc";
            this.lblImpSrc.Size = new System.Drawing.Size(42, 13);
            this.lblImpSrc.TabIndex = 43;
            this.lblImpSrc.Text = "Source";
            this.lblImpSrc.Visible = false;
            // 
            // lblImpTar
            // 
            this.lblImpTar.AutoSize = true;
            this.lblImpTar.Location = new System.Drawing.Point(8, 122);
            this.lblImpTar.Name = "lblImpTar";
            this.lblImpTar.Size = new System.Drawing.Size(39, 13);
            this.lblImpTar.TabIndex = 42;
            this.lblImpTar.Text = "Target";
            this.lblImpTar.Visible = false;
            // 
            // ddlImportTarLang
            // 
            this.ddlImportTarLang.FormattingEnabled = true;
            this.ddlImportTarLang.Items.AddRange(LanguageNames);
            this.ddlImportTarLang.Location = new System.Drawing.Point(11, 141);
            this.ddlImportTarLang.Name = "ddlImportTarLang";
            this.ddlImportTarLang.Size = new System.Drawing.Size(150, 21);
            this.ddlImportTarLang.TabIndex = 41;
            this.ddlImportTarLang.Visible = false;
            this.ddlImportTarLang.SelectedIndexChanged += new System.EventHandler(this.ddlImportTarLang_SelectedIndexChanged);
            // 
            // ddlImportSrcLang
            // 
            this.ddlImportSrcLang.FormattingEnabled = true;
            this.ddlImportSrcLang.Items.AddRange(LanguageNames);
            this.ddlImportSrcLang.Location = new System.Drawing.Point(11, 92);
            this.ddlImportSrcLang.Name = "ddlImportSrcLang";
            this.ddlImportSrcLang.Size = new System.Drawing.Size(150, 21);
            this.ddlImportSrcLang.TabIndex = 40;
            this.ddlImportSrcLang.Visible = false;
            this.ddlImportSrcLang.SelectedIndexChanged += new System.EventHandler(this.ddlImportSrcLang_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtDomain);
            this.groupBox1.Controls.Add(this.txtClient);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtProject);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Location = new System.Drawing.Point(185, 44);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(182, 157);
            this.groupBox1.TabIndex = 34;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Optional Assignment";
            // 
            // txtDomain
            // 
            this.txtDomain.Location = new System.Drawing.Point(6, 116);
            this.txtDomain.Name = "txtDomain";
            this.txtDomain.Size = new System.Drawing.Size(169, 22);
            this.txtDomain.TabIndex = 6;
            // 
            // txtClient
            // 
            this.txtClient.Location = new System.Drawing.Point(6, 75);
            this.txtClient.Name = "txtClient";
            this.txtClient.Size = new System.Drawing.Size(169, 22);
            this.txtClient.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(42, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(95, 13);
            this.label3.TabIndex = 23;
            this.label3.Text = "TM Project Name:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(42, 59);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(90, 13);
            this.label4.TabIndex = 32;
            this.label4.Text = "TM Client Name:";
            // 
            // txtProject
            // 
            this.txtProject.Location = new System.Drawing.Point(6, 34);
            this.txtProject.Name = "txtProject";
            this.txtProject.Size = new System.Drawing.Size(169, 22);
            this.txtProject.TabIndex = 4;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(42, 100);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(68, 13);
            this.label6.TabIndex = 25;
            this.label6.Text = "TM Domain:";
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(285, 207);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 23);
            this.btnHelp.TabIndex = 8;
            this.btnHelp.Text = "Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // txtFilePath
            // 
            this.txtFilePath.Location = new System.Drawing.Point(73, 17);
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.Size = new System.Drawing.Size(167, 22);
            this.txtFilePath.TabIndex = 1;
            this.txtFilePath.TextChanged += new System.EventHandler(this.txtFilePath_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 20;
            this.label2.Text = "Select File:";
            // 
            // tabExport
            // 
            this.tabExport.Controls.Add(this.ckbxExportAll);
            this.tabExport.Controls.Add(this.ddlExpClient);
            this.tabExport.Controls.Add(this.lblExpDomain);
            this.tabExport.Controls.Add(this.ddlExpDomain);
            this.tabExport.Controls.Add(this.lblExpClient);
            this.tabExport.Controls.Add(this.lblExpProject);
            this.tabExport.Controls.Add(this.ddlExpProject);
            this.tabExport.Controls.Add(this.btnCancel);
            this.tabExport.Controls.Add(this.cbRemoveCodes);
            this.tabExport.Controls.Add(this.label1);
            this.tabExport.Controls.Add(this.label10);
            this.tabExport.Controls.Add(this.ddlTargetLang);
            this.tabExport.Controls.Add(this.ddlSourceLang);
            this.tabExport.Controls.Add(this.btnExport);
            this.tabExport.Controls.Add(this.lblExport);
            this.tabExport.Location = new System.Drawing.Point(4, 22);
            this.tabExport.Name = "tabExport";
            this.tabExport.Padding = new System.Windows.Forms.Padding(3);
            this.tabExport.Size = new System.Drawing.Size(373, 288);
            this.tabExport.TabIndex = 0;
            this.tabExport.Text = "Export Translation Memories";
            this.tabExport.ToolTipText = "If Client uses Fluency = no, otherwise yes";
            this.tabExport.UseVisualStyleBackColor = true;
            // 
            // ckbxExportAll
            // 
            this.ckbxExportAll.AutoSize = true;
            this.ckbxExportAll.Checked = true;
            this.ckbxExportAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbxExportAll.Location = new System.Drawing.Point(9, 70);
            this.ckbxExportAll.Name = "ckbxExportAll";
            this.ckbxExportAll.Size = new System.Drawing.Size(128, 17);
            this.ckbxExportAll.TabIndex = 60;
            this.ckbxExportAll.Text = "Export all of my TMs";
            this.ckbxExportAll.UseVisualStyleBackColor = true;
            this.ckbxExportAll.CheckedChanged += new System.EventHandler(this.ckbxExportAll_CheckedChanged);
            // 
            // ddlExpClient
            // 
            this.ddlExpClient.Enabled = false;
            this.ddlExpClient.FormattingEnabled = true;
            this.ddlExpClient.Items.AddRange(new object[] { "All" });
            this.ddlExpClient.Location = new System.Drawing.Point(9, 158);
            this.ddlExpClient.Name = "ddlExpClient";
            this.ddlExpClient.Size = new System.Drawing.Size(150, 21);
            this.ddlExpClient.TabIndex = 59;
            this.ddlExpClient.Tag = "client";
            // 
            // lblExpDomain
            // 
            this.lblExpDomain.AutoSize = true;
            this.lblExpDomain.Location = new System.Drawing.Point(233, 89);
            this.lblExpDomain.Name = "lblExpDomain";
            this.lblExpDomain.Size = new System.Drawing.Size(47, 13);
            this.lblExpDomain.TabIndex = 56;
            this.lblExpDomain.Text = "Domain";
            // 
            // ddlExpDomain
            // 
            this.ddlExpDomain.Enabled = false;
            this.ddlExpDomain.FormattingEnabled = true;
            this.ddlExpDomain.Items.AddRange(new object[] { "All" });
            this.ddlExpDomain.Location = new System.Drawing.Point(189, 105);
            this.ddlExpDomain.Name = "ddlExpDomain";
            this.ddlExpDomain.Size = new System.Drawing.Size(150, 21);
            this.ddlExpDomain.TabIndex = 55;
            this.ddlExpDomain.Tag = "domain";
            // 
            // lblExpClient
            // 
            this.lblExpClient.AutoSize = true;
            this.lblExpClient.Location = new System.Drawing.Point(53, 142);
            this.lblExpClient.Name = "lblExpClient";
            this.lblExpClient.Size = new System.Drawing.Size(37, 13);
            this.lblExpClient.TabIndex = 53;
            this.lblExpClient.Text = "Client";
            // 
            // lblExpProject
            // 
            this.lblExpProject.AutoSize = true;
            this.lblExpProject.Location = new System.Drawing.Point(53, 89);
            this.lblExpProject.Name = "lblExpProject";
            this.lblExpProject.Size = new System.Drawing.Size(42, 13);
            this.lblExpProject.TabIndex = 54;
            this.lblExpProject.Text = "Project";
            // 
            // ddlExpProject
            // 
            this.ddlExpProject.Enabled = false;
            this.ddlExpProject.FormattingEnabled = true;
            this.ddlExpProject.Items.AddRange(new object[] { "All" });
            this.ddlExpProject.Location = new System.Drawing.Point(9, 105);
            this.ddlExpProject.Name = "ddlExpProject";
            this.ddlExpProject.Size = new System.Drawing.Size(150, 21);
            this.ddlExpProject.TabIndex = 52;
            this.ddlExpProject.Tag = "project";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(369, 201);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 43;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cbRemoveCodes
            // 
            this.cbRemoveCodes.AutoSize = true;
            this.cbRemoveCodes.Location = new System.Drawing.Point(159, 261);
            this.cbRemoveCodes.Name = "cbRemoveCodes";
            this.cbRemoveCodes.Size = new System.Drawing.Size(206, 17);
            this.cbRemoveCodes.TabIndex = 40;
            this.cbRemoveCodes.Text = "Remove Fluency Codes from export";
            this.toolTip1.SetToolTip(this.cbRemoveCodes, "If your Client uses Fluency, leave unchecked, otherwise check this box.");
            this.cbRemoveCodes.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(55, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 13);
            this.label1.TabIndex = 39;
            this.label1.Text = "Source";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(241, 26);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(39, 13);
            this.label10.TabIndex = 38;
            this.label10.Text = "Target";
            // 
            // ddlTargetLang
            // 
            this.ddlTargetLang.FormattingEnabled = true;
            this.ddlTargetLang.Items.AddRange(LanguageNames);
            this.ddlTargetLang.Location = new System.Drawing.Point(189, 42);
            this.ddlTargetLang.Name = "ddlTargetLang";
            this.ddlTargetLang.Size = new System.Drawing.Size(150, 21);
            this.ddlTargetLang.TabIndex = 2;
            this.ddlTargetLang.SelectedIndexChanged += new System.EventHandler(this.ddlTargetLang_SelectedIndexChanged);
            // 
            // ddlSourceLang
            // 
            this.ddlSourceLang.FormattingEnabled = true;
            this.ddlSourceLang.Items.AddRange(LanguageNames);
            this.ddlSourceLang.Location = new System.Drawing.Point(9, 42);
            this.ddlSourceLang.Name = "ddlSourceLang";
            this.ddlSourceLang.Size = new System.Drawing.Size(150, 21);
            this.ddlSourceLang.TabIndex = 1;
            this.ddlSourceLang.SelectedIndexChanged += new System.EventHandler(this.ddlSourceLang_SelectedIndexChanged);
            // 
            // GetFiltersbackgroundWorker
            // 
            this.GetFiltersbackgroundWorker.WorkerSupportsCancellation = true;
            this.GetFiltersbackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.GetFiltersbackgroundWorker_DoWork);
            this.GetFiltersbackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.GetFiltersbackgroundWorker_RunWorkerCompleted);
            // 
            // ImpExpTMs
            // 
            this.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(381, 314);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ImpExpTMs";
            this.Text = "Import/Export Translation Memories";
            this.tabControl1.ResumeLayout(false);
            this.tabImport.ResumeLayout(false);
            this.tabImport.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabExport.ResumeLayout(false);
            this.tabExport.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnImportBrowse;
        private System.Windows.Forms.ListBox lbLangs;
        private System.Windows.Forms.Label lblSelectLang;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Label lblExport;
        private System.Windows.Forms.ProgressBar progressImport;
        private System.Windows.Forms.Label lblImportStatus;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabImport;
        private System.Windows.Forms.TextBox txtFilePath;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TabPage tabExport;
        private System.Windows.Forms.TextBox txtProject;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtDomain;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox ddlTargetLang;
        private System.Windows.Forms.ComboBox ddlSourceLang;
        private System.Windows.Forms.TextBox txtClient;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox cbRemoveCodes;
        private System.Windows.Forms.Label lblImpSrc;
        private System.Windows.Forms.Label lblImpTar;
        private System.Windows.Forms.ComboBox ddlImportTarLang;
        private System.Windows.Forms.ComboBox ddlImportSrcLang;
        private System.ComponentModel.BackgroundWorker GetFiltersbackgroundWorker;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ComboBox ddlExpClient;
        private System.Windows.Forms.Label lblExpDomain;
        private System.Windows.Forms.ComboBox ddlExpDomain;
        private System.Windows.Forms.Label lblExpClient;
        private System.Windows.Forms.Label lblExpProject;
        private System.Windows.Forms.ComboBox ddlExpProject;
        private System.Windows.Forms.CheckBox ckbxExportAll;
    }
}
