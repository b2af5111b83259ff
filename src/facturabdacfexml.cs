/*
 * Fills a caller-supplied CFE Encabezado from one stored invoice row. execute records company,
 * creation date and header ID. initialize binds nineteen single-slot buffers to cursor P00CF2
 * through a DataStoreProvider. executePrivate then opens the cursor, copies each fetched row into
 * the Encabezado and closes it. facturabdacfexml__default supplies the SQL, the parameters and the
 * column-to-buffer mapping, so the SQL column order, the buffer list and the getResults indexes
 * must agree. The Encabezado is changed in place; if no row matches, it is left as it was.
 */
using System;
using System.Data;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Utils;
using GeneXus.Procedure;
namespace GeneXus.Programs
{
   public class facturabdacfexml : GXProcedure
   {
      public facturabdacfexml( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsDefault = context.GetDataStore("Default");
      }

      /// <summary>
      /// aP3_Encabezado must not be null, because its IdDoc, Emisor and Totales are written to
      /// directly.
      /// </summary>
      public void execute( long aP0_EmpresaId ,
                           DateTime aP1_FEFechaAlta ,
                           long aP2_FECabId ,
                           Sdtcfe_dgi_gub_uyCFEDefType_Encabezado aP3_Encabezado )
      {
         this.AV8EmpresaId = aP0_EmpresaId;
         this.AV9FEFechaAlta = aP1_FEFechaAlta;
         this.AV10FECabId = aP2_FECabId;
         this.AV11Encabezado = aP3_Encabezado;
         initialize();
         executePrivate();
      }

