namespace Fluency
{
    partial class ImpExpTerm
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImpExpTerm));
            this.btnExport = new System.Windows.Forms.Button();
            this.lbDomain = new System.Windows.Forms.ListBox();
            this.lblImportFile = new System.Windows.Forms.Label();
            this.txtImportFile = new System.Windows.Forms.TextBox();
            this.btnImportFile = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.cbImportAll = new System.Windows.Forms.CheckBox();
            this.cbDomain = new System.Windows.Forms.CheckBox();
            this.cbLocale = new System.Windows.Forms.CheckBox();
            this.lbLocale = new System.Windows.Forms.ListBox();
            this.cbExportAll = new System.Windows.Forms.CheckBox();
            this.txtDomain = new System.Windows.Forms.TextBox();
            this.lblDomain = new System.Windows.Forms.Label();
            this.lblLocale = new System.Windows.Forms.Label();
            this.lblImportStatus = new System.Windows.Forms.Label();
            this.progressImport = new System.Windows.Forms.ProgressBar();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabImport = new System.Windows.Forms.TabPage();
            this.lblSourceImp = new System.Windows.Forms.Label();
            this.lblTargetImp = new System.Windows.Forms.Label();
            this.ddlTargetLang = new System.Windows.Forms.ComboBox();
            this.ddlSourceLang = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtClient = new System.Windows.Forms.TextBox();
            this.ddlLocale = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtProjectName = new System.Windows.Forms.TextBox();
            this.btnHelp = new System.Windows.Forms.Button();
            this.tabExport = new System.Windows.Forms.TabPage();
            this.ddlExpClient = new System.Windows.Forms.ComboBox();
            this.lblExpLocale = new System.Windows.Forms.Label();
            this.ddlExpLocale = new System.Windows.Forms.ComboBox();
            this.lblExpDomain = new System.Windows.Forms.Label();
            this.ddlExpDomain = new System.Windows.Forms.ComboBox();
            this.lblExpClient = new System.Windows.Forms.Label();
            this.lblExpProject = new System.Windows.Forms.Label();
            this.ddlExpProject = new System.Windows.Forms.ComboBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbTarget2 = new System.Windows.Forms.ComboBox();
            this.cbSource2 = new System.Windows.Forms.ComboBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.GetFilterbackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.tabControl1.SuspendLayout();
            this.tabImport.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabExport.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnExport
            // 
            this.btnExport.Enabled = false;
            this.btnExport.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExport.Location = new System.Drawing.Point(352, 307);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.TabIndex = 12;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // lbDomain
            // 
            this.lbDomain.Enabled = false;
            this.lbDomain.FormattingEnabled = true;
            this.lbDomain.Location = new System.Drawing.Point(6, 77);
            this.lbDomain.Name = "lbDomain";
            this.lbDomain.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbDomain.Size = new System.Drawing.Size(169, 43);
            this.lbDomain.TabIndex = 8;
            // 
            // lblImportFile
            // 
            this.lblImportFile.AutoSize = true;
            this.lblImportFile.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblImportFile.Location = new System.Drawing.Point(8, 19);
            this.lblImportFile.Name = "lblImportFile";
            this.lblImportFile.Size = new System.Drawing.Size(68, 13);
            this.lblImportFile.TabIndex = 21;
            this.lblImportFile.Text = "Choose file:";
            // 
            // txtImportFile
            // 
            this.txtImportFile.Enabled = false;
            this.txtImportFile.Location = new System.Drawing.Point(82, 15);
            this.txtImportFile.Name = "txtImportFile";
            this.txtImportFile.Size = new System.Drawing.Size(211, 22);
            this.txtImportFile.TabIndex = 3;
            // 
            // btnImportFile
            // 
            this.btnImportFile.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImportFile.Location = new System.Drawing.Point(299, 14);
            this.btnImportFile.Name = "btnImportFile";
            this.btnImportFile.Size = new System.Drawing.Size(62, 23);
            this.btnImportFile.TabIndex = 4;
            this.btnImportFile.Text = "Browse";
            this.btnImportFile.UseVisualStyleBackColor = true;
            this.btnImportFile.Click += new System.EventHandler(this.btnImportFile_Click);
            // 
            // btnImport
            // 
            this.btnImport.Enabled = false;
            this.btnImport.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImport.Location = new System.Drawing.Point(9, 303);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(75, 23);
            this.btnImport.TabIndex = 15;
            this.btnImport.Text = "Import";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // cbImportAll
            // 
            this.cbImportAll.AutoSize = true;
            this.cbImportAll.Checked = true;
            this.cbImportAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbImportAll.Enabled = false;
            this.cbImportAll.Location = new System.Drawing.Point(6, 19);
            this.cbImportAll.Name = "cbImportAll";
            this.cbImportAll.Size = new System.Drawing.Size(76, 17);
            this.cbImportAll.TabIndex = 6;
            this.cbImportAll.Text = "Import All";
            this.cbImportAll.UseVisualStyleBackColor = true;
            this.cbImportAll.CheckedChanged += new System.EventHandler(this.cbImportAll_CheckedChanged);
            // 
            // cbDomain
            // 
            this.cbDomain.AutoSize = true;
            this.cbDomain.Enabled = false;
            this.cbDomain.Location = new System.Drawing.Point(6, 54);
            this.cbDomain.Name = "cbDomain";
            this.cbDomain.Size = new System.Drawing.Size(110, 17);
            this.cbDomain.TabIndex = 7;
            this.cbDomain.Text = "Filter by Domain";
            this.cbDomain.UseVisualStyleBackColor = true;
            this.cbDomain.CheckedChanged += new System.EventHandler(this.cbDomain_CheckedChanged);
            // 
            // cbLocale
            // 
            this.cbLocale.AutoSize = true;
            this.cbLocale.Enabled = false;
            this.cbLocale.Location = new System.Drawing.Point(6, 126);
            this.cbLocale.Name = "cbLocale";
            this.cbLocale.Size = new System.Drawing.Size(102, 17);
            this.cbLocale.TabIndex = 9;
            this.cbLocale.Text = "Filter by Locale";
            this.cbLocale.UseVisualStyleBackColor = true;
            this.cbLocale.CheckedChanged += new System.EventHandler(this.cbLocale_CheckedChanged);
            // 
            // lbLocale
            // 
            this.lbLocale.Enabled = false;
            this.lbLocale.FormattingEnabled = true;
            this.lbLocale.Location = new System.Drawing.Point(6, 149);
            this.lbLocale.Name = "lbLocale";
            this.lbLocale.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbLocale.Size = new System.Drawing.Size(169, 43);
            this.lbLocale.TabIndex = 10;
            // 
            // cbExportAll
            // 
            this.cbExportAll.AutoSize = true;
            this.cbExportAll.Checked = true;
            this.cbExportAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbExportAll.Enabled = false;
            this.cbExportAll.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbExportAll.Location = new System.Drawing.Point(16, 53);
            this.cbExportAll.Name = "cbExportAll";
            this.cbExportAll.Size = new System.Drawing.Size(170, 17);
            this.cbExportAll.TabIndex = 3;
            this.cbExportAll.Text = "Export all of my terminology";
            this.cbExportAll.UseVisualStyleBackColor = true;
            this.cbExportAll.CheckedChanged += new System.EventHandler(this.cbExportAll_CheckedChanged);
            // 
            // txtDomain
            // 
            this.txtDomain.Location = new System.Drawing.Point(34, 120);
            this.txtDomain.Name = "txtDomain";
            this.txtDomain.Size = new System.Drawing.Size(156, 22);
            this.txtDomain.TabIndex = 13;
            // 
            // lblDomain
            // 
            this.lblDomain.AutoSize = true;
            this.lblDomain.Location = new System.Drawing.Point(52, 104);
            this.lblDomain.Name = "lblDomain";
            this.lblDomain.Size = new System.Drawing.Size(116, 13);
            this.lblDomain.TabIndex = 17;
            this.lblDomain.Text = "Terminology Domain:";
            this.toolTip1.SetToolTip(this.lblDomain, "Enter a custom Domain.\\nAll entries will be aadded with this domain.");
            // 
            // lblLocale
            // 
            this.lblLocale.AutoSize = true;
            this.lblLocale.Location = new System.Drawing.Point(60, 148);
            this.lblLocale.Name = "lblLocale";
            this.lblLocale.Size = new System.Drawing.Size(108, 13);
            this.lblLocale.TabIndex = 18;
            this.lblLocale.Text = "Terminology Locale:";
            this.toolTip1.SetToolTip(this.lblLocale, "Enter a custom Locale.\\nAll entries will be aadded with this locale.");
            // 
            // lblImportStatus
            // 
            this.lblImportStatus.AutoSize = true;
            this.lblImportStatus.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblImportStatus.Location = new System.Drawing.Point(99, 287);
            this.lblImportStatus.Name = "lblImportStatus";
            this.lblImportStatus.Size = new System.Drawing.Size(87, 13);
            this.lblImportStatus.TabIndex = 20;
            this.lblImportStatus.Text = "Import status ...";
            this.lblImportStatus.Visible = false;
            // 
            // progressImport
            // 
            this.progressImport.Location = new System.Drawing.Point(102, 303);
            this.progressImport.Name = "progressImport";
            this.progressImport.Size = new System.Drawing.Size(333, 23);
            this.progressImport.TabIndex = 19;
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
            this.tabControl1.Size = new System.Drawing.Size(459, 364);
            this.tabControl1.TabIndex = 20;
            // 
            // tabImport
            // 
            this.tabImport.Controls.Add(this.lblSourceImp);
            this.tabImport.Controls.Add(this.lblTargetImp);
            this.tabImport.Controls.Add(this.ddlTargetLang);
            this.tabImport.Controls.Add(this.ddlSourceLang);
            this.tabImport.Controls.Add(this.groupBox2);
            this.tabImport.Controls.Add(this.groupBox1);
            this.tabImport.Controls.Add(this.btnHelp);
            this.tabImport.Controls.Add(this.btnImport);
            this.tabImport.Controls.Add(this.btnImportFile);
            this.tabImport.Controls.Add(this.txtImportFile);
            this.tabImport.Controls.Add(this.lblImportFile);
            this.tabImport.Controls.Add(this.progressImport);
            this.tabImport.Controls.Add(this.lblImportStatus);
            this.tabImport.Location = new System.Drawing.Point(4, 22);
            this.tabImport.Name = "tabImport";
            this.tabImport.Padding = new System.Windows.Forms.Padding(3);
            this.tabImport.Size = new System.Drawing.Size(451, 338);
            this.tabImport.TabIndex = 1;
            this.tabImport.Text = "Import Terminology";
            this.tabImport.UseVisualStyleBackColor = true;
            // 
            // lblSourceImp
            // 
            this.lblSourceImp.AutoSize = true;
            this.lblSourceImp.Enabled = false;
            this.lblSourceImp.Location = new System.Drawing.Point(8, 51);
            this.lblSourceImp.Name = "lblSourceImp";
            this.lblSourceImp.Size = new System.Drawing.Size(42, 13);
            this.lblSourceImp.TabIndex = 39;
            this.lblSourceImp.Text = "Source";
            // 
            // lblTargetImp
            // 
            this.lblTargetImp.AutoSize = true;
            this.lblTargetImp.Enabled = false;
            this.lblTargetImp.Location = new System.Drawing.Point(240, 51);
            this.lblTargetImp.Name = "lblTargetImp";
            this.lblTargetImp.Size = new System.Drawing.Size(39, 13);
            this.lblTargetImp.TabIndex = 38;
            this.lblTargetImp.Text = "Target";
            // 
            // ddlTargetLang
            // 
            this.ddlTargetLang.Enabled = false;
            this.ddlTargetLang.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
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
            this.ddlTargetLang.Location = new System.Drawing.Point(285, 48);
            this.ddlTargetLang.Name = "ddlTargetLang";
            this.ddlTargetLang.Size = new System.Drawing.Size(150, 21);
            this.ddlTargetLang.TabIndex = 2;
            this.ddlTargetLang.SelectedIndexChanged += new System.EventHandler(this.ddlTargetLang_SelectedIndexChanged);
            // 
            // ddlSourceLang
            // 
            this.ddlSourceLang.Enabled = false;
            this.ddlSourceLang.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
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
            this.ddlSourceLang.Location = new System.Drawing.Point(54, 48);
            this.ddlSourceLang.Name = "ddlSourceLang";
            this.ddlSourceLang.Size = new System.Drawing.Size(150, 21);
            this.ddlSourceLang.TabIndex = 1;
            this.ddlSourceLang.SelectedIndexChanged += new System.EventHandler(this.ddlSourceLang_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lbLocale);
            this.groupBox2.Controls.Add(this.lbDomain);
            this.groupBox2.Controls.Add(this.cbImportAll);
            this.groupBox2.Controls.Add(this.cbLocale);
            this.groupBox2.Controls.Add(this.cbDomain);
            this.groupBox2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(11, 86);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(193, 198);
            this.groupBox2.TabIndex = 32;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Filters";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtClient);
            this.groupBox1.Controls.Add(this.ddlLocale);
            this.groupBox1.Controls.Add(this.txtDomain);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.lblDomain);
            this.groupBox1.Controls.Add(this.txtProjectName);
            this.groupBox1.Controls.Add(this.lblLocale);
            this.groupBox1.Location = new System.Drawing.Point(210, 87);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(225, 197);
            this.groupBox1.TabIndex = 31;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Optional Assignment";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(75, 60);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(71, 13);
            this.label5.TabIndex = 31;
            this.label5.Text = "Client name:";
            this.toolTip1.SetToolTip(this.label5, "Enter a custom Domain.\\nAll entries will be aadded with this domain.");
            // 
            // txtClient
            // 
            this.txtClient.Location = new System.Drawing.Point(34, 76);
            this.txtClient.Name = "txtClient";
            this.txtClient.Size = new System.Drawing.Size(156, 22);
            this.txtClient.TabIndex = 12;
            // 
            // ddlLocale
            // 
            this.ddlLocale.DropDownWidth = 150;
            this.ddlLocale.FormattingEnabled = true;
            this.ddlLocale.Items.AddRange(new object[] {
            "AFGHANISTAN",
            "ALAND ISLANDS",
            "ALBANIA",
            "ALGERIA",
            "AMERICAN SAMOA",
            "ANDORRA",
            "ANGOLA",
            "ANGUILLA",
            "ANTARCTICA",
            "ANTIGUA AND BARBUDA",
            "ARGENTINA",
            "ARMENIA",
            "ARUBA",
            "AUSTRALIA",
            "AUSTRIA",
            "AZERBAIJAN",
            "BAHAMAS",
            "BAHRAIN",
            "BANGLADESH",
            "BARBADOS",
            "BELARUS",
            "BELGIUM",
            "BELIZE",
            "BENIN",
            "BERMUDA",
            "BHUTAN",
            "BOLIVIA, PLURINATIONAL STATE OF",
            "BOSNIA AND HERZEGOVINA",
            "BOTSWANA",
            "BOUVET ISLAND",
            "BRAZIL",
            "BRITISH INDIAN OCEAN TERRITORY",
            "BRUNEI DARUSSALAM",
            "BULGARIA",
            "BURKINA FASO",
            "BURUNDI",
            "CAMBODIA",
            "CAMEROON",
            "CANADA",
            "CAPE VERDE",
            "CAYMAN ISLANDS",
            "CENTRAL AFRICAN REPUBLIC",
            "CHAD",
            "CHILE",
            "CHINA",
            "CHRISTMAS ISLAND",
            "COCOS (KEELING) ISLANDS",
            "COLOMBIA",
            "COMOROS",
            "CONGO",
            "CONGO, THE DEMOCRATIC REPUBLIC OF THE",
            "COOK ISLANDS",
            "COSTA RICA",
            "CÔTE D'IVOIRE",
            "CROATIA",
            "CUBA",
            "CYPRUS",
            "CZECH REPUBLIC",
            "DENMARK",
            "DJIBOUTI",
            "DOMINICA",
            "DOMINICAN REPUBLIC",
            "ECUADOR",
            "EGYPT",
            "EL SALVADOR",
            "EQUATORIAL GUINEA",
            "ERITREA",
            "ESTONIA",
            "ETHIOPIA",
            "FALKLAND ISLANDS (MALVINAS)",
            "FAROE ISLANDS",
            "FIJI",
            "FINLAND",
            "FRANCE",
            "FRENCH GUIANA",
            "FRENCH POLYNESIA",
            "FRENCH SOUTHERN TERRITORIES",
            "GABON",
            "GAMBIA",
            "GEORGIA",
            "GERMANY",
            "GHANA",
            "GIBRALTAR",
            "GREECE",
            "GREENLAND",
            "GRENADA",
            "GUADELOUPE",
            "GUAM",
            "GUATEMALA",
            "GUERNSEY",
            "GUINEA",
            "GUINEA-BISSAU",
            "GUYANA",
            "HAITI",
            "HEARD ISLAND AND MCDONALD ISLANDS",
            "HOLY SEE (VATICAN CITY STATE)",
            "HONDURAS",
            "HONG KONG",
            "HUNGARY",
            "ICELAND",
            "INDIA",
            "INDONESIA",
            "IRAN, ISLAMIC REPUBLIC OF",
            "IRAQ",
            "IRELAND",
            "ISLE OF MAN",
            "ISRAEL",
            "ITALY",
            "JAMAICA",
            "JAPAN",
            "JERSEY",
            "JORDAN",
            "KAZAKHSTAN",
            "KENYA",
            "KIRIBATI",
            "KOREA, DEMOCRATIC PEOPLE'S REPUBLIC OF",
            "KOREA, REPUBLIC OF",
            "KUWAIT",
            "KYRGYZSTAN",
            "LAO PEOPLE'S DEMOCRATIC REPUBLIC",
            "LATVIA",
            "LEBANON",
            "LESOTHO",
            "LIBERIA",
            "LIBYAN ARAB JAMAHIRIYA",
            "LIECHTENSTEIN",
            "LITHUANIA",
            "LUXEMBOURG",
            "MACAO",
            "MACEDONIA, THE FORMER YUGOSLAV REPUBLIC OF",
            "MADAGASCAR",
            "MALAWI",
            "MALAYSIA",
            "MALDIVES",
            "MALI",
            "MALTA",
            "MARSHALL ISLANDS",
            "MARTINIQUE",
            "MAURITANIA",
            "MAURITIUS",
            "MAYOTTE",
            "MEXICO",
            "MICRONESIA, FEDERATED STATES OF",
            "MOLDOVA, REPUBLIC OF",
            "MONACO",
            "MONGOLIA",
            "MONTENEGRO",
            "MONTSERRAT",
            "MOROCCO",
            "MOZAMBIQUE",
            "MYANMAR",
            "NAMIBIA",
            "NAURU",
            "NEPAL",
            "NETHERLANDS",
            "NETHERLANDS ANTILLES",
            "NEW CALEDONIA",
            "NEW ZEALAND",
            "NICARAGUA",
            "NIGER",
            "NIGERIA",
            "NIUE",
            "NORFOLK ISLAND",
            "NORTHERN MARIANA ISLANDS",
            "NORWAY",
            "OMAN",
            "PAKISTAN",
            "PALAU",
            "PALESTINIAN TERRITORY, OCCUPIED",
            "PANAMA",
            "PAPUA NEW GUINEA",
            "PARAGUAY",
            "PERU",
            "PHILIPPINES",
            "PITCAIRN",
            "POLAND",
            "PORTUGAL",
            "PUERTO RICO",
            "QATAR",
            "REUNION",
            "ROMANIA",
            "RUSSIAN FEDERATION",
            "RWANDA",
            "SAINT BARTHÉLEMY",
            "SAINT HELENA, ASCENSION AND TRISTAN DA CUNHA",
            "SAINT KITTS AND NEVIS",
            "SAINT LUCIA",
            "SAINT MARTIN",
            "SAINT PIERRE AND MIQUELON",
            "SAINT VINCENT AND THE GRENADINES",
            "SAMOA",
            "SAN MARINO",
            "SAO TOME AND PRINCIPE",
            "SAUDI ARABIA",
            "SENEGAL",
            "SERBIA",
            "SEYCHELLES",
            "SIERRA LEONE",
            "SINGAPORE",
            "SLOVAKIA",
            "SLOVENIA",
            "SOLOMON ISLANDS",
            "SOMALIA",
            "SOUTH AFRICA",
            "SOUTH GEORGIA AND THE SOUTH SANDWICH ISLANDS",
            "SPAIN",
            "SRI LANKA",
            "SUDAN",
            "SURINAME",
            "SVALBARD AND JAN MAYEN",
            "SWAZILAND",
            "SWEDEN",
            "SWITZERLAND",
            "SYRIAN ARAB REPUBLIC",
            "TAIWAN, PROVINCE OF CHINA",
            "TAJIKISTAN",
            "TANZANIA, UNITED REPUBLIC OF",
            "THAILAND",
            "TIMOR-LESTE",
            "TOGO",
            "TOKELAU",
            "TONGA",
            "TRINIDAD AND TOBAGO",
            "TUNISIA",
            "TURKEY",
            "TURKMENISTAN",
            "TURKS AND CAICOS ISLANDS",
            "TUVALU",
            "UGANDA",
            "UKRAINE",
            "UNITED ARAB EMIRATES",
            "UNITED KINGDOM",
            "UNITED STATES",
            "UNITED STATES MINOR OUTLYING ISLANDS",
            "URUGUAY",
            "UZBEKISTAN",
            "VANUATU",
            "VENEZUELA, BOLIVARIAN REPUBLIC OF",
            "VIET NAM",
            "VIRGIN ISLANDS, BRITISH",
            "VIRGIN ISLANDS, U.S.",
            "WALLIS AND FUTUNA",
            "WESTERN SAHARA",
            "YEMEN",
            "ZAMBIA",
            "ZIMBABWE"});
            this.ddlLocale.Location = new System.Drawing.Point(34, 164);
            this.ddlLocale.Name = "ddlLocale";
            this.ddlLocale.Size = new System.Drawing.Size(156, 21);
            this.ddlLocale.TabIndex = 14;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(75, 18);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(76, 13);
            this.label4.TabIndex = 29;
            this.label4.Text = "Project name:";
            this.toolTip1.SetToolTip(this.label4, "Enter a custom Domain.\\nAll entries will be aadded with this domain.");
            // 
            // txtProjectName
            // 
            this.txtProjectName.Location = new System.Drawing.Point(34, 34);
            this.txtProjectName.Name = "txtProjectName";
            this.txtProjectName.Size = new System.Drawing.Size(156, 22);
            this.txtProjectName.TabIndex = 11;
            // 
            // btnHelp
            // 
            this.btnHelp.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnHelp.Location = new System.Drawing.Point(373, 14);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(62, 23);
            this.btnHelp.TabIndex = 5;
            this.btnHelp.Text = "Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // tabExport
            // 
            this.tabExport.Controls.Add(this.ddlExpClient);
            this.tabExport.Controls.Add(this.lblExpLocale);
            this.tabExport.Controls.Add(this.ddlExpLocale);
            this.tabExport.Controls.Add(this.lblExpDomain);
            this.tabExport.Controls.Add(this.ddlExpDomain);
            this.tabExport.Controls.Add(this.lblExpClient);
            this.tabExport.Controls.Add(this.lblExpProject);
            this.tabExport.Controls.Add(this.ddlExpProject);
            this.tabExport.Controls.Add(this.btnCancel);
            this.tabExport.Controls.Add(this.label1);
            this.tabExport.Controls.Add(this.label2);
            this.tabExport.Controls.Add(this.cbTarget2);
            this.tabExport.Controls.Add(this.cbSource2);
            this.tabExport.Controls.Add(this.cbExportAll);
            this.tabExport.Controls.Add(this.btnExport);
            this.tabExport.Location = new System.Drawing.Point(4, 22);
            this.tabExport.Name = "tabExport";
            this.tabExport.Padding = new System.Windows.Forms.Padding(3);
            this.tabExport.Size = new System.Drawing.Size(451, 338);
            this.tabExport.TabIndex = 0;
            this.tabExport.Text = "Export Terminology";
            this.tabExport.UseVisualStyleBackColor = true;
            // 
            // ddlExpClient
            // 
            this.ddlExpClient.Enabled = false;
            this.ddlExpClient.FormattingEnabled = true;
            this.ddlExpClient.Items.AddRange(new object[] {
            "All"});
            this.ddlExpClient.Location = new System.Drawing.Point(15, 147);
            this.ddlExpClient.Name = "ddlExpClient";
            this.ddlExpClient.Size = new System.Drawing.Size(136, 21);
            this.ddlExpClient.TabIndex = 51;
            this.ddlExpClient.Tag = "client";
            // 
            // lblExpLocale
            // 
            this.lblExpLocale.AutoSize = true;
            this.lblExpLocale.Location = new System.Drawing.Point(296, 80);
            this.lblExpLocale.Name = "lblExpLocale";
            this.lblExpLocale.Size = new System.Drawing.Size(39, 13);
            this.lblExpLocale.TabIndex = 50;
            this.lblExpLocale.Text = "Locale";
            // 
            // ddlExpLocale
            // 
            this.ddlExpLocale.Enabled = false;
            this.ddlExpLocale.FormattingEnabled = true;
            this.ddlExpLocale.Items.AddRange(new object[] {
            "All"});
            this.ddlExpLocale.Location = new System.Drawing.Point(299, 96);
            this.ddlExpLocale.Name = "ddlExpLocale";
            this.ddlExpLocale.Size = new System.Drawing.Size(136, 21);
            this.ddlExpLocale.TabIndex = 49;
            this.ddlExpLocale.Tag = "locale";
            // 
            // lblExpDomain
            // 
            this.lblExpDomain.AutoSize = true;
            this.lblExpDomain.Location = new System.Drawing.Point(154, 80);
            this.lblExpDomain.Name = "lblExpDomain";
            this.lblExpDomain.Size = new System.Drawing.Size(47, 13);
            this.lblExpDomain.TabIndex = 48;
            this.lblExpDomain.Text = "Domain";
            // 
            // ddlExpDomain
            // 
            this.ddlExpDomain.Enabled = false;
            this.ddlExpDomain.FormattingEnabled = true;
            this.ddlExpDomain.Items.AddRange(new object[] {
            "All"});
            this.ddlExpDomain.Location = new System.Drawing.Point(157, 96);
            this.ddlExpDomain.Name = "ddlExpDomain";
            this.ddlExpDomain.Size = new System.Drawing.Size(136, 21);
            this.ddlExpDomain.TabIndex = 47;
            this.ddlExpDomain.Tag = "domain";
            // 
            // lblExpClient
            // 
            this.lblExpClient.AutoSize = true;
            this.lblExpClient.Location = new System.Drawing.Point(12, 131);
            this.lblExpClient.Name = "lblExpClient";
            this.lblExpClient.Size = new System.Drawing.Size(37, 13);
            this.lblExpClient.TabIndex = 46;
            this.lblExpClient.Text = "Client";
            // 
            // lblExpProject
            // 
            this.lblExpProject.AutoSize = true;
            this.lblExpProject.Location = new System.Drawing.Point(12, 80);
            this.lblExpProject.Name = "lblExpProject";
            this.lblExpProject.Size = new System.Drawing.Size(42, 13);
            this.lblExpProject.TabIndex = 46;
            this.lblExpProject.Text = "Project";
            // 
            // ddlExpProject
            // 
            this.ddlExpProject.Enabled = false;
            this.ddlExpProject.FormattingEnabled = true;
            this.ddlExpProject.Items.AddRange(new object[] {
            "All"});
            this.ddlExpProject.Location = new System.Drawing.Point(15, 96);
            this.ddlExpProject.Name = "ddlExpProject";
            this.ddlExpProject.Size = new System.Drawing.Size(136, 21);
            this.ddlExpProject.TabIndex = 45;
            this.ddlExpProject.Tag = "project";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(444, 330);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 44;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 13);
            this.label1.TabIndex = 43;
            this.label1.Text = "Source";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(226, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(39, 13);
            this.label2.TabIndex = 42;
            this.label2.Text = "Target";
            // 
            // cbTarget2
            // 
            this.cbTarget2.FormattingEnabled = true;
            this.cbTarget2.Items.AddRange(new object[] {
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
            this.cbTarget2.Location = new System.Drawing.Point(277, 16);
            this.cbTarget2.Name = "cbTarget2";
            this.cbTarget2.Size = new System.Drawing.Size(150, 21);
            this.cbTarget2.TabIndex = 2;
            this.cbTarget2.Tag = "";
            this.cbTarget2.SelectedIndexChanged += new System.EventHandler(this.cbTarget2_SelectedIndexChanged);
            // 
            // cbSource2
            // 
            this.cbSource2.FormattingEnabled = true;
            this.cbSource2.Items.AddRange(new object[] {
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
            this.cbSource2.Location = new System.Drawing.Point(58, 16);
            this.cbSource2.Name = "cbSource2";
            this.cbSource2.Size = new System.Drawing.Size(150, 21);
            this.cbSource2.TabIndex = 1;
            this.cbSource2.Tag = "";
            this.cbSource2.SelectedIndexChanged += new System.EventHandler(this.cbSource2_SelectedIndexChanged);
            // 
            // GetFilterbackgroundWorker
            // 
            this.GetFilterbackgroundWorker.WorkerSupportsCancellation = true;
            this.GetFilterbackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.GetFilterbackgroundWorker_DoWork);
            this.GetFilterbackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.GetFilterbackgroundWorker_RunWorkerCompleted);
            // 
            // ImpExpTerm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(459, 364);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(475, 402);
            this.MinimumSize = new System.Drawing.Size(475, 402);
            this.Name = "ImpExpTerm";
            this.Text = "Terminology";
            this.tabControl1.ResumeLayout(false);
            this.tabImport.ResumeLayout(false);
            this.tabImport.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabExport.ResumeLayout(false);
            this.tabExport.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.ListBox lbDomain;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Label lblImportFile;
        private System.Windows.Forms.TextBox txtImportFile;
        private System.Windows.Forms.Button btnImportFile;
        private System.Windows.Forms.CheckBox cbImportAll;
        private System.Windows.Forms.CheckBox cbDomain;
        private System.Windows.Forms.CheckBox cbLocale;
        private System.Windows.Forms.ListBox lbLocale;
        private System.Windows.Forms.CheckBox cbExportAll;
        private System.Windows.Forms.TextBox txtDomain;
        private System.Windows.Forms.Label lblDomain;
        private System.Windows.Forms.Label lblLocale;
        private System.Windows.Forms.Label lblImportStatus;
        private System.Windows.Forms.ProgressBar progressImport;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabExport;
        private System.Windows.Forms.TabPage tabImport;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ComboBox ddlLocale;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtProjectName;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lblSourceImp;
        private System.Windows.Forms.Label lblTargetImp;
        private System.Windows.Forms.ComboBox ddlTargetLang;
        private System.Windows.Forms.ComboBox ddlSourceLang;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbTarget2;
        private System.Windows.Forms.ComboBox cbSource2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtClient;
        private System.ComponentModel.BackgroundWorker GetFilterbackgroundWorker;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ComboBox ddlExpDomain;
        private System.Windows.Forms.Label lblExpProject;
        private System.Windows.Forms.ComboBox ddlExpProject;
        private System.Windows.Forms.Label lblExpDomain;
        private System.Windows.Forms.ComboBox ddlExpLocale;
        private System.Windows.Forms.Label lblExpLocale;
        private System.Windows.Forms.ComboBox ddlExpClient;
        private System.Windows.Forms.Label lblExpClient;
    }
}
