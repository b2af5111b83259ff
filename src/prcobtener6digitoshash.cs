/*
 * Extracts the first six characters of the first XML-DSig DigestValue element in a signed XML
 * string. Blank input or a document with no such element gives an empty string.
 */
using System;
using System.Data;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Utils;
using GeneXus.Procedure;
namespace GeneXus.Programs {
   public class prcobtener6digitoshash : GXProcedure
   {
      public prcobtener6digitoshash( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( string aP0_XMLFirmado ,
                           out string aP1_Hash )
      {
         this.AV8XMLFirmado = aP0_XMLFirmado;
         this.AV9Hash = "" ;
         initialize();
         executePrivate();
         aP1_Hash=this.AV9Hash;
      }

      void executePrivate( )
      {
         // Blank or whitespace-only input skips parsing and returns "".
         if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV8XMLFirmado)) )
         {
            // Malformed XML makes LoadXml throw XmlException, which is not caught here.
            AV10XmlDoc.LoadXml( AV8XMLFirmado);
            // Matching is by local name and the XML-DSig namespace, so prefixed forms such as
            // ds:DigestValue are found too. Only the first match in document order is used.
            AV11Digest = AV10XmlDoc.GetElementsByTagName( "DigestValue", "http://www.w3.org/2000/09/xmldsig#");
            if ( AV11Digest.Count > 0 )
            {
               // Start 1 and length 6 take the leading six characters of the trimmed digest text.
               AV9Hash = StringUtil.Substring( StringUtil.Trim( AV11Digest[0].InnerText), 1, 6);
            }
         }
         cleanup();
      }

      public void cleanup( )
      {
         CloseOpenCursors();
         if ( IsMain )
         {
            context.CloseConnections();
         }
         exitApplication();
      }

      protected void CloseOpenCursors( )
      {
      }

      public override void initialize( )
      {
         AV10XmlDoc = new System.Xml.XmlDocument();
         /* GeneXus formulas. */
         context.Gx_err = 0;
      }

      private string AV8XMLFirmado ;
      private string AV9Hash ;
      private System.Xml.XmlDocument AV10XmlDoc ;
      private System.Xml.XmlNodeList AV11Digest ;
   }

}
