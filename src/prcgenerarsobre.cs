/*
 * Packs a company's signed invoice XML documents into one EnvioCFE envelope ("sobre") and records
 * that envelope in the database. The main pass reads matching invoice rows through cursor 0. The
 * first row builds the envelope header, loads the certificate and inserts a new Sobre row. Each
 * invoice's signed XML is appended to a shared buffer, and the invoice row is marked with the
 * envelope id and its position. The buffer is then spliced into the serialized envelope and saved
 * on the Sobre row, and a final cursor starts a nested run of this procedure for each further row
 * it returns.
 */
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
using System;
using System.Threading;
namespace GeneXus.Programs {
   public class prcgenerarsobre : GXProcedure
   {
      /// <summary>
      /// Top-level entry: loads the data stores itself and sets IsMain, so cleanup also closes the
      /// connections this instance opened.
      /// </summary>
      public prcgenerarsobre( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         dsDefault = context.GetDataStore("Default");
         IsMain = true;
         context.SetDefaultTheme("Classic");
      }

      /// <summary>
      /// Nested entry: shares the caller's context and transaction, and IsMain false keeps cleanup
      /// from closing the caller's connections.
      /// </summary>
      public prcgenerarsobre( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsDefault = context.GetDataStore("Default");
      }

      public void release( )
      {
      }

      /// <summary>
      /// Resets the output id to 0 before running, so a run that never creates an envelope returns
      /// 0.
      /// </summary>
      public void execute( long aP0_EmpresaId ,
                           DateTime aP1_FEFechaAlta ,
                           long aP2_FECabId ,
                           out long aP3_sobreId )
      {
         this.AV8EmpresaId = aP0_EmpresaId;
         this.AV12FEFechaAlta = aP1_FEFechaAlta;
         this.AV13FECabId = aP2_FECabId;
         this.AV14sobreId = 0 ;
         initialize();
         executePrivate();
         aP3_sobreId=this.AV14sobreId;
      }

      /// <summary>
      /// Same run as execute, but it returns the envelope id instead of passing it out through a
      /// parameter.
      /// </summary>
      public long executeUdp( long aP0_EmpresaId ,
                              DateTime aP1_FEFechaAlta ,
                              long aP2_FECabId )
      {
         this.AV8EmpresaId = aP0_EmpresaId;
         this.AV12FEFechaAlta = aP1_FEFechaAlta;
         this.AV13FECabId = aP2_FECabId;
         this.AV14sobreId = 0 ;
         initialize();
         executePrivate();
         aP3_sobreId=this.AV14sobreId;
         return AV14sobreId ;
      }

      /// <summary>
      /// Runs the procedure on a thread-pool thread, using a new instance whose own context is
      /// seeded from this one.
      /// </summary>
      public void executeSubmit( long aP0_EmpresaId ,
                                 DateTime aP1_FEFechaAlta ,
                                 long aP2_FECabId ,
                                 out long aP3_sobreId )
      {
         prcgenerarsobre objprcgenerarsobre;
         objprcgenerarsobre = new prcgenerarsobre();
         objprcgenerarsobre.AV8EmpresaId = aP0_EmpresaId;
         objprcgenerarsobre.AV12FEFechaAlta = aP1_FEFechaAlta;
         objprcgenerarsobre.AV13FECabId = aP2_FECabId;
         objprcgenerarsobre.AV14sobreId = 0 ;
         // The copy gets its parameters and initialize before being queued, because the worker
         // thread only calls executePrivate.
         objprcgenerarsobre.context.SetSubmitInitialConfig(context);
         objprcgenerarsobre.initialize();
         ThreadPool.QueueUserWorkItem( new WaitCallback( executePrivateCatch ),objprcgenerarsobre);
         // Reads this instance's field, not the queued copy's, so it does not carry the background
         // run's envelope id.
         aP3_sobreId=this.AV14sobreId;
      }

