/*
 * Models a CFE document for XmlSerializer: a root with a version attribute and six alternative
 * child elements (eTck, eFact, eFact_Exp, eRem, eRem_Exp, eResg), all sharing one shape of
 * TmstFirma, Encabezado and CAEData. The six variants and the Receptor are created lazily by their
 * getters. Each is paired with a ShouldSerialize method that tests the backing field, so only the
 * ones a caller has read or assigned appear in the XML. The facturabda procedures rely on this:
 * each reads one variant's Encabezado, which creates that variant and leaves the others out.
 */
using System;
using System.Xml.Serialization;
using GeneXus.Application;
using GeneXus.Utils;
using GeneXus.Procedure;
namespace GeneXus.Programs
{
   public class Sdtcfe_dgi_gub_uyCFEDefType : GxUserType
   {
      public Sdtcfe_dgi_gub_uyCFEDefType( )
      {
      }

      public Sdtcfe_dgi_gub_uyCFEDefType( IGxContext context )
      {
      }

      /// <summary>
      /// Null by default, in which case XmlSerializer leaves the attribute out.
      /// </summary>
      [XmlAttribute("version")]
      public string gxTpr_Version { get; set; }

      /// <summary>
      /// Reading this getter is enough to create the variant, and from then on
      /// ShouldSerializegxTpr_Etck returns true; assigning null removes it from the output again.
      /// </summary>
      [XmlElement("eTck")]
      public Sdtcfe_dgi_gub_uyCFEDefType_CFE gxTpr_Etck { get { return gxTv_Etck ??= new Sdtcfe_dgi_gub_uyCFEDefType_CFE(); } set { gxTv_Etck = value; } }
      /// <summary>
      /// XmlSerializer finds this method by the name ShouldSerialize plus the property name, so
      /// renaming either one silently stops the omission.
      /// </summary>
      public bool ShouldSerializegxTpr_Etck( ) => gxTv_Etck != null;

      [XmlElement("eFact")]
      public Sdtcfe_dgi_gub_uyCFEDefType_CFE gxTpr_Efact { get { return gxTv_Efact ??= new Sdtcfe_dgi_gub_uyCFEDefType_CFE(); } set { gxTv_Efact = value; } }
      public bool ShouldSerializegxTpr_Efact( ) => gxTv_Efact != null;

      [XmlElement("eFact_Exp")]
      public Sdtcfe_dgi_gub_uyCFEDefType_CFE gxTpr_Efact_exp { get { return gxTv_Efact_exp ??= new Sdtcfe_dgi_gub_uyCFEDefType_CFE(); } set { gxTv_Efact_exp = value; } }
      public bool ShouldSerializegxTpr_Efact_exp( ) => gxTv_Efact_exp != null;

      [XmlElement("eRem")]
      public Sdtcfe_dgi_gub_uyCFEDefType_CFE gxTpr_Erem { get { return gxTv_Erem ??= new Sdtcfe_dgi_gub_uyCFEDefType_CFE(); } set { gxTv_Erem = value; } }
      public bool ShouldSerializegxTpr_Erem( ) => gxTv_Erem != null;

      [XmlElement("eRem_Exp")]
      public Sdtcfe_dgi_gub_uyCFEDefType_CFE gxTpr_Erem_exp { get { return gxTv_Erem_exp ??= new Sdtcfe_dgi_gub_uyCFEDefType_CFE(); } set { gxTv_Erem_exp = value; } }
      public bool ShouldSerializegxTpr_Erem_exp( ) => gxTv_Erem_exp != null;

      [XmlElement("eResg")]
      public Sdtcfe_dgi_gub_uyCFEDefType_CFE gxTpr_Eresg { get { return gxTv_Eresg ??= new Sdtcfe_dgi_gub_uyCFEDefType_CFE(); } set { gxTv_Eresg = value; } }
      public bool ShouldSerializegxTpr_Eresg( ) => gxTv_Eresg != null;

      /// <summary>
      /// Stay null until their property is read or assigned; the ShouldSerialize methods test these
      /// fields and never the properties, because reading a property would create the object.
      /// </summary>
      private Sdtcfe_dgi_gub_uyCFEDefType_CFE gxTv_Etck ;
      private Sdtcfe_dgi_gub_uyCFEDefType_CFE gxTv_Efact ;
      private Sdtcfe_dgi_gub_uyCFEDefType_CFE gxTv_Efact_exp ;
      private Sdtcfe_dgi_gub_uyCFEDefType_CFE gxTv_Erem ;
      private Sdtcfe_dgi_gub_uyCFEDefType_CFE gxTv_Erem_exp ;
      private Sdtcfe_dgi_gub_uyCFEDefType_CFE gxTv_Eresg ;
   }

   public class Sdtcfe_dgi_gub_uyCFEDefType_CFE
   {
      /// <summary>
      /// Null unless set, and then the element is omitted.
      /// </summary>
      [XmlElement("TmstFirma")]
      public string gxTpr_Tmstfirma { get; set; }

      /// <summary>
      /// Encabezado and CAEData are created eagerly, so every variant that is written carries both
      /// elements.
      /// </summary>
      [XmlElement("Encabezado")]
      public Sdtcfe_dgi_gub_uyCFEDefType_Encabezado gxTpr_Encabezado { get; set; } = new Sdtcfe_dgi_gub_uyCFEDefType_Encabezado();

