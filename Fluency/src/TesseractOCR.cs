/*
 * Runs an external OCR executable on an image file and returns the text it recognizes. OCRText
 * turns a display language name into a short code with GetLangName and checks for that language's
 * data file with CheckOCRExists, which can prompt the user and fetch the file through DownloadOCR.
 * It then deletes any old output with CheckTextExists, starts the engine in a hidden window and
 * blocks until it exits. The engine writes its text beside the image, under the image's base name
 * with a .txt extension, and OCRText reads it back. The process is kept in a field so that Abort
 * can kill a recognition that is still running.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using Fluency;

namespace Fluency
{
    class TesseractOCR
    {
        /// <summary>
        /// Display name such as "English" or "German Gothic", matched case-insensitively in
        /// GetLangName; null or empty turns recognition off.
        /// </summary>
        private string _language;
        /// <summary>
        /// Image path; its folder and base name also fix where the output text file goes.
        /// </summary>
        private string _filename;
        /// <summary>
        /// Assigned only when OCRText reaches the point of starting the engine, and stays null
        /// before that, which Abort depends on.
        /// </summary>
        private System.Diagnostics.Process _OCRProc;
        // The recognition engine and its data folder (appSettings TesseractPath, TessdataPath); by default
        // the copy shipped in SuiteTools beside the program.
        private static readonly string _tesseract = System.Configuration.ConfigurationManager.AppSettings["TesseractPath"] ?? Path.GetDirectoryName(Application.ExecutablePath) + "\\SuiteTools\\tesseract.exe";
        /// <summary>
        /// Both paths are read once, when the class is first used, so a changed setting takes
        /// effect only after a restart.
        /// </summary>
        private static readonly string _tessdata = System.Configuration.ConfigurationManager.AppSettings["TessdataPath"] ?? Path.GetDirectoryName(Application.ExecutablePath) + "\\SuiteTools\\tessdata";

        public TesseractOCR(string language, string filename)
        {
            _language = language;
            _filename = filename;
        }

        public string OCRText()
        {
            // Stays empty when no language is set, when the data file is missing and not obtained,
            // or when the engine writes no output.
            string ret = "";
            // Checks to see if the language is defined, otherwise do not OCR
            if (_language != null && _language != "")
            {
                string Command = _tesseract;
                // Example: "C:\scans\page.png" with "German" gives "\"C:\scans\page.png\"
                // \"C:\scans\page\" -l deu --psm 1"; the second argument is an output base with no
                // extension, and the engine's file is read back as that base plus ".txt".
                string Args = "\"" + _filename + "\" \"" + Path.Combine(Path.GetDirectoryName(_filename), Path.GetFileNameWithoutExtension(_filename)) + "\" -l " + GetLangName(_language) + " --psm 1";
                if (CheckOCRExists(_language))
                {
                    // Old output is removed first so that the File.Exists check after the run sees
                    // only text from this run; a failed delete is ignored, and the old text could
                    // then be returned.
                    CheckTextExists(Path.Combine(Path.GetDirectoryName(_filename), Path.GetFileNameWithoutExtension(_filename) + ".txt"));

                    _OCRProc = new Process();
                    _OCRProc.StartInfo.FileName = Command;
                    _OCRProc.StartInfo.Arguments = Args;
                    _OCRProc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    try
                    {
                        _OCRProc.Start();
                        // Blocks the calling thread until the engine exits, so Abort has to be
                        // called from elsewhere to end the run early.
                        _OCRProc.WaitForExit();

                        if (File.Exists(Path.Combine(Path.GetDirectoryName(_filename), Path.GetFileNameWithoutExtension(_filename) + ".txt")))
                        {
                            // The true argument lets the reader pick the encoding from a byte
                            // order mark if the file has one.
                            using (StreamReader sr = new StreamReader(Path.Combine(Path.GetDirectoryName(_filename), Path.GetFileNameWithoutExtension(_filename) + ".txt"), true))
                            {
                                ret = sr.ReadToEnd();
                            }
                        }
                    }
                    catch
                    {
                        // Any exception here, for example no executable at the configured path,
                        // returns this message in place of recognized text.
                        ret = "Unable to recognize image";
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns true at once when the data file exists. Otherwise it asks the user, creates
        /// DownloadOCR objects on Yes, swallows any errors they throw, and decides the result only
        /// by checking again whether the file is present.
        /// </summary>
        private bool CheckOCRExists(string language)
        {
            bool ret = false;
            if (language != null && language != "")
            {
                string fileLoc = Path.Combine(_tessdata, GetLangName(language) + ".traineddata");
                if (File.Exists(fileLoc))
                    ret = true;
                else
                {
                    ret = false;
                    string caption = "Language Pack Required";
                    string message = "In order to OCR this image, you will need the language pack.\nWould you like to download this now?";
                    MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                    DialogResult result;

                    result = MessageBox.Show(message, caption, buttons, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    if (result == System.Windows.Forms.DialogResult.Yes)
                    {
                        try
                        {
                            DownloadOCR dl;
                            // Arabic and Hindi request seven cube.* files in addition to the
                            // traineddata file. Each new DownloadOCR overwrites the previous
                            // reference, so only creating each object matters here.
                            if (language.ToLower() == "arabic" || language.ToLower() == "hindi")
                            {
                                dl = new DownloadOCR(Path.Combine(_tessdata, GetLangName(language) + ".traineddata"));
                                dl = new DownloadOCR(Path.Combine(_tessdata, GetLangName(language) + ".cube.bigrams"));
                                dl = new DownloadOCR(Path.Combine(_tessdata, GetLangName(language) + ".cube.fold"));
                                dl = new DownloadOCR(Path.Combine(_tessdata, GetLangName(language) + ".cube.lm"));
                                dl = new DownloadOCR(Path.Combine(_tessdata, GetLangName(language) + ".cube.nn"));
                                dl = new DownloadOCR(Path.Combine(_tessdata, GetLangName(language) + ".cube.params"));
                                dl = new DownloadOCR(Path.Combine(_tessdata, GetLangName(language) + ".cube.size"));
                                dl = new DownloadOCR(Path.Combine(_tessdata, GetLangName(language) + ".cube.word-freq"));
                            }
                            else
                            {
                                dl = new DownloadOCR(fileLoc);
                            }
                        }
                        catch { }

                    }
                    // Checked again so that the result reflects only whether the file is present
                    // now; after No, or after a failed download, it stays false.
                    if (File.Exists(fileLoc))
                        ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Deletes the file if it exists and ignores failures such as a locked file.
        /// </summary>
        private void CheckTextExists(string filename)
        {
            if (File.Exists(filename))
            {
                try
                {
                    File.Delete(filename);
                }
                catch { }
            }
        }

        /// <summary>
        /// An unlisted name returns an empty string, so the engine gets an empty "-l" value and the
        /// data check looks for ".traineddata". A null language throws at ToLower, which is why the
        /// callers test for null first. The Gothic variants map to the "-frak" codes.
        /// </summary>
        private string GetLangName(string language)
        {
            string ret = "";
            switch (language.ToLower())
            {
                case "arabic":
                    ret = "ara";
                    break;
                case "english":
                    ret = "eng";
                    break;
                case "simplified chinese":
                    ret = "chi_sim";
                    break;
                case "traditional chinese":
                    ret = "chi_tra";
                    break;
                case "catalan":
                    ret = "cat";
                    break;
                case "czech":
                    ret = "ces";
                    break;
                case "danish":
                    ret = "dan";
                    break;
                case "danish gothic":
                    ret = "dan-frak";
                    break;
                case "german":
                    ret = "deu";
                    break;
                case "german gothic":
                    ret = "deu-frak";
                    break;
                case "hebrew":
                    ret = "heb";
                    break;
                case "hindi":
                    ret = "hin";
                    break;
                case "swedish gothic":
                    ret = "swe-frak";
                    break;
                case "indonesian":
                    ret = "ind";
                    break;
                case "swedish":
                    ret = "swe";
                    break;
                case "romanian":
                    ret = "ron";
                    break;
                case "slovenian":
                    ret = "slv";
                    break;
                case "serbian":
                    ret = "srp";
                    break;
                case "tagalog":
                    ret = "tgl";
                    break;
                case "turkish":
                    ret = "tur";
                    break;
                case "hungarian":
                    ret = "hun";
                    break;
                case "finnish":
                    ret = "fin";
                    break;
                case "italian":
                    ret = "ita";
                    break;
                case "dutch":
                    ret = "nld";
                    break;
                case "norwegian":
                    ret = "nor";
                    break;
                case "japanese":
                    ret = "jpn";
                    break;
                case "vietnamese":
                    ret = "vie";
                    break;
                case "spanish":
                    ret = "spa";
                    break;
                case "ukrainian":
                    ret = "ukr";
                    break;
                case "french":
                    ret = "fra";
                    break;
                case "slovakian":
                    ret = "slk";
                    break;
                case "korean":
                    ret = "kor";
                    break;
                case "greek":
                    ret = "ell";
                    break;
                case "russian":
                    ret = "rus";
                    break;
                case "portuguese":
                    ret = "por";
                    break;
                case "bulgarian":
                    ret = "bul";
                    break;
                case "latvian":
                    ret = "lav";
                    break;
                case "lithuanian":
                    ret = "lit";
                    break;
                case "polish":
                    ret = "pol";
                    break;
                case "thai":
                    ret = "tha";
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Requires that OCRText has already created the process, because the field is null until
        /// then.
        /// </summary>
        public void Abort()
        {
            _OCRProc.Kill();
        }
    }
}
