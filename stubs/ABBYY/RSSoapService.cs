// Stand-in for the ABBYY Recognition Server and its SOAP proxy (web reference Fluency.ABBYRecognition), which
// can't be had here. It recognizes in-process with the Tesseract command (appSettings key TesseractPath, else
// `tesseract` on the PATH): the server's workflows are Tesseract's installed languages, and a processed file
// comes back as one RTF output document holding the recognized lines as plain paragraphs. Url and Credentials
// are only kept; Timeout (ms) bounds a recognition run.
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace Fluency.ABBYRecognition
{
    public enum OutputFileFormatEnum { OFF_RTF }

    public class FileContainer
    {
        public byte[] FileContents;
    }

    public class OutputFormatSettings
    {
        public OutputFileFormatEnum FileFormat;
    }

    public class OutputDocument
    {
        public OutputFormatSettings FormatSettings;
        public FileContainer[] Files;
    }

    public class InputFile
    {
        public OutputDocument[] OutputDocuments;
    }

    public class XmlResult
    {
        public bool IsFailed;
        public InputFile[] InputFiles;
    }

    public class RSSoapService
    {
        public string Url;
        public int Timeout = 100000;
        public ICredentials Credentials;

        private string Run(string args, out int exitCode)
        {
            ProcessStartInfo info = new ProcessStartInfo(ConfigurationManager.AppSettings["TesseractPath"] ?? "tesseract", args)
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, StandardOutputEncoding = Encoding.UTF8 };
            using (Process p = Process.Start(info))
            {
                p.ErrorDataReceived += delegate { };
                p.BeginErrorReadLine();
                string output = p.StandardOutput.ReadToEnd();
                if (!p.WaitForExit(Timeout)) p.Kill();
                exitCode = p.HasExited ? p.ExitCode : -1;
                return output;
            }
        }

        public string[] GetWorkflows(string serverName)
        {
            int exitCode;
            return Run("--list-langs", out exitCode).Split('\n').Skip(1).Select(l => l.Trim()).Where(l => l != "" && l != "osd").ToArray();
        }

        /// <summary>Recognizes the file with the workflow's language (the engine's default for any other workflow).</summary>
        public XmlResult ProcessFile(string serverName, string workflow, FileContainer file)
        {
            string image = Path.GetTempFileName();
            File.WriteAllBytes(image, file.FileContents);
            int exitCode;
            string text = Run("\"" + image + "\" stdout" + (GetWorkflows(serverName).Contains(workflow) ? " -l " + workflow : ""), out exitCode);
            File.Delete(image);
            StringBuilder rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}");
            foreach (string line in text.TrimEnd().Split('\n'))
            {
                foreach (char c in line.TrimEnd('\r'))
                    rtf.Append(c == '\\' || c == '{' || c == '}' ? "\\" + c : c > 127 ? "\\u" + (short)c + "?" : c.ToString());
                rtf.Append("\\par\r\n");
            }
            rtf.Append("}");
            return new XmlResult
            {
                IsFailed = exitCode != 0,
                InputFiles = new[] { new InputFile { OutputDocuments = new[] { new OutputDocument {
                    FormatSettings = new OutputFormatSettings { FileFormat = OutputFileFormatEnum.OFF_RTF },
                    Files = new[] { new FileContainer { FileContents = Encoding.UTF8.GetBytes(rtf.ToString()) } } } } } }
            };
        }
    }
}
