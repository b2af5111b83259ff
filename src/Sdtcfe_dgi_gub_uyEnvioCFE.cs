/*
 * Models the EnvioCFE root for XmlSerializer: a version attribute plus a Caratula with receiver
 * and issuer numbers, issuer ID, CFE count, a date and the certificate, both of the last as text.
 * The Caratula getter creates the object on first read, so callers can set its fields directly.
 */
using System.Xml.Serialization;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
   public class Sdtcfe_dgi_gub_uyEnvioCFE : GxUserType
   {
      public Sdtcfe_dgi_gub_uyEnvioCFE( )
      {
      }

      public Sdtcfe_dgi_gub_uyEnvioCFE( IGxContext context )
      {
      }

      [XmlAttribute("version")]
      public string gxTpr_Version { get; set; }

      [XmlElement("Caratula")]
      public Sdtcfe_dgi_gub_uyEnvioCFE_Caratula gxTpr_Caratula
      {
         get {
            // The getter never returns null and there is no ShouldSerialize method, so the
            // Caratula element is written whenever the root is serialized.
            if ( gxTv_Caratula == null )
            {
               gxTv_Caratula = new Sdtcfe_dgi_gub_uyEnvioCFE_Caratula();
            }
            return gxTv_Caratula ;
         }

         set {
            gxTv_Caratula = value;
         }

      }

      private Sdtcfe_dgi_gub_uyEnvioCFE_Caratula gxTv_Caratula ;
   }

   /// <summary>
   /// Adds no members, so its content is exactly that of its base.
   /// </summary>
   public class Sdtcfe_dgi_gub_uyEnvioCFEEEVacio : Sdtcfe_dgi_gub_uyEnvioCFE
   {
      public Sdtcfe_dgi_gub_uyEnvioCFEEEVacio( )
      {
      }

      public Sdtcfe_dgi_gub_uyEnvioCFEEEVacio( IGxContext context )
      {
      }

   }

   public class Sdtcfe_dgi_gub_uyEnvioCFE_Caratula
   {
      [XmlAttribute("version")]
      public string gxTpr_Version { get; set; }

      [XmlElement("RutReceptor")]
      public long gxTpr_Rutreceptor { get; set; }

      [XmlElement("RUCEmisor")]
      public long gxTpr_Rucemisor { get; set; }

      [XmlElement("Idemisor")]
      public int gxTpr_Idemisor { get; set; }

      [XmlElement("CantCFE")]
      public int gxTpr_Cantcfe { get; set; }

      [XmlElement("Fecha")]
      public string gxTpr_Fecha { get; set; }

      /// <summary>
      /// Carried as a string; nothing here encodes or checks it.
      /// </summary>
      [XmlElement("X509Certificate")]
      public string gxTpr_X509certificate { get; set; }

   }

}
