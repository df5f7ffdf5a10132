using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Fluency
{
    public partial class FluencyUpdateDownloader : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Button btnCancel;
        private Label lblStatus;
        private ProgressBar pbUpdates;
        private BackgroundWorker backgroundPatchDownloader;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FluencyUpdateDownloader));
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.pbUpdates = new System.Windows.Forms.ProgressBar();
            this.backgroundPatchDownloader = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(162, 51);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(143, 23);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(117, 13);
            this.lblStatus.TabIndex = 1;
            this.lblStatus.Text = "Checking for updates...";
            // 
            // pbUpdates
            // 
            this.pbUpdates.Location = new System.Drawing.Point(31, 87);
            this.pbUpdates.Name = "pbUpdates";
            this.pbUpdates.Size = new System.Drawing.Size(363, 23);
            this.pbUpdates.TabIndex = 2;
            // 
            // backgroundPatchDownloader
            // 
            this.backgroundPatchDownloader.WorkerReportsProgress = true;
            this.backgroundPatchDownloader.WorkerSupportsCancellation = true;
            this.backgroundPatchDownloader.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundPatchDownloader_DoWork);
            this.backgroundPatchDownloader.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundPatchDownloader_RunWorkerCompleted);
            this.backgroundPatchDownloader.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundPatchDownloader_ProgressChanged);
            // 
            // FluencyUpdateDownloader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(427, 131);
            this.Controls.Add(this.pbUpdates);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnCancel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FluencyUpdateDownloader";
            this.Text = "Fluency Update Downloader";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
