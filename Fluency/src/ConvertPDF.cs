/*
 * Loads an image file into memory, converts it to grayscale, applies an optional rotation or flip,
 * and saves it as an uncompressed TIFF beside the source. ConvertToTiff drives this through
 * ImageCleanup, MakeGrayscale and GetImageEncoder. If any step throws, it returns the input path
 * instead. FindImageInPDFDictionary walks a PDF page's XObject resources with iTextSharp to find
 * an image. ConvertTo1bpp and SetIndexedPixel threshold a bitmap into a one-bit-per-pixel copy by
 * writing bits into locked memory.
 */
using System;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using iTextSharp.text.pdf;
using static Fluency.FluencyEnums;
using System.Runtime.InteropServices;
using System.IO;

namespace Fluency
{
  public static class ConvertPDF
  {
    /// <summary>
    /// Recursive function to find the embedded image object
    /// </summary>
    static PdfObject FindImageInPDFDictionary(PdfDictionary pg)
    {
      // Resources and XObject entries may be indirect references, so each is resolved through
      // PdfReader.GetPdfObject before it is cast to a dictionary.
      PdfDictionary res =
              (PdfDictionary)PdfReader.GetPdfObject(pg.Get(PdfName.Resources));
      PdfDictionary xobj =
                (PdfDictionary)PdfReader.GetPdfObject(res.Get(PdfName.Xobject));
      if (xobj != null)
      {
        foreach (PdfName pdfName in xobj.Keys)
        {
          PdfObject obj = xobj.Get(pdfName);
          // Only indirect entries are examined. An image is returned as the reference object
          // itself. A form or group XObject is searched recursively, and its result is returned,
          // even null, without checking the remaining keys.
          if (obj.IsIndirect())
          {
            PdfDictionary tg = (PdfDictionary)PdfReader.GetPdfObject(obj);
            PdfName type = (PdfName)PdfReader.GetPdfObject(tg.Get(PdfName.Subtype));

            if (PdfName.Image.Equals(type))
            {
              return obj;
            }
            else if (PdfName.Form.Equals(type))
              return FindImageInPDFDictionary(tg);
            else if (PdfName.Group.Equals(type))
              return FindImageInPDFDictionary(tg);
          }
        }
      }

      return null;
    }
    /// <summary>
    /// Finds the tiff image encoder
    /// </summary>
    private static ImageCodecInfo GetImageEncoder(System.Drawing.Imaging.ImageFormat format)
    {
      ImageCodecInfo imageEncoder = null;

      // Scans the installed GDI+ encoders by MIME type and returns the first TIFF encoder, or null
      // if none matches.
      ImageCodecInfo[] codecs = ImageCodecInfo.GetImageEncoders();

      foreach (ImageCodecInfo codec in codecs)
      {
        if (codec.MimeType == "image/tiff")
        {
          imageEncoder = codec;
          break;
        }
      }
      return imageEncoder;
    }
    /// <summary>
    /// Converts the file to a tiff file beside it, unless that tiff file exists already
    /// </summary>
    public static string ConvertToTiff(string filename, FluencyEnums.ImageFormat imgFormat)
    {
      string filenameTiff = "";
      try
      {
        byte[] fileblob;
        // The whole file is read into a byte array and its handle released before decoding, so the
        // image is built from memory and does not hold the file open.
        using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
        using (BinaryReader br = new BinaryReader(fs))
        {
          long fileSize = new FileInfo(filename).Length;
          fileblob = br.ReadBytes((int)fileSize);
        }
        using (System.IO.MemoryStream ms = new System.IO.MemoryStream(fileblob))
        {
          ms.Position = 0;
          Image i = Image.FromStream(ms);
          i = ImageCleanup(i, imgFormat);
          EncoderParameters ep = new EncoderParameters(1);
          ep.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Compression, (long)EncoderValue.CompressionNone);
          // Example: scans\page.png becomes scans\page.tif.
          filenameTiff = Path.Combine(Path.GetDirectoryName(filename), Path.GetFileNameWithoutExtension(filename) + ".tif");
          // An existing TIFF is not overwritten, but its path is still returned, so a second call
          // with another format option yields the earlier file.
          if (!File.Exists(filenameTiff)) i.Save(filenameTiff, GetImageEncoder(System.Drawing.Imaging.ImageFormat.Tiff), ep);
          filename = filenameTiff;
        }
      }
      catch { }
      // filename is replaced only after the save step, so any exception reaches the empty catch
      // and the caller gets the original path back.
      return filename;
    }
    /// <summary>
    /// Applies grayscale first, then at most one RotateFlip on the result; any other format value
    /// leaves orientation unchanged.
    /// </summary>
    public static Image ImageCleanup(Image img, FluencyEnums.ImageFormat imgFormat)
    {
      img = MakeGrayscale(img);
      switch (imgFormat)
      {
        case FluencyEnums.ImageFormat.ROTATE90:
          img.RotateFlip(RotateFlipType.Rotate90FlipNone);
          break;
        case FluencyEnums.ImageFormat.ROTATE270:
          img.RotateFlip(RotateFlipType.Rotate270FlipNone);
          break;
        case FluencyEnums.ImageFormat.ROTATE180:
          img.RotateFlip(RotateFlipType.Rotate180FlipNone);
          break;
        case FluencyEnums.ImageFormat.FLIPHORIZONTAL:
          img.RotateFlip(RotateFlipType.RotateNoneFlipX);
          break;
        case FluencyEnums.ImageFormat.FLIPVERTICAL:
          // Rotating 180 degrees and then flipping on X amounts to a vertical flip.
          img.RotateFlip(RotateFlipType.Rotate180FlipX);
          break;
        default: break;
      }
      return img;
    }