      void executePrivate( )
      {
         /* Using cursor P00CF2 */
         pr_default.execute(0, new Object[] {AV8EmpresaId, AV9FEFechaAlta, AV10FECabId});
         // Runs once per matching row and stops when the cursor status is 101. Each pass
         // overwrites the same fields, so with several rows the last row's values remain.
         while ( (pr_default.getStatus(0) != 101) )
         {
            // Only TipoCFE and FchEmis of IdDoc are set; Serie and Nro keep whatever the caller's
            // object held.
            AV11Encabezado.gxTpr_Iddoc.gxTpr_Tipocfe = P00CF2_A4FEIDDocTipoCFE[0];
            AV11Encabezado.gxTpr_Iddoc.gxTpr_Fchemis = P00CF2_A7FEIDDocFchEmis[0];
            AV12FEEMIRUCEmisor = P00CF2_A14FEEMIRUCEmisor[0];
            // A stored RUC of 0 is replaced by the value prcgetruc returns for the company.
            if ( 0 == AV12FEEMIRUCEmisor )
            {
               new prcgetruc(context ).execute(  AV8EmpresaId, out  AV12FEEMIRUCEmisor) ;
            }
            AV11Encabezado.gxTpr_Emisor.gxTpr_Rucemisor = AV12FEEMIRUCEmisor;
            // Receptor is read only for a non-zero document type, so otherwise the lazy Receptor
            // stays null and XmlSerializer omits it. The country is trimmed because getResults
            // reads it as a fixed 2-character string.
            if ( P00CF2_A25FERECTipoDocRecep[0] != 0 )
            {
               AV11Encabezado.gxTpr_Receptor.gxTpr_Tipodocrecep = P00CF2_A25FERECTipoDocRecep[0];
               AV11Encabezado.gxTpr_Receptor.gxTpr_Codpaisrecep = StringUtil.Trim( P00CF2_A26FERECCodPaisRecep[0]);
               AV11Encabezado.gxTpr_Receptor.gxTpr_Docrecep = StringUtil.Trim( P00CF2_A27FERECDocRecep[0]);
            }
            // The currency is read as a fixed 3-character string and trimmed; the remaining totals
            // are copied unchanged as decimals.
            AV11Encabezado.gxTpr_Totales.gxTpr_Tpomoneda = StringUtil.Trim( P00CF2_A34FETOTTpoMoneda[0]);
            AV11Encabezado.gxTpr_Totales.gxTpr_Tpocambio = P00CF2_A35FETOTTpoCambio[0];
            AV11Encabezado.gxTpr_Totales.gxTpr_Mntnogrv = P00CF2_A36FETOTMntNoGrv[0];
            AV11Encabezado.gxTpr_Totales.gxTpr_Mntexpoyasim = P00CF2_A37FETOTMntExpoyAsim[0];
            AV11Encabezado.gxTpr_Totales.gxTpr_Mntimpuestoperc = P00CF2_A38FETOTMntImpuestoPerc[0];
            AV11Encabezado.gxTpr_Totales.gxTpr_Mntivaensusp = P00CF2_A39FETOTMntIVaenSusp[0];
            AV11Encabezado.gxTpr_Totales.gxTpr_Mntnetoivatasamin = P00CF2_A40FETOTMntNetoIvaTasaMin[0];
            AV11Encabezado.gxTpr_Totales.gxTpr_Mntnetoivatasabasica = P00CF2_A41FETOTMntNetoIVATasaBasica[0];
            AV11Encabezado.gxTpr_Totales.gxTpr_Mntnetoivaotra = P00CF2_A42FETOTMntNetoIVAOtra[0];
            AV11Encabezado.gxTpr_Totales.gxTpr_Mnttotal = P00CF2_A48FETOTMntTotal[0];
            AV11Encabezado.gxTpr_Totales.gxTpr_Mnttotretenido = P00CF2_A49FETOTMntTotRetenido[0];
            AV11Encabezado.gxTpr_Totales.gxTpr_Montonf = P00CF2_A54FETOTMontoNF[0];
            AV11Encabezado.gxTpr_Totales.gxTpr_Mntpagar = P00CF2_A55FETOTMntPagar[0];
            pr_default.readNext(0);
         }
         // Closed before cleanup, which ends the procedure.
         pr_default.close(0);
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
         // Each buffer has one slot: the cursor writes the current row into slot 0, and the loop
         // reads it before readNext overwrites it.
         P00CF2_A4FEIDDocTipoCFE = new short[1] ;
         P00CF2_A7FEIDDocFchEmis = new DateTime[] {DateTime.MinValue} ;
         P00CF2_A14FEEMIRUCEmisor = new long[1] ;
         P00CF2_A25FERECTipoDocRecep = new short[1] ;
         P00CF2_A26FERECCodPaisRecep = new string[] {""} ;
         P00CF2_A27FERECDocRecep = new string[] {""} ;
         P00CF2_A34FETOTTpoMoneda = new string[] {""} ;
         P00CF2_A35FETOTTpoCambio = new decimal[1] ;
         P00CF2_A36FETOTMntNoGrv = new decimal[1] ;
         P00CF2_A37FETOTMntExpoyAsim = new decimal[1] ;
         P00CF2_A38FETOTMntImpuestoPerc = new decimal[1] ;
         P00CF2_A39FETOTMntIVaenSusp = new decimal[1] ;
         P00CF2_A40FETOTMntNetoIvaTasaMin = new decimal[1] ;
         P00CF2_A41FETOTMntNetoIVATasaBasica = new decimal[1] ;
         P00CF2_A42FETOTMntNetoIVAOtra = new decimal[1] ;
         P00CF2_A48FETOTMntTotal = new decimal[1] ;
         P00CF2_A49FETOTMntTotRetenido = new decimal[1] ;
         P00CF2_A54FETOTMontoNF = new decimal[1] ;
         P00CF2_A55FETOTMntPagar = new decimal[1] ;
         // The order of these arrays defines buf[0] to buf[18] in getResults, so adding a column
         // means changing the SQL, this list and getResults together.
         pr_default = new DataStoreProvider(context, new facturabdacfexml__default(),
            new Object[][] {
                new Object[] {
               P00CF2_A4FEIDDocTipoCFE, P00CF2_A7FEIDDocFchEmis, P00CF2_A14FEEMIRUCEmisor, P00CF2_A25FERECTipoDocRecep, P00CF2_A26FERECCodPaisRecep, P00CF2_A27FERECDocRecep, P00CF2_A34FETOTTpoMoneda, P00CF2_A35FETOTTpoCambio, P00CF2_A36FETOTMntNoGrv, P00CF2_A37FETOTMntExpoyAsim,
               P00CF2_A38FETOTMntImpuestoPerc, P00CF2_A39FETOTMntIVaenSusp, P00CF2_A40FETOTMntNetoIvaTasaMin, P00CF2_A41FETOTMntNetoIVATasaBasica, P00CF2_A42FETOTMntNetoIVAOtra, P00CF2_A48FETOTMntTotal, P00CF2_A49FETOTMntTotRetenido, P00CF2_A54FETOTMontoNF, P00CF2_A55FETOTMntPagar
               }
            }
         );
         /* GeneXus formulas. */
         context.Gx_err = 0;
      }

