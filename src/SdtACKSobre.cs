/*
 * Describes, for XmlSerializer, an acknowledgment made of a Caratula holding a numeric receiver ID
 * and a Detalle holding a status text, a collection of rejection entries (each a Motivo and a
 * Glosa), and query parameters Token and Fechahora. Every nested object, string and collection is
 * created on construction. None of them is ever null, so each element is written even when never
 * set, and strings come out as empty elements.
 */
using System;
using System.Xml.Serialization;
using GeneXus.Utils;
using GeneXus.Procedure;
namespace GeneXus.Programs {
   public class SdtACKSobre : GxUserType
   {
      public SdtACKSobre( )
      {
      }

      /// <summary>
      /// The context argument is accepted but not stored.
      /// </summary>
      public SdtACKSobre( IGxContext context )
      {
      }

      [XmlElement("Caratula")]
      public SdtACKSobre_Caratula gxTpr_Caratula { get; set; } = new SdtACKSobre_Caratula();

      [XmlElement("Detalle")]
      public SdtACKSobre_Detalle gxTpr_Detalle { get; set; } = new SdtACKSobre_Detalle();
   }

   public class SdtACKSobre_Caratula
   {
      [XmlElement("IDReceptor")]
      public long gxTpr_Idreceptor { get; set; }
   }

   public class SdtACKSobre_Detalle
   {
      [XmlElement("Estado")]
      public string gxTpr_Estado { get; set; } = "";

      /// <summary>
      /// Starts as an empty collection rather than null, so callers can add entries without
      /// creating it first.
      /// </summary>
      [XmlElement("MotivosRechazo")]
      public GXBaseCollection<SdtACKMotivosRechazoCF> gxTpr_Motivosrechazo { get; set; } = new GXBaseCollection<SdtACKMotivosRechazoCF>();

      [XmlElement("ParamConsulta")]
      public SdtACKSobre_Detalle_ParamConsulta gxTpr_Paramconsulta { get; set; } = new SdtACKSobre_Detalle_ParamConsulta();
   }

   public class SdtACKSobre_Detalle_ParamConsulta
   {
      [XmlElement("Token")]
      public string gxTpr_Token { get; set; } = "";

      /// <summary>
      /// Held as plain text, so no date parsing or formatting is applied in either direction.
      /// </summary>
      [XmlElement("Fechahora")]
      public string gxTpr_Fechahora { get; set; } = "";
   }

   public class SdtACKMotivosRechazoCF : GxUserType
   {
      public SdtACKMotivosRechazoCF( )
      {
      }

      public SdtACKMotivosRechazoCF( IGxContext context )
      {
      }

      [XmlElement("Motivo")]
      public string gxTpr_Motivo { get; set; } = "";

      [XmlElement("Glosa")]
      public string gxTpr_Glosa { get; set; } = "";
   }

}
