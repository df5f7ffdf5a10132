/*
 * Checks OCR end to end: it draws "Hello world" in black 28-point sans-serif on a white 420 by 80
 * bitmap and saves it as a PNG in the temp folder. TesseractOCR, given "english" and that path,
 * must read the same words back, apart from surrounding whitespace.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Fluency;
using Xunit;

// TesseractPath/TessdataPath are the settings of Fluency's App.config, which is the tests' config too.
public class OcrTests
{
    [Fact]
    public void TesseractReadsTheTextOfAnImage()
    {
        string image = Path.Combine(Path.GetTempPath(), "ocrtest.png");
        using (Bitmap bmp = new Bitmap(420, 80))
        using (Graphics g = Graphics.FromImage(bmp))
        using (Font font = new Font(FontFamily.GenericSansSerif, 28))
        {
            g.Clear(Color.White);
            g.DrawString("Hello world", font, Brushes.Black, 10, 15);
            bmp.Save(image, ImageFormat.Png);
        }
        Assert.Equal("Hello world", new TesseractOCR("english", image).OCRText().Trim());
    }
}
