/*
 * Wraps a single xmlData string: calldgiwebservice sends this text inside the SOAP request and
 * returns the reply's xmlData text in a new instance.
 */
using System;
using System.Xml.Serialization;
using GeneXus.Utils;
using GeneXus.Procedure;
namespace GeneXus.Programs {
   public class SdtWS_eFacturaData : GxUserType
   {
      public SdtWS_eFacturaData( )
      {
      }

      public SdtWS_eFacturaData( IGxContext context )
      {
      }

      [XmlElement("xmlData")]
      public string gxTpr_Xmldata { get; set; } = "";
   }

}