      private long AV8EmpresaId ;
      private long AV10FECabId ;
      private long AV12FEEMIRUCEmisor ;
      private DateTime AV9FEFechaAlta ;
      private Sdtcfe_dgi_gub_uyCFEDefType_Encabezado AV11Encabezado ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
      private short[] P00CF2_A4FEIDDocTipoCFE ;
      private DateTime[] P00CF2_A7FEIDDocFchEmis ;
      private long[] P00CF2_A14FEEMIRUCEmisor ;
      private short[] P00CF2_A25FERECTipoDocRecep ;
      private string[] P00CF2_A26FERECCodPaisRecep ;
      private string[] P00CF2_A27FERECDocRecep ;
      private string[] P00CF2_A34FETOTTpoMoneda ;
      private decimal[] P00CF2_A35FETOTTpoCambio ;
      private decimal[] P00CF2_A36FETOTMntNoGrv ;
      private decimal[] P00CF2_A37FETOTMntExpoyAsim ;
      private decimal[] P00CF2_A38FETOTMntImpuestoPerc ;
      private decimal[] P00CF2_A39FETOTMntIVaenSusp ;
      private decimal[] P00CF2_A40FETOTMntNetoIvaTasaMin ;
      private decimal[] P00CF2_A41FETOTMntNetoIVATasaBasica ;
      private decimal[] P00CF2_A42FETOTMntNetoIVAOtra ;
      private decimal[] P00CF2_A48FETOTMntTotal ;
      private decimal[] P00CF2_A49FETOTMntTotRetenido ;
      private decimal[] P00CF2_A54FETOTMontoNF ;
      private decimal[] P00CF2_A55FETOTMntPagar ;
   }

   public class facturabdacfexml__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
       };
      }

      /// <summary>
      /// Static, so the definitions are built on the first getCursors call and shared by every
      /// later instance.
      /// </summary>
      private static CursorDef[] def;
      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            Object[] prmP00CF2;
            // Binds by name to @AV8EmpresaId, @AV9FEFechaAlta and @AV10FECabId, matching the order
            // of the values passed to execute.
            prmP00CF2 = new Object[] {
            new ParDef("AV8EmpresaId",GXType.Int64,12,0) ,
            new ParDef("AV9FEFechaAlta",GXType.Date,8,0) ,
            new ParDef("AV10FECabId",GXType.Int64,12,0)
            };
            // Filters on company, creation date and header ID; getResults reads the nineteen
            // selected columns back by 1-based position.
            def= new CursorDef[] {
                new CursorDef("P00CF2", "SELECT [FEIDDocTipoCFE], [FEIDDocFchEmis], [FEEMIRUCEmisor], [FERECTipoDocRecep], [FERECCodPaisRecep], [FERECDocRecep], [FETOTTpoMoneda], [FETOTTpoCambio], [FETOTMntNoGrv], [FETOTMntExpoyAsim], [FETOTMntImpuestoPerc], [FETOTMntIVaenSusp], [FETOTMntNetoIvaTasaMin], [FETOTMntNetoIVATasaBasica], [FETOTMntNetoIVAOtra], [FETOTMntTotal], [FETOTMntTotRetenido], [FETOTMontoNF], [FETOTMntPagar] FROM [FEFactura] WITH (NOLOCK) WHERE [EmpresaId] = @AV8EmpresaId and [FEFechaAlta] = @AV9FEFechaAlta and [FECabId] = @AV10FECabId ORDER BY [EmpresaId], [FEFechaAlta], [FECabId] ",true, GxErrorMask.GX_NOMASK, false, this,prmP00CF2,1, GxCacheFrequency.OFF ,true,false )
            };
         }
      }

      /// <summary>
      /// Copies result column k into buf[k−1][0]. Columns 5 and 7 are read as fixed-length strings
      /// of 2 and 3 characters and column 6 as varchar; the rest are read by their numeric or date
      /// type.
      /// </summary>
      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         switch ( cursor )
         {
               // Cursor 0 is the only one defined, so any other index leaves the buffers
               // untouched.
               case 0 :
                  ((short[]) buf[0])[0] = rslt.getShort(1);
                  ((DateTime[]) buf[1])[0] = rslt.getGXDate(2);
                  ((long[]) buf[2])[0] = rslt.getLong(3);
                  ((short[]) buf[3])[0] = rslt.getShort(4);
                  ((string[]) buf[4])[0] = rslt.getString(5, 2);
                  ((string[]) buf[5])[0] = rslt.getVarchar(6);
                  ((string[]) buf[6])[0] = rslt.getString(7, 3);
                  ((decimal[]) buf[7])[0] = rslt.getDecimal(8);
                  ((decimal[]) buf[8])[0] = rslt.getDecimal(9);
                  ((decimal[]) buf[9])[0] = rslt.getDecimal(10);
                  ((decimal[]) buf[10])[0] = rslt.getDecimal(11);
                  ((decimal[]) buf[11])[0] = rslt.getDecimal(12);
                  ((decimal[]) buf[12])[0] = rslt.getDecimal(13);
                  ((decimal[]) buf[13])[0] = rslt.getDecimal(14);
                  ((decimal[]) buf[14])[0] = rslt.getDecimal(15);
                  ((decimal[]) buf[15])[0] = rslt.getDecimal(16);
                  ((decimal[]) buf[16])[0] = rslt.getDecimal(17);
                  ((decimal[]) buf[17])[0] = rslt.getDecimal(18);
                  ((decimal[]) buf[18])[0] = rslt.getDecimal(19);
                  return;
         }
      }

   }

}