      [XmlElement("CAEData")]
      public Sdtcfe_dgi_gub_uyCFEDefType_CAEData gxTpr_Caedata { get; set; } = new Sdtcfe_dgi_gub_uyCFEDefType_CAEData();
   }

   public class Sdtcfe_dgi_gub_uyCFEDefType_Encabezado
   {
      [XmlElement("IdDoc")]
      public Sdtcfe_dgi_gub_uyCFEDefType_IdDoc gxTpr_Iddoc { get; set; } = new Sdtcfe_dgi_gub_uyCFEDefType_IdDoc();

      [XmlElement("Emisor")]
      public Sdtcfe_dgi_gub_uyCFEDefType_Emisor gxTpr_Emisor { get; set; } = new Sdtcfe_dgi_gub_uyCFEDefType_Emisor();

      /// <summary>
      /// Lazy like the variants: facturabdacfexml reads it only when the stored receiver document
      /// type is non-zero, so otherwise no Receptor element is written.
      /// </summary>
      [XmlElement("Receptor")]
      public Sdtcfe_dgi_gub_uyCFEDefType_Receptor gxTpr_Receptor { get { return gxTv_Receptor ??= new Sdtcfe_dgi_gub_uyCFEDefType_Receptor(); } set { gxTv_Receptor = value; } }
      public bool ShouldSerializegxTpr_Receptor( ) => gxTv_Receptor != null;

      [XmlElement("Totales")]
      public Sdtcfe_dgi_gub_uyCFEDefType_Totales gxTpr_Totales { get; set; } = new Sdtcfe_dgi_gub_uyCFEDefType_Totales();

      private Sdtcfe_dgi_gub_uyCFEDefType_Receptor gxTv_Receptor ;
   }

   public class Sdtcfe_dgi_gub_uyCFEDefType_IdDoc
   {
      [XmlElement("TipoCFE")]
      public short gxTpr_Tipocfe { get; set; }

      [XmlElement("Serie")]
      public string gxTpr_Serie { get; set; }

      [XmlElement("Nro")]
      public int gxTpr_Nro { get; set; }

      /// <summary>
      /// DataType "date" makes XmlSerializer write and read only the date part, dropping the time
      /// of day.
      /// </summary>
      [XmlElement("FchEmis", DataType = "date")]
      public DateTime gxTpr_Fchemis { get; set; }
   }

   public class Sdtcfe_dgi_gub_uyCFEDefType_Emisor
   {
      [XmlElement("RUCEmisor")]
      public long gxTpr_Rucemisor { get; set; }
   }

   public class Sdtcfe_dgi_gub_uyCFEDefType_Receptor
   {
      [XmlElement("TipoDocRecep")]
      public short gxTpr_Tipodocrecep { get; set; }

      [XmlElement("CodPaisRecep")]
      public string gxTpr_Codpaisrecep { get; set; }

      [XmlElement("DocRecep")]
      public string gxTpr_Docrecep { get; set; }
   }

   /// <summary>
   /// All totals except TpoMoneda are value types without ShouldSerialize methods, so each is
   /// always written, as 0 when unset; TpoMoneda, a string, is omitted while null.
   /// </summary>
   public class Sdtcfe_dgi_gub_uyCFEDefType_Totales
   {
      [XmlElement("TpoMoneda")]
      public string gxTpr_Tpomoneda { get; set; }

      [XmlElement("TpoCambio")]
      public decimal gxTpr_Tpocambio { get; set; }

      [XmlElement("MntNoGrv")]
      public decimal gxTpr_Mntnogrv { get; set; }

      [XmlElement("MntExpoyAsim")]
      public decimal gxTpr_Mntexpoyasim { get; set; }

      [XmlElement("MntImpuestoPerc")]
      public decimal gxTpr_Mntimpuestoperc { get; set; }

      [XmlElement("MntIVaenSusp")]
      public decimal gxTpr_Mntivaensusp { get; set; }

      [XmlElement("MntNetoIvaTasaMin")]
      public decimal gxTpr_Mntnetoivatasamin { get; set; }

      [XmlElement("MntNetoIVATasaBasica")]
      public decimal gxTpr_Mntnetoivatasabasica { get; set; }

      [XmlElement("MntNetoIVAOtra")]
      public decimal gxTpr_Mntnetoivaotra { get; set; }

      [XmlElement("MntTotal")]
      public decimal gxTpr_Mnttotal { get; set; }

      [XmlElement("MntTotRetenido")]
      public decimal gxTpr_Mnttotretenido { get; set; }

      [XmlElement("MontoNF")]
      public decimal gxTpr_Montonf { get; set; }

      [XmlElement("MntPagar")]
      public decimal gxTpr_Mntpagar { get; set; }
   }

   public class Sdtcfe_dgi_gub_uyCFEDefType_CAEData
   {
      [XmlElement("CAE_ID")]
      public long gxTpr_Cae_id { get; set; }

      [XmlElement("DNro")]
      public int gxTpr_Dnro { get; set; }

      [XmlElement("HNro")]
      public int gxTpr_Hnro { get; set; }

      /// <summary>
      /// Kept as text, unlike FchEmis, so its format is whatever the caller supplies.
      /// </summary>
      [XmlElement("FecVenc")]
      public string gxTpr_Fecvenc { get; set; }
   }
}
