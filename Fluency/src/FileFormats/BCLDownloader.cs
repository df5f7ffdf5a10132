/*
 * Downloads one of two installers, chosen from an operating-system string, to a path the user
 * picks, shows the progress in a small window and then offers to run the saved file. The
 * constructor builds the controls, picks the 32- or 64-bit link, asks where to save and starts an
 * asynchronous WebClient download. ProgressChanged moves the bar and Completed either reports
 * failure or launches the file. Cancelling the save dialog closes the form before any download
 * starts, and _filename carries the chosen path from the constructor to Completed.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Net;
using System.Diagnostics;

namespace Fluency.FileFormats
{
    public class BCLDownloader : Form
    {
        private const string _x86 = "https://www.evsavio.com/support/Fluency-PDF-Converter-setup32.msi";
        private const string _x64 = "https://www.evsavio.com/support/Fluency-PDF-Converter-setup64.msi";
        /// <summary>
        /// Set from the os string and used only to choose between the two links: Product11 leads to
        /// the second link and Product10 to the first.
        /// </summary>
        private Products.ProductIdE _product;
        private ProgressBar lblProgress;
        private Label label1;
        /// <summary>
        /// Path chosen in the save dialog; Completed launches this file, so it is set before the
        /// download is started.
        /// </summary>
        private string _filename = "";

        public BCLDownloader(string os)
        {
            InitializeComponent();
            // Any os string containing "64", for example "Windows 64-bit", picks Product11 and so
            // the second link; every other string, including an empty one, picks the first.
            if (os.Contains("64"))
            {
                _product = Products.ProductIdE.Product11;
            }
            else
                _product = Products.ProductIdE.Product10;

            WebClient client = new WebClient();
            // Both handlers are attached before DownloadFileAsync is called, so neither the
            // progress events nor the completion event can be missed.
            client.DownloadFileCompleted += new AsyncCompletedEventHandler(Completed);
            client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(ProgressChanged);
            string link = "";
            if (_product == Products.ProductIdE.Product10)
                link = _x86;
            else
                link = _x64;

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.FileName = "Fluency-PDF-Converter-setup.msi";
            saveFileDialog.Filter = "Microsoft Installer (*.msi)|*.msi";
            saveFileDialog.Title = "Save PDF Converter Installer As";
            // Only an OK result starts the download; on cancel the form closes and neither handler
            // ever runs.
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                _filename = saveFileDialog.FileName;
                client.DownloadFileAsync(new Uri(link), saveFileDialog.FileName);
            }
            else
                Close();
        }

        /// <summary>
        /// Change the progressbar position according to the Percentage the file has downloaded
        /// </summary>
        private void ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // ProgressPercentage runs from 0 to 100, which matches the ProgressBar's default
            // Minimum and Maximum, so it can be assigned without scaling.
            lblProgress.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Complete run method
        /// </summary>
        private void Completed(object sender, AsyncCompletedEventArgs e)
        {
            // A cancelled or failed transfer ends here with an error box and closes the form,
            // before any attempt to run the file.
            if (e.Cancelled || e.Error != null)
            {
                MessageBox.Show(Form.ActiveForm ?? this, "Download failed. Please try again later.", "Download Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            }
            //Run the downloader
            if (MessageBox.Show(Form.ActiveForm ?? this, "Download completed. Would you like to install\nthe update now?", "Install the Update?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Process process;
                // The path is wrapped in quotes so that a path containing spaces is taken as a
                // single file name.
                string fileName = "\"" + _filename + "\"";
                process = new Process();
                process.StartInfo.FileName = fileName;
                process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                // Any failure to start the installer is swallowed, and the form closes either way.
                try
                {
                    process.Start();
                }
                catch
                {
                    // Don't care
                }
                Close();
            }
            else
                Close();
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so it stays null and only
            // base.Dispose does any work here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BCLDownloader));
            this.lblProgress = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblProgress
            // 
            this.lblProgress.Location = new System.Drawing.Point(12, 55);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(478, 23);
            this.lblProgress.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(189, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Downloading PDF Converter Update...";
            // 
            // BCLDownloader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(502, 96);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblProgress);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BCLDownloader";
            this.Text = "PDF Converter Update";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        private System.ComponentModel.IContainer components = null;
    }
}
