using System.Configuration;
using System.IO;
using System.Net;

namespace Fluency
{
	/// <summary>
	/// Downloads one Tesseract language data file into the data folder, named as targetPath
	/// ends, from the address of appSettings key TessdataUrl, showing progress while it runs.
	/// </summary>
	class DownloadOCR
	{
		public DownloadOCR(string targetPath)
		{
			string url = (ConfigurationManager.AppSettings["TessdataUrl"] ?? "https://github.com/tesseract-ocr/tessdata/raw/main/") + Path.GetFileName(targetPath);
			Directory.CreateDirectory(Path.GetDirectoryName(targetPath));
			using (LoadStatus status = new LoadStatus("Downloading the language pack...", Path.GetFileName(targetPath)))
			using (WebClient client = new WebClient())
			{
				status.Show();
				status.Refresh();
				// A broken download must not pass for the data file, so it gets its name only once complete.
				client.DownloadFile(url, targetPath + ".part");
				File.Move(targetPath + ".part", targetPath);
			}
		}
	}
}
