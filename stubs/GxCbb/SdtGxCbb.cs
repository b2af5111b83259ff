// Stands in for the GxCbb barcode external object: QR codes written as BMP files.
using System;
using System.IO;
using GeneXus.Application;
using GeneXus.Procedure;
using QRCoder;

namespace GeneXus.Programs
{
   public class SdtGxCbb
   {
      private byte[] image;

      public SdtGxCbb( IGxContext context )
      {
      }

      /* type is the QR mode (QRCoder picks it from the text), then pixels per module and QR version. */
      public void generateimage( string type, int pixelsPerModule, int version, string errorLevel, string text )
      {
         using QRCodeData data = QRCodeGenerator.GenerateQrCode(text, Enum.Parse<QRCodeGenerator.ECCLevel>(errorLevel, true), requestedVersion: version);
         image = new BitmapByteQRCode(data).GetGraphic(pixelsPerModule);
      }

      public void save( string path )
      {
         path = path.Replace('\\', Path.DirectorySeparatorChar);
         string directory = Path.GetDirectoryName(path);
         if ( ! String.IsNullOrEmpty(directory) )
            Directory.CreateDirectory(directory);
         File.WriteAllBytes(path, image);
      }
   }
}