      /// <summary>
      /// Thread-pool callback: logs any exception to the event log, then rethrows it on the worker
      /// thread.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((prcgenerarsobre)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      /// <summary>
      /// Runs in this order: the invoice pass, then the envelope finish, then the nested runs for
      /// further rows. The envelope id, the invoice count and the error flag are shared between
      /// these steps through fields.
      /// </summary>
      void executePrivate( )
      {
         AV30error = false;
         // GXt_char1 is the scratch variable that receives the certificate name from the out
         // parameter.
         GXt_char1 = AV21certname;
         new prcgetcertname(context ).execute( AV8EmpresaId, out  GXt_char1) ;
         AV21certname = GXt_char1;
         AV18ContenidoSobre = "";
         AV15primerFactura = true;
         // Cursor 0 is bound dynamically to the start date, the header id and the company, and the
         // same binding is reused for cursor 5 later.
         pr_default.dynParam(0, new Object[]{ new Object[]{
                                              AV12FEFechaAlta ,
                                              AV13FECabId ,
                                              A2FEFechaAlta ,
                                              A3FECabId ,
                                              A103FECabEstadoFactura ,
                                              AV8EmpresaId ,
                                              A1EmpresaId } ,
                                              new int[]{
                                              8, 4, 8, 4, 7, 10, 4, 4
                                              }
         });
         /* Using cursor P00082 */
         pr_default.execute(0, new Object[] {AV8EmpresaId, AV12FEFechaAlta, AV13FECabId});
         // Status 101 marks the end of the cursor, and each readNext refills the one-element
         // P00082 buffers with the next row.
         while ( (pr_default.getStatus(0) != 101) )
         {
            A103FECabEstadoFactura = P00082_A103FECabEstadoFactura[0];
            n103FECabEstadoFactura = P00082_n103FECabEstadoFactura[0];
            A3FECabId = P00082_A3FECabId[0];
            A2FEFechaAlta = P00082_A2FEFechaAlta[0];
            A1EmpresaId = P00082_A1EmpresaId[0];
            A14FEEMIRUCEmisor = P00082_A14FEEMIRUCEmisor[0];
            n14FEEMIRUCEmisor = P00082_n14FEEMIRUCEmisor[0];
            A156FEXMLFirmadoSinSobre = P00082_A156FEXMLFirmadoSinSobre[0];
            n156FEXMLFirmadoSinSobre = P00082_n156FEXMLFirmadoSinSobre[0];
            A157SobreId = P00082_A157SobreId[0];
            n157SobreId = P00082_n157SobreId[0];
            A340FENroOrdId = P00082_A340FENroOrdId[0];
            n340FENroOrdId = P00082_n340FENroOrdId[0];
            A154FEError = P00082_A154FEError[0];
            n154FEError = P00082_n154FEError[0];
            // Only the first row does the setup, so if no rows come back, no envelope id is
            // created and AV14sobreId stays 0.
            if ( AV15primerFactura )
            {
               AV17FEEMIRUCEmisor = A14FEEMIRUCEmisor;
               /* Execute user subroutine: 'PRIMER FACTURA' */
               S1176 ();
               if ( returnInSub )
               {
                  pr_default.close(0);
                  cleanup();
                  return;
               }
               AV15primerFactura = false;
            }
            // Caps an envelope at 250 invoices. Rows 1 to 250 are appended with positions 1 to
            // 250. When row 251 arrives the count is already 250, so that row is written back with
            // the values it was read with and the loop stops.
            if ( AV10cantidadFacturas == 250 )
            {
               /* Using cursor P00083 */
               pr_default.execute(1, new Object[] {n103FECabEstadoFactura, A103FECabEstadoFactura, n157SobreId, A157SobreId, n340FENroOrdId, A340FENroOrdId, n154FEError, A154FEError, A1EmpresaId, A2FEFechaAlta, A3FECabId});
               pr_default.close(1);
               dsDefault.SmartCacheProvider.SetUpdated("FEFactura") ;
               if (true) break;
            }
            // The count is incremented before use, so the first invoice gets position 1.
            AV10cantidadFacturas = (short)(AV10cantidadFacturas+1);
            // Each signed document is followed by a newline inside the shared buffer.
            AV18ContenidoSobre = AV18ContenidoSobre+A156FEXMLFirmadoSinSobre+StringUtil.NewLine( );
            // On success the invoice is set to state "PS" with its envelope id and position. If
            // certificate loading failed, only the error text is stored. In both cases cursor 2
            // then writes the row back.
            if ( ! AV30error )
            {
               A103FECabEstadoFactura = "PS";
               n103FECabEstadoFactura = false;
               A157SobreId = AV14sobreId;
               n157SobreId = false;
               A340FENroOrdId = AV10cantidadFacturas;
               n340FENroOrdId = false;
            }
            else
            {
               A154FEError = AV29FEError;
               n154FEError = false;
            }
            /* Using cursor P00084 */
            pr_default.execute(2, new Object[] {n103FECabEstadoFactura, A103FECabEstadoFactura, n157SobreId, A157SobreId, n340FENroOrdId, A340FENroOrdId, n154FEError, A154FEError, A1EmpresaId, A2FEFechaAlta, A3FECabId});
            pr_default.close(2);
            dsDefault.SmartCacheProvider.SetUpdated("FEFactura") ;
            // Advances only after the update, so the current row's values are still bound while
            // cursor 2 runs.
            pr_default.readNext(0);
         }
         pr_default.close(0);
         /* Using cursor P00085 */
         pr_default.execute(3, new Object[] {AV8EmpresaId, AV14sobreId});
         // Fetches the Sobre row for this company and envelope id, processes just the first match,
         // then breaks out of the loop.
         while ( (pr_default.getStatus(3) != 101) )
         {
            A157SobreId = P00085_A157SobreId[0];
            n157SobreId = P00085_n157SobreId[0];
            A1EmpresaId = P00085_A1EmpresaId[0];
            A194SobreFechaHora = P00085_A194SobreFechaHora[0];
            A193SobreFecha = P00085_A193SobreFecha[0];
            A195SobreXMLGenerado = P00085_A195SobreXMLGenerado[0];
            A198SobreConsultaParm = P00085_A198SobreConsultaParm[0];
            A199SobreConsultaFechaHora = P00085_A199SobreConsultaFechaHora[0];
            A200SobreConsultaRealizada = P00085_A200SobreConsultaRealizada[0];
            A202SobreEnviado = P00085_A202SobreEnviado[0];
            A210SobreEstado = P00085_A210SobreEstado[0];
            // The header stores the final invoice count, and the envelope id is written into its
            // Idemisor field.
            AV16cfe_dgi_gub_uyEnvioCFE.gxTpr_Caratula.gxTpr_Cantcfe = (int)(AV10cantidadFacturas);
            AV16cfe_dgi_gub_uyEnvioCFE.gxTpr_Caratula.gxTpr_Idemisor = (int)(A157SobreId);
            // The timestamp is taken now, while the date comes from Gx_date, which initialize sets
            // to today.
            A194SobreFechaHora = DateTimeUtil.ServerNow( context, "DEFAULT");
            A193SobreFecha = Gx_date;
            // Serializes the envelope with root EnvioCFE in the given namespace, trimming
            // surrounding whitespace.
            AV22sobreXML = StringUtil.Trim( AV16cfe_dgi_gub_uyEnvioCFE.ToXml(false, true, "EnvioCFE", "http://cfe.dgi.gub.uy"));
            AV19largoTot = (long)(StringUtil.Len( AV22sobreXML));
            AV20largo = (long)(AV19largoTot-11);
            // Splices the accumulated invoices in before the last 11 characters. For a
            // 500-character XML, largo is 489, so the result is characters 1 to 489, then the
            // buffer, then everything from position 490 on.
            AV22sobreXML = StringUtil.Substring( AV22sobreXML, 1, (int)(AV20largo))+AV18ContenidoSobre+StringUtil.Substring( AV22sobreXML, (int)(AV20largo+1), (int)(AV19largoTot));
            A195SobreXMLGenerado = AV22sobreXML;
            // Clears the query and sent fields so the saved envelope starts out as not yet queried
            // and not sent, with an empty state.
            A198SobreConsultaParm = "";
            A199SobreConsultaFechaHora = (DateTime)(DateTime.MinValue);
            A200SobreConsultaRealizada = false;
            A202SobreEnviado = false;
            A199SobreConsultaFechaHora = (DateTime)(DateTime.MinValue);
            A198SobreConsultaParm = "";
            A200SobreConsultaRealizada = false;
            A210SobreEstado = "";
            /* Using cursor P00086 */
            pr_default.execute(4, new Object[] {A194SobreFechaHora, A193SobreFecha, A195SobreXMLGenerado, A198SobreConsultaParm, A199SobreConsultaFechaHora, A200SobreConsultaRealizada, A202SobreEnviado, A210SobreEstado, A1EmpresaId, n157SobreId, A157SobreId});
            pr_default.close(4);
            dsDefault.SmartCacheProvider.SetUpdated("Sobre") ;
            /* Exiting from a For First loop. */
            if (true) break;
         }
         pr_default.close(3);
         // The nested runs happen only when certificate loading succeeded.
         if ( ! AV30error )
         {
            pr_default.dynParam(5, new Object[]{ new Object[]{
                                                 AV12FEFechaAlta ,
                                                 AV13FECabId ,
                                                 A2FEFechaAlta ,
                                                 A3FECabId ,
                                                 A103FECabEstadoFactura ,
                                                 AV8EmpresaId ,
                                                 A1EmpresaId } ,
                                                 new int[]{
                                                 8, 4, 8, 4, 7, 10, 4, 4
                                                 }
            });
            /* Using cursor P00087 */
            pr_default.execute(5, new Object[] {AV8EmpresaId, AV12FEFechaAlta, AV13FECabId});
            while ( (pr_default.getStatus(5) != 101) )
            {
               A103FECabEstadoFactura = P00087_A103FECabEstadoFactura[0];
               n103FECabEstadoFactura = P00087_n103FECabEstadoFactura[0];
               A3FECabId = P00087_A3FECabId[0];
               A2FEFechaAlta = P00087_A2FEFechaAlta[0];
               A1EmpresaId = P00087_A1EmpresaId[0];
               // Each row returned starts a nested run that uses that row's date and header id as
               // its starting point. AV14sobreId is overwritten with the nested run's envelope id,
               // so the last nested run decides the returned value.
               new prcgenerarsobre(context ).execute( AV8EmpresaId, A2FEFechaAlta, A3FECabId, out  AV14sobreId) ;
               pr_default.readNext(5);
            }
            pr_default.close(5);
         }
         cleanup();
      }

