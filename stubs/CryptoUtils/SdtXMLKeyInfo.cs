// Stands in for the CryptoUtils external object: the key info of a certificate.
using GeneXus.Application;
using GeneXus.Procedure;

namespace GeneXus.Programs
{
   public class SdtXMLKeyInfo
   {
      public SdtXMLKeyInfo( IGxContext context )
      {
      }

      public string gxTpr_X509certificate { get; set; }
   }
}
