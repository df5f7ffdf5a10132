/*
 * Sends an image file to a remote recognition SOAP service and returns the recognized RTF text.
 * The constructor points the service proxy at the host from the Enterprise settings and attaches
 * credentials when both login and password are set. GetWorkflows lists the workflows the server
 * offers. Recognize uploads a file under one of those workflows while a second thread shows a
 * LoadStatus dialog, whose two texts are passed through the shared _status1 and _status2 fields.
 */
using System;
using System.Net;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.IO;

namespace Fluency
{
    public class ABBYY
    {
        ABBYRecognition.RSSoapService _abbyy;
        private string _serverName;
        private string _currentDirectory;
        private string _status1 = "";
        private string _status2 = "";
        public ABBYY(Enterprise settings, string currDirectory)
        {
            _abbyy = new Fluency.ABBYRecognition.RSSoapService();
            // Timeout is in milliseconds: 100000 * 60 = 6,000,000 ms, which is 100 minutes.
            _abbyy.Timeout = 100000 * 60;
            _abbyy.Url = "http://" + settings.AbbyyIP + "/Recognition3WS/RSSoapService.asmx";
            _serverName = settings.AbbyyIP;
            _currentDirectory = currDirectory;

            // Credentials are attached only when both login and password are non-empty; otherwise
            // requests go out without them. The cache entry is keyed on the service URL with the
            // configured auth type.
            if (settings.AbbyLogin != "" && settings.AbbyPassword != "")
            {
                CredentialCache creds = new CredentialCache();
                string authType = settings.AbbbyType;
                string username = settings.AbbyLogin;
                string pw = settings.AbbyPassword;
                string domain = settings.AbbyDomain;
                creds.Add(new Uri(_abbyy.Url), authType, new NetworkCredential(username, pw, domain));
                _abbyy.Credentials = creds;
            }
        }

        /// <summary>
        /// Any failure of the service call is swallowed, so the caller gets an empty list rather
        /// than an exception.
        /// </summary>
        public List<string> GetWorkflows(string servername)
        {
            List<string> wf = new List<string>();
            try
            {
                string[] workflows = _abbyy.GetWorkflows(servername);
                for (int i = 0; i < workflows.Length; i++)
                {
                    wf.Add(workflows[i]);
                }
            }
            catch
            {
            }
            return wf;
        }

        /// <summary>
        /// Returns "" for an empty workflow and "Recognition failed" when the server reports
        /// failure. It returns the connection message when the service call or the output writing
        /// throws, and otherwise the concatenated RTF text. The image is read whole into memory
        /// outside the try, so a missing file throws to the caller.
        /// </summary>
        public string Recognize(string filename, string workflow)
        {
            string rec = "";
            if (workflow != "")
            {
                FileStream imgStream = new FileStream(filename, FileMode.Open, FileAccess.Read);
                BinaryReader br = new System.IO.BinaryReader(imgStream);
                byte[] bytes = br.ReadBytes((int)imgStream.Length);
                br.Close();
                imgStream.Close();
                ABBYRecognition.FileContainer file = new Fluency.ABBYRecognition.FileContainer();
                file.FileContents = bytes;
                // These must be set before the thread starts, because ShowStatus reads them when
                // it builds the dialog.
                _status1 = "Recognizing your image...";
                _status2 = "progress";
                Thread s = new Thread(ShowStatus);
                try
                {
                    s.Start();
                    // The short pause lets the status thread open its dialog before the blocking
                    // service call.
                    Thread.Sleep(250);
                }
                catch
                {
                }
                try
                {
                    ABBYRecognition.XmlResult fs = _abbyy.ProcessFile(_serverName, workflow, file);
                    if (fs.IsFailed)
                    {
                        // error
                        rec = "Recognition failed";
                    }
                    else // success
                    {
                        // Only the first input file's outputs are used. Each RTF document's first
                        // file is written to OCRResult.rtf in the working directory, which is
                        // overwritten on each run, and is also appended as UTF-8 text. Two RTF
                        // outputs therefore come back as both texts joined. Other formats are
                        // skipped.
                        FileStream fsOut = new FileStream(Path.Combine(_currentDirectory, "OCRResult.rtf"), FileMode.Create);
                        System.IO.BinaryWriter bw = new BinaryWriter(fsOut);
                        ABBYRecognition.OutputDocument[] outDocs = fs.InputFiles[0].OutputDocuments;
                        for (int d = 0; d < outDocs.Length; d++)
                        {
                            ABBYRecognition.OutputFileFormatEnum format = outDocs[d].FormatSettings.FileFormat;

                            switch (format)
                            {
                                case ABBYRecognition.OutputFileFormatEnum.OFF_RTF:
                                    bw.Write(fs.InputFiles[0].OutputDocuments[d].Files[0].FileContents);
                                     rec += Encoding.UTF8.GetString(fs.InputFiles[0].OutputDocuments[d].Files[0].FileContents);
                                    break;
                            }
                        }
                        bw.Close();
                        fsOut.Close();
                        
                    }

                }
                catch
                {
                    rec = "Unable to connect to server: " + _serverName;
                }
                try
                {
                    // Stopping the status thread ends its modal dialog. Any error while stopping
                    // is ignored, so the result is still returned.
                    s.Abort();
                    Thread.Sleep(250);
                }
                catch
                {
                }
            }
            return rec;
        }
        /// <summary>
        /// Runs on the status thread. It builds the dialog from the shared status fields and shows
        /// it modally, which blocks this thread until the dialog closes or Recognize stops the
        /// thread.
        /// </summary>
        private void ShowStatus()
        {
            LoadStatus loadStatus = new LoadStatus(_status1, _status2);
            int c = 0;
            while (c < 20 && loadStatus == null)
            {
                Thread.Sleep(100);
                c++;
            }
            if (loadStatus != null)
            {
                loadStatus.ShowDialog();
            }
        }
    }
}