      /// <summary>
      /// First-invoice setup: builds a fresh envelope header from stored parameters and the current
      /// time, resets the invoice count, and loads the certificate. If the certificate loads, it
      /// reserves a new envelope id and inserts its Sobre row.
      /// </summary>
      protected void S1176( )
      {
         /* 'PRIMER FACTURA' Routine */
         AV16cfe_dgi_gub_uyEnvioCFE = new Sdtcfe_dgi_gub_uyEnvioCFE(context);
         // The issuer's tax number comes from the first invoice read, so all invoices in this
         // envelope are headed with that value.
         AV16cfe_dgi_gub_uyEnvioCFE.gxTpr_Caratula.gxTpr_Rucemisor = (long)(AV17FEEMIRUCEmisor);
         GXt_char1 = "";
         new prcgetparm(context ).execute( "SOBRE_VERSION", out  GXt_char1) ;
         AV16cfe_dgi_gub_uyEnvioCFE.gxTpr_Version = GXt_char1;
         GXt_char1 = "";
         new prcgetparm(context ).execute( "SOBRE_CARATULA_VERSION", out  GXt_char1) ;
         AV16cfe_dgi_gub_uyEnvioCFE.gxTpr_Caratula.gxTpr_Version = GXt_char1;
         GXt_char1 = "";
         new prcgetparm(context ).execute( "RUT_DGI", out  GXt_char1) ;
         // The parameter text is parsed with "." as the decimal separator and then cast to long.
         AV16cfe_dgi_gub_uyEnvioCFE.gxTpr_Caratula.gxTpr_Rutreceptor = (long)(NumberUtil.Val( GXt_char1, "."));
         AV25FechaHoraActual = DateTimeUtil.ServerNow( context, "DEFAULT");
         GXt_char1 = "";
         new prcfechahoraastring(context ).execute( AV25FechaHoraActual, out  GXt_char1) ;
         AV16cfe_dgi_gub_uyEnvioCFE.gxTpr_Caratula.gxTpr_Fecha = StringUtil.Trim( GXt_char1);
         // The count restarts here, and the caller's main loop then increments it once for each
         // appended invoice.
         AV10cantidadFacturas = 0;
         try
         {
            // Looks up the named certificate in the "My" store of LocalMachine, then copies its
            // X509 data into the header.
            AV23XMLKeyInfo = AV24CryptoUtils.keyinfo( (object)(AV24CryptoUtils.findcertificate1(AV21certname, "My", "LocalMachine", true)));
            AV16cfe_dgi_gub_uyEnvioCFE.gxTpr_Caratula.gxTpr_X509certificate = AV23XMLKeyInfo.gxTpr_X509certificate;
         }
         catch ( Exception e )
         {
            // Any failure is kept as its full exception text and sets the error flag. That flag
            // stops the envelope id from being reserved, switches invoice updates to
            // error-recording, and skips the nested runs.
            AV29FEError = e.ToString();
            AV30error = true;
         }
         if ( ! AV30error )
         {
            A1EmpresaId = AV8EmpresaId;
            GXt_int2 = AV14sobreId;
            // getsobreid supplies the new envelope id. It is stored in both AV14sobreId and the
            // row key before the Sobre insert on cursor 6.
            new getsobreid(context ).execute( AV8EmpresaId, out  GXt_int2) ;
            AV14sobreId = GXt_int2;
            A157SobreId = AV14sobreId;
            n157SobreId = false;
            /* Using cursor P00088 */
            pr_default.execute(6, new Object[] {A1EmpresaId, n157SobreId, A157SobreId});
            pr_default.close(6);
            dsDefault.SmartCacheProvider.SetUpdated("Sobre") ;
            // Status 1 from the insert is reported as a no-update error through Gx_err and the
            // GXM_noupdate message, and any other status clears them. Processing continues in both
            // cases.
            if ( (pr_default.getStatus(6) == 1) )
            {
               context.Gx_err = 1;
               Gx_emsg = (string)(context.GetMessage( "GXM_noupdate", ""));
            }
            else
            {
               context.Gx_err = 0;
               Gx_emsg = "";
            }
         }
      }

