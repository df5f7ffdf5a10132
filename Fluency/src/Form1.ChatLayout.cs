/*
 * Designer setup for the form: configures the URL3, URL4, Google Translate and chat tabs, hooks
 * the background workers' events, then resumes layout across the form's containers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Media;
using BCL.EasyConverterLib;
using BCL.EasyConverterLib.EnumConstants;
using Wordnik;
using System.Web;
using System.Security.Cryptography;

[assembly: CLSCompliant(true)]
namespace Fluency
{
    public partial class Form1 : Form, IDualDocSerchable

    {
        #region InitializeComponentCode

        private void InitializeComponentPart5()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            // 
            // MyURL2toolStrip2
            // 
            MyURL2toolStrip2.TabIndex = 2;
            // 
            // btnMyURL2Back
            // 
            btnMyURL2Back.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnMyURL2Back.Image = ((System.Drawing.Image)(resources.GetObject("btnMyURL2Back.Image")));
            btnMyURL2Back.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnMyURL2Back.Name = "btnMyURL2Back";
            btnMyURL2Back.Size = new System.Drawing.Size(23, 22);
            btnMyURL2Back.Text = "Back";
            btnMyURL2Back.Click += new System.EventHandler(btnMyURL2Back_Click);
            // 
            // btnMyURL2Forward
            // 
            btnMyURL2Forward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnMyURL2Forward.Image = ((System.Drawing.Image)(resources.GetObject("btnMyURL2Forward.Image")));
            btnMyURL2Forward.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnMyURL2Forward.Name = "btnMyURL2Forward";
            btnMyURL2Forward.Size = new System.Drawing.Size(23, 22);
            btnMyURL2Forward.Text = "Forward";
            btnMyURL2Forward.Click += new System.EventHandler(btnMyURL2Forward_Click);
            // 
            // toolStripLabel4
            // 
            toolStripLabel4.Name = "toolStripLabel4";
            toolStripLabel4.Size = new System.Drawing.Size(31, 22);
            toolStripLabel4.Text = "URL:";
            // 
            // urlMyURL2
            // 
            urlMyURL2.Name = "urlMyURL2";
            urlMyURL2.Size = new System.Drawing.Size(250, 25);
            urlMyURL2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(urlMyURL2_KeyPress);
            // 
            // btnMyURL2Go
            // 
            btnMyURL2Go.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnMyURL2Go.Image = ((System.Drawing.Image)(resources.GetObject("btnMyURL2Go.Image")));
            btnMyURL2Go.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnMyURL2Go.Name = "btnMyURL2Go";
            btnMyURL2Go.Size = new System.Drawing.Size(23, 22);
            btnMyURL2Go.Text = "Go";
            btnMyURL2Go.Click += new System.EventHandler(btnMyURL2Go_Click);
            // 
            // btnMyURL2Grow
            // 
            btnMyURL2Grow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            btnMyURL2Grow.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnMyURL2Grow.Name = "btnMyURL2Grow";
            btnMyURL2Grow.Size = new System.Drawing.Size(94, 22);
            btnMyURL2Grow.Text = "Expand Browser";
            btnMyURL2Grow.Click += new System.EventHandler(ExpandBrowsers);
            // 
            // tabURL3
            // 
            tabURL3.Controls.Add(this.toolStripContainerURL3);
            tabURL3.Location = new System.Drawing.Point(4, 40);
            tabURL3.Name = "tabURL3";
            tabURL3.Size = new System.Drawing.Size(506, 209);
            tabURL3.TabIndex = 10;
            tabURL3.Text = "My URL3";
            tabURL3.UseVisualStyleBackColor = true;
            // 
            // toolStripContainerURL3
            // 
            toolStripContainerURL3.BottomToolStripPanelVisible = false;
            // 
            // toolStripContainerURL3.ContentPanel
            // 
            toolStripContainerURL3.ContentPanel.Controls.Add(this.MywebBrowserURL3);
            toolStripContainerURL3.ContentPanel.Size = new System.Drawing.Size(506, 184);
            toolStripContainerURL3.Dock = System.Windows.Forms.DockStyle.Fill;
            toolStripContainerURL3.LeftToolStripPanelVisible = false;
            toolStripContainerURL3.Location = new System.Drawing.Point(0, 0);
            toolStripContainerURL3.Name = "toolStripContainerURL3";
            toolStripContainerURL3.RightToolStripPanelVisible = false;
            toolStripContainerURL3.Size = new System.Drawing.Size(506, 209);
            toolStripContainerURL3.TabIndex = 4;
            toolStripContainerURL3.Text = "toolStripContainer1";
            // 
            // toolStripContainerURL3.TopToolStripPanel
            // 
            toolStripContainerURL3.TopToolStripPanel.Controls.Add(this.MyURL3toolStrip1);
            // 
            // MywebBrowserURL3
            // 
            MywebBrowserURL3.AllowWebBrowserDrop = false;
            MywebBrowserURL3.Dock = System.Windows.Forms.DockStyle.Fill;
            MywebBrowserURL3.Location = new System.Drawing.Point(0, 0);
            MywebBrowserURL3.MinimumSize = new System.Drawing.Size(20, 20);
            MywebBrowserURL3.Name = "MywebBrowserURL3";
            MywebBrowserURL3.Size = new System.Drawing.Size(506, 184);
            MywebBrowserURL3.TabIndex = 2;
            MywebBrowserURL3.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.webBrowser_PreviewKeyDown);
            // 
            // MyURL3toolStrip1
            // 
            MyURL3toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            MyURL3toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            btnMyURL3Back,
            btnMyURL3Forward,
            toolStripLabel6,
            urlMyURL3,
            btnMyURL3Go,
            btnMyURL3Grow});
            MyURL3toolStrip1.Location = new System.Drawing.Point(0, 0);
            MyURL3toolStrip1.Name = "MyURL3toolStrip1";
            MyURL3toolStrip1.Size = new System.Drawing.Size(506, 25);
            MyURL3toolStrip1.Stretch = true;
            MyURL3toolStrip1.TabIndex = 3;
            // 
            // btnMyURL3Back
            // 
            btnMyURL3Back.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnMyURL3Back.Image = ((System.Drawing.Image)(resources.GetObject("btnMyURL3Back.Image")));
            btnMyURL3Back.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnMyURL3Back.Name = "btnMyURL3Back";
            btnMyURL3Back.Size = new System.Drawing.Size(23, 22);
            btnMyURL3Back.Text = "Back";
            btnMyURL3Back.Click += new System.EventHandler(btnMyURL3Back_Click);
            // 
            // btnMyURL3Forward
            // 
            btnMyURL3Forward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnMyURL3Forward.Image = ((System.Drawing.Image)(resources.GetObject("btnMyURL3Forward.Image")));
            btnMyURL3Forward.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnMyURL3Forward.Name = "btnMyURL3Forward";
            btnMyURL3Forward.Size = new System.Drawing.Size(23, 22);
            btnMyURL3Forward.Text = "Forward";
            btnMyURL3Forward.Click += new System.EventHandler(btnMyURL3Forward_Click);
            // 
            // toolStripLabel6
            // 
            toolStripLabel6.Name = "toolStripLabel6";
            toolStripLabel6.Size = new System.Drawing.Size(31, 22);
            toolStripLabel6.Text = "URL:";
            // 
            // urlMyURL3
            // 
            urlMyURL3.Name = "urlMyURL3";
            urlMyURL3.Size = new System.Drawing.Size(250, 25);
            urlMyURL3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(urlMyURL3_KeyPress);
            // 
            // btnMyURL3Go
            // 
            btnMyURL3Go.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnMyURL3Go.Image = ((System.Drawing.Image)(resources.GetObject("btnMyURL3Go.Image")));
            btnMyURL3Go.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnMyURL3Go.Name = "btnMyURL3Go";
            btnMyURL3Go.Size = new System.Drawing.Size(23, 22);
            btnMyURL3Go.Text = "Go";
            btnMyURL3Go.Click += new System.EventHandler(btnMyURL3Go_Click);
            // 
            // btnMyURL3Grow
            // 
            btnMyURL3Grow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            btnMyURL3Grow.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnMyURL3Grow.Name = "btnMyURL3Grow";
            btnMyURL3Grow.Size = new System.Drawing.Size(94, 22);
            btnMyURL3Grow.Text = "Expand Browser";
            btnMyURL3Grow.Click += new System.EventHandler(ExpandBrowsers);
            // 
            // tabURL4
            // 
            tabURL4.Controls.Add(this.toolStripContainer4);
            tabURL4.Location = new System.Drawing.Point(4, 40);
            tabURL4.Name = "tabURL4";
            tabURL4.Size = new System.Drawing.Size(506, 209);
            tabURL4.TabIndex = 11;
            tabURL4.Text = "My URL4";
            tabURL4.UseVisualStyleBackColor = true;
            // 
            // toolStripContainer4.ContentPanel
            // 
            toolStripContainer4.ContentPanel.Controls.Add(this.MywebBrowserURL4);
            toolStripContainer4.ContentPanel.Size = new System.Drawing.Size(506, 184);
            toolStripContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            toolStripContainer4.LeftToolStripPanelVisible = false;
            toolStripContainer4.Location = new System.Drawing.Point(0, 0);
            toolStripContainer4.Name = "toolStripContainer4";
            toolStripContainer4.RightToolStripPanelVisible = false;
            toolStripContainer4.Size = new System.Drawing.Size(506, 209);
            toolStripContainer4.TabIndex = 4;
            toolStripContainer4.Text = "toolStripContainer1";
            // 
            // toolStripContainer4.TopToolStripPanel
            // 
            toolStripContainer4.TopToolStripPanel.Controls.Add(this.MyURL4toolStrip1);
            // 
            // MywebBrowserURL4
            // 
            MywebBrowserURL4.AllowWebBrowserDrop = false;
            MywebBrowserURL4.Dock = System.Windows.Forms.DockStyle.Fill;
            MywebBrowserURL4.Location = new System.Drawing.Point(0, 0);
            MywebBrowserURL4.MinimumSize = new System.Drawing.Size(20, 20);
            MywebBrowserURL4.Name = "MywebBrowserURL4";
            MywebBrowserURL4.Size = new System.Drawing.Size(506, 184);
            MywebBrowserURL4.TabIndex = 2;
            MywebBrowserURL4.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.webBrowser_PreviewKeyDown);
            // 
            // MyURL4toolStrip1
            // 
            MyURL4toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            MyURL4toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            btnMyURL4Back,
            btnMyURL4Forward,
            toolStripLabel7,
            urlMyURL4,
            btnMyURL4Go,
            btnMyURL4Grow});
            MyURL4toolStrip1.Location = new System.Drawing.Point(0, 0);
            MyURL4toolStrip1.Name = "MyURL4toolStrip1";
            MyURL4toolStrip1.Size = new System.Drawing.Size(506, 25);
            MyURL4toolStrip1.Stretch = true;
            MyURL4toolStrip1.TabIndex = 3;
            // 
            // btnMyURL4Back
            // 
            btnMyURL4Back.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnMyURL4Back.Image = ((System.Drawing.Image)(resources.GetObject("btnMyURL4Back.Image")));
            btnMyURL4Back.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnMyURL4Back.Name = "btnMyURL4Back";
            btnMyURL4Back.Size = new System.Drawing.Size(23, 22);
            btnMyURL4Back.Text = "Back";
            btnMyURL4Back.Click += new System.EventHandler(btnMyURL4Back_Click);
            // 
            // btnMyURL4Forward
            // 
            btnMyURL4Forward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnMyURL4Forward.Image = ((System.Drawing.Image)(resources.GetObject("btnMyURL4Forward.Image")));
            btnMyURL4Forward.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnMyURL4Forward.Name = "btnMyURL4Forward";
            btnMyURL4Forward.Size = new System.Drawing.Size(23, 22);
            btnMyURL4Forward.Text = "Forward";
            btnMyURL4Forward.Click += new System.EventHandler(btnMyURL4Forward_Click);
            // 
            // toolStripLabel7
            // 
            toolStripLabel7.Name = "toolStripLabel7";
            toolStripLabel7.Size = new System.Drawing.Size(31, 22);
            toolStripLabel7.Text = "URL:";
            // 
            // urlMyURL4
            // 
            urlMyURL4.Name = "urlMyURL4";
            urlMyURL4.Size = new System.Drawing.Size(250, 25);
            urlMyURL4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(urlMyURL4_KeyPress);
            // 
            // btnMyURL4Go
            // 
            btnMyURL4Go.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnMyURL4Go.Image = ((System.Drawing.Image)(resources.GetObject("btnMyURL4Go.Image")));
            btnMyURL4Go.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnMyURL4Go.Name = "btnMyURL4Go";
            btnMyURL4Go.Size = new System.Drawing.Size(23, 22);
            btnMyURL4Go.Text = "Go";
            btnMyURL4Go.Click += new System.EventHandler(btnMyURL4Go_Click);
            // 
            // btnMyURL4Grow
            // 
            btnMyURL4Grow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            btnMyURL4Grow.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnMyURL4Grow.Name = "btnMyURL4Grow";
            btnMyURL4Grow.Size = new System.Drawing.Size(94, 22);
            btnMyURL4Grow.Text = "Expand Browser";
            btnMyURL4Grow.Click += new System.EventHandler(ExpandBrowsers);
            // 
            // tabGoogleTranslate
            // 
            tabGoogleTranslate.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            tabGoogleTranslate.Controls.Add(this.webBrowserGoogleTranslate);
            tabGoogleTranslate.Location = new System.Drawing.Point(4, 40);
            tabGoogleTranslate.Name = "tabGoogleTranslate";
            tabGoogleTranslate.Size = new System.Drawing.Size(506, 209);
            tabGoogleTranslate.TabIndex = 5;
            tabGoogleTranslate.Text = "Google Translate";
            tabGoogleTranslate.UseVisualStyleBackColor = true;
            // 
            // webBrowserGoogleTranslate
            // 
            webBrowserGoogleTranslate.AllowWebBrowserDrop = false;
            webBrowserGoogleTranslate.Dock = System.Windows.Forms.DockStyle.Fill;
            webBrowserGoogleTranslate.Location = new System.Drawing.Point(0, 0);
            webBrowserGoogleTranslate.MinimumSize = new System.Drawing.Size(20, 20);
            webBrowserGoogleTranslate.Name = "webBrowserGoogleTranslate";
            webBrowserGoogleTranslate.Size = new System.Drawing.Size(506, 209);
            webBrowserGoogleTranslate.TabIndex = 1;
            webBrowserGoogleTranslate.Url = new System.Uri("", System.UriKind.Relative);
            webBrowserGoogleTranslate.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.webBrowser_PreviewKeyDown);
            webBrowserGoogleTranslate.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.webBrowserGoogle_Navigated);
            // 
            // tabChat
            // 
            tabChat.BackColor = System.Drawing.Color.White;
            tabChat.Controls.Add(this.rdbMasterTranslator);
            tabChat.Controls.Add(this.chkCollaborate);
            tabChat.Controls.Add(this.label6);
            tabChat.Controls.Add(this.txtChatFileUser);
            tabChat.Controls.Add(this.btnChatSendFile);
            tabChat.Controls.Add(this.btnChatHelp);
            tabChat.Controls.Add(this.ddlChatRoom);
            tabChat.Controls.Add(this.txtChatMessage);
            tabChat.Controls.Add(this.btnChatConnect);
            tabChat.Controls.Add(this.label5);
            tabChat.Controls.Add(this.label4);
            tabChat.Controls.Add(this.txtChatUser);
            tabChat.Controls.Add(this.rtbChatLog);
            tabChat.Location = new System.Drawing.Point(4, 40);
            tabChat.Name = "tabChat";
            tabChat.Size = new System.Drawing.Size(506, 209);
            tabChat.TabIndex = 12;
            tabChat.Text = "Collaboration";
            tabChat.UseVisualStyleBackColor = true;
            // 
            // rdbMasterTranslator
            // 
            rdbMasterTranslator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            rdbMasterTranslator.AutoSize = true;
            rdbMasterTranslator.Location = new System.Drawing.Point(356, 116);
            rdbMasterTranslator.Name = "rdbMasterTranslator";
            rdbMasterTranslator.Size = new System.Drawing.Size(103, 17);
            rdbMasterTranslator.TabIndex = 13;
            rdbMasterTranslator.TabStop = true;
            rdbMasterTranslator.Text = "Master translator";
            rdbMasterTranslator.UseVisualStyleBackColor = true;
            // 
            // btnChatHelp
            // 
            btnChatHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            btnChatHelp.Location = new System.Drawing.Point(336, 69);
            btnChatHelp.Name = "btnChatHelp";
            btnChatHelp.Size = new System.Drawing.Size(75, 23);
            btnChatHelp.TabIndex = 8;
            btnChatHelp.Text = "Help";
            btnChatHelp.UseVisualStyleBackColor = true;
            btnChatHelp.Click += new System.EventHandler(btnChatHelp_Click);
            // 
            // ddlChatRoom
            // 
            ddlChatRoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            ddlChatRoom.FormattingEnabled = true;
            ddlChatRoom.Items.AddRange(new object[] {
            "General",
            "Arabic",
            "Bengali",
            "Bulgarian",
            "Chinese",
            "Czech",
            "Croatian",
            "Danish",
            "Dutch",
            "Farsi",
            "Finnish",
            "French",
            "German",
            "Greek",
            "Hebrew",
            "Hindi",
            "Hungarian",
            "Indonesian",
            "Italian",
            "Japanese",
            "Mongolian",
            "Norwegian",
            "Korean",
            "Polish",
            "Portuguese",
            "Romanian",
            "Russian",
            "Slovak",
            "Spanish",
            "Swahili",
            "Swedish",
            "Thai",
            "Turkish",
            "Ukrainian",
            "Vietnamese"});
            ddlChatRoom.Location = new System.Drawing.Point(379, 42);
            ddlChatRoom.Name = "ddlChatRoom";
            ddlChatRoom.Size = new System.Drawing.Size(119, 21);
            ddlChatRoom.TabIndex = 7;
            // 
            // txtChatMessage
            // 
            txtChatMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            txtChatMessage.BackColor = System.Drawing.Color.FromArgb(240, 245, 255);
            txtChatMessage.Enabled = false;
            txtChatMessage.Location = new System.Drawing.Point(0, 186);
            txtChatMessage.Name = "txtChatMessage";
            txtChatMessage.Size = new System.Drawing.Size(327, 20);
            txtChatMessage.TabIndex = 6;
            txtChatMessage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtChatMessage_KeyPress);
            // 
            // btnChatConnect
            // 
            btnChatConnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            btnChatConnect.Location = new System.Drawing.Point(423, 69);
            btnChatConnect.Name = "btnChatConnect";
            btnChatConnect.Size = new System.Drawing.Size(75, 23);
            btnChatConnect.TabIndex = 5;
            btnChatConnect.Text = "Connect";
            btnChatConnect.UseVisualStyleBackColor = true;
            btnChatConnect.Click += new System.EventHandler(btnChatConnect_Click);
            // 
            // label5
            // 
            label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(333, 42);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(38, 13);
            label5.TabIndex = 3;
            label5.Text = "Room:";
            // 
            // label4
            // 
            label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(333, 14);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(58, 13);
            label4.TabIndex = 2;
            label4.Text = "Username:";
            // 
            // rtbChatLog
            // 
            rtbChatLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            rtbChatLog.ContextMenuStrip = contextMenuResources;
            rtbChatLog.Location = new System.Drawing.Point(0, 0);
            rtbChatLog.Name = "rtbChatLog";
            rtbChatLog.Size = new System.Drawing.Size(327, 180);
            rtbChatLog.TabIndex = 0;
            rtbChatLog.Text = "";
            // 
            // toolStripSeparator24
            // 
            toolStripSeparator24.Name = "toolStripSeparator24";
            toolStripSeparator24.Size = new System.Drawing.Size(192, 6);
            // 
            // toolStripSeparator25
            // 
            toolStripSeparator25.Name = "toolStripSeparator25";
            toolStripSeparator25.Size = new System.Drawing.Size(192, 6);
            // 
            // findConcordancebackgroundWorker
            // 
            this.findConcordancebackgroundWorker.WorkerReportsProgress = true;
            this.findConcordancebackgroundWorker.WorkerSupportsCancellation = true;
            this.findConcordancebackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.findConcordancebackgroundWorker_DoWork);
            this.findConcordancebackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.findConcordancebackgroundWorker_RunWorkerCompleted);
            this.findConcordancebackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.findConcordancebackgroundWorker_ProgressChanged);
            // 
            // initializeTranPreviewbackgroundWorker
            // 
            this.initializeTranPreviewbackgroundWorker.WorkerReportsProgress = true;
            this.initializeTranPreviewbackgroundWorker.WorkerSupportsCancellation = true;
            this.initializeTranPreviewbackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.initializeTranPreviewbackgroundWorker_DoWork);
            this.initializeTranPreviewbackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.initializeTranPreviewbackgroundWorker_RunWorkerCompleted);
            this.initializeTranPreviewbackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.initializeTranPreviewbackgroundWorker_ProgressChanged);
            // 
            // mtBackgroundWorker
            // 
            this.mtBackgroundWorker.WorkerReportsProgress = true;
            this.mtBackgroundWorker.WorkerSupportsCancellation = true;
            this.mtBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.mtBackgroundWorker_DoWork);
            this.mtBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.mtBackgroundWorker_RunWorkerCompleted);
            this.mtBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.mtBackgroundWorker_ProgressChanged);
            // 
            // saveBackupbackgroundWorker
            // 
            this.saveBackupbackgroundWorker.WorkerSupportsCancellation = true;
            this.saveBackupbackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.saveBackupbackgroundWorker_DoWork);
            // 
            // biMTBackgroundWorker
            // 
            this.biMTBackgroundWorker.WorkerReportsProgress = true;
            this.biMTBackgroundWorker.WorkerSupportsCancellation = true;
            this.biMTBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.biMTBackgroundWorker_DoWork);
            this.biMTBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.biMTBackgroundWorker_RunWorkerCompleted);
            this.biMTBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.biMTBackgroundWorker_ProgressChanged);
            // 
            // mtTermBackgroundWorker
            // 
            this.mtTermBackgroundWorker.WorkerReportsProgress = true;
            this.mtTermBackgroundWorker.WorkerSupportsCancellation = true;
            this.mtTermBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.mtTermBackgroundWorker_DoWork);
            this.mtTermBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.mtTermBackgroundWorker_RunWorkerCompleted);
            // 
            // GetTerminologybackgroundWorker
            // 
            this.GetTerminologybackgroundWorker.WorkerSupportsCancellation = true;
            this.GetTerminologybackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.GetTerminologybackgroundWorker_DoWork);
            this.GetTerminologybackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.GetTerminologybackgroundWorker_RunWorkerCompleted);
            // 
            // TULookupBackgroundWorker
            // 
            this.TULookupBackgroundWorker.WorkerSupportsCancellation = true;
            this.TULookupBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.TULookupBackgroundWorker_DoWork);
            this.TULookupBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.TULookupBackgroundWorker_RunWorkerCompleted);
            // 
            // ExtendedInfobackgroundWorker1
            // 
            this.ExtendedInfobackgroundWorker1.WorkerSupportsCancellation = true;
            this.ExtendedInfobackgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ExtendedInfobackgroundWorker1_DoWork);
            this.ExtendedInfobackgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.ExtendedInfobackgroundWorker1_RunWorkerCompleted);
            // 
            // ExtendedInfobackgroundWorker2
            // 
            this.ExtendedInfobackgroundWorker2.WorkerSupportsCancellation = true;
            this.ExtendedInfobackgroundWorker2.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ExtendedInfobackgroundWorker2_DoWork);
            this.ExtendedInfobackgroundWorker2.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.ExtendedInfobackgroundWorker2_RunWorkerCompleted);
            // 
            // ExtendedInfobackgroundWorker3
            // 
            this.ExtendedInfobackgroundWorker3.WorkerSupportsCancellation = true;
            this.ExtendedInfobackgroundWorker3.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ExtendedInfobackgroundWorker3_DoWork);
            this.ExtendedInfobackgroundWorker3.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.ExtendedInfobackgroundWorker3_RunWorkerCompleted);
            // 
            // MyMemorybackgroundWorker
            // 
            this.MyMemorybackgroundWorker.WorkerSupportsCancellation = true;
            this.MyMemorybackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.MyMemorybackgroundWorker_DoWork);
            this.MyMemorybackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.MyMemorybackgroundWorker_RunWorkerCompleted);
            // 
            // backgroundWorkerTextAnalyzer
            // 
            this.backgroundWorkerTextAnalyzer.WorkerReportsProgress = true;
            this.backgroundWorkerTextAnalyzer.WorkerSupportsCancellation = true;
            this.backgroundWorkerTextAnalyzer.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerTextAnalyzer_DoWork);
            this.backgroundWorkerTextAnalyzer.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerTextAnalyzer_RunWorkerCompleted);
            this.backgroundWorkerTextAnalyzer.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerTextAnalyzer_ProgressChanged);
            // 
            // toolTipTernControl
            // 
            this.toolTipTernControl.AutomaticDelay = 250;
            this.toolTipTernControl.AutoPopDelay = 8000;
            this.toolTipTernControl.InitialDelay = 250;
            this.toolTipTernControl.IsBalloon = true;
            this.toolTipTernControl.ReshowDelay = 50;
            // 
            // collaborationBackgroundWorker
            // 
            this.collaborationBackgroundWorker.WorkerSupportsCancellation = true;
            this.collaborationBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.collaborationBackgroundWorker_DoWork);
            // 
            // Form1
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1013, 731);
            this.Controls.Add(this.toolStripContainerMaster);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(500, 500);
            this.Name = "Form1";
            this.Text = "Fluency MAHT v#.#.#.# Beta";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
            this.contextMenuSource.ResumeLayout(false);
            this.contextMenuTarget.ResumeLayout(false);
            this.contextMenuTargetPreview.ResumeLayout(false);
            this.statusStripGloss.ResumeLayout(false);
            this.statusStripGloss.PerformLayout();
            this.statusStripTM.ResumeLayout(false);
            this.statusStripTM.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.toolStripContainerMaster.ContentPanel.ResumeLayout(false);
            this.toolStripContainerMaster.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainerMaster.TopToolStripPanel.PerformLayout();
            this.toolStripContainerMaster.ResumeLayout(false);
            this.toolStripContainerMaster.PerformLayout();
            this.splitMaster.Panel1.ResumeLayout(false);
            this.splitMaster.Panel2.ResumeLayout(false);
            this.splitMaster.ResumeLayout(false);
            this.splitWork.Panel1.ResumeLayout(false);
            this.splitWork.Panel1.PerformLayout();
            this.splitWork.Panel2.ResumeLayout(false);
            this.splitWork.ResumeLayout(false);
            this.statusStripSource.ResumeLayout(false);
            this.statusStripSource.PerformLayout();
            this.splitTarget.Panel1.ResumeLayout(false);
            this.splitTarget.Panel1.PerformLayout();
            this.splitTarget.Panel2.ResumeLayout(false);
            this.splitTarget.Panel2.PerformLayout();
            this.splitTarget.ResumeLayout(false);
            this.toolStripContainerTP.ContentPanel.ResumeLayout(false);
            this.toolStripContainerTP.ResumeLayout(false);
            this.toolStripContainerTP.PerformLayout();
            this.statusStripPrevious.ResumeLayout(false);
            this.statusStripPrevious.PerformLayout();
            this.splitTarComment.Panel1.ResumeLayout(false);
            this.splitTarComment.Panel2.ResumeLayout(false);
            this.splitTarComment.Panel2.PerformLayout();
            this.splitTarComment.ResumeLayout(false);
            this.targetPanel.ResumeLayout(false);
            this.toolStripContainerTarget.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainerTarget.BottomToolStripPanel.PerformLayout();
            this.toolStripContainerTarget.ContentPanel.ResumeLayout(false);
            this.toolStripContainerTarget.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainerTarget.TopToolStripPanel.PerformLayout();
            this.toolStripContainerTarget.ResumeLayout(false);
            this.toolStripContainerTarget.PerformLayout();
            this.toolStripEdit.ResumeLayout(false);
            this.toolStripEdit.PerformLayout();
            this.statusStripComment.ResumeLayout(false);
            this.statusStripComment.PerformLayout();
            this.statusStripTarget.ResumeLayout(false);
            this.statusStripTarget.PerformLayout();
            this.splitResources.Panel1.ResumeLayout(false);
            this.splitResources.Panel2.ResumeLayout(false);
            this.splitResources.ResumeLayout(false);
            this.splitGlossandTMs.Panel1.ResumeLayout(false);
            this.splitGlossandTMs.Panel1.PerformLayout();
            this.splitGlossandTMs.Panel2.ResumeLayout(false);
            this.splitGlossandTMs.Panel2.PerformLayout();
            this.splitGlossandTMs.ResumeLayout(false);
            this.panelTMs.ResumeLayout(false);
            this.panelTMs.PerformLayout();
            this.contextMenuTM.ResumeLayout(false);
            this.splitGlossary.Panel2.ResumeLayout(false);
            this.splitGlossary.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGloss)).EndInit();
            this.contextMenuTerminology.ResumeLayout(false);
            this.tabControlRes.ResumeLayout(false);
            this.contextMenuResources.ResumeLayout(false);
            this.tabGlossary.ResumeLayout(false);
            this.tabGlossary.PerformLayout();
            this.panelDGVFirst2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFirst2)).EndInit();
            this.tabDefinition.ResumeLayout(false);
            this.tabDefinition.PerformLayout();
            this.panelDGVSecond2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSecond2)).EndInit();
            this.tabMisc.ResumeLayout(false);
            this.tabMisc.PerformLayout();
            this.panelDGVThird2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvThird2)).EndInit();
            this.tabConcordance.ResumeLayout(false);
            this.tabConcordance.PerformLayout();
            this.panelrtbTMBox.ResumeLayout(false);
            this.contextMenuConcordance.ResumeLayout(false);
            this.tabGoogle.ResumeLayout(false);
            this.toolStripGoogle.ContentPanel.ResumeLayout(false);
            this.toolStripGoogle.TopToolStripPanel.ResumeLayout(false);
            this.toolStripGoogle.TopToolStripPanel.PerformLayout();
            this.toolStripGoogle.ResumeLayout(false);
            this.toolStripGoogle.PerformLayout();
            this.toolStripToolbarGoogle.ResumeLayout(false);
            this.toolStripToolbarGoogle.PerformLayout();
            this.tabOnline.ResumeLayout(false);
            this.toolStripContainerOnline.ContentPanel.ResumeLayout(false);
            this.toolStripContainerOnline.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainerOnline.TopToolStripPanel.PerformLayout();
            this.toolStripContainerOnline.ResumeLayout(false);
            this.toolStripContainerOnline.PerformLayout();
            this.toolStripToolbarOnline.ResumeLayout(false);
            this.toolStripToolbarOnline.PerformLayout();
            this.tabURL1.ResumeLayout(false);
            this.toolStripContainerURL1.ContentPanel.ResumeLayout(false);
            this.toolStripContainerURL1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainerURL1.TopToolStripPanel.PerformLayout();
            this.toolStripContainerURL1.ResumeLayout(false);
            this.toolStripContainerURL1.PerformLayout();
            this.MyURL1toolStrip1.ResumeLayout(false);
            this.MyURL1toolStrip1.PerformLayout();
            this.tabURL2.ResumeLayout(false);
            this.toolStripContainerURL2.ContentPanel.ResumeLayout(false);
            this.toolStripContainerURL2.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainerURL2.TopToolStripPanel.PerformLayout();
            this.toolStripContainerURL2.ResumeLayout(false);
            this.toolStripContainerURL2.PerformLayout();
            this.MyURL2toolStrip2.ResumeLayout(false);
            this.MyURL2toolStrip2.PerformLayout();
            this.tabURL3.ResumeLayout(false);
            this.toolStripContainerURL3.ContentPanel.ResumeLayout(false);
            this.toolStripContainerURL3.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainerURL3.TopToolStripPanel.PerformLayout();
            this.toolStripContainerURL3.ResumeLayout(false);
            this.toolStripContainerURL3.PerformLayout();
            this.MyURL3toolStrip1.ResumeLayout(false);
            this.MyURL3toolStrip1.PerformLayout();
            this.tabURL4.ResumeLayout(false);
            this.toolStripContainer4.ContentPanel.ResumeLayout(false);
            this.toolStripContainer4.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer4.TopToolStripPanel.PerformLayout();
            this.toolStripContainer4.ResumeLayout(false);
            this.toolStripContainer4.PerformLayout();
            this.MyURL4toolStrip1.ResumeLayout(false);
            this.MyURL4toolStrip1.PerformLayout();
            this.tabGoogleTranslate.ResumeLayout(false);
            this.tabChat.ResumeLayout(false);
            this.tabChat.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
