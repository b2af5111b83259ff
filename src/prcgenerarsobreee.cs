/*
 * Groups one company's pending invoice rows into an inter-company envelope and writes that
 * envelope's XML row. The first row fixes the emitter mail, receiver mail, emitter RUC and
 * receiver document. S1174 then builds an empty header, reserves a new envelope id and inserts the
 * envelope row. Each later row with the same receiver document has its signed XML appended and is
 * marked "PS" with its position, until the receiver document changes or 250 rows are reached. The
 * envelope row is then updated with the serialized header, with the collected XML spliced in
 * before the closing root tag. Finally a second query starts a nested run of this procedure for
 * each row it returns.
 */
using System;
using GeneXus.Data;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
   /// <summary>
   /// All working state is kept in instance fields shared by executePrivate and S1174, so one
   /// instance runs one pass. A-prefixed fields hold the current row's columns and AV-prefixed
   /// fields hold the pass's own values.
   /// </summary>
   public class prcgenerarsobreee : GXProcedure
   {
      /// <summary>
      /// Standalone entry: creates and owns its own context and data stores, so IsMain is true and
      /// cleanup also closes the connections.
      /// </summary>
      public prcgenerarsobreee( )
      {
         context = new GxContext( );
         DataStoreUtil.LoadDataStores( context);
         dsDefault = context.GetDataStore("Default");
         IsMain = true;
         context.SetDefaultTheme("Classic");
      }

      /// <summary>
      /// Nested entry: shares the caller's context, its data stores and its open work. Cleanup
      /// therefore commits them but leaves the connections open. The recursive call in
      /// executePrivate uses this form.
      /// </summary>
      public prcgenerarsobreee( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsDefault = context.GetDataStore("Default");
      }

      public void release( )
      {
      }

      /// <summary>
      /// Synchronous entry: copies the arguments into fields, zeroes the output id, prepares the
      /// cursors, runs the pass and returns the envelope id left in AV24SobreEEId. That id stays 0
      /// when neither S1174 nor a nested run assigns it.
      /// </summary>
      public void execute( long aP0_EmpresaId ,
                           DateTime aP1_FEFechaAlta ,
                           long aP2_FECabId ,
                           out long aP3_SobreEEId )
      {
         this.AV8EmpresaId = aP0_EmpresaId;
         this.AV10FEFechaAlta = aP1_FEFechaAlta;
         this.AV11FECabId = aP2_FECabId;
         this.AV24SobreEEId = 0 ;
         initialize();
         executePrivate();
         aP3_SobreEEId=this.AV24SobreEEId;
      }

      /// <summary>
      /// Returns the id as the value; the out slot required by execute is the aP3_SobreEEId field.
      /// </summary>
      public long executeUdp( long aP0_EmpresaId ,
                              DateTime aP1_FEFechaAlta ,
                              long aP2_FECabId )
      {
         execute(aP0_EmpresaId, aP1_FEFechaAlta, aP2_FECabId, out aP3_SobreEEId);
         return AV24SobreEEId ;
      }

      /// <summary>
      /// Asynchronous entry: a fresh instance with its own context, which copies the caller's
      /// submit settings, gets the arguments and runs on a thread-pool thread. This call returns
      /// before any database work is done.
      /// </summary>
      public void executeSubmit( long aP0_EmpresaId ,
                                 DateTime aP1_FEFechaAlta ,
                                 long aP2_FECabId ,
                                 out long aP3_SobreEEId )
      {
         prcgenerarsobreee objprcgenerarsobreee;
         objprcgenerarsobreee = new prcgenerarsobreee();
         objprcgenerarsobreee.AV8EmpresaId = aP0_EmpresaId;
         objprcgenerarsobreee.AV10FEFechaAlta = aP1_FEFechaAlta;
         objprcgenerarsobreee.AV11FECabId = aP2_FECabId;
         objprcgenerarsobreee.AV24SobreEEId = 0 ;
         objprcgenerarsobreee.context.SetSubmitInitialConfig(context);
         objprcgenerarsobreee.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem( new System.Threading.WaitCallback(executePrivateCatch),objprcgenerarsobreee);
         // Read from this instance, not the queued one, so the id produced by the background run
         // does not come back here.
         aP3_SobreEEId=this.AV24SobreEEId;
      }

      /// <summary>
      /// Thread-pool callback: runs the queued instance and, on an exception, writes it to the
      /// event log under "Design" before rethrowing it.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((prcgenerarsobreee)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw ;
         }
      }

      /// <summary>
      /// Runs three cursor phases in order. First it collects rows into the envelope (cursor 0 with
      /// updates 1 to 3). Then it writes the envelope row (cursor 4 with update 5). Then it starts
      /// nested runs for the rows returned by cursor 6. It ends with cleanup, which commits.
      /// </summary>
      void executePrivate( )
      {
         new prcdebug(context ).execute( "GENERAR SOBRESee") ;
         // GXt_char1 is a scratch buffer for string out arguments. Here it is seeded with the
         // current value and copied back into AV19certname, which S1174 uses to find the signing
         // certificate.
         GXt_char1 = AV19certname;
         new prcgetcertname(context ).execute( AV8EmpresaId, out  GXt_char1) ;
         AV19certname = GXt_char1;
         // Per-pass reset: no content has been collected yet, the next row read counts as the
         // first, and no receiver document has been chosen.
         AV16ContenidoSobre = "";
         AV13primerFactura = true;
         AV25FERecDocRecep = "";
         // Prepares the dynamic filter of cursor 0 from these values before the cursor is executed
         // with the company, date and header id.
         pr_default.dynParam(0, new Object[]{ new Object[]{
                                              AV10FEFechaAlta ,
                                              AV11FECabId ,
                                              A2FEFechaAlta ,
                                              A3FECabId ,
                                              AV8EmpresaId ,
                                              A1EmpresaId ,
                                              A232FEEstadoEntreEmpresas } ,
                                              new int[]{
                                              8, 4, 8, 4, 4, 4, 7, 10
                                              }
         });
         /* Using cursor P001S2 */
         pr_default.execute(0, new Object[] {AV8EmpresaId, AV10FEFechaAlta, AV11FECabId});
         // Status 101 marks the end of the cursor's rows. Each iteration handles one row, copied
         // from element 0 of the P001S2 buffers.
         while ( (pr_default.getStatus(0) != 101) )
         {
            A1EmpresaId = P001S2_A1EmpresaId[0];
            A232FEEstadoEntreEmpresas = P001S2_A232FEEstadoEntreEmpresas[0];
            n232FEEstadoEntreEmpresas = P001S2_n232FEEstadoEntreEmpresas[0];
            A3FECabId = P001S2_A3FECabId[0];
            A2FEFechaAlta = P001S2_A2FEFechaAlta[0];
            A19FEEMICorreoEmisor = P001S2_A19FEEMICorreoEmisor[0];
            n19FEEMICorreoEmisor = P001S2_n19FEEMICorreoEmisor[0];
            A180FECorreoReceptor = P001S2_A180FECorreoReceptor[0];
            n180FECorreoReceptor = P001S2_n180FECorreoReceptor[0];
            A14FEEMIRUCEmisor = P001S2_A14FEEMIRUCEmisor[0];
            n14FEEMIRUCEmisor = P001S2_n14FEEMIRUCEmisor[0];
            A209FEXMLFirmadoSinSobreAdenda = P001S2_A209FEXMLFirmadoSinSobreAdenda[0];
            n209FEXMLFirmadoSinSobreAdenda = P001S2_n209FEXMLFirmadoSinSobreAdenda[0];
            A236SobreEEId = P001S2_A236SobreEEId[0];
            n236SobreEEId = P001S2_n236SobreEEId[0];
            A341FENroOrdIdEE = P001S2_A341FENroOrdIdEE[0];
            n341FENroOrdIdEE = P001S2_n341FENroOrdIdEE[0];
            A27FERECDocRecep = P001S2_A27FERECDocRecep[0];
            n27FERECDocRecep = P001S2_n27FERECDocRecep[0];
            new prcdebug(context ).execute( "eNCONTRO") ;
            // Only the first row sets the envelope's emitter mail, receiver mail, emitter RUC and
            // receiver document and runs S1174, which resets the counter and inserts the envelope
            // row. Every later row is compared against these values.
            if ( AV13primerFactura )
            {
               AV27FEEmiCorreoEmisor = (string)(A19FEEMICorreoEmisor);
               AV28FECorreoReceptor = (string)(A180FECorreoReceptor);
               AV15FEEMIRUCEmisor = A14FEEMIRUCEmisor;
               AV25FERecDocRecep = A27FERECDocRecep;
               S1174 ();
               // Checked after the subroutine; if set, the open cursor is closed and cleanup
               // commits before the pass returns.
               if ( returnInSub )
               {
                  pr_default.close(0);
                  cleanup();
                  if (true) return;
               }
               AV13primerFactura = false;
            }
            // A row for another receiver document ends this envelope. The row is written back with
            // the state, envelope id and order number it was read with, and the loop stops,
            // leaving the row out of this envelope. The first row never takes this branch, because
            // AV25FERecDocRecep was just copied from it.
            if ( StringUtil.StrCmp(AV25FERecDocRecep, A27FERECDocRecep) != 0 )
            {
               pr_default.execute(1, new Object[] {n232FEEstadoEntreEmpresas, A232FEEstadoEntreEmpresas, n236SobreEEId, A236SobreEEId, n341FENroOrdIdEE, A341FENroOrdIdEE, A1EmpresaId, A2FEFechaAlta, A3FECabId});
               pr_default.close(1);
               dsDefault.SmartCacheProvider.SetUpdated("FEFactura") ;
               if (true) break;
            }
            // The counter is checked before it is incremented, so appended rows get order numbers
            // 1 to 250 and the 251st row stops the loop the same way a receiver change does. For
            // example, after 250 appended rows the next row arrives here with AV9cantidadFacturas
            // at 250 and is written back unchanged.
            if ( AV9cantidadFacturas == 250 )
            {
               pr_default.execute(2, new Object[] {n232FEEstadoEntreEmpresas, A232FEEstadoEntreEmpresas, n236SobreEEId, A236SobreEEId, n341FENroOrdIdEE, A341FENroOrdIdEE, A1EmpresaId, A2FEFechaAlta, A3FECabId});
               pr_default.close(2);
               dsDefault.SmartCacheProvider.SetUpdated("FEFactura") ;
               if (true) break;
            }
            // The row's signed XML is appended as is, so AV16ContenidoSobre grows by the full text
            // of every appended row.
            AV9cantidadFacturas = (short)(AV9cantidadFacturas+1);
            AV16ContenidoSobre += A209FEXMLFirmadoSinSobreAdenda;
            new prcdebug(context ).execute( StringUtil.Str( (decimal)(AV24SobreEEId), 10, 0)) ;
            // Marks the row as placed in this envelope: state "PS", the envelope id from S1174 and
            // its 1-based position, all non-null. The row is then saved with cursor 3 and the
            // table change is reported to the smart cache.
            A232FEEstadoEntreEmpresas = "PS";
            n232FEEstadoEntreEmpresas = false;
            A236SobreEEId = AV24SobreEEId;
            n236SobreEEId = false;
            A341FENroOrdIdEE = AV9cantidadFacturas;
            n341FENroOrdIdEE = false;
            pr_default.execute(3, new Object[] {n232FEEstadoEntreEmpresas, A232FEEstadoEntreEmpresas, n236SobreEEId, A236SobreEEId, n341FENroOrdIdEE, A341FENroOrdIdEE, A1EmpresaId, A2FEFechaAlta, A3FECabId});
            pr_default.close(3);
            dsDefault.SmartCacheProvider.SetUpdated("FEFactura") ;
            // Fetches the next row into the same buffers; without this the loop would not advance.
            pr_default.readNext(0);
         }
         // Reached at the end of data or through either break. Closing here frees cursor 0 before
         // the envelope row is read.
         pr_default.close(0);
         /* Using cursor P001S6 */
         pr_default.execute(4, new Object[] {AV8EmpresaId, AV24SobreEEId});
         while ( (pr_default.getStatus(4) != 101) )
         {
            A236SobreEEId = P001S6_A236SobreEEId[0];
            n236SobreEEId = P001S6_n236SobreEEId[0];
            A1EmpresaId = P001S6_A1EmpresaId[0];
            A309SobreEEIdEmisor = P001S6_A309SobreEEIdEmisor[0];
            n309SobreEEIdEmisor = P001S6_n309SobreEEIdEmisor[0];
            A238SobreEEFechaHora = P001S6_A238SobreEEFechaHora[0];
            n238SobreEEFechaHora = P001S6_n238SobreEEFechaHora[0];
            A237SobreEEFecha = P001S6_A237SobreEEFecha[0];
            n237SobreEEFecha = P001S6_n237SobreEEFecha[0];
            A196SobreEEXMLGenerado = P001S6_A196SobreEEXMLGenerado[0];
            n196SobreEEXMLGenerado = P001S6_n196SobreEEXMLGenerado[0];
            A239SobreEEIdReceptor = P001S6_A239SobreEEIdReceptor[0];
            n239SobreEEIdReceptor = P001S6_n239SobreEEIdReceptor[0];
            A240SobreEEEnviado = P001S6_A240SobreEEEnviado[0];
            n240SobreEEEnviado = P001S6_n240SobreEEEnviado[0];
            A241SobreEEEstado = P001S6_A241SobreEEEstado[0];
            n241SobreEEEstado = P001S6_n241SobreEEEstado[0];
            A242SobreEEACKSobreRecGen = P001S6_A242SobreEEACKSobreRecGen[0];
            n242SobreEEACKSobreRecGen = P001S6_n242SobreEEACKSobreRecGen[0];
            A243SobreEEACKCFERecGen = P001S6_A243SobreEEACKCFERecGen[0];
            n243SobreEEACKCFERecGen = P001S6_n243SobreEEACKCFERecGen[0];
            A244SobreEEACKSobre = P001S6_A244SobreEEACKSobre[0];
            n244SobreEEACKSobre = P001S6_n244SobreEEACKSobre[0];
            A245SobreEEACKCFE = P001S6_A245SobreEEACKCFE[0];
            n245SobreEEACKCFE = P001S6_n245SobreEEACKCFE[0];
            A306SobreEECorreoOrigen = P001S6_A306SobreEECorreoOrigen[0];
            n306SobreEECorreoOrigen = P001S6_n306SobreEECorreoOrigen[0];
            A248SobreEECorreoDestinatario = P001S6_A248SobreEECorreoDestinatario[0];
            n248SobreEECorreoDestinatario = P001S6_n248SobreEECorreoDestinatario[0];
            A304SobreEERUTEmisor = P001S6_A304SobreEERUTEmisor[0];
            n304SobreEERUTEmisor = P001S6_n304SobreEERUTEmisor[0];
            A303SobreEERUTReceptor = P001S6_A303SobreEERUTReceptor[0];
            n303SobreEERUTReceptor = P001S6_n303SobreEERUTReceptor[0];
            // The header count is the number of rows appended, from 0 to 250.
            AV14cfe_dgi_gub_uyEnvioCFE.gxTpr_Caratula.gxTpr_Cantcfe = (int)(AV9cantidadFacturas);
            // The emitter-side envelope id is set equal to the envelope key.
            A309SobreEEIdEmisor = A236SobreEEId;
            n309SobreEEIdEmisor = false;
            AV14cfe_dgi_gub_uyEnvioCFE.gxTpr_Caratula.gxTpr_Idemisor = (int)(A309SobreEEIdEmisor);
            // The timestamp comes from the server clock; the date column takes Gx_date, which
            // initialize sets to today.
            A238SobreEEFechaHora = DateTimeUtil.ServerNow( context, "DEFAULT");
            n238SobreEEFechaHora = false;
            A237SobreEEFecha = Gx_date;
            n237SobreEEFecha = false;
            // Serializes the header-only envelope under root EnvioCFE_entreEmpresas in the given
            // namespace, then trims it so the text ends at the closing root tag.
            AV26sobreXML = StringUtil.Trim( AV14cfe_dgi_gub_uyEnvioCFE.ToXml(false, true, "EnvioCFE_entreEmpresas", "http://cfe.dgi.gub.uy"));
            AV17largoTot = StringUtil.Len( AV26sobreXML);
            // Splits the XML 25 characters from its end, which is the length of
            // "</EnvioCFE_entreEmpresas>", so the rows' signed XML lands inside the root element.
            // Example: a 900-character XML gives AV18largo 875. Characters 1 to 875 come first,
            // then the collected content, then the text from position 876 onward, which is the
            // last 25 characters.
            AV18largo = (long)(AV17largoTot-25);
            AV26sobreXML = StringUtil.Substring( AV26sobreXML, 1, (int)AV18largo) + AV16ContenidoSobre + StringUtil.Substring( AV26sobreXML, (int)(AV18largo+1), (int)AV17largoTot);
            A196SobreEEXMLGenerado = AV26sobreXML;
            n196SobreEEXMLGenerado = false;
            // Resets every receiver-side and acknowledgment column to 0, false or empty, so the
            // envelope starts as unsent with no replies.
            A239SobreEEIdReceptor = 0;
            n239SobreEEIdReceptor = false;
            A240SobreEEEnviado = false;
            n240SobreEEEnviado = false;
            A241SobreEEEstado = "";
            n241SobreEEEstado = false;
            A242SobreEEACKSobreRecGen = false;
            n242SobreEEACKSobreRecGen = false;
            A243SobreEEACKCFERecGen = false;
            n243SobreEEACKCFERecGen = false;
            A244SobreEEACKSobre = "";
            n244SobreEEACKSobre = false;
            A245SobreEEACKCFE = "";
            n245SobreEEACKCFE = false;
            // Addressing comes from the first row of the pass. The receiver RUT is the numeric
            // value of the receiver document string, the same value S1174 put in the header.
            A306SobreEECorreoOrigen = AV27FEEmiCorreoEmisor;
            n306SobreEECorreoOrigen = false;
            A248SobreEECorreoDestinatario = AV28FECorreoReceptor;
            n248SobreEECorreoDestinatario = false;
            A304SobreEERUTEmisor = AV15FEEMIRUCEmisor;
            n304SobreEERUTEmisor = false;
            A303SobreEERUTReceptor = (long)(NumberUtil.Val( AV25FERecDocRecep, "."));
            n303SobreEERUTReceptor = false;
            new prcdebug(context ).execute( "ACTUALIZA SOBRE") ;
            // Cursor 5 updates the envelope row located by company and envelope id; the notice
            // tells the smart cache that SobreEE changed.
            pr_default.execute(5, new Object[] {n309SobreEEIdEmisor, A309SobreEEIdEmisor, n238SobreEEFechaHora, A238SobreEEFechaHora, n237SobreEEFecha, A237SobreEEFecha, n196SobreEEXMLGenerado, A196SobreEEXMLGenerado, n239SobreEEIdReceptor, A239SobreEEIdReceptor, n240SobreEEEnviado, A240SobreEEEnviado, n241SobreEEEstado, A241SobreEEEstado, n242SobreEEACKSobreRecGen, A242SobreEEACKSobreRecGen, n243SobreEEACKCFERecGen, A243SobreEEACKCFERecGen, n244SobreEEACKSobre, A244SobreEEACKSobre, n245SobreEEACKCFE, A245SobreEEACKCFE, n306SobreEECorreoOrigen, A306SobreEECorreoOrigen, n248SobreEECorreoDestinatario, A248SobreEECorreoDestinatario, n304SobreEERUTEmisor, A304SobreEERUTEmisor, n303SobreEERUTReceptor, A303SobreEERUTReceptor, A1EmpresaId, n236SobreEEId, A236SobreEEId});
            pr_default.close(5);
            dsDefault.SmartCacheProvider.SetUpdated("SobreEE") ;
            /*Exiting from a For First loop.*/
            if (true) break;
         }
         pr_default.close(4);
         // Prepares the dynamic filter for cursor 6, which also takes the state column among its
         // values, with the same company, date and header id as cursor 0.
         pr_default.dynParam(6, new Object[]{ new Object[]{
                                              AV10FEFechaAlta ,
                                              AV11FECabId ,
                                              A2FEFechaAlta ,
                                              A3FECabId ,
                                              A232FEEstadoEntreEmpresas ,
                                              AV8EmpresaId ,
                                              A1EmpresaId } ,
                                              new int[]{
                                              8, 4, 8, 4, 7, 10, 4, 4
                                              }
         });
         /* Using cursor P001S8 */
         pr_default.execute(6, new Object[] {AV8EmpresaId, AV10FEFechaAlta, AV11FECabId});
         // Each row this query returns starts a nested run with the same arguments on the shared
         // context, and each nested run can build and commit its own envelope. AV24SobreEEId ends
         // as the id from the last nested run, and that value becomes this call's result.
         while ( (pr_default.getStatus(6) != 101) )
         {
            A232FEEstadoEntreEmpresas = P001S8_A232FEEstadoEntreEmpresas[0];
            n232FEEstadoEntreEmpresas = P001S8_n232FEEstadoEntreEmpresas[0];
            A3FECabId = P001S8_A3FECabId[0];
            A2FEFechaAlta = P001S8_A2FEFechaAlta[0];
            A1EmpresaId = P001S8_A1EmpresaId[0];
            new prcgenerarsobreee(context ).execute(  AV8EmpresaId,  AV10FEFechaAlta,  AV11FECabId, out  AV24SobreEEId) ;
            pr_default.readNext(6);
         }
         pr_default.close(6);
         // Commits every update of this pass and, for a standalone instance, closes the
         // connections.
         cleanup();
      }

      /// <summary>
      /// Starts an envelope for the first row. It sets up a fresh empty header with the emitter RUC
      /// and the version strings from the parameters SOBRE_VERSION and SOBRE_CARATULA_VERSION. It
      /// adds the receiver RUT, the current server time as text and the certificate data. It then
      /// resets the row counter, gets a new id from getsobreeeid and inserts the envelope row with
      /// cursor 7.
      /// </summary>
      protected void S1174( )
      {
         AV14cfe_dgi_gub_uyEnvioCFE = new Sdtcfe_dgi_gub_uyEnvioCFEEEVacio(context);
         AV14cfe_dgi_gub_uyEnvioCFE.gxTpr_Caratula.gxTpr_Rucemisor = AV15FEEMIRUCEmisor;
         GXt_char1 = "";
         new prcgetparm(context ).execute( "SOBRE_VERSION", out  GXt_char1) ;
         AV14cfe_dgi_gub_uyEnvioCFE.gxTpr_Version = GXt_char1;
         GXt_char1 = "";
         new prcgetparm(context ).execute( "SOBRE_CARATULA_VERSION", out  GXt_char1) ;
         AV14cfe_dgi_gub_uyEnvioCFE.gxTpr_Caratula.gxTpr_Version = GXt_char1;
         // Reads the receiver document string as a number, with "." as the decimal separator, and
         // casts the result to long.
         AV14cfe_dgi_gub_uyEnvioCFE.gxTpr_Caratula.gxTpr_Rutreceptor = (long)(NumberUtil.Val( AV25FERecDocRecep, "."));
         AV23FechaHoraActual = DateTimeUtil.ServerNow( context, "DEFAULT");
         GXt_char1 = "";
         new prcfechahoraastring(context ).execute( AV23FechaHoraActual, out  GXt_char1) ;
         AV14cfe_dgi_gub_uyEnvioCFE.gxTpr_Caratula.gxTpr_Fecha = StringUtil.Trim( GXt_char1);
         // The counter is reset here, so every new envelope starts counting from 0.
         AV9cantidadFacturas = 0;
         // Looks up the certificate named by prcgetcertname in the LocalMachine "My" store and
         // copies its X509 data into the header.
         AV21XMLKeyInfo = AV22CryptoUtils.keyinfo(AV22CryptoUtils.findcertificate1(AV19certname, "My", "LocalMachine", true));
         AV14cfe_dgi_gub_uyEnvioCFE.gxTpr_Caratula.gxTpr_X509certificate = AV21XMLKeyInfo.gxTpr_X509certificate;
         // These two fields are the key of the insert. Setting them overwrites the current row's
         // company and envelope id; the row loop assigns A236SobreEEId again before it saves the
         // row.
         A1EmpresaId = AV8EmpresaId;
         // GXt_int2 is seeded with the current id and replaced by the id getsobreeeid returns for
         // the company.
         GXt_int2 = (long)(AV24SobreEEId);
         new getsobreeeid(context ).execute(  AV8EmpresaId, out  GXt_int2) ;
         AV24SobreEEId = (long)(GXt_int2);
         A236SobreEEId = AV24SobreEEId;
         n236SobreEEId = false;
         pr_default.execute(7, new Object[] {A1EmpresaId, n236SobreEEId, A236SobreEEId});
         pr_default.close(7);
         dsDefault.SmartCacheProvider.SetUpdated("SobreEE") ;
         // An insert status of 1 sets Gx_err to 1 with the GXM_noupdate message, and any other
         // status clears the error. The pass continues in both cases.
         if ( (pr_default.getStatus(7) == 1) )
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

      /// <summary>
      /// Order matters: the data stores are committed under this procedure's name first. Then
      /// cursors are closed, then the connections but only for a standalone instance, and
      /// exitApplication ends the run.
      /// </summary>
      public void cleanup( )
      {
         context.CommitDataStores("prcGenerarSobreEE");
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
      /// Allocates the one-element buffers each cursor fills per row, the working objects and the
      /// data-store provider. The buffer groups are listed by cursor index 0 to 7; the empty groups
      /// belong to the update and insert cursors 1, 2, 3, 5 and 7.
      /// </summary>
      public override void initialize( )
      {
         AV19certname = "";
         AV16ContenidoSobre = "";
         AV25FERecDocRecep = "";
         scmdbuf = "";
         P001S2_A1EmpresaId = new long[1] ;
         P001S2_A232FEEstadoEntreEmpresas = new string[] {""} ;
         P001S2_n232FEEstadoEntreEmpresas = new bool[] {false} ;
         P001S2_A3FECabId = new long[1] ;
         P001S2_A2FEFechaAlta = new DateTime[] {DateTime.MinValue} ;
         P001S2_A19FEEMICorreoEmisor = new string[] {""} ;
         P001S2_n19FEEMICorreoEmisor = new bool[] {false} ;
         P001S2_A180FECorreoReceptor = new string[] {""} ;
         P001S2_n180FECorreoReceptor = new bool[] {false} ;
         P001S2_A14FEEMIRUCEmisor = new long[1] ;
         P001S2_n14FEEMIRUCEmisor = new bool[] {false} ;
         P001S2_A209FEXMLFirmadoSinSobreAdenda = new string[] {""} ;
         P001S2_n209FEXMLFirmadoSinSobreAdenda = new bool[] {false} ;
         P001S2_A236SobreEEId = new long[1] ;
         P001S2_n236SobreEEId = new bool[] {false} ;
         P001S2_A341FENroOrdIdEE = new short[1] ;
         P001S2_n341FENroOrdIdEE = new bool[] {false} ;
         P001S2_A27FERECDocRecep = new string[] {""} ;
         P001S2_n27FERECDocRecep = new bool[] {false} ;
         A2FEFechaAlta = DateTime.MinValue;
         A232FEEstadoEntreEmpresas = "";
         A19FEEMICorreoEmisor = "";
         A180FECorreoReceptor = "";
         A209FEXMLFirmadoSinSobreAdenda = "";
         A27FERECDocRecep = "";
         AV27FEEmiCorreoEmisor = "";
         AV28FECorreoReceptor = "";
         P001S6_A236SobreEEId = new long[1] ;
         P001S6_n236SobreEEId = new bool[] {false} ;
         P001S6_A1EmpresaId = new long[1] ;
         P001S6_A309SobreEEIdEmisor = new long[1] ;
         P001S6_n309SobreEEIdEmisor = new bool[] {false} ;
         P001S6_A238SobreEEFechaHora = new DateTime[] {DateTime.MinValue} ;
         P001S6_n238SobreEEFechaHora = new bool[] {false} ;
         P001S6_A237SobreEEFecha = new DateTime[] {DateTime.MinValue} ;
         P001S6_n237SobreEEFecha = new bool[] {false} ;
         P001S6_A196SobreEEXMLGenerado = new string[] {""} ;
         P001S6_n196SobreEEXMLGenerado = new bool[] {false} ;
         P001S6_A239SobreEEIdReceptor = new long[1] ;
         P001S6_n239SobreEEIdReceptor = new bool[] {false} ;
         P001S6_A240SobreEEEnviado = new bool[] {false} ;
         P001S6_n240SobreEEEnviado = new bool[] {false} ;
         P001S6_A241SobreEEEstado = new string[] {""} ;
         P001S6_n241SobreEEEstado = new bool[] {false} ;
         P001S6_A242SobreEEACKSobreRecGen = new bool[] {false} ;
         P001S6_n242SobreEEACKSobreRecGen = new bool[] {false} ;
         P001S6_A243SobreEEACKCFERecGen = new bool[] {false} ;
         P001S6_n243SobreEEACKCFERecGen = new bool[] {false} ;
         P001S6_A244SobreEEACKSobre = new string[] {""} ;
         P001S6_n244SobreEEACKSobre = new bool[] {false} ;
         P001S6_A245SobreEEACKCFE = new string[] {""} ;
         P001S6_n245SobreEEACKCFE = new bool[] {false} ;
         P001S6_A306SobreEECorreoOrigen = new string[] {""} ;
         P001S6_n306SobreEECorreoOrigen = new bool[] {false} ;
         P001S6_A248SobreEECorreoDestinatario = new string[] {""} ;
         P001S6_n248SobreEECorreoDestinatario = new bool[] {false} ;
         P001S6_A304SobreEERUTEmisor = new long[1] ;
         P001S6_n304SobreEERUTEmisor = new bool[] {false} ;
         P001S6_A303SobreEERUTReceptor = new long[1] ;
         P001S6_n303SobreEERUTReceptor = new bool[] {false} ;
         A238SobreEEFechaHora = (DateTime)(DateTime.MinValue);
         A237SobreEEFecha = DateTime.MinValue;
         A196SobreEEXMLGenerado = "";
         A241SobreEEEstado = "";
         A244SobreEEACKSobre = "";
         A245SobreEEACKCFE = "";
         A306SobreEECorreoOrigen = "";
         A248SobreEECorreoDestinatario = "";
         // This empty envelope is what the envelope phase serializes if S1174 never runs.
         AV14cfe_dgi_gub_uyEnvioCFE = new Sdtcfe_dgi_gub_uyEnvioCFEEEVacio(context);
         Gx_date = DateTime.MinValue;
         AV26sobreXML = "";
         P001S8_A232FEEstadoEntreEmpresas = new string[] {""} ;
         P001S8_n232FEEstadoEntreEmpresas = new bool[] {false} ;
         P001S8_A3FECabId = new long[1] ;
         P001S8_A2FEFechaAlta = new DateTime[] {DateTime.MinValue} ;
         P001S8_A1EmpresaId = new long[1] ;
         AV23FechaHoraActual = (DateTime)(DateTime.MinValue);
         GXt_char1 = "";
         AV21XMLKeyInfo = new SdtXMLKeyInfo(context);
         AV22CryptoUtils = new SdtCryptoUtils(context);
         Gx_emsg = "";
         pr_default = new DataStoreProvider(context, new prcgenerarsobreee__default(),
            new Object[][] {
                new Object[] {
               P001S2_A1EmpresaId, P001S2_A232FEEstadoEntreEmpresas, P001S2_n232FEEstadoEntreEmpresas, P001S2_A3FECabId, P001S2_A2FEFechaAlta, P001S2_A19FEEMICorreoEmisor, P001S2_n19FEEMICorreoEmisor, P001S2_A180FECorreoReceptor, P001S2_n180FECorreoReceptor, P001S2_A14FEEMIRUCEmisor,
               P001S2_n14FEEMIRUCEmisor, P001S2_A209FEXMLFirmadoSinSobreAdenda, P001S2_n209FEXMLFirmadoSinSobreAdenda, P001S2_A236SobreEEId, P001S2_n236SobreEEId, P001S2_A341FENroOrdIdEE, P001S2_n341FENroOrdIdEE, P001S2_A27FERECDocRecep, P001S2_n27FERECDocRecep
               }
               , new Object[] {
               }
               , new Object[] {
               }
               , new Object[] {
               }
               , new Object[] {
               P001S6_A236SobreEEId, P001S6_A1EmpresaId, P001S6_A309SobreEEIdEmisor, P001S6_n309SobreEEIdEmisor, P001S6_A238SobreEEFechaHora, P001S6_n238SobreEEFechaHora, P001S6_A237SobreEEFecha, P001S6_n237SobreEEFecha, P001S6_A196SobreEEXMLGenerado, P001S6_n196SobreEEXMLGenerado,
               P001S6_A239SobreEEIdReceptor, P001S6_n239SobreEEIdReceptor, P001S6_A240SobreEEEnviado, P001S6_n240SobreEEEnviado, P001S6_A241SobreEEEstado, P001S6_n241SobreEEEstado, P001S6_A242SobreEEACKSobreRecGen, P001S6_n242SobreEEACKSobreRecGen, P001S6_A243SobreEEACKCFERecGen, P001S6_n243SobreEEACKCFERecGen,
               P001S6_A244SobreEEACKSobre, P001S6_n244SobreEEACKSobre, P001S6_A245SobreEEACKCFE, P001S6_n245SobreEEACKCFE, P001S6_A306SobreEECorreoOrigen, P001S6_n306SobreEECorreoOrigen, P001S6_A248SobreEECorreoDestinatario, P001S6_n248SobreEECorreoDestinatario, P001S6_A304SobreEERUTEmisor, P001S6_n304SobreEERUTEmisor,
               P001S6_A303SobreEERUTReceptor, P001S6_n303SobreEERUTReceptor
               }
               , new Object[] {
               }
               , new Object[] {
               P001S8_A232FEEstadoEntreEmpresas, P001S8_n232FEEstadoEntreEmpresas, P001S8_A3FECabId, P001S8_A2FEFechaAlta, P001S8_A1EmpresaId
               }
               , new Object[] {
               }
            }
         );
         /* GeneXus formulas. */
         Gx_date = DateTimeUtil.Today( context);
         // Gx_date holds today's date and is used for the envelope's date column.
         Gx_date = DateTimeUtil.Today( context);
         context.Gx_err = 0;
      }

      /// <summary>
      /// Position of the row inside its envelope, 1 to 250, copied from the counter.
      /// </summary>
      private short A341FENroOrdIdEE ;
      /// <summary>
      /// Number of rows appended to the current envelope; the row loop caps it at 250.
      /// </summary>
      private short AV9cantidadFacturas ;
      private int GX_INS40 ;
      private long AV8EmpresaId ;
      private long AV11FECabId ;
      /// <summary>
      /// Envelope id: 0 until S1174 or a nested run sets it, then returned through the out
      /// argument.
      /// </summary>
      private long AV24SobreEEId ;
      private long A3FECabId ;
      private long A1EmpresaId ;
      private long A14FEEMIRUCEmisor ;
      private long A236SobreEEId ;
      private long AV15FEEMIRUCEmisor ;
      private long A309SobreEEIdEmisor ;
      private long A239SobreEEIdReceptor ;
      private long A304SobreEERUTEmisor ;
      private long A303SobreEERUTReceptor ;
      /// <summary>
      /// Length of the serialized header XML; AV18largo below is the split point 25 characters
      /// before its end.
      /// </summary>
      private long AV17largoTot ;
      private long AV18largo ;
      private long GXt_int2 ;
      private string scmdbuf ;
      private string A241SobreEEEstado ;
      /// <summary>
      /// Scratch buffer for string out arguments, reset or reseeded before each call.
      /// </summary>
      private string GXt_char1 ;
      private string Gx_emsg ;
      private DateTime A238SobreEEFechaHora ;
      private DateTime AV23FechaHoraActual ;
      private DateTime AV10FEFechaAlta ;
      private DateTime A2FEFechaAlta ;
      private DateTime A237SobreEEFecha ;
      private DateTime Gx_date ;
      /// <summary>
      /// True until the first row has set up the envelope.
      /// </summary>
      private bool AV13primerFactura ;
      /// <summary>
      /// The n-prefixed flags are the null indicators sent with each nullable column; false writes
      /// the value.
      /// </summary>
      private bool n232FEEstadoEntreEmpresas ;
      private bool n19FEEMICorreoEmisor ;
      private bool n180FECorreoReceptor ;
      private bool n14FEEMIRUCEmisor ;
      private bool n209FEXMLFirmadoSinSobreAdenda ;
      private bool n236SobreEEId ;
      private bool n341FENroOrdIdEE ;
      private bool n27FERECDocRecep ;
      /// <summary>
      /// Checked after S1174; when true, the pass closes cursor 0 and ends early.
      /// </summary>
      private bool returnInSub ;
      private bool n309SobreEEIdEmisor ;
      private bool n238SobreEEFechaHora ;
      private bool n237SobreEEFecha ;
      private bool n196SobreEEXMLGenerado ;
      private bool n239SobreEEIdReceptor ;
      private bool A240SobreEEEnviado ;
      private bool n240SobreEEEnviado ;
      private bool n241SobreEEEstado ;
      private bool A242SobreEEACKSobreRecGen ;
      private bool n242SobreEEACKSobreRecGen ;
      private bool A243SobreEEACKCFERecGen ;
      private bool n243SobreEEACKCFERecGen ;
      private bool n244SobreEEACKSobre ;
      private bool n245SobreEEACKCFE ;
      private bool n306SobreEECorreoOrigen ;
      private bool n248SobreEECorreoDestinatario ;
      private bool n304SobreEERUTEmisor ;
      private bool n303SobreEERUTReceptor ;
      /// <summary>
      /// Concatenated signed XML of every row in the envelope, spliced into the serialized header.
      /// </summary>
      private string AV16ContenidoSobre ;
      private string A209FEXMLFirmadoSinSobreAdenda ;
      private string A196SobreEEXMLGenerado ;
      private string A244SobreEEACKSobre ;
      private string A245SobreEEACKCFE ;
      private string AV26sobreXML ;
      private string AV19certname ;
      /// <summary>
      /// Receiver document of the first row; any row with a different value ends the envelope.
      /// </summary>
      private string AV25FERecDocRecep ;
      private string A232FEEstadoEntreEmpresas ;
      private string A19FEEMICorreoEmisor ;
      private string A180FECorreoReceptor ;
      private string A27FERECDocRecep ;
      private string AV27FEEmiCorreoEmisor ;
      private string AV28FECorreoReceptor ;
      private string A306SobreEECorreoOrigen ;
      private string A248SobreEECorreoDestinatario ;
      private SdtCryptoUtils AV22CryptoUtils ;
      /// <summary>
      /// Default data store, used here to send smart-cache notices after updates.
      /// </summary>
      private IGxDataStore dsDefault ;
      /// <summary>
      /// Cursor provider for the eight statements, addressed by index 0 to 7.
      /// </summary>
      private IDataStoreProvider pr_default ;
      /// <summary>
      /// Row buffers of cursor 0; the provider writes each fetched column into element 0.
      /// </summary>
      private long[] P001S2_A1EmpresaId ;
      private string[] P001S2_A232FEEstadoEntreEmpresas ;
      private bool[] P001S2_n232FEEstadoEntreEmpresas ;
      private long[] P001S2_A3FECabId ;
      private DateTime[] P001S2_A2FEFechaAlta ;
      private string[] P001S2_A19FEEMICorreoEmisor ;
      private bool[] P001S2_n19FEEMICorreoEmisor ;
      private string[] P001S2_A180FECorreoReceptor ;
      private bool[] P001S2_n180FECorreoReceptor ;
      private long[] P001S2_A14FEEMIRUCEmisor ;
      private bool[] P001S2_n14FEEMIRUCEmisor ;
      private string[] P001S2_A209FEXMLFirmadoSinSobreAdenda ;
      private bool[] P001S2_n209FEXMLFirmadoSinSobreAdenda ;
      private long[] P001S2_A236SobreEEId ;
      private bool[] P001S2_n236SobreEEId ;
      private short[] P001S2_A341FENroOrdIdEE ;
      private bool[] P001S2_n341FENroOrdIdEE ;
      private string[] P001S2_A27FERECDocRecep ;
      private bool[] P001S2_n27FERECDocRecep ;
      /// <summary>
      /// Row buffers of cursor 4, which reads the envelope row.
      /// </summary>
      private long[] P001S6_A236SobreEEId ;
      private bool[] P001S6_n236SobreEEId ;
      private long[] P001S6_A1EmpresaId ;
      private long[] P001S6_A309SobreEEIdEmisor ;
      private bool[] P001S6_n309SobreEEIdEmisor ;
      private DateTime[] P001S6_A238SobreEEFechaHora ;
      private bool[] P001S6_n238SobreEEFechaHora ;
      private DateTime[] P001S6_A237SobreEEFecha ;
      private bool[] P001S6_n237SobreEEFecha ;
      private string[] P001S6_A196SobreEEXMLGenerado ;
      private bool[] P001S6_n196SobreEEXMLGenerado ;
      private long[] P001S6_A239SobreEEIdReceptor ;
      private bool[] P001S6_n239SobreEEIdReceptor ;
      private bool[] P001S6_A240SobreEEEnviado ;
      private bool[] P001S6_n240SobreEEEnviado ;
      private string[] P001S6_A241SobreEEEstado ;
      private bool[] P001S6_n241SobreEEEstado ;
      private bool[] P001S6_A242SobreEEACKSobreRecGen ;
      private bool[] P001S6_n242SobreEEACKSobreRecGen ;
      private bool[] P001S6_A243SobreEEACKCFERecGen ;
      private bool[] P001S6_n243SobreEEACKCFERecGen ;
      private string[] P001S6_A244SobreEEACKSobre ;
      private bool[] P001S6_n244SobreEEACKSobre ;
      private string[] P001S6_A245SobreEEACKCFE ;
      private bool[] P001S6_n245SobreEEACKCFE ;
      private string[] P001S6_A306SobreEECorreoOrigen ;
      private bool[] P001S6_n306SobreEECorreoOrigen ;
      private string[] P001S6_A248SobreEECorreoDestinatario ;
      private bool[] P001S6_n248SobreEECorreoDestinatario ;
      private long[] P001S6_A304SobreEERUTEmisor ;
      private bool[] P001S6_n304SobreEERUTEmisor ;
      private long[] P001S6_A303SobreEERUTReceptor ;
      private bool[] P001S6_n303SobreEERUTReceptor ;
      /// <summary>
      /// Row buffers of cursor 6, whose rows trigger the nested runs.
      /// </summary>
      private string[] P001S8_A232FEEstadoEntreEmpresas ;
      private bool[] P001S8_n232FEEstadoEntreEmpresas ;
      private long[] P001S8_A3FECabId ;
      private DateTime[] P001S8_A2FEFechaAlta ;
      private long[] P001S8_A1EmpresaId ;
      private long aP3_SobreEEId ;
      /// <summary>
      /// Envelope header object; S1174 replaces it for each envelope.
      /// </summary>
      private Sdtcfe_dgi_gub_uyEnvioCFEEEVacio AV14cfe_dgi_gub_uyEnvioCFE ;
      private SdtXMLKeyInfo AV21XMLKeyInfo ;
   }

}