    /// <summary>
    /// Each matrix row gives one input channel's weight to all three outputs, so every pixel gets
    /// the same luminance in R, G and B while alpha passes through. Example: pure red 255,0,0
    /// becomes about 76 in each channel. The weights sum to 1, so white stays white. If the
    /// conversion fails, the caller still gets the rotation, just without grayscale.
    /// </summary>
    private static Image MakeGrayscale(Image img)
    {
      //returns the original image if the conversion fails
      try
      {
        //create a copy of the original bitmap
        Bitmap newBitmap = new Bitmap(img);

        //get a graphics object from the new image
        Graphics g = Graphics.FromImage(newBitmap);

        //create the grayscale ColorMatrix
        ColorMatrix colorMatrix = new ColorMatrix(new float[][]
        {
           new float[] {.3f, .3f, .3f, 0, 0},
           new float[] {.59f, .59f, .59f, 0, 0},
           new float[] {.11f, .11f, .11f, 0, 0},
           new float[] {0, 0, 0, 1, 0},
            new float[] {0, 0, 0, 0, 1}
        });

        //create some image attributes
        ImageAttributes attributes = new ImageAttributes();

        //set the color matrix attribute
        attributes.SetColorMatrix(colorMatrix);

        //draw the new image onto itself
        //using the grayscale color matrix
        g.DrawImage(newBitmap, new Rectangle(0, 0, img.Width, img.Height), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, attributes);

        g.Dispose();//dispose graphics to save memory
        return newBitmap;
      }
      catch
      {
        return img;
      }

    }

    //Routine to convert bitmap to 1bpp
    private static Bitmap ConvertTo1bpp(Bitmap img)
    {
      // Lock the original bits.
      if (img.PixelFormat != PixelFormat.Format32bppPArgb)
      {
        // Bitmaps not already in 32bpp premultiplied ARGB are redrawn into that format so every
        // pixel below is four bytes. The caller's bitmap is disposed here and replaced.
        Bitmap convertedImg = new Bitmap(img.Width, img.Height, PixelFormat.Format32bppPArgb);
        Graphics g = Graphics.FromImage(convertedImg);
        g.DrawImage(img, new Rectangle(0, 0, img.Width, img.Height), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel);
        img.Dispose();
        g.Dispose();
        img = convertedImg;
      }

      BitmapData bd = img.LockBits(
                              new Rectangle(0, 0, img.Width, img.Height),
                              ImageLockMode.ReadOnly, img.PixelFormat);
      //Create a new 1bpp bitmap.
      Bitmap bmp = new Bitmap(img.Width, img.Height, PixelFormat.Format1bppIndexed);
      // Lock the new bits.
      BitmapData bmd1 = bmp.LockBits(
          new Rectangle(0, 0, bmp.Width, bmp.Height),
          ImageLockMode.ReadWrite, PixelFormat.Format1bppIndexed);

      // Convert
      for (int y = 0; y < img.Height; y++)
      {
        for (int x = 0; x < img.Width; x++)
        {
          // Bytes run blue, green, red, alpha. For x = 3, y = 2 and a stride of 400, the pixel
          // starts at byte 812, with red at 814.
          int offset = y * bd.Stride + x * 4;
          // Pixels with HSL brightness above 0.5 get their bit set; darker pixels are never
          // written and keep the new bitmap's initial bit.
          if (Color.FromArgb(
                      Marshal.ReadByte(bd.Scan0, offset + 2),
                      Marshal.ReadByte(bd.Scan0, offset + 1),
                      Marshal.ReadByte(bd.Scan0, offset)
                  ).GetBrightness() > 0.5f)
            SetIndexedPixel(x, y, bmd1, true);
        }
      }

      // Release locks.
      bmp.UnlockBits(bmd1);
      img.UnlockBits(bd);
      // Return.
      return bmp;
    }

    /// <summary>
    /// Eight pixels share a byte, with the leftmost in the high bit: x = 10 maps to byte 1 of the
    /// row and mask 0x80 &gt;&gt; 2 = 0x20. The byte is read, one bit is set or cleared, and the
    /// byte is written back so the other seven pixels are kept.
    /// </summary>
    private static void SetIndexedPixel(int x, int y, BitmapData bmd, bool pixel)
    {
      int index = (y * bmd.Stride) + (x >> 3);
      byte p = Marshal.ReadByte(bmd.Scan0, index);
      byte mask = (byte)(0x80 >> (x & 0x7));
      if (pixel)
        p |= mask;
      else
        p &= (byte)(mask ^ 0xFF);
      Marshal.WriteByte(bmd.Scan0, index, p);
    }

  }
}