      /// <summary>
      /// Commits every data store under the name prcGenerarSobre, closes connections only for a
      /// top-level instance, then ends the program.
      /// </summary>
      public void cleanup( )
      {
         context.CommitDataStores("prcGenerarSobre");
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

      /// <summary>
      /// Must run before executePrivate: it clears working values, allocates the row buffers and
      /// creates the data store provider.
      /// </summary>
      public override void initialize( )
      {
         AV21certname = "";
         AV18ContenidoSobre = "";
         scmdbuf = "";
         A2FEFechaAlta = (DateTime)(DateTime.MinValue);
         A103FECabEstadoFactura = "";
         P00082_A103FECabEstadoFactura = new string[] {""} ;
         P00082_n103FECabEstadoFactura = new bool[] {false} ;
         P00082_A3FECabId = new long[1] ;
         P00082_A2FEFechaAlta = new DateTime[] {DateTime.MinValue} ;
         P00082_A1EmpresaId = new long[1] ;
         P00082_A14FEEMIRUCEmisor = new long[1] ;
         P00082_n14FEEMIRUCEmisor = new bool[] {false} ;
         P00082_A156FEXMLFirmadoSinSobre = new string[] {""} ;
         P00082_n156FEXMLFirmadoSinSobre = new bool[] {false} ;
         P00082_A157SobreId = new long[1] ;
         P00082_n157SobreId = new bool[] {false} ;
         P00082_A340FENroOrdId = new short[1] ;
         P00082_n340FENroOrdId = new bool[] {false} ;
         P00082_A154FEError = new string[] {""} ;
         P00082_n154FEError = new bool[] {false} ;
         A156FEXMLFirmadoSinSobre = "";
         A154FEError = "";
         AV29FEError = "";
         P00085_A157SobreId = new long[1] ;
         P00085_n157SobreId = new bool[] {false} ;
         P00085_A1EmpresaId = new long[1] ;
         P00085_A194SobreFechaHora = new DateTime[] {DateTime.MinValue} ;
         P00085_A193SobreFecha = new DateTime[] {DateTime.MinValue} ;
         P00085_A195SobreXMLGenerado = new string[] {""} ;
         P00085_A198SobreConsultaParm = new string[] {""} ;
         P00085_A199SobreConsultaFechaHora = new DateTime[] {DateTime.MinValue} ;
         P00085_A200SobreConsultaRealizada = new bool[] {false} ;
         P00085_A202SobreEnviado = new bool[] {false} ;
         P00085_A210SobreEstado = new string[] {""} ;
         A194SobreFechaHora = (DateTime)(DateTime.MinValue);
         A193SobreFecha = DateTime.MinValue;
         A195SobreXMLGenerado = "";
         A198SobreConsultaParm = "";
         A199SobreConsultaFechaHora = (DateTime)(DateTime.MinValue);
         A210SobreEstado = "";
         AV16cfe_dgi_gub_uyEnvioCFE = new Sdtcfe_dgi_gub_uyEnvioCFE(context);
         Gx_date = DateTime.MinValue;
         AV22sobreXML = "";
         P00087_A103FECabEstadoFactura = new string[] {""} ;
         P00087_n103FECabEstadoFactura = new bool[] {false} ;
         P00087_A3FECabId = new long[1] ;
         P00087_A2FEFechaAlta = new DateTime[] {DateTime.MinValue} ;
         P00087_A1EmpresaId = new long[1] ;
         AV25FechaHoraActual = (DateTime)(DateTime.MinValue);
         GXt_char1 = "";
         AV23XMLKeyInfo = new SdtXMLKeyInfo(context);
         AV24CryptoUtils = new SdtCryptoUtils(context);
         Gx_emsg = "";
         // The output arrays are listed in cursor-index order, 0 to 6. Only cursors 0, 3 and 5
         // return rows; 1, 2, 4 and 6 are writes with no output buffers.
         pr_default = new DataStoreProvider(context, new prcgenerarsobre__default(),
            new Object[][] {
                new Object[] {
               P00082_A103FECabEstadoFactura, P00082_n103FECabEstadoFactura, P00082_A3FECabId, P00082_A2FEFechaAlta, P00082_A1EmpresaId, P00082_A14FEEMIRUCEmisor, P00082_n14FEEMIRUCEmisor, P00082_A156FEXMLFirmadoSinSobre, P00082_n156FEXMLFirmadoSinSobre, P00082_A157SobreId,
               P00082_n157SobreId, P00082_A340FENroOrdId, P00082_n340FENroOrdId, P00082_A154FEError, P00082_n154FEError
               }
               , new Object[] {
               }
               , new Object[] {
               }
               , new Object[] {
               P00085_A157SobreId, P00085_A1EmpresaId, P00085_A194SobreFechaHora, P00085_A193SobreFecha, P00085_A195SobreXMLGenerado, P00085_A198SobreConsultaParm, P00085_A199SobreConsultaFechaHora, P00085_A200SobreConsultaRealizada, P00085_A202SobreEnviado, P00085_A210SobreEstado
               }
               , new Object[] {
               }
               , new Object[] {
               P00087_A103FECabEstadoFactura, P00087_n103FECabEstadoFactura, P00087_A3FECabId, P00087_A2FEFechaAlta, P00087_A1EmpresaId
               }
               , new Object[] {
               }
            }
         );
         Gx_date = DateTimeUtil.Today( context);
         Gx_date = DateTimeUtil.Today( context);
         context.Gx_err = 0;
      }

      private short A340FENroOrdId ;
      /// <summary>
      /// Number of invoices appended to the current envelope, from 0 to 250; it also gives each
      /// invoice its position.
      /// </summary>
      private short AV10cantidadFacturas ;
      private int GX_INS32 ;
      private long AV8EmpresaId ;
      private long AV13FECabId ;
      private long AV14sobreId ;
      private long A3FECabId ;
      private long A1EmpresaId ;
      private long A14FEEMIRUCEmisor ;
      private long A157SobreId ;
      private long AV17FEEMIRUCEmisor ;
      private long AV19largoTot ;
      private long AV20largo ;
      private long GXt_int2 ;
      private string scmdbuf ;
      private string A103FECabEstadoFactura ;
      private string A210SobreEstado ;
      private string AV22sobreXML ;
      private string GXt_char1 ;
      private string Gx_emsg ;
      private DateTime A194SobreFechaHora ;
      private DateTime A199SobreConsultaFechaHora ;
      private DateTime AV25FechaHoraActual ;
      private DateTime AV12FEFechaAlta ;
      private DateTime A2FEFechaAlta ;
      private DateTime A193SobreFecha ;
      private DateTime Gx_date ;
      /// <summary>
      /// Set only when loading the certificate fails, and it decides the update branch in the
      /// invoice loop.
      /// </summary>
      private bool AV30error ;
      private bool AV15primerFactura ;
      /// <summary>
      /// Null indicators passed alongside their values to the update cursors; false means the value
      /// is written as non-null.
      /// </summary>
      private bool n103FECabEstadoFactura ;
      private bool n14FEEMIRUCEmisor ;
      private bool n156FEXMLFirmadoSinSobre ;
      private bool n157SobreId ;
      private bool n340FENroOrdId ;
      private bool n154FEError ;
      private bool returnInSub ;
      private bool A200SobreConsultaRealizada ;
      private bool A202SobreEnviado ;
      /// <summary>
      /// Shared buffer of signed invoice XML, one document per line, that is spliced into the
      /// serialized envelope.
      /// </summary>
      private string AV18ContenidoSobre ;
      private string A156FEXMLFirmadoSinSobre ;
      private string A195SobreXMLGenerado ;
      private string AV21certname ;
      private string A154FEError ;
      private string AV29FEError ;
      private string A198SobreConsultaParm ;
      private SdtCryptoUtils AV24CryptoUtils ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
      /// <summary>
      /// One-element buffers that the data store provider fills with the current row of cursor 0 on
      /// each fetch.
      /// </summary>
      private string[] P00082_A103FECabEstadoFactura ;
      private bool[] P00082_n103FECabEstadoFactura ;
      private long[] P00082_A3FECabId ;
      private DateTime[] P00082_A2FEFechaAlta ;
      private long[] P00082_A1EmpresaId ;
      private long[] P00082_A14FEEMIRUCEmisor ;
      private bool[] P00082_n14FEEMIRUCEmisor ;
      private string[] P00082_A156FEXMLFirmadoSinSobre ;
      private bool[] P00082_n156FEXMLFirmadoSinSobre ;
      private long[] P00082_A157SobreId ;
      private bool[] P00082_n157SobreId ;
      private short[] P00082_A340FENroOrdId ;
      private bool[] P00082_n340FENroOrdId ;
      private string[] P00082_A154FEError ;
      private bool[] P00082_n154FEError ;
      private long[] P00085_A157SobreId ;
      private bool[] P00085_n157SobreId ;
      private long[] P00085_A1EmpresaId ;
      private DateTime[] P00085_A194SobreFechaHora ;
      private DateTime[] P00085_A193SobreFecha ;
      private string[] P00085_A195SobreXMLGenerado ;
      private string[] P00085_A198SobreConsultaParm ;
      private DateTime[] P00085_A199SobreConsultaFechaHora ;
      private bool[] P00085_A200SobreConsultaRealizada ;
      private bool[] P00085_A202SobreEnviado ;
      private string[] P00085_A210SobreEstado ;
      private string[] P00087_A103FECabEstadoFactura ;
      private bool[] P00087_n103FECabEstadoFactura ;
      private long[] P00087_A3FECabId ;
      private DateTime[] P00087_A2FEFechaAlta ;
      private long[] P00087_A1EmpresaId ;
      private long aP3_sobreId ;
      private Sdtcfe_dgi_gub_uyEnvioCFE AV16cfe_dgi_gub_uyEnvioCFE ;
      private SdtXMLKeyInfo AV23XMLKeyInfo ;
   }

}
